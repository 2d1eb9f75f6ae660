using System;
using System.ComponentModel;

using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.ZenleRix {
/// <summary>
/// Public face of one block: its id, size and committed or uncommitted type. It delegates to
/// ics200ml and turns ics200ee errors into ZenleRixException.
/// </summary>
public class AzureBlobBlock : System.ICloneable, System.IDisposable, nsoftware.core.ISelfDescriptor {

  private ics200ml obj;
  
  public AzureBlobBlock() {
    obj = new ics200ml();
  }
  /// <summary>
  /// The type goes in as a raw int, with no check here that it names an AzureBlockTypes member.
  /// </summary>
  public AzureBlobBlock(string id, int type) {
    obj = new ics200ml(id, type);
  }
  
  internal AzureBlobBlock(ics200ml obj) {
    this.obj = obj;
  }
  
  internal ics200ml Unwrap() {
    return obj;
  }
  
  // **  Properties  ** //
  
  [DefaultValue("")]
  public string Id {
    get {
      try {
        return obj.b();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    set {
      try {
        obj.a(value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  /// <summary>
  /// The default of -1 marks a size that is not known. Size is read-only through this wrapper.
  /// </summary>
  [DefaultValue(-1)]
  public int Size {
    get {
      try {
        return obj.c();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  [DefaultValue(AzureBlockTypes.abktCommitted)]
  public AzureBlockTypes Type {
    get {
      try {
        return (AzureBlockTypes)obj.d();
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
    set {
      try {
        // The enum is passed as its underlying int, so any value the internal object rejects comes
        // back as ZenleRixException.
        obj.b((int) value);
      } catch (ics200ee e) {
        throw new ZenleRixException(e);
      }
    }
  }
  
  // **  Methods  ** //
  
  public void Dispose() {
    // The reference is cleared even when there is nothing to dispose. Any property used afterwards
    // throws NullReferenceException.
    if (obj != null && obj is System.IDisposable) {
      ((System.IDisposable)obj).Dispose();
    }
    obj = null;
  }
  
  public object Clone() {
    // The copy wraps a separate internal object from e(), with no state shared.
    return new nsoftware.ZenleRix.AzureBlobBlock((ics200ml) obj.e());
  }
  
  [EditorBrowsable(EditorBrowsableState.Never)]
  public string[] GetDescriptiveProps() {
    if (obj is nsoftware.core.ISelfDescriptor) {
      return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
    } else {
      return new string[0];
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  public bool GetShouldSerialize() {
    return obj is nsoftware.core.ISelfDescriptor && ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
  }

  
} // class AzureBlobBlock
}
