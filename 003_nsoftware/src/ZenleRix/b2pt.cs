using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	///<summary>The B2 Part type.</summary>
	/*
	 * ZenleRix B2 Part Type
	 *
	 * This class represents a custom type defined by this component.
	 * It is used by various properties across this and other components.
	 */
	public class B2Part : ICloneable, IDisposable, ISelfDescriptor {
		
		private ics200my obj;
		
		internal B2Part(ics200my obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// This returns the record itself rather than a copy, so list operations that store it act
		/// on the same record this wrapper reads.
		/// </summary>
		internal ics200my Unwrap()
		{
			return obj;
		}

		///<summary>The Created Time of the uploaded part.</summary>
		[DefaultValue(-1)]
		public long CreatedTime {
			// Every getter turns the library's internal exception into ZenleRixException, so
			// callers only ever catch the public type. Other exceptions pass through unchanged.
			get {
				try {
					return obj.b();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The MD5Hash of the uploaded part.</summary>
		[DefaultValue("")]
		public string MD5Hash {
			get {
				try {
					return obj.c();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The Part Number of the uploaded part.</summary>
		[DefaultValue(-1)]
		public int PartNumber {
			get {
				try {
					return obj.d();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The SHA1Hash of the uploaded part.</summary>
		[DefaultValue("")]
		public string SHA1Hash {
			get {
				try {
					return obj.e();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The Size of the uploaded part.</summary>
		[DefaultValue(0)]
		public long Size {
			get {
				try {
					return obj.f();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Disposes of this instance.</summary>
		/// <include file='doc/Type.xml' path='nodes/type[@name="B2Part"]/method[@name="Dispose"]/*' />
		public void Dispose()
		{
			if(obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			obj = null;
		}

		///<summary>Creates a new object that is a copy of the current instance.</summary>
		///<remarks>Created object is a deep copy, i.e., all member variables are themselves cloned.</remarks>
		public object Clone()
		{
			return new B2Part((ics200my)obj.Clone());
		}
		

		/// <include file='doc/Functions.xml' path='nodes/type[@name="Cloud_GetDescriptiveProps"]/method[@name="GetDescriptiveProps"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps()
		{
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetDescriptiveProps();
			return new string[0];
		}

		/// <include file='doc/Functions.xml' path='nodes/type[@name="Cloud_GetShouldSerialize"]/method[@name="GetShouldSerialize"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize()
		{
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetShouldSerialize();
			return false;
		}

	}

	/// <summary>A Strongly Typed Collection of <see cref="B2Part"/> items.</summary>
	public sealed class B2PartList : ICloneable, System.Collections.Generic.IList<B2Part>, System.Collections.IList {
		private System.Collections.IList m_List;
		bool readOnly;

		///<summary>Initializes the list with another IList. For internal use only.</summary>
		internal B2PartList(System.Collections.IList list, bool readOnly)
		{
			m_List = list;
			this.readOnly = readOnly;
		}

		///<summary>Adds an item to the collection.</summary>
		public void Add(B2Part value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Add(UnwrapHelper(value));
		}
		///<summary>Determines whether a specfic value is in the collection.</summary>
		public bool Contains(B2Part value)
		{
			return m_List.Contains(UnwrapHelper(value));
		}
		///<summary>Returns the index in the collection of the specified item.</summary>
		public int IndexOf(B2Part value)
		{
			return m_List.IndexOf(UnwrapHelper(value));
		}
		///<summary>Inserts an item to the collection at the specified index.</summary>
		public void Insert(int index, B2Part value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Insert(index, UnwrapHelper(value));
		}
		///<summary>Removes the first occurrence of a specific item from the collection.</summary>
		public bool Remove(B2Part value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			// The result is captured before removal because the untyped Remove returns nothing.
			bool tmp = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return tmp;
		}
		///<summary>Copies the list to the specified 1-dimentional array, beginning at the specified index of the target array.</summary>
		public void CopyTo(B2Part[] array, int index)
		{
			System.Collections.IEnumerator e = GetEnumerator();
			// Copying stops when the target array is full, and the remaining items are left out.
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(WrapHelper(e.Current), index++);
			}
		}
		///<summary>Enumerator.</summary>
		public System.Collections.Generic.IEnumerator<B2Part> GetEnumerator()
		{
			// Each enumeration creates new wrappers around the stored records.
			return new B2PartEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
		}
		///<summary>Adds an item to the collection.</summary>
		public int Add(object value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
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
			System.Collections.IEnumerator e = m_List.GetEnumerator();
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(WrapHelper(e.Current), index++);
			}
		}

		/// <summary>
		/// A value that is already a wrapper passes through, so the wrapped items from the typed
		/// enumerator are not wrapped again.
		/// </summary>
		static object Wrap(object o)
		{
			if (o is B2Part) {
				return o;
			}
			return new B2Part((ics200my)o);
		}

		/// <summary>
		/// Any value that is neither a record nor a wrapper makes the cast throw an
		/// InvalidCastException.
		/// </summary>
		static object Unwrap(object o)
		{
			if (o is ics200my) {
				return o;
			}
			return ((B2Part)o).Unwrap();
		}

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
		public void AddRange(B2PartList coll)
		{
			// Appended items are clones, so the source list and this list never share records.
			foreach (B2Part item in coll) {
				this.Add((B2Part)item.Clone());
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
		public B2Part this[int index] { 
		    get { return (B2Part)WrapHelper(m_List[index]); }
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
			// The copy holds cloned records and keeps the read-only flag of this list.
			nsoftware.core.j2cs.ics200c j2Arr = new nsoftware.core.j2cs.ics200c();
			for(int cnt = 0; cnt < this.Count; cnt++) {
				j2Arr.Add(UnwrapHelper(this[cnt].Clone()));
			}
			return new B2PartList(j2Arr, readOnly);
		}

		#endregion
	}

	///<summary>Typed enumerator for <see cref="B2PartList"/> items.</summary>
	public class B2PartEnumerator : System.Collections.Generic.IEnumerator<B2Part> {
		private System.Collections.IEnumerator m_Enumerator;
		private nsoftware.core.ics200d2 Wrap;

		internal B2PartEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.ics200d2 wrap)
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
		public B2Part Current
		{
			get { return (B2Part)WrapHelper(m_Enumerator.Current); }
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
