/*
 * Exposes an SSH port forwarder as a component by wrapping one SshTunnelCore instance held in obj,
 * which does all the work. The constructor applies defaults to the core, and each property
 * forwards its get or set to the core, turning CoreException into BribeNexSSHSshtunnelException.
 * The core receives this instance, which implements ISshtunnelEvents, so its Fire methods are the
 * callbacks that build event-args objects, raise the public events and copy handler answers back
 * through single-element arrays. Public methods call CheckLicense before reaching the core. Each
 * Async variant claims the single asyncMethodName slot, runs on Task.Run, and raises a matching
 * Completed event when it finishes.
 */
namespace nsoftware.BribeNexSSH {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Threading.Tasks;

  using nsoftware.core;
  using nsoftware.core.j2cs;

    /// <summary>
    ///   The Sshtunnel class implements an SSH port forwarder. 
    /// </summary>
  public class Sshtunnel : System.ComponentModel.Component, nsoftware.core.ISshtunnelEvents {
    /// <summary>
    /// The core engine every property, method and callback delegates to. It is created once in the
    /// string constructor and released by MyDispose, so nothing here checks it for null.
    /// </summary>
    private SshTunnelCore obj;
    /// <summary>
    /// Lock object created in the constructor and handed to the core with this instance. SyncRoot
    /// reads and replaces the core's sync object rather than this field.
    /// </summary>
    private Object syncObj;

    /// <summary>
    /// Runtime license key. It is set by the string constructor, by the RuntimeLicense setter, or
    /// lazily by the RuntimeLicense getter, and it is passed to DoLicenseCheck and to the
    /// LicenseInfo query in Config.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Once true, CheckLicense skips the license check. It is set after every DoLicenseCheck call,
    /// whether or not that check threw.
    /// </summary>
    private bool rtk_pass;
    /// <summary>
    /// Holds the context passed to the object constructor.
    /// </summary>
    private object uiContext;

    /// <summary>
    /// Name of the async method now running. An empty string means the slot is free.
    /// BeginAsyncOperation sets it, and the finally block of each async task clears it.
    /// </summary>
    private string asyncMethodName = "";

    /// <summary>
    ///   Creates an instance of the Sshtunnel class.
    /// 
    /// </summary>
    public Sshtunnel() : this("") { }

    /// <summary>
    ///   Creates an instance of the Sshtunnel class with the given context.
    /// 
    /// </summary>
    public Sshtunnel(object context) : this("") {
      // The chained call to the string constructor runs first with an empty key, so the core is
      // already built and no license check has run when the context is stored.
      uiContext = context;
    }

    /// <summary>
    ///   Creates an instance of the Sshtunnel class with the given license key.
    /// 
    /// </summary>
    public Sshtunnel(string rtk) {
      // Pushes starting values into the new core; most match the DefaultValue attributes on the
      // matching properties, so a fresh component reports those values.
      try {
        // The lock object must exist before the core is built, because it is passed to the core
        // constructor.
        syncObj = new Object();
        obj = new SshTunnelCore(this, syncObj);
        obj.SetDefaultEOL(new byte[0]);
        obj.SetDefaultSingleLineMode(false);
        obj.SetDefaultTimeout(0);
        obj.SetKeepAlive(false);
        obj.SetLinger(true);
        obj.SetLocalPort(0);
        // Set as the raw integer 2; the SSHAuthMode property casts the core's integer back to
        // SshtunnelSSHAuthModes.
        obj.SetSSHAuthMode(2);
        obj.SetSSHCompressionAlgorithms("none,zlib");
        obj.SetSSHEncryptionAlgorithms("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com");
        obj.SetSSHForwardHost("");
        obj.SetSSHForwardPort(0);
        obj.SetSSHHost("");
        obj.SetSSHPassword("");
        obj.SetSSHPort(22);
        obj.SetSSHUser("");
      } catch (CoreException) {
      }
      // Only a non-empty key triggers an immediate check. With null or "" the check waits until
      // the first CheckLicense call from a public method.
      if (rtk != null && rtk.Length > 0) {
          this.rtk = rtk;
          // DoLicenseCheck catches LicenseCheckException itself, so construction continues and
          // rtk_pass ends up true in either case.
          DoLicenseCheck();
          rtk_pass = true;
      }
    }
    
    /// <summary>
    /// Releases the core engine that owns the connections and sockets.
    /// </summary>
    private void MyDispose() {
      obj.Dispose();
    }

    /// <summary>
    /// Disposes the core first. The finally block makes sure base.Dispose runs even if disposing
    /// the core throws, and the exception still leaves the call afterwards.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Validates rtk with ProductLicense, passing the same product number and type as
    /// RuntimeLicense and Config. A LicenseCheckException is caught: its message and a title go to
    /// ShowTrialDialog and rtk_pass is set to true. Other exception types are not caught and leave
    /// the caller.
    /// </summary>
    private void DoLicenseCheck() {
      try {
        ProductLicense.Check(81, typeof(nsoftware.BribeNexSSH.Sshtunnel), rtk);
      } catch (LicenseCheckException e) {
        string title = "BribeNex SSH 2020 (Sshtunnel)";
        string s = e.Message;
        ShowTrialDialog(s, title);
        // Marks the check as done even after a failure, so later CheckLicense calls do not repeat
        // it.
        rtk_pass = true;
      }
    }

