/*
 * Gives callers an SSHChannel facade over an internal channel core. It exposes transfer counters,
 * the channel id, record length, service type and outbound data, with each core call's
 * InternalException rethrown as BribeNexSSHException. SSHChannelMap and SSHChannelList keep cores
 * as their stored values and wrap them on the way out through static Wrap methods, creating a new
 * facade on each read. Outbound data can be set from a byte array, a string or a slice of an
 * array, but it cannot be read back, because none of those three members has a getter.
 */
namespace nsoftware.BribeNexSSH {
  using System;
  using nsoftware.core;
  using nsoftware.core.j2cs;
  using System.ComponentModel;

  /// <summary>
  /// Public wrapper over one open channel's core; accessors forward to it and rethrow
  /// InternalException as BribeNexSSHException.
  /// </summary>
  public class SSHChannel : ICloneable, IDisposable, ISelfDescriptor {
    /// <summary>
    /// The core every accessor forwards to. It is null after Dispose, so any later accessor throws
    /// NullReferenceException, which is not converted to BribeNexSSHException.
    /// </summary>
    private SSHChannelCore obj;

    /// <summary>
    /// Internal, so facades come only from code in this assembly, such as the map and list below,
    /// which pass stored cores here.
    /// </summary>
    internal SSHChannel(SSHChannelCore obj) {
      this.obj = obj;
    }

    internal SSHChannelCore Unwrap() {
      return obj;
    }


