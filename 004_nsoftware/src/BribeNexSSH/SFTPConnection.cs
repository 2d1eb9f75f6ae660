/*
 * Exposes an SFTP connection's state to callers through a thin SFTPConnection facade over an
 * internal core object. It also supplies dictionary, collection and enumerator adapters that hold
 * cores internally and hand out facades. Every facade property forwards to the core and turns
 * InternalException into BribeNexSSHException. The map and list store unwrapped cores: values
 * going in are unwrapped, and values coming out are wrapped afresh by the static Wrap methods, so
 * two reads of one entry give two distinct SFTPConnection objects over the same core. Enumerators
 * receive the owner's Wrap as a WrapFunc delegate and apply it to each item they yield.
 */
namespace nsoftware.BribeNexSSH {
  using System;
  using nsoftware.core;
  using nsoftware.core.j2cs;
  using System.ComponentModel;

  /// <summary>
  /// Public wrapper over one SFTPConnectionCore; every accessor forwards to it and rethrows
  /// InternalException as BribeNexSSHException, so callers only ever see the public exception type.
  /// </summary>
  public class SFTPConnection : ICloneable, IDisposable, ISelfDescriptor {
    /// <summary>
    /// The single core every member forwards to. It is set by the constructor and cleared by
    /// Dispose; after that, accessors dereference null and throw NullReferenceException, which the
    /// catch blocks do not convert.
    /// </summary>
    private SFTPConnectionCore obj;

    /// <summary>
    /// Internal only, so callers get facades from the map or list adapters rather than building
    /// them; no null check is made here.
    /// </summary>
    internal SFTPConnection(SFTPConnectionCore obj) {
      this.obj = obj;
    }

    /// <summary>
    /// Lets the adapters store the bare core; the Unwrap helpers in the map and list call this.
    /// </summary>
    internal SFTPConnectionCore Unwrap() {
      return obj;
    }


