using System;
using System.ComponentModel;
using System.Reflection;
#pragma warning disable IDE1006

using nsoftware.async;
using nsoftware.ZenleRix;
using nsoftware.ZenleRix.Toolkit;
using nsoftware.core;
namespace nsoftware.ZenleRix {
/// <summary>
///   The Oauth component provides a client that can exchange authorization codes for access tokens returned from an OAuth server.
/// </summary>
public class Oauth : System.ComponentModel.Component, nsoftware.core.IOauthEvents, nsoftware.core.ISSLEvents {

    private nsoftware.core.ics200l6 obj;
    private object syncObj;
	private string rtk;
	private bool rtk_pass;
	private object uiContext;
    #region Platform
    private static bool IsAndroid = false;
    private static Assembly UIAssembly;
    #endregion

	static Oauth() {
	}

	/// <summary>Creates an instance of the Oauth component.</summary>
	public Oauth() : this("") {
	}

	/// <summary>Creates an instance of the Oauth component.</summary>
	public Oauth(object context) : this("") { uiContext = context; }

	/// <summary>Creates an instance of the Oauth component.</summary>
	public Oauth(string rtk) {
		// Defaults are pushed into the core one by one: empty strings, zeros and false, with a
		// Timeout of 60. A core exception here is swallowed, so the instance is still built and
		// the later properties read whatever the core holds.
		try
		{
		syncObj = new object();
		obj = new nsoftware.core.ics200l6(this, syncObj);
			obj.h("");
			obj.j("");
			obj.k("");
			obj.c(0);
			obj.l("");
			obj.r(0);
			obj.d(0);
			obj.m("");
			obj.n("");
			obj.o("");
			obj.p("");
			obj.cx(60);
			obj.e(0);
			obj.b(false);
		} catch (core.ics200ee) {	}
			// A non-empty key passed to the constructor is checked right away. An empty or null
			// key defers the check to the first method call, through the rtk_pass guard.
			if (rtk != null && rtk.Length > 0) {
				this.rtk = rtk; 
				DoLicenseCheck();
				rtk_pass = true; 
			}
	}

	#region Destructors
	private string asyncMethodName = "";
	/// <summary>
	/// Disposing releases the core object. Base disposal runs in finally, so it happens even if the
	/// core throws. A second Dispose calls the core's Dispose again.
	/// </summary>
	private void MyDispose() { 
		obj.Dispose();	
	}
	protected override void Dispose(bool disposing) {
		try { MyDispose();  } finally { base.Dispose(disposing); }
	}
	#endregion

	#region Internal
	/// <summary>
	/// If the check fails, the message is passed to ShowTrialDialog, which does nothing here.
	/// rtk_pass is still set, so the check runs only once per instance.
	/// </summary>
	private void DoLicenseCheck() {
		try {
			nsoftware.core.ics200b.a(75, typeof(Oauth), rtk);
		}
		catch (nsoftware.core.ics200a ex) {
			string dialogTitle = "ZenleRix 2020 (Oauth)";
			string dialogError = ex.Message;
			ShowTrialDialog(dialogError, dialogTitle);
			rtk_pass = true;
		}
	}

	private void ShowTrialDialog(string error, string title) {
	}

	#endregion

	/// <summary>
	/// Runtime license key (derived automatically from the development license).
	/// </summary>
	[Category("OAuth")]
	[Description("Runtime license key (derived automatically from the development license).")]
	[DefaultValue("")]
	public string RuntimeLicense {
		get { 
			// A key that is already set is returned as is. Otherwise one is derived once and
			// cached in rtk. A failed lookup is swallowed and yields an empty string, never null.
			if (rtk != null && rtk.Length > 0) {
				return rtk;
			}
			try { int _devtype = 0; rtk = nsoftware.core.ics200b.a(75, typeof(Oauth), ref _devtype);
			} catch (System.Exception) { 
			}

			if (rtk != null) { return rtk; }
			return "";
		}
		// A null or empty value leaves the current key in place. The value "-" clears it, so the
		// next get derives a key again.
		set {
			if (value != null) {
				if (value.Length > 0) {
					rtk = value; 
				}
			}
			// The previous branch has already stored "-" at this point. This line then overwrites
			// it with null.
			if (value == "-") {
				rtk = null; 
			}
		}
	}

	/// <summary>
	/// Information about the component. Click to visit the product web page.
	/// </summary>
	[DefaultValue("ZenleRix 2020 - www.vendor.example")]
	[Description("Information about the component. Click to visit the product web page.")]
	public string About {
		get {
            // The setter is empty, so assignments to About are ignored. The property exists only
            // for designer display.
            return "ZenleRix 2020 [Build 7803]";
		}
		set { }
	}

