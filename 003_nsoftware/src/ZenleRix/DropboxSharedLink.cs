/*
 * Reads a shared link's id, name, path, URL, expiry, visibility, type and revoke flag from a held
 * core object on each property access, so the wrapper caches nothing itself. DropboxSharedLinkList
 * builds these around its stored core objects and gets the core object back through Unwrap when a
 * link is written into it. Clone wraps the core object's clone, and Dispose disposes the core
 * object when it is IDisposable before dropping it.
 */
using System;
using System.ComponentModel;


using nsoftware.core;


namespace nsoftware.ZenleRix {
  /// <summary>
  /// Wrapper over a core shared-link object; every getter turns a CoreException into
  /// ZenleRixException so callers see only the library's exception type.
  /// </summary>
  public class DropboxSharedLink : ICloneable, IDisposable, ISelfDescriptor {
    private DropboxSharedLinkCore obj;
    /// <summary>
    /// Builds its own core object, unlike the internal constructor.
    /// </summary>
    public DropboxSharedLink() {
      obj = new DropboxSharedLinkCore();
    }
    /// <summary>
    /// Keeps the given core object itself, so two links built from one core object read the same
    /// values.
    /// </summary>
    internal DropboxSharedLink(DropboxSharedLinkCore obj) { this.obj = obj; }
    internal DropboxSharedLinkCore Unwrap() {
      return obj;
    }

    [DefaultValue(false)]
    public bool CanRevoke {
      get {
        try {
          return obj.GetCanRevoke();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue("")]
    public string Expires {
      get {
        try {
          return obj.GetExpires();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue("")]
    public string Id {
      get {
        try {
          return obj.GetId();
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
    public string Path {
      get {
        try {
          return obj.GetPath();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue(DropboxLinkedResourceTypes.lrtFile)]
    public DropboxLinkedResourceTypes Type {
      get {
        try {
          // The core value is cast straight to the enum, so a number with no matching member still
          // comes through as that number.
          return (DropboxLinkedResourceTypes)obj.GetResourceType();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue("")]
    public string URL {
      get {
        try {
          return obj.GetURL();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue(DropboxSharedLinkVisibilities.lvPublic)]
    public DropboxSharedLinkVisibilities Visibility {
      get {
        try {
          return (DropboxSharedLinkVisibilities)obj.GetVisibility();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    #region IDisposable Members

    /// <summary>
    /// After this, obj is null and every getter and Clone will throw a null reference error, which
    /// is not converted to ZenleRixException.
    /// </summary>
    public void Dispose() {
      if (obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();
      obj = null;
    }

    #endregion

    #region ICloneable Members

    /// <summary>
    /// Wraps whatever the core object's Clone returns in a new link. The call is outside any try
    /// block, so an exception from it reaches the caller unconverted.
    /// </summary>
    public object Clone() {
      return new DropboxSharedLink((DropboxSharedLinkCore)obj.Clone());
    }
    #endregion

    #region ISelfDescriptor Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // After Dispose obj is null and the is-test is false for null, so this returns an empty
      // array instead of throwing, and GetShouldSerialize returns false.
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
