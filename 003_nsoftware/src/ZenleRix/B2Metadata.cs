/*
 * Wraps an internal ics200mx name and value pair as a B2Metadata item that callers can create and
 * edit. Both getters and setters forward to the inner object and rethrow its ics200ee errors as
 * ZenleRixException, and Dispose clears the inner reference, so the item is unusable afterwards.
 */
namespace nsoftware.ZenleRix {
  using System;
  using System.ComponentModel;

  
  /// <summary>
  /// A B2 metadata item.
  /// </summary>
  public class B2Metadata: ICloneable, IDisposable, nsoftware.core.ISelfDescriptor {
    private nsoftware.core.ics200mx obj;

    internal B2Metadata(nsoftware.core.ics200mx obj) {
      this.obj = obj;
    }

    internal nsoftware.core.ics200mx Unwrap() {
      return obj;
    }

    
    /// <summary>
    /// Metadata name.
    /// </summary>
    [DefaultValue("")]
    public string Name {
      get {
        try {
          return this.obj.a();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
      // Written straight to the inner object, so any list or caller holding that same object sees
      // the new name.
      set {
        try {
          this.obj.a(value);
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// Metadata value.
    /// </summary>
    [DefaultValue("")]
    public string Value {
      get {
        try {
          return this.obj.b();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
      set {
        try {
          this.obj.b(value);
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }


    /// <summary>
    /// Unlike the other wrapper types, this has a public constructor, so callers can build items
    /// themselves instead of receiving them from a list.
    /// </summary>
    public B2Metadata() {
      obj = new nsoftware.core.ics200mx();
    }


    /// <summary>
    /// The name and value are passed straight to the inner constructor; this code performs no
    /// validation of its own.
    /// </summary>
    public B2Metadata(string name, string value) {
      obj = new nsoftware.core.ics200mx(name, value);
    }

    public void Dispose() {
      if (obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();
      obj = null;
    }

    /// <summary>
    /// Wraps the result of ics200mx.Clone, so edits to the copy's name or value do not go through
    /// this item's inner object.
    /// </summary>
    public object Clone() {
      return new B2Metadata((nsoftware.core.ics200mx)obj.Clone());
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if (obj is nsoftware.core.ISelfDescriptor)
        return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
      return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      return obj is nsoftware.core.ISelfDescriptor &&
             ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
    }

  }

}
