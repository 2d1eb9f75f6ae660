/*
 * Puts a designer-friendly Scp component in front of one internal engine object, obj, to upload
 * and download files over SCP with SSH authentication. The constructor gives obj its default
 * settings. Properties read and write straight through to obj, and methods run a one-time license
 * check before forwarding. Every iph200kq from obj surfaces as BribeNexSSHScpException. obj calls
 * back into the public Fire methods, which build event-args objects, run user handlers and pass
 * handler-set values back through one-element arrays. Each Async method runs its synchronous
 * counterpart on the thread pool, allows only one pending call at a time and reports the outcome
 * through a matching Completed event.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
  /// <summary>The Scp component allows uploading and downloading of files from an SCP server.</summary>
  public class Scp : Component, IScpEvents, ISSHEvents {
    /// <summary>
    /// All public members forward to this single instance; every call on it may throw iph200kq,
    /// which the members rethrow as BribeNexSSHScpException.
    /// </summary>
    private iph200kz obj;
    /// <summary>
    /// Created in the constructor and handed to obj's constructor, so it has to exist before obj
    /// does; no other member of this class touches it directly.
    /// </summary>
    private object syncObj;

    #region Public Methods
    /// <summary>
    /// Chains to the string constructor with an empty key, so no license check runs during
    /// construction; rtk_pass stays false and the first method call runs DoLicenseCheck instead.
    /// </summary>
    public Scp() : this(""){
    }
    private object uiContext;
    /// <summary>
    /// Does the same setup as the parameterless constructor, then keeps the caller's context object
    /// in uiContext.
    /// </summary>
    public Scp(object context) : this(""){
      uiContext = context;
    }
    /// <summary>
    /// One-slot busy marker shared by all Async methods: empty means idle, otherwise it holds the
    /// pending method's name. Each Async method sets it before starting its task and clears it in
    /// the task's finally block. For example, calling DownloadAsync while UploadAsync is still
    /// running throws InvalidOperationException with "The previous call to 'UploadAsync' has not
    /// yet completed." Synchronous methods never read it.
    /// </summary>
    private string asyncMethodName = "";

    /// <summary>
    /// Builds the engine and applies the defaults, then validates rtk only when one is supplied;
    /// with null or "" the check waits for the first method call.
    /// </summary>
    public Scp(string rtk) {
      //Initialize properties to default values
      try {
        // syncObj is assigned first because the next line passes it into obj's constructor.
        syncObj = new object();
        // obj receives this instance, which is how the engine can call the Fire methods below.
        obj = new iph200kz(this, syncObj);
        // Apart from f, whose property SSHAuthMode declares an enum default, each value here
        // equals the DefaultValue attribute of the property whose setter calls the same obj
        // member. Examples are "0600" for FilePermissions, 22 for SSHPort and 60 for Timeout, so a
        // new instance matches what the designer treats as unchanged. obj.j is called twice with
        // different argument types: the string call is the one RemotePath's setter makes and the
        // int call is the one SSHPort's setter makes.
        obj.l("0600");
        obj.i("");
        obj.dx(0);
        obj.b(false);
        obj.k("");
        obj.j("");
        obj.f(2);
        obj.z("none,zlib");
        obj.aa("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com");
        obj.y("");
        obj.t("");
        obj.j(22);
        obj.s("");
        obj.dv(60);
      }
      catch (iph200kq) {}
      // A supplied key is stored and checked at once, and rtk_pass is set only after
      // DoLicenseCheck returns so later methods skip the check. If DoLicenseCheck throws anything
      // other than iph200a, the constructor throws and rtk_pass stays false.
      if (rtk != null && rtk.Length > 0) {
        this.rtk = rtk;
        DoLicenseCheck();
        rtk_pass = true;
      }
    }

    private void MyDispose() {
      // obj is disposed on every Dispose call, whatever the disposing flag says.
      obj.Dispose();
    }

    /// <summary>
    /// The try/finally makes base.Dispose run even when disposing obj throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Validates rtk for the Scp type through iph200b. An iph200a failure is caught, its message is
    /// handed to ShowTrialDialog with the product title, and rtk_pass is set so no later call
    /// repeats the check. Any other exception propagates. Callers set rtk_pass only after this
    /// returns, so in that case the check runs again on the next call.
    /// </summary>
    private void DoLicenseCheck(){
      try {
        iph200b.a(18, typeof(Scp), rtk);
      }
      catch (iph200a ex) {
        string msg = "BribeNex SSH 2020 (Scp)";
        String strex = ex.Message;
        this.ShowTrialDialog(strex, msg);
        rtk_pass = true;
      }
    }

    private void ShowTrialDialog(string error, string title) {

    }

    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("SCP")]
    [DefaultValue("")]
    public string RuntimeLicense {
      // Returns the stored key when there is one. Otherwise it asks iph200b for a key, caches the
      // answer in rtk and swallows any failure, so callers get "" rather than null when nothing
      // comes back. The local int is passed by ref and its value is discarded afterwards.
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {int i = 0;
          rtk = iph200b.a(18, typeof(Scp), ref i);
        }
        catch(System.Exception) {}
        return rtk != null ? rtk : "";
      }
      // Null and "" are ignored and keep the current key. "-" is first stored and then cleared to
      // null, so the next get derives a key again. Setting a key neither resets rtk_pass nor runs
      // the check, so a new key set after the first check is not validated by the methods.
      set {
        if (value != null && value.Length > 0) rtk = value;
        if (value == "-") rtk = null;
      }
    }

    /// <summary>
    /// Null until the constructor, the RuntimeLicense setter or a successful lookup in its getter
    /// sets it.
    /// </summary>
    private string rtk = null;
    /// <summary>
    /// Set to true by the constructor or by the first method call once DoLicenseCheck returns,
    /// whether the key passed or failed with iph200a. While it is false, every method and Async
    /// method runs the check before doing its work.
    /// </summary>
    private bool rtk_pass = false;

    [DefaultValue("BribeNex SSH 2020 - www.vendor.example")]
    [Description("Information about the component. Click to visit the product web page.")]
    public string About {
      // Fixed text; the setter discards any value, so assignments from designers or serializers
      // have no effect.
      get { return "BribeNex SSH 2020 [Build 7928]"; }
      set { }
    }

    /// <summary>Fired immediately after a connection completes (or fails).</summary>
    [Description("Fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;

    /// <summary>This event is fired immediately after a connection completes (or fails)</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireConnected(int statusCode, string description) {
      // Args are built only when a handler is attached. Charset comes from obj.en() so that string
      // views on args classes can decode their byte fields. A handler exception is wrapped as
      // iph200kq with code -1 and the handler's message appended. ReportEventError then reports it
      // through OnError, and it is passed to obj through its iph200kl cast.
      if (OnConnected != null) {
        ScpConnectedEventArgs e = new ScpConnectedEventArgs();
        e.Charset = obj.en();
        e._StatusCode = statusCode;
        e._Description = description;
  try {
          OnConnected(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the Connected event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
      }
    }

    /// <summary>Fired to indicate changes in connection state.</summary>
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus;

    /// <summary>Fired to indicate changes in connection state.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
      // Same dispatch and handler-error path as FireConnected, with the connection event name
      // added to the args.
      if (OnConnectionStatus != null) {
        ScpConnectionStatusEventArgs e = new ScpConnectionStatusEventArgs();
        e.Charset = obj.en();
        e._ConnectionEvent = connectionEvent;
        e._StatusCode = statusCode;
        e._Description = description;
  try {
          OnConnectionStatus(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the ConnectionStatus event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
      }
    }

    /// <summary>Fired when a connection is closed.</summary>
    [Description("Fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;

    /// <summary>This event is fired when a connection is closed, either by the client or the server.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireDisconnected(int statusCode, string description) {
      // Same dispatch and handler-error path as FireConnected; the status code and description are
      // copied as given.
      if (OnDisconnected != null) {
        ScpDisconnectedEventArgs e = new ScpDisconnectedEventArgs();
        e.Charset = obj.en();
        e._StatusCode = statusCode;
        e._Description = description;
  try {
          OnDisconnected(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the Disconnected event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
      }
    }

    /// <summary>Fired when a file completes downloading/uploading.</summary>
    [Description("Fired when a file completes downloading/uploading.")]
    public event OnEndTransferHandler OnEndTransfer;

    /// <summary>This event is fired when a file completes downloading/uploading (if transferring multiple files only once per file).</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireEndTransfer(int direction, string localFile, string remoteFile, string remotePath) {
      // Direction, file names and path are copied into the args unchanged; nothing is checked or
      // normalised here.
      if (OnEndTransfer != null) {
        ScpEndTransferEventArgs e = new ScpEndTransferEventArgs();
        e.Charset = obj.en();
        e._Direction = direction;
        e._LocalFile = localFile;
        e._RemoteFile = remoteFile;
        e._RemotePath = remotePath;
  try {
          OnEndTransfer(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
      }
    }

    /// <summary>Information about errors during data delivery.</summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;

    /// <summary>This event is fired when an exception occurs during an upload or download.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireError(int errorCode, string description, string localFile, string remoteFile, string remotePath) {
      // Unlike the other Fire methods, a handler exception here is not sent to ReportEventError,
      // which would raise OnError again from inside its own failing handler. The wrapped exception
      // is only passed to obj.
      if (OnError != null) {
        ScpErrorEventArgs e = new ScpErrorEventArgs();
        e.Charset = obj.en();
        e._ErrorCode = errorCode;
        e._Description = description;
        e._LocalFile = localFile;
        e._RemoteFile = remoteFile;
        e._RemotePath = remotePath;
        try {
          OnError(this, e);
        } catch (Exception ex_) {
          iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the Error event handler: " + ex_.Message);
          ((iph200kl) obj).a(ex);
        }
      }
    }

    /// <summary>Fires once for each log message.</summary>
    [Description("Fires once for each log message.")]
    public event OnLogHandler OnLog;

    /// <summary>This event fires once for each log message.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireLog(int logLevel, string message, string logType) {
      // Level, message and type pass through unchanged; no filtering by level happens in this
      // class.
      if (OnLog != null) {
        ScpLogEventArgs e = new ScpLogEventArgs();
        e.Charset = obj.en();
        e._LogLevel = logLevel;
        e._Message = message;
        e._LogType = logType;
  try {
          OnLog(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the Log event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
      }
    }

    /// <summary>Fired when the component is doing custom authentication.</summary>
    [Description("Fired when the component is doing custom authentication.")]
    public event OnSSHCustomAuthHandler OnSSHCustomAuth;

    /// <summary>This event is fired when the client is doing custom authentication.  The custom authentication protocol is typified by the Keyboard-Interactive protocol that is defined in RFC 4256.  The component automatically handles the authentication response.  No user intervention is necessary.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireSSHCustomAuth(string[] packet) {
      // packet is a one-element array used as an in/out parameter: element 0 seeds Packet, and
      // what the handler leaves in Packet is written back to element 0. With no handler attached,
      // packet[0] stays as passed in.
      if (OnSSHCustomAuth != null) {
        ScpSSHCustomAuthEventArgs e = new ScpSSHCustomAuthEventArgs();
        e.Charset = obj.en();
        e._Packet = packet[0];
  try {
          OnSSHCustomAuth(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the SSHCustomAuth event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
        // Placed after the try/catch, so the value written back is whatever Packet held when the
        // handler returned or threw, provided the catch block returns normally.
        packet[0] = e._Packet;
      }
    }

    /// <summary>Fired when the component receives a request for user input from the server.</summary>
    [Description("Fired when the component receives a request for user input from the server.")]
    public event OnSSHKeyboardInteractiveHandler OnSSHKeyboardInteractive;

    /// <summary>This event is fired when the component receives a request for user input by the server.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireSSHKeyboardInteractive(string name, string instructions, string prompt, string[] response, bool echoResponse) {
      // response[0] seeds Response and receives the handler's answer afterwards. EchoResponse is
      // read-only in the args, so a handler can read it but not change it.
      if (OnSSHKeyboardInteractive != null) {
        ScpSSHKeyboardInteractiveEventArgs e = new ScpSSHKeyboardInteractiveEventArgs();
        e.Charset = obj.en();
        e._Name = name;
        e._Instructions = instructions;
        e._Prompt = prompt;
        e._Response = response[0];
        e._EchoResponse = echoResponse;
  try {
          OnSSHKeyboardInteractive(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the SSHKeyboardInteractive event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
        // Runs after the try/catch, so a response set before a handler threw still reaches the
        // caller, provided the catch block returns normally.
        response[0] = e._Response;
      }
    }

    /// <summary>Fired after the server presents its public key to the client.</summary>
    [Description("Fired after the server presents its public key to the client.")]
    public event OnSSHServerAuthenticationHandler OnSSHServerAuthentication;

    /// <summary>This event is fired after the server presents its public key to the client.  The event provides an opportunity for you analyze the key and to accept or reject it.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireSSHServerAuthentication(byte[] hostKey, string fingerprint, string keyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept) {
      // accept[0] carries the caller's initial decision into Accept and the handler's final
      // decision back out. With no handler attached, accept[0] is left as given, so the caller's
      // starting value decides the outcome.
      if (OnSSHServerAuthentication != null) {
        ScpSSHServerAuthenticationEventArgs e = new ScpSSHServerAuthenticationEventArgs();
        e.Charset = obj.en();
        // The host key bytes are stored as given; HostKey decodes them with Charset only when a
        // handler reads it.
        e._HostKeyB = hostKey;
        e._Fingerprint = fingerprint;
        e._KeyAlgorithm = keyAlgorithm;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];
  try {
          OnSSHServerAuthentication(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the SSHServerAuthentication event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
        // Copied back even when the handler threw, so an Accept value set before the failure still
        // counts, provided the catch block returns normally.
        accept[0] = e._Accept;
      }
    }

    /// <summary>Shows the progress of the secure connection.</summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSHStatusHandler OnSSHStatus;

    /// <summary>Shows the progress of the secure connection.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireSSHStatus(string message) {
      if (OnSSHStatus != null) {
        ScpSSHStatusEventArgs e = new ScpSSHStatusEventArgs();
        e.Charset = obj.en();
        e._Message = message;
  try {
          OnSSHStatus(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the SSHStatus event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
      }
    }

    /// <summary>Fired when a file starts downloading/uploading.</summary>
    [Description("Fired when a file starts downloading/uploading.")]
    public event OnStartTransferHandler OnStartTransfer;

    /// <summary>This event is fired when a file starts downloading/uploading (if transferring multiple files only once per file).</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireStartTransfer(int direction, string localFile, string remoteFile, string remotePath, string[] filePermissions) {
      // filePermissions[0] lets a handler replace the permission string for this one file. The
      // value left in FilePermissions after the handler runs is copied back, even when the handler
      // threw.
      if (OnStartTransfer != null) {
        ScpStartTransferEventArgs e = new ScpStartTransferEventArgs();
        e.Charset = obj.en();
        e._Direction = direction;
        e._LocalFile = localFile;
        e._RemoteFile = remoteFile;
        e._RemotePath = remotePath;
        e._FilePermissions = filePermissions[0];
  try {
          OnStartTransfer(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
        filePermissions[0] = e._FilePermissions;
      }
    }

    /// <summary>Fired during file download/upload.</summary>
    [Description("Fired during file download/upload.")]
    public event OnTransferHandler OnTransfer;

    /// <summary>This event is fired during file download/upload.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]public void FireTransfer(int direction, string localFile, string remoteFile, string remotePath, long bytesTransferred, int percentDone, byte[] text) {
      // The data chunk is passed as raw bytes; the Text property decodes it with Charset only when
      // read, so handlers that use TextB skip the conversion.
      if (OnTransfer != null) {
        ScpTransferEventArgs e = new ScpTransferEventArgs();
        e.Charset = obj.en();
        e._Direction = direction;
        e._LocalFile = localFile;
        e._RemoteFile = remoteFile;
        e._RemotePath = remotePath;
        e._BytesTransferred = bytesTransferred;
        e._PercentDone = percentDone;
        e._TextB = text;
  try {
          OnTransfer(this, e);
  } catch (Exception ex_) {
    iph200kq ex = new iph200kq(ex_, -1, "An unhandled error occurred in the Transfer event handler: " + ex_.Message);
    ReportEventError(ex);
    ((iph200kl) obj).a(ex);
  }
      }
    }

    /// <summary>
    /// Builds new error args from the exception's code and description only; LocalFile, RemoteFile,
    /// RemotePath and Charset stay null. An exception thrown by an OnError handler here is not
    /// caught inside this method.
    /// </summary>
    private void ReportEventError(iph200kq ce) {
      if (OnError != null) {
        ScpErrorEventArgs e = new ScpErrorEventArgs();
        e._ErrorCode = ce.a();
        e._Description = ce.b();
        OnError(this, e);
      }
    }
    #endregion

    #region Async

      /// <summary>
      /// Each Completed event is raised from its task's finally block on a thread-pool thread,
      /// after asyncMethodName has been cleared. ErrorCode and Description are filled only when an
      /// iph200kq was caught; on success they keep 0 and null.
      /// </summary>
      public event OnDecodePacketCompletedHandler DecodePacketCompleted;
      public event OnDownloadCompletedHandler DownloadCompleted;
      public event OnEncodePacketCompletedHandler EncodePacketCompleted;
      public event OnGetSSHParamCompletedHandler GetSSHParamCompleted;
      public event OnGetSSHParamBytesCompletedHandler GetSSHParamBytesCompleted;
      public event OnSetSSHParamCompletedHandler SetSSHParamCompleted;
      public event OnSSHLogoffCompletedHandler SSHLogoffCompleted;
      public event OnSSHLogonCompletedHandler SSHLogonCompleted;
      public event OnUploadCompletedHandler UploadCompleted;
    #endregion

    #region Properties
    /// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      // Both directions go straight to obj, without the iph200kq conversion that the other
      // properties use.
      get { return obj.ek(); }
      set { obj.dg(value); }
    }

    [Description("Triggers a connection or disconnection.")]
[DefaultValue(false)]
[Category("SCP")]

    public bool Connected {
      get {
        try {
          // Reads the connection state from obj; an iph200kq becomes BribeNexSSHScpException, as
          // in every property below.
          return obj.c2();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          // Setting this property connects or disconnects through obj, so the setter can block and
          // can throw BribeNexSSHScpException.
          obj.ir(value);
        }
        catch (iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [DefaultValue("0600")]
[Category("SCP")]
      [Description("The file permissions for the RemoteFile .")]
    public string FilePermissions {
      get {
        try {
          // The getter and setter each forward to one obj member and turn iph200kq into
          // BribeNexSSHScpException. No value is checked or cached here, so any string, including
          // null, reaches obj.
          return obj.o();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.l(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [Description("A set of properties related to firewall access.")]
    [Category("SCP")]
    public Firewall Firewall {
// Each get wraps obj's value in a new Firewall, so two reads return distinct objects; a null from
// obj stays null. The setter unwraps to the engine type and passes null through.
get { try { iph200f5 ret = obj.j3();   return ret != null ? new Firewall(ret) : null;} catch (iph200kq e) {throw new BribeNexSSHScpException(e);} }
set { try { obj.j4(value != null ? value.Unwrap() : null);} catch (iph200kq e) {throw new BribeNexSSHScpException(e);} }

}

    /// <summary>
    /// Under the component-model ShouldSerialize convention, the designer writes Firewall only when
    /// this returns true, that is, when the getter gives a non-null value. Because it calls the
    /// getter, it can also throw BribeNexSSHScpException.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return Firewall != null;
    }

    [Category("SCP")]
      [Description("The path to a local file for upload/download.")]
[DefaultValue("")]

    public string LocalFile {
      get {
        try {
          return obj.k();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.i(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
[Category("SCP")]
[DefaultValue("")]

    public string LocalHost {
      get {
        try {
          return obj.d0();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.dy(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }


    [Description("The TCP port in the local host where the component binds.")]
[DefaultValue(0)]
[Category("SCP")]

    public int LocalPort {
      get {
        try {
          // Zero, the constructor's default, is passed through like any other int; no port range
          // is checked here.
          return obj.dz();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.dx(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [Category("SCP")]
      [Description("Whether or not the component should overwrite files during transfer.")]
    [DefaultValue(false)]

    public bool Overwrite {
      get {
        try {
          return obj.n();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.b(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [Description("The name of the remote file for uploading, downloading, etc.")]
[Category("SCP")]
[DefaultValue("")]

    public string RemoteFile {
      get {
        try {
          return obj.m();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.k(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [Description("The remote path on the server.")]
[DefaultValue("")]
[Category("SCP")]

    public string RemotePath {
      get {
        try {
          return obj.l();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          // Uses the string overload of obj.j; SSHPort's setter uses the int overload of the same
          // name, so a change to one call must keep the argument type.
          obj.j(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [Description("Instructs the component to accept the server host key that matches the supplied key.")]
[Category("SCP")]

    public Certificate SSHAcceptServerHostKey {
      get {
        try {
          // Like Firewall, each read builds a new Certificate wrapper, and null maps to null in
          // both directions.
          iph200fd ret = obj.am();
          return ret != null ? new Certificate(ret) : null;
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.a(value != null ? value.Unwrap() : null);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSHAcceptServerHostKey() {
      // Same designer convention as ShouldSerializeFirewall; the getter it calls can throw.
      return SSHAcceptServerHostKey != null;
    }

    [Category("SCP")]
      [Description("The authentication method to be used the component when calling SSHLogon .")]
[DefaultValue(ScpSSHAuthModes.amPassword)]

    public ScpSSHAuthModes SSHAuthMode {
      get {
        try {
          // obj's int is cast to the enum without a range check, so an int outside the declared
          // members comes back as an unnamed enum value. The setter casts the other way.
          return (ScpSSHAuthModes) obj.aq();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.f((int) value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [Description("A certificate to be used for authenticating the SSHUser .")]
[Category("SCP")]

    public Certificate SSHCert {
      get {
        try {
          // Each read wraps the engine's value in a new Certificate, and a null passes through
          // unchanged in both directions.
          iph200fd ret = obj.ba();
          return ret != null ? new Certificate(ret) : null;
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.b(value != null ? value.Unwrap() : null);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSHCert() {
      // Same designer convention as ShouldSerializeFirewall, applied to SSHCert.
      return SSHCert != null;
    }

    [Description("A comma-separated list containing all allowable compression algorithms.")]
[DefaultValue("none,zlib")]
[Category("SCP")]

    public string SSHCompressionAlgorithms {
      get {
        try {
          return obj.a3();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          // The comma-separated list is passed as one string; names and order are not parsed or
          // checked in this class.
          obj.z(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
[Category("SCP")]
      [Description("A comma-separated list containing all allowable encryption algorithms.")]
    public string SSHEncryptionAlgorithms {
      get {
        try {
          return obj.a4();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          // Passed to obj as one string, like the compression list; entries are not split or
          // validated here.
          obj.aa(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [DefaultValue("")]
[Description("The address of the SSH host.")]
[Category("SCP")]

    public string SSHHost {
      get {
        try {
          return obj.a0();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.y(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [DefaultValue("")]
[Category("SCP")]
      [Description("The password for SSH password-based authentication.")]
    public string SSHPassword {
      get {
        try {
          return obj.ap();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          // The password is forwarded as given; the getter returns it as a plain string read back
          // from obj.
          obj.t(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [DefaultValue(22)]
[Category("SCP")]
      [Description("The port on the SSH server where the SSH service is running; by default, 22.")]
    public int SSHPort {
      get {
        try {
          return obj.a1();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          // Int overload of obj.j; the constructor's obj.j(22) sets this default.
          obj.j(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [Description("The username for SSH authentication.")]
[DefaultValue("")]
[Category("SCP")]

    public string SSHUser {
      get {
        try {
          return obj.ao();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          obj.s(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    [Description("A timeout for the component.")]
[DefaultValue(60)]
[Category("SCP")]

    public int Timeout {
      get {
        try {
          return obj.eb();
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
      set {
        try {
          // Forwarded unchanged; zero or negative values are not rejected here.
          obj.dv(value);
        }
        catch(iph200kq e) {
          throw new BribeNexSSHScpException(e);
        }
      }
    }

    #endregion

    #region Methods
    /// <summary>This method is a generic method for accessing additional configuration options.</summary>
    public string Config(string configurationString) {
      // Three names are answered locally, before the license check and without obj: "NodeID" from
      // iph200ev, a fixed build string for "BuildInfo", and "LicenseInfo" from iph200b using rtk.
      // Matching uses case-sensitive string equality, so "buildinfo" falls through to obj.
      if(configurationString == "NodeID")
        return iph200ev.a();
      else if(configurationString == "BuildInfo")
        return "20.0.7928";
      else if(configurationString == "LicenseInfo")
        return iph200b.a(18, typeof(Scp), rtk, "");
      // Any other string runs the one-time license check, then obj handles it.
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        return obj.a2(configurationString);
      } catch (iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }


    /// <summary>Decodes the specified SSH packet.</summary>
    public byte[] DecodePacket(string encodedPacket) {
      // Each synchronous method starts with this one-time license check and then forwards to obj,
      // turning iph200kq into BribeNexSSHScpException.
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        return obj.ag(encodedPacket);
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }
    /// <summary>
    /// The byte[] from obj is returned as IList&lt;byte&gt;, which an array implements. An iph200kq
    /// does not reach the awaiting caller: it is caught, the task completes with a null result, and
    /// the error appears only in DecodePacketCompleted's ErrorCode and Description. Other exception
    /// types fault the task after the finally block has run.
    /// </summary>
    public Task<System.Collections.Generic.IList<byte>> DecodePacketAsync(string encodedPacket) {
      if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      // The busy check and the name assignment run on the calling thread before Task.Run, so a
      // second call made right after this one returns finds the slot taken.
      if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = "DecodePacketAsync";

      return Task.Run(() => {
        iph200kq ex = null;
        System.Collections.Generic.IList<byte> ret = null;
        try {
          ret = obj.ag(encodedPacket);
        } catch (iph200kq e) {
          ex = e;
        } finally {
          // Cleared before the Completed handler runs, so the handler can start another Async
          // call; because this runs in finally, the slot is freed on failure too.
          asyncMethodName = "";
          if (DecodePacketCompleted != null) {
            ScpAsyncCompletedEventArgs e = new ScpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a(); e._Description = ex.b();
            }
            DecodePacketCompleted(this, e);
          }
        }
        return ret;
      });
    }

    /// <summary>This is a running method, and can be used to process events from other threads.</summary>
    public void DoEvents() {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        // Runs only after the license check, like the other methods; any iph200kq is converted.
        obj.jl();
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }

    /// <summary>Downloads the file named in the RemoteFile parameter.</summary>
    public void Download() {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        obj.p();
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }
    /// <summary>
    /// Follows the same single-pending-call rules as DecodePacketAsync. With no result value, a
    /// caller awaiting the task cannot tell success from an iph200kq failure, which shows only in
    /// DownloadCompleted.
    /// </summary>
    public Task DownloadAsync() {
      if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = "DownloadAsync";

      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.p();
          // The return inside try still runs the finally block, so DownloadCompleted fires on
          // success too, with ErrorCode 0.
          return;
        } catch (iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (DownloadCompleted != null) {
            ScpAsyncCompletedEventArgs e = new ScpAsyncCompletedEventArgs();
            if (ex != null) { e._ErrorCode = ex.a(); e._Description = ex.b(); }
            DownloadCompleted(this, e);
          }
        }
      });
    }

    /// <summary>Encodes the specified SSH packet.</summary>
    public string EncodePacket( byte[] packet) {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        return obj.d(packet);
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }
    /// <summary>
    /// Same busy-slot and error reporting as DecodePacketAsync; an iph200kq leaves the returned
    /// string null.
    /// </summary>
    public Task<string> EncodePacketAsync( byte[] packet) {
      if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = "EncodePacketAsync";

      return Task.Run(() => {
        iph200kq ex = null;
        string ret = null;
        try {
          ret = obj.d(packet);
        } catch (iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (EncodePacketCompleted != null) {
            ScpAsyncCompletedEventArgs e = new ScpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a(); e._Description = ex.b();
            }
            EncodePacketCompleted(this, e);
          }
        }
        return ret;
      });
    }

    /// <summary>This method parses the input packet and returns the value in the referenced field position within the packet.</summary>
    public string GetSSHParam( byte[] payload,  string field) {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        return obj.c(payload, field);
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }
    /// <summary>
    /// Same pattern as DecodePacketAsync: a caught iph200kq yields a null string, and the error
    /// shows only in GetSSHParamCompleted.
    /// </summary>
    public Task<string> GetSSHParamAsync( byte[] payload,  string field) {
      if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = "GetSSHParamAsync";

      return Task.Run(() => {
        iph200kq ex = null;
        string ret = null;
        try {
          ret = obj.c(payload, field);
        } catch (iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (GetSSHParamCompleted != null) {
            ScpAsyncCompletedEventArgs e = new ScpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a(); e._Description = ex.b();
            }
            GetSSHParamCompleted(this, e);
          }
        }
        return ret;
      });
    }

    /// <summary>This method parses the input packet and returns the value in the referenced field position within the packet.</summary>
    public byte[] GetSSHParamBytes( byte[] payload,  string field) {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        return obj.b(payload, field);
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }
    /// <summary>
    /// Same pattern as DecodePacketAsync; obj's byte[] becomes the IList&lt;byte&gt; result, or
    /// null after a caught iph200kq.
    /// </summary>
    public Task<System.Collections.Generic.IList<byte>> GetSSHParamBytesAsync( byte[] payload,  string field) {
      if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = "GetSSHParamBytesAsync";

      return Task.Run(() => {
        iph200kq ex = null;
        System.Collections.Generic.IList<byte> ret = null;
        try {
          ret = obj.b(payload, field);
        } catch (iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (GetSSHParamBytesCompleted != null) {
            ScpAsyncCompletedEventArgs e = new ScpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a(); e._Description = ex.b();
            }
            GetSSHParamBytesCompleted(this, e);
          }
        }
        return ret;
      });
    }

    /// <summary>Interrupts a blocking method.</summary>
    public void Interrupt() {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        // This synchronous call does not consult asyncMethodName, so it can be made while an Async
        // method is pending.
        obj.dw();
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }

    /// <summary>Resets the component to its ready state.</summary>
    public void Reset() {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        obj.h5();
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }

    /// <summary>Sets a stream to be used for downloads.</summary>
    public void SetDownloadStream(System.IO.Stream downloadStream) {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        // The Stream is adapted through iph200p.a before obj receives it; this class does not
        // dispose the caller's stream.
        obj.a(iph200p.a(downloadStream));
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }

    /// <summary>Sets the given field with the input string and returns the resulting byte array.</summary>
    public byte[] SetSSHParam( byte[] payload,  string fieldType,  string fieldValue) {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        return obj.a(payload, fieldType, fieldValue);
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }
    /// <summary>
    /// Same pattern as DecodePacketAsync; the rebuilt payload from obj is the task result, or null
    /// after a caught iph200kq.
    /// </summary>
    public Task<System.Collections.Generic.IList<byte>> SetSSHParamAsync( byte[] payload,  string fieldType,  string fieldValue) {
      if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = "SetSSHParamAsync";

      return Task.Run(() => {
        iph200kq ex = null;
        System.Collections.Generic.IList<byte> ret = null;
        try {
          ret = obj.a(payload, fieldType, fieldValue);
        } catch (iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (SetSSHParamCompleted != null) {
            ScpAsyncCompletedEventArgs e = new ScpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a(); e._Description = ex.b();
            }
            SetSSHParamCompleted(this, e);
          }
        }
        return ret;
      });
    }

    /// <summary>Sets a stream to be used for uploads.</summary>
    public void SetUploadStream(System.IO.Stream uploadStream) {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        // Adapted the same way as the download stream; the caller keeps ownership of the Stream.
        obj.b(iph200p.a(uploadStream));
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }

    /// <summary>Disconnects from the server.</summary>
    public void SSHLogoff() {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        obj.gy();
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }
    /// <summary>
    /// Same single-pending-call rules as DownloadAsync; a failure shows only in SSHLogoffCompleted.
    /// </summary>
    public Task SSHLogoffAsync() {
      if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = "SSHLogoffAsync";

      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.gy();
          return;
        } catch (iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (SSHLogoffCompleted != null) {
            ScpAsyncCompletedEventArgs e = new ScpAsyncCompletedEventArgs();
            if (ex != null) { e._ErrorCode = ex.a(); e._Description = ex.b(); }
            SSHLogoffCompleted(this, e);
          }
        }
      });
    }

    /// <summary>Connects and logs in to an SSH server using the specified host address and port.</summary>
    public void SSHLogon( string SSHHost,  int SSHPort) {
      // The parameters hide the SSHHost and SSHPort properties, so inside this method those names
      // mean the arguments. The values go straight to obj.b and do not pass through the property
      // setters.
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        obj.b(SSHHost, SSHPort);
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }
    /// <summary>
    /// The lambda captures the method's arguments, not the current property values; a failure shows
    /// only in SSHLogonCompleted.
    /// </summary>
    public Task SSHLogonAsync( string SSHHost,  int SSHPort) {
      if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = "SSHLogonAsync";

      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.b(SSHHost, SSHPort);
          return;
        } catch (iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (SSHLogonCompleted != null) {
            ScpAsyncCompletedEventArgs e = new ScpAsyncCompletedEventArgs();
            if (ex != null) { e._ErrorCode = ex.a(); e._Description = ex.b(); }
            SSHLogonCompleted(this, e);
          }
        }
      });
    }

    /// <summary>Uploads the file named in the LocalFile parameter.</summary>
    public void Upload() {
      if(!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      try {
        obj.q();
      }
      catch(iph200kq e) {
        throw new BribeNexSSHScpException(e);
      }
    }
    /// <summary>
    /// Same single-pending-call rules as DownloadAsync; a failure shows only in UploadCompleted.
    /// </summary>
    public Task UploadAsync() {
      if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
      if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      asyncMethodName = "UploadAsync";

      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.q();
          return;
        } catch (iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (UploadCompleted != null) {
            ScpAsyncCompletedEventArgs e = new ScpAsyncCompletedEventArgs();
            if (ex != null) { e._ErrorCode = ex.a(); e._Description = ex.b(); }
            UploadCompleted(this, e);
          }
        }
      });
    }

    #endregion

    #region Event Handler Delegates

    /// <summary>Represents the method that handles the Connected event of an Scp component.</summary>
    public delegate void OnConnectedHandler(object sender, ScpConnectedEventArgs e);

    /// <summary>Represents the method that handles the ConnectionStatus event of an Scp component.</summary>
    public delegate void OnConnectionStatusHandler(object sender, ScpConnectionStatusEventArgs e);

    /// <summary>This event is fired when an asynchronous operation completes.</summary>
    public delegate void OnDecodePacketCompletedHandler(object sender, ScpAsyncCompletedEventArgs e);

    /// <summary>Represents the method that handles the Disconnected event of an Scp component.</summary>
    public delegate void OnDisconnectedHandler(object sender, ScpDisconnectedEventArgs e);

    /// <summary>This event is fired when an asynchronous operation completes.</summary>
    public delegate void OnDownloadCompletedHandler(object sender, ScpAsyncCompletedEventArgs e);

    /// <summary>This event is fired when an asynchronous operation completes.</summary>
    public delegate void OnEncodePacketCompletedHandler(object sender, ScpAsyncCompletedEventArgs e);

    /// <summary>Represents the method that handles the EndTransfer event of an Scp component.</summary>
    public delegate void OnEndTransferHandler(object sender, ScpEndTransferEventArgs e);

    /// <summary>Represents the method that handles the Error event of an Scp component.</summary>
    public delegate void OnErrorHandler(object sender, ScpErrorEventArgs e);

    /// <summary>This event is fired when an asynchronous operation completes.</summary>
    public delegate void OnGetSSHParamBytesCompletedHandler(object sender, ScpAsyncCompletedEventArgs e);

    /// <summary>This event is fired when an asynchronous operation completes.</summary>
    public delegate void OnGetSSHParamCompletedHandler(object sender, ScpAsyncCompletedEventArgs e);

    /// <summary>Represents the method that handles the Log event of an Scp component.</summary>
    public delegate void OnLogHandler(object sender, ScpLogEventArgs e);

    /// <summary>Represents the method that handles the SSHCustomAuth event of an Scp component.</summary>
    public delegate void OnSSHCustomAuthHandler(object sender, ScpSSHCustomAuthEventArgs e);

    /// <summary>Represents the method that handles the SSHKeyboardInteractive event of an Scp component.</summary>
    public delegate void OnSSHKeyboardInteractiveHandler(object sender, ScpSSHKeyboardInteractiveEventArgs e);

    /// <summary>This event is fired when an asynchronous operation completes.</summary>
    public delegate void OnSSHLogoffCompletedHandler(object sender, ScpAsyncCompletedEventArgs e);

    /// <summary>This event is fired when an asynchronous operation completes.</summary>
    public delegate void OnSSHLogonCompletedHandler(object sender, ScpAsyncCompletedEventArgs e);

    /// <summary>Represents the method that handles the SSHServerAuthentication event of an Scp component.</summary>
    public delegate void OnSSHServerAuthenticationHandler(object sender, ScpSSHServerAuthenticationEventArgs e);

    /// <summary>Represents the method that handles the SSHStatus event of an Scp component.</summary>
    public delegate void OnSSHStatusHandler(object sender, ScpSSHStatusEventArgs e);

    /// <summary>This event is fired when an asynchronous operation completes.</summary>
    public delegate void OnSetSSHParamCompletedHandler(object sender, ScpAsyncCompletedEventArgs e);

    /// <summary>Represents the method that handles the StartTransfer event of an Scp component.</summary>
    public delegate void OnStartTransferHandler(object sender, ScpStartTransferEventArgs e);

    /// <summary>Represents the method that handles the Transfer event of an Scp component.</summary>
    public delegate void OnTransferHandler(object sender, ScpTransferEventArgs e);

    /// <summary>This event is fired when an asynchronous operation completes.</summary>
    public delegate void OnUploadCompletedHandler(object sender, ScpAsyncCompletedEventArgs e);

    #endregion
  }
}
