/*
 * Wraps core WasabiObjectData records as public WasabiObject values, keeps them in a typed list,
 * and walks them with a typed enumerator. Each getter reads straight from the wrapped core record
 * and turns a CoreException into a ZenleRixException. On writes, the list unwraps to the core
 * record; on reads, it builds a fresh WasabiObject around the stored entry, so wrappers and list
 * share one state. A read-only flag fixed at construction makes every mutator throw
 * NotSupportedException. The enumerators apply the same wrap step each time Current is read.
 */
namespace nsoftware.ZenleRix{
  using System;
  using System.Collections;
  using nsoftware.core;
  using System.ComponentModel;

  /// <summary>
  /// Public face of one stored object or multipart-upload entry; every property reads through the
  /// wrapped core data, and core failures surface as ZenleRixException.
  /// </summary>
  public class WasabiObject: System.ICloneable, System.IDisposable, nsoftware.core.ISelfDescriptor
  {
    /// <summary>
    /// This is the core record that every property reads. The constructors set it and Dispose
    /// clears it, after which the getters and Clone fail with NullReferenceException, because the
    /// getters catch only CoreException.
    /// </summary>
    private nsoftware.core.WasabiObjectData obj;

    public WasabiObject()
    {
      obj = new nsoftware.core.WasabiObjectData();
    }

    public WasabiObject(string name)
    {
      obj = new nsoftware.core.WasabiObjectData(name);
    }

    /// <summary>
    /// Name is the only property with a setter here, so the other values are fixed when the core
    /// record is built by this call.
    /// </summary>
    public WasabiObject(string name, string lastModified, long size, string storageClass, string ETag, string ownerId, string ownerDisplayName, string uploadId)
    {
      obj = new nsoftware.core.WasabiObjectData(name, lastModified, size, storageClass, ETag, ownerId, ownerDisplayName, uploadId);
    }

    /// <summary>
    /// Adopts the given record without copying it. Setting Name through this wrapper is therefore
    /// seen by any list or other wrapper holding the same record.
    /// </summary>
    internal WasabiObject(nsoftware.core.WasabiObjectData obj)
    {
      this.obj = obj;
    }

    /// <summary>
    /// Returns the very record the wrapper reads, which lets the list store records instead of
    /// wrapper instances.
    /// </summary>
    internal nsoftware.core.WasabiObjectData Unwrap()
    {
      return obj;
    }

