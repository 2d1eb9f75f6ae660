namespace nsoftware.ZenleRix {
	using System;

	using System.ComponentModel;

	using nsoftware.core;
	using nsoftware.core.j2cs;

  /// <summary>
  ///   The GlacierVault type describes an Amazon Glacier Vault.
  /// </summary>
  public class GlacierVault : ICloneable, IDisposable, nsoftware.core.ISelfDescriptor
  {
		/// <summary>
		/// Inner vault object; all properties are read-only and forward to it, turning its internal
		/// exception into ZenleRixException.
		/// </summary>
		private ics200oe obj;
    /// <summary>
    ///   The GlacierVault type with empty initializer.
    ///
    /// <para>
    /// Initializes the vault properties with their default values.
    /// </para>
    /// </summary>  
	public GlacierVault() {
		obj = new ics200oe();
	}

	/// <summary>
	/// Builds a vault from given values; size is a long so totals over the int range fit, while
	/// archiveCount stays an int.
	/// </summary>
	public GlacierVault(string arn, string name, string creationDate, string lastInventoryDate, int archiveCount, long size) {
		obj = new ics200oe(arn, name, creationDate, lastInventoryDate, archiveCount, size);
	}

	/// <summary>
	/// Wraps an existing inner object without copying, so the wrapper and its creator share it.
	/// </summary>
	internal GlacierVault(ics200oe obj) {
		this.obj = obj;
	}

	/// <summary>
	/// Returns the live inner object, not a copy.
	/// </summary>
	internal ics200oe Unwrap() {
		return obj;
	}

    /// <summary>
    ///   The number of archives contained in this vault.
    ///
    /// <para>
    /// This property returns the number of archives contained in this vault.
    /// </para>
    /// </summary>
	[DefaultValue(0)]
	public int ArchiveCount {
		get { 
try { 
  return obj.f(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The Archive Resource Name.
    ///
    /// <para>
    /// This property returns the Archive Resource Name.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string Arn {
		get { 
try { 
  return obj.b(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The creation date of this vault.
    ///
    /// <para>
    /// This property returns the creation date of this vault expressed as an ISO 8601 format timestamp.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string CreationDate {
		get { 
try { 
  return obj.d(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The timestamp of the last file inventory of this vault.
    ///
    /// <para>
    /// This property returns the timestamp of the last file inventory of this vault expressed as an ISO 8601 format timestamp.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string LastInventoryDate {
		get { 
try { 
  return obj.e(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The Name of the vault.
    ///
    /// <para>
    /// This property returns the UTF-8 encoded name of the vault.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string Name {
		get { 
try { 
  return obj.c(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The combined size of all archives contained in this vault.
    ///
    /// <para>
    /// This property returns the combined size of all archives contained in this vault.
    /// </para>
    /// </summary>
	[DefaultValue(0)]
	public long Size {
		get { 
try { 
  return obj.g(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   Releases the resources of the vault.
    ///
    /// <para>
	///  This method releases the resources used by the vault object.
    /// </para>
    /// </summary>
	public void Dispose() {
		// Dispose is called only when the inner object implements IDisposable; obj is cleared
		// either way, so a later Dispose does nothing.
		if (obj != null) if (obj is IDisposable) ((IDisposable)(object)obj).Dispose();
		obj = null;
	}

	public object Clone() {
		// Throws NullReferenceException after Dispose, since obj is then null.
		return new GlacierVault((ics200oe) obj.Clone());
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public String[] GetDescriptiveProps() {
		if (obj is nsoftware.core.ISelfDescriptor) {
			// The cast through object is needed to test for an interface the inner type is not
			// declared to implement; an empty array is returned otherwise.
			return ((nsoftware.core.ISelfDescriptor) (object) obj).GetDescriptiveProps();
		}
		return new string[0];
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize() {
		return obj is nsoftware.core.ISelfDescriptor && ((nsoftware.core.ISelfDescriptor) (object) obj).GetShouldSerialize();
	}
  }
}
