using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {

  /// <summary>
  /// A bucket in Google Cloud Storage.
  /// </summary>
  public class GStorageBucket : ICloneable, IDisposable, ISelfDescriptor {
    /// <summary>
    /// Null after Dispose, so every property getter and Clone then throw NullReferenceException.
    /// </summary>
    private GStorageBucketCore obj;

    public GStorageBucket(){ obj = new GStorageBucketCore(); }

    /// <summary>
    /// Initializes a new instance of <see cref="nsoftware.ZenleRix.GStorageBucket"/>
    /// </summary>
    public GStorageBucket(string name, string creationDate, string ownerId, string ownerDisplayName){ obj = new GStorageBucketCore(name, creationDate, ownerId, ownerDisplayName); }

    internal GStorageBucket(GStorageBucketCore obj){ this.obj = obj; }
    internal nsoftware.core.GStorageBucketCore Unwrap(){ return obj; }

    /**
	*  The creation date of the bucket.		
	*/
	[DefaultValue("")]
	public string CreationDate {
	  // Core failures are rethrown as ZenleRixException, so callers only need to catch the
	  // toolkit's public exception type.
	  get { try { return obj.GetCreationDate(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The name of the bucket.		
	*/
	[DefaultValue("")]
	public string Name {
	  get { try { return obj.GetName(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The display name of the person that owns the bucket.		
	*/
	[DefaultValue("")]
	public string OwnerDisplayName {
	  get { try { return obj.GetOwnerDisplayName(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The ID of the person that owns the bucket.		
	*/
	[DefaultValue("")]
	public string OwnerId {
	  get { try { return obj.GetOwnerId(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
    public void Dispose(){
  	  // The core object is disposed only if it implements IDisposable; repeated calls are harmless
  	  // because obj is cleared.
  	  if (obj != null && obj is IDisposable) { ((IDisposable)obj).Dispose(); }
  	  obj = null;
    }

    public object Clone(){
  	  // Clone copies the core object, so the clone and the original do not share state.
  	  return new GStorageBucket((nsoftware.core.GStorageBucketCore)obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps(){
    if (obj is nsoftware.core.ISelfDescriptor) { return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps(); }
    // A core object that does not describe itself yields an empty array, never null.
    return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize(){
    return (obj is nsoftware.core.ISelfDescriptor) && ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
    }
  }
}
