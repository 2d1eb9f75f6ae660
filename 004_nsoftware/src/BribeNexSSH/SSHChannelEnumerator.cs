/*
 * Adapts a non-generic enumerator over inner channel objects into typed SSHChannel enumerators.
 * Each value read through Current goes through a wrap delegate supplied by the owning collection,
 * while MoveNext and Reset pass straight to the source.
 */
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNexSSH {
public class SSHChannelEnumerator : IEnumerator<SSHChannel> {
	private System.Collections.IEnumerator m_Enumerator;
	private nsoftware.core.iph200kv Wrap;
	
	internal SSHChannelEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.iph200kv wrap) {
		m_Enumerator = enumerator;
		Wrap = wrap;
	}
	protected object WrapHelper(object o) {
		if (o != null) {
			return Wrap(o);
		}
		return null;
	}
	
	public SSHChannel Current { 
		get { 
			return (SSHChannel) WrapHelper(m_Enumerator.Current);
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
	/// Only drops the source reference and releases nothing; MoveNext, Reset or Current afterwards
	/// throw NullReferenceException.
	/// </summary>
	public void Dispose() {
		m_Enumerator = null;
	}
}
public class SSHChannelMapEnumerator : IEnumerator<KeyValuePair<object, SSHChannel>> {
	private System.Collections.IEnumerator m_Enumerator;
	private nsoftware.core.iph200kv Wrap;
	
	internal SSHChannelMapEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.iph200kv wrap) {
		m_Enumerator = enumerator;
		Wrap = wrap;
	}
	protected object WrapHelper(object o) {
		if (o != null) {
			return Wrap(o);
		}
		return null;
	}
	
	public KeyValuePair<object, SSHChannel> Current { 
		get { 
			// The source must yield DictionaryEntry items, as an IDictionary enumerator does; the
			// key passes through unchanged and only the value is wrapped.
			DictionaryEntry d = (DictionaryEntry)m_Enumerator.Current;
			return new KeyValuePair<object, SSHChannel>(d.Key, (SSHChannel) WrapHelper(d.Value));
		}
	}
	object System.Collections.IEnumerator.Current { 
		get { 
			// The non-generic view returns just the wrapped value, so the key is not visible
			// through it.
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
