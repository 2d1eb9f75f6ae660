/*
 * Wraps an engine name/value metadata record as a settable .NET object, and offers
 * AzureMetadataList, an optionally read-only typed and untyped IList over engine records. Unlike
 * the other record wrappers, both properties have setters that write straight through to the
 * engine object. A change made through a wrapper read from the list therefore alters the stored
 * record itself. The list keeps engine objects, unwraps arguments on writes and builds new
 * wrappers on reads, and its enumerators receive the static Wrap method as an IcsWrap delegate.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
	public class AzureMetadata : ICloneable, IDisposable, ISelfDescriptor {
		private IcsAzureMetadata obj;
		public AzureMetadata() {
			obj = new IcsAzureMetadata();
		}
		/// <summary>
		/// Passes both strings to the engine constructor; no argument check is done here.
		/// </summary>
		public AzureMetadata(string name, string value) {
			obj = new IcsAzureMetadata(name, value);
		}
		internal AzureMetadata(IcsAzureMetadata obj) { this.obj = obj; }
		internal IcsAzureMetadata Unwrap() { return obj; }
		[ DefaultValue( "" ) ] 
		public string Name{
			get {
				try {
					return obj.NameGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
			set {
				try {
					// Setter errors from the engine surface as ZenleRixException, like getter
					// errors.
					obj.NameSet(value);
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( "" ) ] 
		public string Value{
			get {
				try {
					return obj.ValueGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
			set {
				try {
					obj.ValueSet(value);
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		/// <summary>
		/// Repeated calls are harmless. Disposing a wrapper taken from AzureMetadataList disposes
		/// the list's stored record when that record is IDisposable.
		/// </summary>
		public void Dispose() {
			if (obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			obj = null;
		}
		public object Clone() { return new AzureMetadata((IcsAzureMetadata) obj.Clone()); }
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public string[] GetDescriptiveProps()
		{
			if (obj is ISelfDescriptor) {
				return ((ISelfDescriptor)obj).GetDescriptiveProps();
			} else {
				return new string[]{ };
			}
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool GetShouldSerialize()
		{
			return ((obj is ISelfDescriptor) && (((ISelfDescriptor)obj).GetShouldSerialize()));
		}
	}

	public sealed class AzureMetadataList: ICloneable, IList<AzureMetadata>, IList {
		/// <summary>
		/// Backing list of engine metadata records; null entries survive both conversions.
		/// </summary>
		private IList m_List;
		/// <summary>
		/// Guards list operations only; the Name and Value setters on items read from a read-only
		/// list still change the stored records.
		/// </summary>
		private bool readOnly;
		internal AzureMetadataList(IList list, bool readOnly) 
		{
			m_List = list;
			this.readOnly = readOnly;
		}

		// typed methods
		public void Add(AzureMetadata value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(AzureMetadata value) {
			// Matches on the engine object held by the argument, so any wrapper read from this
			// list is found, though each read makes a new wrapper instance.
			return m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(AzureMetadata value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, AzureMetadata value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Insert(index, UnwrapHelper(value));
		}

		public bool Remove(AzureMetadata value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			// IList.Remove gives no result, so Contains is checked first. Removing the wrapper of
			// the second item in [A, B] returns true and leaves [A]; an item not present returns
			// false.
			bool found = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return found;
		}

		public void CopyTo(AzureMetadata[] array, int index) {
			IEnumerator iter;
			// Stops silently when the array is full: copying two items into a length-2 array
			// starting at index 1 writes only the first item.
			for (iter = GetEnumerator(); iter.MoveNext() && index < array.Length; )
				array.SetValue(iter.Current, index++);
		}

		public IEnumerator<AzureMetadata> GetEnumerator() {
			return new AzureMetadataEnumerator(this.m_List.GetEnumerator(), new IcsWrap(Wrap));
		}

		// untyped (object) methods
		public int Add(object value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			return m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(object value) {
			return m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(object value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, object value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Insert(index, UnwrapHelper(value));
		}

		object IList.this [ int index ] {
			get {
				return WrapHelper(m_List[index]);
			}
			set {
				if (readOnly)
				{
					throw new NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List[index] = UnwrapHelper(value);
			}
		}

		public void Remove(object value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Remove(UnwrapHelper(value));
		}

		public void CopyTo(Array array, int index) {
			IEnumerator iter;
			for (iter = m_List.GetEnumerator(); iter.MoveNext() && index < array.Length; )
				array.SetValue(WrapHelper(iter.Current), index++);
		}

		// conversion methods

		// typed Wrap/Unwrap versions
		static private AzureMetadata Wrap(object o) { return o is AzureMetadata ? (AzureMetadata) o : new AzureMetadata((IcsAzureMetadata) o); }
		/// <summary>
		/// Unwrap takes an engine object or a wrapper and throws InvalidCastException for any other
		/// type; Wrap above returns existing wrappers as they are and otherwise builds a new one.
		/// </summary>
		static private IcsAzureMetadata Unwrap(object o) { return o is IcsAzureMetadata ? (IcsAzureMetadata) o : ((AzureMetadata) o).Unwrap(); }

		// untyped Wrap/Unwrap helpers
		private object WrapHelper(object o) { return o != null ? Wrap(o) : null; }
		private object UnwrapHelper(object o) { return o != null ? Unwrap(o) : null; }


		// general properties

		public int Count {
			get { return this.m_List.Count; }
		}

		// untyped (object) properties
		public bool IsSynchronized {
			get { return this.m_List.IsSynchronized; }
		}

		public object SyncRoot {
			get { return this.m_List.SyncRoot; }
		}

		// utility methods
		public void AddRange(AzureMetadataList coll) {
			System.Collections.IEnumerator iter;
			// Clones every source item before adding it through Add, so the read-only check fires
			// on the first item, but an empty source never triggers it.
			for (iter = coll.GetEnumerator(); iter.MoveNext(); )
				this.Add((AzureMetadata) ((AzureMetadata) iter.Current).Clone());
		}

		public void Clear() {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			this.m_List.Clear();
		}

		// general properties
		public bool IsFixedSize {
			get { return this.m_List.IsFixedSize; }
		}

		public bool IsReadOnly {
			// Returns the wrapper's own flag; IsFixedSize, IsSynchronized and SyncRoot come from
			// the backing list instead.
			get { return readOnly; }
		}

		public void RemoveAt(int index) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			this.m_List.RemoveAt(index);
		}
		public AzureMetadata this [ int index ] {
			get {
				return (AzureMetadata) WrapHelper(m_List[index]);
			}
			set {
				if (readOnly)
				{
					throw new NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List[index] = UnwrapHelper(value);
			}
		}



		// Clonable, Enumerable methods

		IEnumerator IEnumerable.GetEnumerator() {
			return new IcsEnumerator(this.m_List.GetEnumerator(), new IcsWrap(Wrap));
		}
		public object Clone() {
                        // Fills a new IcsArrayList with the engine objects of per-element clones
                        // and keeps the read-only flag, so the clone has its own backing list.
                        IcsArrayList newList = new IcsArrayList();

                        for (int i = 0; i < this.Count; i++)
			  newList.Add(((AzureMetadata) this[i].Clone()).Unwrap());

			return new AzureMetadataList(newList, readOnly);
		}
	}

	/// <summary>
	/// Element-converting enumerator: movement and Reset go to the wrapped engine enumerator, and
	/// each Current read builds a wrapper through the delegate.
	/// </summary>
	public class AzureMetadataEnumerator: IEnumerator<AzureMetadata> {
		private IEnumerator m_Enumerator;
		private IcsWrap Wrap;
		internal AzureMetadataEnumerator(IEnumerator enumerator, IcsWrap wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}
		protected object WrapHelper(object o) { return o != null ? Wrap(o) : null; }
		public AzureMetadata Current {
			get { return (AzureMetadata) WrapHelper(m_Enumerator.Current); }
		}
		object IEnumerator.Current {
			get { return WrapHelper(m_Enumerator.Current); }
		}
		public bool MoveNext() { return m_Enumerator.MoveNext(); }
		public void Reset() { m_Enumerator.Reset(); }
		/// <summary>
		/// Nulls the inner enumerator reference without disposing it; later MoveNext or Current
		/// calls throw NullReferenceException.
		/// </summary>
		public void Dispose() { m_Enumerator = null; }
	}
}
