/*
 * Exposes one Box resource as .NET properties backed by a single inner ics200m3 held in obj. Each
 * accessor makes one call on that object. Of its 21 properties only six can be set: Description,
 * Id, Name, ParentId, SyncState and Tags. The list classes build wrappers around stored inner
 * objects with the internal constructor and recover them with Unwrap, so a BoxResource read from a
 * list shares its state with the stored entry. Dispose, Clone and the design-time serialization
 * hooks also defer to obj.
 */
using System;

namespace nsoftware.ZenleRix 
{
  using nsoftware.core;

  /// <summary>
  /// Public face of one stored item. Every member passes straight through to the inner object, and
  /// inner errors are rethrown as ZenleRixException.
  /// </summary>
  public class BoxResource: ICloneable, IDisposable, ISelfDescriptor
  {
    /// <summary>
    /// Only Dispose replaces this field, setting it to null. Every property accessor and Clone
    /// dereference it.
    /// </summary>
    private ics200m3 obj;

    /// <summary>
    /// Starts with a new inner object of its own that no list shares.
    /// </summary>
    public BoxResource() : base()
    {
      obj = new ics200m3();    
    }

    /// <summary>
    /// Keeps the given reference rather than copying it. Changes made through this wrapper are
    /// therefore seen by every other holder of the same object, such as the list it was read from.
    /// </summary>
    internal BoxResource(ics200m3 obj) : base()
    {
      this.obj = obj;
    }

     
    /// <summary>
    /// Hands back the same inner instance, which BoxResourceList stores and compares in place of
    /// the wrapper.
    /// </summary>
    internal ics200m3 Unwrap()
    {
      return obj;
    }
    
    
    //// Property: CreatedBy
    [System.ComponentModel.DefaultValue("")]
    public string CreatedBy
    {
      // DefaultValue only informs designers and serializers; it does not set the property, which
      // always returns what the inner object reports. Only ics200ee is converted, so other
      // exceptions reach the caller unchanged.
      get
      {
        try
        {
          return obj.d();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: CreatedTime
    [System.ComponentModel.DefaultValue("")]
    public string CreatedTime
    {
      get
      {
        try
        {
          return obj.e();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: Description
    [System.ComponentModel.DefaultValue("")]
    public string Description
    {
      get
      {
        try
        {
          return obj.f();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          // Reads and writes go through differently named inner members, here f to read and e to
          // write. The inner pair for each property must be looked up separately and cannot be
          // inferred from the getter.
          obj.e(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: ETag
    [System.ComponentModel.DefaultValue("")]
    public string ETag
    {
      get
      {
        try
        {
          return obj.g();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: Hash
    [System.ComponentModel.DefaultValue("")]
    public string Hash
    {
      get
      {
        try
        {
          return obj.i();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: Id
    [System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get
      {
        try
        {
          return obj.j();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.i(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: ModifiedBy
    [System.ComponentModel.DefaultValue("")]
    public string ModifiedBy
    {
      get
      {
        try
        {
          return obj.k();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: ModifiedTime
    [System.ComponentModel.DefaultValue("")]
    public string ModifiedTime
    {
      get
      {
        try
        {
          return obj.l();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: Name
    /// <summary>
    ///   The name of the resource. This initially specifies the name of the resource as stored on the Box server.
    ///
    ///   Setting the Name property allows the user to give the resource a different name.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get
      {
        try
        {
          return obj.m();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.l(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: Owner
    [System.ComponentModel.DefaultValue("")]
    public string Owner
    {
      get
      {
        try
        {
          return obj.n();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: ParentId
    /// <summary>
    ///   The id of the parent of this resource.
    ///
    ///   Setting this property to a folder id, will move this resource into that folder on the Box server.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string ParentId
    {
      get
      {
        try
        {
          return obj.o();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.n(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: SharedLink
    [System.ComponentModel.DefaultValue("")]
    public string SharedLink
    {
      get
      {
        try
        {
          return obj.q();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: SharedLinkAccess
    [System.ComponentModel.DefaultValue(BoxSharedLinkAccess.slaOpen)]
    public BoxSharedLinkAccess SharedLinkAccess
    {
      get
      {
        try
        {
          // The inner value is cast straight to the enum, and this property makes no check that it
          // names a defined member.
          return (BoxSharedLinkAccess)obj.r();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: SharedLinkProtected
    [System.ComponentModel.DefaultValue(false)]
    public bool SharedLinkProtected
    {
      get
      {
        try
        {
          return obj.v();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: Size
    [System.ComponentModel.DefaultValue(0)]
    public long Size
    {
      get
      {
        try
        {
          return obj.w();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: SyncState
    [System.ComponentModel.DefaultValue(BoxResourceSyncStates.ssUndefined)]
    public BoxResourceSyncStates SyncState
    {
      get
      {
        try
        {
          return (BoxResourceSyncStates)obj.x();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          // The enum goes in as its underlying int, so an unnamed value such as
          // (BoxResourceSyncStates)99 is forwarded unchecked at this level.
          obj.b((int)value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: Tags
    /// <summary>
    ///   The comma separated tags assigned to the resource.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string Tags
    {
      get
      {
        try
        {
          return obj.y();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.s(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: Trashed
    [System.ComponentModel.DefaultValue(false)]
    public bool Trashed
    {
      get
      {
        try
        {
          return obj.z();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: TrashedTime
    [System.ComponentModel.DefaultValue("")]
    public string TrashedTime
    {
      get
      {
        try
        {
          return obj.aa();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: Type
    [System.ComponentModel.DefaultValue(BoxResourceTypes.brtFile)]
    public BoxResourceTypes Type
    {
      get
      {
        try
        {
          return (BoxResourceTypes)obj.ab();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Property: VersionId
    [System.ComponentModel.DefaultValue("")]
    public string VersionId
    {
      get
      {
        try
        {
          return obj.ac();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
    }
    
    
    //// Dispose
    public void Dispose()
    {
      // The type test also skips a null obj, and obj is cleared either way, so a second Dispose
      // call does nothing.
      if (obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();
      // From here on, every property and Clone throw NullReferenceException, which the ics200ee
      // handlers do not convert. The two ISelfDescriptor methods instead return an empty array and
      // false.
      obj = null;
    }

    //// Clone
    public object Clone()
    {
      // The copy wraps whatever the inner object's Clone returns, so it never shares a wrapper
      // with the original. How deep the data is copied depends on that Clone.
      return new BoxResource((ics200m3)obj.Clone());
    }

    #region ISelfDescriptor Members

	    #region ISelfDescriptor Members

        /// <summary>
        /// Gets a value indicating whether property(s) should be serialized at design time.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	    public string[] GetDescriptiveProps()
	    {
			// Falls back to an empty array, never null, when obj is null or doesn't implement
			// ISelfDescriptor.
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetDescriptiveProps();
			return new string[0];
	    }

        /// <summary>
        /// Gets a value indicating whether property(s) should be serialized at design time.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	    public bool GetShouldSerialize()
	    {
	        // Returns false when obj is null or lacks ISelfDescriptor. The && keeps the cast from
	        // running in that case.
	        return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
	    }

	    #endregion

    #endregion

  }
}
