/*
 * Reads a change's resource id, shared-drive id, time, type and removed flag from the held core
 * object on each property access. GDriveChangeList's Wrap creates these around its stored core
 * objects, and Unwrap hands that same core object back when a change is written into the list.
 * Clone wraps the core object's clone; Dispose disposes the core object if it is IDisposable and
 * then drops it.
 */
using System;
using System.ComponentModel;


using nsoftware.core;


namespace nsoftware.ZenleRix {
  /// <summary>
  /// Wrapper over a core change entry; every getter turns a CoreException into
  /// ZenleRixException.
  /// </summary>
  public class GDriveChange : ICloneable, IDisposable, ISelfDescriptor {
    private GDriveChangeCore obj;
    /// <summary>
    /// Keeps the given core object itself, so changes built from one core object read the same
    /// values.
    /// </summary>
    internal GDriveChange(GDriveChangeCore obj) { this.obj = obj; }
    internal GDriveChangeCore Unwrap() {
      return obj;
    }

    [DefaultValue(false)]
    public bool Removed {
      get {
        try {
          return obj.GetRemoved();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue("")]
    public string ResourceId {
      get {
        try {
          return obj.GetResourceId();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue("")]
    public string SharedDriveId {
      get {
        try {
          return obj.GetSharedDriveId();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue("")]
    public string Time {
      get {
        try {
          return obj.GetTime();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    [DefaultValue(GDriveChangeTypes.ctFile)]
    public GDriveChangeTypes Type {
      get {
        try {
          // The core value is cast straight to the enum, so a number with no matching member still
          // comes through as that number.
          return (GDriveChangeTypes)obj.GetChangeType();
        }
        catch (CoreException e) {
          throw new ZenleRixException(e);
        }
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Afterwards the getters and Clone fail on the null field with a null reference error rather
    /// than ZenleRixException, while GetDescriptiveProps returns an empty array and
    /// GetShouldSerialize returns false.
    /// </summary>
    public void Dispose() {
      if (obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();
      obj = null;
    }

    #endregion

    #region ICloneable Members

    /// <summary>
    /// Wraps the core object's clone in a new change; an exception from that call reaches the
    /// caller unconverted.
    /// </summary>
    public object Clone() {
      return new GDriveChange((GDriveChangeCore)obj.Clone());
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
