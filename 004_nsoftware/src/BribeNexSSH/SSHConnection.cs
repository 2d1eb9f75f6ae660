using System;
using System.ComponentModel;

namespace nsoftware.BribeNexSSH {
/// <summary>
/// Wraps one connection object and turns its internal exceptions into BribeNexSSHException, so
/// callers see only the library's own exception type.
/// </summary>
public class SSHConnection : ICloneable, IDisposable, nsoftware.core.ISelfDescriptor {
	private nsoftware.core.iph200lk obj;
	internal SSHConnection(nsoftware.core.iph200lk obj) {
		this.obj = obj;
	}
	internal nsoftware.core.iph200lk Unwrap() {
		return obj;
	}
	[DefaultValue(false)]
	public bool Connected {
		get {
			try { 
				return obj.c2();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
		set {
			try {
				obj.ir(value);
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue("")]
	public string ConnectionId {
		get {
			try { 
				return obj.r();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue("")]
	public string LocalAddress {
		get {
			try { 
				return obj.s();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue("")]
	public string RemoteHost {
		get {
			try { 
				return obj.cx();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue(0)]
	public int RemotePort {
		get {
			try { 
				return obj.c0();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue(0)]
	public int Timeout {
		get {
			try { 
				return obj.eb();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
		set {
			try {
				obj.dv(value);
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	/// <summary>
	/// Safe to call twice: the inner object is disposed once and the field is then null. Any other
	/// member used after Dispose fails with a NullReferenceException, not BribeNexSSHException.
	/// </summary>
	public void Dispose() {
		if (obj != null)
		if (obj != null)
			((IDisposable)obj).Dispose();
		obj = null;
	}
	/// <summary>
	/// Clones the inner object, so the copy and this instance do not share it. Throws if this
	/// instance was already disposed.
	/// </summary>
	public object Clone() {
		return new SSHConnection((nsoftware.core.iph200lk) obj.Clone());
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps() {
		// With no self-describing inner object, this returns an empty array instead of null.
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
