/*
 * Exposes a connection core through a public Connection object, plus typed map, list and
 * enumerator views over untyped collections that hold connection cores. Each Connection member
 * calls the matching core getter or setter and turns a CoreException into a BribeNexSSHException.
 * Text properties are converted to and from bytes with the core's current encoding, and byte-array
 * setters pass a copy. ConnectionMap and ConnectionList store cores, unwrapping any Connection
 * handed in, and build a Connection around a core when it is read or enumerated. The enumerator
 * classes apply a wrap delegate, supplied by the collection that owns them, to each element as it
 * is read.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;
using nsoftware.core.j2cs;
using nsoftware.BribeNexSSH;

namespace nsoftware.BribeNexSSH{
	/// <summary>
	/// Public wrapper over a ConnectionCore. Each member forwards to the core and rethrows
	/// CoreException as BribeNexSSHException, so callers see only the library's public exception
	/// type.
	/// </summary>
	public class Connection : System.ICloneable, IDisposable, ISelfDescriptor{
		/// <summary>
		/// The wrapped core; every member reads or writes through it, and Dispose sets it to null.
		/// </summary>
		private ConnectionCore obj;
		/// <summary>
		/// Internal only: instances come from library code or from the collection views, which
		/// build one for each core they return.
		/// </summary>
		internal Connection(ConnectionCore obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// Hands back the held core itself; the collection classes use it so they can store cores
		/// instead of wrappers.
		/// </summary>
		internal ConnectionCore Unwrap()
		{
			return obj;
		}

		
/// <summary>
/// DefaultValue only informs designers and serializers; the starting value actually comes from the
/// core. The same get and set translation pattern repeats in every property below.
/// </summary>
[DefaultValue(true)]
		public bool AcceptData {
			get {
				try {
					return (bool) (obj.GetAcceptData());
				}
				catch (CoreException ex) {
					// Only CoreException is translated; exceptions of any other type pass through
					// untouched.
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetAcceptData(value);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue(0)]
		public int BytesSent {
			get {
				try {
					return (int) (obj.GetBytesSent());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue(false)]
		public bool Connected {
			get {
				try {
					return (bool) (obj.GetConnected());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetConnected(value);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue("")]
		public string ConnectionId {
			get {
				try {
					return (string) (obj.GetConnectionId());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
		public byte[] DataToSendB {
      		set {
				try {
					// Passes a copy, so later edits to the caller's array cannot change what was
					// handed to the core; null is forwarded as null.
					obj.SetDataToSend(value != null ? (byte[])value.Clone() : null);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		/// <summary>
		/// Write-only text form: the string is encoded at the moment of the call, with whatever
		/// encoding the core reports then.
		/// </summary>
		public string DataToSend {
			set {
				try {
					obj.SetDataToSend(StringBytes.GetBytes(value, obj.GetEncoding()));
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		/// <summary>
		/// Passes the caller's array and range without copying it; this method does no checking of
		/// offset or length itself.
		/// </summary>
		public void SetDataToSend(byte[] dataToSend, int offset, int length) {
			try {
				obj.SetDataToSend(dataToSend, offset, length);
			}
			catch (CoreException ex) {
				throw new BribeNexSSHException(ex);
			}
		}
		
		public byte[] EOLB {
			get {
				try {
					// No copy is made in this getter, unlike the byte-array setter.
					return (byte[]) obj.GetEOL();
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetEOL(value != null ? (byte[])value.Clone() : null);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
		public string EOL {
			get {
				try {
					// Decodes the core's EOL bytes with the core's encoding; for example, the
					// bytes 13 and 10 read back as "\r\n" under an ASCII-compatible encoding.
					return (string) StringBytes.GetString(obj.GetEOL(), obj.GetEncoding());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetEOL(StringBytes.GetBytes(value, obj.GetEncoding()));
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		/// <summary>
		/// Like SetDataToSend, the array and range go to the core as given, with no copy and no
		/// checks here.
		/// </summary>
		public void SetEOL(byte[] EOL, int offset, int length) {
			try {
				obj.SetEOL(EOL, offset, length);
			}
			catch (CoreException ex) {
				throw new BribeNexSSHException(ex);
			}
		}
		
[DefaultValue(0)]
		public int IdleTimeout {
			get {
				try {
					return (int) (obj.GetIdleTimeout());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		// The setter calls through a ConnectionBase cast rather than through the core type; a
      		// core that is not a ConnectionBase raises InvalidCastException, which is not
      		// translated.
      		set {
				try {
					((ConnectionBase) obj).SetIdleTimeout(value);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue("")]
		public string LocalAddress {
			get {
				try {
					return (string) (obj.GetLocalAddress());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue(2048)]
		public int MaxLineLength {
			get {
				try {
					return (int) (obj.GetMaxLineLength());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetMaxLineLength(value);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue(false)]
		public bool ReadyToSend {
			get {
				try {
					return (bool) (obj.GetReadyToSend());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue(0)]
		public int RecordLength {
			get {
				try {
					return (int) (obj.GetRecordLength());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetRecordLength(value);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue("")]
		public string RemoteHost {
			get {
				try {
					return (string) (obj.GetRemoteHost());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue(0)]
		public int RemotePort {
			get {
				try {
					return (int) (obj.GetRemotePort());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue(false)]
		public bool SingleLineMode {
			get {
				try {
					return (bool) (obj.GetSingleLineMode());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetSingleLineMode(value);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
[DefaultValue(0)]
		public int Timeout {
			get {
				try {
					return (int) (obj.GetTimeout());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetTimeout(value);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		

		
		/// <summary>
		/// The stream is adapted with StreamWrapper.FromStream before the core sees it; there is no
		/// getter, so it can be replaced but not read back here.
		/// </summary>
		public System.IO.Stream UploadStream {
			set {
				try {
					obj.SetUploadStream(StreamWrapper.FromStream(value));
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
		public byte[] UserDataB {
			get {
				try {
					return (byte[]) obj.GetUserData();
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetUserData(value != null ? (byte[])value.Clone() : null);
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		
		/// <summary>
		/// UserData and UserDataB read and write the same core value, so text set here reads back
		/// through UserDataB as its encoded bytes.
		/// </summary>
		public string UserData {
			get {
				try {
					return (string) StringBytes.GetString(obj.GetUserData(), obj.GetEncoding());
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
      		set {
				try {
					obj.SetUserData(StringBytes.GetBytes(value, obj.GetEncoding()));
				}
				catch (CoreException ex) {
					throw new BribeNexSSHException(ex);
				}
			}
		}
		public void SetUserData(byte[] userData, int offset, int length) {
			try {
				obj.SetUserData(userData, offset, length);
			}
			catch (CoreException ex) {
				throw new BribeNexSSHException(ex);
			}
		}
		

		/// <summary>
		/// Disposes the core when one is held and then drops the reference, so a second call does
		/// nothing.
		/// </summary>
		public void Dispose()
		{
			if (obj != null){
				if (obj != null) ((IDisposable) obj).Dispose();
			}
			obj = null;
		}

		/// <summary>
		/// The new Connection wraps whatever the core's own Clone returns.
		/// </summary>
		public object Clone()
		{
			return new Connection((ConnectionCore) obj.Clone());
		}

		/// <summary>
		/// Hidden from IntelliSense; returns the core's descriptive property names, or an empty
		/// array when the core does not implement ISelfDescriptor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public String[] GetDescriptiveProps(){
			if (obj is nsoftware.core.ISelfDescriptor) {
				return ((nsoftware.core.ISelfDescriptor) obj).GetDescriptiveProps();
			}
			return new String[] {};
		}

		/// <summary>
		/// False unless the core implements ISelfDescriptor and itself reports that it should be
		/// serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize(){
			return (obj is nsoftware.core.ISelfDescriptor) && ((nsoftware.core.ISelfDescriptor) obj).GetShouldSerialize();
		}

	}

	/// <summary>
	/// Typed dictionary view over an untyped IDictionary holding ConnectionCore values; it is built
	/// over the dictionary passed in, not a copy, so changes made here reach that dictionary.
	/// </summary>
	public sealed class ConnectionMap : ICloneable, IDictionary<object, Connection>{
		private IDictionary map;
		public void Add(object key, Connection value)
		{
			// Stores the core, not the wrapper; adding a null Connection stores null.
			map.Add(key, UnwrapHelper(value));
		}
		public void Add(KeyValuePair<object, Connection> item)
		{
			Add(item.Key, item.Value);
		}
		public bool ContainsKey(object key)
		{
			return map.Contains(key);
		}
		public bool Contains(KeyValuePair<object, Connection> item)
		{
			return map.Contains(item.Key);
		}
		public ICollection<object> Keys{
			get{
				return new WrappedKeyCollection(map.Keys, true);
			}
		}
		public bool Remove(object key)
		{
			// Checked before removing because the result must report whether the key existed
			// before the call.
			bool r = ContainsKey(key);
			map.Remove(key);
			return r;
		}
		public bool TryGetValue(object key, out Connection value)
		{
			bool r = ContainsKey(key);
			// The indexer is read even when the key is absent, so value gets whatever the
			// dictionary yields for a missing key, wrapped unless null.
			value = this[key];
			return r;
		}
		public void CopyTo(KeyValuePair<object, Connection>[] array, int index)
		{
			// Walks the generic enumerator so each entry arrives already wrapped; index advances
			// once per entry, so the array needs Count slots from index, or SetValue throws
			// IndexOutOfRangeException.
			foreach (KeyValuePair<object, Connection> item in (IEnumerable<KeyValuePair<object, Connection>>) this)
			{
				array.SetValue(item, index++);
			}
		}
		public bool Remove(KeyValuePair<object, Connection> item)
		{
			bool r = ContainsKey(item.Key);
			map.Remove(item.Key);
			return r;
		}
		IEnumerator<KeyValuePair<object, Connection>> IEnumerable<KeyValuePair<object, Connection>>.GetEnumerator()
		{
			return new ConnectionMapEnumerator(map.GetEnumerator(), new WrapFunc(Wrap));
		}
		public ICollection<Connection> Values{
			get{
				// A read-only snapshot: ConnectionList copies map.Values into its own ArrayList,
				// so later map changes do not show in it, and Add, Remove and Clear on it throw
				// NotSupportedException.
				return new ConnectionList(map.Values, true);
			}
		}

		/// <summary>
		/// Non-generic enumeration goes through WrappedDictionaryEnumerator with the same Wrap
		/// function.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new WrappedDictionaryEnumerator(map.GetEnumerator(), new WrapFunc(Wrap));
		}
		internal ConnectionMap(IDictionary map)
		{
			this.map = map;
		}

		/// <summary>
		/// Leaves a Connection as it is and wraps anything else as a core; each call on a core
		/// builds a new Connection, so two reads of one key give different objects that share one
		/// core.
		/// </summary>
		static private object Wrap(object o)
		{
			if (o is Connection) return o;
			return new Connection((ConnectionCore) o);
		}

		static private object Unwrap(object o)
		{
			if (o is ConnectionCore) return o;
			return ((Connection) o).Unwrap();
		}

		/// <summary>
		/// Null passes through both helpers unchanged, so empty entries stay null instead of
		/// failing the casts.
		/// </summary>
		private object WrapHelper(object o)
		{
			if (o != null) return Wrap(o);
			return null;
		}

		private object UnwrapHelper(object o)
		{
			if (o != null) return Unwrap(o);
			return null;
		}

		public void Clear()
		{
			map.Clear();
		}

		public bool IsReadOnly{
			get{
				return map.IsReadOnly;
			}
		}

		public Connection this[object key]{
			get{
				return (Connection) WrapHelper(map[key]);
			}
			set{
				map[key] = UnwrapHelper(value);
			}
		}

		public int Count{
			get{
				return map.Count;
			}
		}

		public object Clone()
		{
			// Built in a new Hashtable with each value cloned through Connection.Clone, so adds
			// and removes on either map do not affect the other; keys are reused, not copied.
			Hashtable clone = new Hashtable();
			IEnumerator e = Keys.GetEnumerator();
			while (e.MoveNext()){
				object key = e.Current;
				clone.Add(key, this[key].Clone());
			}
			return new ConnectionMap(clone);
		}
	}

	/// <summary>
	/// Typed collection over its own ArrayList; like the map, it stores cores and hands out new
	/// Connection wrappers.
	/// </summary>
	public sealed class ConnectionList : ICollection<Connection>{
		private IList m_List;
		/// <summary>
		/// Fixed at construction; when true, Add, Remove and Clear throw NotSupportedException
		/// while reads still work.
		/// </summary>
		private bool readOnly;

		internal ConnectionList(ICollection list, bool readOnly)
		{
			// Copies the source at construction, so this list never reflects later changes to it.
			m_List = new ArrayList(list);
			this.readOnly = readOnly;
		}

		public void Add(Connection value)
		{
			if (readOnly)
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(Connection value)
		{
			// Looks for the unwrapped core, so a wrapper built over a stored core is matched by
			// the core it holds.
			return m_List.Contains(UnwrapHelper(value));
		}

		public bool Remove(Connection value)
		{
			if (readOnly)
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			bool r = m_List.Contains(value);
			m_List.Remove(UnwrapHelper(value));
			return r;
		}

		public void CopyTo(Connection[] array, int index)
		{
			IEnumerator e = GetEnumerator();
			// Stops when either the list or the destination array runs out, so elements past the
			// array's end are dropped without an error; e.Current is already a Connection, so
			// WrapHelper returns it unchanged.
			while (e.MoveNext() && index < array.Length)
			{
				array.SetValue(WrapHelper(e.Current), index++);
			}
		}

		public IEnumerator<Connection> GetEnumerator()
		{
			return new ConnectionEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
		}

		static private object Wrap(object o)
		{
			if (o is Connection) return o;
			return new Connection((ConnectionCore) o);
		}

		static private object Unwrap(object o)
		{
			if (o is ConnectionCore) return o;
			return ((Connection) o).Unwrap();
		}

		private object WrapHelper(object o)
		{
			if (o != null) return Wrap(o);
			return null;
		}

		private object UnwrapHelper(object o)
		{
			if (o != null) return Unwrap(o);
			return null;
		}

		public int Count{
			get{
				return m_List.Count;
			}
		}

		public void Clear()
		{
			if (readOnly)
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Clear();
		}

		public bool IsReadOnly{
			get{
				return readOnly;
			}
		}
		/// <summary>
		/// Non-generic enumeration uses WrappedListEnumerator with the same Wrap function.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new WrappedListEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
		}
	}

	/// <summary>
	/// Adapts an untyped enumerator to IEnumerator&lt;Connection&gt; by passing each element
	/// through the owner's wrap delegate; null elements come back as null.
	/// </summary>
	public class ConnectionEnumerator : IEnumerator<Connection>{
		private IEnumerator m_Enumerator;
		private WrapFunc Wrap;

		internal ConnectionEnumerator(IEnumerator enumerator, WrapFunc wrap)
		{
			m_Enumerator = enumerator;
			Wrap = wrap;
		}

		protected object WrapHelper(object o)
		{
			if (o != null) return Wrap(o);
			return null;
		}

		public Connection Current{
			get{
				// Wraps on every read, so reading Current twice at one position yields two
				// Connection objects over the same core.
				return (Connection) WrapHelper(m_Enumerator.Current);
			}
		}

		object System.Collections.IEnumerator.Current{
			get{
				return WrapHelper(m_Enumerator.Current);
			}
		}

		public bool MoveNext()
		{
			return m_Enumerator.MoveNext();
		}

		public void Reset()
		{
			m_Enumerator.Reset();
		}
		/// <summary>
		/// Only drops the reference to the underlying enumerator; the source collection is
		/// untouched.
		/// </summary>
		public void Dispose()
		{
			m_Enumerator = null;
		}
	}
	/// <summary>
	/// The underlying enumerator must yield DictionaryEntry items, or the casts in Current throw;
	/// each entry becomes a KeyValuePair with the key unchanged and the value wrapped.
	/// </summary>
	public class ConnectionMapEnumerator : IEnumerator<KeyValuePair<object, Connection>>{
		private IEnumerator m_Enumerator;
		private WrapFunc Wrap;

		internal ConnectionMapEnumerator(IEnumerator enumerator, WrapFunc wrap)
		{
			m_Enumerator = enumerator;
			Wrap = wrap;
		}

		protected object WrapHelper(object o)
		{
			if (o != null) return Wrap(o);
			return null;
		}

		public KeyValuePair<object, Connection> Current{
			get{
				DictionaryEntry entry = (DictionaryEntry) m_Enumerator.Current;
				return new KeyValuePair<object, Connection>(entry.Key, (Connection)WrapHelper(entry.Value));
			}
		}

		/// <summary>
		/// The non-generic Current returns only the wrapped value, not the key or a pair.
		/// </summary>
		object System.Collections.IEnumerator.Current{
			get{
				DictionaryEntry entry = (DictionaryEntry) m_Enumerator.Current;
				return WrapHelper(entry.Value);
			}
		}

		public bool MoveNext()
		{
			return m_Enumerator.MoveNext();
		}

		public void Reset()
		{
			m_Enumerator.Reset();
		}
		public void Dispose()
		{
			m_Enumerator = null;
		}
	}
}
