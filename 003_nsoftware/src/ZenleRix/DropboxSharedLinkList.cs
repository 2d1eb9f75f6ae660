/*
 * Presents an untyped list of core shared-link objects as a typed list of DropboxSharedLink while
 * storing only core objects. Writes unwrap a link to its core object, reads wrap the stored core
 * object in a new link, and lookups unwrap first so they compare core objects. A flag fixed at
 * construction makes every mutating member throw NotSupportedException, and Clone builds a new
 * list of cloned elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
  public sealed class DropboxSharedLinkList : ICloneable, IList<DropboxSharedLink>, IList {
    private IList m_List;
    /// <summary>
    /// Set only by the constructor, so a list handed out as read-only stays read-only, and so do
    /// its clones.
    /// </summary>
    private bool readOnly;

    internal DropboxSharedLinkList(IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    #region IList Members

    public void Add(DropboxSharedLink value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(DropboxSharedLink value) {
      // The search runs on the core object, so a different DropboxSharedLink around the same core
      // object is found.
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(DropboxSharedLink value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, DropboxSharedLink value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(DropboxSharedLink value) {
      if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
      // The inner non-generic Remove reports nothing, so the result comes from this separate
      // check.
      bool result = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return result;
    }

    /// <summary>
    /// Fills from index upward and stops without error once the array is full. Items from the typed
    /// enumerator are already wrapped, and Wrap returns a DropboxSharedLink unchanged.
    /// </summary>
    public void CopyTo(DropboxSharedLink[] array, int index) {
      IEnumerator ie = GetEnumerator();
      while (ie.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(ie.Current), index++);
    }

    public IEnumerator<DropboxSharedLink> GetEnumerator() {
      return new DropboxSharedLinkEnumerator(m_List.GetEnumerator(), new WrapDelegate(Wrap));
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
      if (o is DropboxSharedLink)
        return o;
      // Each call makes a fresh wrapper, so reading this[0] twice gives two distinct links over
      // one core object; a stored object of another type fails this cast.
      return new DropboxSharedLink((DropboxSharedLinkCore)o);
    }

    private static object Unwrap(object o) {
      if (o is DropboxSharedLinkCore)
        return o;
      // Core objects pass through, so the non-generic members accept either form.
      return ((DropboxSharedLink)o).Unwrap();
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

    public void AddRange(DropboxSharedLinkList coll) {
      // Each incoming link is cloned before adding, so the lists do not share core objects; on a
      // read-only list the first Add throws, while an empty coll changes nothing.
      foreach (DropboxSharedLink l in coll)
        Add((DropboxSharedLink)l.Clone());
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

    public DropboxSharedLink this[int index] {
      get {
        return (DropboxSharedLink)WrapHelper(m_List[index]);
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

      // Each element is wrapped, cloned, then unwrapped to the clone's core object for the new
      // CoreList.
      for (int i = 0; i < Count; i++)
        coll.Add(UnwrapHelper(this[i].Clone()));

      return new DropboxSharedLinkList(coll, readOnly);
    }

    #endregion
  }
}
