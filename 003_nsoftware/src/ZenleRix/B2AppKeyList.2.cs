/*
 * Presents a backing list of internal ics200mu objects as a list of B2AppKey values. Items read
 * through the indexers, CopyTo or enumeration are wrapped on the way out, and items passed in are
 * unwrapped to their inner object before they reach the backing IList. Both the generic and the
 * non-generic IList members go through WrapHelper and UnwrapHelper, which pass null through
 * unchanged. A readOnly flag fixed at construction makes every mutating member throw
 * NotSupportedException, while lookups and reads still go to the backing list. B2AppKeyEnumerator
 * holds the inner enumerator plus a delegate to Wrap, so items are converted only as Current is
 * read.
 */
namespace nsoftware.ZenleRix {
  using System;
  using System.Collections;
  using System.Collections.Generic;

  
  /// <summary>
  /// A list of B2AppKeys. <see cref="ZenleRix.B2AppKeyList"/>
  ///
  /// </summary>
  public sealed class B2AppKeyList: ICloneable,
      IList<B2AppKey>, ICollection<B2AppKey>, IEnumerable<B2AppKey>,
      IList, ICollection, IEnumerable
  {

    /// <summary>
    /// Holds unwrapped ics200mu objects, not B2AppKey wrappers; the constructor stores the given
    /// list by reference, so changes made by any other holder of the same list show up here.
    /// </summary>
    private IList m_List;
    /// <summary>
    /// Checked at the top of each mutating member; nothing else enforces it, because the backing
    /// list itself is left writable.
    /// </summary>
    private bool readOnly;

    internal B2AppKeyList(IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    //Generic IList methods

    public void Add(B2AppKey value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(B2AppKey value) {
        return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(B2AppKey value) {
        return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, B2AppKey value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(B2AppKey value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        // IList.Remove returns nothing, so success is found by checking Contains first; a value
        // that is not present gives false and leaves the list unchanged.
        bool removed = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return removed;
    }

    /// <summary>
    /// Copies until the list runs out or the array end is reached, without throwing when the array
    /// is short: with 5 items, an array of length 4 and index 2, only the first 2 items land, in
    /// slots 2 and 3. GetEnumerator already yields B2AppKey wrappers and Wrap returns those
    /// unchanged, so the extra WrapHelper call builds no new objects.
    /// </summary>
    public void CopyTo(B2AppKey[] array, int index) {
        IEnumerator e = GetEnumerator();
        while (e.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(e.Current), index++);
    }

    public IEnumerator<B2AppKey> GetEnumerator() {
        // Passes Wrap as a delegate so the enumerator converts each raw item lazily instead of
        // copying the list.
        return new B2AppKeyEnumerator(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
    }


    //non-generic IList methods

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
        get { return WrapHelper(m_List[index]); }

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
        IEnumerator e = m_List.GetEnumerator();
        while (e.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(e.Current), index++);
    }

    /// <summary>
    /// An object that is already a B2AppKey passes through; anything else must be an ics200mu or
    /// the cast throws InvalidCastException. Each raw item gets a fresh wrapper, so reading the
    /// same index twice yields two distinct B2AppKey objects.
    /// </summary>
    private static object Wrap(object o) {
        if (o is B2AppKey) return o;
        return new B2AppKey((nsoftware.core.ics200mu)o);
    }

    /// <summary>
    /// Inverse of Wrap, so Contains, IndexOf and Remove match by the inner object rather than by
    /// wrapper identity; a value of any other type fails the B2AppKey cast.
    /// </summary>
    private static object Unwrap(object o) {
        if (o is nsoftware.core.ics200mu) return o;
        return ((B2AppKey)o).Unwrap();
    }

    private object WrapHelper(object o) {
      if (o == null)
        return null;
      return Wrap(o);
    }

    private object UnwrapHelper(object o) {
      if (o == null)
        return null;
      return Unwrap(o);
    }

    public int Count {
      get { return m_List.Count; }
    }

    public bool IsSynchronized {
      get { return m_List.IsSynchronized; }
    }

    public object SyncRoot {
      get { return m_List.SyncRoot; }
    }

    /// <summary>
    /// Clones each item before adding it, so this list shares no wrappers with coll; each one goes
    /// through Add, so a read-only target throws on the first item.
    /// </summary>
    public void AddRange(B2AppKeyList coll) {
      foreach (B2AppKey o in coll)
        this.Add((B2AppKey)o.Clone());
    }

    public void Clear() {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Clear();
    }

    public bool IsFixedSize {
      get { return m_List.IsFixedSize; }
    }

    public bool IsReadOnly {
      get { return readOnly; }
    }

    public void RemoveAt(int index) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.RemoveAt(index);
    }

    public B2AppKey this[int index] {
      get {
        return (B2AppKey)WrapHelper(m_List[index]);
      }

      set {
          if (readOnly)
              throw new NotSupportedException("Operation prohibited: list is read-only.");
          m_List[index] = UnwrapHelper(value);
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return new nsoftware.core.ics200d3(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
    }

    /// <summary>
    /// Fills a new ics200c backing list with the inner objects of cloned items and keeps the
    /// readOnly flag, so a clone of a read-only list is read-only as well.
    /// </summary>
    public object Clone() {
      nsoftware.core.j2cs.ics200c list = new nsoftware.core.j2cs.ics200c();
      for (int i = 0; i < Count; i++)
        list.Add(UnwrapHelper(this[i].Clone()));
      return new B2AppKeyList(list, readOnly);
    }
  }

  /// <summary>
  /// Enumerator for B2AppKeyList.
  /// </summary>
  public class B2AppKeyEnumerator : IEnumerator<B2AppKey>, IEnumerator, IDisposable {

    private IEnumerator m_Enumerator;
    /// <summary>
    /// Delegate supplied by the owning list that turns each raw item into a B2AppKey.
    /// </summary>
    private nsoftware.core.ics200d2 Wrap;

    internal B2AppKeyEnumerator(IEnumerator enumerator, nsoftware.core.ics200d2 wrap) {
      m_Enumerator = enumerator;
      this.Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      if (o == null)
        return null;
      return Wrap(o);
    }

    public B2AppKey Current {
      get {
		  return (B2AppKey)WrapHelper(m_Enumerator.Current);
	  }
    }

    object IEnumerator.Current {
      get {
        return WrapHelper(m_Enumerator.Current);
      }
    }

    /// <summary>
    /// Forwards directly; no wrapping happens until Current is read.
    /// </summary>
    public bool MoveNext() {
      return m_Enumerator.MoveNext();
    }

    public void Reset() {
        m_Enumerator.Reset();
    }

    #region IDisposable Members

    /// <summary>
    /// Only drops the reference to the inner enumerator, without disposing it; after this MoveNext,
    /// Reset and Current all reach a null field, so a disposed enumerator must not be used again.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }

    #endregion

  }

}