    /*
     Gets or sets whether the client is connected.
    */
    [DefaultValue(false)]
    public bool Connected {
      // Every accessor follows the same shape: call the core, and on InternalException throw a
      // BribeNexSSHException built from it; any other exception type passes through unchanged.
      get {
        try {
          return obj.GetConnected();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
      set {
        try {
          obj.SetConnected(value);
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /*
     The session id of the currently connected client.
    */
    [DefaultValue("")]
    public string ConnectionId {
      get {
        try {
          return obj.GetConnectionId();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
    }

    /// <summary>Describes the last error, if any.</summary>
    [DefaultValue("")]
    public string ErrorMessage {
      get {
        try {
          return obj.GetErrorMessage();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
      set {
        try {
          obj.SetErrorMessage(value);
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /*
     The contents of the file being transmitted.
    */
    public byte[] FileDataB {
      get {
        try {
          // Returns whatever array the core gives back; this getter makes no copy of its own.
          return obj.GetFileData();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
      set {
        try {
          // The array is cloned before it reaches the core, so changing the caller's array
          // afterwards does not alter the stored data; null is forwarded as null rather than
          // cloned.
          obj.SetFileData(value != null ? (byte[])value.Clone() : null);
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
    }

    /// <summary>Contains the file data.</summary>
    public string FileData {
      get {
        try {
          // This text view reads and writes the same bytes as FileDataB: reading decodes them and
          // writing encodes the string, both with the charset the core reports through GetCharset
          // at the time of the call.
          return TextCodec.Decode(obj.GetFileData(), obj.GetCharset());
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
      set {
        try {
          obj.SetFileData(TextCodec.Encode(value, obj.GetCharset()));
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /// <summary>Sets the file data from a range of a byte array.</summary>
    public void SetFileData(byte[] fileData, int offset, int length) {
      try {
        // The whole array goes to the core with the offset and length unchecked by this method,
        // and unlike the FileDataB setter no clone is made here.
        obj.SetFileData(fileData, offset, length);
      } catch(InternalException e) {
        throw new BribeNexSSHException(e);
      }
    }

    /*
     The local IP Address of the connection.
    */
    [DefaultValue("")]
    public string LocalAddress {
      get {
        try {
          return obj.GetLocalAddress();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
    }

    /*
     The protocol version being used (by client and server).
    */
    [DefaultValue(3)]
    public int ProtocolVersion {
      get {
        try {
          return obj.GetProtocolVersion();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
    }

    /*
     The IP Address of the remote host (client).
    */
    [DefaultValue("")]
    public string RemoteHost {
      get {
        try {
          return obj.GetRemoteHost();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
    }

    /*
     The port number on the remote host (client).
    */
    [DefaultValue(0)]
    public int RemotePort {
      get {
        try {
          return obj.GetRemotePort();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
    }

    /*
     A timeout for the SFTPConnection.
    */
    [DefaultValue(0)]
    public int Timeout {
      get {
        try {
          return obj.GetTimeout();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
      set {
        try {
          obj.SetTimeout(value);
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /// <summary>
    /// Clearing the reference after releasing the core means a second Dispose finds obj null and
    /// does nothing.
    /// </summary>
    public void Dispose() {
      if(obj != null && obj != null) {
        ((IDisposable) obj).Dispose();
      }
      obj = null;
    }

    /// <summary>
    /// Wraps the object the core's Clone returns in a new facade rather than reusing this one;
    /// calling it after Dispose throws NullReferenceException.
    /// </summary>
    public object Clone() {
      return new SFTPConnection((SFTPConnectionCore) obj.Clone());
    }

    /// <summary>
    /// Hidden from editor member lists; returns the core's list when the core implements
    /// ISelfDescriptor and an empty array otherwise.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if(obj is ISelfDescriptor) {
        return ((ISelfDescriptor) obj).GetDescriptiveProps();
      }
      return new string[] {};
    }

    /// <summary>
    /// False whenever the core does not implement ISelfDescriptor; the &amp;&amp; short-circuits,
    /// so the cast is only made once the type test passes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      return obj is ISelfDescriptor && ((ISelfDescriptor) obj).GetShouldSerialize();
    }

  }

  /// <summary>
  /// Presents an IDictionary of cores as a dictionary of SFTPConnection facades. It keeps no copy:
  /// every operation reads and writes the dictionary passed to the constructor, so other holders of
  /// that dictionary see each change.
  /// </summary>
  public sealed class SFTPConnectionMap : ICloneable, System.Collections.Generic.IDictionary<object, SFTPConnection> {
    /// <summary>
    /// Values are normally cores; Add and the indexer setter unwrap before storing.
    /// </summary>
    private System.Collections.IDictionary map;

    /// <summary>
    /// Duplicate-key and null-key handling are those of the underlying IDictionary; a null value is
    /// stored as null.
    /// </summary>
    public void Add(object key, SFTPConnection value) {
      map.Add(key, UnwrapHelper(value));
    }

    public void Add(System.Collections.Generic.KeyValuePair<object, SFTPConnection> item) {
      Add(item.Key, item.Value);
    }

    public bool ContainsKey(Object key) {
      return map.Contains(key);
    }

    public bool Contains(System.Collections.Generic.KeyValuePair<object, SFTPConnection> item) {
      return map.Contains(item.Key);
    }

    /// <summary>
    /// Each call builds a new ReadOnlyKeyCollection over the live key collection, with the
    /// read-only flag set to true.
    /// </summary>
    public System.Collections.Generic.ICollection<object> Keys {
      get {
        return new ReadOnlyKeyCollection(map.Keys, true);
      }
    }

    /// <summary>
    /// Reports whether the key was present before removal, so removing a missing key returns false.
    /// </summary>
    public bool Remove(object key) {
      bool c = ContainsKey(key);
      map.Remove(key);

      return c;
    }

    public bool TryGetValue(object key, out SFTPConnection value) {
      bool b = ContainsKey(key);
      value = this[key];

      return b;
    }


    /// <summary>
    /// Writes each wrapped pair from the generic enumerator at index, index+1 and so on;
    /// Array.SetValue throws once the array runs out.
    /// </summary>
    public void CopyTo(System.Collections.Generic.KeyValuePair<object, SFTPConnection>[] array, int index) {
      foreach (System.Collections.Generic.KeyValuePair<object, SFTPConnection> item in this) {
        array.SetValue(item, index++);
      }
    }

    public bool Remove(System.Collections.Generic.KeyValuePair<object, SFTPConnection> item) {
      bool c = ContainsKey(item.Key);
      map.Remove(item.Key);

      return c;
    }

    /// <summary>
    /// The generic route yields KeyValuePair items with wrapped values, while the non-generic
    /// GetEnumerator below goes through WrappingMapEnumerator instead.
    /// </summary>
    System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<object, SFTPConnection>> System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<object, SFTPConnection>>.GetEnumerator() {
        return new SFTPConnectionMapEnumerator(map.GetEnumerator(), new WrapFunc(Wrap));
    }

    /// <summary>
    /// Returns a read-only SFTPConnectionList copied from map.Values at this moment. Later changes
    /// to the map do not show in it, and Add, Remove or Clear on it throw NotSupportedException.
    /// </summary>
    public System.Collections.Generic.ICollection<SFTPConnection> Values {
      get {
        return new SFTPConnectionList(map.Values, true);
      }
    }

    public System.Collections.IEnumerator GetEnumerator() {
      return new WrappingMapEnumerator(map.GetEnumerator(), new WrapFunc(Wrap));
    }

    internal SFTPConnectionMap(System.Collections.IDictionary map) {
      this.map = map;
    }

    /// <summary>
    /// Already-wrapped values pass through unchanged, so wrapping an item twice is harmless;
    /// anything else must be a core, or the cast throws InvalidCastException.
    /// </summary>
    private static object Wrap(object o) {
      if (o is SFTPConnection) {
        return o;
      }
      return new SFTPConnection((SFTPConnectionCore) o);
    }

    /// <summary>
    /// Mirror of Wrap: cores pass through and facades give up their core, so values of either type
    /// can be handed in.
    /// </summary>
    private static object Unwrap(object o) {
      if (o is SFTPConnectionCore) {
        return o;
      }
      return ((SFTPConnection) o).Unwrap();
    }

    /// <summary>
    /// A null stored value comes back as null instead of reaching the cast in Wrap.
    /// </summary>
    private object WrapHelper(object o) {
      if (o != null) {
        return Wrap(o);
      }
      return null;
    }

    private object UnwrapHelper(object o) {
      if (o != null) {
        return Unwrap(o);
      }
      return null;
    }


    public void Clear() {
        map.Clear();
    }

    public bool IsReadOnly {
      get {
        return map.IsReadOnly;
      }
    }

    /// <summary>
    /// Each get wraps afresh, so map[k] == map[k] is false. SFTPConnection does not override
    /// equality, so the two facades compare by reference even though both hold the same core.
    /// </summary>
    public SFTPConnection this[object key] {
      get {
        return (SFTPConnection) WrapHelper(map[key]);
      }
      set {
        map[key] = UnwrapHelper(value);
      }
    }

    public int Count {
      get {
        return map.Count;
      }
    }

    /// <summary>
    /// Walks the keys, clones each facade (and through it the core), and stores the clone in a new
    /// Hashtable. The new map therefore holds facades as values, which still works because Wrap and
    /// Unwrap accept both kinds.
    /// </summary>
    public object Clone() {
      System.Collections.Hashtable tmp = new System.Collections.Hashtable();
      System.Collections.IEnumerator e = Keys.GetEnumerator();
      while (e.MoveNext()) {
        Object key = e.Current;
        tmp.Add(key, this[key].Clone());
      }
      return new SFTPConnectionMap(tmp);
    }

  }


  /// <summary>
  /// Copies the given collection into its own ArrayList at construction, so it does not track the
  /// source afterwards; readOnly blocks Add, Remove and Clear.
  /// </summary>
  public sealed class SFTPConnectionList : System.Collections.Generic.ICollection<SFTPConnection> {
    private System.Collections.IList m_List;
    private bool readOnly;

    internal SFTPConnectionList(System.Collections.ICollection list, bool readOnly) {
      m_List = new System.Collections.ArrayList(list);
      this.readOnly = readOnly;
    }

    public void Add(SFTPConnection value) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Add(UnwrapHelper(value));
    }


    /// <summary>
    /// Compares by the unwrapped core, so a facade obtained separately for the same core is found.
    /// </summary>
    public bool Contains(SFTPConnection value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    /// <summary>
    /// Returns whether the core was present beforehand; ArrayList.Remove drops only the first
    /// match.
    /// </summary>
    public bool Remove(SFTPConnection value) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      bool b = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));

      return b;
    }

    /// <summary>
    /// Copying stops when index reaches array.Length: with three items, a length-4 array and index
    /// 2, the first two items land at 2 and 3 and the third is not copied. Items come out of the
    /// generic enumerator already wrapped, so WrapHelper leaves them unchanged.
    /// </summary>
    public void CopyTo(SFTPConnection[] array, int index) {
      System.Collections.IEnumerator enumerator = GetEnumerator();
      while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapHelper(enumerator.Current), index++);
      }
    }

    public System.Collections.Generic.IEnumerator<SFTPConnection> GetEnumerator() {
      return new SFTPConnectionEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
    }

    private static object Wrap(object o) {
      if (o is SFTPConnection) {
        return o;
      }
      return new SFTPConnection((SFTPConnectionCore) o);
    }

    private static object Unwrap(object o) {
      if (o is SFTPConnectionCore) {
        return o;
      }
      return ((SFTPConnection) o).Unwrap();
    }

    private object WrapHelper(object o) {
      if (o != null) {
        return Wrap(o);
      }
      return null;
    }

    private object UnwrapHelper(object o) {
      if (o != null) {
        return Unwrap(o);
      }
      return null;
    }



    public int Count {
      get {
        return m_List.Count;
      }
    }




    public void Clear() {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Clear();
    }

    public bool IsReadOnly {
      get {
        return readOnly;
      }
    }

    /// <summary>
    /// The non-generic path uses WrappingEnumerator with the same Wrap, so both enumeration routes
    /// yield facades.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
    }

  }

  /// <summary>
  /// Adapts a non-generic enumerator of cores to IEnumerator&lt;SFTPConnection&gt;. Each item is
  /// wrapped through the supplied delegate when Current is read, not when MoveNext advances, so two
  /// reads of Current give two facades.
  /// </summary>
  public class SFTPConnectionEnumerator : System.Collections.Generic.IEnumerator<SFTPConnection> {
    private System.Collections.IEnumerator m_Enumerator;
    private WrapFunc Wrap;

    internal SFTPConnectionEnumerator(System.Collections.IEnumerator enumerator, WrapFunc wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      if (o != null) {
        return Wrap(o);
      }
      return null;
    }

    public SFTPConnection Current {
      get {
        return (SFTPConnection) WrapHelper(m_Enumerator.Current);
      }
    }

    Object System.Collections.IEnumerator.Current {
      get {
        return WrapHelper(m_Enumerator.Current);
      }
    }

    public bool MoveNext() {
      return m_Enumerator.MoveNext();
    }

    public void Reset() {
      m_Enumerator.Reset();
    }

    /// <summary>
    /// Only drops the inner enumerator; MoveNext, Reset or Current after Dispose throw
    /// NullReferenceException.
    /// </summary>
    public void Dispose() { 
      m_Enumerator = null; 
    }
  }

  /// <summary>
  /// The inner enumerator's Current must be a DictionaryEntry, or the casts in both Current getters
  /// throw InvalidCastException.
  /// </summary>
  public class SFTPConnectionMapEnumerator : System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<object, SFTPConnection>> {
    private System.Collections.IEnumerator m_Enumerator;
    private WrapFunc Wrap;

    internal SFTPConnectionMapEnumerator(System.Collections.IEnumerator enumerator, WrapFunc wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      if (o != null) {
        return Wrap(o);
      }
      return null;
    }

    public System.Collections.Generic.KeyValuePair<object, SFTPConnection> Current {
      get {
        System.Collections.DictionaryEntry entry = (System.Collections.DictionaryEntry) m_Enumerator.Current;
        return new System.Collections.Generic.KeyValuePair<object, SFTPConnection>(entry.Key, (SFTPConnection) WrapHelper(entry.Value));
      }
    }

    /// <summary>
    /// The non-generic Current yields only the wrapped value, not the key or a pair, so code using
    /// the non-generic interface sees no keys.
    /// </summary>
    Object System.Collections.IEnumerator.Current {
      get {
        System.Collections.DictionaryEntry entry = (System.Collections.DictionaryEntry) m_Enumerator.Current;
        return WrapHelper(entry.Value);
      }
    }

    public bool MoveNext() {
      return m_Enumerator.MoveNext();
    }

    public void Reset() {
      m_Enumerator.Reset();
    }

    public void Dispose() { 
      m_Enumerator = null; 
    }
  }

}
