/*
 * Presents a stored list of inner proxy objects as a list of Proxy wrappers. Incoming Proxy values
 * are converted with Proxy.Unwrap before being stored. Each read builds a new Proxy around the
 * stored object, so repeated reads of one index return distinct wrapper instances. A read-only
 * flag set at construction makes every mutating member throw NotSupportedException, and lookups,
 * copies and enumeration are never blocked. ProxyEnumerator performs the same wrapping while
 * iterating.
 */
namespace nsoftware.ZenleRix {
	using System;
	using System.Collections;
	using System.Collections.Generic;

  public sealed class ProxyList : ICloneable, IList<Proxy>, IList
  {
    /// <summary>
    /// Held by reference rather than copied, so this wrapper and any other code holding the same
    /// list see each other's changes.
    /// </summary>
    private IList m_List;
		private bool readOnly;
    internal ProxyList(IList list, bool readOnly)
    {
       m_List = list;
			this.readOnly = readOnly;
    }
    public void Add(Proxy value){ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}
    public bool Contains(Proxy value){ 
	    // Matching is done on what Proxy.Unwrap returns rather than on the wrapper, which matters
	    // because each read from this list builds a new Proxy; null stays null.
	    return m_List.Contains(UnwrapHelper(value));
    }
    public int IndexOf(Proxy value){ 
	    return m_List.IndexOf(UnwrapHelper(value));
    }
    public void Insert(int index, Proxy value){ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
    public bool Remove(Proxy value){ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Presence is checked before removing, so the result reports whether the item was in
			// the list, which the void IList.Remove cannot tell.
			bool ret = m_List.Contains(UnwrapHelper(value)); m_List.Remove(UnwrapHelper(value)); return ret;
		}
    public void CopyTo(Proxy[] array, int index){
      IEnumerator en = this.GetEnumerator();
      // The loop ends when either the items or the array run out, so a short array receives only
      // as many items as fit; Wrap leaves the already-wrapped Proxy items as they are.
      while(en.MoveNext() && index<array.Length)
        array.SetValue(WrapHelper(en.Current), index++);
    }
    public IEnumerator<Proxy> GetEnumerator(){ 
      return new ProxyEnumerator(m_List.GetEnumerator(), delegate(Object o) { return Wrap(o); });
    }
    public int Add(Object value){ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			return m_List.Add(UnwrapHelper(value));
		}
    public bool Contains(Object value){
	    return m_List.Contains(UnwrapHelper(value));
    }
    public int IndexOf(Object value){ 
      return m_List.IndexOf(UnwrapHelper(value));
    }
    public void Insert(int index, Object value){ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
    #region IList Members

    Object IList.this[int index]
    {
      get{ return WrapHelper(m_List[index]); }
      set{ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List[index] = UnwrapHelper(value); 
		}
    }

    public void Remove(Object value){ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Remove(UnwrapHelper(value));
		}
   #endregion

    #region ICollection Members

    public void CopyTo(Array array, int index)
    {
      IEnumerator en = m_List.GetEnumerator();
      while(en.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(en.Current), index++);
    }

    #endregion

		#region Wrapper (Translator) Methods
		/// <summary>
		/// An object that is already a Proxy is returned as is; anything else is cast to the inner
		/// type, so a value of an unrelated type throws InvalidCastException here or in Unwrap.
		/// </summary>
		static object Wrap(object o) { return o is Proxy? (Proxy) o : new Proxy((nsoftware.core.ics200ey)o);}
		static object Unwrap(object o) { return o is nsoftware.core.ics200ey? o : ((Proxy) o).Unwrap();}
		private object WrapHelper(object o){return o == null? null : Wrap(o);}
		private object UnwrapHelper(object o) {return o == null? null : Unwrap(o); }
		#endregion

    #region Added BCL-like Wrappers

    public int Count { get{ return m_List.Count; } }
    public bool IsSynchronized { get{ return m_List.IsSynchronized; } }
    public Object SyncRoot { get{ return m_List.SyncRoot; } } 

    public void AddRange(ProxyList coll) {
      // What Proxy.Clone returns for each item is added instead of the item itself, and every
      // addition goes through Add, so a read-only target throws on the first item.
      foreach (Proxy o in coll) Add((Proxy) o.Clone());
    }
    public void Clear() {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Clear();
		}
    public bool IsFixedSize { get{ return m_List.IsFixedSize; } }
    public bool IsReadOnly { get{ return readOnly; } }
    public void RemoveAt(int index) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
		m_List.RemoveAt(index); 
		}
    public Proxy this[int index] {get{ return (Proxy) WrapHelper(m_List[index]); } set{ if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only."); m_List[index] = UnwrapHelper(value);}}
    IEnumerator System.Collections.IEnumerable.GetEnumerator() { 
      return new nsoftware.core.ics200d3(m_List.GetEnumerator(), delegate(Object o) { return Wrap(o); });
    }
    public Object Clone(){
      nsoftware.core.j2cs.ics200c l = new nsoftware.core.j2cs.ics200c();
      // The copy is built from Proxy.Clone results in a new backing list and keeps this list's
      // read-only flag.
      for (int i=0; i<Count; i++) l.Add(UnwrapHelper(this[i].Clone()));
      return new ProxyList(l, readOnly);
    }
    #endregion
  }

  public class ProxyEnumerator : IEnumerator<Proxy> 
  {
    private IEnumerator m_Enumerator;
	/// <summary>
	/// Wrapping delegate supplied by the list; WrapHelper calls it only for non-null items.
	/// </summary>
	private nsoftware.core.ics200d2 Wrap;
    internal ProxyEnumerator(IEnumerator enumerator, nsoftware.core.ics200d2 wrap) { m_Enumerator = enumerator;
		Wrap = wrap; 
	}
    protected object WrapHelper(object o){return o == null? null : Wrap(o);}

    public Proxy Current { get { return (Proxy) WrapHelper(m_Enumerator.Current); } }
		object IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }
    public bool MoveNext(){ return m_Enumerator.MoveNext();}
    public void Reset(){ m_Enumerator.Reset();}
    /// <summary>
    /// Dispose just clears the field, so any later Current, MoveNext or Reset throws
    /// NullReferenceException.
    /// </summary>
    public void Dispose() { m_Enumerator = null; }
  }
}