	/// <summary>Fired immediately after a connection completes (or fails).</summary>
	[Description("Fired immediately after a connection completes (or fails).")]
	public event Oauth.OnConnectedHandler OnConnected;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireConnected(int statusCode, string description) {
		if (OnConnected == null) return;

		OauthConnectedEventArgs e = new OauthConnectedEventArgs();
		// Charset is copied from the core so that string and byte views of event data are decoded
		// the same way as TransferredData.
		e.Charset = obj.gl();
		e._StatusCode = statusCode;
		e._Description = description;
		// An exception from user code is not allowed to unwind into the core. It is wrapped with
		// code -1, reported through OnError, and then handed to the core object. The same pattern
		// is used in every Fire method below.
		try { OnConnected(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fired to indicate changes in connection state.</summary>
	[Description("Fired to indicate changes in connection state.")]
	public event Oauth.OnConnectionStatusHandler OnConnectionStatus;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
		if (OnConnectionStatus == null) return;

		OauthConnectionStatusEventArgs e = new OauthConnectionStatusEventArgs();
		e.Charset = obj.gl();
		e._ConnectionEvent = connectionEvent;
		e._StatusCode = statusCode;
		e._Description = description;
		try { OnConnectionStatus(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the ConnectionStatus event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fired when a connection is closed.</summary>
	[Description("Fired when a connection is closed.")]
	public event Oauth.OnDisconnectedHandler OnDisconnected;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireDisconnected(int statusCode, string description) {
		if (OnDisconnected == null) return;

		OauthDisconnectedEventArgs e = new OauthDisconnectedEventArgs();
		e.Charset = obj.gl();
		e._StatusCode = statusCode;
		e._Description = description;
		try { OnDisconnected(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fired when a document finishes transferring.</summary>
	[Description("Fired when a document finishes transferring.")]
	public event Oauth.OnEndTransferHandler OnEndTransfer;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireEndTransfer(int direction) {
		if (OnEndTransfer == null) return;

		OauthEndTransferEventArgs e = new OauthEndTransferEventArgs();
		e.Charset = obj.gl();
		e._Direction = direction;
		try { OnEndTransfer(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Information about errors during data delivery.</summary>
	[Description("Information about errors during data delivery.")]
	public event Oauth.OnErrorHandler OnError;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireError(int errorCode, string description) {
		if (OnError == null) return;

		OauthErrorEventArgs e = new OauthErrorEventArgs();
		e.Charset = obj.gl();
		e._ErrorCode = errorCode;
		e._Description = description;
		try { OnError(this, e); }
		catch (Exception ex) {
			// The Error event itself does not call ReportEventError. Doing so would raise OnError
			// again from inside a failing OnError handler and could loop.
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fired every time a header line comes in.</summary>
	[Description("Fired every time a header line comes in.")]
	public event Oauth.OnHeaderHandler OnHeader;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireHeader(string field, string value) {
		if (OnHeader == null) return;

		OauthHeaderEventArgs e = new OauthHeaderEventArgs();
		e.Charset = obj.gl();
		e._Field = field;
		e._Value = value;
		try { OnHeader(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fires before launching a browser with the authorization URL.</summary>
	[Description("Fires before launching a browser with the authorization URL.")]
	public event Oauth.OnLaunchBrowserHandler OnLaunchBrowser;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireLaunchBrowser(string[] URL, string[] command) {
		if (OnLaunchBrowser == null) return;

		OauthLaunchBrowserEventArgs e = new OauthLaunchBrowserEventArgs();
		e.Charset = obj.gl();
		// Only element 0 of each array is read and written back. The arrays act as by-reference
		// slots, so a handler can replace the URL or command that the core then uses. Both arrays
		// must have at least one element.
		e._URL = URL[0];
		e._Command = command[0];
		try { OnLaunchBrowser(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the LaunchBrowser event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
		// The values are copied back even when the handler threw. Any edit the handler made before
		// the exception still takes effect.
		URL[0] = e._URL;
		command[0] = e._Command;
	}

	/// <summary>Fires once for each log message.</summary>
	[Description("Fires once for each log message.")]
	public event Oauth.OnLogHandler OnLog;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireLog(int logLevel, string message, string logType) {
		if (OnLog == null) return;

		OauthLogEventArgs e = new OauthLogEventArgs();
		e.Charset = obj.gl();
		e._LogLevel = logLevel;
		e._Message = message;
		e._LogType = logType;
		try { OnLog(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fired when a redirection is received from the server.</summary>
	[Description("Fired when a redirection is received from the server.")]
	public event Oauth.OnRedirectHandler OnRedirect;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireRedirect(string location, bool[] accept) {
		if (OnRedirect == null) return;

		OauthRedirectEventArgs e = new OauthRedirectEventArgs();
		e.Charset = obj.gl();
		e._Location = location;
		// The accept flag travels in and out through element 0. A handler that leaves Accept
		// unchanged keeps the core's original decision.
		e._Accept = accept[0];
		try { OnRedirect(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the Redirect event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
		// This write-back is what lets a handler veto or allow the redirect.
		accept[0] = e._Accept;
	}

	/// <summary>Fires when the user is redirected to the embedded web server.</summary>
	[Description("Fires when the user is redirected to the embedded web server.")]
	public event Oauth.OnReturnURLHandler OnReturnURL;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireReturnURL(string URLPath, string queryString, string[] responseHeaders, string[] responseBody) {
		if (OnReturnURL == null) return;

		OauthReturnURLEventArgs e = new OauthReturnURLEventArgs();
		e.Charset = obj.gl();
		e._URLPath = URLPath;
		e._QueryString = queryString;
		// A ReturnURL handler can rewrite the headers and body that the embedded web server sends
		// back to the browser. Element 0 of each array carries the value in both directions.
		e._ResponseHeaders = responseHeaders[0];
		e._ResponseBody = responseBody[0];
		try { OnReturnURL(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the ReturnURL event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
		// These are copied back unconditionally, so leaving them untouched keeps the response the
		// core prepared.
		responseHeaders[0] = e._ResponseHeaders;
		responseBody[0] = e._ResponseBody;
	}

	/// <summary>Fired for every cookie set by the server.</summary>
	[Description("Fired for every cookie set by the server.")]
	public event Oauth.OnSetCookieHandler OnSetCookie;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
		if (OnSetCookie == null) return;

		OauthSetCookieEventArgs e = new OauthSetCookieEventArgs();
		e.Charset = obj.gl();
		e._Name = name;
		e._Value = value;
		e._Expires = expires;
		e._Domain = domain;
		e._Path = path;
		e._Secure = secure;
		try { OnSetCookie(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the SetCookie event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fired after the server presents its certificate to the client.</summary>
	[Description("Fired after the server presents its certificate to the client.")]
	public event Oauth.OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
		if (OnSSLServerAuthentication == null) return;

		OauthSSLServerAuthenticationEventArgs e = new OauthSSLServerAuthenticationEventArgs();
		e.Charset = obj.gl();
		e._CertEncodedB = certEncoded;
		e._CertSubject = certSubject;
		e._CertIssuer = certIssuer;
		e._Status = status;
		// The handler's Accept value decides whether the server certificate is taken. The core's
		// own verdict is passed in, so leaving Accept unchanged keeps the default outcome.
		e._Accept = accept[0];
		try { OnSSLServerAuthentication(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
		// This write-back is how a handler can accept a certificate that the core rejected, or
		// reject one it accepted.
		accept[0] = e._Accept;
	}

	/// <summary>Shows the progress of the secure connection.</summary>
	[Description("Shows the progress of the secure connection.")]
	public event Oauth.OnSSLStatusHandler OnSSLStatus;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLStatus(string message) {
		if (OnSSLStatus == null) return;

		OauthSSLStatusEventArgs e = new OauthSSLStatusEventArgs();
		e.Charset = obj.gl();
		e._Message = message;
		try { OnSSLStatus(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fired when a document starts transferring (after the headers).</summary>
	[Description("Fired when a document starts transferring (after the headers).")]
	public event Oauth.OnStartTransferHandler OnStartTransfer;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireStartTransfer(int direction) {
		if (OnStartTransfer == null) return;

		OauthStartTransferEventArgs e = new OauthStartTransferEventArgs();
		e.Charset = obj.gl();
		e._Direction = direction;
		try { OnStartTransfer(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fired when the HTTP status line is received from the server.</summary>
	[Description("Fired when the HTTP status line is received from the server.")]
	public event Oauth.OnStatusHandler OnStatus;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireStatus(string HTTPVersion, int statusCode, string description) {
		if (OnStatus == null) return;

		OauthStatusEventArgs e = new OauthStatusEventArgs();
		e.Charset = obj.gl();
		e._HTTPVersion = HTTPVersion;
		e._StatusCode = statusCode;
		e._Description = description;
		try { OnStatus(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}

	/// <summary>Fired while a document transfers (delivers document).</summary>
	[Description("Fired while a document transfers (delivers document).")]
	public event Oauth.OnTransferHandler OnTransfer;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
		if (OnTransfer == null) return;

		OauthTransferEventArgs e = new OauthTransferEventArgs();
		e.Charset = obj.gl();
		e._Direction = direction;
		e._BytesTransferred = bytesTransferred;
		e._PercentDone = percentDone;
		e._TextB = text;
		try { OnTransfer(this, e); }
		catch (Exception ex) {
			core.ics200ee _ice = new core.ics200ee(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
			ReportEventError(_ice);
			((core.ics200d9)this.obj).b(_ice);
		}
	}
	#region Internal

	/// <summary>
	/// This raises OnError directly, without its own try/catch. An exception thrown by the Error
	/// handler here propagates out of the Fire method that called it. Unlike the events built in
	/// the Fire methods, these args have no Charset set.
	/// </summary>
	private void ReportEventError(nsoftware.core.ics200ee ce) {
		if (OnError == null)
			return;
		OauthErrorEventArgs e = new OauthErrorEventArgs();
		e._ErrorCode = ce.a();
		e._Description = ce.b();
		OnError(this,e);
	}
	#endregion

	#region Component Interface

	public event OnAddParamCompletedHandler AddParamCompleted;
	public event OnGetAuthorizationCompletedHandler GetAuthorizationCompleted;
	public event OnGetAuthorizationURLCompletedHandler GetAuthorizationURLCompleted;
	public event OnStartWebServerCompletedHandler StartWebServerCompleted;
	public event OnStopWebServerCompletedHandler StopWebServerCompleted;
	#endregion

	/// <summary>
	/// Gets or sets an object that can be used to synchronize access to this component.
	/// </summary>
	[Description("Gets or sets an object that can be used to synchronize access to this component.")]
	public object SyncRoot {
		// SyncRoot is stored in the core, which received syncObj at construction. Replacing it
		// changes the object the core locks on.
		get { return obj.gi(); }
		set { obj.cg(value); }
	}

	#region Config Properties

	/// <summary>
	/// The access token returned by the authorization server.
	/// </summary>
	[Description("The access token returned by the authorization server.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string AccessToken {
		get { 
			try {
				return obj.af();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.h(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The authorization code that is exchanged for an access token.
	/// </summary>
	[Description("The authorization code that is exchanged for an access token.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string AuthorizationCode {
		get { 
			try {
				return obj.ag();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.i(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The scope request or response parameter used during authorization.
	/// </summary>
	[Description("The scope request or response parameter used during authorization.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string AuthorizationScope {
		get { 
			try {
				return obj.ah();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.j(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The id of the client assigned when registering the application.
	/// </summary>
	[Description("The id of the client assigned when registering the application.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string ClientId {
		get { 
			try {
				return obj.ai();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.k(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The type of client that is requesting authorization.
	/// </summary>
	[Description("The type of client that is requesting authorization.")]
  [Category("OAuth")]
  [DefaultValue(OauthClientProfiles.cfApplication)]
	public OauthClientProfiles ClientProfile {
		get { 
			try {
				// The core's integer is cast straight to the enum. An unknown value comes back as
				// an unnamed enum value and does not throw.
				return (OauthClientProfiles) obj.aj();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				// The enum is passed as its integer value. Values outside the defined members are
				// not filtered here.
				obj.c((int)value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The secret value for the client assigned when registering the application.
	/// </summary>
	[Description("The secret value for the client assigned when registering the application.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string ClientSecret {
		get { 
			try {
				return obj.ak();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.l(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// Shows whether the component is connected.
	/// </summary>
	[Description("Shows whether the component is connected.")]
  [Category("OAuth")]
  [DefaultValue(false)]
	public bool Connected {
		get { 
			try {
				return obj.fh();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		// Setting Connected is forwarded to the core. Whether false closes an open connection is
		// decided there.
		set {
			try {
				obj.an(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// Collection of cookies.
	/// </summary>
	[Description("Collection of cookies.")]
  [Category("OAuth")]
	public HTTPCookieList Cookies {
		get {
			try {
				// A new list wrapper is built on every get. Changes go straight to the core's
				// collection, so holding the wrapper is not required.
				return new HTTPCookieList(obj.d1(), false); 
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}

	}

	/// <summary>
	/// A set of properties related to firewall access.
	/// </summary>
	[Description("A set of properties related to firewall access.")]
  [Category("OAuth")]
	public Firewall Firewall {
		get {
			try {
				// A null from the core maps to a null Firewall, and a null assignment is passed
				// through as null. The same holds for Proxy and the certificate properties.
				nsoftware.core.ics200em retval = this.obj.fb();
				return retval == null ? null : new nsoftware.ZenleRix.Firewall(retval);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				((nsoftware.core.ics200ep) this.obj).a(value == null ? null : value.Unwrap());
			} catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}
	#pragma warning disable 1591
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeFirewall() { return ((Object) this.Firewall != null); }
	#pragma warning restore 1591

	/// <summary>
	/// Determines what happens when the server issues a redirect.
	/// </summary>
	[Description("Determines what happens when the server issues a redirect.")]
  [Category("OAuth")]
  [DefaultValue(OauthFollowRedirects.frNever)]
	public OauthFollowRedirects FollowRedirects {
		get { 
			try {
				return (OauthFollowRedirects) obj.d0();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.r((int)value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The OAuth grant type used to acquire an OAuth access token.
	/// </summary>
	[Description("The OAuth grant type used to acquire an OAuth access token.")]
  [Category("OAuth")]
  [DefaultValue(OauthGrantTypes.ogtAuthorizationCode)]
	public OauthGrantTypes GrantType {
		get { 
			try {
				return (OauthGrantTypes) obj.al();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.d((int)value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The current status of the component.
	/// </summary>
	[Description("The current status of the component.")]
  [Category("OAuth")]
  [DefaultValue(true)]
	public bool Idle {
		get { 
			try {
				return obj.de();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
	/// </summary>
	[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string LocalHost {
		get { 
			try {
				return obj.g8();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.g6(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// Other headers as determined by the user (optional).
	/// </summary>
	[Description("Other headers as determined by the user (optional).")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string OtherHeaders {
		get { 
			try {
				return obj.dw();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.bd(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The parameters to be included in the request to the authorization server, or received in the response.
	/// </summary>
	[Description("The parameters to be included in the request to the authorization server, or received in the response.")]
  [Category("OAuth")]
	public OAuthParamList Params {
		get {
			try {
				// As with Cookies, each get wraps the core's live parameter list and does not copy
				// it.
				return new OAuthParamList(obj.am(), false); 
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}

	}

	/// <summary>
	/// A set of properties related to proxy access.
	/// </summary>
	[Description("A set of properties related to proxy access.")]
  [Category("OAuth")]
	public Proxy Proxy {
		get {
			try {
				nsoftware.core.ics200ey retval = this.obj.dh();
				return retval == null ? null : new nsoftware.ZenleRix.Proxy(retval);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				this.obj.a(value == null ? null : value.Unwrap());
			} catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}
	#pragma warning disable 1591
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeProxy() { return ((Object) this.Proxy != null); }
	#pragma warning restore 1591

	/// <summary>
	/// Specifies the refresh token received from or sent to the authorization server.
	/// </summary>
	[Description("Specifies the refresh token received from or sent to the authorization server.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string RefreshToken {
		get { 
			try {
				return obj.an();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.m(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The URL where the user (browser) returns after authenticating.
	/// </summary>
	[Description("The URL where the user (browser) returns after authenticating.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string ReturnURL {
		get { 
			try {
				return obj.ao();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.n(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The URL of the authorization server.
	/// </summary>
	[Description("The URL of the authorization server.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string ServerAuthURL {
		get { 
			try {
				return obj.ap();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.o(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The URL used to obtain the access token.
	/// </summary>
	[Description("The URL used to obtain the access token.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string ServerTokenURL {
		get { 
			try {
				return obj.aq();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.p(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
	/// </summary>
	[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
  [Category("OAuth")]
	public Certificate SSLAcceptServerCert {
		get {
			try {
				nsoftware.core.ics200fl retval = this.obj.e6();
				return retval == null ? null : new nsoftware.ZenleRix.Certificate(retval);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				((nsoftware.core.ics200ep) this.obj).b(value == null ? null : value.Unwrap());
			} catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}
	#pragma warning disable 1591
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLAcceptServerCert() { return ((Object) this.SSLAcceptServerCert != null); }
	#pragma warning restore 1591

	/// <summary>
	/// The certificate to be used during SSL negotiation.
	/// </summary>
	[Description("The certificate to be used during SSL negotiation.")]
  [Category("OAuth")]
	public Certificate SSLCert {
		get {
			try {
				nsoftware.core.ics200fl retval = obj.cl();
				return retval == null ? null : new nsoftware.ZenleRix.Certificate(retval);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.cm(value == null ? null : value.Unwrap());
			} catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}
	#pragma warning disable 1591
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLCert() { return ((Object) this.SSLCert != null); }
	#pragma warning restore 1591

	/// <summary>
	/// The server certificate for the last established connection.
	/// </summary>
	[Description("The server certificate for the last established connection.")]
  [Category("OAuth")]
	public Certificate SSLServerCert {
		get {
			try {
				nsoftware.core.ics200fl retval = this.obj.e9();
				return retval == null ? null : new nsoftware.ZenleRix.Certificate(retval);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}
	#pragma warning disable 1591
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLServerCert() { return false; }
	#pragma warning restore 1591

	/// <summary>
	/// A timeout for the component.
	/// </summary>
	[Description("A timeout for the component.")]
  [Category("OAuth")]
  [DefaultValue(60)]
	public int Timeout {
		get { 
			try {
				return obj.f5();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				// The constructor sets the default of 60, which matches the DefaultValue
				// attribute. The DefaultValue attributes only drive designer serialization and do
				// not set values themselves.
				obj.cx(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The contents of the last response from the server.
	/// </summary>
	[Description("The contents of the last response from the server.")]
  [Category("OAuth")]
	public byte[] TransferredDataB {
		get { 
			try {
				return obj.d3();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The contents of the last response from the server.
	/// </summary>
	[Description("The contents of the last response from the server.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string TransferredData {
		get { 
			try {
				// The raw bytes from TransferredDataB are decoded with the same Charset that
				// events use. Both views read the same buffer.
				return nsoftware.core.j2cs.ics200k.a(obj.d3(), obj.gl());
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The full set of headers as received from the server.
	/// </summary>
	[Description("The full set of headers as received from the server.")]
  [Category("OAuth")]
  [DefaultValue("")]
	public string TransferredHeaders {
		get { 
			try {
				return obj.d4();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The local port on which the embedded web server listens.
	/// </summary>
	[Description("The local port on which the embedded web server listens.")]
  [Category("OAuth")]
  [DefaultValue(0)]
	public int WebServerPort {
		get { 
			try {
				return obj.av();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				// The constructor sets this port to 0. What 0 means for the listener is decided
				// inside the core.
				obj.e(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	/// <summary>
	/// The certificate with private key to use when SSL is enabled.
	/// </summary>
	[Description("The certificate with private key to use when SSL is enabled.")]
  [Category("OAuth")]
	public Certificate WebServerSSLCert {
		get {
			try {
				nsoftware.core.ics200fl retval = this.obj.aw();
				return retval == null ? null : new nsoftware.ZenleRix.Certificate(retval);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				// This goes through the core's overload that takes the certificate type. The proxy
				// setter above uses the same method name with a different argument type.
				this.obj.a(value == null ? null : value.Unwrap());
			} catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}
	#pragma warning disable 1591
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeWebServerSSLCert() { return ((Object) this.WebServerSSLCert != null); }
	#pragma warning restore 1591

	/// <summary>
	/// Whether the web server requires SSL connections.
	/// </summary>
	[Description("Whether the web server requires SSL connections.")]
  [Category("OAuth")]
  [DefaultValue(false)]
	public bool WebServerSSLEnabled {
		get { 
			try {
				return obj.au();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
		set {
			try {
				obj.b(value);
			}
			catch(nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
		}
	}

	#endregion

	#region Method Interface

    #region AddCookie

  /// <summary>
	/// Adds a cookie to the Cookies collection.
	/// </summary>
	/// <param name="cookieName">The name of the cookie.</param>
	/// <param name="cookieValue">The cookie's value.</param>
	public void AddCookie(string cookieName, string cookieValue) {
		// Each public method runs the license check once, on first use, when the constructor did
		// not already run it. The same guard is repeated in every method below.
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			obj.w(cookieName, cookieValue);
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

    #endregion

    #region AddParam

	/// <summary>
	/// Appends a parameter, which is based on the parameter passed in.
	/// </summary>
	/// <param name="paramName">Raw Parameter Name.</param>
	/// <param name="paramValue">Raw Parameter Value.</param>
	public void AddParam(string paramName, string paramValue) {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			obj.d(paramName, paramValue);
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

	/// <summary>
	/// Appends a parameter, which is based on the parameter passed in.
	/// </summary>
	/// <param name="paramName">Raw Parameter Name.</param>
	/// <param name="paramValue">Raw Parameter Value.</param>
	public System.Threading.Tasks.Task AddParamAsync(string paramName, string paramValue) {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		// Only one asynchronous call may run at a time per instance. The name of the running
		// method is kept in asyncMethodName, and a second call throws InvalidOperationException
		// before any work is queued. The check and the assignment are not made atomic, so two
		// callers on different threads can both pass the check.
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "AddParamAsync";
		return System.Threading.Tasks.Task.Run(() => {
		nsoftware.core.ics200ee _lastError = null;
		try {
obj.d(paramName, paramValue);
}
catch (nsoftware.core.ics200ee _ex) {
	// With an AddParamCompleted handler the error is captured and reported through the ErrorCode
	// and Description on its event args; with none the Task faults. Errors that are not of this
	// core exception type always escape and fault the Task.
	_lastError = _ex;
	if (AddParamCompleted == null) throw new ZenleRixOauthException(_ex);
}
finally {
	// This field is cleared in finally, before the completion event is raised. A Completed handler
	// can therefore start the next asynchronous call without tripping the guard. This holds on
	// both the success path and the error path.
	asyncMethodName = "";
	if (AddParamCompleted != null) {
		OauthAsyncCompletedEventArgs _args = new OauthAsyncCompletedEventArgs();
		// When the call succeeds, the event args keep their defaults. Handlers should treat an
		// args object with no description set as success.
		if (_lastError != null) {
			_args._ErrorCode = _lastError.a();
			_args._Description = _lastError.b();
		}
		AddParamCompleted(this, _args);
	}
}
});
}

    #endregion

    #region Config

	/// <summary>
	/// Sets or retrieves a configuration setting.
	/// </summary>
	public string Config(string configurationString) {
		// These three keys are answered locally without reaching the core. They also skip the
		// license guard, so they work before any check has run.
		if (configurationString == "NodeID")
			return nsoftware.core.ics200ek.a();
		if (configurationString == "BuildInfo")
			return "20.0.7803";
		if (configurationString == "LicenseInfo")
			return nsoftware.core.ics200b.a(75, typeof(Oauth), rtk, "");
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			// Every other configuration string is passed to the core, which decides whether the
			// string is a getter or a setter.
			return obj.b0(configurationString);
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

    #endregion

    #region DoEvents

	/// <summary>
	/// Processes events from the internal message queue.
	/// </summary>
	public void DoEvents() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			obj.ga();
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

    #endregion

    #region GetAuthorization

	/// <summary>
	/// Retrieves an access token (and authorization code) from the authorization server (CodeExchange page).
	/// </summary>
	public string GetAuthorization() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			return obj.a1();
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

	/// <summary>
	/// Retrieves an access token (and authorization code) from the authorization server (CodeExchange page).
	/// </summary>
	public System.Threading.Tasks.Task<string> GetAuthorizationAsync() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "GetAuthorizationAsync";
		// The core call runs on a thread-pool thread. Completed events and any component events
		// raised during the call are also raised on that thread, not on the caller's context.
		return System.Threading.Tasks.Task.Run(() => {
		nsoftware.core.ics200ee _lastError = null;
		string retval = null;
		try {
retval = obj.a1();
}
catch (nsoftware.core.ics200ee _ex) {
	_lastError = _ex;
	if (GetAuthorizationCompleted == null) throw new ZenleRixOauthException(_ex);
}
finally {
	asyncMethodName = "";
	if (GetAuthorizationCompleted != null) {
		OauthAsyncCompletedEventArgs _args = new OauthAsyncCompletedEventArgs();
		if (_lastError != null) {
			_args._ErrorCode = _lastError.a();
			_args._Description = _lastError.b();
		}
		GetAuthorizationCompleted(this, _args);
	}
}
// On failure with no GetAuthorizationCompleted handler the task faults above; with a handler this
// value is still null and the error goes to that handler.
return retval;
});
}

    #endregion

    #region GetAuthorizationURL

	/// <summary>
	/// Gets the Authorization URL that is used to authorize a user and the application to obtain an access token.
	/// </summary>
	public string GetAuthorizationURL() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			return obj.a2();
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

	/// <summary>
	/// Gets the Authorization URL that is used to authorize a user and the application to obtain an access token.
	/// </summary>
	public System.Threading.Tasks.Task<string> GetAuthorizationURLAsync() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "GetAuthorizationURLAsync";
		return System.Threading.Tasks.Task.Run(() => {
		nsoftware.core.ics200ee _lastError = null;
		string retval = null;
		try {
retval = obj.a2();
}
catch (nsoftware.core.ics200ee _ex) {
	_lastError = _ex;
	if (GetAuthorizationURLCompleted == null) throw new ZenleRixOauthException(_ex);
}
finally {
	asyncMethodName = "";
	if (GetAuthorizationURLCompleted != null) {
		OauthAsyncCompletedEventArgs _args = new OauthAsyncCompletedEventArgs();
		if (_lastError != null) {
			_args._ErrorCode = _lastError.a();
			_args._Description = _lastError.b();
		}
		GetAuthorizationURLCompleted(this, _args);
	}
}
// On failure with no GetAuthorizationURLCompleted handler the task faults above; with a handler
// this value is still null and the error goes to that handler.
return retval;
});
}

    #endregion

    #region Interrupt

	/// <summary>
	/// Interrupt the current method.
	/// </summary>
	public void Interrupt() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			// Interrupt reaches the core directly. It is not tied to asyncMethodName, so the guard
			// stays set until the running task's finally block clears it.
			obj.cy();
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

    #endregion

    #region Reset

	/// <summary>
	/// Resets the state of the component.
	/// </summary>
	public void Reset() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			// Reset acts on the core's state only. It does not clear asyncMethodName or the cached
			// license key.
			obj.hq();
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

    #endregion

    #region StartWebServer

	/// <summary>
	/// Starts the web server for authorization.
	/// </summary>
	public void StartWebServer() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			// This call blocks until the core returns. Use StartWebServerAsync to keep the calling
			// thread free.
			obj.a3();
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

	/// <summary>
	/// Starts the web server for authorization.
	/// </summary>
	public System.Threading.Tasks.Task StartWebServerAsync() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "StartWebServerAsync";
		return System.Threading.Tasks.Task.Run(() => {
		nsoftware.core.ics200ee _lastError = null;
		try {
obj.a3();
}
catch (nsoftware.core.ics200ee _ex) {
	_lastError = _ex;
	if (StartWebServerCompleted == null) throw new ZenleRixOauthException(_ex);
}
finally {
	asyncMethodName = "";
	if (StartWebServerCompleted != null) {
		OauthAsyncCompletedEventArgs _args = new OauthAsyncCompletedEventArgs();
		if (_lastError != null) {
			_args._ErrorCode = _lastError.a();
			_args._Description = _lastError.b();
		}
		StartWebServerCompleted(this, _args);
	}
}
});
}

    #endregion

    #region StopWebServer

	/// <summary>
	/// Stop the local OAuth web server.
	/// </summary>
	public void StopWebServer() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		try {
			// The synchronous stop ignores the async guard, so it can be called while
			// StartWebServerAsync is still pending.
			obj.a4();
		} catch (nsoftware.core.ics200ee e) { throw new ZenleRixOauthException(e); }
	}

	/// <summary>
	/// Stop the local OAuth web server.
	/// </summary>
	public System.Threading.Tasks.Task StopWebServerAsync() {
		if (!rtk_pass) { 
			DoLicenseCheck();
			rtk_pass = true; 
 		}
		if (asyncMethodName.Length > 0) {
			throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
		}
		asyncMethodName = "StopWebServerAsync";
		return System.Threading.Tasks.Task.Run(() => {
		nsoftware.core.ics200ee _lastError = null;
		try {
obj.a4();
}
catch (nsoftware.core.ics200ee _ex) {
	_lastError = _ex;
	if (StopWebServerCompleted == null) throw new ZenleRixOauthException(_ex);
}
finally {
	asyncMethodName = "";
	if (StopWebServerCompleted != null) {
		OauthAsyncCompletedEventArgs _args = new OauthAsyncCompletedEventArgs();
		if (_lastError != null) {
			_args._ErrorCode = _lastError.a();
			_args._Description = _lastError.b();
		}
		StopWebServerCompleted(this, _args);
	}
}
});
}
    #endregion


    #region AddParamCompletedEventArgs

/// <summary>
/// Every Completed delegate shares OauthAsyncCompletedEventArgs. An empty error description means
/// success.
/// </summary>
public delegate void OnAddParamCompletedHandler(object sender, OauthAsyncCompletedEventArgs e);
    #endregion

    #region GetAuthorizationCompletedEventArgs

public delegate void OnGetAuthorizationCompletedHandler(object sender, OauthAsyncCompletedEventArgs e);
    #endregion

    #region GetAuthorizationURLCompletedEventArgs

public delegate void OnGetAuthorizationURLCompletedHandler(object sender, OauthAsyncCompletedEventArgs e);
    #endregion

    #region StartWebServerCompletedEventArgs

public delegate void OnStartWebServerCompletedHandler(object sender, OauthAsyncCompletedEventArgs e);
    #endregion

    #region StopWebServerCompletedEventArgs

public delegate void OnStopWebServerCompletedHandler(object sender, OauthAsyncCompletedEventArgs e);
    #endregion

    #region Event Handlers

public delegate void OnConnectedHandler(object sender, OauthConnectedEventArgs e);
public delegate void OnConnectionStatusHandler(object sender, OauthConnectionStatusEventArgs e);
public delegate void OnDisconnectedHandler(object sender, OauthDisconnectedEventArgs e);
public delegate void OnEndTransferHandler(object sender, OauthEndTransferEventArgs e);
public delegate void OnErrorHandler(object sender, OauthErrorEventArgs e);
public delegate void OnHeaderHandler(object sender, OauthHeaderEventArgs e);
public delegate void OnLaunchBrowserHandler(object sender, OauthLaunchBrowserEventArgs e);
public delegate void OnLogHandler(object sender, OauthLogEventArgs e);
public delegate void OnRedirectHandler(object sender, OauthRedirectEventArgs e);
public delegate void OnReturnURLHandler(object sender, OauthReturnURLEventArgs e);
public delegate void OnSSLServerAuthenticationHandler(object sender, OauthSSLServerAuthenticationEventArgs e);
public delegate void OnSSLStatusHandler(object sender, OauthSSLStatusEventArgs e);
public delegate void OnSetCookieHandler(object sender, OauthSetCookieEventArgs e);
public delegate void OnStartTransferHandler(object sender, OauthStartTransferEventArgs e);
public delegate void OnStatusHandler(object sender, OauthStatusEventArgs e);
public delegate void OnTransferHandler(object sender, OauthTransferEventArgs e);
    #endregion


	#endregion

}
}
