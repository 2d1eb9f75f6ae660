/*
 * Forwards each property to an inner channel object, converting its core exceptions, and lets
 * callers push outgoing data as a byte array, a string or a slice of a buffer.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNexSSH {
/// <summary>
/// Wraps one forwarded channel and turns its internal exceptions into BribeNexSSHException.
/// </summary>
public class SSHRTChannel : ICloneable, IDisposable, nsoftware.core.ISelfDescriptor {
	private nsoftware.core.iph200l1 obj;
	internal SSHRTChannel(nsoftware.core.iph200l1 obj) {
		this.obj = obj;
	}
	internal nsoftware.core.iph200l1 Unwrap() {
		return obj;
	}
	[DefaultValue(0)]
	public int BytesSent {
		get {
			try { 
				return obj.ay();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue("")]
	public string ChannelId {
		get {
			try { 
				return obj.au();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue("")]
	public string ConnectedAddress {
		get {
			try { 
				return obj.a();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue(0)]
	public int ConnectedPort {
		get {
			try { 
				return obj.b();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	/// <summary>
	/// Write-only; the array is cloned first, so changing the caller's buffer after the set does
	/// not alter what was handed to the inner object, and null is passed through as null.
	/// </summary>
	public byte[] DataToSendB {
		set { 
			try { 
				obj.j((value != null) ? (byte[])value.Clone() : null);
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	/// <summary>
	/// Write-only like DataToSendB; the string is converted by a core helper that also takes
	/// obj.bb(), and the result is passed to j.
	/// </summary>
	public string DataToSend {
		set { 
			try { 
				obj.j(nsoftware.core.j2cs.iph200n.a(value, obj.bb()));
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	/// <summary>
	/// Passes the caller's buffer, offset and length as given, without cloning, and this wrapper
	/// checks no bounds.
	/// </summary>
	public void SetDataToSend(byte[] dataToSend, int offset, int length) {
		try { 
			obj.c(dataToSend, offset, length);
		}
		catch (nsoftware.core.iph200kq e) {
			throw new BribeNexSSHException(e);
		}
	}
	[DefaultValue("")]
	public string ForwardingHost {
		get {
			try { 
				return obj.e();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
		// The ForwardingHost and ForwardingPort setters both call c, and overload resolution picks
		// the string or int version by the value's type; the OriginAddress getter and
		// SetDataToSend use other c overloads.
		set {
			try {
				obj.c(value);
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue(0)]
	public int ForwardingPort {
		get {
			try { 
				return obj.f();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
		set {
			try {
				obj.c(value);
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue("")]
	public string OriginAddress {
		get {
			try { 
				return obj.c();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue(0)]
	public int OriginPort {
		get {
			try { 
				return obj.d();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	[DefaultValue("")]
	public string Service {
		get {
			try { 
				return obj.a9();
			}
			catch (nsoftware.core.iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}
	}
	/// <summary>
	/// The inner object is disposed only if it implements IDisposable; the field is cleared
	/// regardless, so any property read afterwards throws NullReferenceException, which the catch
	/// blocks do not convert.
	/// </summary>
	public void Dispose() {
		if (obj != null)
		if (obj is IDisposable)
			((IDisposable)obj).Dispose();
		obj = null;
	}
	/// <summary>
	/// Wraps the inner object's own Clone result in a new SSHRTChannel.
	/// </summary>
	public object Clone() {
		return new SSHRTChannel((nsoftware.core.iph200l1) obj.Clone());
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
