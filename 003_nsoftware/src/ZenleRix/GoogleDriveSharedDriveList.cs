/*
 * Presents a list of core shared-drive objects as a typed list of GDriveSharedDrive, and also as a
 * non-generic IList. The inner list holds core objects. Every read goes through Wrap, which builds
 * a public wrapper around the core item, and every write or lookup goes through Unwrap, which
 * hands the inner list the core item again. A read-only flag fixed at construction makes every
 * mutating member throw NotSupportedException while reads keep working. The companion enumerator
 * applies the same wrapping to each element as iteration proceeds.
 */
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
    
  /**
   * A list containing objects of type GDriveSharedDrive.
   * See Also: GDriveSharedDrive
   **/
  public sealed class GDriveSharedDriveList : System.ICloneable, System.Collections.Generic.IList<GDriveSharedDrive>, System.Collections.IList {
    /// <summary>
    /// Items put in through this class are stored as core objects, because every write passes
    /// through UnwrapHelper first.
    /// </summary>
    private System.Collections.IList m_List;
    /// <summary>
    /// Set once in the constructor and never changed afterwards; Clone carries it over to the copy.
    /// </summary>
    private bool readOnly;

    /// <summary>
    /// Keeps the given list itself rather than a copy, so changes made through either reference are
    /// seen by both.
    /// </summary>
    internal GDriveSharedDriveList(System.Collections.IList list, bool readOnly){
      m_List = list;
      this.readOnly = readOnly;
    }


    /**IList**/
    #region IList
    public void Add(GDriveSharedDrive value){
      // Add, Insert, Remove, both indexer setters, Clear and RemoveAt all begin with this same
      // check, and AddRange reaches it through Add.
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Add(UnwrapHelper(value));
    }
    /// <summary>
    /// The lookup runs on the unwrapped core item, so a wrapper just returned by the indexer still
    /// matches the entry it came from; null is passed through as null.
    /// </summary>
    public bool Contains(GDriveSharedDrive value){ return m_List.Contains(UnwrapHelper(value)); }
    public int IndexOf(GDriveSharedDrive value){ return m_List.IndexOf(UnwrapHelper(value)); }
    public void Insert(int index, GDriveSharedDrive value){
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Insert(index, UnwrapHelper(value));
    }
    public bool Remove(GDriveSharedDrive value){
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      // The inner IList.Remove returns nothing, so Contains is asked first to produce the bool; a
      // value that is not in the list returns false and leaves the list unchanged.
      var ret = (m_List.Contains(UnwrapHelper(value)));
      m_List.Remove(UnwrapHelper(value));
      return ret;
    }
    public void CopyTo(GDriveSharedDrive[] array, int index){
      System.Collections.IEnumerator e = this.GetEnumerator();
      // Copying stops at the end of the array instead of throwing: with 5 items, an array of
      // length 4 and index 2, only the first two items are written, into slots 2 and 3.
      while (e.MoveNext() && index < array.Length){
        // e.Current already comes wrapped from the typed enumerator, and Wrap returns a wrapper
        // unchanged, so this does not wrap twice.
        array.SetValue(WrapHelper(e.Current), index++);
      }
    }
    public System.Collections.Generic.IEnumerator<GDriveSharedDrive> GetEnumerator(){
      // Passes the static Wrap as the delegate, so each element is wrapped as it is read rather
      // than all at once.
      return new GDriveSharedDriveEnumerator(m_List.GetEnumerator(), Wrap);
    }
    public int Add(object value) {
        if (readOnly) {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        // A value that is neither a GDriveSharedDrive nor a core item fails the cast in Unwrap
        // with InvalidCastException.
        return m_List.Add(UnwrapHelper(value));
    }
    public bool Contains(object value) { return m_List.Contains(UnwrapHelper(value)); }
    public int IndexOf(object value) { return m_List.IndexOf(UnwrapHelper(value)); }
    public void Insert(int index, object value) {
        if (readOnly) {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        m_List.Insert(index, UnwrapHelper(value));
    }
    object System.Collections.IList.this[int index] {
      get { return WrapHelper(m_List[index]); }
      set {
        if (readOnly) {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        m_List[index] = UnwrapHelper(value);
      }
    }
    public void Remove(object value){
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Remove(UnwrapHelper(value));
    }
    public void CopyTo(System.Array array, int index){
      // Walks the inner list directly, so each raw core item is wrapped exactly once here; the
      // same early stop at the array end applies.
      System.Collections.IEnumerator e = m_List.GetEnumerator();
      while (e.MoveNext() && index < array.Length) {
        array.SetValue(WrapHelper(e.Current), index++);
      }
    }
    /// <summary>
    /// Builds a new wrapper on each call, so reading the same index twice gives two distinct
    /// wrapper objects over one core item; an object that is already a wrapper is returned as is.
    /// </summary>
    private static object Wrap(object o) {
      if (o is GDriveSharedDrive) return o;
	  return new GDriveSharedDrive((nsoftware.core.GDriveSharedDriveCore)o);
    }

    /// <summary>
    /// Accepts either a core item or a wrapper; any other type throws InvalidCastException.
    /// </summary>
    private static object Unwrap(object o) {
      if (o is nsoftware.core.GDriveSharedDriveCore) return o;
	  return ((GDriveSharedDrive)o).Unwrap();
    }

    /// <summary>
    /// Null passes through both helpers untouched, so null entries can be stored and read back as
    /// null.
    /// </summary>
    private object WrapHelper(object o) {
	  if (o != null) return Wrap(o);
	  return null;
    }

    private object UnwrapHelper(object o) {
      if (o != null) return Unwrap(o);
      return null;
    }

  #endregion
        #region IProviderList Members

    /// <summary>
    /// The total number of items contained by this list.
    /// </summary>
    public int Count {
      get { return m_List.Count; }
    }

    /// <summary>
    /// Denotes whether the list is synchronized.
    /// </summary>
    public bool IsSynchronized {
      get { return m_List.IsSynchronized; }
    }


    /// <summary>
    /// A synchronization root.
    /// </summary>
    /// <remarks>Applications that need to synchronize updates to this list should call the sync root's lock() method.</remarks>
    public object SyncRoot {
      // Comes from the inner list, so locking it guards the same object that any other holder of
      // that list would lock.
      get { return m_List.SyncRoot; }
    }

    /// <summary>
    /// Add the supplied element to the end of the list.
    /// </summary>
    public void AddRange(GDriveSharedDriveList coll) {
      // Each item is cloned before it is added, so this list does not receive the wrappers held by
      // coll. On a read-only list the first Add throws, and an empty coll changes nothing.
      foreach (GDriveSharedDrive item in coll) {
        this.Add((GDriveSharedDrive)item.Clone());
      }
    }
    /// <summary>
    /// Removes all items in the list.
    /// </summary>
    public void Clear() {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Clear();
    }

    /// <summary>
    /// Denotes whether the list is fixed size.
    /// </summary>
    public bool IsFixedSize {
      get { return m_List.IsFixedSize; }
    }

    /// <summary>
    /// Denotes whether the list is read-only.
    /// </summary>
    public bool IsReadOnly {
      // Reports the flag given at construction, not the inner list's own read-only state.
      get { return readOnly; }
    }

    /// <summary>
    /// Removes the item indicated by the current position in the list from the list.
    /// </summary>
    public void RemoveAt(int index) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.RemoveAt(index);
    }

    /// <summary>
    /// A strongly typed means of retrieving the supplied index of the list.
    /// </summary>
    public GDriveSharedDrive this[int index] {
      get {
        // Wraps again on every get; a null entry comes back as null.
        return (GDriveSharedDrive)WrapHelper(m_List[index]);
      }
      set {
        if (readOnly) {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        m_List[index] = UnwrapHelper(value);
      }
    }


    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      // The non-generic enumerator uses the core WrappingEnumerator with the same Wrap delegate.
      return new nsoftware.core.WrappingEnumerator(m_List.GetEnumerator(), Wrap);
    }


    public object Clone(){
      nsoftware.core.j2cs.ArrayList newList = new nsoftware.core.j2cs.ArrayList();
	  // Each wrapper from the indexer is cloned, then unwrapped back to its core object, so the
	  // new list holds the cloned core items.
	  for (int i = 0; i < this.Count; i++){ newList.Add(UnwrapHelper(((GDriveSharedDrive)this[i]).Clone())); };
	  return new GDriveSharedDriveList(newList,readOnly);
    }
    #endregion //IProviderList
  }

  /// <summary>
  /// Each read of Current calls the wrap delegate again instead of caching the result.
  /// </summary>
  public class GDriveSharedDriveEnumerator : System.Collections.Generic.IEnumerator<GDriveSharedDrive> {
    private System.Collections.IEnumerator m_Enumerator;
    private nsoftware.core.WrapDelegate Wrap;

    internal GDriveSharedDriveEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.WrapDelegate wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      if (o != null) return Wrap(o);
      return null;
    }

    public GDriveSharedDrive Current {
      get { return (GDriveSharedDrive)WrapHelper(m_Enumerator.Current); }
    }

    object System.Collections.IEnumerator.Current {
      get { return WrapHelper(m_Enumerator.Current); }
    }
    /// <summary>
    /// Movement and Reset go straight to the inner enumerator.
    /// </summary>
    public bool MoveNext() { return m_Enumerator.MoveNext(); }
    public void Reset() { m_Enumerator.Reset(); }
    /// <summary>
    /// Only drops the reference to the inner enumerator.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }
  }
}
