/*
 * Reads a drive account's name, email, permission id, shared-drive flag and storage figures from
 * the held core object on each property access, so the wrapper caches nothing itself.
 * GDriveAccountList's Wrap creates these around its stored core objects and gets the core object
 * back through Unwrap when an account is written into it. Clone wraps the core object's clone, and
 * Dispose disposes the core object when it is IDisposable before dropping it.
 */
using System;
using System.ComponentModel;


using nsoftware.core;


namespace nsoftware.ZenleRix {
  /// <summary>
  /// Wrapper over a core drive account; every getter turns a CoreException into
  /// ZenleRixException. It can only be built from an existing core object.
  /// </summary>
  public class GDriveAccount : ICloneable, IDisposable, ISelfDescriptor {
    private GDriveAccountCore obj;
    /// <summary>
    /// Keeps the given core object itself, so two accounts built from one core object read the same
    /// values.
    /// </summary>
    internal GDriveAccount(GDriveAccountCore obj) { this.obj = obj; }
    internal GDriveAccountCore Unwrap() {
      return obj;
    }

    [DefaultValue(false)]
    public bool CanCreateSharedDrives {
      get {
        try {
          return obj.GetCanCreateSharedDrives();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue(-1)]
    public long DriveUsage {
      get {
        try {
          return obj.GetDriveUsage();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue("")]
    public string Email {
      get {
        try {
          return obj.GetEmail();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue("")]
    public string Name {
      get {
        try {
          return obj.GetName();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue("")]
    public string PermissionId {
      get {
        try {
          return obj.GetPermissionId();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue(-1)]
    public long StorageQuota {
      get {
        try {
          return obj.GetStorageQuota();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue(-1)]
    public long StorageUsage {
      get {
        try {
          return obj.GetStorageUsage();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue(-1)]
    public long TrashUsage {
      get {
        try {
          return obj.GetTrashUsage();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Afterwards obj is null, so the property getters and Clone fail with a null reference error
    /// rather than ZenleRixException, while GetDescriptiveProps returns an empty array and
    /// GetShouldSerialize returns false because the is-test fails on null.
    /// </summary>
    public void Dispose() {
      if (obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();
      obj = null;
    }

    #endregion

    #region ICloneable Members

    public object Clone() {
      // Wraps whatever the core object's Clone returns in a new account. The call is outside any
      // try block, so an exception from it reaches the caller unconverted.
      return new GDriveAccount((GDriveAccountCore)obj.Clone());
    }
    #endregion

    #region ISelfDescriptor Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if (obj is ISelfDescriptor)
        return ((ISelfDescriptor)obj).GetDescriptiveProps();
      return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
    }

    #endregion


  }
}
