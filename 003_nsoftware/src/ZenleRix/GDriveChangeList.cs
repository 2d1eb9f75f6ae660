/*
 * Wraps an untyped list of core change objects as a typed list of GDriveChange that stores only
 * core objects. Values are unwrapped on the way in, wrapped in a fresh GDriveChange on the way
 * out, and lookups compare core objects. The readOnly flag blocks each mutating member with
 * NotSupportedException, and Clone produces a new list of cloned elements carrying the same flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
  public sealed class GDriveChangeList : ICloneable, IList<GDriveChange>, IList {
    private IList m_List;
    /// <summary>
    /// Set once by the constructor, so a read-only list and all its clones stay read-only.
    /// </summary>
    private bool readOnly;

    internal GDriveChangeList(IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    #region IList Members

    public void Add(GDriveChange value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(GDriveChange value) {
      // Comparison is on the core object, so another GDriveChange around the same core object is
      // found.
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(GDriveChange value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, GDriveChange value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(GDriveChange value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      // The inner non-generic Remove has no return value, so the result is taken from this prior
      // check.
      bool result = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return result;
    }

    public void CopyTo(GDriveChange[] array, int index) {
      // Copies from index onward and quietly stops when the array is full. Enumerated items are
      // already GDriveChange objects, which Wrap returns unchanged, so nothing is wrapped twice.
      IEnumerator ie = GetEnumerator();
      while (ie.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(ie.Current), index++);
    }

    public IEnumerator<GDriveChange> GetEnumerator() {
      return new GDriveChangeEnumerator(m_List.GetEnumerator(), new WrapDelegate(Wrap));
    }

    #endregion

    #region non-generic IList Members

    public int Add(object value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      return m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(object value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(object value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, object value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    object IList.this[int index] {
      get {
        return WrapHelper(m_List[index]);
      }
      set {
        if (readOnly)
          throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    public void Remove(object value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Remove(UnwrapHelper(value));
    }

    public void CopyTo(Array array, int index) {
      IEnumerator ie = m_List.GetEnumerator();
      while (ie.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(ie.Current), index++);
    }

    #endregion

    private static object Wrap(object o) {
      if (o is GDriveChange)
        return o;
      // A new wrapper is built per call, so two reads of one position give different objects over
      // the same core object; any other stored type fails this cast.
      return new GDriveChange((GDriveChangeCore)o);
    }

    private static object Unwrap(object o) {
      if (o is GDriveChangeCore)
        return o;
      // Core objects are returned as they are, so the non-generic members take either form.
      return ((GDriveChange)o).Unwrap();
    }

    private object WrapHelper(object o) {
      if (o != null)
        return Wrap(o);
      return null;
    }


    private object UnwrapHelper(object o) {
      if (o != null)
        return Unwrap(o);
      return null;
    }


    #region ICollection Members

    public int Count { get { return m_List.Count; } }

    public bool IsSynchronized { get { return m_List.IsSynchronized; } }

    public object SyncRoot { get { return m_List.SyncRoot; } }

    public void AddRange(GDriveChangeList coll) {
      // Cloning each incoming change keeps the lists from sharing core objects; a read-only target
      // throws at the first element, and an empty coll does nothing.
      foreach (GDriveChange l in coll)
        Add((GDriveChange)l.Clone());
    }

    public void Clear() {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Clear();
    }

    #endregion

    #region IList Members

    public bool IsFixedSize { get { return m_List.IsFixedSize; } }

    public bool IsReadOnly { get { return readOnly; } }

    public void RemoveAt(int index) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    public GDriveChange this[int index] {
      get {
        return (GDriveChange)WrapHelper(m_List[index]);
      }
      set {
        if (readOnly)
          throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }
    #endregion

    IEnumerator IEnumerable.GetEnumerator() {
      return new WrapEnumerator(m_List.GetEnumerator(), new WrapDelegate(Wrap));
    }

    #region ICloneable Members

    public object Clone() {  
      CoreList coll = new CoreList();

      for (int i = 0; i < Count; i++)
        coll.Add(UnwrapHelper(this[i].Clone()));

      return new GDriveChangeList(coll, readOnly);
    }

    #endregion
  }
}
