/*
 * Presents an untyped list of ics200mo records as a typed list of AzureFileResource, through both
 * IList<AzureFileResource> and IList. Values going in are unwrapped to the inner record, and
 * values coming out are wrapped again, so the backing list holds records while callers see
 * wrappers; null passes through unchanged both ways. A read-only flag fixed at construction makes
 * every mutator throw NotSupportedException, while reads, searches and copies still work.
 * Enumeration uses AzureFileResourceEnumerator or ics200d3, each handed the static Wrap as its
 * conversion delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
   public sealed class AzureFileResourceList : ICloneable, IList<AzureFileResource>, IList {
    /// <summary>
    /// Kept by reference exactly as passed to the constructor and never copied, so any other holder
    /// of this list sees the same elements.
    /// </summary>
    IList m_List;
    /// <summary>
    /// Set once in the constructor. It is checked first in every mutating member and is all that
    /// IsReadOnly reports.
    /// </summary>
    bool readOnly;

    internal AzureFileResourceList(IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    #region IList<T> Members
    public void Add(AzureFileResource value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    /// <summary>
    /// Searches with the unwrapped record, so a different wrapper object holding the same record
    /// instance is still found.
    /// </summary>
    public Boolean Contains(AzureFileResource value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(AzureFileResource value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, AzureFileResource value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    /// <summary>
    /// Tests membership before removing so it can report whether the record was there. Removing an
    /// absent value leaves the list as it was and returns false.
    /// </summary>
    public Boolean Remove(AzureFileResource value) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      Boolean hasValue = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return hasValue;
    }

    /// <summary>
    /// Stops quietly when the array is full instead of throwing. With 3 elements, an array of
    /// length 4 and index 2, elements 0 and 1 land in slots 2 and 3, and the third is skipped.
    /// Items from the typed enumerator are already wrappers, so WrapHelper hands them back
    /// unchanged.
    /// </summary>
    public void CopyTo(AzureFileResource[] array, int index) {
      IEnumerator e = GetEnumerator();
      while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
    }

    public IEnumerator<AzureFileResource> GetEnumerator() {
      return new AzureFileResourceEnumerator(m_List.GetEnumerator (), new ics200d2(Wrap));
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
    /// Same truncating rule as the typed overload, but it reads raw records and wraps each one
    /// itself.
    /// </summary>
    public void CopyTo(System.Array array, int index) {
      IEnumerator e = m_List.GetEnumerator();
      while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
    }

    #endregion

    #region Wrapping/unwrapping functions
    /// <summary>
    /// Returns an existing AzureFileResource as it is and builds a new wrapper around anything
    /// else. A value of any other type makes the cast throw InvalidCastException.
    /// </summary>
    static Object Wrap(Object o) {
      if (o is AzureFileResource) return o;
      return new AzureFileResource((ics200mo) o);
    }
    /// <summary>
    /// Inverse of Wrap: a raw ics200mo is returned as it is, and a wrapper is asked for its record
    /// through Unwrap.
    /// </summary>
    static Object Unwrap(Object o) {
      if (o is ics200mo) return o;
      return ((AzureFileResource)o).Unwrap ();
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
    /// Adds each item's Clone result rather than the item itself. On a read-only list the first Add
    /// throws, but an empty coll throws nothing.
    /// </summary>
    public void AddRange(AzureFileResourceList coll) {
      foreach(AzureFileResource item in coll) {
        Add((AzureFileResource)item.Clone());
      }
    }

    public void Clear() {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Clear();
    }

    public bool IsFixedSize { get { return m_List.IsFixedSize; } }

    /// <summary>
    /// Reflects only the flag; the backing list's own read-only state is not consulted.
    /// </summary>
    public bool IsReadOnly { get { return readOnly; } }

    public void RemoveAt(int index) {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    public AzureFileResource this[int index] {
      // For a raw record, each read builds a new AzureFileResource, so two reads of one index give
      // different objects.
      get { return (AzureFileResource) WrapHelper(m_List[index]); }
      set {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value); }
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator() {
      // Non-generic enumeration goes through ics200d3 instead of AzureFileResourceEnumerator, with
      // the same Wrap delegate.
      return new ics200d3 (m_List.GetEnumerator (), new ics200d2(Wrap));
    }

    #endregion

    #region ICloneable Members

    /// <summary>
    /// Clones each element through the typed indexer, unwraps the copy and collects it in a new
    /// ics200c. The result has its own backing list but the same read-only flag. A null element
    /// makes this[i].Clone() throw NullReferenceException.
    /// </summary>
    public object Clone() {
      ics200c clone = new ics200c();
      for (int i = 0; i < this.Count; i++) {
        clone.Add(UnwrapHelper(this[i].Clone()));
      }
      return new AzureFileResourceList(clone, this.readOnly);
    }

    #endregion
  }
}