    /*
     The number of bytes that have been sent from the local host to the remote host.
    */
    [DefaultValue(0)]
    public int BytesSent {
      get {
        try {
          return obj.GetBytesSent();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /*
     The unique ID of the open channel.
    */
    [DefaultValue("")]
    public string ChannelId {
      get {
        try {
          return obj.GetChannelId();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
    }

    /*
     The outbound data, sent from the local host to the remote host.
    */
    public byte[] DataToSendB {
      // Write-only. The array is cloned before the core sees it, so reusing or changing the
      // caller's buffer afterwards does not change the queued data; null is forwarded as null.
      set {
        try {
          obj.SetDataToSend(value != null ? (byte[])value.Clone() : null);
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
    }

    /// <summary>Contains the data to send.</summary>
    public string DataToSend {
      set {
        try {
          // Encodes with the charset the core reports at the moment of the call; the string itself
          // is not kept here.
          obj.SetDataToSend(TextCodec.Encode(value, obj.GetCharset()));
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /// <summary>Sets the data to send from a range of a byte array.</summary>
    public void SetDataToSend(byte[] dataToSend, int offset, int length) {
      try {
        // Offset and length go to the core as given, with no clone and no range check in this
        // method.
        obj.SetDataToSend(dataToSend, offset, length);
      } catch(InternalException e) {
        throw new BribeNexSSHException(e);
      }
    }

    /*
     Indicates whether any data can be sent to the server.
    */
    [DefaultValue(false)]
    public bool ReadyToSend {
      get {
        try {
          return obj.GetReadyToSend();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /*
     The length of record in bytes. If unspecified or zero, records are not used.
    */
    [DefaultValue(0)]
    public int RecordLength {
      get {
        try {
          return obj.GetRecordLength();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
      set {
        try {
          obj.SetRecordLength(value);
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /*
     The sub-type of the channel (e.g. shell, exec, forward, etc.).
    */
    [DefaultValue("")]
    public string Service {
      get {
        try {
          return obj.GetService();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
    }

    /// <summary>
    /// Checks for IDisposable before the cast, so a core that does not implement it is simply
    /// dropped; clearing obj makes a repeated Dispose do nothing.
    /// </summary>
    public void Dispose() {
      if(obj != null && obj is IDisposable) {
        ((IDisposable) obj).Dispose();
      }
      obj = null;
    }

    /// <summary>
    /// Wraps the object returned by the core's Clone in a new facade; after Dispose, obj is null
    /// and this throws NullReferenceException.
    /// </summary>
    public object Clone() {
      return new SSHChannel((SSHChannelCore) obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if(obj is ISelfDescriptor) {
        return ((ISelfDescriptor) obj).GetDescriptiveProps();
      }
      return new string[] {};
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      return obj is ISelfDescriptor && ((ISelfDescriptor) obj).GetShouldSerialize();
    }

  }

  /// <summary>
  /// Live dictionary view: every operation reaches the IDictionary given to the constructor,
  /// storing cores and returning new facades.
  /// </summary>
  public sealed class SSHChannelMap : ICloneable, System.Collections.Generic.IDictionary<object, SSHChannel> {
    private System.Collections.IDictionary map;

    public void Add(object key, SSHChannel value) {
      map.Add(key, UnwrapHelper(value));
    }

    public void Add(System.Collections.Generic.KeyValuePair<object, SSHChannel> item) {
      Add(item.Key, item.Value);
    }

    public bool ContainsKey(Object key) {
      return map.Contains(key);
    }

    public bool Contains(System.Collections.Generic.KeyValuePair<object, SSHChannel> item) {
      return map.Contains(item.Key);
    }

    public System.Collections.Generic.ICollection<object> Keys {
      get {
        return new ReadOnlyKeyCollection(map.Keys, true);
      }
    }

    /// <summary>
    /// Returns whether the key was present before removal, so a missing key gives false and leaves
    /// the map unchanged.
    /// </summary>
    public bool Remove(object key) {
      bool c = ContainsKey(key);
      map.Remove(key);

      return c;
    }

    public bool TryGetValue(object key, out SSHChannel value) {
      bool b = ContainsKey(key);
      value = this[key];

      return b;
    }


    public void CopyTo(System.Collections.Generic.KeyValuePair<object, SSHChannel>[] array, int index) {
      foreach (System.Collections.Generic.KeyValuePair<object, SSHChannel> item in this) {
        array.SetValue(item, index++);
      }
    }

    public bool Remove(System.Collections.Generic.KeyValuePair<object, SSHChannel> item) {
      bool c = ContainsKey(item.Key);
      map.Remove(item.Key);

      return c;
    }

    System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<object, SSHChannel>> System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<object, SSHChannel>>.GetEnumerator() {
        return new SSHChannelMapEnumerator(map.GetEnumerator(), new WrapFunc(Wrap));
    }

    /// <summary>
    /// A snapshot: SSHChannelList copies map.Values into its own ArrayList and is read-only.
    /// Channels added later do not appear, and Add, Remove or Clear on it throw
    /// NotSupportedException.
    /// </summary>
    public System.Collections.Generic.ICollection<SSHChannel> Values {
      get {
        return new SSHChannelList(map.Values, true);
      }
    }

    public System.Collections.IEnumerator GetEnumerator() {
      return new WrappingMapEnumerator(map.GetEnumerator(), new WrapFunc(Wrap));
    }

    internal SSHChannelMap(System.Collections.IDictionary map) {
      this.map = map;
    }

    /// <summary>
    /// A facade passes through unchanged, so values stored as facades, as Clone below stores them,
    /// come back as they are; any other value must be a core, or the cast fails.
    /// </summary>
    private static object Wrap(object o) {
      if (o is SSHChannel) {
        return o;
      }
      return new SSHChannel((SSHChannelCore) o);
    }

    private static object Unwrap(object o) {
      if (o is SSHChannelCore) {
        return o;
      }
      return ((SSHChannel) o).Unwrap();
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


    public void Clear() {
        map.Clear();
    }

    public bool IsReadOnly {
      get {
        return map.IsReadOnly;
      }
    }

    /// <summary>
    /// A new facade is made on every read, so reading one key twice gives two objects. SSHChannel
    /// has no equality override, so the two compare unequal by reference although they share one
    /// core.
    /// </summary>
    public SSHChannel this[object key] {
      get {
        return (SSHChannel) WrapHelper(map[key]);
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
    /// Builds a Hashtable from each key's cloned facade; the new map keeps facades as values, which
    /// Wrap and Unwrap accept alongside cores.
    /// </summary>
    public object Clone() {
      System.Collections.Hashtable tmp = new System.Collections.Hashtable();
      System.Collections.IEnumerator e = Keys.GetEnumerator();
      while (e.MoveNext()) {
        Object key = e.Current;
        tmp.Add(key, this[key].Clone());
      }
      return new SSHChannelMap(tmp);
    }

  }


  /// <summary>
  /// Builds its own ArrayList from the given collection at construction, so it does not follow
  /// later changes to the source.
  /// </summary>
  public sealed class SSHChannelList : System.Collections.Generic.ICollection<SSHChannel> {
    private System.Collections.IList m_List;
    private bool readOnly;

    internal SSHChannelList(System.Collections.ICollection list, bool readOnly) {
      m_List = new System.Collections.ArrayList(list);
      this.readOnly = readOnly;
    }

    public void Add(SSHChannel value) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Add(UnwrapHelper(value));
    }


    public bool Contains(SSHChannel value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    /// <summary>
    /// Matches on the unwrapped core and returns whether it was present; only the first match is
    /// removed.
    /// </summary>
    public bool Remove(SSHChannel value) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      bool b = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));

      return b;
    }

    /// <summary>
    /// Stops at the array's end: with three channels, a length-4 array and index 2, two channels go
    /// into slots 2 and 3.
    /// </summary>
    public void CopyTo(SSHChannel[] array, int index) {
      System.Collections.IEnumerator enumerator = GetEnumerator();
      while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapHelper(enumerator.Current), index++);
      }
    }

    public System.Collections.Generic.IEnumerator<SSHChannel> GetEnumerator() {
      return new SSHChannelEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
    }

    private static object Wrap(object o) {
      if (o is SSHChannel) {
        return o;
      }
      return new SSHChannel((SSHChannelCore) o);
    }

    private static object Unwrap(object o) {
      if (o is SSHChannelCore) {
        return o;
      }
      return ((SSHChannel) o).Unwrap();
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

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
    }

  }
}