    /// <summary>
    /// DefaultValue attributes only inform designers and serializers; the returned value comes from
    /// the core record.
    /// </summary>
    [DefaultValue(false)]
    public bool Deleted
    {
      get
      {
        try
        {
          return obj.GetDeleted();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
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

    [DefaultValue(true)]
    public bool LatestVersion
    {
      get
      {
        try
        {
          return obj.GetLatestVersion();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    /// <summary>
    /// The setter writes into the shared core record and maps a CoreException the same way the
    /// getters do.
    /// </summary>
    [DefaultValue("")]
    public string Name
    {
      get
      {
        try
        {
          return obj.GetName();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
      set
      {
        try
        {
          obj.SetName(value);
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

    [DefaultValue("")]
    public string StorageClass
    {
      get
      {
        try
        {
          return obj.GetStorageClass();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    [DefaultValue("")]
    public string UploadId
    {
      get
      {
        try
        {
          return obj.GetUploadId();
        }
        catch (nsoftware.core.CoreException ex)
        {
          throw new ZenleRixException(ex);
        }
      }
    }

    [DefaultValue("")]
    public string VersionId
    {
      get
      {
        try
        {
          return obj.GetVersionId();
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
	  // A core record that is not IDisposable is released simply by dropping the reference below,
	  // which also makes a second Dispose call do nothing.
	  if (obj != null) {
	    if (obj is System.IDisposable) ((System.IDisposable)obj).Dispose();
	  }
	  obj = null;
	}

	/*
	 * Clone this instance.
	 */
	public object Clone() {
	  // Wraps whatever the core record's Clone returns rather than this instance's own record.
	  return new WasabiObject((nsoftware.core.WasabiObjectData)obj.Clone());
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps() {
	  // A record that does not describe itself yields an empty array rather than null.
	  if (obj is nsoftware.core.ISelfDescriptor) return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
	  return new string[0];
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize() {
	  // Without a self-describing core record the answer is false.
	  if (!(obj is nsoftware.core.ISelfDescriptor)) return false;
	  return ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
	}
  }

  /*
   * A list of WasabiObjects.
   */
  public sealed class WasabiObjectList : System.ICloneable, System.Collections.Generic.IList<WasabiObject>, System.Collections.IList
  {
    /// <summary>
    /// Writes through this class store core WasabiObjectData entries or null, since every write
    /// unwraps first. Wrap also accepts entries that are already wrappers.
    /// </summary>
    private System.Collections.IList m_List;
    /// <summary>
    /// Set once by the constructor. IsReadOnly reports this flag, not the underlying list's own
    /// setting.
    /// </summary>
    private bool readOnly;

	/*
	 * Create a read-only or read/write wrapper for a WasabiObjectList object.
	 */
    internal WasabiObjectList(System.Collections.IList list, bool readOnly)
    {
      m_List = list;
      this.readOnly = readOnly;
    }

	/*
	 * Wrap/unwrap the .NET IList implementation to use the WasabiObject universal type.
	 */
    public void Add(WasabiObject value)
    {
      // The guard runs before the underlying list is touched, so a read-only list is unchanged
      // when this throws.
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }
    
    public bool Contains(WasabiObject value)
    {
      // Matching runs on core records rather than wrappers, so a freshly read wrapper still finds
      // its entry even though each read creates a new WasabiObject.
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(WasabiObject value)
    {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, WasabiObject value)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(WasabiObject value)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      // Contains is checked first because the non-generic Remove returns nothing. The result
      // reports whether a match existed before removal.
      bool found = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return found;
    }

    public void CopyTo(WasabiObject[] array, int index)
    {
      System.Collections.IEnumerator enumerator = GetEnumerator();
      // Copying stops quietly when the array is full. With a three-slot array, index 1 and five
      // elements, slots 1 and 2 are filled and the rest are skipped without an exception.
      while (enumerator.MoveNext() && index < array.Length)
      {
        // The enumerator has already wrapped the entry. Wrap returns an existing WasabiObject
        // unchanged, so this adds no second layer.
        array.SetValue(WrapHelper(enumerator.Current), index++);
      }
    }

    public System.Collections.Generic.IEnumerator<WasabiObject> GetEnumerator()
    {
      // Wrapping is deferred to each read of Current.
      return new WasabiObjectEnumerator(m_List.GetEnumerator(), Wrap);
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
      System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
      while (enumerator.MoveNext() && index < array.Length)
      {
        array.SetValue(WrapHelper(enumerator.Current), index++);
      }
    }

    private static Object Wrap(Object o)
    {
      // Entries already wrapped pass through. Any other non-null entry must be a WasabiObjectData,
      // or the cast throws InvalidCastException.
      if (o is WasabiObject) return o;
      return new WasabiObject((nsoftware.core.WasabiObjectData)o);
    }

    private static Object Unwrap(Object o)
    {
      // Mirrors Wrap. A value that is neither a record nor a WasabiObject, such as an int given to
      // Add(object), raises InvalidCastException before the list changes.
      if (o is nsoftware.core.WasabiObjectData) return o;
      return ((WasabiObject)o).Unwrap();
    }

    private Object WrapHelper(Object o)
    {
      // Null passes through in both directions, so the list can hold null entries and read them
      // back as null.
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
	 * Add to the list by copying another WasabiObjectList object.
	 */
    public void AddRange(WasabiObjectList coll)
    {
      // Each element is cloned before adding, so the target does not receive coll's wrappers. A
      // read-only target throws on the first element, and an empty coll adds nothing.
      foreach (WasabiObject elem in coll)
      {
        Add((WasabiObject)elem.Clone());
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
      get { return this.readOnly; }
    }

    public void RemoveAt(int index)
    {
      if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    public WasabiObject this[int index] 
    {
      // Each read wraps the stored record anew, so two reads of one index give different
      // WasabiObject instances over one shared record.
      get { return (WasabiObject)WrapHelper(m_List[index]); }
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
      // Uses the core WrappingEnumerator with the same Wrap step, so both enumeration paths yield
      // WasabiObject values.
      return new nsoftware.core.WrappingEnumerator(m_List.GetEnumerator(), Wrap);
    }

	/*
	 * Clone this instance.
	 */
	public object Clone() {
	  /* Create a new list of WasabiObjectList type with the same access mode, fill it, and return it. */
	  j2cs.ArrayList l = new j2cs.ArrayList();
	  for(int i = 0; i < this.Count; ++i) {
	      // Each element is cloned through its wrapper and then unwrapped, so the new list stores
	      // records rather than wrappers. The copy keeps the readOnly flag: cloning a read-only
	      // list gives another read-only list over new storage.
	      l.Add(UnwrapHelper(this[i].Clone()));
	  }
      return new WasabiObjectList(l, readOnly);
	}
  }

  /*
	 * Provides enumeration of a WasabiObjectList object.
	 */
  public class WasabiObjectEnumerator : System.Collections.Generic.IEnumerator<WasabiObject>
  {
    private System.Collections.IEnumerator m_Enumerator;
    private nsoftware.core.WrapDelegate Wrap;

    internal WasabiObjectEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.WrapDelegate wrap)
    {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected Object WrapHelper(Object o)
    {
      if (o == null) return null;
      return Wrap(o);
    }

    public WasabiObject Current
    {
      // Nothing is cached; every read of Current runs the wrap step again on the raw entry.
      get { return (WasabiObject)WrapHelper(m_Enumerator.Current); }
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
      // Afterwards MoveNext, Reset and Current fail with NullReferenceException.
      m_Enumerator = null;
    }
  }
}
