/*
 * Wraps one ics200mu record and exposes six of its values, five strings and one long, read from
 * the record on every access. The internal constructor and Unwrap let B2AppKeyList store the same
 * record and hand it out again. Clone wraps the record's own copy, and Dispose releases the record
 * so later reads throw NullReferenceException.
 */
using System;
using System.ComponentModel;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
  /// <summary>
  /// Read-only view of one application key record; getters rethrow record errors as
  /// ZenleRixException.
  /// </summary>
  public class B2AppKey : ICloneable, IDisposable, ISelfDescriptor {
    private ics200mu obj;

    /// <summary>
    /// Takes the record without copying it; there is no public constructor.
    /// </summary>
    internal B2AppKey(ics200mu obj) {
      this.obj = obj;
    }

    internal ics200mu Unwrap() {
      return obj;
    }

    [DefaultValue("")]
    public string AllowedBucketId {
      get {
        try {
          return obj.b();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string AllowedPrefix {
      get {
        try {
          return obj.c();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string Capabilities {
      get {
        try {
          return obj.d();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    /// <summary>
    /// The -1 default is designer metadata only and does not alter what the getter returns.
    /// </summary>
    [DefaultValue(-1)]
    public long ExpirationTime {
      get {
        try {
          return obj.e();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string KeyId {
      get {
        try {
          return obj.f();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string Name {
      get {
        try {
          return obj.g();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Disposes the record when it supports IDisposable, then nulls the field, so repeated calls
    /// are harmless.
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
    /// Throws NullReferenceException after Dispose, because obj is null then.
    /// </summary>
    public object Clone() {
      return new nsoftware.ZenleRix.B2AppKey((ics200mu)obj.Clone());
    }

    #endregion

    #region ISelfDescriptor Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // Falls back to an empty array when the record is not an ISelfDescriptor or has been
      // disposed.
      return ((object)obj is ISelfDescriptor) ? ((ISelfDescriptor)(object)obj).GetDescriptiveProps() : new string[0] {};
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      return ((object)obj is ISelfDescriptor) && ((ISelfDescriptor)(object)obj).GetShouldSerialize();
    }

    #endregion

  }
}
