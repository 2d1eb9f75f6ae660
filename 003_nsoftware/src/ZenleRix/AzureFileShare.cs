/*
 * Wraps one ics200mp record and exposes five of its values as read-only properties, each read from
 * the record on every access. The public constructor starts from a fresh record. The internal
 * constructor and Unwrap let the list classes move the same record in and out without copying.
 * Dispose releases the record, and reads after that fail.
 */
using System;
using System.ComponentModel;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
  /// <summary>
  /// Read-only view of one file share record; every getter turns the record's own exception into
  /// ZenleRixException.
  /// </summary>
  public class AzureFileShare : ICloneable, IDisposable, ISelfDescriptor {
    private ics200mp obj;

    public AzureFileShare() {
      obj = new ics200mp();
    }

    internal AzureFileShare(ics200mp obj) {
      this.obj = obj;
    }

    internal ics200mp Unwrap() {
      return obj;
    }

    /// <summary>
    /// DefaultValue only declares a default for designers and serializers; the getter still returns
    /// whatever the record holds.
    /// </summary>
    [DefaultValue("")]
    public string ETag {
      get {
        try {
          return obj.b();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string ModifiedTime {
      get {
        try {
          return obj.c();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue("")]
    public string Name {
      get {
        try {
          return obj.d();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue(0)]
    public int Quota {
      get {
        try {
          return obj.e();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    [DefaultValue(0)]
    public int SpaceUsed {
      get {
        try {
          return obj.f();
        } catch(ics200ee e) { throw new ZenleRixException(e); }
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Disposes the record only if it implements IDisposable, then clears the field either way.
    /// Later getters throw NullReferenceException, which they do not turn into ZenleRixException.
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
    /// Wraps the record's own Clone result in a new instance and leaves this one untouched.
    /// </summary>
    public object Clone() {
      return new nsoftware.ZenleRix.AzureFileShare((ics200mp)obj.Clone());
    }

    #endregion

    #region ISelfDescriptor Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // Forwards to the record when it implements ISelfDescriptor and otherwise returns an empty
      // array. After Dispose the null field fails the is test, so the result is empty.
      return ((object)obj is ISelfDescriptor) ? ((ISelfDescriptor)(object)obj).GetDescriptiveProps() : new string[0] {};
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      // False when the record is not an ISelfDescriptor, including after Dispose has cleared it.
      return ((object)obj is ISelfDescriptor) && ((ISelfDescriptor)(object)obj).GetShouldSerialize();
    }

    #endregion

  }
}
