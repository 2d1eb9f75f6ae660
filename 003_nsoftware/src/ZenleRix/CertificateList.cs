/*
 * Presents a stored list of inner certificate objects as a list of Certificate wrappers. Writes
 * unwrap each Certificate to its inner object before storing it. Reads wrap the stored object in a
 * new Certificate, so two reads of one index give different wrappers around the same inner object.
 * A read-only flag fixed at construction makes every mutating member throw NotSupportedException,
 * while reads, searches and copies stay allowed. CertificateEnumerator applies the same wrapping
 * during iteration.
 */
namespace nsoftware.ZenleRix {
	using System;
	using System.Collections;
	using System.Collections.Generic;

  public sealed class CertificateList : ICloneable, IList<Certificate>, IList
  {
    /// <summary>
    /// The backing list is kept by reference, not copied, so changes made through this wrapper and
    /// through any other holder of the list are visible to both.
    /// </summary>
    private IList m_List;
		private bool readOnly;
    internal CertificateList(IList list, bool readOnly)
    {
       m_List = list;
			this.readOnly = readOnly;
    }
    public void Add(Certificate value){ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}
    public bool Contains(Certificate value){ 
	    // The argument is unwrapped first, so a Certificate read from this list matches the inner
	    // object it wraps even though it is a new wrapper instance; null is searched for as null.
	    return m_List.Contains(UnwrapHelper(value));
    }
    public int IndexOf(Certificate value){ 
	    return m_List.IndexOf(UnwrapHelper(value));
    }
    public void Insert(int index, Certificate value){ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
    public bool Remove(Certificate value){ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// The return value is whether the item was present before removal, found with a
			// separate Contains call, because the non-generic IList.Remove returns nothing.
			bool ret = m_List.Contains(UnwrapHelper(value)); m_List.Remove(UnwrapHelper(value)); return ret;
		}
    public void CopyTo(Certificate[] array, int index){
      IEnumerator en = this.GetEnumerator();
      // Copying stops at the end of the target array without an exception, so later elements are
      // left out; items from this enumerator are already Certificates, which Wrap returns
      // unchanged.
      while(en.MoveNext() && index<array.Length)
        array.SetValue(WrapHelper(en.Current), index++);
    }
    public IEnumerator<Certificate> GetEnumerator(){ 
      return new CertificateEnumerator(m_List.GetEnumerator(), delegate(Object o) { return Wrap(o); });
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
		/// Wrap passes an existing Certificate through and otherwise casts to the inner type, so a
		/// stored object of any other type throws InvalidCastException; Unwrap mirrors it, so
		/// adding an object that is neither kind fails the same way.
		/// </summary>
		static object Wrap(object o) { return o is Certificate? (Certificate) o : new Certificate((nsoftware.core.ics200fl)o);}
		static object Unwrap(object o) { return o is nsoftware.core.ics200fl? o : ((Certificate) o).Unwrap();}
		private object WrapHelper(object o){return o == null? null : Wrap(o);}
		private object UnwrapHelper(object o) {return o == null? null : Unwrap(o); }
		#endregion

    #region Added BCL-like Wrappers

    public int Count { get{ return m_List.Count; } }
    public bool IsSynchronized { get{ return m_List.IsSynchronized; } }
    public Object SyncRoot { get{ return m_List.SyncRoot; } } 

    public void AddRange(CertificateList coll) {
      // Each item is cloned before adding, so this list receives new Certificates rather than the
      // ones held by coll, and the Add call applies the read-only check.
      foreach (Certificate o in coll) Add((Certificate) o.Clone());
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
    public Certificate this[int index] {get{ return (Certificate) WrapHelper(m_List[index]); } set{ if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only."); m_List[index] = UnwrapHelper(value);}}
    IEnumerator System.Collections.IEnumerable.GetEnumerator() { 
      return new nsoftware.core.ics200d3(m_List.GetEnumerator(), delegate(Object o) { return Wrap(o); });
    }
    public Object Clone(){
      nsoftware.core.j2cs.ics200c l = new nsoftware.core.j2cs.ics200c();
      // Every element is copied through Certificate.Clone into a new backing list, and the
      // read-only flag is carried over, so cloning a read-only list gives a read-only list.
      for (int i=0; i<Count; i++) l.Add(UnwrapHelper(this[i].Clone()));
      return new CertificateList(l, readOnly);
    }
    #endregion
  }

  public class CertificateEnumerator : IEnumerator<Certificate> 
  {
    private IEnumerator m_Enumerator;
	/// <summary>
	/// Delegate applied to each non-null item the underlying enumerator yields; null items skip it
	/// and come back as null.
	/// </summary>
	private nsoftware.core.ics200d2 Wrap;
    internal CertificateEnumerator(IEnumerator enumerator, nsoftware.core.ics200d2 wrap) { m_Enumerator = enumerator;
		Wrap = wrap; 
	}
    protected object WrapHelper(object o){return o == null? null : Wrap(o);}

    public Certificate Current { get { return (Certificate) WrapHelper(m_Enumerator.Current); } }
		object IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }
    public bool MoveNext(){ return m_Enumerator.MoveNext();}
    public void Reset(){ m_Enumerator.Reset();}
    /// <summary>
    /// Only the underlying enumerator is dropped, so Current, MoveNext or Reset called after
    /// Dispose fail with NullReferenceException.
    /// </summary>
    public void Dispose() { m_Enumerator = null; }
  }
}
