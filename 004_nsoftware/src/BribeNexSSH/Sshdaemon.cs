/*
 * Wraps a core SSH server engine, held in obj, behind a designer-friendly Component. Each property
 * and method forwards to the engine and rethrows the engine's iph200kq exceptions as
 * BribeNexSSHSshdaemonException. In the other direction, the engine calls the public Fire methods;
 * these build event-argument objects, run any subscribed handlers and copy handler decisions back
 * through one-element arrays. Licensing is checked once, either in the constructor when a runtime
 * key is supplied or on the first method call, and the rtk_pass flag records that it has run. Each
 * Async method runs its synchronous counterpart on the thread pool. The shared asyncMethodName
 * field allows only one pending async call per instance, and a matching Completed event reports
 * the outcome before the task finishes.
 */
namespace nsoftware.BribeNexSSH {
/// <summary>
/// The constructor passes this instance to the engine, and implementing ISshdaemonEvents is what
/// gives the engine a typed way to call the Fire methods declared below.
/// </summary>
public class Sshdaemon : System.ComponentModel.Component, nsoftware.core.ISshdaemonEvents {
/// <summary>
/// Engine instance that every property and method below forwards to; it is created once in the
/// string constructor and released by MyDispose.
/// </summary>
private nsoftware.core.iph200lm obj;
/// <summary>
/// Lock object created in the constructor and handed to the engine together with this instance,
/// before any default is applied.
/// </summary>
private object syncObj;

/// <summary>
/// Runtime key as given to the constructor or the RuntimeLicense setter; null or empty means no
/// key, and it is read by DoLicenseCheck, RuntimeLicense and the Config "LicenseInfo" case.
/// </summary>
private string rtk;
/// <summary>
/// False until a licence check has run on this instance; the constructor, DoLicenseCheck and every
/// public method only ever set it to true, so after the first check no later call repeats it.
/// </summary>
private bool rtk_pass;

/// <summary>
/// Set only by the constructor that takes a context object, after the engine has been created.
/// </summary>
private object uiContext;

/// <summary>
/// Chains with an empty key, so no licence check runs here; the first public method call performs
/// it instead.
/// </summary>
public Sshdaemon() : this("") {
}

/// <summary>
/// Chains to the string constructor with an empty key first, so the engine and lock exist before
/// the context is stored.
/// </summary>
public Sshdaemon(object context) : this("") {
	uiContext = context;
}

/// <summary>
/// Empty while no async call is pending, otherwise the name of the pending one; one field shared by
/// every Async method, so two different async operations cannot overlap on one instance.
/// </summary>
private string asyncMethodName = "";

/// <summary>
/// All other constructors end up here; the engine and its defaults are set up before the optional
/// licence check.
/// </summary>
public Sshdaemon(string rtk) {
	try {
		// Must exist before the engine is built, because the engine receives it as its lock
		// object.
		syncObj = new object();
		obj = new nsoftware.core.iph200lm(this, syncObj);
		// These calls reach the same engine members as the setters of DefaultAuthMethods (g),
		// DefaultTimeout (jj), KeyboardInteractiveMessage (d), LocalPort (dx),
		// SSHCompressionAlgorithms (string h) and SSHEncryptionAlgorithms (i), using the values in
		// their DefaultValue attributes. Keep them in step: the designer skips saving any property
		// that equals its DefaultValue, so a mismatch would silently change saved forms. An
		// iph200kq thrown during this setup is caught and construction goes on.
		obj.g("password,publickey");obj.jj(60);obj.d("");obj.dx(22);obj.h("none,zlib");obj.i("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com");

	} catch (nsoftware.core.iph200kq) {
   }

   // Only a non-empty key triggers the check now; with null or "" the rtk field keeps its default
   // null and rtk_pass stays false until the first method call.
   if (rtk != null && rtk.Length > 0) {
	   this.rtk = rtk;
	   DoLicenseCheck();
	   // Reached whenever DoLicenseCheck returns normally, including after it has handled a
	   // licensing failure; any other exception from the check leaves the constructor before this
	   // line runs.
	   rtk_pass = true;
   }
}

/// <summary>
/// Releases the engine; it is called only from Dispose(bool).
/// </summary>
private void MyDispose() {
	obj.Dispose();
}
protected override void Dispose(bool disposing) {
	// The finally block makes the base Component still dispose when the engine's Dispose throws,
	// and that exception still propagates afterwards.
	try { MyDispose(); } finally { base.Dispose(disposing); }
}

/// <summary>
/// Calls the licensing routine with a fixed product number, this type and the stored key. Only
/// iph200a is caught: its message goes to ShowTrialDialog and rtk_pass is set. Any other exception
/// type reaches the caller, which then does not set rtk_pass, so the next call tries again.
/// </summary>
private void DoLicenseCheck() {
   try {
	  nsoftware.core.iph200b.a(73, typeof(Sshdaemon), rtk);
   }
   catch (nsoftware.core.iph200a e) {
	  // Title passed to ShowTrialDialog together with the licensing error message.
	  string title = "BribeNex SSH 2020 (Sshdaemon)";
	  string error = e.Message;
	  ShowTrialDialog(error, title);
	  rtk_pass = true;
   }
}

private static bool IsAndroid;
private static System.Reflection.Assembly UIAssembly;

/// <summary>
/// Empty body, so the error and title it receives are not displayed anywhere by this class.
/// </summary>
private void ShowTrialDialog(string error, string title) {
}

#region Properties

/// <summary>
/// Reading falls back to the licensing routine only when no key is stored; writing accepts any
/// non-empty string, and "-" clears the key.
/// </summary>
[System.ComponentModel.DefaultValue("")]
[System.ComponentModel.Category("SSHDaemon")]
[System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
public string RuntimeLicense {
	get {
	   // An explicitly stored key always wins over asking the licensing routine.
	   if (rtk != null && rtk.Length > 0) return rtk;
	   try {
		  // Passed by reference to the licensing routine; its value after the call is not read
		  // here.
		  int rtkState = 0;
		  // The result is cached in rtk, so a later read returns it through the early exit above
		  // whenever it is non-empty.
		  rtk = nsoftware.core.iph200b.a(73, typeof(Sshdaemon), ref rtkState);
	   }
	   catch (System.Exception) {
	   }
	   // Any exception from the lookup has been swallowed, so this getter never throws; it returns
	   // "" rather than null when nothing was found.
	   if (rtk != null) return rtk;
	   return "";
	}
	set {
	   // Null and "" are ignored and keep the previous key.
	   if (value != null && value.Length > 0) rtk = value;
	   // "-" is non-empty, so the line above first stores it and this line then resets the key to
	   // null. For example, setting "-" after "ABC" leaves rtk null, and the next read asks the
	   // licensing routine again.
	   if (value == "-") rtk = null;
	}
}

/// <summary>
/// A read-only informational property presented as writable; it has no backing field.
/// </summary>
[System.ComponentModel.DefaultValue("BribeNex SSH 2020 - www.vendor.example")]
[System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
public string About {
    // Always returns the same fixed text, whatever was assigned.
    get { return "BribeNex SSH 2020 [Build 7928]"; }
    // Assignments are accepted and discarded.
    set { }
}

#endregion

#region Events

/// <summary>Fired immediately after a connection completes (or fails).</summary>
[System.ComponentModel.Description("Fired immediately after a connection completes (or fails).")]
public event OnConnectedHandler OnConnected;
/// <summary>
/// Every event delegate here has the form (sender, args); sender is always this component.
/// </summary>
public delegate void OnConnectedHandler(object sender, SshdaemonConnectedEventArgs e);
/// <summary>
/// Called by the engine when a connection completes. Like every Fire method, it builds event args
/// only when someone has subscribed, so with no subscriber the call does nothing.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireConnected(string connectionId, int statusCode, string description) {
	if (OnConnected != null) {
		SshdaemonConnectedEventArgs e = new SshdaemonConnectedEventArgs();
		// Each Fire method copies the engine's obj.en() value into Charset before filling the
		// underscore fields that the public args properties expose.
		e.Charset = obj.en();e._ConnectionId = connectionId;e._StatusCode = statusCode;e._Description = description;
		try {
			OnConnected(this, e);
		}
		catch (System.Exception ex) {
			// A handler exception is wrapped with error code -1, and its message names the event,
			// so it can be told apart in the Error event.
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
			// The wrapped error goes first to subscribers of OnError through ReportEventError, and
			// then to the engine through its iph200kl interface.
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fired when a request for connection comes from a remote host.</summary>
[System.ComponentModel.Description("Fired when a request for connection comes from a remote host.")]
public event OnConnectionRequestHandler OnConnectionRequest;
/// <summary>
/// Handlers decide whether to accept a new connection by setting Accept on the args.
/// </summary>
public delegate void OnConnectionRequestHandler(object sender, SshdaemonConnectionRequestEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireConnectionRequest(string address, int port, bool[] accept) {
	if (OnConnectionRequest != null) {
		SshdaemonConnectionRequestEventArgs e = new SshdaemonConnectionRequestEventArgs();
		// The engine passes its decision as a one-element array; element 0 seeds the args, so a
		// handler sees the engine's current default.
		e.Charset = obj.en();e._Address = address;e._Port = port;e._Accept = accept[0];
		try {
			OnConnectionRequest(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the ConnectionRequest event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
		// Runs even when the handler threw, since the catch does not rethrow. For example,
		// accept[0] false going in, with a handler that sets Accept = true, comes back true for
		// the engine to read.
		accept[0] = e._Accept;
	}
}

/// <summary>Fired when a connection is closed.</summary>
[System.ComponentModel.Description("Fired when a connection is closed.")]
public event OnDisconnectedHandler OnDisconnected;
/// <summary>
/// Raised for a closed connection with the same status code and description fields that
/// FireConnected uses.
/// </summary>
public delegate void OnDisconnectedHandler(object sender, SshdaemonDisconnectedEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireDisconnected(string connectionId, int statusCode, string description) {
	if (OnDisconnected != null) {
		SshdaemonDisconnectedEventArgs e = new SshdaemonDisconnectedEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._StatusCode = statusCode;e._Description = description;
		try {
			OnDisconnected(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Information about errors during data delivery.</summary>
[System.ComponentModel.Description("Information about errors during data delivery.")]
public event OnErrorHandler OnError;
public delegate void OnErrorHandler(object sender, SshdaemonErrorEventArgs e);
/// <summary>
/// This Fire method does not call ReportEventError, because that would send the failure to the same
/// OnError handler that just threw; the wrapped error goes straight to the engine.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireError(string connectionId, int errorCode, string description) {
	if (OnError != null) {
		SshdaemonErrorEventArgs e = new SshdaemonErrorEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._ErrorCode = errorCode;e._Description = description;
		try {
			OnError(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fires once for each log message.</summary>
[System.ComponentModel.Description("Fires once for each log message.")]
public event OnLogHandler OnLog;
/// <summary>
/// Log args carry a level, a message and a log type, each passed through unchanged from the engine.
/// </summary>
public delegate void OnLogHandler(object sender, SshdaemonLogEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireLog(string connectionId, int logLevel, string message, string logType) {
	if (OnLog != null) {
		SshdaemonLogEventArgs e = new SshdaemonLogEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._LogLevel = logLevel;e._Message = message;e._LogType = logType;
		try {
			OnLog(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fired when a channel is closed.</summary>
[System.ComponentModel.Description("Fired when a channel is closed.")]
public event OnSSHChannelClosedHandler OnSSHChannelClosed;
/// <summary>
/// Channel events identify their target by connection id plus channel id.
/// </summary>
public delegate void OnSSHChannelClosedHandler(object sender, SshdaemonSSHChannelClosedEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHChannelClosed(string connectionId, string channelId) {
	if (OnSSHChannelClosed != null) {
		SshdaemonSSHChannelClosedEventArgs e = new SshdaemonSSHChannelClosedEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._ChannelId = channelId;
		try {
			OnSSHChannelClosed(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHChannelClosed event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fired when data is received on an SSH channel.</summary>
[System.ComponentModel.Description("Fired when data is received on an SSH channel.")]
public event OnSSHChannelDataInHandler OnSSHChannelDataIn;
public delegate void OnSSHChannelDataInHandler(object sender, SshdaemonSSHChannelDataInEventArgs e);
/// <summary>
/// Incoming channel bytes arrive as the engine's array and are placed in the args as given.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHChannelDataIn(string connectionId, string channelId, byte[] data) {
	if (OnSSHChannelDataIn != null) {
		SshdaemonSSHChannelDataInEventArgs e = new SshdaemonSSHChannelDataInEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._ChannelId = channelId;e._DataB = data;
		try {
			OnSSHChannelDataIn(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHChannelDataIn event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fired when the remote peer signals the end of the data stream for the channel.</summary>
[System.ComponentModel.Description("Fired when the remote peer signals the end of the data stream for the channel.")]
public event OnSSHChannelEOFHandler OnSSHChannelEOF;
/// <summary>
/// Raised when the peer signals end of data on a channel; the args hold only the two ids.
/// </summary>
public delegate void OnSSHChannelEOFHandler(object sender, SshdaemonSSHChannelEOFEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHChannelEOF(string connectionId, string channelId) {
	if (OnSSHChannelEOF != null) {
		SshdaemonSSHChannelEOFEventArgs e = new SshdaemonSSHChannelEOFEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._ChannelId = channelId;
		try {
			OnSSHChannelEOF(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHChannelEOF event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fired when a channel is successfully opened.</summary>
[System.ComponentModel.Description("Fired when a channel is successfully opened.")]
public event OnSSHChannelOpenedHandler OnSSHChannelOpened;
/// <summary>
/// Raised once a channel has been opened; the args hold only the two ids.
/// </summary>
public delegate void OnSSHChannelOpenedHandler(object sender, SshdaemonSSHChannelOpenedEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHChannelOpened(string connectionId, string channelId) {
	if (OnSSHChannelOpened != null) {
		SshdaemonSSHChannelOpenedEventArgs e = new SshdaemonSSHChannelOpenedEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._ChannelId = channelId;
		try {
			OnSSHChannelOpened(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHChannelOpened event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fired when a client attempts to open a new channel.</summary>
[System.ComponentModel.Description("Fired when a client attempts to open a new channel.")]
public event OnSSHChannelOpenRequestHandler OnSSHChannelOpenRequest;
/// <summary>
/// A handler can refuse a channel; the service name and raw parameter bytes come from the engine.
/// </summary>
public delegate void OnSSHChannelOpenRequestHandler(object sender, SshdaemonSSHChannelOpenRequestEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHChannelOpenRequest(string connectionId, string channelId, string service, byte[] parameters, bool[] accept) {
	if (OnSSHChannelOpenRequest != null) {
		SshdaemonSSHChannelOpenRequestEventArgs e = new SshdaemonSSHChannelOpenRequestEventArgs();
		// accept[0] seeds the handler's default, the same way as in FireConnectionRequest.
		e.Charset = obj.en();e._ConnectionId = connectionId;e._ChannelId = channelId;e._Service = service;e._ParametersB = parameters;e._Accept = accept[0];
		try {
			OnSSHChannelOpenRequest(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHChannelOpenRequest event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
		// Copied back after the handler, or after a handler failure, so the engine reads the final
		// value from the array.
		accept[0] = e._Accept;
	}
}

/// <summary>Fired when the component is ready to send data.</summary>
[System.ComponentModel.Description("Fired when the component is ready to send data.")]
public event OnSSHChannelReadyToSendHandler OnSSHChannelReadyToSend;
/// <summary>
/// Raised when the component can send again on a channel; the args hold only the two ids.
/// </summary>
public delegate void OnSSHChannelReadyToSendHandler(object sender, SshdaemonSSHChannelReadyToSendEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHChannelReadyToSend(string connectionId, string channelId) {
	if (OnSSHChannelReadyToSend != null) {
		SshdaemonSSHChannelReadyToSendEventArgs e = new SshdaemonSSHChannelReadyToSendEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._ChannelId = channelId;
		try {
			OnSSHChannelReadyToSend(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHChannelReadyToSend event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fired when the SSHHost sends a channel request to the client.</summary>
[System.ComponentModel.Description("Fired when the SSHHost sends a channel request to the client.")]
public event OnSSHChannelRequestHandler OnSSHChannelRequest;
/// <summary>
/// The reply flag here is named Success, not Accept, but travels through the one-element array in
/// the same way.
/// </summary>
public delegate void OnSSHChannelRequestHandler(object sender, SshdaemonSSHChannelRequestEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHChannelRequest(string connectionId, string channelId, string requestType, byte[] packet, bool[] success) {
	if (OnSSHChannelRequest != null) {
		SshdaemonSSHChannelRequestEventArgs e = new SshdaemonSSHChannelRequestEventArgs();
		// The raw packet bytes let a handler read fields with GetSSHParam or GetSSHParamBytes.
		e.Charset = obj.en();e._ConnectionId = connectionId;e._ChannelId = channelId;e._RequestType = requestType;e._PacketB = packet;e._Success = success[0];
		try {
			OnSSHChannelRequest(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHChannelRequest event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
		// The engine reads success[0] after this returns to decide how to answer the channel
		// request.
		success[0] = e._Success;
	}
}

/// <summary>Fired if the SSHChannelRequest was successful, any further processing for the channel request should be done here.</summary>
[System.ComponentModel.Description("Fired if the SSHChannelRequest was successful, any further processing for the channel request should be done here.")]
public event OnSSHChannelRequestedHandler OnSSHChannelRequested;
/// <summary>
/// No result flows back from this event; it only passes the request type and packet to handlers.
/// </summary>
public delegate void OnSSHChannelRequestedHandler(object sender, SshdaemonSSHChannelRequestedEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHChannelRequested(string connectionId, string channelId, string requestType, byte[] packet) {
	if (OnSSHChannelRequested != null) {
		SshdaemonSSHChannelRequestedEventArgs e = new SshdaemonSSHChannelRequestedEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._ChannelId = channelId;e._RequestType = requestType;e._PacketB = packet;
		try {
			OnSSHChannelRequested(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHChannelRequested event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fired when a client requests a service to be started.</summary>
[System.ComponentModel.Description("Fired when a client requests a service to be started.")]
public event OnSSHServiceRequestHandler OnSSHServiceRequest;
/// <summary>
/// Raised for a client's service request; the handler's Accept value travels back through the
/// array.
/// </summary>
public delegate void OnSSHServiceRequestHandler(object sender, SshdaemonSSHServiceRequestEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHServiceRequest(string connectionId, string service, bool[] accept) {
	if (OnSSHServiceRequest != null) {
		SshdaemonSSHServiceRequestEventArgs e = new SshdaemonSSHServiceRequestEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._Service = service;e._Accept = accept[0];
		try {
			OnSSHServiceRequest(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHServiceRequest event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
		// Same copy-back rule as the other request events: it runs even when the handler threw.
		accept[0] = e._Accept;
	}
}

/// <summary>Shows the progress of the secure connection.</summary>
[System.ComponentModel.Description("Shows the progress of the secure connection.")]
public event OnSSHStatusHandler OnSSHStatus;
/// <summary>
/// Status events carry only a connection id and a text message.
/// </summary>
public delegate void OnSSHStatusHandler(object sender, SshdaemonSSHStatusEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHStatus(string connectionId, string message) {
	if (OnSSHStatus != null) {
		SshdaemonSSHStatusEventArgs e = new SshdaemonSSHStatusEventArgs();
		e.Charset = obj.en();e._ConnectionId = connectionId;e._Message = message;
		try {
			OnSSHStatus(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHStatus event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
	}
}

/// <summary>Fires when a client attempts to authenticate a connection.</summary>
[System.ComponentModel.Description("Fires when a client attempts to authenticate a connection.")]
public event OnSSHUserAuthRequestHandler OnSSHUserAuthRequest;
/// <summary>
/// This is the only event with three in/out values: accept, partialSuccess and availableMethods.
/// </summary>
public delegate void OnSSHUserAuthRequestHandler(object sender, SshdaemonSSHUserAuthRequestEventArgs e);
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public void FireSSHUserAuthRequest(string connectionId, string user, string service, string authMethod, string authParam, bool[] accept, bool[] partialSuccess, string[] availableMethods, string keyAlgorithm) {
	if (OnSSHUserAuthRequest != null) {
		SshdaemonSSHUserAuthRequestEventArgs e = new SshdaemonSSHUserAuthRequestEventArgs();
		// availableMethods[0] seeds the list the handler may edit; keyAlgorithm is input only and
		// is not copied back.
		e.Charset = obj.en();e._ConnectionId = connectionId;e._User = user;e._Service = service;e._AuthMethod = authMethod;e._AuthParam = authParam;e._Accept = accept[0];e._PartialSuccess = partialSuccess[0];e._AvailableMethods = availableMethods[0];e._KeyAlgorithm = keyAlgorithm;
		try {
			OnSSHUserAuthRequest(this, e);
		}
		catch (System.Exception ex) {
			nsoftware.core.iph200kq cex = new nsoftware.core.iph200kq(ex, -1, "An unhandled error occurred in the SSHUserAuthRequest event handler: " + ex.Message);
			ReportEventError(cex);
			((nsoftware.core.iph200kl)obj).a(cex);
		}
		// All three outputs are copied back in a fixed order. For example, a handler that sets
		// Accept false, PartialSuccess true and AvailableMethods "publickey" leaves those three
		// values in elements 0 of the engine's arrays.
		accept[0] = e._Accept;
	partialSuccess[0] = e._PartialSuccess;
	availableMethods[0] = e._AvailableMethods;
	}
}

/// <summary>
/// Turns a wrapped handler failure into an Error event using the exception's a() code and b() text;
/// no Charset or connection id is set. This call is not inside a try, so an exception from the
/// Error handler leaves the calling Fire method before the engine receives cex.
/// </summary>
private void ReportEventError(nsoftware.core.iph200kq ce) {
	if (OnError != null) {
		SshdaemonErrorEventArgs e = new SshdaemonErrorEventArgs();
		e._ErrorCode = ce.a();
		e._Description = ce.b();
		OnError(this, e);
	}
}
#endregion

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnCloseChannelCompletedHandler CloseChannelCompleted;
/// <summary>
/// Every Completed event below shares SshdaemonAsyncCompletedEventArgs; the error code and
/// description are filled only when the operation failed.
/// </summary>
public delegate void OnCloseChannelCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnDisconnectCompletedHandler DisconnectCompleted;
public delegate void OnDisconnectCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnExchangeKeysCompletedHandler ExchangeKeysCompleted;
public delegate void OnExchangeKeysCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnGetSSHParamCompletedHandler GetSSHParamCompleted;
public delegate void OnGetSSHParamCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnGetSSHParamBytesCompletedHandler GetSSHParamBytesCompleted;
public delegate void OnGetSSHParamBytesCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnOpenChannelCompletedHandler OpenChannelCompleted;
public delegate void OnOpenChannelCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnSendChannelDataCompletedHandler SendChannelDataCompleted;
public delegate void OnSendChannelDataCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnSendSSHPacketCompletedHandler SendSSHPacketCompleted;
public delegate void OnSendSSHPacketCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnSetSSHParamCompletedHandler SetSSHParamCompleted;
public delegate void OnSetSSHParamCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>Occurs when the asynchronous operation has completed.</summary>
public event OnShutdownCompletedHandler ShutdownCompleted;
public delegate void OnShutdownCompletedHandler(object sender, SshdaemonAsyncCompletedEventArgs e);

/// <summary>
/// Both accessors delegate to the engine, which is also given this instance's own lock object when
/// it is constructed.
/// </summary>
[System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")]
public object SyncRoot {
	get {
	   return obj.ek();
	}
	set {
		obj.dg(value);
	}
}

#region Methods
	/// <summary>A collection of currently open channels.</summary>
	[System.ComponentModel.Description("A collection of currently open channels.")]
	[System.ComponentModel.Category("SSHDaemon")]
	public SSHChannelMap Channels {
	    // Builds a new map wrapper over the engine's channel collection on every read, so two
	    // reads return different wrapper objects.
	    get {
	    	try {
	    		return new SSHChannelMap(obj.z());
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		// Every property accessor converts the engine's iph200kq into the public exception
	    		// type; properties, unlike methods, never run the licence check.
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>The maximum number of pending connections maintained by the TCP/IP subsystem.</summary>
	[System.ComponentModel.DefaultValue(5)]
	[System.ComponentModel.Category("SSHDaemon")]
	[System.ComponentModel.Description("The maximum number of pending connections maintained by the TCP/IP subsystem.")]
	public int ConnectionBacklog {
	    // The backlog is read from the engine with al().
	    get {
	    	try {
	    		return obj.al();
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		// This is the int overload of h; the string overload of h sets the compression
	    		// list.
	    		obj.h(value);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>A collection of currently connected SSH clients.</summary>
	[System.ComponentModel.Description("A collection of currently connected SSH clients.")]
	[System.ComponentModel.Category("SSHDaemon")]
	public SSHConnectionMap Connections {
	    get {
	    	try {
	    		// Like Channels, each read wraps the engine's current connection collection in a
	    		// new map.
	    		return new SSHConnectionMap(obj.aj());
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>Specifies the supported authentication methods.</summary>
	[System.ComponentModel.Description("Specifies the supported authentication methods.")]
	[System.ComponentModel.DefaultValue("password,publickey")]
	[System.ComponentModel.Category("SSHDaemon")]
	public string DefaultAuthMethods {
	    get {
	    	try {
	    		// Returns the comma-separated list set in the constructor, unless it has been
	    		// replaced since.
	    		return obj.y();
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		obj.g(value);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>An initial timeout value to be used by incoming connections.</summary>
	[System.ComponentModel.Description("An initial timeout value to be used by incoming connections.")]
	[System.ComponentModel.DefaultValue(60)]
	[System.ComponentModel.Category("SSHDaemon")]
	public int DefaultTimeout {
	    get {
	    	try {
	    		// In the same units as the 60 applied in the constructor.
	    		return obj.ae();
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		obj.jj(value);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>The instructions to send to the client during keyboard-interactive authentication.</summary>
	[System.ComponentModel.Description("The instructions to send to the client during keyboard-interactive authentication.")]
	[System.ComponentModel.DefaultValue("")]
	[System.ComponentModel.Category("SSHDaemon")]
	public string KeyboardInteractiveMessage {
	    get {
	    	try {
	    		// Starts as the "" applied in the constructor.
	    		return obj.s();
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		obj.d(value);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>A collection of prompts to present to the user for keyboard-interactive authentication.</summary>
	[System.ComponentModel.Description("A collection of prompts to present to the user for keyboard-interactive authentication.")]
	[System.ComponentModel.Category("SSHDaemon")]
	public SSHPromptList KeyboardInteractivePrompts {
	    get {
	    	try {
	    		// A new list wrapper on every read; the false flag is passed through to
	    		// SSHPromptList as given.
	    		return new SSHPromptList(obj.t(),  false);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>If True, the component accepts incoming connections on LocalPort.</summary>
	[System.ComponentModel.Description("If True, the component accepts incoming connections on LocalPort.")]
	[System.ComponentModel.DefaultValue(false)]
	[System.ComponentModel.Category("SSHDaemon")]
	public bool Listening {
	    get {
	    	try {
	    		// Reports the engine's listening state.
	    		return obj.an();
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		// Listening is switched through the engine's h4 member.
	    		obj.h4(value);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
	[System.ComponentModel.Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
	[System.ComponentModel.DefaultValue("")]
	[System.ComponentModel.Category("SSHDaemon")]
	public string LocalHost {
	    get {
	    	try {
	    		// Starts as an empty string, since nothing sets it during construction.
	    		return obj.d0();
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		obj.dy(value);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>The TCP port in the local host where the component listens.</summary>
	[System.ComponentModel.Description("The TCP port in the local host where the component listens.")]
	[System.ComponentModel.DefaultValue(22)]
	[System.ComponentModel.Category("SSHDaemon")]
	public int LocalPort {
	    get {
	    	try {
	    		// Starts at 22, applied in the constructor.
	    		return obj.dz();
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		obj.dx(value);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>A certificate to be used during SSH negotiation.</summary>
	[System.ComponentModel.Description("A certificate to be used during SSH negotiation.")]
	[System.ComponentModel.Category("SSHDaemon")]
	public Certificate SSHCert {
	    get {
	    	try {
	    		// The engine holds its own certificate type; a null from it stays null rather than
	    		// becoming an empty Certificate.
	    		nsoftware.core.iph200fd mpSSHCert = obj.f();
	    		return (mpSSHCert != null) ? new Certificate(mpSSHCert) : null;
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		// Unwrap hands the engine its native certificate; assigning null passes null
	    		// through.
	    		obj.a((value != null) ? value.Unwrap() : null);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	
	/// <summary>
	/// Follows the ComponentModel ShouldSerialize naming pattern, which the designer uses to save
	/// SSHCert only when a certificate is set.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	private bool ShouldSerializeSSHCert() {
		// Goes through the public getter, so an engine failure here surfaces as
		// BribeNexSSHSshdaemonException.
		return(SSHCert != null);
	}

	/// <summary>A comma-separated list containing all allowable compression algorithms.</summary>
	[System.ComponentModel.DefaultValue("none,zlib")]
	[System.ComponentModel.Category("SSHDaemon")]
	[System.ComponentModel.Description("A comma-separated list containing all allowable compression algorithms.")]
	public string SSHCompressionAlgorithms {
	    get {
	    	try {
	    		// Starts as "none,zlib", applied in the constructor.
	    		return obj.l();
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		obj.h(value);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>A comma-separated list containing all allowable encryption algorithms.</summary>
	[System.ComponentModel.Description("A comma-separated list containing all allowable encryption algorithms.")]
	[System.ComponentModel.DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
	[System.ComponentModel.Category("SSHDaemon")]
	public string SSHEncryptionAlgorithms {
	    get {
	    	try {
	    		// Starts as the full cipher list applied in the constructor; the setter forwards
	    		// to i.
	    		return obj.m();
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
	    set {
	    	try {
	    		obj.i(value);
	    	}
	    	catch(nsoftware.core.iph200kq e) {
	    		throw new BribeNexSSHSshdaemonException(e);
	    	}
	    }
    }
	/// <summary>Closes the channel specified by ChannelId.</summary>
	public void CloseChannel(string channelId) {
		// Every public method opens with this guard: the first call without an earlier check runs
		// DoLicenseCheck, and later calls skip it because rtk_pass stays true.
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// The channel to close is identified by channel id alone; no connection id is needed.
			obj.n(channelId);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Closes the channel specified by ChannelId.</summary>
	public System.Threading.Tasks.Task CloseChannelAsync(string channelId) {

		// The licence check runs on the caller's thread before the task starts, so any exception
		// it lets through is thrown directly, not through the task.
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		// For example, calling DisconnectAsync while CloseChannelAsync is still running throws
		// "The previous call to 'CloseChannelAsync' has not yet completed." before any task
		// starts.
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		// Claimed on the caller's thread before Task.Run, so a second call made straight after
		// this one already sees the pending name.
		asyncMethodName = "CloseChannelAsync";

		// The operation runs on a thread-pool thread; the Completed event is raised on that thread
		// too.
		return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.iph200kq ex = null;
			
			try {
			obj.n(channelId);
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				// Cleared before the Completed event is raised, so a Completed handler can start
				// another async call without being refused.
				asyncMethodName = "";
				if (CloseChannelCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					// On success the args keep their defaults, so subscribers tell failure apart
					// by the filled error fields. An exception other than iph200kq skips the catch
					// but still runs this finally, so the event also fires with ex still null.
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					CloseChannelCompleted(this, e);
				}
			}
			// Rethrown after the event, so the Completed handlers run first and the returned task
			// then faults with the wrapped exception.
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
		}
);
		}

	/// <summary>
	/// Three exact, case-sensitive keys are answered locally before the licence check and without
	/// touching the engine; any other string, including "nodeid", goes to the engine after the
	/// check.
	/// </summary>
	public string Config(string configurationString) {
        //special cases
        if (configurationString == "NodeID") {
            // Answered by a separate core helper, not by this component's engine.
            return nsoftware.core.iph200ev.a();
        }
        if (configurationString == "BuildInfo") {
        	// A fixed build string, separate from the About text.
        	return "20.0.7928";
        }
        if (configurationString == "LicenseInfo") {
        	// Uses the four-argument overload of the licensing routine with the stored key; a null
        	// rtk is passed through as null.
        	return nsoftware.core.iph200b.a(73, typeof(Sshdaemon), rtk, "");
        }

		if (!rtk_pass) {
		   DoLicenseCheck();
		   rtk_pass = true;
		}
		try {
			// Engine errors for unknown or rejected settings arrive as iph200kq and are rethrown
			// like everywhere else.
			return obj.a2(configurationString);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Initiates disconnect for the specified peer and closes the connection.</summary>
	public void Disconnect(string connectionId) {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		// The engine is called through its iph200f6 interface, with the id passed as object.
		try {
			((nsoftware.core.iph200f6)obj).a((object)connectionId);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Initiates disconnect for the specified peer and closes the connection.</summary>
	public System.Threading.Tasks.Task DisconnectAsync(string connectionId) {

		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "DisconnectAsync";

		return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.iph200kq ex = null;
			
			try {
			((nsoftware.core.iph200f6)obj).a((object)connectionId);
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				asyncMethodName = "";
				if (DisconnectCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					DisconnectCompleted(this, e);
				}
			}
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
		}
);
		}

	/// <summary>Processes events from the internal message queue.</summary>
	public void DoEvents() {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// Runs the engine's queued events on the calling thread, so Fire methods can execute
			// inside this call.
			obj.jl();
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Starts the key exchange process for the specified connection.</summary>
	public void ExchangeKeys(string connectionId) {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// Key exchange is started for one connection, chosen by its id.
			obj.o(connectionId);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Starts the key exchange process for the specified connection.</summary>
	public System.Threading.Tasks.Task ExchangeKeysAsync(string connectionId) {

		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "ExchangeKeysAsync";

		return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.iph200kq ex = null;
			
			try {
			obj.o(connectionId);
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				asyncMethodName = "";
				if (ExchangeKeysCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					ExchangeKeysCompleted(this, e);
				}
			}
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
		}
);
		}

	/// <summary>Returns the request field specified in the byte array.</summary>
	public string GetSSHParam(byte[] payload, string field) {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// This overload of b takes a byte array and a field name and returns the field as a
			// string.
			return obj.b(payload, field);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Returns the request field specified in the byte array.</summary>
	public System.Threading.Tasks.Task<string> GetSSHParamAsync(byte[] payload, string field) {

		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "GetSSHParamAsync";

		return System.Threading.Tasks.Task<string>.Run(() => {
			nsoftware.core.iph200kq ex = null;
string returnValue = null;
			
			try {
			// Returning inside the try still runs the finally first, so GetSSHParamCompleted fires
			// before the task's result becomes visible to awaiters.
			return returnValue = obj.b(payload, field);
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				asyncMethodName = "";
				if (GetSSHParamCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					GetSSHParamCompleted(this, e);
				}
			}
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
			return returnValue;
		}
);
		}

	/// <summary>Returns the request field specified in the byte array.</summary>
	public byte[] GetSSHParamBytes(byte[] payload, string field) {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// Byte-array form of GetSSHParam; this overload of a returns the field as raw bytes.
			return obj.a(payload, field);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Returns the request field specified in the byte array.</summary>
	public System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>> GetSSHParamBytesAsync(byte[] payload, string field) {

		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "GetSSHParamBytesAsync";

		// The engine's byte[] is returned as IList<byte>, which every .NET array implements.
		return System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>>.Run(() => {
			nsoftware.core.iph200kq ex = null;
System.Collections.Generic.IList<byte> returnValue = null;
			
			try {
			// As in GetSSHParamAsync, the finally block with its Completed event runs before the
			// task result is set.
			return returnValue = obj.a(payload, field);
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				asyncMethodName = "";
				if (GetSSHParamBytesCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					GetSSHParamBytesCompleted(this, e);
				}
			}
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
			return returnValue;
		}
);
		}

	/// <summary>Opens a new channel of the specified type.</summary>
	public string OpenChannel(string connectionId, string channelType) {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// The returned string is the engine's id for the new channel, usable with
			// SendChannelData and CloseChannel.
			return obj.b(connectionId, channelType);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Opens a new channel of the specified type.</summary>
	public System.Threading.Tasks.Task<string> OpenChannelAsync(string connectionId, string channelType) {

		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "OpenChannelAsync";

		return System.Threading.Tasks.Task<string>.Run(() => {
			nsoftware.core.iph200kq ex = null;
string returnValue = null;
			
			try {
			// On success the new channel id becomes the task result after OpenChannelCompleted has
			// fired.
			return returnValue = obj.b(connectionId, channelType);
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				asyncMethodName = "";
				if (OpenChannelCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					OpenChannelCompleted(this, e);
				}
			}
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
			return returnValue;
		}
);
		}

	/// <summary>Terminates any open SSH connections and closes listening sockets.</summary>
	public void Reset() {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// Reset has no Async counterpart, so it neither checks nor changes asyncMethodName.
			obj.h5();
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Sends data over the channel specified in the channelId parameter.</summary>
	public void SendChannelData(string channelId, byte[] data) {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// This a overload takes a channel id and the data bytes.
			obj.a(channelId, data);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Sends data over the channel specified in the channelId parameter.</summary>
	public System.Threading.Tasks.Task SendChannelDataAsync(string channelId, byte[] data) {

		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "SendChannelDataAsync";

		return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.iph200kq ex = null;
			
			try {
			obj.a(channelId, data);
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				asyncMethodName = "";
				if (SendChannelDataCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					SendChannelDataCompleted(this, e);
				}
			}
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
		}
);
		}

	/// <summary>Sends a raw SSH packet on the provided channel.</summary>
	public void SendSSHPacket(string channelId, int packetType, byte[] payload) {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// The int packet type and the payload are passed to the engine unchanged.
			obj.a(channelId, packetType, payload);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Sends a raw SSH packet on the provided channel.</summary>
	public System.Threading.Tasks.Task SendSSHPacketAsync(string channelId, int packetType, byte[] payload) {

		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "SendSSHPacketAsync";

		return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.iph200kq ex = null;
			
			try {
			obj.a(channelId, packetType, payload);
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				asyncMethodName = "";
				if (SendSSHPacketCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					SendSSHPacketCompleted(this, e);
				}
			}
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
		}
);
		}

	/// <summary>Sets and returns the modified request field specified in the byte array.</summary>
	public byte[] SetSSHParam(byte[] payload, string fieldType, string fieldValue) {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// Returns the engine's resulting payload; callers should use this return value instead
			// of assuming the input array was changed.
			return obj.a(payload, fieldType, fieldValue);
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Sets and returns the modified request field specified in the byte array.</summary>
	public System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>> SetSSHParamAsync(byte[] payload, string fieldType, string fieldValue) {

		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "SetSSHParamAsync";

		return System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>>.Run(() => {
			nsoftware.core.iph200kq ex = null;
System.Collections.Generic.IList<byte> returnValue = null;
			
			try {
			// The modified payload becomes the task result, typed as IList<byte> like
			// GetSSHParamBytesAsync.
			return returnValue = obj.a(payload, fieldType, fieldValue);
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				asyncMethodName = "";
				if (SetSSHParamCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					SetSSHParamCompleted(this, e);
				}
			}
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
			return returnValue;
		}
);
		}

	/// <summary>Sends a disconnect packet to all connected peers and resets the component.</summary>
	public void Shutdown() {
		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		try {
			// Shutdown is forwarded to the engine's aa member; its Async form shares the same
			// single-pending-call guard.
			obj.aa();
		}
		catch(nsoftware.core.iph200kq e) {
			throw new BribeNexSSHSshdaemonException(e);
		}
	}

	/// <summary>Sends a disconnect packet to all connected peers and resets the component.</summary>
	public System.Threading.Tasks.Task ShutdownAsync() {

		if (!rtk_pass) {
			DoLicenseCheck();
			rtk_pass = true;
		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "ShutdownAsync";

		return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.iph200kq ex = null;
			
			try {
			// A Shutdown running in the background still holds asyncMethodName, so every other
			// Async method is refused until it finishes.
			obj.aa();
			}
			catch(nsoftware.core.iph200kq iph200kqe) {
				ex = iph200kqe;
			}
			finally {
				asyncMethodName = "";
				if (ShutdownCompleted != null) {
					SshdaemonAsyncCompletedEventArgs e = new SshdaemonAsyncCompletedEventArgs();
					if (ex != null) {
						e._ErrorCode = ex.a();
						e._Description = ex.b();
					}
					ShutdownCompleted(this, e);
				}
			}
			if (ex != null) throw new BribeNexSSHSshdaemonException(ex);
		}
);
		}
#endregion
}
}
