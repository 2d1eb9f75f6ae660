namespace nsoftware.ZenleRix {
  using System;
  using System.ComponentModel;

  using nsoftware.core;

/// <summary>
///   The OneDriveDrive type.
/// </summary>
public class OneDriveDrive : ICloneable, IDisposable, ISelfDescriptor {
  /// <summary>
  /// Every property reads through this object; it is null after Dispose, so any later access throws
  /// NullReferenceException.
  /// </summary>
  private ics200op obj;

  public OneDriveDrive() {
    this.obj = new nsoftware.core.ics200op();
  }


  /// <summary>
  /// Shares the given object rather than copying it, so list wrappers over the same item see the
  /// same data.
  /// </summary>
  internal OneDriveDrive(nsoftware.core.ics200op val) {
    this.obj = val;
  }

  internal ics200op Unwrap() {
    return this.obj;
  }

  /// <summary>
  ///   The space taken by deleted items in the recycle bin of the drive.
  /// </summary>
  [DefaultValue(0)]
  public long DeletedSpace {
    get {
      try {
        // All getters turn the internal ics200ee into ZenleRixException so callers catch a
        // single exception type.
        return obj.b();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The description of the drive.
  /// </summary>
  [DefaultValue("")]
  public string Description {
    get {
      try {
        return obj.c();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The unique identifier of the drive.
  /// </summary>
  [DefaultValue("")]
  public string Id {
    get {
      try {
        return obj.d();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The name of the drive.
  /// </summary>
  [DefaultValue("")]
  public string Name {
    get {
      try {
        return obj.e();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The identifier of the owner of the drive.
  /// </summary>
  [DefaultValue("")]
  public string OwnerId {
    get {
      try {
        return obj.f();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The name of the owner of the drive.
  /// </summary>
  [DefaultValue("")]
  public string OwnerName {
    get {
      try {
        return obj.g();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The remaining space of the drive in bytes.
  /// </summary>
  [DefaultValue(0)]
  public long RemainingSpace {
    get {
      try {
        return obj.h();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   Describes the state of the drive. If the drive is not accessible, or is about to be deleted, the state will not be
  ///   dsNormal.
  /// </summary>
  [DefaultValue(OneDriveDriveStates.dsNormal)]
  public OneDriveDriveStates State {
    get {
      try {
        // The raw value is cast without a range check, so an unexpected number becomes an unnamed
        // enum value.
        return (OneDriveDriveStates) obj.i();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The total space of the drive in bytes.
  /// </summary>
  [DefaultValue(0)]
  public long TotalSpace {
    get {
      try {
        return obj.j();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The drive type.
  /// </summary>
  [DefaultValue(OneDriveDriveTypes.oddtPersonal)]
  public OneDriveDriveTypes Type {
    get {
      try {
        return (OneDriveDriveTypes) obj.k();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The used space of the drive in bytes.
  /// </summary>
  [DefaultValue(0)]
  public long UsedSpace {
    get {
      try {
        return obj.l();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }


	/// <summary> 
  ///   Dispose this object.
  /// </summary>
  ///  <remarks>
  ///    This function frees the resources associated with this object.
  ///  </remarks>
  public void Dispose() {
    // Only disposes when the inner object supports it; clearing the field afterwards makes a
    // second Dispose call harmless.
    if ((this.obj != null) && (this.obj is IDisposable)) {
      ((IDisposable) this.obj).Dispose();
    }
    this.obj = null;
  }

  public object Clone() {
    // Clones the inner object, so the copy can be changed or disposed without touching the
    // original.
    return new OneDriveDrive((ics200op) obj.Clone());
  }

#region ISelfDescriptor

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
        // Falls back to an empty array when the inner object does not describe itself.
        return this.obj is ISelfDescriptor ? ((ISelfDescriptor) this.obj).GetDescriptiveProps() : new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
        return this.obj is ISelfDescriptor && ((ISelfDescriptor) this.obj).GetShouldSerialize();
    }

    #endregion
}
}
