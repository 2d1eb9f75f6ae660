/*
 * Exposes an SFTP client as a designer-visible Component whose properties and methods forward to
 * one wrapped engine object, turning engine exceptions of type iph200kq into
 * BribeNexSSHSftpException. The engine calls back into this class through the public Fire methods.
 * Each one builds an event-args object, raises the matching public event, copies any
 * handler-editable value back into a one-element array the engine passed in, and hands handler
 * exceptions back to the engine. Methods run a lazy license check on their first call unless the
 * constructor got a key. Each Async variant runs the same engine call on a thread-pool task and
 * reports the outcome through its own Completed event. The asyncMethodName field makes a new async
 * call throw until the previous one has cleared it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using nsoftware.core;
using nsoftware.core.j2cs;
using iph200a = nsoftware.core.iph200a;
using iph200b = nsoftware.core.iph200b;

namespace nsoftware.BribeNexSSH {
  /// <summary>
  /// Implements ISftpEvents and ISSHEvents so the constructor can pass this instance to the engine
  /// as its event sink. From then on, engine activity surfaces through the Fire methods below.
  /// </summary>
  public class Sftp : Component, ISftpEvents, ISSHEvents {
    /// <summary>
    /// Wrapped engine that holds all protocol state; every public member below delegates to it and
    /// converts its iph200kq exceptions into BribeNexSSHSftpException.
    /// </summary>
    private iph200k1 obj;
    /// <summary>
    /// Lock object created once in the constructor and handed to the engine at construction.
    /// SyncRoot reads and writes the engine's value, not this field.
    /// </summary>
    private Object syncObj;
    #region Constructor and Destructor
    /// <summary>
    /// Runtime license key. Null or empty means none is known yet. It is filled by the key
    /// constructor, the RuntimeLicense setter, or a lookup inside the RuntimeLicense getter.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Once true, every public method skips DoLicenseCheck. Callers set it only after
    /// DoLicenseCheck returns, so an exception that escapes the check leaves it false and the next
    /// call checks again.
    /// </summary>
    private bool rtk_pass = false;
    private object uiContext;
    private static System.Boolean IsAndroid;
    private static System.Reflection.Assembly UIAssembly;

    /// <summary>
    /// Chains to the key constructor with an empty key, so no license check happens here; the first
    /// method call performs it instead.
    /// </summary>
    public Sftp() : this(""){}
    /// <summary>
    /// Runs the full engine setup through this("") first and only then stores the context, so the
    /// engine exists before the field is written.
    /// </summary>
    public Sftp(System.Object context) : this("") { 
      this.uiContext = context;
    }

    /// <summary>
    /// Empty while no async call is pending; otherwise holds the running method's name for the
    /// error message. Each Async method sets it before Task.Run and clears it in the task's finally
    /// block. Synchronous methods never look at it.
    /// </summary>
    string asyncMethodName = "";

    /// <summary>
    /// Creates the lock and engine, registers this instance as the event sink, then pushes starting
    /// values through the same engine calls the property setters use. As a result, each property
    /// starts at its DefaultValue, for example SSHPort at 22, Timeout at 60 and
    /// SSHCompressionAlgorithms at "none,zlib".
    /// </summary>
    public Sftp(string rtk) {
      // All default setters share one try block, so if one throws iph200kq the rest are skipped
      // and construction still succeeds with the engine's own values for them.
      try {
        syncObj = new object();
        obj = new iph200k1((ISftpEvents)this, syncObj);
        obj.i("");
        obj.dx(0);
        obj.b(false);
        obj.j("");
        obj.k("");
        obj.f(2);
        obj.z("none,zlib");
        obj.aa("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com");
        obj.y("");
        obj.t("");
        obj.j(22);
        obj.s("");
        obj.a((long)0);
        obj.dv(60);
      }
      catch (iph200kq) {}
      // A non-empty key is stored and checked at once, and rtk_pass is then set so no method
      // repeats the check. A null or empty key defers the check to the first method call.
      if (rtk != null && rtk.Length > 0) {
        this.rtk = rtk;
        DoLicenseCheck();
        rtk_pass = true;
      }
    }

    /// <summary>
    /// Disposes the wrapped engine; called from Dispose(bool) for both the disposing and finalizing
    /// paths.
    /// </summary>
    private void MyDispose() {
      obj.Dispose();
    }

    /// <summary>
    /// The finally block makes sure Component's own disposal runs even if disposing the engine
    /// throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Passes rtk to the license helper. Only iph200a is caught: its message and a fixed title go
    /// to ShowTrialDialog and the flag is set. Any other exception type propagates to the calling
    /// method before that method sets rtk_pass.
    /// </summary>
    private void DoLicenseCheck() {
      try {
        iph200b.a(17, typeof(Sftp), rtk);
      }
      catch (iph200a e) {
        String name = "BribeNex SSH 2020 (Sftp)";
        String message = e.Message;
        ShowTrialDialog(message, name);
        rtk_pass = true;
      }
    }

    private void ShowTrialDialog(String error, String title) {
    }

    /// <summary>
    /// The getter returns the cached key when present. Otherwise it asks the license helper for
    /// one, ignoring any exception, stores the answer in rtk and returns "" if it is still null. A
    /// read can therefore change what Config("LicenseInfo") later sees.
    /// </summary>
    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("SFTP")]
    [DefaultValue("")]
    public string RuntimeLicense {
      get {
        if (rtk != null && rtk.Length > 0) 
          return rtk;
        try {
          int val = 0;
          rtk = iph200b.a(17, typeof(Sftp), ref val);
        }
        catch (System.Exception) {}
        if (rtk != null) 
          return rtk;
        return "";
      }
      // A non-empty value replaces the key, and the exact string "-" then clears it to null. For
      // example, "-" first sets rtk to "-" and then to null. Null or "" leaves the current key
      // unchanged.
      set { 
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        if (value == "-") {
          rtk = null;
        }
      }
    }
    #endregion
    
    #region Public Properties
    /// <summary>
    /// The getter returns a fixed string and the setter discards its value, so the designer can
    /// list the property without it ever changing.
    /// </summary>
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("BribeNex SSH 2020 - www.nsoftware.example")]
    public string About {
      get { return "BribeNex SSH 2020 [Build 7928]"; }
      set { }
    }
    #endregion

    #region Events
    #region Declarations

		// OnConnected

    [Description("Fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;
    /// <summary>
    /// FireConnected and the other Fire methods build event args only when a handler is attached,
    /// so with no subscribers the engine call costs nothing more.
    /// </summary>
    public delegate void OnConnectedHandler(object sender, SftpConnectedEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(int statusCode, string description) {
      if (OnConnected != null) {
        SftpConnectedEventArgs e = new SftpConnectedEventArgs();
        // Each event-args object takes its Charset from the engine at the moment of firing, so a
        // handler sees the engine's current setting.
        e.Charset = obj.en();
				e._StatusCode = statusCode;
				e._Description = description;
        try {
          // A handler exception does not escape to the engine's caller. It is wrapped with error
          // code -1 and a prefixed message, reported to OnError through ReportEventError, then
          // handed to the engine through the iph200kl cast.
          OnConnected(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
			}
		}

		// OnConnectionStatus

    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus;
    /// <summary>
    /// Same shape as FireConnected, with the connection event name carried alongside the status
    /// code and description.
    /// </summary>
    public delegate void OnConnectionStatusHandler(object sender, SftpConnectionStatusEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
      if (OnConnectionStatus != null) {
        SftpConnectionStatusEventArgs e = new SftpConnectionStatusEventArgs();
        e.Charset = obj.en();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;
        try {
          OnConnectionStatus(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the ConnectionStatus event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
			}
		}

		// OnDirList

    [Description("Fired when a directory entry is received.")]
    public event OnDirListHandler OnDirList;
    /// <summary>
    /// Builds one args object per directory entry the engine reports, carrying name, size, time and
    /// the directory and symlink flags.
    /// </summary>
    public delegate void OnDirListHandler(object sender, SftpDirListEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDirList(string dirEntry, string fileName, bool isDir, long fileSize, string fileTime, bool isSymlink) {
      if (OnDirList != null) {
        SftpDirListEventArgs e = new SftpDirListEventArgs();
        e.Charset = obj.en();
				e._DirEntry = dirEntry;
				e._FileName = fileName;
				e._IsDir = isDir;
				e._FileSize = fileSize;
				e._FileTime = fileTime;
				e._IsSymlink = isSymlink;
        try {
          OnDirList(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the DirList event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
			}
		}

		// OnDisconnected

    [Description("Fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;
    /// <summary>
    /// Same wrapping rules as FireConnected: nothing is built without a subscriber, and handler
    /// exceptions become -1 coded errors.
    /// </summary>
    public delegate void OnDisconnectedHandler(object sender, SftpDisconnectedEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(int statusCode, string description) {
      if (OnDisconnected != null) {
        SftpDisconnectedEventArgs e = new SftpDisconnectedEventArgs();
        e.Charset = obj.en();
				e._StatusCode = statusCode;
				e._Description = description;
        try {
          OnDisconnected(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
			}
		}

		// OnEndTransfer

    [Description("Fired when a file completes downloading/uploading.")]
    public event OnEndTransferHandler OnEndTransfer;
    /// <summary>
    /// Direction, local path and remote path are passed through unchanged from the engine's call.
    /// </summary>
    public delegate void OnEndTransferHandler(object sender, SftpEndTransferEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction, string localFile, string remoteFile) {
      if (OnEndTransfer != null) {
        SftpEndTransferEventArgs e = new SftpEndTransferEventArgs();
        e.Charset = obj.en();
				e._Direction = direction;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
        try {
          OnEndTransfer(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
			}
		}

		// OnError

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    /// <summary>
    /// Raised by the engine for delivery errors and also by ReportEventError when another event's
    /// handler fails.
    /// </summary>
    public delegate void OnErrorHandler(object sender, SftpErrorEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description, string localFile, string remoteFile) {
      if (OnError != null) {
        SftpErrorEventArgs e = new SftpErrorEventArgs();
        e.Charset = obj.en();
				e._ErrorCode = errorCode;
				e._Description = description;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
        try {
          OnError(this, e);
				}
				catch (System.Exception ex) {
					// Unlike the other Fire methods, this catch does not call ReportEventError.
					// That helper would invoke OnError again, so a throwing OnError handler would
					// otherwise be re-entered from its own failure.
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
			}
		}

		// OnLog

    [Description("Fires once for each log message.")]
    public event OnLogHandler OnLog;
    /// <summary>
    /// Carries level, message and log type from the engine; one call of this method raises the
    /// event once.
    /// </summary>
    public delegate void OnLogHandler(object sender, SftpLogEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (OnLog != null) {
        SftpLogEventArgs e = new SftpLogEventArgs();
        e.Charset = obj.en();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;
        try {
          OnLog(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
			}
		}

		// OnSSHCustomAuth

    [Description("Fired when the component is doing custom authentication.")]
    public event OnSSHCustomAuthHandler OnSSHCustomAuth;
    /// <summary>
    /// The engine passes the packet as a one-element array so the handler can replace it. The array
    /// must have at least one element whenever a handler is attached.
    /// </summary>
    public delegate void OnSSHCustomAuthHandler(object sender, SftpSSHCustomAuthEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHCustomAuth(string[] packet) {
      if (OnSSHCustomAuth != null) {
        SftpSSHCustomAuthEventArgs e = new SftpSSHCustomAuthEventArgs();
        e.Charset = obj.en();
				e._Packet = packet[0];
        try {
          OnSSHCustomAuth(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the SSHCustomAuth event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
				// Written back after the try/catch, so a value the handler set before throwing
				// still reaches the engine. With no handler attached, packet[0] is left as the
				// engine supplied it.
				packet[0] = e._Packet;
			}
		}

		// OnSSHKeyboardInteractive

    [Description("Fired when the component receives a request for user input from the server.")]
    public event OnSSHKeyboardInteractiveHandler OnSSHKeyboardInteractive;
    /// <summary>
    /// The response travels in response[0] both ways. The engine's initial value is shown to the
    /// handler, and whatever the handler leaves in e._Response is returned.
    /// </summary>
    public delegate void OnSSHKeyboardInteractiveHandler(object sender, SftpSSHKeyboardInteractiveEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHKeyboardInteractive(string name, string instructions, string prompt, string[] response, bool echoResponse) {
      if (OnSSHKeyboardInteractive != null) {
        SftpSSHKeyboardInteractiveEventArgs e = new SftpSSHKeyboardInteractiveEventArgs();
        e.Charset = obj.en();
				e._Name = name;
				e._Instructions = instructions;
				e._Prompt = prompt;
				e._Response = response[0];
				e._EchoResponse = echoResponse;
        try {
          OnSSHKeyboardInteractive(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the SSHKeyboardInteractive event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
				// Runs even when the handler threw, so a partial response set before the exception
				// is kept.
				response[0] = e._Response;
			}
		}

		// OnSSHServerAuthentication

    [Description("Fired after the server presents its public key to the client.")]
    public event OnSSHServerAuthenticationHandler OnSSHServerAuthentication;
    /// <summary>
    /// accept[0] carries the accept decision in and out. With no handler attached the engine's
    /// starting value stands untouched.
    /// </summary>
    public delegate void OnSSHServerAuthenticationHandler(object sender, SftpSSHServerAuthenticationEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHServerAuthentication(byte[] hostKey, string fingerprint, string keyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSHServerAuthentication != null) {
        SftpSSHServerAuthenticationEventArgs e = new SftpSSHServerAuthenticationEventArgs();
        e.Charset = obj.en();
				e._HostKeyB = hostKey;
				e._Fingerprint = fingerprint;
				e._KeyAlgorithm = keyAlgorithm;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
        try {
          OnSSHServerAuthentication(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the SSHServerAuthentication event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
				// Copies the handler's decision back. If the handler threw after changing
				// e._Accept, the changed value is still returned.
				accept[0] = e._Accept;
			}
		}

		// OnSSHStatus

    [Description("Shows the progress of the secure connection.")]
    public event OnSSHStatusHandler OnSSHStatus;
    /// <summary>
    /// Forwards a single progress message string from the engine to subscribers.
    /// </summary>
    public delegate void OnSSHStatusHandler(object sender, SftpSSHStatusEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHStatus(string message) {
      if (OnSSHStatus != null) {
        SftpSSHStatusEventArgs e = new SftpSSHStatusEventArgs();
        e.Charset = obj.en();
				e._Message = message;
        try {
          OnSSHStatus(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the SSHStatus event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
			}
		}

		// OnStartTransfer

    [Description("Fired when a file starts downloading/uploading.")]
    public event OnStartTransferHandler OnStartTransfer;
    /// <summary>
    /// Raised at the start of each upload or download with the same direction and path values later
    /// passed to FireEndTransfer.
    /// </summary>
    public delegate void OnStartTransferHandler(object sender, SftpStartTransferEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction, string localFile, string remoteFile) {
      if (OnStartTransfer != null) {
        SftpStartTransferEventArgs e = new SftpStartTransferEventArgs();
        e.Charset = obj.en();
				e._Direction = direction;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
        try {
          OnStartTransfer(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
			}
		}

		// OnTransfer

    [Description("Fired during file download/upload.")]
    public event OnTransferHandler OnTransfer;
    /// <summary>
    /// cancel[0] is an in/out flag. The handler sees the engine's current value through e._Cancel
    /// and may change it; the data bytes are handed over as received from the engine.
    /// </summary>
    public delegate void OnTransferHandler(object sender, SftpTransferEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, string localFile, string remoteFile, long bytesTransferred, int percentDone, byte[] text, bool[] cancel) {
      if (OnTransfer != null) {
        SftpTransferEventArgs e = new SftpTransferEventArgs();
        e.Charset = obj.en();
				e._Direction = direction;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;
				e._Cancel = cancel[0];
        try {
          OnTransfer(this, e);
				}
				catch (System.Exception ex) {
					iph200kq eTemp = new iph200kq(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(eTemp);
					((iph200kl)obj).a((System.Exception)eTemp);
				}
				// Copied back even after a handler exception, so a handler that set Cancel before
				// failing still has its request passed to the engine.
				cancel[0] = e._Cancel;
			}
		}

    /// <summary>
    /// Reports a handler failure to OnError using the wrapped exception's code and description.
    /// Unlike FireError it sets no Charset and catches nothing, so an exception from the OnError
    /// handler propagates out of the calling Fire method's catch block before the engine is told.
    /// </summary>
    private void ReportEventError(iph200kq ce) {
      if (OnError != null) {
				SftpErrorEventArgs e = new SftpErrorEventArgs();
				e._ErrorCode = ce.a();
				e._Description = ce.b();
				OnError(this, e);
      }
    }
    #endregion

    #region Async

    /// <summary>
    /// One completion event per async method. Each is raised on the task's thread after
    /// asyncMethodName is cleared; its args carry an error code and description only when the
    /// engine call threw iph200kq.
    /// </summary>
    public event OnAppendCompletedHandler AppendCompleted;
    public delegate void OnAppendCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnCreateFileCompletedHandler CreateFileCompleted;
    public delegate void OnCreateFileCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnDecodePacketCompletedHandler DecodePacketCompleted;
    public delegate void OnDecodePacketCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnDeleteFileCompletedHandler DeleteFileCompleted;
    public delegate void OnDeleteFileCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnDownloadCompletedHandler DownloadCompleted;
    public delegate void OnDownloadCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnEncodePacketCompletedHandler EncodePacketCompleted;
    public delegate void OnEncodePacketCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnGetSSHParamCompletedHandler GetSSHParamCompleted;
    public delegate void OnGetSSHParamCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnGetSSHParamBytesCompletedHandler GetSSHParamBytesCompleted;
    public delegate void OnGetSSHParamBytesCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnListDirectoryCompletedHandler ListDirectoryCompleted;
    public delegate void OnListDirectoryCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnMakeDirectoryCompletedHandler MakeDirectoryCompleted;
    public delegate void OnMakeDirectoryCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnQueueFileCompletedHandler QueueFileCompleted;
    public delegate void OnQueueFileCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnRemoveDirectoryCompletedHandler RemoveDirectoryCompleted;
    public delegate void OnRemoveDirectoryCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnRenameFileCompletedHandler RenameFileCompleted;
    public delegate void OnRenameFileCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnSetSSHParamCompletedHandler SetSSHParamCompleted;
    public delegate void OnSetSSHParamCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnSSHLogoffCompletedHandler SSHLogoffCompleted;
    public delegate void OnSSHLogoffCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnSSHLogonCompletedHandler SSHLogonCompleted;
    public delegate void OnSSHLogonCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnUpdateFileAttributesCompletedHandler UpdateFileAttributesCompleted;
    public delegate void OnUpdateFileAttributesCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);
    public event OnUploadCompletedHandler UploadCompleted;
    public delegate void OnUploadCompletedHandler(object sender, SftpAsyncCompletedEventArgs e);

    #endregion


    #endregion

    #region Runtime Properties (Not available at design time)

    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot { get { return obj.ek(); } set { obj.dg(value); } }
    [Description("Triggers a connection or disconnection.")]
    [DefaultValue(false)]
    [Category("SFTP")]
    public bool Connected {
      get {
        try {
          return obj.c2();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.ir(value);
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    #region DirList Property Implementation

    [Category("SFTP")]
    [Description("Collection of entries resulting in the last directory listing.")]
    public DirEntryList DirList {
      // Every read builds a new DirEntryList over the engine's current collection, so two reads
      // return distinct wrapper objects.
      get {
        try {
          return new DirEntryList(obj.n(), true);
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
        
      }
    }

    #endregion    

    
    #region FileAttributes Property Implementation

    [Description("The attributes of the RemoteFile .")]
    [Category("SFTP")]
    public SFTPFileAttributes FileAttributes {
      get {
        try {
          iph200k9 retVal  = obj.ah();
          return  retVal == null ? null : new SFTPFileAttributes(retVal);
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.a(value == null ? null : value.Unwrap());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    /// <summary>
    /// Designer serialization calls ShouldSerialize methods to decide whether to persist the
    /// property. This one persists whenever an attributes object exists, and it reads the property,
    /// so it can throw BribeNexSSHSftpException.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFileAttributes() { return (FileAttributes != null); }
    #endregion
    
    
    [Category("SFTP")]
    [DefaultValue(false)]
    [Description("Returns true if the file specified by RemoteFile exists on the remote server.")]
    public bool FileExists {
      // Each read asks the engine again; nothing is cached in this class.
      get {
        try {
          return obj.ag();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }

    #region Firewall Property Implementation

    [Description("A set of properties related to firewall access.")]
    [Category("SFTP")]
    public Firewall Firewall {
      get {
        try {
          iph200f5 retVal  = obj.j3();
          return  retVal == null ? null : new Firewall(retVal);
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.j4(value == null ? null : value.Unwrap());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    /// <summary>
    /// Persists Firewall in designer code whenever the engine returns a non-null object.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() { return (Firewall != null); }
    #endregion
    
    
    [Description("The current status of the component.")]
    [Category("SFTP")]
    [DefaultValue(true)]
    public bool Idle {
      // Reflects the engine's busy state. It is separate from asyncMethodName, which only tracks
      // this wrapper's pending Async call.
      get {
        try {
          return obj.o();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [DefaultValue("")]
    [Category("SFTP")]
    [Description("The path to a local file for upload/download.")]
    public string LocalFile {
      get {
        try {
          return (string) (obj.t());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.i((string) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [Category("SFTP")]
    [DefaultValue("")]
    public string LocalHost {
      get {
        try {
          return obj.d0();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.dy((string) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [Category("SFTP")]
    [Description("The TCP port in the local host where the component binds.")]
    [DefaultValue(0)]
    public int LocalPort {
      // An int with DefaultValue 0, matching the value the constructor pushes.
      get {
        try {
          return obj.dz();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.dx((int) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [Category("SFTP")]
    [DefaultValue(false)]
    [Description("Whether or not the component should overwrite files during transfer.")]
    public bool Overwrite {
      // Starts false through the constructor's default; the engine interprets the flag.
      get {
        try {
          return obj.s();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.b((bool) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [DefaultValue("")]
    [Category("SFTP")]
    [Description("The name of the remote file for uploading, downloading, etc.")]
    public string RemoteFile {
      // Starts as "" through the constructor's defaults. Several methods take no file argument and
      // so rely on engine state such as this.
      get {
        try {
          return (string) (obj.u());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.j((string) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [Category("SFTP")]
    [Description("The current path in the SFTP server.")]
    [DefaultValue("")]
    public string RemotePath {
      // Read and written directly on the engine; starts as "".
      get {
        try {
          return (string) (obj.x());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.k((string) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }

    #region SSHAcceptServerHostKey Property Implementation

    [Category("SFTP")]
    [Description("Instructs the component to accept the server host key that matches the supplied key.")]
    public Certificate SSHAcceptServerHostKey {
      get {
        try {
          iph200fd retVal  = obj.am();
          return  retVal == null ? null : new Certificate(retVal);
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          ((iph200lj)(obj)).a(value == null ? null : value.Unwrap());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    /// <summary>
    /// Persists the accepted host key in designer code only when the engine reports one.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSHAcceptServerHostKey() { return (SSHAcceptServerHostKey != null); }
    #endregion

    
    [Description("The authentication method to be used the component when calling SSHLogon .")]
    [DefaultValue(SftpSSHAuthModes.amPassword)]
    [Category("SFTP")]
    public SftpSSHAuthModes SSHAuthMode {
      get {
        try {
          return (SftpSSHAuthModes) obj.aq();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.f((int) value);
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }

    #region SSHCert Property Implementation

    [Category("SFTP")]
    [Description("A certificate to be used for authenticating the SSHUser .")]
    public Certificate SSHCert {
      get {
        try {
          iph200fd retVal  = obj.ba();
          return  retVal == null ? null : new Certificate(retVal);
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          ((iph200lf)(obj)).b(value == null ? null : value.Unwrap());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    /// <summary>
    /// Persists the certificate in designer code only while the engine holds one.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSHCert() { return (SSHCert != null); }
    #endregion
    
    
    [Description("A comma-separated list containing all allowable compression algorithms.")]
    [Category("SFTP")]
    [DefaultValue("none,zlib")]
    public string SSHCompressionAlgorithms {
      get {
        try {
          return (string) (obj.a3());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.z((string) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
    [Description("A comma-separated list containing all allowable encryption algorithms.")]
    [Category("SFTP")]
    public string SSHEncryptionAlgorithms {
      get {
        try {
          return (string) (obj.a4());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.aa((string) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [DefaultValue("")]
    [Description("The address of the SSH host.")]
    [Category("SFTP")]
    public string SSHHost {
      get {
        try {
          return (string) (obj.a0());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.y((string) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [DefaultValue("")]
    [Description("The password for SSH password-based authentication.")]
    [Category("SFTP")]
    public string SSHPassword {
      get {
        try {
          return (string) (obj.ap());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.t((string) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [Description("The port on the SSH server where the SSH service is running; by default, 22.")]
    [Category("SFTP")]
    [DefaultValue(22)]
    public int SSHPort {
      get {
        try {
          return obj.a1();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.j((int) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [DefaultValue("")]
    [Category("SFTP")]
    [Description("The username for SSH authentication.")]
    public string SSHUser {
      get {
        try {
          return (string) (obj.ao());
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.s((string) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [Description("The offset in bytes at which to begin the Upload or Download.")]
    [Category("SFTP")]
    [DefaultValue(0L)]
    public long StartByte {
      get {
        try {
          return obj.v();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.a((long) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }
    
    [Category("SFTP")]
    [DefaultValue(60)]
    [Description("A timeout for the component.")]
    public int Timeout {
      get {
        try {
          return obj.eb();
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
      set {
        try {
          obj.dv((int) (value));
        }
        catch (iph200kq e) {
          throw(new BribeNexSSHSftpException(e));
        }
      }
    }

    #endregion Runtime Properties

    #region Methods
    /// <summary>
    /// The synchronous methods below share one shape: run the license check once, call the engine,
    /// and rethrow engine errors as BribeNexSSHSftpException.
    /// </summary>
    public void Append() {
      // The lazy license check. Its placement before the try means a license exception escapes
      // untranslated, not as BribeNexSSHSftpException.
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.z();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// Order matters: license check, then the pending-call check, then the name is recorded, and
    /// only then is the task started. The pending-call check throws InvalidOperationException
    /// synchronously instead of returning a faulted task.
    /// </summary>
    public Task AppendAsync() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "AppendAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        // iph200kq is caught and not rethrown, so the returned Task completes successfully even
        // when the engine fails. Callers must read the AppendCompleted args to learn of the error.
        try {
          obj.z();
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          // Cleared before the completion event so its handler can start another async call. Being
          // in finally, it also clears when a non-iph200kq exception faults the task.
          asyncMethodName = "";
          if (this.AppendCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.AppendCompleted(this, e);
          }
        }
      });
    }
    
    /// <summary>
    /// Three exact, case-sensitive keys are answered locally without the license check or the
    /// engine: "NodeID", "BuildInfo" and "LicenseInfo". Any other string, including null, goes to
    /// the engine after the license check.
    /// </summary>
    public string Config(string configurationString) {
      if (configurationString == "NodeID") {
        return iph200ev.a();
      }
      if (configurationString == "BuildInfo") {
        return "20.0.7928";
      }
      if (configurationString == "LicenseInfo") {
        // Passes rtk as it stands, which may be null if no key was ever supplied or looked up.
        return iph200b.a(17, typeof(Sftp), (string)rtk, "");
      }
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return (string) (obj.a2(configurationString));
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// Forwards the file name to the engine unchanged after the lazy license check.
    /// </summary>
    public void CreateFile(string fileName) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.l(fileName);
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// The lambda captures fileName, so the value passed here is what the background call uses.
    /// </summary>
    public Task CreateFileAsync(string fileName) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "CreateFileAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.l(fileName);
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.CreateFileCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.CreateFileCompleted(this, e);
          }
        }
      });
    }
    
    /// <param name="encodedPacket">An encoded SSH packet.</param>		
    public byte[] DecodePacket(string encodedPacket) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return (byte[]) (obj.ag(encodedPacket));
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <param name="encodedPacket">An encoded SSH packet.</param>		
    public Task<IList<byte>> DecodePacketAsync(string encodedPacket) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "DecodePacketAsync";
      return Task.Run<IList<byte>>(() => {
        iph200kq ex = null;
        IList<byte> __result = null;
        try {
          __result = obj.ag(encodedPacket);
        } catch (iph200kq _ex) {
          ex = _ex;
        } finally {
          asyncMethodName = "";
          if (this.DecodePacketCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.DecodePacketCompleted(this, e);
          }
        }
        // Runs after the finally block, so DecodePacketCompleted has already fired by the time the
        // caller sees the result.
        return __result;
      });
    }
    
    /// <param name="fileName">The name of the remote file that is to be deleted.</param>		
    public void DeleteFile(string fileName) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.m(fileName);
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <param name="fileName">The name of the remote file that is to be deleted.</param>		
    public Task DeleteFileAsync(string fileName) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "DeleteFileAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.m(fileName);
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.DeleteFileCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.DeleteFileCompleted(this, e);
          }
        }
      });
    }

    #region DoEvents Method Implementation

    /// <summary>
    /// Has no async counterpart and does not check asyncMethodName, so it can run while an async
    /// call is pending.
    /// </summary>
    public void DoEvents() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.jl();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    #endregion
    
    #region Download Method Implementation

    /// <summary>
    /// Takes no arguments; the engine supplies paths and offsets from its own state.
    /// </summary>
    public void Download() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.aa();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// A failed download still completes the returned task normally; DownloadCompleted's args hold
    /// the error code and description.
    /// </summary>
    public Task DownloadAsync() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "DownloadAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.aa();
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.DownloadCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.DownloadCompleted(this, e);
          }
        }
      });
    }

    #endregion
    
    /// <param name="packet">The decoded packet.</param>		
    public string EncodePacket(byte[] packet) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return (string) (obj.d(packet));
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <param name="packet">The decoded packet.</param>		
    public Task<string> EncodePacketAsync(byte[] packet) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "EncodePacketAsync";
      return Task.Run<string>(() => {
        iph200kq ex = null;
        string __result = null;
        try {
          __result = obj.d(packet);
        } catch (iph200kq _ex) {
          ex = _ex;
        } finally {
          asyncMethodName = "";
          if (this.EncodePacketCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.EncodePacketCompleted(this, e);
          }
        }
        return __result;
      });
    }
    
    #region GetSSHParam Method Implementation

    /// <param name="payload">The SSH Packet.</param>		
    /// <param name="field">The field to query.</param>		
    public string GetSSHParam(byte[] payload, string field) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return (string) (obj.c(payload,field));
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    #endregion

    /// <param name="payload">The SSH Packet.</param>		
    /// <param name="field">The field to query.</param>		
    public Task<string> GetSSHParamAsync(byte[] payload, string field) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetSSHParamAsync";
      return Task.Run<string>(() => {
        iph200kq ex = null;
        string __result = null;
        try {
          __result = obj.c(payload,field);
        } catch (iph200kq _ex) {
          ex = _ex;
        } finally {
          asyncMethodName = "";
          if (this.GetSSHParamCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.GetSSHParamCompleted(this, e);
          }
        }
        return __result;
      });
    }
    
    #region GetSSHParamBytes Method Implementation

    /// <param name="payload">The SSH Packet.</param>		
    /// <param name="field">The field to query.</param>		
    public byte[] GetSSHParamBytes(byte[] payload, string field) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return (byte[]) (obj.b(payload,field));
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    #endregion

    /// <param name="payload">The SSH Packet.</param>		
    /// <param name="field">The field to query.</param>		
    public Task<IList<byte>> GetSSHParamBytesAsync(byte[] payload, string field) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetSSHParamBytesAsync";
      return Task.Run<IList<byte>>(() => {
        iph200kq ex = null;
        IList<byte> __result = null;
        try {
          __result = obj.b(payload,field);
        } catch (iph200kq _ex) {
          ex = _ex;
        } finally {
          asyncMethodName = "";
          if (this.GetSSHParamBytesCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.GetSSHParamBytesCompleted(this, e);
          }
        }
        return __result;
      });
    }

    #region Interrupt Method Implementation

    /// <summary>
    /// Like DoEvents, it ignores asyncMethodName, so it can be called while an async task is
    /// running on another thread.
    /// </summary>
    public void Interrupt() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.dw();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    #endregion
    
    #region ListDirectory Method Implementation

    /// <summary>
    /// Takes no arguments; the engine lists from its own current state.
    /// </summary>
    public void ListDirectory() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ab();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// The completion event fires after the engine call returns, on the task's thread and not on
    /// the caller's thread.
    /// </summary>
    public Task ListDirectoryAsync() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "ListDirectoryAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.ab();
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.ListDirectoryCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.ListDirectoryCompleted(this, e);
          }
        }
      });
    }

    #endregion
    
    #region MakeDirectory Method Implementation

    /// <summary>
    /// Forwards the new directory name unchanged.
    /// </summary>
    public void MakeDirectory(string newDir) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.n(newDir);
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// newDir is captured by the lambda and read when the task runs.
    /// </summary>
    public Task MakeDirectoryAsync(string newDir) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "MakeDirectoryAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.n(newDir);
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.MakeDirectoryCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.MakeDirectoryCompleted(this, e);
          }
        }
      });
    }

    #endregion
    
    #region QueueFile Method Implementation

    /// <param name="localFile">The path for the file on the local machine.</param>		
    /// <param name="remoteFile">The remote file to upload to (Can be an absolute path or the file name only).</param>		
    public void QueueFile(string localFile, string remoteFile) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.a(localFile,remoteFile);
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <param name="localFile">The path for the file on the local machine.</param>		
    /// <param name="remoteFile">The remote file to upload to (Can be an absolute path or the file name only).</param>		
    public Task QueueFileAsync(string localFile, string remoteFile) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "QueueFileAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.a(localFile,remoteFile);
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.QueueFileCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.QueueFileCompleted(this, e);
          }
        }
      });
    }

    #endregion
    
    #region RemoveDirectory Method Implementation

    /// <param name="dirName">Name of the directory.</param>		
    public void RemoveDirectory(string dirName) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.o(dirName);
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <param name="dirName">Name of the directory.</param>		
    public Task RemoveDirectoryAsync(string dirName) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "RemoveDirectoryAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.o(dirName);
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.RemoveDirectoryCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.RemoveDirectoryCompleted(this, e);
          }
        }
      });
    }

    #endregion
    
    #region RenameFile Method Implementation

    /// <summary>
    /// Takes only the new name; the engine's own state determines which file is renamed.
    /// </summary>
    public void RenameFile(string newName) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.p(newName);
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// newName is captured when the method is called, so later property changes do not affect it.
    /// </summary>
    public Task RenameFileAsync(string newName) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "RenameFileAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.p(newName);
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.RenameFileCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.RenameFileCompleted(this, e);
          }
        }
      });
    }
    
    #endregion
    
    #region Reset Method Implementation

    /// <summary>
    /// Resets the engine only. asyncMethodName, rtk and rtk_pass belong to this wrapper and keep
    /// their values.
    /// </summary>
    public void Reset() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.h5();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    #endregion

    #region ResetQueue Method Implementation

    /// <summary>
    /// Has no async counterpart and forwards straight to the engine after the license check.
    /// </summary>
    public void ResetQueue() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ae();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    #endregion

    #region SetDownloadStream Method Implementation

    /// <summary>
    /// Wraps the .NET Stream through iph200p.a before handing it to the engine. Nothing in this
    /// class disposes the stream, so the caller keeps ownership.
    /// </summary>
    public void SetDownloadStream(Stream downloadStream) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.a(iph200p.a(downloadStream));
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }
    #endregion

    
    #region SetSSHParam Method Implementation

    /// <param name="payload">The SSH Packet.</param>		
    /// <param name="fieldType">The type of field to set.</param>		
    /// <param name="fieldValue">The value of the field to be set.</param>		
    public byte[] SetSSHParam(byte[] payload, string fieldType, string fieldValue) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return (byte[]) (obj.a(payload,fieldType,fieldValue));
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <param name="payload">The SSH Packet.</param>		
    /// <param name="fieldType">The type of field to set.</param>		
    /// <param name="fieldValue">The value of the field to be set.</param>		
    public Task<IList<byte>> SetSSHParamAsync(byte[] payload, string fieldType, string fieldValue) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SetSSHParamAsync";
      return Task.Run<IList<byte>>(() => {
        iph200kq ex = null;
        IList<byte> __result = null;
        try {
          __result = obj.a(payload,fieldType,fieldValue);
        } catch (iph200kq _ex) {
          ex = _ex;
        } finally {
          asyncMethodName = "";
          if (this.SetSSHParamCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.SetSSHParamCompleted(this, e);
          }
        }
        return __result;
      });
    }
    #endregion

    #region SetUploadStream Method Implementation

    /// <summary>
    /// Mirrors SetDownloadStream: the stream is wrapped and passed on, and this class never
    /// disposes it.
    /// </summary>
    public void SetUploadStream(Stream uploadStream) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.b(iph200p.a(uploadStream));
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }
    #endregion

    #region SSHLogoff Method Implementation

    /// <summary>
    /// Forwards to the engine with no arguments after the license check.
    /// </summary>
    public void SSHLogoff() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.gy();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// A failure to log off is reported only through SSHLogoffCompleted's args.
    /// </summary>
    public Task SSHLogoffAsync() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SSHLogoffAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.gy();
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.SSHLogoffCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.SSHLogoffCompleted(this, e);
          }
        }
      });
    }
    #endregion

    
    #region SSHLogon Method Implementation

    /// <param name="SSHHost">The address of the SSH host.</param>		
    /// <param name="SSHPort">The port on the SSH server where the SSH service is running; by default, 22.</param>		
    public void SSHLogon(string SSHHost, int SSHPort) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.b(SSHHost,SSHPort);
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <param name="SSHHost">The address of the SSH host.</param>		
    /// <param name="SSHPort">The port on the SSH server where the SSH service is running; by default, 22.</param>		
    public Task SSHLogonAsync(string SSHHost, int SSHPort) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SSHLogonAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.b(SSHHost,SSHPort);
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.SSHLogonCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.SSHLogonCompleted(this, e);
          }
        }
      });
    }
    #endregion

    #region UpdateFileAttributes Method Implementation

    /// <summary>
    /// Takes no arguments; the engine uses its own current state.
    /// </summary>
    public void UpdateFileAttributes() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ad();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// Clears asyncMethodName before raising UpdateFileAttributesCompleted, so the handler may
    /// start the next async call.
    /// </summary>
    public Task UpdateFileAttributesAsync() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "UpdateFileAttributesAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.ad();
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.UpdateFileAttributesCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.UpdateFileAttributesCompleted(this, e);
          }
        }
      });
    }
    #endregion
    
    #region Upload Method Implementation

    /// <summary>
    /// Takes no arguments; paths, stream and offset come from the engine's current state.
    /// </summary>
    public void Upload() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ac();
      }
      catch (iph200kq e) {
        throw(new BribeNexSSHSftpException(e));
      }
    }

    /// <summary>
    /// As with DownloadAsync, the task completes normally on engine errors; inspect
    /// UploadCompleted's args for the error code and description.
    /// </summary>
    public Task UploadAsync() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "UploadAsync";
      return Task.Run(() => {
        iph200kq ex = null;
        try {
          obj.ac();
        }
        catch (iph200kq _ex) {
          ex = _ex;
        }
        finally {
          asyncMethodName = "";
          if (this.UploadCompleted != null) {
            SftpAsyncCompletedEventArgs e = new SftpAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            this.UploadCompleted(this, e);
          }
        }
      });
    }

    #endregion


    #endregion


  }
}