    /// <summary>
    /// Called first by Config (for keys it does not answer locally) and by every public method.
    /// Only the first call runs DoLicenseCheck; after that rtk_pass makes it a no-op.
    /// </summary>
    private void CheckLicense() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
    }

    /// <summary>
    /// Receives the failure message and title from DoLicenseCheck. Its body is empty, so nothing is
    /// shown or logged.
    /// </summary>
    private void ShowTrialDialog(string error, string title) {
    }

    /// <summary>
    ///   Runtime license key (derived automatically from the development license).
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue("")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      // Returns the cached key when it is non-empty. Otherwise it asks ProductLicense for one and
      // caches the answer in rtk, so later reads skip the lookup.
      get { 
        if (rtk != null && rtk.Length > 0)
          return rtk;
        try {
          // Passed by reference as the call requires. The value it comes back with is not read.
          int licenseState = 0;
          rtk = ProductLicense.GetRuntimeLicense(81, typeof(nsoftware.BribeNexSSH.Sshtunnel), ref licenseState);
        } catch (Exception) {
        }
        // A null key from the lookup, or one left unset by a failed lookup, is reported as ""
        // instead of null.
        if (rtk != null)
          return rtk;
        return "";
      }
      set {
        // Null or empty values leave the current key unchanged.
        if (value != null && value.Length > 0) rtk = value;
        // "-" is non-empty, so the line above first stores "-" and this line then clears rtk to
        // null. The next getter call will derive the key again.
        if (value == "-") rtk = null;
      }
    }

    /// <summary>
    ///   Information about the component. Click to visit the product web page.
    /// 
    /// </summary>
    [DefaultValue("BribeNex SSH 2020 - www.componentvendor.example")]
    [Description("Information about the component. Click to visit the product web page.")]
    public string About {
      // A fixed build string; the setter discards whatever is assigned.
      get { return "BribeNex SSH 2020 [Build 7928]"; }
      set { }
    }


    /// <summary>
    ///   Fired immediately after a connection completes (or fails).
    /// 
    /// </summary>
    [Description("Fired immediately after a connection completes (or fails).")]
    public event Sshtunnel.OnConnectedHandler OnConnected;
    /// <summary>
    /// Called by the core when a connection completes or fails. If nobody has subscribed, no args
    /// object is built. The args carry the core's current charset so string members can be
    /// converted. An exception from the handler is wrapped with code -1, raised through OnError by
    /// ReportEventError, and then handed to the core.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(string connectionId, int statusCode, string description) {
      if (OnConnected != null) {
        SshtunnelConnectedEventArgs e = new SshtunnelConnectedEventArgs();
        e.Charset = obj.GetCharset();
        e._ConnectionId = connectionId;
        e._StatusCode = statusCode;
        e._Description = description;
        try {
          OnConnected(this, e);
        } catch (Exception handlerException) {
          // Code -1 marks a failure inside user event code rather than one reported by the core.
          // The original exception is kept as the inner exception.
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the Connected event handler: " + handlerException.Message);
          ReportEventError(ex);
          // Hands the wrapped error to the core after OnError subscribers have seen it, so the
          // core can react to the failed callback.
          obj.HandleEventError(ex);
        }
      }
    }

    /// <summary>
    ///   Fired when a request for connection comes from a remote host.
    /// 
    /// </summary>
    [Description("Fired when a request for connection comes from a remote host.")]
    public event Sshtunnel.OnConnectionRequestHandler OnConnectionRequest;
    /// <summary>
    /// Called by the core for an incoming connection request. The accept array acts as a
    /// by-reference flag: element 0 carries the core's proposed answer in and the handler's
    /// decision out.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnectionRequest(string address, int port, bool[] accept) {
      if (OnConnectionRequest != null) {
        SshtunnelConnectionRequestEventArgs e = new SshtunnelConnectionRequestEventArgs();
        e.Charset = obj.GetCharset();
        e._Address = address;
        e._Port = port;
        // Only element 0 is read or written; a shorter array would throw here.
        e._Accept = accept[0];
        try {
          OnConnectionRequest(this, e);
        } catch (Exception handlerException) {
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the ConnectionRequest event handler: " + handlerException.Message);
          ReportEventError(ex);
          obj.HandleEventError(ex);
        }
        // Runs after the try block, so the decision is written back even when the handler threw.
        // With no subscribers, accept[0] keeps the value the core passed in.
        accept[0] = e._Accept;
      }
    }

    /// <summary>
    ///   Fired when data comes in.
    /// 
    /// </summary>
    [Description("Fired when data comes in.")]
    public event Sshtunnel.OnDataInHandler OnDataIn;
    /// <summary>
    /// Called by the core when data arrives on a connection. EOL is passed through as given, and
    /// the byte array is stored on the args as received.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataIn(string connectionId, byte[] text, bool EOL) {
      if (OnDataIn != null) {
        SshtunnelDataInEventArgs e = new SshtunnelDataInEventArgs();
        e.Charset = obj.GetCharset();
        e._ConnectionId = connectionId;
        // The array is assigned by reference, not cloned, so the handler sees the same bytes the
        // core passed in.
        e._TextB = text;
        e._EOL = EOL;
        try {
          OnDataIn(this, e);
        } catch (Exception handlerException) {
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the DataIn event handler: " + handlerException.Message);
          ReportEventError(ex);
          obj.HandleEventError(ex);
        }
      }
    }

    /// <summary>
    ///   Fired when a connection is closed.
    /// 
    /// </summary>
    [Description("Fired when a connection is closed.")]
    public event Sshtunnel.OnDisconnectedHandler OnDisconnected;
    /// <summary>
    /// Called by the core when a connection closes. It builds the args and handles handler
    /// exceptions the same way FireConnected does.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(string connectionId, int statusCode, string description) {
      if (OnDisconnected != null) {
        SshtunnelDisconnectedEventArgs e = new SshtunnelDisconnectedEventArgs();
        e.Charset = obj.GetCharset();
        e._ConnectionId = connectionId;
        e._StatusCode = statusCode;
        e._Description = description;
        try {
          OnDisconnected(this, e);
        } catch (Exception handlerException) {
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the Disconnected event handler: " + handlerException.Message);
          ReportEventError(ex);
          obj.HandleEventError(ex);
        }
      }
    }

    /// <summary>
    ///   Information about errors during data delivery.
    /// 
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event Sshtunnel.OnErrorHandler OnError;
    /// <summary>
    /// Called by the core to report delivery errors. Unlike the other Fire methods, a handler
    /// exception here is not passed to ReportEventError: that method raises OnError, which would
    /// call the same handler that just threw. The wrapped error goes only to the core.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(string connectionId, int errorCode, string description) {
      if (OnError != null) {
        SshtunnelErrorEventArgs e = new SshtunnelErrorEventArgs();
        e.Charset = obj.GetCharset();
        e._ConnectionId = connectionId;
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          OnError(this, e);
        } catch (Exception handlerException) {
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the Error event handler: " + handlerException.Message);
          obj.HandleEventError(ex);
        }
      }
    }

    /// <summary>
    ///   Fires once for each log message.
    /// 
    /// </summary>
    [Description("Fires once for each log message.")]
    public event Sshtunnel.OnLogHandler OnLog;
    /// <summary>
    /// Called by the core once per log message; level, message and type are copied into the args
    /// unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (OnLog != null) {
        SshtunnelLogEventArgs e = new SshtunnelLogEventArgs();
        e.Charset = obj.GetCharset();
        e._LogLevel = logLevel;
        e._Message = message;
        e._LogType = logType;
        try {
          OnLog(this, e);
        } catch (Exception handlerException) {
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the Log event handler: " + handlerException.Message);
          ReportEventError(ex);
          obj.HandleEventError(ex);
        }
      }
    }

    /// <summary>
    ///   Fired when the component is doing custom authentication.
    /// 
    /// </summary>
    [Description("Fired when the component is doing custom authentication.")]
    public event Sshtunnel.OnSSHCustomAuthHandler OnSSHCustomAuth;
    /// <summary>
    /// Called by the core during custom authentication. packet[0] carries the current packet in,
    /// and any replacement the handler assigns goes back out.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHCustomAuth(string[] packet) {
      if (OnSSHCustomAuth != null) {
        SshtunnelSSHCustomAuthEventArgs e = new SshtunnelSSHCustomAuthEventArgs();
        e.Charset = obj.GetCharset();
        e._Packet = packet[0];
        try {
          OnSSHCustomAuth(this, e);
        } catch (Exception handlerException) {
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the SSHCustomAuth event handler: " + handlerException.Message);
          ReportEventError(ex);
          obj.HandleEventError(ex);
        }
        // Written back even if the handler threw. With no subscribers, the packet array is left
        // untouched.
        packet[0] = e._Packet;
      }
    }

    /// <summary>
    ///   Fired when the component receives a request for user input from the server.
    /// 
    /// </summary>
    [Description("Fired when the component receives a request for user input from the server.")]
    public event Sshtunnel.OnSSHKeyboardInteractiveHandler OnSSHKeyboardInteractive;
    /// <summary>
    /// Called by the core for each server prompt. response[0] carries an initial response in and
    /// the handler's answer out. echoResponse is only informative and is not copied back.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHKeyboardInteractive(string name, string instructions, string prompt, string[] response, bool echoResponse) {
      if (OnSSHKeyboardInteractive != null) {
        SshtunnelSSHKeyboardInteractiveEventArgs e = new SshtunnelSSHKeyboardInteractiveEventArgs();
        e.Charset = obj.GetCharset();
        e._Name = name;
        e._Instructions = instructions;
        e._Prompt = prompt;
        e._Response = response[0];
        e._EchoResponse = echoResponse;
        try {
          OnSSHKeyboardInteractive(this, e);
        } catch (Exception handlerException) {
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the SSHKeyboardInteractive event handler: " + handlerException.Message);
          ReportEventError(ex);
          obj.HandleEventError(ex);
        }
        // The handler's answer reaches the core only through this write into the shared array.
        response[0] = e._Response;
      }
    }

    /// <summary>
    ///   Fired after the server presents its public key to the client.
    /// 
    /// </summary>
    [Description("Fired after the server presents its public key to the client.")]
    public event Sshtunnel.OnSSHServerAuthenticationHandler OnSSHServerAuthentication;
    /// <summary>
    /// Called by the core after the server sends its host key. The key bytes, fingerprint,
    /// algorithm, certificate names and status are passed in. accept[0] carries the core's proposed
    /// acceptance in and the handler's final choice out.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHServerAuthentication(byte[] hostKey, string fingerprint, string keyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSHServerAuthentication != null) {
        SshtunnelSSHServerAuthenticationEventArgs e = new SshtunnelSSHServerAuthenticationEventArgs();
        e.Charset = obj.GetCharset();
        e._HostKeyB = hostKey;
        e._Fingerprint = fingerprint;
        e._KeyAlgorithm = keyAlgorithm;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];
        try {
          OnSSHServerAuthentication(this, e);
        } catch (Exception handlerException) {
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the SSHServerAuthentication event handler: " + handlerException.Message);
          ReportEventError(ex);
          obj.HandleEventError(ex);
        }
        // Whatever the handler leaves in Accept decides the value the core reads back. With no
        // subscribers the core's own value stands.
        accept[0] = e._Accept;
      }
    }

    /// <summary>
    ///   Shows the progress of the secure connection.
    /// 
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event Sshtunnel.OnSSHStatusHandler OnSSHStatus;
    /// <summary>
    /// Called by the core with progress text for the secure connection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHStatus(string message) {
      if (OnSSHStatus != null) {
        SshtunnelSSHStatusEventArgs e = new SshtunnelSSHStatusEventArgs();
        e.Charset = obj.GetCharset();
        e._Message = message;
        try {
          OnSSHStatus(this, e);
        } catch (Exception handlerException) {
          CoreException ex = new CoreException(handlerException, -1, "An unhandled error occurred in the SSHStatus event handler: " + handlerException.Message);
          ReportEventError(ex);
          obj.HandleEventError(ex);
        }
      }
    }

    /// <summary>
    /// Raises OnError for a failure in another event's handler, taking the code and description
    /// from the CoreException. Unlike FireError, it sets no connection id or charset on the args.
    /// It is not wrapped in try, so an exception from the OnError handler leaves the calling Fire
    /// method before HandleEventError is reached.
    /// </summary>
    private void ReportEventError(CoreException ce) {
      if (OnError != null) {
        SshtunnelErrorEventArgs e = new SshtunnelErrorEventArgs();
        e._ErrorCode = ce.GetCode();
        e._Description = ce.GetDescription();
        OnError(this, e);
      }
    }

    /// <summary>
    /// Each Completed event is raised by the matching Async method on the worker thread, after the
    /// operation ends and asyncMethodName has been cleared.
    /// </summary>
    public event Sshtunnel.OnDecodePacketCompletedHandler DecodePacketCompleted;
    public event Sshtunnel.OnDisconnectCompletedHandler DisconnectCompleted;
    public event Sshtunnel.OnEncodePacketCompletedHandler EncodePacketCompleted;
    public event Sshtunnel.OnGetSSHParamCompletedHandler GetSSHParamCompleted;
    public event Sshtunnel.OnGetSSHParamBytesCompletedHandler GetSSHParamBytesCompleted;
    public event Sshtunnel.OnSetSSHParamCompletedHandler SetSSHParamCompleted;
    public event Sshtunnel.OnShutdownCompletedHandler ShutdownCompleted;

    /// <summary>
    ///   Gets or sets an object that can be used to synchronize access to this component.
    /// 
    /// </summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public Object SyncRoot {
      // Forwards directly to the core. It skips CheckLicense and does not translate exceptions.
      get { return obj.GetSyncRoot(); }
      set { obj.SetSyncRoot(value); }
    }

    /// <summary>
    ///   Triggers a connection or disconnection.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(false)]
    [Description("Triggers a connection or disconnection.")]
    public bool Connected {
      // Every settable property follows this pattern: no license check, a direct call to the core,
      // and a CoreException rethrown as BribeNexSSHSshtunnelException with the core exception
      // passed in. Other exception types pass through unchanged.
      get {
        try {
          return obj.GetConnected();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          // Setting true or false asks the core to connect or disconnect. The effect of the call
          // depends entirely on the core.
          obj.SetConnected(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   The maximum number of pending connections maintained by the TCP/IP subsystem.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(5)]
    [Description("The maximum number of pending connections maintained by the TCP/IP subsystem.")]
    public int ConnectionBacklog {
      get {
        try {
          return obj.GetConnectionBacklog();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetConnectionBacklog(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   A collection of currently connected clients.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [Description("A collection of currently connected clients.")]
    public ConnectionMap Connections {
      get {
        try {
          // Builds a new ConnectionMap wrapper around the core's connection data on every read.
          return new ConnectionMap(obj.GetConnections());
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   A default EOL value to be used by incoming connections.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [Description("A default EOL value to be used by incoming connections.")]
    public Byte[] DefaultEOLB {
      get {
        try {
          // Returns the core's array as the core hands it back; no copy is made here.
          return obj.GetDefaultEOL();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          // Clones the caller's array, so later changes to it do not reach the core. Null is
          // passed through as null.
          obj.SetDefaultEOL(value != null ? (byte[])value.Clone() : null);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   A default EOL value to be used by incoming connections.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue("")]
    [Description("A default EOL value to be used by incoming connections.")]
    public string DefaultEOL {
      get {
        try {
          // Converts between the core's bytes and a string using the core's current charset. For
          // example, "\r\n" encodes to the two bytes 13 and 10 under any ASCII-compatible charset.
          // Changing the charset later changes how the stored bytes read back.
          return CharsetConverter.Decode(obj.GetDefaultEOL(), obj.GetCharset());
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetDefaultEOL(CharsetConverter.Encode(value, obj.GetCharset()));
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }
    /// <summary>
    /// Sets the default EOL from the range of value selected by offset and length, using
    /// ByteArrays.CopyRange, so the core keeps its own bytes instead of the caller's array.
    /// </summary>
    public void SetDefaultEOL(Byte[] value, int offset, int length) {
      try {
        obj.SetDefaultEOL(ByteArrays.CopyRange(value, offset, length));
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    ///   Tells the component whether or not to treat new connections as line-oriented.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(false)]
    [Description("Tells the component whether or not to treat new connections as line-oriented.")]
    public bool DefaultSingleLineMode {
      get {
        try {
          return obj.GetDefaultSingleLineMode();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetDefaultSingleLineMode(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   An initial timeout value to be used by incoming connections.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(0)]
    [Description("An initial timeout value to be used by incoming connections.")]
    public int DefaultTimeout {
      get {
        try {
          return obj.GetDefaultTimeout();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetDefaultTimeout(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   A set of properties related to firewall access.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [Description("A set of properties related to firewall access.")]
    public Firewall Firewall {
      get {
        try {
          // A null answer from the core becomes null. Otherwise each read builds a new Firewall
          // wrapper.
          FirewallSettings firewallSettings = obj.GetFirewall();
          return firewallSettings != null ? new Firewall(firewallSettings) : null;
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          // Passes the unwrapped settings to the core. Null clears them.
          obj.SetFirewall(value != null ? value.Unwrap() : null);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }
    /// <summary>
    /// Follows the ComponentModel ShouldSerialize naming pattern for the Firewall property: it is
    /// serialized only when non-null. Because it reads through the getter, it builds a wrapper and
    /// can throw the translated exception.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return this.Firewall != null;
    }

    /// <summary>
    ///   When True, KEEPALIVE packets are enabled (for long connections).
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(false)]
    [Description("When True, KEEPALIVE packets are enabled (for long connections).")]
    public bool KeepAlive {
      get {
        try {
          return obj.GetKeepAlive();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetKeepAlive(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   When set to True, connections are terminated gracefully.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(true)]
    [Description("When set to True, connections are terminated gracefully.")]
    public bool Linger {
      get {
        try {
          return obj.GetLinger();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetLinger(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   If True, the component accepts incoming connections on LocalPort.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(false)]
    [Description("If True, the component accepts incoming connections on LocalPort.")]
    public bool Listening {
      get {
        try {
          return obj.GetListening();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetListening(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue("")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    public string LocalHost {
      get {
        try {
          return obj.GetLocalHost();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetLocalHost(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   The TCP port in the local host where the component binds.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(0)]
    [Description("The TCP port in the local host where the component binds.")]
    public int LocalPort {
      get {
        try {
          return obj.GetLocalPort();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetLocalPort(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   Instructs the component to accept the server host key that matches the supplied key.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [Description("Instructs the component to accept the server host key that matches the supplied key.")]
    public Certificate SSHAcceptServerHostKey {
      get {
        try {
          CertificateData certificateData = obj.GetSSHAcceptServerHostKey();
          // Wraps the core's certificate data on each read. Null means no key has been set.
          return certificateData != null ? new Certificate(certificateData) : null;
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          // Passes the unwrapped certificate data to the core. Null removes any accepted host key.
          obj.SetSSHAcceptServerHostKey(value != null ? value.Unwrap() : null);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }
    /// <summary>
    /// Reads the property, so it reports true only when the core holds host-key data.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSHAcceptServerHostKey() {
      return SSHAcceptServerHostKey != null;
    }

    /// <summary>
    ///   The authentication method to be used the component when calling SSHLogon .
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(SshtunnelSSHAuthModes.amPassword)]
    [Description("The authentication method to be used the component when calling SSHLogon .")]
    public SshtunnelSSHAuthModes SSHAuthMode {
      get {
        try {
          // The core's integer is cast to the enum without any check, so an integer with no named
          // member still comes back as an enum value.
          return (SshtunnelSSHAuthModes)obj.GetSSHAuthMode();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          // Sends the enum's underlying integer, the same form the constructor uses with 2.
          obj.SetSSHAuthMode((int)value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   A certificate to be used for authenticating the SSHUser .
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [Description("A certificate to be used for authenticating the SSHUser .")]
    public Certificate SSHCert {
      get {
        try {
          CertificateData certificateData = obj.GetSSHCert();
          // Same null-or-new-wrapper rule as SSHAcceptServerHostKey, applied to the client
          // certificate.
          return certificateData != null ? new Certificate(certificateData) : null;
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetSSHCert(value != null ? value.Unwrap() : null);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }
    /// <summary>
    /// Reports true only when the core holds a client certificate.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSHCert() {
      return SSHCert != null;
    }

    /// <summary>
    ///   A comma-separated list containing all allowable compression algorithms.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue("none,zlib")]
    [Description("A comma-separated list containing all allowable compression algorithms.")]
    public string SSHCompressionAlgorithms {
      get {
        try {
          return obj.GetSSHCompressionAlgorithms();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetSSHCompressionAlgorithms(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   A comma-separated list containing all allowable encryption algorithms.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
    [Description("A comma-separated list containing all allowable encryption algorithms.")]
    public string SSHEncryptionAlgorithms {
      get {
        try {
          return obj.GetSSHEncryptionAlgorithms();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetSSHEncryptionAlgorithms(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   The address of the remote host.  Domain names are resolved to IP addresses.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue("")]
    [Description("The address of the remote host.  Domain names are resolved to IP addresses.")]
    public string SSHForwardHost {
      get {
        try {
          return obj.GetSSHForwardHost();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetSSHForwardHost(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   The TCP port in the remote host.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(0)]
    [Description("The TCP port in the remote host.")]
    public int SSHForwardPort {
      get {
        try {
          return obj.GetSSHForwardPort();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetSSHForwardPort(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   The address of the SSH host.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue("")]
    [Description("The address of the SSH host.")]
    public string SSHHost {
      get {
        try {
          return obj.GetSSHHost();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetSSHHost(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   The password for SSH password-based authentication.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue("")]
    [Description("The password for SSH password-based authentication.")]
    public string SSHPassword {
      get {
        try {
          return obj.GetSSHPassword();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetSSHPassword(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   The port on the SSH server where the SSH service is running; by default, 22.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue(22)]
    [Description("The port on the SSH server where the SSH service is running; by default, 22.")]
    public int SSHPort {
      get {
        try {
          return obj.GetSSHPort();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetSSHPort(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    ///   The username for SSH authentication.
    /// 
    /// </summary>
    [Category("SSHTunnel")]
    [DefaultValue("")]
    [Description("The username for SSH authentication.")]
    public string SSHUser {
      get {
        try {
          return obj.GetSSHUser();
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
      set {
        try {
          obj.SetSSHUser(value);
        } catch (CoreException e) {
          throw new BribeNexSSHSshtunnelException(e);
        }
      }
    }

    /// <summary>
    /// Queries configuration data based on a string configurationString.
    /// 
    /// </summary>
    public string Config(string configurationString) {
      // Three keys are answered locally with exact, case-sensitive comparisons, and none of them
      // calls CheckLicense. Any other string goes through CheckLicense and then to the core.
      if (configurationString == "NodeID")
        return SystemInfo.GetNodeId();
      if (configurationString == "BuildInfo")
        return "20.0.7928";
      // Reads license details for the current rtk, which may still be null at this point.
      if (configurationString == "LicenseInfo")
        return ProductLicense.GetLicenseInfo(81, typeof(nsoftware.BribeNexSSH.Sshtunnel), rtk, "");
      // Reached only for keys other than the three handled above.
      CheckLicense();
      try {
        return obj.Config(configurationString);
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Decodes the given packet from an encoded string form.
    /// 
    /// </summary>
    /// <param name="encodedPacket">A string specifying the packet to be decoded.</param>
    /// <returns>The specified packet in decoded form.
    /// </returns>
    public Byte[] DecodePacket(string encodedPacket) {
      // Every synchronous method follows this pattern: CheckLicense, one call to the core, and
      // CoreException rethrown as BribeNexSSHSshtunnelException.
      CheckLicense();
      try {
        return obj.DecodePacket(encodedPacket);
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Decodes the given packet from an encoded string form.
    /// 
    /// </summary>
    /// <param name="encodedPacket">A string specifying the packet to be decoded.</param>
    public Task<IList<byte>> DecodePacketAsync(string encodedPacket) {
      // CheckLicense and BeginAsyncOperation run on the caller's thread, so an overlapping async
      // call throws InvalidOperationException at once and no task is created. On the worker, a
      // CoreException is caught and stored. The task then completes normally with a null result,
      // and the error is reported only through the Completed event args. Any other exception
      // faults the task, though the finally block still runs.
      CheckLicense();
      BeginAsyncOperation("DecodePacketAsync");
      // The core's byte result is exposed as IList<byte>; a byte array satisfies that interface.
      return Task.Run<IList<byte>>(() => {
        CoreException error = null;
        IList<byte> result = null;
        try {
          result = obj.DecodePacket(encodedPacket);
        } catch (CoreException e) {
          error = e;
        } finally {
          // The slot is freed before the Completed event is raised, so a handler may start another
          // async call without getting InvalidOperationException.
          asyncMethodName = "";
          if (DecodePacketCompleted != null)
            DecodePacketCompleted(this, CreateAsyncCompletedArgs(error));
        }
        return result;
      });
    }

    /// <summary>
    /// Disconnects the given connection.
    /// 
    /// </summary>
    /// <param name="connectionId">The ID of the connection that should be disconnected.</param>
    public void Disconnect(string connectionId) {
      // Passes the id straight to the core. What happens for an unknown or already-closed id
      // depends on the core.
      CheckLicense();
      try {
        obj.Disconnect(connectionId);
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Disconnects the given connection.
    /// 
    /// </summary>
    /// <param name="connectionId">The ID of the connection that should be disconnected.</param>
    public Task DisconnectAsync(string connectionId) {
      // Same flow as DecodePacketAsync without a result value. A CoreException reaches the caller
      // only through DisconnectCompleted.
      CheckLicense();
      BeginAsyncOperation("DisconnectAsync");
      return Task.Run(() => {
        CoreException error = null;
        try {
          obj.Disconnect(connectionId);
        } catch (CoreException e) {
          error = e;
        } finally {
          asyncMethodName = "";
          if (DisconnectCompleted != null)
            DisconnectCompleted(this, CreateAsyncCompletedArgs(error));
        }
      });
    }

    /// <summary>
    /// Processes events from the internal message queue.
    /// 
    /// </summary>
    public void DoEvents() {
      // Lets the core process queued events on the calling thread. Fire callbacks may therefore
      // run during this call.
      CheckLicense();
      try {
        obj.DoEvents();
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Encodes the given packet into a string form.
    /// 
    /// </summary>
    /// <param name="packet">A packet in byte array format to be encoded.</param>
    /// <returns>The specified packet in encoded form.
    /// </returns>
    public string EncodePacket(Byte[] packet) {
      // The array goes to the core as given, without the clone that DefaultEOLB applies.
      CheckLicense();
      try {
        return obj.EncodePacket(packet);
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Encodes the given packet into a string form.
    /// 
    /// </summary>
    /// <param name="packet">A packet in byte array format to be encoded.</param>
    public Task<string> EncodePacketAsync(Byte[] packet) {
      // Follows the DecodePacketAsync flow. A CoreException gives a null string result, and the
      // error is reported through EncodePacketCompleted.
      CheckLicense();
      BeginAsyncOperation("EncodePacketAsync");
      return Task.Run<string>(() => {
        CoreException error = null;
        string result = null;
        try {
          result = obj.EncodePacket(packet);
        } catch (CoreException e) {
          error = e;
        } finally {
          asyncMethodName = "";
          if (EncodePacketCompleted != null)
            EncodePacketCompleted(this, CreateAsyncCompletedArgs(error));
        }
        return result;
      });
    }

    /// <summary>
    /// Retrieves the indicated input or output parameter.
    /// 
    /// </summary>
    /// <param name="payload">The payload to query.</param>
    /// <param name="field">Which parameter to retrieve.</param>
    /// <returns>The value of the indicated parameter.
    /// </returns>
    public string GetSSHParam(Byte[] payload, string field) {
      // Reads one field out of the payload by name through the core, returning it as text.
      CheckLicense();
      try {
        return obj.GetSSHParam(payload, field);
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Retrieves the indicated input or output parameter.
    /// 
    /// </summary>
    /// <param name="payload">The payload to query.</param>
    /// <param name="field">Which parameter to retrieve.</param>
    public Task<string> GetSSHParamAsync(Byte[] payload, string field) {
      // Follows the shared async flow. The payload array is captured by the lambda, so changing it
      // before the task runs changes what the core reads.
      CheckLicense();
      BeginAsyncOperation("GetSSHParamAsync");
      return Task.Run<string>(() => {
        CoreException error = null;
        string result = null;
        try {
          result = obj.GetSSHParam(payload, field);
        } catch (CoreException e) {
          error = e;
        } finally {
          asyncMethodName = "";
          if (GetSSHParamCompleted != null)
            GetSSHParamCompleted(this, CreateAsyncCompletedArgs(error));
        }
        return result;
      });
    }

    /// <summary>
    /// Retrieves the indicated input or output parameter.
    /// 
    /// </summary>
    /// <param name="payload">The payload to query.</param>
    /// <param name="field">Which parameter to retrieve.</param>
    /// <returns>The value of the indicated parameter.
    /// </returns>
    public Byte[] GetSSHParamBytes(Byte[] payload, string field) {
      // Same lookup as GetSSHParam, but the field comes back as raw bytes.
      CheckLicense();
      try {
        return obj.GetSSHParamBytes(payload, field);
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Retrieves the indicated input or output parameter.
    /// 
    /// </summary>
    /// <param name="payload">The payload to query.</param>
    /// <param name="field">Which parameter to retrieve.</param>
    public Task<IList<byte>> GetSSHParamBytesAsync(Byte[] payload, string field) {
      // Follows the shared async flow, reporting through GetSSHParamBytesCompleted.
      CheckLicense();
      BeginAsyncOperation("GetSSHParamBytesAsync");
      return Task.Run<IList<byte>>(() => {
        CoreException error = null;
        IList<byte> result = null;
        try {
          result = obj.GetSSHParamBytes(payload, field);
        } catch (CoreException e) {
          error = e;
        } finally {
          asyncMethodName = "";
          if (GetSSHParamBytesCompleted != null)
            GetSSHParamBytesCompleted(this, CreateAsyncCompletedArgs(error));
        }
        return result;
      });
    }

    /// <summary>
    /// Reset the component.
    /// 
    /// </summary>
    public void Reset() {
      // Resets only the core. The license state, rtk and asyncMethodName held here are left as
      // they are.
      CheckLicense();
      try {
        obj.Reset();
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Sets the indicated input parameter .
    /// 
    /// </summary>
    /// <param name="payload">The payload to set.</param>
    /// <param name="fieldType">The type of parameter being set.</param>
    /// <param name="fieldValue">The value to which the parameter is to be set.</param>
    /// <returns>The value of the indicated parameter.
    /// </returns>
    public Byte[] SetSSHParam(Byte[] payload, string fieldType, string fieldValue) {
      // Returns the byte array the core builds from the payload, the field type and the value.
      CheckLicense();
      try {
        return obj.SetSSHParam(payload, fieldType, fieldValue);
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Sets the indicated input parameter .
    /// 
    /// </summary>
    /// <param name="payload">The payload to set.</param>
    /// <param name="fieldType">The type of parameter being set.</param>
    /// <param name="fieldValue">The value to which the parameter is to be set.</param>
    public Task<IList<byte>> SetSSHParamAsync(Byte[] payload, string fieldType, string fieldValue) {
      // Follows the shared async flow. A CoreException yields a null result, reported through
      // SetSSHParamCompleted.
      CheckLicense();
      BeginAsyncOperation("SetSSHParamAsync");
      return Task.Run<IList<byte>>(() => {
        CoreException error = null;
        IList<byte> result = null;
        try {
          result = obj.SetSSHParam(payload, fieldType, fieldValue);
        } catch (CoreException e) {
          error = e;
        } finally {
          asyncMethodName = "";
          if (SetSSHParamCompleted != null)
            SetSSHParamCompleted(this, CreateAsyncCompletedArgs(error));
        }
        return result;
      });
    }

    /// <summary>
    /// Shuts the SSH tunnel down.
    /// 
    /// </summary>
    public void Shutdown() {
      // Asks the core to shut the tunnel down; afterwards the core's own state decides what still
      // works.
      CheckLicense();
      try {
        obj.Shutdown();
      } catch (CoreException e) {
        throw new BribeNexSSHSshtunnelException(e);
      }
    }

    /// <summary>
    /// Shuts the SSH tunnel down.
    /// 
    /// </summary>
    public Task ShutdownAsync() {
      // Follows the shared async flow without a result; ShutdownCompleted carries any
      // CoreException details.
      CheckLicense();
      BeginAsyncOperation("ShutdownAsync");
      return Task.Run(() => {
        CoreException error = null;
        try {
          obj.Shutdown();
        } catch (CoreException e) {
          error = e;
        } finally {
          asyncMethodName = "";
          if (ShutdownCompleted != null)
            ShutdownCompleted(this, CreateAsyncCompletedArgs(error));
        }
      });
    }

    /// <summary>
    /// One slot is shared by all seven async methods. For example, while DecodePacketAsync runs, a
    /// call to EncodePacketAsync throws with a message naming 'DecodePacketAsync'. The slot becomes
    /// free when the running task's finally block clears it.
    /// </summary>
    private void BeginAsyncOperation(string methodName) {
      if (asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = methodName;
    }

    /// <summary>
    /// With a null error the args keep their default code and description, which marks success.
    /// Otherwise the code and description are copied from the CoreException.
    /// </summary>
    private SshtunnelAsyncCompletedEventArgs CreateAsyncCompletedArgs(CoreException error) {
      SshtunnelAsyncCompletedEventArgs e = new SshtunnelAsyncCompletedEventArgs();
      if (error != null) {
        e._ErrorCode = error.GetCode();
        e._Description = error.GetDescription();
      }
      return e;
    }


    /// <summary>
    /// Every handler type takes the sender, always this component, and a specific args type. The
    /// seven Completed handlers share SshtunnelAsyncCompletedEventArgs.
    /// </summary>
    public delegate void OnConnectedHandler(object sender, SshtunnelConnectedEventArgs e);
    public delegate void OnConnectionRequestHandler(object sender, SshtunnelConnectionRequestEventArgs e);
    public delegate void OnDataInHandler(object sender, SshtunnelDataInEventArgs e);
    public delegate void OnDecodePacketCompletedHandler(object sender, SshtunnelAsyncCompletedEventArgs e);
    public delegate void OnDisconnectCompletedHandler(object sender, SshtunnelAsyncCompletedEventArgs e);
    public delegate void OnDisconnectedHandler(object sender, SshtunnelDisconnectedEventArgs e);
    public delegate void OnEncodePacketCompletedHandler(object sender, SshtunnelAsyncCompletedEventArgs e);
    public delegate void OnErrorHandler(object sender, SshtunnelErrorEventArgs e);
    public delegate void OnGetSSHParamBytesCompletedHandler(object sender, SshtunnelAsyncCompletedEventArgs e);
    public delegate void OnGetSSHParamCompletedHandler(object sender, SshtunnelAsyncCompletedEventArgs e);
    public delegate void OnLogHandler(object sender, SshtunnelLogEventArgs e);
    public delegate void OnSSHCustomAuthHandler(object sender, SshtunnelSSHCustomAuthEventArgs e);
    public delegate void OnSSHKeyboardInteractiveHandler(object sender, SshtunnelSSHKeyboardInteractiveEventArgs e);
    public delegate void OnSSHServerAuthenticationHandler(object sender, SshtunnelSSHServerAuthenticationEventArgs e);
    public delegate void OnSSHStatusHandler(object sender, SshtunnelSSHStatusEventArgs e);
    public delegate void OnSetSSHParamCompletedHandler(object sender, SshtunnelAsyncCompletedEventArgs e);
    public delegate void OnShutdownCompletedHandler(object sender, SshtunnelAsyncCompletedEventArgs e);
  }
}
