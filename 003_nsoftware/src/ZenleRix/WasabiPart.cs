/*
 * Presents core WasabiPartData records, one per uploaded part, as public WasabiPart values, with a
 * typed list and enumerator over them. No part property has a setter, so values come from the
 * constructor or from a core record adopted by the internal constructor. Core errors are rethrown
 * as ZenleRixException. The list keeps core records, unwrapping on write and wrapping on read, and
 * a fixed read-only flag guards every change.
 */
namespace nsoftware.ZenleRix{
  using System;
  using System.Collections;
  using nsoftware.core;
  using System.ComponentModel;

  /// <summary>
  /// Public face of one part of a multipart upload; like the object type, it reads through shared
  /// core data and rethrows core failures as ZenleRixException.
  /// </summary>
  public class WasabiPart: System.ICloneable, System.IDisposable, nsoftware.core.ISelfDescriptor
  {
    /// <summary>
    /// This is the shared core record behind every getter; it is null after Dispose.
    /// </summary>
    private nsoftware.core.WasabiPartData obj;

    public WasabiPart()
    {
      obj = new nsoftware.core.WasabiPartData();
    }

    /// <summary>
    /// Because no property of this type has a setter, this is the only public way to give a part
    /// its number, name and other values.
    /// </summary>
    public WasabiPart(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerDisplayName)
    {
      obj = new nsoftware.core.WasabiPartData(partNumber, objectName, lastModified, size, ETag, ownerId, ownerDisplayName);
    }

    /// <summary>
    /// Keeps the passed record itself, so this part and any list holding that record see the same
    /// values.
    /// </summary>
    internal WasabiPart(nsoftware.core.WasabiPartData obj)
    {
      this.obj = obj;
    }

    internal nsoftware.core.WasabiPartData Unwrap()
    {
      return obj;
    }

