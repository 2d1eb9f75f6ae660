/*
 * Wraps one inner multiplexed-operation object, exposing its identifier and delegating cloning and
 * self-description to it.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNexSSH {
/// <summary>
/// Wraps one multiplexed operation and turns its internal exceptions into BribeNexSSHException.
/// </summary>
public class SSHPlexOperation : ICloneable, IDisposable, nsoftware.core.ISelfDescriptor {
	private nsoftware.core.iph200lw obj;
	internal SSHPlexOperation(nsoftware.core.iph200lw obj) {
		this.obj = obj;
	}
	internal nsoftware.core.iph200lw Unwrap() {
		return obj;
	}
	[DefaultValue("")]
	public string OperationId {
		get {
			try { 
				return obj.a();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	/// <summary>
	/// The inner object is disposed only if it implements IDisposable, but the field is cleared
	/// either way, so OperationId afterwards throws NullReferenceException, which the catch does
	/// not convert.
	/// </summary>
	public void Dispose() {
		if (obj != null)
		if (obj is IDisposable)
			((IDisposable)obj).Dispose();
		obj = null;
	}
	/// <summary>
	/// Wraps the inner object's own Clone result in a new SSHPlexOperation.
	/// </summary>
	public object Clone() {
		return new SSHPlexOperation((nsoftware.core.iph200lw) obj.Clone());
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps() {
		if (obj is nsoftware.core.ISelfDescriptor)
			return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
		return new string[]{};		
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize() {
		return obj is nsoftware.core.ISelfDescriptor && ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
	}
}
}
