using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {

  /// <summary>
  /// Contains summary information about a given path.
  /// </summary>
  public class HDFSDirSummary : ICloneable, IDisposable, ISelfDescriptor {
    /// <summary>
    /// Null after Dispose, so every getter, the index setter and Clone then throw
    /// NullReferenceException.
    /// </summary>
    private HDFSDirSummaryCore obj;

    public HDFSDirSummary(){ obj = new HDFSDirSummaryCore(); }

    internal HDFSDirSummary(HDFSDirSummaryCore obj){ this.obj = obj; }
    internal nsoftware.core.HDFSDirSummaryCore Unwrap(){ return obj; }

    /**
	*  The number of directories.		
	*/
	[DefaultValue(0)]
	public long DirCount {
	  get { try { return obj.GetDirCount(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The number of files.		
	*/
	[DefaultValue(0)]
	public long FileCount {
	  get { try { return obj.GetFileCount(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The quota name of the directory.		
	*/
	[DefaultValue(-1)]
	public long NameQuota {
	  // The default of -1 differs from the zero used for counts, keeping an unset quota apart from
	  // a quota of zero.
	  get { try { return obj.GetNameQuota(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The size of the directory.		
	*/
	[DefaultValue(0)]
	public long Size {
	  get { try { return obj.GetSize(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The quota space of the directory.		
	*/
	[DefaultValue(-1)]
	public long SpaceQuota {
	  get { try { return obj.GetSpaceQuota(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The space used by the directory.		
	*/
	[DefaultValue(0)]
	public long SpaceUsed {
	  get { try { return obj.GetSpaceUsed(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The storage quota of the directory or -1 if quota not set.		
	*/
	[DefaultValue(-1)]
	public long StorageQuota {
	  // StorageQuota, StorageQuotaType and StorageQuotaUsed describe the entry selected by
	  // StorageQuotaIndex, not the directory as a whole.
	  get { try { return obj.GetStorageQuota(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The number of available storage quota for this directory.		
	*/
	[DefaultValue(0)]
	public int StorageQuotaCount {
	  // Valid values for StorageQuotaIndex run from 0 to StorageQuotaCount minus 1; with a count
	  // of 3, indexes 0, 1 and 2 select entries.
	  get { try { return obj.GetStorageQuotaCount(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The current index of the StorageQuota* properties.		
	*/
	[DefaultValue(-1)]
	public int StorageQuotaIndex {
	  // The default of -1 means no entry is selected yet, so set the index before reading the
	  // per-type quota properties.
	  get { try { return obj.GetStorageQuotaIndex(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	  // Out-of-range values are rejected by the core object and surface as ZenleRixException.
	  set { try { obj.SetStorageQuotaIndex(value); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The type of this quota.		
	*/
	[DefaultValue("")]
	public string StorageQuotaType {
	  get { try { return obj.GetStorageQuotaType(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
	/**
	*  The space used for this storage type.		
	*/
	[DefaultValue(0)]
	public long StorageQuotaUsed {
	  get { try { return obj.GetStorageQuotaUsed(); } catch (CoreException ex) { throw new ZenleRixException(ex); } }
	}
    public void Dispose(){
  	  // The core object is disposed only if it implements IDisposable; repeated calls are harmless
  	  // because obj is cleared.
  	  if (obj != null && obj is IDisposable) { ((IDisposable)obj).Dispose(); }
  	  obj = null;
    }

    public object Clone(){
  	  // Clone copies the core object, so the clone and the original do not share state, including
  	  // the selected quota index.
  	  return new HDFSDirSummary((nsoftware.core.HDFSDirSummaryCore)obj.Clone());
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
