/*
 * Exposes an engine range record, a pair of long values read through First and Last. Alongside it,
 * AzureRangeList is a typed and untyped IList that stores engine range records and wraps them on
 * the way out. Range wrappers have no public constructor and no setters, so they come only from
 * engine code or list reads. Every list mutation first checks the read-only flag, then unwraps its
 * argument before touching the backing list. Reads, CopyTo and both enumerators turn stored engine
 * objects into new AzureRange wrappers through the static Wrap method.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
	public class AzureRange : ICloneable, IDisposable, ISelfDescriptor {
		private IcsAzureRange obj;
		/// <summary>
		/// Internal only; stores the given engine record as is, so a wrapper read from a list
		/// shares that list's stored record.
		/// </summary>
		internal AzureRange(IcsAzureRange obj) { this.obj = obj; }
		internal IcsAzureRange Unwrap() { return obj; }
		[ DefaultValue( 0 ) ] 
		public long First{
			get {
				try {
					return obj.FirstGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( 0 ) ] 
		public long Last{
			get {
				try {
					return obj.LastGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		/// <summary>
		/// Disposing is idempotent, and afterwards First, Last and Clone throw
		/// NullReferenceException because obj is null.
		/// </summary>
		public void Dispose() {
			if (obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			obj = null;
		}
		/// <summary>
		/// Wraps the result of the engine's Clone; AddRange and AzureRangeList.Clone call it once
		/// per element.
		/// </summary>
		public object Clone() { return new AzureRange((IcsAzureRange) obj.Clone()); }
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

	public sealed class AzureRangeList: ICloneable, IList<AzureRange>, IList {
		private IList m_List;
		/// <summary>
		/// When true, every mutator throws NotSupportedException before the backing list is
		/// touched; reads still work.
		/// </summary>
		private bool readOnly;
		internal AzureRangeList(IList list, bool readOnly) 
		{
			m_List = list;
			this.readOnly = readOnly;
		}

		// typed methods
		public void Add(AzureRange value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(AzureRange value) {
			return m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(AzureRange value) {
			// Search is on the unwrapped engine object, so a wrapper read from this list gives the
			// index of its slot; a null argument searches for a null slot.
			return m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, AzureRange value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Insert(index, UnwrapHelper(value));
		}

		public bool Remove(AzureRange value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			// Contains is run first because IList.Remove is void; removing the wrapper of B from
			// [A, B, C] yields [A, C] and returns true.
			bool found = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return found;
		}

		public void CopyTo(AzureRange[] array, int index) {
			IEnumerator iter;
			// Copying ends once index reaches the array length, dropping any remaining items
			// without an exception.
			for (iter = GetEnumerator(); iter.MoveNext() && index < array.Length; )
				array.SetValue(iter.Current, index++);
		}

		public IEnumerator<AzureRange> GetEnumerator() {
			return new AzureRangeEnumerator(this.m_List.GetEnumerator(), new IcsWrap(Wrap));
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
			// The untyped copy wraps each element itself instead of using the typed enumerator,
			// with the same stop-at-array-end rule.
			for (iter = m_List.GetEnumerator(); iter.MoveNext() && index < array.Length; )
				array.SetValue(WrapHelper(iter.Current), index++);
		}

		// conversion methods

		// typed Wrap/Unwrap versions
		static private AzureRange Wrap(object o) { return o is AzureRange ? (AzureRange) o : new AzureRange((IcsAzureRange) o); }
		/// <summary>
		/// Unwrap accepts engine records or wrappers and fails with InvalidCastException on
		/// anything else; Wrap above only allocates when given an engine record.
		/// </summary>
		static private IcsAzureRange Unwrap(object o) { return o is IcsAzureRange ? (IcsAzureRange) o : ((AzureRange) o).Unwrap(); }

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
		public void AddRange(AzureRangeList coll) {
			System.Collections.IEnumerator iter;
			// Adds clones, not the source wrappers, through Add, so a read-only list throws at the
			// first element and an empty source changes nothing.
			for (iter = coll.GetEnumerator(); iter.MoveNext(); )
				this.Add((AzureRange) ((AzureRange) iter.Current).Clone());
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
			get { return readOnly; }
		}

		public void RemoveAt(int index) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			this.m_List.RemoveAt(index);
		}
		public AzureRange this [ int index ] {
			get {
				return (AzureRange) WrapHelper(m_List[index]);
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
			// Untyped enumeration uses the core IcsEnumerator with the same Wrap delegate as the
			// typed enumerator.
			return new IcsEnumerator(this.m_List.GetEnumerator(), new IcsWrap(Wrap));
		}
		public object Clone() {
                        // Copies element by element into a new backing list and keeps readOnly, so
                        // a read-only list clones to a read-only list.
                        IcsArrayList newList = new IcsArrayList();

                        for (int i = 0; i < this.Count; i++)
			  newList.Add(((AzureRange) this[i].Clone()).Unwrap());

			return new AzureRangeList(newList, readOnly);
		}
	}

	public class AzureRangeEnumerator: IEnumerator<AzureRange> {
		private IEnumerator m_Enumerator;
		private IcsWrap Wrap;
		internal AzureRangeEnumerator(IEnumerator enumerator, IcsWrap wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}
		protected object WrapHelper(object o) { return o != null ? Wrap(o) : null; }
		/// <summary>
		/// Each read creates a new wrapper over the current engine record.
		/// </summary>
		public AzureRange Current {
			get { return (AzureRange) WrapHelper(m_Enumerator.Current); }
		}
		object IEnumerator.Current {
			get { return WrapHelper(m_Enumerator.Current); }
		}
		public bool MoveNext() { return m_Enumerator.MoveNext(); }
		public void Reset() { m_Enumerator.Reset(); }
		/// <summary>
		/// Drops the inner reference only; calls after Dispose throw NullReferenceException.
		/// </summary>
		public void Dispose() { m_Enumerator = null; }
	}
}
