/*
 * Exposes an engine-side blob container record as a .NET object, and a list of such records as a
 * typed, optionally read-only IList. The list stores engine objects, not wrappers. Each write
 * unwraps its argument. Each element read or enumeration step passes the stored engine object
 * through the static Wrap method, which the enumerators receive as an IcsWrap delegate. A wrapper
 * read from the list therefore shares its engine object with the list slot. Disposing that wrapper
 * affects the stored item whenever the engine object is disposable.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
	/// <summary>
	/// Read-only view over an engine container record; every getter forwards to the wrapped object
	/// and rethrows engine errors as ZenleRixException, so callers never see IcsError.
	/// </summary>
	public class AzureBlobContainer : ICloneable, IDisposable, ISelfDescriptor {
		/// <summary>
		/// The engine record every member reads; it is null once Dispose has run.
		/// </summary>
		private IcsAzureBlobContainer obj;
		/// <summary>
		/// Internal only, so instances come from engine code or from list reads. With no public
		/// constructor and no setters, every property here is read-only data taken from the engine.
		/// </summary>
		internal AzureBlobContainer(IcsAzureBlobContainer obj) { this.obj = obj; }
		internal IcsAzureBlobContainer Unwrap() { return obj; }
		/// <summary>
		/// DefaultValue only tells designers and serializers which value counts as the default; it
		/// does not set or change what the getter returns.
		/// </summary>
		[ DefaultValue( "" ) ] 
		public string ETag{
			get {
				try {
					return obj.EtagGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( false ) ] 
		public bool HasImmutabilityPolicy{
			get {
				try {
					return obj.HasImmutabilityPolicyGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( false ) ] 
		public bool HasLegalHold{
			get {
				try {
					return obj.HasLegalHoldGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( false ) ] 
		public bool IsLeased{
			get {
				try {
					return obj.IsLeasedGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( false ) ] 
		public bool IsLeaseInfinite{
			get {
				try {
					return obj.IsLeaseInfiniteGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( AzureContainerLeaseStates.aclsAvailable ) ] 
		public AzureContainerLeaseStates LeaseState{
			get {
				try {
					// The engine value is cast straight to the enum with no check that it names a
					// defined member.
					return (AzureContainerLeaseStates) obj.LeaseStateGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( "" ) ] 
		public string ModifiedTime{
			get {
				try {
					return obj.ModifiedTimeGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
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
		}
		[ DefaultValue( AzureContainerPublicAccess.acpaNone ) ] 
		public AzureContainerPublicAccess PublicAccess{
			get {
				try {
					return (AzureContainerPublicAccess) obj.PublicAccessGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		/// <summary>
		/// After Dispose the field is null, so any later getter or Clone throws
		/// NullReferenceException instead of ZenleRixException.
		/// </summary>
		public void Dispose() {
			// Idempotent: a second call finds obj null and skips the engine dispose. A wrapper
			// read from AzureBlobContainerList shares its engine object with the list slot, so
			// disposing it disposes the list's stored record when that record is IDisposable.
			if (obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			obj = null;
		}
		/// <summary>
		/// Wraps whatever the engine's Clone returns in a new wrapper; AddRange and the list's
		/// Clone call this once per element.
		/// </summary>
		public object Clone() { return new AzureBlobContainer((IcsAzureBlobContainer) obj.Clone()); }
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public string[] GetDescriptiveProps()
		{
			// A null obj fails the type test, so after Dispose this returns an empty array and
			// GetShouldSerialize returns false instead of throwing.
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

	/// <summary>
	/// Typed and untyped IList facade over an engine-supplied list; both method families share the
	/// same unwrap-on-write, wrap-on-read conversion.
	/// </summary>
	public sealed class AzureBlobContainerList: ICloneable, IList<AzureBlobContainer>, IList {
		/// <summary>
		/// Backing list of engine records; null entries pass through both conversions unchanged.
		/// </summary>
		private IList m_List;
		/// <summary>
		/// Enforced only by this class: each mutator checks it before touching m_List, while Count,
		/// IsFixedSize and the other properties still report the backing list.
		/// </summary>
		private bool readOnly;
		internal AzureBlobContainerList(IList list, bool readOnly) 
		{
			m_List = list;
			this.readOnly = readOnly;
		}

		// typed methods
		public void Add(AzureBlobContainer value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(AzureBlobContainer value) {
			// Comparison is on the engine object the wrapper holds, so a wrapper obtained from
			// this list is found even though each read of a slot makes a different wrapper
			// instance.
			return m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(AzureBlobContainer value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, AzureBlobContainer value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Insert(index, UnwrapHelper(value));
		}

		public bool Remove(AzureBlobContainer value) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			// Contains runs first because IList.Remove returns nothing. With [A, B],
			// Remove(wrapper of B) finds B, removes it and returns true; an absent item leaves the
			// list unchanged and returns false.
			bool found = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return found;
		}

		public void CopyTo(AzureBlobContainer[] array, int index) {
			IEnumerator iter;
			// Copying stops when the array is full, with no exception. Copying 3 items into a
			// length-4 array at index 2 writes items 0 and 1 to slots 2 and 3, and item 2 is
			// dropped.
			for (iter = GetEnumerator(); iter.MoveNext() && index < array.Length; )
				array.SetValue(iter.Current, index++);
		}

		public IEnumerator<AzureBlobContainer> GetEnumerator() {
			// Each call gets an independent enumerator over m_List that wraps lazily on every
			// Current read.
			return new AzureBlobContainerEnumerator(this.m_List.GetEnumerator(), new IcsWrap(Wrap));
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

		/// <summary>
		/// IList's version returns void, unlike the typed Remove, so it does not report whether
		/// anything was removed.
		/// </summary>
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
		static private AzureBlobContainer Wrap(object o) { return o is AzureBlobContainer ? (AzureBlobContainer) o : new AzureBlobContainer((IcsAzureBlobContainer) o); }
		/// <summary>
		/// Unwrap accepts either an engine object or a wrapper; anything else fails the cast with
		/// InvalidCastException. Wrap, just above, passes an existing wrapper through and otherwise
		/// allocates a new one, so two reads of one slot give two different wrapper instances.
		/// </summary>
		static private IcsAzureBlobContainer Unwrap(object o) { return o is IcsAzureBlobContainer ? (IcsAzureBlobContainer) o : ((AzureBlobContainer) o).Unwrap(); }

		// untyped Wrap/Unwrap helpers
		private object WrapHelper(object o) { return o != null ? Wrap(o) : null; }
		/// <summary>
		/// Null-tolerant forms used by the list members, so a null slot reads back as null and a
		/// null argument is stored or searched as null.
		/// </summary>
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
		public void AddRange(AzureBlobContainerList coll) {
			System.Collections.IEnumerator iter;
			// Each source item is cloned and added through Add, so a read-only target throws on
			// the first item, while an empty source returns without error even on a read-only
			// list.
			for (iter = coll.GetEnumerator(); iter.MoveNext(); )
				this.Add((AzureBlobContainer) ((AzureBlobContainer) iter.Current).Clone());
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
			// Reports the wrapper's flag, not the backing list's own read-only state.
			get { return readOnly; }
		}

		public void RemoveAt(int index) {
			if (readOnly)
			{
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			}
			this.m_List.RemoveAt(index);
		}
		public AzureBlobContainer this [ int index ] {
			get {
				return (AzureBlobContainer) WrapHelper(m_List[index]);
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
                        // Builds a new backing list from per-element clones and carries over the
                        // read-only flag; the result does not share m_List with the original.
                        IcsArrayList newList = new IcsArrayList();

                        for (int i = 0; i < this.Count; i++)
			  newList.Add(UnwrapHelper(this[i].Clone()));

			return new AzureBlobContainerList(newList, readOnly);
		}
	}

	/// <summary>
	/// Enumerator that forwards movement to the engine list's enumerator and converts each element
	/// through the supplied IcsWrap delegate.
	/// </summary>
	public class AzureBlobContainerEnumerator: IEnumerator<AzureBlobContainer> {
		private IEnumerator m_Enumerator;
		private IcsWrap Wrap;
		internal AzureBlobContainerEnumerator(IEnumerator enumerator, IcsWrap wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}
		protected object WrapHelper(object o) { return o != null ? Wrap(o) : null; }
		public AzureBlobContainer Current {
			// Wraps on every read, so reading Current twice yields two wrapper instances over the
			// same engine object.
			get { return (AzureBlobContainer) WrapHelper(m_Enumerator.Current); }
		}
		object IEnumerator.Current {
			get { return WrapHelper(m_Enumerator.Current); }
		}
		public bool MoveNext() { return m_Enumerator.MoveNext(); }
		public void Reset() { m_Enumerator.Reset(); }
		/// <summary>
		/// Only drops the reference; the inner enumerator is not disposed, and any later call
		/// throws NullReferenceException.
		/// </summary>
		public void Dispose() { m_Enumerator = null; }
	}
}
