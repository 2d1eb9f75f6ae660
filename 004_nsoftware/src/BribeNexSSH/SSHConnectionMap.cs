/*
 * Presents a non-generic dictionary of inner connection objects as a typed dictionary of
 * SSHConnection. Values are unwrapped on the way in and wrapped in a new SSHConnection on every
 * read, so the store holds inner objects, or wrappers after Clone, and Wrap and Unwrap accept
 * either form. SSHConnectionList and the two enumerators below apply the same wrapping to value
 * lists and iteration.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNexSSH {
public sealed class SSHConnectionMap : ICloneable, IDictionary<object, SSHConnection> {
	/// <summary>
	/// The backing store comes from the constructor and is not copied, so changes made here and by
	/// any other holder of that dictionary are shared.
	/// </summary>
	private IDictionary map;

	public void Add(object key, SSHConnection value) {
		map.Add(key, UnwrapHelper(value));
	}
	public void Add(KeyValuePair<object, SSHConnection> item) {
		this.Add(item.Key, item.Value);
	}
	public bool ContainsKey(object key) {
		return map.Contains(key);
	}
	public bool Contains(KeyValuePair<object, SSHConnection> item) {
		return map.Contains(item.Key);
	}
	public System.Collections.Generic.ICollection<object> Keys { 
		get { 
			return new nsoftware.core.iph200kx(map.Keys, true);
		}
	}
	/// <summary>
	/// The result is taken before removal, so it reports whether the key was present; removing a
	/// missing key returns false.
	/// </summary>
	public bool Remove(object key) {
		bool r = this.ContainsKey(key);
		map.Remove(key);
		return r;
	}
	/// <summary>
	/// The indexer runs even when the key is absent, so value becomes whatever map[key] gives for a
	/// missing key, passed through WrapHelper, which turns null into null.
	/// </summary>
	public bool TryGetValue(object key, out SSHConnection value) {
		bool r = this.ContainsKey(key);
		value = this[key];
		return r;
	}
	/// <summary>
	/// Writes from index upward with no bounds check, so an array shorter than index plus Count
	/// fails part-way inside SetValue.
	/// </summary>
	public void CopyTo(KeyValuePair<object, SSHConnection>[] array, int index) {
		foreach (KeyValuePair<object, SSHConnection> e in (System.Collections.Generic.IEnumerable<KeyValuePair<object, SSHConnection>>) this) {
			array.SetValue(e, index++);
		}
	}

	public bool Remove(KeyValuePair<object, SSHConnection> item) {
		bool r = this.ContainsKey(item.Key);
		map.Remove(item.Key);
		return r;
	}
	System.Collections.Generic.IEnumerator<KeyValuePair<object, SSHConnection>> System.Collections.Generic.IEnumerable<KeyValuePair<object, SSHConnection>>.GetEnumerator() {
		return new SSHConnectionMapEnumerator(map.GetEnumerator(), new nsoftware.core.iph200kv(Wrap));
	}

	/// <summary>
	/// Returns a read-only snapshot: SSHConnectionList copies map.Values into its own ArrayList, so
	/// later changes to the map are not seen.
	/// </summary>
	public System.Collections.Generic.ICollection<SSHConnection> Values { 
		get { 
			return new SSHConnectionList(map.Values, true);
		}
	}
	public System.Collections.IEnumerator GetEnumerator() {
		return new nsoftware.core.iph200ky(map.GetEnumerator(), new nsoftware.core.iph200kv(Wrap));
	}

	internal SSHConnectionMap(System.Collections.IDictionary map) {
		this.map = map;
	}

	/// <summary>
	/// Leaves wrappers untouched, which matters for maps built by Clone whose values are already
	/// SSHConnection; anything else must be an inner connection object or the cast throws.
	/// </summary>
	private static object Wrap(object o) {
		if (o is SSHConnection) {
			return o;
		}
		return new SSHConnection((nsoftware.core.iph200lk)o);
	}

	/// <summary>
	/// Reverse of Wrap: inner objects pass through and wrappers hand back the object they hold, so
	/// values added through this map are stored unwrapped.
	/// </summary>
	private static object Unwrap(object o) {
		if (o is nsoftware.core.iph200lk) {
			return o;
		}
		return ((SSHConnection)o).Unwrap();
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
	/// Each get builds a new wrapper around the stored object, so two reads of one key return
	/// different SSHConnection instances over the same inner object, and disposing either disposes
	/// that shared object.
	/// </summary>
	public SSHConnection this[object key] {
		get {
			return (SSHConnection) WrapHelper(map[key]);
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
	/// Deep copy into a new Hashtable: each value is read as a wrapper and cloned, which clones its
	/// inner object. The new wrapper is stored as is, so a map with keys 1 and 2 yields two new
	/// SSHConnection objects over two new inner objects.
	/// </summary>
	public object Clone() {
		System.Collections.Hashtable copy = new System.Collections.Hashtable();
		System.Collections.IEnumerator e = this.Keys.GetEnumerator();
		while (e.MoveNext()) {
			object key = e.Current;
			copy.Add(key, ((SSHConnection)this[key]).Clone());
		}
		return new SSHConnectionMap(copy);
	}
}
public sealed class SSHConnectionList : System.Collections.Generic.ICollection<SSHConnection> {
	private System.Collections.IList m_List;
	private bool readOnly;

	internal SSHConnectionList(System.Collections.ICollection list, bool readOnly) {
		m_List = new System.Collections.ArrayList(list);
		this.readOnly = readOnly;
	}

	public void Add(SSHConnection value) {
		if (readOnly) {
			throw new NotSupportedException("Operation prohibited: list is read-only.");
		}
		m_List.Add(UnwrapHelper(value));
	}
	/// <summary>
	/// The argument is unwrapped first so the comparison is made against the stored inner objects,
	/// not against a wrapper made for one read.
	/// </summary>
	public bool Contains(SSHConnection value) {
		return m_List.Contains(UnwrapHelper(value));
	}
	public bool Remove(SSHConnection value) {
		if (readOnly) {
			throw new NotSupportedException("Operation prohibited: list is read-only.");
		}
		bool r = m_List.Contains(value);
		m_List.Remove(UnwrapHelper(value));
		return r;
	}
	/// <summary>
	/// Stops once the array is full instead of throwing, so surplus items are left out; WrapHelper
	/// leaves the already-wrapped items from the enumerator unchanged.
	/// </summary>
	public void CopyTo(SSHConnection[] array, int index) {
		System.Collections.IEnumerator e = GetEnumerator();
		while (e.MoveNext() && index < array.Length) {
			array.SetValue(WrapHelper(e.Current), index++);
		}
	}
	public System.Collections.Generic.IEnumerator<SSHConnection> GetEnumerator() {
		return new SSHConnectionEnumerator(m_List.GetEnumerator(), new nsoftware.core.iph200kv(Wrap));
	}

	private static object Wrap(object o) {
		if (o is SSHConnection) {
			return o;
		}
		return new SSHConnection((nsoftware.core.iph200lk)o);
	}

	private static object Unwrap(object o) {
		if (o is nsoftware.core.iph200lk) {
			return o;
		}
		return ((SSHConnection)o).Unwrap();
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
			throw new NotSupportedException("Operation prohibited: list is read-only.");
		}
		m_List.Clear();
	}
	public bool IsReadOnly { 
		get { 
			return readOnly;
		}
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		return new nsoftware.core.iph200kw(m_List.GetEnumerator(), new nsoftware.core.iph200kv(Wrap));
	}
}
public class SSHConnectionEnumerator : IEnumerator<SSHConnection> {
	private System.Collections.IEnumerator m_Enumerator;
	private nsoftware.core.iph200kv Wrap;
	
	internal SSHConnectionEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.iph200kv wrap) {
		m_Enumerator = enumerator;
		Wrap = wrap;
	}
	protected object WrapHelper(object o) {
		if (o != null) {
			return Wrap(o);
		}
		return null;
	}
	
	public SSHConnection Current { 
		get { 
			return (SSHConnection) WrapHelper(m_Enumerator.Current);
		}
	}
	object System.Collections.IEnumerator.Current { 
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
	/// Only clears the source reference; any later use throws NullReferenceException.
	/// </summary>
	public void Dispose() {
		m_Enumerator = null;
	}
}
public class SSHConnectionMapEnumerator : IEnumerator<KeyValuePair<object, SSHConnection>> {
	private System.Collections.IEnumerator m_Enumerator;
	private nsoftware.core.iph200kv Wrap;
	
	internal SSHConnectionMapEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.iph200kv wrap) {
		m_Enumerator = enumerator;
		Wrap = wrap;
	}
	protected object WrapHelper(object o) {
		if (o != null) {
			return Wrap(o);
		}
		return null;
	}
	
	public KeyValuePair<object, SSHConnection> Current { 
		get { 
			DictionaryEntry d = (DictionaryEntry)m_Enumerator.Current;
			return new KeyValuePair<object, SSHConnection>(d.Key, (SSHConnection) WrapHelper(d.Value));
		}
	}
	object System.Collections.IEnumerator.Current { 
		get { 
			DictionaryEntry d = (DictionaryEntry)m_Enumerator.Current;
			return WrapHelper(d.Value);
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
