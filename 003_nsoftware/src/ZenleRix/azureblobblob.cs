/*
 * Exposes the attributes of a single blob, and an inner ics200mk object holds all the state.
 * Container, ContentLength, CreatedTime, ETag, IsLeased, IsLeaseInfinite, LeaseState,
 * ModifiedTime, SequenceNum, Snapshot, SoftDeleted and Type only have getters. ContentDisposition,
 * ContentEncoding, ContentMD5, ContentType and Name can also be set. Lists create instances
 * through the internal constructor, so the wrapper and the list share the same inner object.
 * Dispose releases that object, after which property access and Clone fail with
 * NullReferenceException.
 */
using System;
using System.ComponentModel;

using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.ZenleRix {
/// <summary>
/// Public face of one blob's attributes. Every member delegates to the internal ics200mk object and
/// turns its ics200ee errors into ZenleRixException.
/// </summary>
public class AzureBlobBlob : System.ICloneable, System.IDisposable, nsoftware.core.ISelfDescriptor {

  private ics200mk obj;
  
  public AzureBlobBlob() {
    obj = new ics200mk();
  }
  
  /// <summary>
  /// Adopts the given object without copying it, so changes through this wrapper show up wherever
  /// else that object is held.
  /// </summary>
  internal AzureBlobBlob(ics200mk obj) {
    this.obj = obj;
  }
  
  /// <summary>
  /// Returns the same instance, not a copy; the list classes store this object.
  /// </summary>
  internal ics200mk Unwrap() {
    return obj;
  }
  
  // **  Properties  ** //
  
  [DefaultValue("")]
  public string Container {
    get {
      try {
        // Only ics200ee is converted; any other exception from the inner object passes through
        // unchanged.
        return obj.g();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue("")]
  public string ContentDisposition {
    get {
      try {
        return obj.h();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    set {
      try {
        obj.f(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue("")]
  public string ContentEncoding {
    get {
      try {
        return obj.i();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    set {
      try {
        obj.g(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  /// <summary>
  /// DefaultValue is designer and serializer metadata and does not initialize the property.
  /// </summary>
  [DefaultValue(0)]
  public long ContentLength {
    get {
      try {
        return obj.k();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue("")]
  public string ContentMD5 {
    get {
      try {
        return obj.l();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    set {
      try {
        obj.i(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue("")]
  public string ContentType {
    get {
      try {
        return obj.m();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    set {
      try {
        obj.j(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue("")]
  public string CreatedTime {
    get {
      try {
        return obj.n();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue("")]
  public string ETag {
    get {
      try {
        return obj.o();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue(false)]
  public bool IsLeased {
    get {
      try {
        return obj.p();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue(false)]
  public bool IsLeaseInfinite {
    get {
      try {
        return obj.q();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue(AzureBlobLeaseStates.ablsAvailable)]
  public AzureBlobLeaseStates LeaseState {
    get {
      try {
        return (AzureBlobLeaseStates)obj.r();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue("")]
  public string ModifiedTime {
    get {
      try {
        return obj.t();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue("")]
  public string Name {
    get {
      try {
        return obj.u();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    set {
      try {
        obj.n(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue(0)]
  public long SequenceNum {
    get {
      try {
        return obj.v();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue("")]
  public string Snapshot {
    get {
      try {
        return obj.w();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue(false)]
  public bool SoftDeleted {
    get {
      try {
        return obj.x();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue(AzureBlobTypes.abtBlockBlob)]
  public AzureBlobTypes Type {
    get {
      try {
        return (AzureBlobTypes)obj.z();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  // **  Methods  ** //
  
  public void Dispose() {
    // Only disposes the inner object when it implements IDisposable. Either way obj becomes null,
    // so a second call does nothing. Later property reads throw NullReferenceException, which the
    // catch blocks do not convert.
    if (obj != null && obj is System.IDisposable) {
      ((System.IDisposable)obj).Dispose();
    }
    obj = null;
  }
  
  public object Clone() {
    // The clone wraps the object returned by aa() rather than this instance's inner object.
    return new nsoftware.ZenleRix.AzureBlobBlob((ics200mk) obj.aa());
  }
  
  [EditorBrowsable(EditorBrowsableState.Never)]
  public string[] GetDescriptiveProps() {
    // Falls back to an empty array when the inner object does not describe itself, which includes
    // a null one after Dispose.
    if (obj is nsoftware.core.ISelfDescriptor) {
      return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
    } else {
      return new string[0];
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public bool GetShouldSerialize() {
    // The is test guards the cast, so the result is false rather than an exception when obj is
    // null or lacks the interface.
    return obj is nsoftware.core.ISelfDescriptor && ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
  }

  
} // class AzureBlobBlob
}
