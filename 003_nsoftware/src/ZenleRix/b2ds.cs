using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>A Strongly Typed Collection of <see cref="B2Metadata"/> items.</summary>
	public sealed class B2MetadataList : ICloneable, System.Collections.Generic.IList<B2Metadata>, System.Collections.IList {
		private System.Collections.IList m_List;
		bool readOnly;

		///<summary>Initializes the list with another IList. For internal use only.</summary>
		internal B2MetadataList(System.Collections.IList list, bool readOnly)
		{
			m_List = list;
			this.readOnly = readOnly;
		}

		///<summary>Adds an item to the collection.</summary>
		public void Add(B2Metadata value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			// The wrapped list stores the internal record, not the wrapper, so the record held by
			// the caller's wrapper is the one added. A null value is stored as null.
			m_List.Add(UnwrapHelper(value));
		}
		///<summary>Determines whether a specfic value is in the collection.</summary>
		public bool Contains(B2Metadata value)
		{
			// Lookup runs on the unwrapped record, so a different wrapper around the same record
			// counts as a match.
			return m_List.Contains(UnwrapHelper(value));
		}
		///<summary>Returns the index in the collection of the specified item.</summary>
		public int IndexOf(B2Metadata value)
		{
			return m_List.IndexOf(UnwrapHelper(value));
		}
		///<summary>Inserts an item to the collection at the specified index.</summary>
		public void Insert(int index, B2Metadata value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Insert(index, UnwrapHelper(value));
		}
		///<summary>Removes the first occurrence of a specific item from the collection.</summary>
		public bool Remove(B2Metadata value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			// The result is taken before removal because the untyped Remove returns nothing. A
			// value that is absent returns false and leaves the list unchanged.
			bool tmp = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return tmp;
		}
		///<summary>Copies the list to the specified 1-dimentional array, beginning at the specified index of the target array.</summary>
		public void CopyTo(B2Metadata[] array, int index)
		{
			// Copying stops at the end of the target array. Items that do not fit are left out and
			// no exception is raised.
			System.Collections.IEnumerator e = GetEnumerator();
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(WrapHelper(e.Current), index++);
			}
		}
		///<summary>Enumerator.</summary>
		public System.Collections.Generic.IEnumerator<B2Metadata> GetEnumerator()
		{
			// Each item is wrapped as it is enumerated, so every pass over the list yields new
			// wrapper objects around the same records.
			return new B2MetadataEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
		}
		///<summary>Adds an item to the collection.</summary>
		public int Add(object value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			// Passing any object other than a wrapper or an internal record fails with an
			// InvalidCastException inside Unwrap.
			return m_List.Add(UnwrapHelper(value));
		}
		///<summary>Determines whether a specfic value is in the collection.</summary>
		public bool Contains(object value)
		{
			return m_List.Contains(UnwrapHelper(value));
		}
		///<summary>Returns the index in the collection of the specified item.</summary>
		public int IndexOf(object value)
		{
			return m_List.IndexOf(UnwrapHelper(value));
		}
		///<summary>Inserts an item to the collection at the specified index.</summary>
		public void Insert(int index, object value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Insert(index, UnwrapHelper(value));
		}
		/// <summary>
		/// The untyped indexer hands out and accepts the same wrapped and unwrapped forms as the
		/// typed indexer.
		/// </summary>
		object System.Collections.IList.this[int index] { 
		    get { return WrapHelper(m_List[index]); }
            set {
		        if (readOnly) {
		            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		        }
                m_List[index] = UnwrapHelper(value);
            }
		}
		///<summary>Removes the first occurrence of a specific object from the collection.</summary>
		public void Remove(object value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Remove(UnwrapHelper(value));
		}
		///<summary>Copies the list to the specified 1-dimentional array, beginning at the specified index of the target array.</summary>
		public void CopyTo(Array array, int index)
		{
			// This overload enumerates the raw list and wraps each item itself. The other CopyTo
			// overload gets items that are already wrapped, and Wrap returns those unchanged.
			System.Collections.IEnumerator e = m_List.GetEnumerator();
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(WrapHelper(e.Current), index++);
			}
		}

		/// <summary>
		/// This is idempotent: a value that is already a wrapper is returned as is, so wrapping
		/// twice never nests.
		/// </summary>
		static object Wrap(object o)
		{
			if (o is B2Metadata) {
				return o;
			}
			return new B2Metadata((ics200mx)o);
		}

		/// <summary>
		/// This is the inverse of Wrap. Raw records pass through, and anything else must be a
		/// wrapper or the cast throws.
		/// </summary>
		static object Unwrap(object o)
		{
			if (o is ics200mx) {
				return o;
			}
			return ((B2Metadata)o).Unwrap();
		}

		/// <summary>
		/// Null items stay null in both directions instead of being wrapped or cast.
		/// </summary>
		private object WrapHelper(object o)
		{
			if (o != null) {
				return Wrap(o);
			}
			return null;
		}


		private object UnwrapHelper(object o)
		{
			if (o != null) {
				return Unwrap(o);
			}
			return null;
		}
		///<summary>Returns the number of items in the list.</summary>
		public int Count {
			get { return m_List.Count; }
		}
		///<summary>Indicates whether access to the list is synchronized (thread-safe).</summary>
		public bool IsSynchronized {
			get { return m_List.IsSynchronized; }
		}
		///<summary>Returns an object that can be used to synchronize access to the list.</summary>
		public object SyncRoot {
			get { return m_List.SyncRoot; }
		}
		
		#region IMPLEMENTED INTERFACES
		///<summary>Adds a range of items to the list by appending.</summary>
		public void AddRange(B2MetadataList coll)
		{
			foreach (B2Metadata item in coll) {
				this.Add((B2Metadata)item.Clone());
			}
		}
		///<summary>Removes all items from the list.</summary>
		public void Clear()
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Clear();
		}
		///<summary>Indicates whether list is of fixed size.</summary>
		public bool IsFixedSize {
			get { return m_List.IsFixedSize; }
		}
		///<summary>Indicates whether list is read-only.</summary>
		public bool IsReadOnly {
			get { return readOnly; }
		}
		///<summary>Removes the item at the specified index.</summary>
		public void RemoveAt(int index)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.RemoveAt(index);
		}
		///<summary>The indexer for the collection.</summary>
		public B2Metadata this[int index] { 
		    get { return (B2Metadata)WrapHelper(m_List[index]); }
            set {
		        if (readOnly) {
		            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		        }
                m_List[index] = UnwrapHelper(value);
            }
		}
		///<summary>Enumerator.</summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new nsoftware.core.ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
		}
		#endregion

		#region ICloneable Members

		///<summary>Creates a copy of the list.</summary>
		///<remarks>This method creates new instances of all items.</remarks>
		public object Clone()
		{
			// Items are cloned one by one, so the copy shares no records with this list. The copy
			// keeps the same read-only flag.
			nsoftware.core.j2cs.ics200c j2Arr = new nsoftware.core.j2cs.ics200c();
			for(int cnt = 0; cnt < this.Count; cnt++) {
				j2Arr.Add(UnwrapHelper(this[cnt].Clone()));
			}
			return new B2MetadataList(j2Arr, readOnly);
		}

		#endregion
	}

	///<summary>Typed enumerator for <see cref="B2MetadataList"/> items.</summary>
	public class B2MetadataEnumerator : System.Collections.Generic.IEnumerator<B2Metadata> {
		private System.Collections.IEnumerator m_Enumerator;
		private nsoftware.core.ics200d2 Wrap;

		/// <summary>
		/// The wrap delegate comes from the owning list, so this enumerator turns raw records into
		/// wrappers of that list's type.
		/// </summary>
		internal B2MetadataEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.ics200d2 wrap)
		{
			m_Enumerator = enumerator;
			Wrap = wrap;
		}

		///<summary>Wraps the specified object.</summary>
		protected object WrapHelper(object o)
		{
			if (o != null) {
				return Wrap(o);
			}
			return null;
		}

		///<summary>Returns the current item.</summary>
		public B2Metadata Current
		{
			// A null entry in the list comes back as null here.
			get { return (B2Metadata)WrapHelper(m_Enumerator.Current); }
		}
		object System.Collections.IEnumerator.Current
		{
			get { return WrapHelper(m_Enumerator.Current); }
		}
		///<summary>Moves to the next item.</summary>
		public bool MoveNext()
		{
			return m_Enumerator.MoveNext();
		}
		///<summary>Resets.</summary>
		public void Reset()
		{
			m_Enumerator.Reset();
		}
		///<summary>Disposes.</summary>
		public void Dispose()
		{
			m_Enumerator = null;
		}
	}
}
