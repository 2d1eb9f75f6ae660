/*
 * Presents an untyped list of core ics200mi objects as a typed, optionally read-only list of
 * AzureAccessPolicy. Writes pass each value through UnwrapHelper, so only inner objects are
 * stored. Reads pass them through WrapHelper, or through an enumerator given the Wrap delegate, so
 * callers get wrappers. The readOnly flag is set once by the internal constructor, and each
 * mutator checks it before the inner list is touched. AddRange and Clone copy each element through
 * its Clone method instead of sharing the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.ZenleRix {
public sealed class AzureAccessPolicyList : System.ICloneable, System.Collections.Generic.IList<AzureAccessPolicy>, System.Collections.IList{
  /// <summary>
  /// A wrapper read back is a new object around the stored instance, so changes made through it
  /// change the list's entry.
  /// </summary>
  private System.Collections.IList m_List;
  
  /// <summary>
  /// The list is adopted rather than copied, so its creator still shares it; readOnly cannot change
  /// afterwards.
  /// </summary>
  internal AzureAccessPolicyList(System.Collections.IList list, bool readOnly) {
    m_List = list;
    this.readOnly = readOnly;
  }
  
  public void Add(AzureAccessPolicy value) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    m_List.Add(UnwrapHelper(value));
  }  
  
  public bool Contains(AzureAccessPolicy value) {
    return m_List.Contains(UnwrapHelper(value));
  }
  
  public int IndexOf(AzureAccessPolicy value) {
    return m_List.IndexOf(UnwrapHelper(value));
  }
  
  public void Insert(int index, AzureAccessPolicy value) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    m_List.Insert(index, UnwrapHelper(value));
  }
  
  public bool Remove(AzureAccessPolicy value) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    // Presence is tested first because IList.Remove reports nothing; an absent value leaves the
    // list alone and yields false.
    bool contains = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return contains;
  }
  
  
  
  /// <summary>
  /// Items from GetEnumerator are already wrappers, which Wrap passes through unchanged. Copying
  /// stops when either side runs out: 5 items into a length-4 array from index 2 copies 2 and
  /// throws nothing.
  /// </summary>
  public void CopyTo(AzureAccessPolicy[] array, int index) {
    System.Collections.IEnumerator en = GetEnumerator();
    while(en.MoveNext() && index < array.Length) { 
      array.SetValue(WrapHelper(en.Current), index++);
    }
  }
  
  public IEnumerator<AzureAccessPolicy> GetEnumerator()
  {
      return new nsoftware.ZenleRix.AzureAccessPolicyEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
  }
  
  public int Add(object value) {
    if (readOnly) {
      throw new System.NotSupportedException("Operation prohibited: list is read-only.");
    }
    // Anything that is neither an AzureAccessPolicy nor an ics200mi fails the cast in Unwrap with
    // InvalidCastException.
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
      array.SetValue(WrapHelper(en.Current), index++);
    }
  }
  
  
  /// <summary>
  /// Each call builds a new wrapper, so two reads of one entry give distinct objects over the same
  /// inner instance.
  /// </summary>
  private static object Wrap(object o) {
    if (o is nsoftware.ZenleRix.AzureAccessPolicy) {
      return o;
    }
    return new nsoftware.ZenleRix.AzureAccessPolicy((nsoftware.core.ics200mi) o);
  }
  private static object Unwrap(object o) {
    if (o is nsoftware.core.ics200mi) {
      return o;
    }
    return ((nsoftware.ZenleRix.AzureAccessPolicy)o).Unwrap();
  }
  
  private object WrapHelper(object o) {
    if (o != null) {
      return Wrap(o);
    }
    return null;
  }
  /// <summary>
  /// Null skips Unwrap, which would otherwise call Unwrap on a null reference, and is stored as
  /// null.
  /// </summary>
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
  
  public object SyncRoot {
    get { return m_List.SyncRoot; }
  }
  
  public void AddRange(AzureAccessPolicyList coll)
  {
    // Cloning each element keeps the original wrappers out of this list; Add checks readOnly per
    // element, so a read-only target throws on the first one.
    foreach(AzureAccessPolicy obj in coll) {
      Add((AzureAccessPolicy)obj.Clone());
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

  public AzureAccessPolicy this[int index] {
    get { return (AzureAccessPolicy)WrapHelper(m_List[index]); }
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
      // Each element is copied through the wrapper's Clone and unwrapped into the new ics200c; the
      // copy keeps this list's readOnly value.
      clonedList.Add(UnwrapHelper(this[i].Clone()));
    }
    return new AzureAccessPolicyList(clonedList, readOnly);
  }
  
}  // End of class AzureAccessPolicyList.

public class AzureAccessPolicyEnumerator : IEnumerator<AzureAccessPolicy>, IEnumerator, IDisposable
{
  private IEnumerator m_Enumerator;
  private ics200d2 Wrap;
  internal AzureAccessPolicyEnumerator(IEnumerator enumerator, ics200d2 wrap) {
    m_Enumerator = enumerator;
    this.Wrap = wrap;
  }

  protected object WrapHelper(object o) {
    if (o != null)
      return Wrap(o);
    else
      return null;
  }

  public AzureAccessPolicy Current {
    // Each read wraps anew, so reading Current twice gives two distinct wrappers.
    get { return (AzureAccessPolicy)WrapHelper(m_Enumerator.Current); }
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
    // With the inner enumerator dropped, later MoveNext, Reset or Current calls throw
    // NullReferenceException.
    m_Enumerator = null;
  }
  
}  // End of class AzureAccessPolicyEnumerator.
}
