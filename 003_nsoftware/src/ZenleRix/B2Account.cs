/*
 * Wraps one ics200mt record and exposes eight of its values, six strings and two longs, each read
 * from the record on every access. The internal constructor and Unwrap let B2AccountList move the
 * same record in and out. Clone copies through the record's own Clone. Dispose drops the record,
 * so later reads throw NullReferenceException instead of ZenleRixException.
 */
using System;
using System.ComponentModel;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
  /// <summary>
  /// Read-only view of one account record; it can only be built from an existing record, and
  /// getters rethrow record errors as ZenleRixException.
  /// </summary>
  public class B2Account : ICloneable, IDisposable, ISelfDescriptor {
    /// <summary>
    /// The only state. Every getter reads it live, so the values track the record rather than being
    /// cached.
    /// </summary>
    private ics200mt obj;

    /// <summary>
    /// Stores the record as given, without copying. A null record is accepted here and fails only
    /// when a property is read.
    /// </summary>
    internal B2Account(ics200mt obj) {
      this.obj = obj;
    }

    internal ics200mt Unwrap() {
      return obj;
    }

    [DefaultValue("")]
    public string AccountId {
      get {
        try {
          return obj.b();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string AllowedBucketId {
      get {
        try {
          return obj.c();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string AllowedBucketName {
      get {
        try {
          return obj.d();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string AllowedPrefix {
      get {
        try {
          return obj.e();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string AuthToken {
      get {
        try {
          return obj.f();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string Capabilities {
      get {
        try {
          return obj.g();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    /// <summary>
    /// The -1 default is only metadata for designers; the getter returns the record's value
    /// unchanged.
    /// </summary>
    [DefaultValue(-1)]
    public long MinPartSize {
      get {
        try {
          return obj.h();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    /// <summary>
    /// Same rule as MinPartSize: the attribute does not change the returned value.
    /// </summary>
    [DefaultValue(-1)]
    public long RecPartSize {
      get {
        try {
          return obj.i();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Disposes the record only when it is IDisposable, then always nulls the field, so a second
    /// Dispose does nothing.
    /// </summary>
    public void Dispose() {
      if (obj != null && (object)obj is IDisposable) {
        ((IDisposable)(object)obj).Dispose();
      }
      obj = null;
    }

    #endregion

    #region ICloneable Members

    /// <summary>
    /// The copy wraps the record's Clone result, so disposing one wrapper leaves the other's record
    /// in place.
    /// </summary>
    public object Clone() {
      return new nsoftware.ZenleRix.B2Account((ics200mt)obj.Clone());
    }

    #endregion

    #region ISelfDescriptor Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // Forwards to the record if it is an ISelfDescriptor, otherwise returns an empty array, as
      // it also does after Dispose.
      return ((object)obj is ISelfDescriptor) ? ((ISelfDescriptor)(object)obj).GetDescriptiveProps() : new string[0] {};
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      // False unless the record is an ISelfDescriptor and itself answers true.
      return ((object)obj is ISelfDescriptor) && ((ISelfDescriptor)(object)obj).GetShouldSerialize();
    }

    #endregion

  }
}
