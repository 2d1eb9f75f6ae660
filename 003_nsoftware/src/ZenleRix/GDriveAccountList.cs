/*
 * Shows an untyped list of core account objects as a typed list of GDriveAccount, keeping only
 * core objects inside. Anything written is unwrapped to its core object first, anything read is
 * wrapped in a new GDriveAccount, and lookups compare core objects. The readOnly flag makes each
 * mutating member throw NotSupportedException, and Clone returns a new list of cloned elements
 * with the same flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
  public sealed class GDriveAccountList : ICloneable, IList<GDriveAccount>, IList {
    private IList m_List;
    /// <summary>
    /// Fixed at construction with no setter, so a list handed out as read-only cannot be made
    /// writable, and its clones stay read-only too.
    /// </summary>
    private bool readOnly;

    internal GDriveAccountList(IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    #region IList Members

    public void Add(GDriveAccount value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(GDriveAccount value) {
      // The argument is unwrapped before the search, so any GDriveAccount over the same core
      // object counts as present.
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(GDriveAccount value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, GDriveAccount value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(GDriveAccount value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      // The inner non-generic Remove returns nothing, so presence is checked first to produce the
      // result.
      bool result = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return result;
    }

    public void CopyTo(GDriveAccount[] array, int index) {
      // Fills from index upward and stops without error when the array runs out of room. Elements
      // from the typed enumerator are already wrapped, and Wrap hands a GDriveAccount back as it
      // is, so they are not wrapped twice.
      IEnumerator ie = GetEnumerator();
      while (ie.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(ie.Current), index++);
    }

    public IEnumerator<GDriveAccount> GetEnumerator() {
      return new GDriveAccountEnumerator(m_List.GetEnumerator(), new WrapDelegate(Wrap));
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
      if (o is GDriveAccount)
        return o;
      // Each call builds a new wrapper, so this[0] == this[0] is false even though both read the
      // same core object; a stored object of another type fails this cast.
      return new GDriveAccount((GDriveAccountCore)o);
    }

    private static object Unwrap(object o) {
      if (o is GDriveAccountCore)
        return o;
      // Core objects pass through, so the non-generic members accept either form.
      return ((GDriveAccount)o).Unwrap();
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

    public void AddRange(GDriveAccountList coll) {
      // Elements are cloned before adding, so the two lists hold separate core objects; a
      // read-only target throws on the first element, but an empty coll leaves it untouched.
      foreach (GDriveAccount l in coll)
        Add((GDriveAccount)l.Clone());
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

    public GDriveAccount this[int index] {
      get {
        return (GDriveAccount)WrapHelper(m_List[index]);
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

      return new GDriveAccountList(coll, readOnly);
    }

    #endregion
  }
}