    [DefaultValue("")]
    public string ETag
    {
      get
      {
        try
        {
          return obj.GetETag();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    [DefaultValue("")]
    public string LastModified
    {
      get
      {
        try
        {
          return obj.GetLastModified();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    [DefaultValue("")]
    public string ObjectName
    {
      get
      {
        try
        {
          return obj.GetObjectName();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    [DefaultValue("")]
    public string OwnerDisplayName
    {
      get
      {
        try
        {
          return obj.GetOwnerDisplayName();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    [DefaultValue("")]
    public string OwnerId
    {
      get
      {
        try
        {
          return obj.GetOwnerId();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    /// <summary>
    /// The DefaultValue of 0 here is designer metadata; the number returned is whatever the core
    /// record holds.
    /// </summary>
    [DefaultValue(0)]
    public int PartNumber
    {
      get
      {
        try
        {
          return obj.GetPartNumber();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    [DefaultValue(0)]
    public long Size
    {
      get
      {
        try
        {
          return obj.GetSize();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    
	/*
	 * Clean up the object.
	 */
	public void Dispose() {
	  if (obj != null) {
	    // A record that is not disposable is released by clearing the reference below.
	    if (obj is System.IDisposable) ((System.IDisposable)obj).Dispose();
	  }
	  obj = null;
	}

	/*
	 * Clone this instance.
	 */
	public object Clone() {
	  // The copy wraps the record returned by the core Clone, not the record this part reads.
	  return new WasabiPart((nsoftware.core.WasabiPartData)obj.Clone());
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps() {
	  if (obj is nsoftware.core.ISelfDescriptor) return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
	  // Returns an empty array, not null, when the record does not describe itself.
	  return new string[0];
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize() {
	  if (!(obj is nsoftware.core.ISelfDescriptor)) return false;
	  return ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
	}
  }

  /*
   * A list of WasabiParts.
   */
  public sealed class WasabiPartList : System.ICloneable, System.Collections.Generic.IList<WasabiPart>, System.Collections.IList
  {
    /// <summary>
    /// Writes through this class store core WasabiPartData records or null. Wrap also tolerates
    /// entries that are already wrapped.
    /// </summary>
    private System.Collections.IList m_List;
    private bool readOnly;

	/*
	 * Create a read-only or read/write wrapper for a WasabiPartList object.
	 */
    internal WasabiPartList(System.Collections.IList list, bool readOnly)
    {
      m_List = list;
      this.readOnly = readOnly;
    }

	/*
	 * Wrap/unwrap the .NET IList implementation to use the WasabiPart universal type.
	 */
    public void Add(WasabiPart value)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }
    
    public bool Contains(WasabiPart value)
    {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(WasabiPart value)
    {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, WasabiPart value)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(WasabiPart value)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      // Found is taken before removing because IList.Remove returns no result. The underlying list
      // removes only the first match.
      bool found = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return found;
    }

    public void CopyTo(WasabiPart[] array, int index)
    {
      System.Collections.IEnumerator enumerator = GetEnumerator();
      // Stops at the array's end instead of throwing: with two free slots and four parts, just two
      // are copied.
      while (enumerator.MoveNext() && index < array.Length)
      {
        array.SetValue(WrapHelper(enumerator.Current), index++);
      }
    }

    public System.Collections.Generic.IEnumerator<WasabiPart> GetEnumerator()
    {
      // Wraps lazily, creating one new WasabiPart per read of Current.
      return new WasabiPartEnumerator(m_List.GetEnumerator(), Wrap);
    }

    public int Add(object value)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      return m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(object value)
    {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(object value)
    {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, object value)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    object System.Collections.IList.this[int index]
    {
      // Non-generic callers also receive WasabiPart wrappers, not raw records.
      get { return WrapHelper(m_List[index]); }
      set
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    public void Remove(object value)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Remove(UnwrapHelper(value));
    }

    public void CopyTo(System.Array array, int index)
    {
      // This is the same bounded loop as the typed overload, but it reads raw entries straight
      // from the underlying list and wraps them here.
      System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
      while (enumerator.MoveNext() && index < array.Length)
      {
        array.SetValue(WrapHelper(enumerator.Current), index++);
      }
    }

    private static Object Wrap(Object o)
    {
      // Already-wrapped entries pass through. Any other non-null entry must be a WasabiPartData,
      // or the cast throws InvalidCastException.
      if (o is WasabiPart) return o;
      return new WasabiPart((nsoftware.core.WasabiPartData)o);
    }

    private static Object Unwrap(Object o)
    {
      // A value that is neither a core record nor a WasabiPart, such as a string given to
      // Add(object), raises InvalidCastException before the list changes.
      if (o is nsoftware.core.WasabiPartData) return o;
      return ((WasabiPart)o).Unwrap();
    }

    private Object WrapHelper(Object o)
    {
      // Null maps to null in both directions.
      if (o == null) return null;
      return Wrap(o);
    }

    private Object UnwrapHelper(Object o)
    {
      if (o == null) return null;
      return Unwrap(o);
    }

	/*
	 * Delegate all other members to the underlying implementation.
	 */
    public int Count
    {
      get { return m_List.Count; }
    }

    public bool IsSynchronized
    {
      get { return m_List.IsSynchronized; }
    }

    public object SyncRoot
    {
      get { return m_List.SyncRoot; }
    }

	/*
	 * Add to the list by copying another WasabiPartList object.
	 */
    public void AddRange(WasabiPartList coll)
    {
      // Adds clones of coll's parts. For a read-only target, the first Add throws before anything
      // is added.
      foreach (WasabiPart elem in coll)
      {
        Add((WasabiPart)elem.Clone());
      }
    }

    public void Clear()
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Clear();
    }

    public bool IsFixedSize
    {
      get { return m_List.IsFixedSize; }
    }

    public bool IsReadOnly
    {
      // Reports the wrapper's flag, which can differ from the underlying list's own IsReadOnly.
      get { return this.readOnly; }
    }

    public void RemoveAt(int index)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    public WasabiPart this[int index] 
    {
      // Each read creates a new wrapper, so reference comparisons between reads of one index fail,
      // although both share one record.
      get { return (WasabiPart)WrapHelper(m_List[index]); }
      set
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List[index] = UnwrapHelper(value);
      }
    }

	/*
	 * Delegate all other members to the underlying implementation.
	 */
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return new nsoftware.core.WrappingEnumerator(m_List.GetEnumerator(), Wrap);
    }

	/*
	 * Clone this instance.
	 */
	public object Clone() {
	  /* Create a new list of WasabiPartList type with the same access mode, fill it, and return it. */
	  j2cs.ArrayList l = new j2cs.ArrayList();
	  for(int i = 0; i < this.Count; ++i) {
	      // Clones each part's record, and the result keeps this list's readOnly flag over new
	      // storage.
	      l.Add(UnwrapHelper(this[i].Clone()));
	  }
      return new WasabiPartList(l, readOnly);
	}
  }

  /*
	 * Provides enumeration of a WasabiPartList object.
	 */
  public class WasabiPartEnumerator : System.Collections.Generic.IEnumerator<WasabiPart>
  {
    private System.Collections.IEnumerator m_Enumerator;
    private nsoftware.core.WrapDelegate Wrap;

    internal WasabiPartEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.WrapDelegate wrap)
    {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected Object WrapHelper(Object o)
    {
      if (o == null) return null;
      return Wrap(o);
    }

    public WasabiPart Current
    {
      // Recomputed on every read of Current.
      get { return (WasabiPart)WrapHelper(m_Enumerator.Current); }
    }

    object System.Collections.IEnumerator.Current
    {
      get { return WrapHelper(m_Enumerator.Current); }
    }

    public bool MoveNext()
    {
      return m_Enumerator.MoveNext();
    }

    public void Reset()
    {
      m_Enumerator.Reset();
    }

    public void Dispose()
    {
      // Later MoveNext, Reset or Current calls fail with NullReferenceException.
      m_Enumerator = null;
    }
  }
}
