namespace nsoftware.ZenleRix {
  using System;
  using System.ComponentModel;

  using nsoftware.core;

/// <summary>
///   The OneDriveResource type.
/// </summary>
public class OneDriveResource : ICloneable, IDisposable, ISelfDescriptor {
  /// <summary>
  /// Every property reads through this object; it is null after Dispose, so any later access throws
  /// NullReferenceException.
  /// </summary>
  private ics200oq obj;

  public OneDriveResource() {
    this.obj = new nsoftware.core.ics200oq();
  }


  /// <summary>
  /// Shares the given object rather than copying it, so list wrappers over the same item see the
  /// same data.
  /// </summary>
  internal OneDriveResource(nsoftware.core.ics200oq val) {
    this.obj = val;
  }

  internal ics200oq Unwrap() {
    return this.obj;
  }

  /// <summary>
  ///   The number of items in the folder.
  /// </summary>
  [DefaultValue(0)]
  public int ChildCount {
    get {
      try {
        // All getters and setters turn the internal ics200ee into ZenleRixException so callers
        // catch a single exception type.
        return obj.b();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The creation time of the resource.
  /// </summary>
  [DefaultValue("")]
  public string CreatedTime {
    get {
      try {
        return obj.e();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   Whether the resource is deleted.
  /// </summary>
  [DefaultValue(false)]
  public bool Deleted {
    get {
      try {
        return obj.f();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The description of the resource.
  /// </summary>
  [DefaultValue("")]
  public string Description {
    get {
      try {
        return obj.g();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    // Getters and setters use different letters on the inner object, so each pair must be changed
    // together: here g reads and e writes.
    set {
      try {
        obj.e(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The drive ID containing the resource.
  /// </summary>
  [DefaultValue("")]
  public string DriveId {
    get {
      try {
        return obj.h();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The ETag of the resource.
  /// </summary>
  [DefaultValue("")]
  public string ETag {
    get {
      try {
        return obj.i();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The file hash of the resource.
  /// </summary>
  [DefaultValue("")]
  public string Hash {
    get {
      try {
        return obj.j();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The hash algorithm to be used by this component.
  /// </summary>
  [DefaultValue(0)]
  public int HashAlgorithm {
    get {
      try {
        return obj.k();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    // Pair for this property: k reads and b writes; the letters do not line up between the two.
    set {
      try {
        obj.b(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The ID of the resource.
  /// </summary>
  [DefaultValue("")]
  public string Id {
    get {
      try {
        return obj.l();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    // Pair for this property: l reads and h writes.
    set {
      try {
        obj.h(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The MIME type of the resource.
  /// </summary>
  [DefaultValue("")]
  public string MIMEType {
    get {
      try {
        return obj.m();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The modified time of the resource.
  /// </summary>
  [DefaultValue("")]
  public string ModifiedTime {
    get {
      try {
        return obj.n();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The title of the resource.
  /// </summary>
  [DefaultValue("")]
  public string Name {
    get {
      try {
        return obj.o();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    // Pair for this property: o reads and k writes.
    set {
      try {
        obj.k(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The unique identifier of the parent folder.
  /// </summary>
  [DefaultValue("")]
  public string ParentId {
    get {
      try {
        return obj.p();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    // Pair for this property: p reads and l writes.
    set {
      try {
        obj.l(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The path of the folder containing the resource.
  /// </summary>
  [DefaultValue("")]
  public string ParentPath {
    get {
      try {
        return obj.q();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    // Pair for this property: q reads and m writes.
    set {
      try {
        obj.m(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The absolute path of the resource.
  /// </summary>
  [DefaultValue("")]
  public string Path {
    get {
      try {
        return obj.r();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    // Pair for this property: r reads and n writes.
    set {
      try {
        obj.n(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The data size of the resource in bytes.
  /// </summary>
  [DefaultValue(0)]
  public long Size {
    get {
      try {
        return obj.s();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The type of the resource.
  /// </summary>
  [DefaultValue(OneDriveResourceTypes.odrtFile)]
  public OneDriveResourceTypes Type {
    get {
      try {
        // The raw value is cast without a range check, so an unexpected number becomes an unnamed
        // enum value.
        return (OneDriveResourceTypes) obj.t();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  /// <summary>
  ///   The web URL of the resource.
  /// </summary>
  [DefaultValue("")]
  public string WebURL {
    get {
      try {
        return obj.u();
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
    return new OneDriveResource((ics200oq) obj.Clone());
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
