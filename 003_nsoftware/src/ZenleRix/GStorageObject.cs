using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {

  /// <summary>
  /// A summary of a given object in Google Cloud Storage. To retrieve more information on the object use the GetObjectMetadata method.
  /// </summary>
  public class GStorageObject : ICloneable, IDisposable, ISelfDescriptor {
    /// <summary>
    /// Null after Dispose, so every property getter, the Name setter and Clone then throw
    /// NullReferenceException.
    /// </summary>
    private GStorageObjectCore obj;

    public GStorageObject(){ obj = new GStorageObjectCore(); }

    /// <summary>
    /// Initializes a new instance of <see cref="nsoftware.ZenleRix.GStorageObject"/>
    /// </summary>
    public GStorageObject(string name){ obj = new GStorageObjectCore(name); }

    /// <summary>
    /// Initializes a new instance of <see cref="nsoftware.ZenleRix.GStorageObject"/>
    /// </summary>
    public GStorageObject(string name, string lastModified, long size, string storageClass, string ETag, string ownerId, string ownerDisplayName){ obj = new GStorageObjectCore(name, lastModified, size, storageClass, ETag, ownerId, ownerDisplayName); }

    /// <summary>
    /// The wrapper shares the core object rather than copying it, so lists and this wrapper see the
    /// same state.
    /// </summary>
    internal GStorageObject(GStorageObjectCore obj){ this.obj = obj; }
    internal nsoftware.core.GStorageObjectCore Unwrap(){ return obj; }

    /**
	*  Whether the object has been deleted. This property cannot be true when listing the objects in a bucket.		
	*/
	[DefaultValue(false)]
	public bool Deleted {
	  get { try { return obj.GetDeleted(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The ETag of the object.		
	*/
	[DefaultValue("")]
	public string ETag {
	  get { try { return obj.GetETag(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The last time the object was modified.		
	*/
	[DefaultValue("")]
	public string LastModified {
	  get { try { return obj.GetLastModified(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  Whether this is the latest version of the object. This property cannot be false when listing the objects in a bucket.		
	*/
	[DefaultValue(true)]
	public bool LatestVersion {
	  // The default attribute states true, unlike the other flags, and matches the doc note that
	  // listed objects are never stale versions.
	  get { try { return obj.GetLatestVersion(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The name of the object.		
	*/
	[DefaultValue("")]
	public string Name {
	  get { try { return obj.GetName(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	  // Name is the only settable property; a core rejection comes back as ZenleRixException.
	  set { try { obj.SetName(value); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The display name of the object owner.		
	*/
	[DefaultValue("")]
	public string OwnerDisplayName {
	  get { try { return obj.GetOwnerDisplayName(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The ID of the object owner.		
	*/
	[DefaultValue("")]
	public string OwnerId {
	  get { try { return obj.GetOwnerId(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The size of the object in bytes.		
	*/
	[DefaultValue(0)]
	public long Size {
	  // Size is in bytes and held as a long, so objects above 2 GB need no narrowing.
	  get { try { return obj.GetSize(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The storage class of the object.		
	*/
	[DefaultValue("")]
	public string StorageClass {
	  get { try { return obj.GetStorageClass(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The version id of the object.		
	*/
	[DefaultValue("")]
	public string VersionId {
	  get { try { return obj.GetVersionId(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
    public void Dispose(){
  	  // The core object is disposed only if it implements IDisposable; repeated calls are harmless
  	  // because obj is cleared.
  	  if (obj != null && obj is IDisposable) { ((IDisposable)obj).Dispose(); }
  	  obj = null;
    }

    public object Clone(){
  	  // Clone copies the core object, so the clone and the original do not share state.
  	  return new GStorageObject((nsoftware.core.GStorageObjectCore)obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps(){
    if (obj is nsoftware.core.ISelfDescriptor) { return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps(); }
    return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize(){
    return (obj is nsoftware.core.ISelfDescriptor) && ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
    }
  }
}
