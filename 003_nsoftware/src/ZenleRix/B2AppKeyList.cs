/*
 * Presents an untyped list of ics200mu records as a list of B2AppKey, both generic and
 * non-generic. Writes unwrap values to records before they reach the backing list, and reads wrap
 * records again, so wrappers are made fresh on demand; null passes through. A read-only flag
 * chosen at construction makes every mutator throw NotSupportedException, while reads and searches
 * stay allowed. The two enumerators convert elements lazily through the static Wrap delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
   public sealed class B2AppKeyList : ICloneable, IList<B2AppKey>, IList {
    /// <summary>
    /// Stored by reference from the constructor and never copied.
    /// </summary>
    IList m_List;
    bool readOnly;

    internal B2AppKeyList(IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    #region IList<T> Members
    public void Add(B2AppKey value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    /// <summary>
    /// Compares unwrapped records, so two wrapper objects around one record count as the same
    /// element.
    /// </summary>
    public Boolean Contains(B2AppKey value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(B2AppKey value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, B2AppKey value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    /// <summary>
    /// Returns whether the record was present just before removal. Only the first matching entry is
    /// removed.
    /// </summary>
    public Boolean Remove(B2AppKey value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      Boolean hasValue = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return hasValue;
    }

    /// <summary>
    /// Copies until either the list or the array is exhausted. With 4 elements, length 4 and index
    /// 3, only element 0 is written, to slot 3.
    /// </summary>
    public void CopyTo(B2AppKey[] array, int index) {
      IEnumerator e = GetEnumerator();
      while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
    }

    public IEnumerator<B2AppKey> GetEnumerator() {
      return new B2AppKeyEnumerator(m_List.GetEnumerator (), new ics200d2(Wrap));
    }

    #endregion

    #region IList Members

    public int Add(Object value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      return m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(Object value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(Object value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, Object value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    Object IList.this[int index] {
      get { return WrapHelper(m_List[index]); }
      set {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value); }
    }

    public void Remove(Object value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Remove(UnwrapHelper(value));
    }

    /// <summary>
    /// Reads raw records from the backing enumerator and wraps each one as it copies, with the same
    /// truncating rule.
    /// </summary>
    public void CopyTo(System.Array array, int index) {
      IEnumerator e = m_List.GetEnumerator();
      while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
    }

    #endregion

    #region Wrapping/unwrapping functions
    /// <summary>
    /// Passes a B2AppKey through and wraps anything else as an ics200mu; other types throw
    /// InvalidCastException.
    /// </summary>
    static Object Wrap(Object o) {
      if (o is B2AppKey) return o;
      return new B2AppKey((ics200mu) o);
    }
    /// <summary>
    /// Returns raw records directly and unwraps B2AppKey objects through Unwrap.
    /// </summary>
    static Object Unwrap(Object o) {
      if (o is ics200mu) return o;
      return ((B2AppKey)o).Unwrap ();
    }
    private Object WrapHelper(Object o) {
      if (o != null) return Wrap(o);
      else return null;
    }
    private Object UnwrapHelper(Object o) {
      if (o != null) return Unwrap(o);
      else return null;
    }
    #endregion

    #region ICollection Members

    public Int32 Count { get { return m_List.Count; } }
    public bool IsSynchronized { get { return m_List.IsSynchronized; } }
    public object SyncRoot { get { return m_List.SyncRoot; } }

    /// <summary>
    /// Adds a clone of each item. A read-only target throws on the first item, and an empty source
    /// does nothing.
    /// </summary>
    public void AddRange(B2AppKeyList coll) {
      foreach(B2AppKey item in coll) {
        Add((B2AppKey)item.Clone());
      }
    }

    public void Clear() {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Clear();
    }

    public bool IsFixedSize { get { return m_List.IsFixedSize; } }

    public bool IsReadOnly { get { return readOnly; } }

    public void RemoveAt(int index) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    public B2AppKey this[int index] {
      // Each read of a raw record creates a new B2AppKey.
      get { return (B2AppKey) WrapHelper(m_List[index]); }
      set {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value); }
    }

    #endregion

    #region IEnumerable Members

    /// <summary>
    /// Untyped enumeration goes through ics200d3 with the same Wrap delegate.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
      return new ics200d3 (m_List.GetEnumerator (), new ics200d2(Wrap));
    }

    #endregion

    #region ICloneable Members

    /// <summary>
    /// Copies element by element through each B2AppKey's Clone into a new ics200c and keeps the
    /// read-only flag. A null element throws NullReferenceException.
    /// </summary>
    public object Clone() {
      ics200c clone = new ics200c();
      for (int i = 0; i < this.Count; i++) {
        clone.Add(UnwrapHelper(this[i].Clone()));
      }
      return new B2AppKeyList(clone, this.readOnly);
    }

    #endregion
  }
}
