using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	///<summary>The BoxAccount type.</summary>
	/*
	 * ZenleRix BoxAccount Type
	 *
	 * This class represents a custom type defined by this component.
	 * It is used by various properties across this and other components.
	 */
	public class BoxAccount : ICloneable, IDisposable, ISelfDescriptor {
		
		private ics200m1 obj;
		
		public BoxAccount()
		{
			obj = new ics200m1();
		}
		
		internal BoxAccount(ics200m1 obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// This returns the live record, so lists hold the same object this wrapper reads from.
		/// </summary>
		internal ics200m1 Unwrap()
		{
			return obj;
		}

		///<summary>Primary address information for account.</summary>
		[DefaultValue("")]
		public string Address {
			get {
				try {
					// Every getter converts the library's internal exception into
					// ZenleRixException. Nothing else is caught.
					return obj.b();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Timestamp of when account was created.</summary>
		[DefaultValue("")]
		public string CreatedTime {
			get {
				try {
					return obj.c();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Email address of account.</summary>
		[DefaultValue("")]
		public string Email {
			get {
				try {
					return obj.d();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Unique identifier for enterprise associated with account.</summary>
		[DefaultValue("")]
		public string EnterpriseId {
			get {
				try {
					return obj.e();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Unique identifier of account.</summary>
		[DefaultValue("")]
		public string Id {
			get {
				try {
					return obj.f();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Timestamp of when the account was last modified.</summary>
		[DefaultValue("")]
		public string ModifiedTime {
			get {
				try {
					return obj.h();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Name of account.</summary>
		[DefaultValue("")]
		public string Name {
			get {
				try {
					return obj.i();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Phone number of account.</summary>
		[DefaultValue("")]
		public string Phone {
			get {
				try {
					return obj.j();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Roles assigned to account.</summary>
		[DefaultValue(BoxAccountRoles.arUser)]
		public BoxAccountRoles Role {
			get {
				try {
					// The integer is cast to the enum without a range check, so a value with no
					// named member comes through unchanged.
					return (BoxAccountRoles)obj.k();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The status of the account.</summary>
		[DefaultValue(BoxAccountStatus.asActive)]
		public BoxAccountStatus Status {
			get {
				try {
					// This is also an unchecked cast, so a value outside BoxAccountStatus reaches
					// the caller as a numeric enum value.
					return (BoxAccountStatus)obj.l();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The Category Tags associated with the folder.</summary>
		[DefaultValue("")]
		public string Tags {
			get {
				try {
					return obj.m();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The total amount of storage space allocated to this account in bytes.</summary>
		[DefaultValue(-1)]
		public long TotalSpace {
			get {
				try {
					return obj.n();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The amount of storage space this account is utilizing in bytes.</summary>
		[DefaultValue(-1)]
		public long UsedSpace {
			get {
				try {
					return obj.o();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Disposes of this instance.</summary>
		/// <include file='doc/Type.xml' path='nodes/type[@name="BoxAccount"]/method[@name="Dispose"]/*' />
		public void Dispose()
		{
			// The field is cleared even when the record is not disposable, so the instance cannot
			// be read after Dispose.
			if(obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			obj = null;
		}

		///<summary>Creates a new object that is a copy of the current instance.</summary>
		///<remarks>Created object is a deep copy, i.e., all member variables are themselves cloned.</remarks>
		public object Clone()
		{
			return new BoxAccount((ics200m1)obj.Clone());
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

	/// <summary>A Strongly Typed Collection of <see cref="BoxAccount"/> items.</summary>
	public sealed class BoxAccountList : ICloneable, System.Collections.Generic.IList<BoxAccount>, System.Collections.IList {
		private System.Collections.IList m_List;
		bool readOnly;

		///<summary>Initializes the list with another IList. For internal use only.</summary>
		internal BoxAccountList(System.Collections.IList list, bool readOnly)
		{
			m_List = list;
			this.readOnly = readOnly;
		}

		///<summary>Adds an item to the collection.</summary>
		public void Add(BoxAccount value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Add(UnwrapHelper(value));
		}
		///<summary>Determines whether a specfic value is in the collection.</summary>
		public bool Contains(BoxAccount value)
		{
			return m_List.Contains(UnwrapHelper(value));
		}
		///<summary>Returns the index in the collection of the specified item.</summary>
		public int IndexOf(BoxAccount value)
		{
			return m_List.IndexOf(UnwrapHelper(value));
		}
		///<summary>Inserts an item to the collection at the specified index.</summary>
		public void Insert(int index, BoxAccount value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Insert(index, UnwrapHelper(value));
		}
		///<summary>Removes the first occurrence of a specific item from the collection.</summary>
		public bool Remove(BoxAccount value)
		{
			if (readOnly) {
				throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			// Presence is checked before removal to produce the return value that the untyped
			// Remove does not give.
			bool tmp = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return tmp;
		}
		///<summary>Copies the list to the specified 1-dimentional array, beginning at the specified index of the target array.</summary>
		public void CopyTo(BoxAccount[] array, int index)
		{
			// Copying ends silently once the target array is full.
			System.Collections.IEnumerator e = GetEnumerator();
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(WrapHelper(e.Current), index++);
			}
		}
		///<summary>Enumerator.</summary>
		public System.Collections.Generic.IEnumerator<BoxAccount> GetEnumerator()
		{
			return new BoxAccountEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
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

		static object Wrap(object o)
		{
			if (o is BoxAccount) {
				return o;
			}
			return new BoxAccount((ics200m1)o);
		}

		static object Unwrap(object o)
		{
			if (o is ics200m1) {
				return o;
			}
			return ((BoxAccount)o).Unwrap();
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
		public void AddRange(BoxAccountList coll)
		{
			// Each item is cloned before it is appended through Add, which applies the read-only
			// check.
			foreach (BoxAccount item in coll) {
				this.Add((BoxAccount)item.Clone());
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
		public BoxAccount this[int index] { 
		    get { return (BoxAccount)WrapHelper(m_List[index]); }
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
			// The copy gets cloned records and the same read-only flag.
			nsoftware.core.j2cs.ics200c j2Arr = new nsoftware.core.j2cs.ics200c();
			for(int cnt = 0; cnt < this.Count; cnt++) {
				j2Arr.Add(UnwrapHelper(this[cnt].Clone()));
			}
			return new BoxAccountList(j2Arr, readOnly);
		}

		#endregion
	}

	///<summary>Typed enumerator for <see cref="BoxAccountList"/> items.</summary>
	public class BoxAccountEnumerator : System.Collections.Generic.IEnumerator<BoxAccount> {
		private System.Collections.IEnumerator m_Enumerator;
		private nsoftware.core.ics200d2 Wrap;

		internal BoxAccountEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.ics200d2 wrap)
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
		public BoxAccount Current
		{
			get { return (BoxAccount)WrapHelper(m_Enumerator.Current); }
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
