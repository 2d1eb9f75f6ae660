/*
 * Presents a component whose properties, operations and events all pass through to one inner core
 * object, built in the string constructor, which receives this instance and a private lock object.
 * Property accessors and synchronous operations call that object directly and turn its core
 * exception into ZenleRixHadoopdfsException. Operations also run a check guarded by rtk_pass the
 * first time any of them is called. Each Async operation runs the same inner call on the thread
 * pool, admits one call at a time through asyncMethodName, and reports core failures only through
 * its Completed event. The public Fire methods build event-args objects stamped with the inner
 * charset, and route any exception thrown by a handler to the Error event and back to the inner
 * object.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
  // <summary>
  //   The Hadoopdfs component allows uploading and downloading of files in a Hadoop WebHDFS server.
  // </summary>
  // <remarks>
  //   <p>The Hadoopdfs component provides functionality to List, Upload, Download and perform other operations on files and directories.</p>
  //   <p><b>Creating a Client</b></p>
  //   <p>The URL and User properties should be set before any interaction with the server.</p>
  //   <p><b>Uploading and Appending a File</b></p>
  //   <p>The LocalFile property should be set to the full path to the local file to be uploaded. If the property is set to "", the file content is uploaded from the <see cref="Hadoopdfs.ResourceData">ResourceData</see> property.</p>
  //   <p>Use the <see cref="Hadoopdfs.UploadFile">UploadFile</see> method to upload a file to the remote server. Use the <see cref="Hadoopdfs.AppendFile">AppendFile</see> method to append data to an existing file.</p>
  //   <p><b>Downloading a File</b></p>
  //   <p>Set the LocalFile property to the desired location of the local file into which to download the remote file. If the LocalFile property is set to an empty string (the default), then the remote file is downloaded into the <see cref="Hadoopdfs.ResourceData">ResourceData</see> property. The <see cref="Hadoopdfs.StartByte">StartByte</see> and <see cref="Hadoopdfs.ReadBytes">ReadBytes</see> properties which default to 0 and -1 may be used to download part of the file. Use <see cref="Hadoopdfs.DownloadFile">DownloadFile</see> to initiate the download.</p>
  //   <p><b>Other File Operations</b></p>
  //   <p>Use the <see cref="Hadoopdfs.DeleteResource">DeleteResource</see> or <see cref="Hadoopdfs.TruncateFile">TruncateFile</see> methods to delete a file or truncate the file to a given size, respectively.</p>
  //   <p>Use the <see cref="Hadoopdfs.GetResourceInfo">GetResourceInfo</see> method to retrieve the information for the file at the given file path. Use the <see cref="Hadoopdfs.GetDirSummary">GetDirSummary</see> method to retrieve directory summary information for the directory or file at the given file path.</p>
  //   <p>Use the <see cref="Hadoopdfs.ListResources">ListResources</see> method to return the resources in the given directory.</p>
  //   <p>Use the <see cref="Hadoopdfs.MakeDirectory">MakeDirectory</see> method to create the directory at the given file path.</p>
  //   <p>Use the <see cref="Hadoopdfs.MoveResource">MoveResource</see> method to rename or move a file.</p>
  //   <p>Use the <see cref="Hadoopdfs.SetFileReplication">SetFileReplication</see> method to set the replication factor of a file.</p>
  //   <p>Use the <see cref="Hadoopdfs.SetOwner">SetOwner</see> method to set the owner and group of a file or directory.</p>
  //   <p>Use the <see cref="Hadoopdfs.SetPermission">SetPermission</see> method to set the permission of a file or directory.</p>
  //   <p>Use the <see cref="Hadoopdfs.SetTimes">SetTimes</see> method to set the times of a file or directory.</p>
  //   <p><b>Customizing Operations</b></p>
  //   <p>AddQueryParam may be used to include additional query parameters to be sent with the request.</p>
  //   <p>SetDownloadStream and SetUploadStream may be used to assign a stream whose contents will be downloaded from the server or uploaded to the server respectively.</p>
  //   <p>Use the EncryptionAlgorithm and EncryptionPassword properties to encrypt and decrypt the data that is sent to or received from the server.</p>
  //   <p><b>Configuration Options</b></p>
  //   <p>Use the Config method to set configuration options.</p>
  //   <p>The AuthMechanism property can be used to select the authentication type to be used.</p>
  public class Hadoopdfs : System.ComponentModel.Component, nsoftware.core.IHadoopdfsEvents, nsoftware.core.ICloudbaseEvents, nsoftware.core.ISSLEvents {

    /// <summary>
    /// The single inner object that every property, operation and Fire method reaches. It is
    /// created in the string constructor and released by MyDispose. Many of its members are
    /// overloaded by parameter type or count (a, b, c, i, l, r, s and others), so the static type
    /// of each argument decides which inner member a call site reaches.
    /// </summary>
    private ics200oj obj;

    /// <summary>
    /// A fresh object for each instance, handed to the inner object at construction and not read
    /// again in this class. SyncRoot goes through the inner object rather than through this field.
    /// </summary>
    private object syncObj;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/Constructor/*'/>
    public Hadoopdfs() : this("") {
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/Constructor_3/*'/>
    public Hadoopdfs(object context) : this("") {
      // Only the context is stored. This constructor chains to the empty string, like the
      // parameterless one, so no check runs until the first operation or non-special Config call.
      uiContext = context;
    }

    /// <summary>
    /// Holds the name of the Async method now running, or is empty when none is. Each Async method
    /// refuses to start while it is non-empty, and its task body clears it in a finally block.
    /// Synchronous methods, Interrupt and Reset included, never read it, so a synchronous call can
    /// overlap a running Async one.
    /// </summary>
    private string asyncMethodName = "";
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/Constructor_1/*'/>
    public Hadoopdfs(String rtk) { try {
      // Created first so that the same lock instance can be passed into the inner object's
      // constructor on the next step.
      syncObj = new object();
      // The component and the lock object both go to the inner object. Every later member
      // dereferences obj, so it must be assigned before any property, operation or Fire method is
      // used.
      obj = new ics200oj(this, syncObj);

      // These calls set starting values through the same int, string and bool overloads that the
      // AuthMechanism, Authorization, EncryptionAlgorithm, LocalFile, Overwrite and Timeout
      // setters use: 0, empty, empty, 0, empty, false and 60, in that order.
      obj.a(0); 
      obj.h(""); 
      // The int literal selects the l overload behind EncryptionAlgorithm. AppendFile reaches the
      // string overload of l instead.
      obj.l(0); 
      obj.ap(""); 
      // The bool literal selects Overwrite's setter. Password's setter is the string overload of
      // i, so this argument's type is what keeps the call on Overwrite.
      obj.i(false); 
      // Starts Timeout at 60, which matches the DefaultValue declared on that property.
      obj.cx(60); 
      
    }
    catch(core.ics200ee) { }
    // A core exception from the starting assignments is discarded by the empty catch, and
    // construction continues. A non-null, non-empty key is stored and checked at once, and
    // rtk_pass is then set so the first operation skips the check. Null or empty defers the check
    // to the first operation.
    if (rtk != null && rtk.Length > 0) {
      this.rtk = rtk;
      DoLicenseCheck();
      rtk_pass = true;
    }
  }

    /// <summary>
    /// Releases the inner object. It is called only from Dispose(bool), ahead of the base class's
    /// own disposal.
    /// </summary>
    private void MyDispose() {
      obj.Dispose();
    }

    /// <summary>
    /// The inner object is disposed whatever the disposing flag holds. The finally block makes
    /// Component's Dispose run even when the inner dispose throws, and that exception still
    /// propagates afterwards.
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
    /// Runs the core key check with the rtk field. Only the core ics200a exception is handled: its
    /// message and the product title go to ShowTrialDialog, and rtk_pass is set. Any other
    /// exception propagates to the calling operation, which then skips its own rtk_pass assignment,
    /// so the next operation checks again.
    /// </summary>
    private void DoLicenseCheck() {
      try {
        core.ics200b.a(61, typeof(Hadoopdfs), rtk);
      } 
      catch (core.ics200a __lse) {
        string product = "ZenleRix 2020 (Hadoopdfs)";                                   
        string message = __lse.Message;
        ShowTrialDialog(message, product);
        rtk_pass = true;     // block subsequent dialogs.
      }
    }
    
    private void ShowTrialDialog(string error, string title) {
      
    } // ShowTrialDialog

    /// <summary>
    /// Holds the key given to the string constructor or to RuntimeLicense, or one fetched by the
    /// RuntimeLicense getter. Null means none is held. DoLicenseCheck and the LicenseInfo Config
    /// entry both read it.
    /// </summary>
    private string rtk;
    /// <summary>
    /// False until DoLicenseCheck first returns normally, through either its success path or its
    /// handled exception. Every operation method, every Async variant and each non-special Config
    /// call tests it; property accessors and SetResourceData never do.
    /// </summary>
    private bool rtk_pass;
    private object uiContext;
    private static bool IsAndroid;
    private static System.Reflection.Assembly UIAssembly;

    [DefaultValue("")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("HadoopDFS")]
    public string RuntimeLicense {
      // A stored non-empty key is returned unchanged. Otherwise the core is asked for one, any
      // exception from that request is swallowed, and a null result turns into an empty string.
      get { 
        if (rtk != null && rtk.Length > 0) {
          return rtk;
        } 
        try {
          int runtime_key = 0;
          // The fetched value is cached in rtk. A fetched empty string is also cached and
          // returned, but the length test fails for it, so the next get asks the core again.
          rtk = core.ics200b.a(61, typeof(Hadoopdfs), ref runtime_key);
        }
        catch (Exception) { }
        if (rtk != null) {
          return rtk;
        }
        return "";
      }
      // A null or empty value leaves rtk unchanged. The value "-" first passes the length test and
      // is stored, then the second test clears rtk to null. Example: setting "K1" gives "K1",
      // setting "" keeps "K1", and setting "-" gives null. rtk_pass is not touched here, so a new
      // key after the first operation does not rerun the check.
      set {
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        if (value == "-") {
          rtk = null;
        }
      }
    }

    /// <summary>
    /// The getter returns a fixed build string, and the setter discards whatever it is given.
    /// </summary>
    [DefaultValue("ZenleRix 2020 - www.nsoftware.com")]
    [Description("Information about the component. Click to visit the product web page.")]
    public string About { get { return "ZenleRix 2020 [Build 7803]"; } set { } }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/EndTransfer/*'/>
    [Description("Fired when a document finishes transferring.")]
    public event OnEndTransferHandler OnEndTransfer;
    /// <summary>
    /// Every Fire method follows one shape. Nothing is built while no handler is attached.
    /// Otherwise the args take Charset from obj.gl() and copy the raw values. An exception from any
    /// handler is wrapped with code -1 and its message, reported to OnError, then handed to the
    /// inner object through its ics200d9 view.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      // The null test also decides whether obj.gl() is read at all, because no args object is
      // created when no handler is attached.
      if (OnEndTransfer != null) {
        HadoopdfsEndTransferEventArgs e = new HadoopdfsEndTransferEventArgs();
        e.Charset = obj.gl(); 
        e._Direction = direction;
        try {
          OnEndTransfer(this, e);
        }catch(Exception ex) {
          // Code -1 and the handler's own message are what ReportEventError later passes on as the
          // Error event's code and description.
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
          ReportEventError(cex);
          ((core.ics200d9) obj).b(cex);
        }
      }
      
    }
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/Error/*'/>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    /// <summary>
    /// A handler failure in this method skips ReportEventError, which would call the same OnError
    /// handlers that just threw. The wrapped exception goes only to the inner object.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        HadoopdfsErrorEventArgs e = new HadoopdfsErrorEventArgs();
        e.Charset = obj.gl(); 
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          // All attached Error handlers run through the one multicast call. If one of them throws,
          // the handlers after it in the list do not run.
          OnError(this, e);
        }catch(Exception ex) {
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
          ((core.ics200d9) obj).b(cex);
        }
      }
      
    }
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/Header/*'/>
    [Description("Fired every time a header line comes in.")]
    public event OnHeaderHandler OnHeader;
    /// <summary>
    /// Field and value are copied exactly as given, and nothing is parsed or stored here.
    /// ParsedHeaders reads its list from the inner object, not from these calls.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string value) {
      if (OnHeader != null) {
        HadoopdfsHeaderEventArgs e = new HadoopdfsHeaderEventArgs();
        e.Charset = obj.gl(); 
        e._Field = field;
        e._Value = value;
        try {
          OnHeader(this, e);
        }catch(Exception ex) {
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
          ReportEventError(cex);
          ((core.ics200d9) obj).b(cex);
        }
      }
      
    }
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/Log/*'/>
    [Description("Fires once for each log message.")]
    public event OnLogHandler OnLog;
    /// <summary>
    /// logLevel, message and logType pass through unchanged. This class does no filtering by level
    /// or type, so each handler sees every call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (OnLog != null) {
        HadoopdfsLogEventArgs e = new HadoopdfsLogEventArgs();
        e.Charset = obj.gl(); 
        e._LogLevel = logLevel;
        e._Message = message;
        e._LogType = logType;
        try {
          OnLog(this, e);
        }catch(Exception ex) {
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
          ReportEventError(cex);
          ((core.ics200d9) obj).b(cex);
        }
      }
      
    }
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/Progress/*'/>
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event OnProgressHandler OnProgress;
    /// <summary>
    /// bytesTransferred and totalBytes are longs, so counts beyond the int range arrive intact.
    /// percentDone is supplied by the caller and is not computed here from the two counts.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (OnProgress != null) {
        HadoopdfsProgressEventArgs e = new HadoopdfsProgressEventArgs();
        e.Charset = obj.gl(); 
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._TotalBytes = totalBytes;
        e._PercentDone = percentDone;
        try {
          OnProgress(this, e);
        }catch(Exception ex) {
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
          ReportEventError(cex);
          ((core.ics200d9) obj).b(cex);
        }
      }
      
    }
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/ResourceList/*'/>
    [Description("Fires once for each resource returned when listing resources.")]
    public event OnResourceListHandler OnResourceList;
    /// <summary>
    /// Ten values per resource map one to one onto the args. The times and size stay longs, and
    /// resourceType and replication stay ints, with no conversion. Nothing is stored here: the
    /// Resources property reads the inner object instead.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireResourceList(string name, string path, int resourceType, long modifiedTime, long accessTime, long size, string permission, string owner, string group, int replication) {
      if (OnResourceList != null) {
        HadoopdfsResourceListEventArgs e = new HadoopdfsResourceListEventArgs();
        e.Charset = obj.gl(); 
        e._Name = name;
        e._Path = path;
        e._ResourceType = resourceType;
        e._ModifiedTime = modifiedTime;
        e._AccessTime = accessTime;
        e._Size = size;
        e._Permission = permission;
        e._Owner = owner;
        e._Group = group;
        e._Replication = replication;
        try {
          OnResourceList(this, e);
        }catch(Exception ex) {
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
          ReportEventError(cex);
          ((core.ics200d9) obj).b(cex);
        }
      }
      
    }
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/SSLServerAuthentication/*'/>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    /// <summary>
    /// accept is a one-element array used as an in/out slot. accept[0] seeds e._Accept, and the
    /// handler's decision is written back afterwards. With no handler attached, accept[0] keeps the
    /// value the caller put there.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        HadoopdfsSSLServerAuthenticationEventArgs e = new HadoopdfsSSLServerAuthenticationEventArgs();
        e.Charset = obj.gl(); 
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        // Only the first element is read, so the caller must pass an array with at least one
        // element.
        e._Accept = accept[0];
        try {
          OnSSLServerAuthentication(this, e);
        }catch(Exception ex) {
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          ReportEventError(cex);
          ((core.ics200d9) obj).b(cex);
        }
        // The write-back sits outside the try, so it also runs after a caught handler exception. A
        // handler that changes the flag and then throws still decides the outcome.
        accept[0] = e._Accept;
      }
      
    }
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/SSLStatus/*'/>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    /// <summary>
    /// Carries only the message string and the charset.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        HadoopdfsSSLStatusEventArgs e = new HadoopdfsSSLStatusEventArgs();
        e.Charset = obj.gl(); 
        e._Message = message;
        try {
          OnSSLStatus(this, e);
        }catch(Exception ex) {
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          ReportEventError(cex);
          ((core.ics200d9) obj).b(cex);
        }
      }
      
    }
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/StartTransfer/*'/>
    [Description("Fired when a document starts transferring (after the headers).")]
    public event OnStartTransferHandler OnStartTransfer;
    /// <summary>
    /// Carries only the direction value, as an int with no translation. EndTransfer has the same
    /// single-value shape.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (OnStartTransfer != null) {
        HadoopdfsStartTransferEventArgs e = new HadoopdfsStartTransferEventArgs();
        e.Charset = obj.gl(); 
        e._Direction = direction;
        try {
          OnStartTransfer(this, e);
        }catch(Exception ex) {
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
          ReportEventError(cex);
          ((core.ics200d9) obj).b(cex);
        }
      }
      
    }
    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/Transfer/*'/>
    [Description("Fired while a document transfers (delivers document).")]
    public event OnTransferHandler OnTransfer;
    /// <summary>
    /// text is placed in the args' byte field with no conversion in this method. bytesTransferred
    /// and percentDone come from the caller, like those in FireProgress.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      if (OnTransfer != null) {
        HadoopdfsTransferEventArgs e = new HadoopdfsTransferEventArgs();
        e.Charset = obj.gl(); 
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._PercentDone = percentDone;
        e._TextB = text;
        try {
          OnTransfer(this, e);
        }catch(Exception ex) {
          core.ics200ee cex = new core.ics200ee(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
          ReportEventError(cex);
          ((core.ics200d9) obj).b(cex);
        }
      }
      
    }
    /// <summary>
    /// Forwards a wrapped handler exception to the OnError handlers, using the exception's code and
    /// description. It does nothing while no Error handler is attached, and it builds its args
    /// without setting Charset.
    /// </summary>
    private void ReportEventError(core.ics200ee ce) {
      if (OnError != null) { 
        HadoopdfsErrorEventArgs ee = new HadoopdfsErrorEventArgs();
        ee._ErrorCode = ce.a();
        ee._Description = ce.b();
        OnError(this, ee);
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/AddQueryParamCompleted/*'/>
    public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/AppendFileCompleted/*'/>
    public event OnAppendFileCompletedHandler AppendFileCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/DeleteResourceCompleted/*'/>
    public event OnDeleteResourceCompletedHandler DeleteResourceCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/DoCustomOpCompleted/*'/>
    public event OnDoCustomOpCompletedHandler DoCustomOpCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/DownloadFileCompleted/*'/>
    public event OnDownloadFileCompletedHandler DownloadFileCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/GetDirSummaryCompleted/*'/>
    public event OnGetDirSummaryCompletedHandler GetDirSummaryCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/GetResourceInfoCompleted/*'/>
    public event OnGetResourceInfoCompletedHandler GetResourceInfoCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/JoinFileBlocksCompleted/*'/>
    public event OnJoinFileBlocksCompletedHandler JoinFileBlocksCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/ListResourcesCompleted/*'/>
    public event OnListResourcesCompletedHandler ListResourcesCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/MakeDirectoryCompleted/*'/>
    public event OnMakeDirectoryCompletedHandler MakeDirectoryCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/MoveResourceCompleted/*'/>
    public event OnMoveResourceCompletedHandler MoveResourceCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/SetFileReplicationCompleted/*'/>
    public event OnSetFileReplicationCompletedHandler SetFileReplicationCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/SetOwnerCompleted/*'/>
    public event OnSetOwnerCompletedHandler SetOwnerCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/SetPermissionCompleted/*'/>
    public event OnSetPermissionCompletedHandler SetPermissionCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/SetTimesCompleted/*'/>
    public event OnSetTimesCompletedHandler SetTimesCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/TruncateFileCompleted/*'/>
    public event OnTruncateFileCompletedHandler TruncateFileCompleted;

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Events/UploadFileCompleted/*'/>
    public event OnUploadFileCompletedHandler UploadFileCompleted;

    /// <summary>A delegate for AddQueryParamCompleted events.</summary>
    public delegate void OnAddQueryParamCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for AppendFileCompleted events.</summary>
    public delegate void OnAppendFileCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for DeleteResourceCompleted events.</summary>
    public delegate void OnDeleteResourceCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for DoCustomOpCompleted events.</summary>
    public delegate void OnDoCustomOpCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for DownloadFileCompleted events.</summary>
    public delegate void OnDownloadFileCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for EndTransfer events.</summary>
    public delegate void OnEndTransferHandler(object sender, HadoopdfsEndTransferEventArgs e);

    /// <summary>A delegate for Error events.</summary>
    public delegate void OnErrorHandler(object sender, HadoopdfsErrorEventArgs e);

    /// <summary>A delegate for GetDirSummaryCompleted events.</summary>
    public delegate void OnGetDirSummaryCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for GetResourceInfoCompleted events.</summary>
    public delegate void OnGetResourceInfoCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for Header events.</summary>
    public delegate void OnHeaderHandler(object sender, HadoopdfsHeaderEventArgs e);

    /// <summary>A delegate for JoinFileBlocksCompleted events.</summary>
    public delegate void OnJoinFileBlocksCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for ListResourcesCompleted events.</summary>
    public delegate void OnListResourcesCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for Log events.</summary>
    public delegate void OnLogHandler(object sender, HadoopdfsLogEventArgs e);

    /// <summary>A delegate for MakeDirectoryCompleted events.</summary>
    public delegate void OnMakeDirectoryCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for MoveResourceCompleted events.</summary>
    public delegate void OnMoveResourceCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for Progress events.</summary>
    public delegate void OnProgressHandler(object sender, HadoopdfsProgressEventArgs e);

    /// <summary>A delegate for ResourceList events.</summary>
    public delegate void OnResourceListHandler(object sender, HadoopdfsResourceListEventArgs e);

    /// <summary>A delegate for SSLServerAuthentication events.</summary>
    public delegate void OnSSLServerAuthenticationHandler(object sender, HadoopdfsSSLServerAuthenticationEventArgs e);

    /// <summary>A delegate for SSLStatus events.</summary>
    public delegate void OnSSLStatusHandler(object sender, HadoopdfsSSLStatusEventArgs e);

    /// <summary>A delegate for SetFileReplicationCompleted events.</summary>
    public delegate void OnSetFileReplicationCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for SetOwnerCompleted events.</summary>
    public delegate void OnSetOwnerCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for SetPermissionCompleted events.</summary>
    public delegate void OnSetPermissionCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for SetTimesCompleted events.</summary>
    public delegate void OnSetTimesCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for StartTransfer events.</summary>
    public delegate void OnStartTransferHandler(object sender, HadoopdfsStartTransferEventArgs e);

    /// <summary>A delegate for Transfer events.</summary>
    public delegate void OnTransferHandler(object sender, HadoopdfsTransferEventArgs e);

    /// <summary>A delegate for TruncateFileCompleted events.</summary>
    public delegate void OnTruncateFileCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <summary>A delegate for UploadFileCompleted events.</summary>
    public delegate void OnUploadFileCompletedHandler(object sender, HadoopdfsAsyncCompletedEventArgs e);

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/SyncRoot/*'/>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot { get { return obj.gi(); } set { obj.cg(value); } }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/AuthMechanism/*'/>
    [Category("HadoopDFS")]
    [DefaultValue(HadoopdfsAuthMechanisms.amNone)]
    [Description("The authentication mechanism to use when connecting to the server.")]
    public HadoopdfsAuthMechanisms AuthMechanism {
      // Every property accessor translates the inner exception type into
      // ZenleRixHadoopdfsException. Callers never see the core type from the synchronous API.
      get {
        try {
          // The inner int is cast to the enum with no range check, so an int that matches no
          // member still comes back as an enum value.
          return (HadoopdfsAuthMechanisms) obj.l();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The enum is cast to int, which selects the int overload of a that the constructor
          // calls with 0.
          obj.a((int) value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/Authorization/*'/>
    [DefaultValue("")]
    [Category("HadoopDFS")]
    [Description("OAuth 2.0 Authorization Token.")]
    public string Authorization {
      get {
        try {
          // Read from j() and written through h(string), the overload the constructor uses to
          // start it empty. The one-argument j is URL's setter instead.
          return obj.j();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          obj.h(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/DirSummary/*'/>
    [Category("HadoopDFS")]
    [Description("Directory content summary information.")]
    public HDFSDirSummary DirSummary {
      get {
        try {
          // A null inner value yields null. Otherwise a new HDFSDirSummary is built on each read,
          // so two reads return distinct objects over the same inner value.
          ics200ok __r = obj.n();
          return __r != null ? new HDFSDirSummary(__r) : null;
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }
    /// <summary>
    /// Returning false tells the component model's ShouldSerialize convention never to persist this
    /// read-only property in designer output.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeDirSummary() { return false; }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/EncryptionAlgorithm/*'/>
    [DefaultValue(HadoopdfsEncryptionAlgorithms.eaAES)]
    [Category("HadoopDFS")]
    [Description("The encryption algorithm.")]
    public HadoopdfsEncryptionAlgorithms EncryptionAlgorithm {
      get {
        try {
          // The inner int is cast to the enum unchecked, in the same way as AuthMechanism.
          return (HadoopdfsEncryptionAlgorithms) obj.b7();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The int cast selects this overload of l. AppendFile's string argument reaches the
          // other one.
          obj.l((int) value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/EncryptionPassword/*'/>
    [DefaultValue("")]
    [Description("The encryption password.")]
    [Category("HadoopDFS")]
    public string EncryptionPassword {
      get {
        try {
          return obj.ca();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The value goes through as given, null included, with no empty test in this class.
          obj.ao(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/Firewall/*'/>
    [Category("HadoopDFS")]
    [Description("A set of properties related to firewall access.")]
    public Firewall Firewall {
      get {
        try {
          // Either null or a new Firewall wrapper around the inner value is returned on every
          // read.
          ics200em __r = obj.fb();
          return __r != null ? new Firewall(__r) : null;
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // A null value passes through as null. Otherwise the inner value behind the wrapper is
          // passed via Unwrap rather than the wrapper itself.
          obj.a(value != null ? value.Unwrap() : null);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }
    /// <summary>
    /// This calls the getter, so each check builds and discards a wrapper. The property is
    /// persisted only while the inner object has a value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() { return this.Firewall != null; }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/Idle/*'/>
    [Description("The current status of the component.")]
    [Category("HadoopDFS")]
    [DefaultValue(true)]
    public bool Idle {
      get {
        try {
          // Read-only. The state comes only from the inner object, so nothing in this class
          // changes it directly.
          return obj.de();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/LocalFile/*'/>
    [DefaultValue("")]
    [Description("The location of the local file.")]
    [Category("HadoopDFS")]
    public string LocalFile {
      get {
        try {
          return obj.cc();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The constructor starts this value empty through the same ap call.
          obj.ap(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/LocalHost/*'/>
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [Category("HadoopDFS")]
    [DefaultValue("")]
    public string LocalHost {
      get {
        try {
          return obj.g8();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // Passed through as given, with no validation in this class.
          obj.g6(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/OtherHeaders/*'/>
    [Description("Other headers as determined by the user (optional).")]
    [Category("HadoopDFS")]
    [DefaultValue("")]
    public string OtherHeaders {
      get {
        try {
          return obj.dw();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The whole string is handed over in one piece, with no splitting or checking of header
          // lines here.
          obj.bd(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/Overwrite/*'/>
    [DefaultValue(false)]
    [Description("Whether to overwrite the local or remote file.")]
    [Category("HadoopDFS")]
    public bool Overwrite {
      get {
        try {
          // This is cg with no argument. The one-argument cg is SyncRoot's setter.
          return obj.cg();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The bool argument selects this overload of i. Password's string argument selects the
          // other.
          obj.i(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/ParsedHeaders/*'/>
    [Description("Collection of headers returned from the last request.")]
    [Category("HadoopDFS")]
    public HeaderList ParsedHeaders {
      get {
        try {
          // A new HeaderList over d2() is built on each read and constructed with true.
          // QueryParams passes false to its own list constructor.
          return new HeaderList(obj.d2(), true);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/Password/*'/>
    [Category("HadoopDFS")]
    [DefaultValue("")]
    [Description("The password to use for authentication.")]
    public string Password {
      get {
        try {
          return obj.p();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The string argument keeps this call on the string overload of i, which is separate
          // from Overwrite's bool setter.
          obj.i(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/Proxy/*'/>
    [Description("A set of properties related to proxy access.")]
    [Category("HadoopDFS")]
    public Proxy Proxy {
      get {
        try {
          ics200ey __r = obj.dh();
          // Either null or a new Proxy wrapper is returned on every read, the same way as
          // Firewall.
          return __r != null ? new Proxy(__r) : null;
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // A null value passes through as null. Otherwise the value from Unwrap is stored.
          obj.a(value != null ? value.Unwrap() : null);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }
    /// <summary>
    /// Persisted only while the getter yields a wrapper. Each check builds a new one.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() { return this.Proxy != null; }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/QueryParams/*'/>
    [Category("HadoopDFS")]
    [Description("Additional query parameters to be included in the request.")]
    public QueryParamList QueryParams {
      get {
        try {
          // Read-only. The list wraps the no-argument r(), which is separate from the r(string)
          // that MakeDirectory calls.
          return new QueryParamList(obj.r(), false);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/ReadBytes/*'/>
    [Description("The number of bytes to read when downloading a file.")]
    [DefaultValue((long) -1 )]
    [Category("HadoopDFS")]
    public long ReadBytes {
      get {
        try {
          return obj.s();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // Any long reaches the b(long) overload unchecked, negative values included. b also has
          // overloads for AddQueryParam, SetOwner, SetDownloadStream and the accepted server
          // certificate.
          obj.b(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/ResourceDataB/*'/>
    [Category("HadoopDFS")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    public byte[] ResourceDataB {
      get {
        try {
          // Returns u() exactly as the inner object gives it. ResourceData reads the same u(), so
          // the two properties are views of one inner value.
          return obj.u();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The caller's array is cloned before it is stored, so changing that array afterwards
          // does not alter the stored data. A null value is passed on as null.
          obj.a((value == null) ? null : (byte[])value.Clone());
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/ResourceData/*'/>
    [Description("The data that was downloaded, or that should be uploaded.")]
    [DefaultValue("")]
    [Category("HadoopDFS")]
    public string ResourceData {
      get {
        try {
          // Decodes u() with the charset from gl(), the same charset every Fire method stamps on
          // its args.
          return core.j2cs.ics200k.a(obj.u(), obj.gl());
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // Encodes the string with the charset that gl() returns at the time of the call, then
          // stores the result through the a overload that takes it.
          obj.a(core.j2cs.ics200k.a(value, obj.gl()));
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <summary>
    /// Hands value, offset and length to a core helper before storing the result. No range check
    /// happens in this method, and, like the properties, it skips the rtk_pass check.
    /// </summary>
    public void SetResourceData(byte[] value, int offset, int length) {
      try {
        obj.a(core.ics200ec.i(value, offset, length));
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/Resources/*'/>
    [Category("HadoopDFS")]
    [Description("A collection of resources.")]
    public HDFSResourceList Resources {
      get {
        try {
          // A new HDFSResourceList over w() is built on each read, constructed with true, the same
          // as ParsedHeaders.
          return new HDFSResourceList(obj.w(), true);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/SSLAcceptServerCert/*'/>
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Category("HadoopDFS")]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          ics200fl __r = obj.e6();
          // Either null or a new Certificate wrapper around e6() is returned.
          return __r != null ? new Certificate(__r) : null;
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // Stored through the certificate overload of b. A null value passes through as null.
          obj.b(value != null ? value.Unwrap() : null);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }
    /// <summary>
    /// Persisted whenever the getter returns a wrapper, which means one is built on every check.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/SSLCert/*'/>
    [Description("The certificate to be used during SSL negotiation.")]
    [Category("HadoopDFS")]
    public Certificate SSLCert {
      get {
        try {
          ics200fl __r = obj.cl();
          // Either null or a new Certificate wrapper around cl() is returned.
          return __r != null ? new Certificate(__r) : null;
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // This is the certificate overload of cm. The no-argument cm is StartByte's getter.
          obj.cm(value != null ? value.Unwrap() : null);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() { return SSLCert != null; }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/SSLServerCert/*'/>
    [Category("HadoopDFS")]
    [Description("The server certificate for the last established connection.")]
    public Certificate SSLServerCert {
      get {
        try {
          ics200fl __r = obj.e9();
          // Read-only. Either null or a wrapper around e9() is returned.
          return __r != null ? new Certificate(__r) : null;
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }
    /// <summary>
    /// Never persisted, because the value comes only from the last connection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() { return false; }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/StartByte/*'/>
    [DefaultValue((long) 0 )]
    [Description("The byte offset from which to start downloading a file.")]
    [Category("HadoopDFS")]
    public long StartByte {
      get {
        try {
          // Read through cm(), the no-argument overload, which is separate from SSLCert's
          // cm(certificate).
          return obj.cm();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The long argument selects this overload of c. JoinFileBlocks and SetUploadStream reach
          // other overloads.
          obj.c(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/Timeout/*'/>
    [Description("A timeout for the component.")]
    [Category("HadoopDFS")]
    [DefaultValue(60)]
    public int Timeout {
      get {
        try {
          return obj.f5();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // Any int reaches the inner object unchecked. The constructor starts it at 60 through
          // this same call.
          obj.cx(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/URL/*'/>
    [DefaultValue("")]
    [Description("The URL of the Hadoop WebHDFS server.")]
    [Category("HadoopDFS")]
    public string URL {
      get {
        try {
          return obj.y();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // The string argument selects this overload of j. Authorization's getter is the
          // no-argument j().
          obj.j(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Properties/User/*'/>
    [Category("HadoopDFS")]
    [DefaultValue("")]
    [Description("The user name to use for authentication.")]
    public string User {
      get {
        try {
          return obj.z();
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
      set {
        try {
          // Passed through as given. This class does not require it to be set before an operation
          // runs.
          obj.k(value);
        }
        catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
      }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/AddQueryParam/*'/>
    public void AddQueryParam(string name, string value) {
      // This check opens every operation. The first call runs DoLicenseCheck and then marks
      // rtk_pass. If the check throws anything other than its handled exception, the operation
      // does not run and the next call checks again.
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // name and value go to the two-string overload of b as given, null included.
        obj.b(name, value);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/AddQueryParam_ByRef/*'/>
    public Task AddQueryParamAsync(string name, string value) {
      // The check runs on the calling thread before the busy test, so a check exception surfaces
      // directly from this call rather than through the Task.
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      // Only one Async call per instance can run at a time. A second call made while one is
      // running throws here on the caller's thread, before any task exists, and the running call
      // is unaffected.
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      // The name is set before Task.Run, so it is already in place when the next Async call tests
      // it.
      asyncMethodName = "AddQueryParamAsync";

      // The body runs on a thread-pool thread, and the Completed event is raised from that thread,
      // not from the caller's context.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.b(name, value);
        }
        catch (core.ics200ee __ex) {
          // The core exception is kept for the event and not rethrown, so the returned Task
          // completes normally even when the inner call failed.
          ex = __ex;
          return;
        }
        finally {
          // The name is cleared before the Completed handler runs, so a handler can start the next
          // Async call. Because this is a finally block, clearing also happens for non-core
          // exceptions, which still fault the Task.
          asyncMethodName = "";

          if (AddQueryParamCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            // Code and description are filled only on failure. On success they keep whatever
            // defaults the args type gives them.
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            // An exception from this handler propagates out of the finally block and faults the
            // Task.
            AddQueryParamCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/AppendFile/*'/>
    public void AppendFile(string filePath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // filePath reaches the string overload of l as given.
        obj.l(filePath);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/AppendFile_ByRef/*'/>
    public Task AppendFileAsync(string filePath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      // A pending call of any other Async method also blocks this one, because all of them share
      // the one name field.
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "AppendFileAsync";

      // filePath is captured by the lambda, so the task uses the value passed at call time.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.l(filePath);
        }
        catch (core.ics200ee __ex) {
          // With no AppendFileCompleted handler attached, this recorded exception is not reported
          // anywhere.
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (AppendFileCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            AppendFileCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/Config/*'/>
    public string Config(string configurationString) {
      // Three keys are answered before the check and before the inner object: NodeID from a core
      // helper, BuildInfo as a fixed string, and LicenseInfo from the core using rtk. The
      // comparison is exact and case-sensitive, so "buildinfo" falls through to b0.
      if (configurationString == "NodeID") return core.ics200ek.a();
      if (configurationString == "BuildInfo") return "20.0.7803";
      if (configurationString == "LicenseInfo") {
        return core.ics200b.a(61, typeof(Hadoopdfs), rtk, "");
      }

      // Every other string, null included, runs the check and goes to b0, whose result is returned
      // as is.
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return obj.b0(configurationString);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/DeleteResource/*'/>
    public void DeleteResource(string path) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // path reaches m unchanged. This class does no trimming or empty test on it.
        obj.m(path);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/DeleteResource_ByRef/*'/>
    public Task DeleteResourceAsync(string path) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      // This throws InvalidOperationException naming the call still in flight, for example
      // "AppendFileAsync".
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "DeleteResourceAsync";

      // path is captured for the worker thread. The body makes the same inner call as the
      // synchronous DeleteResource.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.m(path);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          // Cleared whether m returned, threw a core exception or threw something else.
          asyncMethodName = "";

          if (DeleteResourceCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            DeleteResourceCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/DoCustomOp/*'/>
    public void DoCustomOp(string httpMethod, string requestPath, string op) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // The three strings reach the three-string overload of a. SetTimes and SetFileReplication
        // reach other a overloads that differ only by their argument types.
        obj.a(httpMethod, requestPath, op);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/DoCustomOp_ByRef/*'/>
    public Task DoCustomOpAsync(string httpMethod, string requestPath, string op) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "DoCustomOpAsync";

      // All three arguments are captured together, so the task sends exactly the method, path and
      // op given at call time.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.a(httpMethod, requestPath, op);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          // The guard is released before DoCustomOpCompleted runs, regardless of the outcome.
          asyncMethodName = "";

          if (DoCustomOpCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            DoCustomOpCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/DownloadFile/*'/>
    public void DownloadFile(string filePath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // This is the one-string overload of n. The no-argument n() is DirSummary's getter.
        obj.n(filePath);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/DownloadFile_ByRef/*'/>
    public Task DownloadFileAsync(string filePath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "DownloadFileAsync";

      // The call runs on the thread pool. Properties read by the inner call, such as LocalFile or
      // StartByte, are read when it runs, not when this method is called.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.n(filePath);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          // Cleared first, so a DownloadFileCompleted handler may chain another Async download.
          asyncMethodName = "";

          if (DownloadFileCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            DownloadFileCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/GetDirSummary/*'/>
    public void GetDirSummary(string dirPath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // dirPath reaches o unchanged, and the outcome is read afterwards through DirSummary.
        obj.o(dirPath);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/GetDirSummary_ByRef/*'/>
    public Task GetDirSummaryAsync(string dirPath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetDirSummaryAsync";

      // Runs the same o call on a worker thread. Until it finishes, DirSummary may still return
      // the earlier value.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.o(dirPath);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (GetDirSummaryCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            GetDirSummaryCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/GetResourceInfo/*'/>
    public void GetResourceInfo(string path) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // This is the string overload of p. The no-argument p() is Password's getter.
        obj.p(path);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/GetResourceInfo_ByRef/*'/>
    public Task GetResourceInfoAsync(string path) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetResourceInfoAsync";

      // path is captured when the task is created, and the same p overload runs on the worker
      // thread.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.p(path);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (GetResourceInfoCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            GetResourceInfoCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/Interrupt/*'/>
    public void Interrupt() {
      // Runs the check like any operation but never reads asyncMethodName, so a running Async call
      // does not block it. It has no Async variant.
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.cy();
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/JoinFileBlocks/*'/>
    public void JoinFileBlocks(string targetFilePath, string sourceFilePaths) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // sourceFilePaths is one string handed over whole. Any splitting is left to the inner
        // object.
        obj.c(targetFilePath, sourceFilePaths);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/JoinFileBlocks_ByRef/*'/>
    public Task JoinFileBlocksAsync(string targetFilePath, string sourceFilePaths) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "JoinFileBlocksAsync";

      // Both path strings are captured as given and used by the worker thread.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.c(targetFilePath, sourceFilePaths);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (JoinFileBlocksCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            JoinFileBlocksCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/ListResources/*'/>
    public void ListResources(string dirPath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // q receives dirPath as given. The results come back through the ResourceList event and
        // the Resources property.
        obj.q(dirPath);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/ListResources_ByRef/*'/>
    public Task ListResourcesAsync(string dirPath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "ListResourcesAsync";

      // ResourceList events for this call fire on the worker thread, before ListResourcesCompleted
      // does.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.q(dirPath);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (ListResourcesCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            ListResourcesCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/MakeDirectory/*'/>
    public string MakeDirectory(string newDirPath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // The string overload of r returns the value passed back to the caller unchanged.
        return obj.r(newDirPath);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/MakeDirectory_ByRef/*'/>
    public Task<string> MakeDirectoryAsync(string newDirPath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "MakeDirectoryAsync";

      // This variant returns Task<string> so that the value from r(string) can reach the awaiting
      // caller.
      return Task.Run<string>(() => {
        core.ics200ee ex = null;
        string retVal = null;
        try {
          retVal = obj.r(newDirPath);
          // The return value is set before the finally block runs, but the Task completes only
          // after MakeDirectoryCompleted handlers finish, so an awaiting caller resumes after
          // them.
          return retVal;
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          // A failed call yields null as the Task result. The error code and description appear
          // only in the Completed args.
          return null;
        }
        finally {
          // Cleared on every path before the Completed handler runs.
          asyncMethodName = "";

          if (MakeDirectoryCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            MakeDirectoryCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/MoveResource/*'/>
    public void MoveResource(string fromPath, string toPath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // fromPath and toPath reach the two-string overload of d in that order. Swapping the
        // arguments swaps source and destination.
        obj.d(fromPath, toPath);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/MoveResource_ByRef/*'/>
    public Task MoveResourceAsync(string fromPath, string toPath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "MoveResourceAsync";

      // Both paths are captured as given and used in the same order on the worker thread.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.d(fromPath, toPath);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (MoveResourceCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            MoveResourceCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/Reset/*'/>
    public void Reset() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Reset leaves asyncMethodName alone, so it does not free the Async guard for a call that
        // is still running.
        obj.hq();
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetDownloadStream/*'/>
    public void SetDownloadStream(System.IO.Stream downloadStream) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // The .NET stream is converted by a core helper before it is passed to b. It has no Async
        // variant.
        obj.b(core.j2cs.ics200m.a(downloadStream));
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetFileReplication/*'/>
    public void SetFileReplication(string filePath, int replication) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // The int replication selects a(string,int). A long argument in its place would reach the
        // a(string,long) overload that TruncateFile uses.
        obj.a(filePath, replication);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetFileReplication_ByRef/*'/>
    public Task SetFileReplicationAsync(string filePath, int replication) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SetFileReplicationAsync";

      // replication is captured as an int, so the worker thread reaches the same a overload as the
      // synchronous call.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.a(filePath, replication);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (SetFileReplicationCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            SetFileReplicationCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetOwner/*'/>
    public void SetOwner(string path, string owner, string group) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // The three strings reach b(string,string,string) as given. This class does not check
        // which of owner or group is empty.
        obj.b(path, owner, group);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetOwner_ByRef/*'/>
    public Task SetOwnerAsync(string path, string owner, string group) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SetOwnerAsync";

      // All three arguments are captured together and used on the worker thread.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.b(path, owner, group);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (SetOwnerCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            SetOwnerCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetPermission/*'/>
    public void SetPermission(string path, string permission) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // The permission string is passed through unparsed. Any format rules are left to the inner
        // object.
        obj.e(path, permission);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetPermission_ByRef/*'/>
    public Task SetPermissionAsync(string path, string permission) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SetPermissionAsync";

      // path and permission are captured at call time for the worker thread.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.e(path, permission);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (SetPermissionCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            SetPermissionCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetTimes/*'/>
    public void SetTimes(string path, long modifiedTime, long accessTime) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Both times stay longs, with no unit conversion in this class, and reach
        // a(string,long,long), which differs from TruncateFile's overload by its argument count.
        obj.a(path, modifiedTime, accessTime);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetTimes_ByRef/*'/>
    public Task SetTimesAsync(string path, long modifiedTime, long accessTime) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SetTimesAsync";

      // Both times are captured as given, and the same three-argument overload runs on the worker
      // thread.
      return Task.Run(() => {
        core.ics200ee ex = null;
        try {
          obj.a(path, modifiedTime, accessTime);
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          return;
        }
        finally {
          asyncMethodName = "";

          if (SetTimesCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            SetTimesCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/SetUploadStream/*'/>
    public void SetUploadStream(System.IO.Stream uploadStream) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // The .NET stream is converted by a core helper before it is passed to c, the overload
        // separate from StartByte's c(long).
        obj.c(core.j2cs.ics200m.a(uploadStream));
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/TruncateFile/*'/>
    public bool TruncateFile(string filePath, long newSize) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // The long newSize selects a(string,long). An int argument would instead reach
        // SetFileReplication's a(string,int).
        return obj.a(filePath, newSize);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/TruncateFile_ByRef/*'/>
    public Task<bool> TruncateFileAsync(string filePath, long newSize) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "TruncateFileAsync";

      return Task.Run<bool>(() => {
        core.ics200ee ex = null;
        bool retVal = false;
        try {
          retVal = obj.a(filePath, newSize);
          // Returned inside try, so the TruncateFileCompleted handlers run before the Task
          // completes with this value.
          return retVal;
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          // A failed call yields false, the same result as a genuine false return. Only the
          // Completed args tell the two apart.
          return false;
        }
        finally {
          // Released before the Completed handler runs, whatever the outcome.
          asyncMethodName = "";

          if (TruncateFileCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            TruncateFileCompleted(this, e);
          }
        }
      });
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/UploadFile/*'/>
    public string UploadFile(string newFilePath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // This is the string overload of s. The no-argument s() is ReadBytes' getter.
        return obj.s(newFilePath);
      }
      catch(core.ics200ee ex) { nsoftware.ZenleRix.ZenleRixHadoopdfsException __ex = new nsoftware.ZenleRix.ZenleRixHadoopdfsException(ex); throw __ex; }
    }

    /// <include file='Docs/HadoopdfsDocs.xml' path='docs/Methods/UploadFile_ByRef/*'/>
    public Task<string> UploadFileAsync(string newFilePath) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }

      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "UploadFileAsync";

      // The upload source, LocalFile, ResourceData or a stream set earlier, is read by the inner
      // call when it runs on the worker thread.
      return Task.Run<string>(() => {
        core.ics200ee ex = null;
        string retVal = null;
        try {
          retVal = obj.s(newFilePath);
          // The Task completes with this value only after UploadFileCompleted handlers have run.
          return retVal;
        }
        catch (core.ics200ee __ex) {
          ex = __ex;
          // A failed upload gives null as the Task result, and its details appear only in the
          // Completed args.
          return null;
        }
        finally {
          // Cleared before the handler runs, so the handler can start another Async call on this
          // instance.
          asyncMethodName = "";

          if (UploadFileCompleted != null) {
            HadoopdfsAsyncCompletedEventArgs e = new HadoopdfsAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            UploadFileCompleted(this, e);
          }
        }
      });
    }

  }

}
