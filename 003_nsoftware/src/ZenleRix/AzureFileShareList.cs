/*
 * Gives callers a typed AzureFileShare view, both generic and non-generic, over an untyped list
 * that really stores ics200mp records. Every value passed in is unwrapped to its record before it
 * reaches the backing list, and every value read out is wrapped on the way back; null is left as
 * null. When the read-only flag is set, all mutating members throw NotSupportedException before
 * touching the list. Enumerators get the static Wrap as a delegate so they can convert elements
 * lazily.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
   public sealed class AzureFileShareList : ICloneable, IList<AzureFileShare>, IList {
    /// <summary>
    /// Holds the caller's list itself, not a copy.
    /// </summary>
    IList m_List;
    /// <summary>
    /// Fixed at construction; Clone carries it over to the copy.
    /// </summary>
    bool readOnly;

    internal AzureFileShareList(IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    #region IList<T> Members
    public void Add(AzureFileShare value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    /// <summary>
    /// Unwraps first, so the backing list compares records with records.
    /// </summary>
    public Boolean Contains(AzureFileShare value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(AzureFileShare value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, AzureFileShare value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    /// <summary>
    /// Returns the Contains result taken before the removal. Removing a value listed twice deletes
    /// only the first match and still returns true.
    /// </summary>
    public Boolean Remove(AzureFileShare value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      Boolean hasValue = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return hasValue;
    }

    /// <summary>
    /// Copies until either the list or the array runs out, without raising an error. With 5
    /// elements, length 3 and index 1, only elements 0 and 1 are written, to slots 1 and 2.
    /// </summary>
    public void CopyTo(AzureFileShare[] array, int index) {
      IEnumerator e = GetEnumerator();
      while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
    }

    public IEnumerator<AzureFileShare> GetEnumerator() {
      return new AzureFileShareEnumerator(m_List.GetEnumerator (), new ics200d2(Wrap));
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
    /// Walks the raw backing enumerator and wraps each record as it goes into the array.
    /// </summary>
    public void CopyTo(System.Array array, int index) {
      IEnumerator e = m_List.GetEnumerator();
      while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
    }

    #endregion

    #region Wrapping/unwrapping functions
    /// <summary>
    /// Already-wrapped objects pass through. Anything else is cast to ics200mp and given a new
    /// wrapper, so a foreign type throws InvalidCastException.
    /// </summary>
    static Object Wrap(Object o) {
      if (o is AzureFileShare) return o;
      return new AzureFileShare((ics200mp) o);
    }
    /// <summary>
    /// Raw records pass through, and wrappers give up their record through Unwrap.
    /// </summary>
    static Object Unwrap(Object o) {
      if (o is ics200mp) return o;
      return ((AzureFileShare)o).Unwrap ();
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
    /// Each item is cloned before it is added, and the call fails at the first item if this list is
    /// read-only.
    /// </summary>
    public void AddRange(AzureFileShareList coll) {
      foreach(AzureFileShare item in coll) {
        Add((AzureFileShare)item.Clone());
      }
    }

    public void Clear() {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Clear();
    }

    public bool IsFixedSize { get { return m_List.IsFixedSize; } }

    /// <summary>
    /// Only the flag given to the constructor, not the backing list's own setting.
    /// </summary>
    public bool IsReadOnly { get { return readOnly; } }

    public void RemoveAt(int index) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    public AzureFileShare this[int index] {
      // A new wrapper is made on each read of a raw record.
      get { return (AzureFileShare) WrapHelper(m_List[index]); }
      set {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value); }
    }

    #endregion

    #region IEnumerable Members

    /// <summary>
    /// Uses ics200d3 for non-generic enumeration, built from the same Wrap delegate.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
      return new ics200d3 (m_List.GetEnumerator (), new ics200d2(Wrap));
    }

    #endregion

    #region ICloneable Members

    /// <summary>
    /// Deep-copies element by element through each item's Clone into a fresh ics200c and keeps the
    /// read-only flag. A null element throws NullReferenceException at this[i].Clone().
    /// </summary>
    public object Clone() {
      ics200c clone = new ics200c();
      for (int i = 0; i < this.Count; i++) {
        clone.Add(UnwrapHelper(this[i].Clone()));
      }
      return new AzureFileShareList(clone, this.readOnly);
    }

    #endregion
  }
}
