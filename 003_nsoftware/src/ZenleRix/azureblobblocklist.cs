/*
 * Wraps an untyped list of core ics200ml objects so it behaves both as an IList of AzureBlobBlock
 * and as a plain IList. Entries are stored in their unwrapped form and become wrappers only when
 * read through the indexers, CopyTo or the enumerators, which all rely on the same static Wrap.
 * The readOnly flag passed to the internal constructor makes every mutating call throw
 * NotSupportedException. AzureBlobBlockEnumerator supplies the typed enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.ZenleRix {
public sealed class AzureBlobBlockList : System.ICloneable, System.Collections.Generic.IList<AzureBlobBlock>, System.Collections.IList{
  /// <summary>
  /// Holds the core objects; the wrappers handed out are created on demand and not kept.
  /// </summary>
  private System.Collections.IList m_List;
  
  internal AzureBlobBlockList(System.Collections.IList list, bool readOnly) {
    m_List = list;
    // Fixed for the life of this object; IsReadOnly just reports it.
    this.readOnly = readOnly;
  }
  
  public void Add(AzureBlobBlock value) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    m_List.Add(UnwrapHelper(value));
  }  
  
  public bool Contains(AzureBlobBlock value) {
    return m_List.Contains(UnwrapHelper(value));
  }
  
  public int IndexOf(AzureBlobBlock value) {
    return m_List.IndexOf(UnwrapHelper(value));
  }
  
  public void Insert(int index, AzureBlobBlock value) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    m_List.Insert(index, UnwrapHelper(value));
  }
  
  public bool Remove(AzureBlobBlock value) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    // UnwrapHelper runs twice but returns the same inner object both times, so the test and the
    // removal look for one value.
    bool contains = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return contains;
  }
  
  
  
  /// <summary>
  /// Slots before index are left untouched and copying halts at the array's end: 4 blocks into a
  /// length-2 array at index 0 copies the first 2.
  /// </summary>
  public void CopyTo(AzureBlobBlock[] array, int index) {
    System.Collections.IEnumerator en = GetEnumerator();
    while(en.MoveNext() && index < array.Length) { 
      array.SetValue(WrapHelper(en.Current), index++);
    }
  }
  
  public IEnumerator<AzureBlobBlock> GetEnumerator()
  {
      return new nsoftware.ZenleRix.AzureBlobBlockEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
  }
  
  public int Add(object value) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    // NotSupportedException comes before the value is examined, so on a read-only list even a bad
    // value reports read-only.
    return m_List.Add(UnwrapHelper(value));
  }
  
  public bool Contains(object value) {
    return m_List.Contains(UnwrapHelper(value));
  }
  
  public int IndexOf(object value) {
    return m_List.IndexOf(UnwrapHelper(value));
  }
  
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
      // Setting through the untyped indexer accepts a raw ics200ml as well as an AzureBlobBlock.
      m_List[index] = UnwrapHelper(value);
    }
  }
  
  public void Remove(object value) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    m_List.Remove(UnwrapHelper(value));
  }
  
  
  
  public void CopyTo(System.Array array, int index) {
    System.Collections.IEnumerator en = m_List.GetEnumerator();
    while(en.MoveNext() && index < array.Length) { 
      // Wraps raw entries straight from the inner list instead of going through GetEnumerator.
      array.SetValue(WrapHelper(en.Current), index++);
    }
  }
  
  
  private static object Wrap(object o) {
    if (o is nsoftware.ZenleRix.AzureBlobBlock) {
      return o;
    }
    // Anything besides an AzureBlobBlock must be an ics200ml, or the cast throws
    // InvalidCastException.
    return new nsoftware.ZenleRix.AzureBlobBlock((nsoftware.core.ics200ml) o);
  }
  private static object Unwrap(object o) {
    if (o is nsoftware.core.ics200ml) {
      return o;
    }
    return ((nsoftware.ZenleRix.AzureBlobBlock)o).Unwrap();
  }
  
  private object WrapHelper(object o) {
    if (o != null) {
      return Wrap(o);
    }
    return null;
  }
  private object UnwrapHelper(object o) {
    if (o != null) {
      return Unwrap(o);
    }
    return null;
  }
  
  
  public int Count {
    get { return m_List.Count; }
  }
  
  public bool IsSynchronized {
    get { return m_List.IsSynchronized; }
  }
  
  /// <summary>
  /// Locking, if any, uses the inner list's root; this class adds none of its own.
  /// </summary>
  public object SyncRoot {
    get { return m_List.SyncRoot; }
  }
  
  public void AddRange(AzureBlobBlockList coll)
  {
    foreach(AzureBlobBlock obj in coll) {
      // Iterates coll through its typed enumerator and adds clones one by one, so a failure
      // partway leaves the earlier ones added.
      Add((AzureBlobBlock)obj.Clone());
    }
  }
  
  public void Clear() {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    m_List.Clear();
  }
  
  public bool IsFixedSize {
    get { return m_List.IsFixedSize; }
  }
  
  bool readOnly;
  public bool IsReadOnly {
    get { return readOnly; }
  }
  
  public void RemoveAt(int index) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    m_List.RemoveAt(index);
  }

  public AzureBlobBlock this[int index] {
    get { return (AzureBlobBlock)WrapHelper(m_List[index]); }
    set {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List[index] = UnwrapHelper(value);
    }
  }
  
  IEnumerator IEnumerable.GetEnumerator() {
    return new nsoftware.core.ics200d3(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
  }
  
  public object Clone() {
    ics200c clonedList = new ics200c();
    for (int i = 0; i < this.Count; i++) {
      // this[i] yields a wrapper and its Clone a new one, and UnwrapHelper stores only the inner
      // object of that copy.
      clonedList.Add(UnwrapHelper(this[i].Clone()));
    }
    return new AzureBlobBlockList(clonedList, readOnly);
  }
  
}  // End of class AzureBlobBlockList.

public class AzureBlobBlockEnumerator : IEnumerator<AzureBlobBlock>, IEnumerator, IDisposable
{
  private IEnumerator m_Enumerator;
  private ics200d2 Wrap;
  internal AzureBlobBlockEnumerator(IEnumerator enumerator, ics200d2 wrap) {
    m_Enumerator = enumerator;
    this.Wrap = wrap;
  }

  protected object WrapHelper(object o) {
    if (o != null)
      return Wrap(o);
    else
      return null;
  }

  public AzureBlobBlock Current {
    // The cast succeeds because Wrap either returns an AzureBlobBlock or builds one.
    get { return (AzureBlobBlock)WrapHelper(m_Enumerator.Current); }
  }
  object IEnumerator.Current {
    get { return WrapHelper(m_Enumerator.Current); }
  }
  public bool MoveNext() {
    return m_Enumerator.MoveNext();
  }
  public void Reset() {
    m_Enumerator.Reset();
  }
  
  public void Dispose() {
    // Leaves the inner enumerator unreachable, so this enumerator cannot be reused or reset
    // afterwards.
    m_Enumerator = null;
  }
  
}  // End of class AzureBlobBlockEnumerator.
}
