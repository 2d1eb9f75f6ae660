/*
 * Presents a non-generic dictionary of inner operation objects as a typed dictionary of
 * SSHPlexOperation. Stored values are kept unwrapped, and a new SSHPlexOperation is built around
 * one each time it is read, whether through the indexer, Values or enumeration. Clone stores
 * wrappers instead, which is why Wrap and Unwrap tolerate both forms. The list and enumerator
 * types below reuse the same scheme.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNexSSH {
public sealed class SSHPlexOperationMap : ICloneable, IDictionary<object, SSHPlexOperation> {
	/// <summary>
	/// Held by reference from the constructor, so this map and any other holder of the dictionary
	/// see the same entries.
	/// </summary>
	private IDictionary map;

	public void Add(object key, SSHPlexOperation value) {
		map.Add(key, UnwrapHelper(value));
	}
	public void Add(KeyValuePair<object, SSHPlexOperation> item) {
		this.Add(item.Key, item.Value);
	}
	public bool ContainsKey(object key) {
		return map.Contains(key);
	}
	public bool Contains(KeyValuePair<object, SSHPlexOperation> item) {
		return map.Contains(item.Key);
	}
	public System.Collections.Generic.ICollection<object> Keys { 
		get { 
			return new nsoftware.core.iph200kx(map.Keys, true);
		}
	}
	/// <summary>
	/// Presence is checked before removing so the return value matches IDictionary semantics: true
	/// only if the key existed.
	/// </summary>
	public bool Remove(object key) {
		bool r = this.ContainsKey(key);
		map.Remove(key);
		return r;
	}
	/// <summary>
	/// The indexer is read even for a missing key, so value receives whatever the underlying
	/// dictionary returns there, with null passed through WrapHelper as null.
	/// </summary>
	public bool TryGetValue(object key, out SSHPlexOperation value) {
		bool r = this.ContainsKey(key);
		value = this[key];
		return r;
	}
	/// <summary>
	/// Fills the array from index onward with no length check; a short array makes SetValue throw
	/// after some items are written.
	/// </summary>
	public void CopyTo(KeyValuePair<object, SSHPlexOperation>[] array, int index) {
		foreach (KeyValuePair<object, SSHPlexOperation> e in (System.Collections.Generic.IEnumerable<KeyValuePair<object, SSHPlexOperation>>) this) {
			array.SetValue(e, index++);
		}
	}

	public bool Remove(KeyValuePair<object, SSHPlexOperation> item) {
		bool r = this.ContainsKey(item.Key);
		map.Remove(item.Key);
		return r;
	}
	System.Collections.Generic.IEnumerator<KeyValuePair<object, SSHPlexOperation>> System.Collections.Generic.IEnumerable<KeyValuePair<object, SSHPlexOperation>>.GetEnumerator() {
		return new SSHPlexOperationMapEnumerator(map.GetEnumerator(), new nsoftware.core.iph200kv(Wrap));
	}

	/// <summary>
	/// Builds a read-only SSHPlexOperationList over a copy of map.Values, so the result does not
	/// track later additions or removals.
	/// </summary>
	public System.Collections.Generic.ICollection<SSHPlexOperation> Values { 
		get { 
			return new SSHPlexOperationList(map.Values, true);
		}
	}
	public System.Collections.IEnumerator GetEnumerator() {
		return new nsoftware.core.iph200ky(map.GetEnumerator(), new nsoftware.core.iph200kv(Wrap));
	}

	internal SSHPlexOperationMap(System.Collections.IDictionary map) {
		this.map = map;
	}

	/// <summary>
	/// An SSHPlexOperation is returned unchanged, so values already wrapped by Clone are not
	/// wrapped again; any other non-null value must cast to the inner operation type.
	/// </summary>
	private static object Wrap(object o) {
		if (o is SSHPlexOperation) {
			return o;
		}
		return new SSHPlexOperation((nsoftware.core.iph200lw)o);
	}

	/// <summary>
	/// Inner objects pass through and wrappers yield their held object, so Add and the indexer
	/// setter store the unwrapped form.
	/// </summary>
	private static object Unwrap(object o) {
		if (o is nsoftware.core.iph200lw) {
			return o;
		}
		return ((SSHPlexOperation)o).Unwrap();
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
	/// Each get wraps afresh, so repeated reads give distinct SSHPlexOperation instances sharing
	/// one inner object; disposing any of them disposes the object the map still holds.
	/// </summary>
	public SSHPlexOperation this[object key] {
		get {
			return (SSHPlexOperation) WrapHelper(map[key]);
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
	/// Each value is cloned through its wrapper, which clones the inner object, and the resulting
	/// wrapper goes straight into a new Hashtable. For example, two entries produce two new
	/// wrappers over two new inner objects under the same keys.
	/// </summary>
	public object Clone() {
		System.Collections.Hashtable copy = new System.Collections.Hashtable();
		System.Collections.IEnumerator e = this.Keys.GetEnumerator();
		while (e.MoveNext()) {
			object key = e.Current;
			copy.Add(key, ((SSHPlexOperation)this[key]).Clone());
		}
		return new SSHPlexOperationMap(copy);
	}
}
public sealed class SSHPlexOperationList : System.Collections.Generic.ICollection<SSHPlexOperation> {
	private System.Collections.IList m_List;
	private bool readOnly;

	internal SSHPlexOperationList(System.Collections.ICollection list, bool readOnly) {
		m_List = new System.Collections.ArrayList(list);
		this.readOnly = readOnly;
	}

	public void Add(SSHPlexOperation value) {
		if (readOnly) {
			throw new NotSupportedException("Operation prohibited: list is read-only.");
		}
		m_List.Add(UnwrapHelper(value));
	}
	/// <summary>
	/// Unwrapping first makes the search compare stored inner objects rather than a wrapper created
	/// for one read.
	/// </summary>
	public bool Contains(SSHPlexOperation value) {
		return m_List.Contains(UnwrapHelper(value));
	}
	public bool Remove(SSHPlexOperation value) {
		if (readOnly) {
			throw new NotSupportedException("Operation prohibited: list is read-only.");
		}
		bool r = m_List.Contains(value);
		m_List.Remove(UnwrapHelper(value));
		return r;
	}
	/// <summary>
	/// Copies only while index is inside the array, so a short array silently receives the first
	/// items only.
	/// </summary>
	public void CopyTo(SSHPlexOperation[] array, int index) {
		System.Collections.IEnumerator e = GetEnumerator();
		while (e.MoveNext() && index < array.Length) {
			array.SetValue(WrapHelper(e.Current), index++);
		}
	}
	public System.Collections.Generic.IEnumerator<SSHPlexOperation> GetEnumerator() {
		return new SSHPlexOperationEnumerator(m_List.GetEnumerator(), new nsoftware.core.iph200kv(Wrap));
	}

	private static object Wrap(object o) {
		if (o is SSHPlexOperation) {
			return o;
		}
		return new SSHPlexOperation((nsoftware.core.iph200lw)o);
	}

	private static object Unwrap(object o) {
		if (o is nsoftware.core.iph200lw) {
			return o;
		}
		return ((SSHPlexOperation)o).Unwrap();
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
public class SSHPlexOperationEnumerator : IEnumerator<SSHPlexOperation> {
	private System.Collections.IEnumerator m_Enumerator;
	private nsoftware.core.iph200kv Wrap;
	
	internal SSHPlexOperationEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.iph200kv wrap) {
		m_Enumerator = enumerator;
		Wrap = wrap;
	}
	protected object WrapHelper(object o) {
		if (o != null) {
			return Wrap(o);
		}
		return null;
	}
	
	public SSHPlexOperation Current { 
		get { 
			return (SSHPlexOperation) WrapHelper(m_Enumerator.Current);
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
	/// Clearing the reference is all Dispose does; afterwards MoveNext or Current throws
	/// NullReferenceException.
	/// </summary>
	public void Dispose() {
		m_Enumerator = null;
	}
}
public class SSHPlexOperationMapEnumerator : IEnumerator<KeyValuePair<object, SSHPlexOperation>> {
	private System.Collections.IEnumerator m_Enumerator;
	private nsoftware.core.iph200kv Wrap;
	
	internal SSHPlexOperationMapEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.iph200kv wrap) {
		m_Enumerator = enumerator;
		Wrap = wrap;
	}
	protected object WrapHelper(object o) {
		if (o != null) {
			return Wrap(o);
		}
		return null;
	}
	
	public KeyValuePair<object, SSHPlexOperation> Current { 
		get { 
			// The source must yield DictionaryEntry items; the key is kept as is and only the
			// value goes through the wrap delegate.
			DictionaryEntry d = (DictionaryEntry)m_Enumerator.Current;
			return new KeyValuePair<object, SSHPlexOperation>(d.Key, (SSHPlexOperation) WrapHelper(d.Value));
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
