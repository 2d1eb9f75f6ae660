using System;
using System.Threading.Tasks;

using nsoftware.core;

namespace nsoftware.BribeNexSSH
{

    /// <summary class="component">
    /// The SFTP component implements a simple SSH File Transfer Protocol Server. This component can serve files to authenticated remote users.
    /// </summary>
    public class Sftpserver : System.ComponentModel.Component, nsoftware.core.ISftpserverEvents
    {
        /// <summary>
        /// Core object that holds all server state. Every property and method delegates to it, and
        /// it receives this instance at construction.
        /// </summary>
        iph200lb obj;

        /// <summary>
        /// Lock object handed to the core at construction. SyncRoot reads and replaces the core's
        /// copy, so after SyncRoot is set this field no longer matches it.
        /// </summary>
        object syncObj;
        string rtk;
        bool rtk_pass;
        object uiContext = null;


        /// <summary>
        /// Creates an instance of Sftpserver.
        /// </summary>
        public Sftpserver() : this("")
        {}
        /// <summary>
        /// Creates an instance of Sftpserver.
        /// </summary>
        public Sftpserver(object context) : this("")
        {
          uiContext = context;
        }
        
        static bool IsAndroid;
        static System.Reflection.Assembly UIAssembly;

        /// <summary>
        /// Name of the pending async method, or empty when none is running. See the guard in
        /// DisconnectAsync.
        /// </summary>
        string asyncMethodName = "";

        /// <summary>
        /// Creates an instance of Sftpserver with a runtime license key.
        /// </summary>
        public Sftpserver(string rtk) : base()
        {
            // Any iph200kq raised while applying defaults is discarded. The instance is still
            // created, with whichever settings were applied before the failure.
            try
            {
                syncObj = new object();
                obj = new iph200lb(this, syncObj);
                // These initial values repeat the DefaultValue attributes on DefaultAuthMethods,
                // DefaultTimeout, KeyboardInteractiveMessage, LocalPort, RootDirectory,
                // SSHCompressionAlgorithms and SSHEncryptionAlgorithms. Designers skip persisting
                // a value equal to its DefaultValue. If the two disagree, a designer value equal
                // to the attribute is not saved, and this constructor's value applies at run time
                // instead.
                obj.g("password,publickey");
                obj.jj(60);
                obj.d("" /* KeyboardInteractiveMessage*/);
                obj.dx(22);
                obj.c("" /* RootDirectory*/);
                // obj.h is overloaded. This string call sets the compression list, and the int
                // overload used by ConnectionBacklog sets the backlog.
                obj.h("none,zlib");
                obj.i("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com" /* SSHEncryptionAlgorithms*/);
            }
            catch (iph200kq e) {
            }
        
            // The parameterless and context constructors pass an empty key, so no license check
            // runs here. rtk_pass then stays false, and the check runs on the first call to Config
            // or to any method.
            if (rtk != null)
            {
                if (rtk.Length > 0)
                {
                    this.rtk = rtk;
                    
                    // DoLicenseCheck catches the iph200a it expects, so rtk_pass is set here even
                    // when the check throws that type. Any other exception from the check escapes
                    // the constructor.
                    DoLicenseCheck();
                    rtk_pass = true;
                }
            }
        }

        /// <summary>
        /// Disposes the core on both the Dispose() path and the finalizer path, since the disposing
        /// flag is not consulted.
        /// </summary>
        private void MyDispose()
        {
            obj.Dispose();
        }
    
        protected override void Dispose(bool disposing)
        {
            try
            {
                MyDispose();
            }
            finally
            {
                // In finally so that base Component disposal still happens when disposing the core
                // throws.
                base.Dispose(disposing);
            }
        }
            
        /// <summary>
        /// Only iph200a is caught; any other exception from the check reaches the caller.
        /// </summary>
        private void DoLicenseCheck()
        {
            try 
            {
               iph200b.a(74, typeof(Sftpserver), rtk);
            }
            catch (iph200a e)
            {
                string type = "BribeNex SSH 2020 (Sftpserver)";
                string message = e.Message;
                ShowTrialDialog(message, type);
                // Marks the check as done so later calls do not repeat it.
                rtk_pass = true;
            }
        }  
		private void ShowTrialDialog(string error, string title)
		{
          return;
        }        

        /// <summary>
        /// Runtime license key (derived automatically from the development license).
        /// </summary>
        [System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("SFTPServer")]
       public string RuntimeLicense
       {
          get {
             // A stored key is returned as is; otherwise a key is derived and cached in rtk.
             // Derivation failures are ignored and yield "", so the getter never returns null.
             if (rtk != null && rtk.Length > 0) { return rtk; }
             try {
                 int i = 0;
                 rtk = iph200b.a(74, typeof(Sftpserver), ref i);
             }
             catch (Exception e) {}
             if (rtk != null) { return rtk; }
             return "";
          }
          set {
             // Null and empty assignments are ignored and keep the current key. "-" is first
             // stored by this line and then replaced by null on the next, so the next read derives
             // a key again. Setting a key does not reset rtk_pass, so once a check has run, a new
             // key is not checked again.
             if (value != null && value.Length > 0) { rtk = value; }
             if (value == "-") { rtk = null; }
          }
       }

        /// <summary>
        /// Product branding and version information.
        /// </summary>
        [System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
        [System.ComponentModel.DefaultValue("BribeNex SSH 2020 - www.nsoftware.com")]
        public string About
        {
          get {
            return "BribeNex SSH 2020 [Build 7928]";
          }
          // Assignments are discarded; the value is fixed.
          set {}
        }

    

        /// <summary>
        /// Fired immediately after a secure SSH or SSL connection completes (or fails).
        /// </summary>
        [System.ComponentModel.Description("Fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;
        /// <summary>
        /// This event is fired immediately after a secure SSH or SSL connection completes (or fails).
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireConnected(string connectionId, int statusCode, string description) {
            // Every Fire method follows one pattern. Nothing is built when no handler is attached,
            // and the core's charset is attached to the arguments. An exception from a handler is
            // wrapped, reported through OnError and then passed to the core rather than
            // propagating into it.
            if (OnConnected != null) {

                SftpserverConnectedEventArgs e = new SftpserverConnectedEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._StatusCode = statusCode;
                e._Description = description;

                try
                {
                    OnConnected(this, e);
                }
                catch (Exception ex)
                {
                    // Every handler failure gets error code -1, so OnError can tell which event
                    // failed only from the message text.
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
                    // ReportEventError invokes OnError outside any try. If OnError itself throws
                    // here, that exception escapes and the core is not notified on the next line.
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }
            }
        }

        /// <summary>
        /// Fired when a request for connection comes to the server.
        /// </summary>
        [System.ComponentModel.Description("Fired when a request for connection comes from a remote host.")]
        public event OnConnectionRequestHandler OnConnectionRequest;
        /// <summary>
        /// Fired when a request for connection comes to the server.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireConnectionRequest(string address, int port, bool[] accept) {
            if (OnConnectionRequest != null) {

                SftpserverConnectionRequestEventArgs e = new SftpserverConnectionRequestEventArgs();
                e.Charset = obj.en();
                e._Address = address;
                e._Port = port;
                // Single-element arrays carry values in and out. Index 0 seeds the arguments and
                // receives the handler's value afterwards, so callers must pass arrays with at
                // least one element.
                e._Accept = accept[0];

                try
                {
                    OnConnectionRequest(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the ConnectionRequest event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                // Written back even after a handler throws, so a value the handler set before
                // failing still takes effect. If the handler leaves it untouched, the incoming
                // value is returned.
                accept[0] = e._Accept;
            }
        }

        /// <summary>
        /// The DirCreate event fires when a client wants to create a new directory.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client wants to create a new directory.")]
        public event OnDirCreateHandler OnDirCreate;
        /// <summary>
        /// The DirCreate event fires when a client wants to create a new directory.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireDirCreate(string connectionId, string user, string path, int fileType, long fileSize, string fileOwner, string fileGroup, int filePermissions, long fileATime, long fileCreateTime, long fileMTime, int fileAttribBits, int fileAttribBitsValid, string otherAttributes, bool beforeExec, int[] statusCode) {
            if (OnDirCreate != null) {

                SftpserverDirCreateEventArgs e = new SftpserverDirCreateEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Path = path;
                e._FileType = fileType;
                e._FileSize = fileSize;
                e._FileOwner = fileOwner;
                e._FileGroup = fileGroup;
                e._FilePermissions = filePermissions;
                e._FileATime = fileATime;
                e._FileCreateTime = fileCreateTime;
                e._FileMTime = fileMTime;
                e._FileAttribBits = fileAttribBits;
                e._FileAttribBitsValid = fileAttribBitsValid;
                e._OtherAttributes = otherAttributes;
                e._BeforeExec = beforeExec;
                // The incoming status seeds e._StatusCode and is copied back after the handler, so
                // a handler sets the status the core sees by changing StatusCode.
                e._StatusCode = statusCode[0];

                try
                {
                    OnDirCreate(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the DirCreate event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// The DirList event fires when a client attempts to list the contents of a directory.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client attempts to open a directory for listing.")]
        public event OnDirListHandler OnDirList;
        /// <summary>
        /// The DirList event fires when a client attempts to list the contents of a directory.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireDirList(string connectionId, string user, string path, bool beforeExec, int[] statusCode) {
            if (OnDirList != null) {

                SftpserverDirListEventArgs e = new SftpserverDirListEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Path = path;
                e._BeforeExec = beforeExec;
                e._StatusCode = statusCode[0];

                try
                {
                    OnDirList(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the DirList event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// The DirRemove event fires when a client wants to delete a directory.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client wants to delete a directory.")]
        public event OnDirRemoveHandler OnDirRemove;
        /// <summary>
        /// The DirRemove event fires when a client wants to delete a directory.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireDirRemove(string connectionId, string user, string path, bool beforeExec, int[] statusCode) {
            if (OnDirRemove != null) {

                SftpserverDirRemoveEventArgs e = new SftpserverDirRemoveEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Path = path;
                e._BeforeExec = beforeExec;
                e._StatusCode = statusCode[0];

                try
                {
                    OnDirRemove(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the DirRemove event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// Fired when a connection is closed.
        /// </summary>
        [System.ComponentModel.Description("Fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;
        /// <summary>
        /// Fired when a connection is closed.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireDisconnected(string connectionId, int statusCode, string description) {
            if (OnDisconnected != null) {

                SftpserverDisconnectedEventArgs e = new SftpserverDisconnectedEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._StatusCode = statusCode;
                e._Description = description;

                try
                {
                    OnDisconnected(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }
            }
        }

        /// <summary>
        /// Information about errors during data delivery.
        /// </summary>
        [System.ComponentModel.Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;
        /// <summary>
        /// Information about errors during data delivery.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireError(string connectionId, int errorCode, string description) {
            if (OnError != null) {

                SftpserverErrorEventArgs e = new SftpserverErrorEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._ErrorCode = errorCode;
                e._Description = description;

                try
                {
                    OnError(this, e);
                }
                catch (Exception ex)
                {
                    // Not routed through ReportEventError, which would call the same OnError
                    // handler that just threw.
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                    ((iph200kl)obj).a((Exception)err);
                }
            }
        }

        /// <summary>
        /// The FileClose event fires when a client attempts to close an open file or directory handle.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client attempts to close an open file or directory handle.")]
        public event OnFileCloseHandler OnFileClose;
        /// <summary>
        /// The FileClose event fires when a client attempts to close an open file or directory handle.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireFileClose(string connectionId, string user, string path, string handle, int[] statusCode) {
            if (OnFileClose != null) {

                SftpserverFileCloseEventArgs e = new SftpserverFileCloseEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Path = path;
                e._Handle = handle;
                e._StatusCode = statusCode[0];

                try
                {
                    OnFileClose(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the FileClose event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// The FileOpen event fires when a client wants to open or create a file.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client wants to open or create a file.")]
        public event OnFileOpenHandler OnFileOpen;
        /// <summary>
        /// The FileOpen event fires when a client wants to open or create a file.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireFileOpen(string connectionId, string user, string path, int desiredAccess, int flags, int fileType, long fileSize, string fileOwner, string fileGroup, int filePermissions, long fileATime, long fileCreateTime, long fileMTime, int fileAttribBits, int fileAttribBitsValid, string otherAttributes, string[] handle, bool beforeExec, int[] statusCode) {
            if (OnFileOpen != null) {

                SftpserverFileOpenEventArgs e = new SftpserverFileOpenEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Path = path;
                e._DesiredAccess = desiredAccess;
                e._Flags = flags;
                e._FileType = fileType;
                e._FileSize = fileSize;
                e._FileOwner = fileOwner;
                e._FileGroup = fileGroup;
                e._FilePermissions = filePermissions;
                e._FileATime = fileATime;
                e._FileCreateTime = fileCreateTime;
                e._FileMTime = fileMTime;
                e._FileAttribBits = fileAttribBits;
                e._FileAttribBitsValid = fileAttribBitsValid;
                e._OtherAttributes = otherAttributes;
                // The handler may replace the handle; whatever e._Handle holds afterwards is
                // returned to the core.
                e._Handle = handle[0];
                e._BeforeExec = beforeExec;
                e._StatusCode = statusCode[0];

                try
                {
                    OnFileOpen(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the FileOpen event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                handle[0] = e._Handle;
                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// The FileRead event fires when a client wants to read from an open file.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client wants to read from an open file.")]
        public event OnFileReadHandler OnFileRead;
        /// <summary>
        /// The FileRead event fires when a client wants to read from an open file.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireFileRead(string connectionId, string user, string handle, long fileOffset, int length, int[] statusCode) {
            if (OnFileRead != null) {

                SftpserverFileReadEventArgs e = new SftpserverFileReadEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Handle = handle;
                e._FileOffset = fileOffset;
                e._Length = length;
                e._StatusCode = statusCode[0];

                try
                {
                    OnFileRead(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the FileRead event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// The FileRemove event fires when a client wants to delete a file.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client wants to delete a file.")]
        public event OnFileRemoveHandler OnFileRemove;
        /// <summary>
        /// The FileRemove event fires when a client wants to delete a file.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireFileRemove(string connectionId, string user, string path, bool beforeExec, int[] statusCode) {
            if (OnFileRemove != null) {

                SftpserverFileRemoveEventArgs e = new SftpserverFileRemoveEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Path = path;
                e._BeforeExec = beforeExec;
                e._StatusCode = statusCode[0];

                try
                {
                    OnFileRemove(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the FileRemove event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// The FileRename event fires when a client wants to rename a file.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client wants to rename a file.")]
        public event OnFileRenameHandler OnFileRename;
        /// <summary>
        /// The FileRename event fires when a client wants to rename a file.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireFileRename(string connectionId, string user, string path, string newPath, int flags, bool beforeExec, int[] statusCode) {
            if (OnFileRename != null) {

                SftpserverFileRenameEventArgs e = new SftpserverFileRenameEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Path = path;
                e._NewPath = newPath;
                e._Flags = flags;
                e._BeforeExec = beforeExec;
                e._StatusCode = statusCode[0];

                try
                {
                    OnFileRename(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the FileRename event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// The FileWrite event fires when a client wants to write to an open file.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client wants to write to an open file.")]
        public event OnFileWriteHandler OnFileWrite;
        /// <summary>
        /// The FileWrite event fires when a client wants to write to an open file.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireFileWrite(string connectionId, string user, string handle, long fileOffset, bool beforeExec, int[] statusCode) {
            if (OnFileWrite != null) {

                SftpserverFileWriteEventArgs e = new SftpserverFileWriteEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Handle = handle;
                e._FileOffset = fileOffset;
                e._BeforeExec = beforeExec;
                e._StatusCode = statusCode[0];

                try
                {
                    OnFileWrite(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the FileWrite event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// The GetAttributes event fires when a client needs to get file information.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client needs to get file information.")]
        public event OnGetAttributesHandler OnGetAttributes;
        /// <summary>
        /// The GetAttributes event fires when a client needs to get file information.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireGetAttributes(string connectionId, string user, string path, int flags, int[] fileType, long[] fileSize, string[] fileOwner, string[] fileGroup, int[] filePermissions, long[] fileATime, long[] fileCreateTime, long[] fileMTime, int[] fileAttribBits, int[] fileAttribBitsValid, string[] otherAttributes, int[] statusCode) {
            if (OnGetAttributes != null) {

                SftpserverGetAttributesEventArgs e = new SftpserverGetAttributesEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Path = path;
                e._Flags = flags;
                e._FileType = fileType[0];
                e._FileSize = fileSize[0];
                e._FileOwner = fileOwner[0];
                e._FileGroup = fileGroup[0];
                e._FilePermissions = filePermissions[0];
                e._FileATime = fileATime[0];
                e._FileCreateTime = fileCreateTime[0];
                e._FileMTime = fileMTime[0];
                e._FileAttribBits = fileAttribBits[0];
                e._FileAttribBitsValid = fileAttribBitsValid[0];
                e._OtherAttributes = otherAttributes[0];
                e._StatusCode = statusCode[0];

                try
                {
                    OnGetAttributes(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the GetAttributes event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                // Every attribute is copied back. A handler answering the request must fill each
                // field it wants reported, and untouched fields keep the values the core passed
                // in.
                fileType[0] = e._FileType;
                fileSize[0] = e._FileSize;
                fileOwner[0] = e._FileOwner;
                fileGroup[0] = e._FileGroup;
                filePermissions[0] = e._FilePermissions;
                fileATime[0] = e._FileATime;
                fileCreateTime[0] = e._FileCreateTime;
                fileMTime[0] = e._FileMTime;
                fileAttribBits[0] = e._FileAttribBits;
                fileAttribBitsValid[0] = e._FileAttribBitsValid;
                otherAttributes[0] = e._OtherAttributes;
                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// Fires once for each log message.
        /// </summary>
        [System.ComponentModel.Description("Fires once for each log message.")]
        public event OnLogHandler OnLog;
        /// <summary>
        /// Fires once for each log message.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireLog(string connectionId, int logLevel, string message, string logType) {
            if (OnLog != null) {

                SftpserverLogEventArgs e = new SftpserverLogEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._LogLevel = logLevel;
                e._Message = message;
                e._LogType = logType;

                try
                {
                    OnLog(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }
            }
        }

        /// <summary>
        /// The ResolvePath event fires when a client attempts to canonicalize a path.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client attempts to canonicalize a path.")]
        public event OnResolvePathHandler OnResolvePath;
        /// <summary>
        /// The ResolvePath event fires when a client attempts to canonicalize a path.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireResolvePath(string connectionId, string user, string originalPath, int controlFlags, string[] realPath, int[] statusCode) {
            if (OnResolvePath != null) {

                SftpserverResolvePathEventArgs e = new SftpserverResolvePathEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._OriginalPath = originalPath;
                e._ControlFlags = controlFlags;
                e._RealPath = realPath[0];
                e._StatusCode = statusCode[0];

                try
                {
                    OnResolvePath(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the ResolvePath event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                // realPath[0] is both the value offered to the handler and the handler's answer.
                realPath[0] = e._RealPath;
                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// The SetAttributes event fires when a client attempts to set file or directory attributes.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client attempts to set file or directory attributes.")]
        public event OnSetAttributesHandler OnSetAttributes;
        /// <summary>
        /// The SetAttributes event fires when a client attempts to set file or directory attributes.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireSetAttributes(string connectionId, string user, string path, int fileType, long fileSize, string fileOwner, string fileGroup, int filePermissions, long fileATime, long fileCreateTime, long fileMTime, int fileAttribBits, int fileAttribBitsValid, string otherAttributes, bool beforeExec, int[] statusCode) {
            if (OnSetAttributes != null) {

                SftpserverSetAttributesEventArgs e = new SftpserverSetAttributesEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Path = path;
                e._FileType = fileType;
                e._FileSize = fileSize;
                e._FileOwner = fileOwner;
                e._FileGroup = fileGroup;
                e._FilePermissions = filePermissions;
                e._FileATime = fileATime;
                e._FileCreateTime = fileCreateTime;
                e._FileMTime = fileMTime;
                e._FileAttribBits = fileAttribBits;
                e._FileAttribBitsValid = fileAttribBitsValid;
                e._OtherAttributes = otherAttributes;
                e._BeforeExec = beforeExec;
                e._StatusCode = statusCode[0];

                try
                {
                    OnSetAttributes(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the SetAttributes event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                statusCode[0] = e._StatusCode;
            }
        }

        /// <summary>
        /// Shows the progress of the secure connection.
        /// </summary>
        [System.ComponentModel.Description("Shows the progress of the secure connection.")]
        public event OnSSHStatusHandler OnSSHStatus;
        /// <summary>
        /// Shows the progress of the secure connection.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireSSHStatus(string connectionId, string message) {
            if (OnSSHStatus != null) {

                SftpserverSSHStatusEventArgs e = new SftpserverSSHStatusEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._Message = message;

                try
                {
                    OnSSHStatus(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the SSHStatus event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }
            }
        }

        /// <summary>
        /// The SSHUserAuthRequest event fires when a client attempts to authenticate a connection.
        /// </summary>
        [System.ComponentModel.Description("Fires when a client attempts to authenticate a connection.")]
        public event OnSSHUserAuthRequestHandler OnSSHUserAuthRequest;
        /// <summary>
        /// The SSHUserAuthRequest event fires when a client attempts to authenticate a connection.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireSSHUserAuthRequest(string connectionId, string user, string service, string authMethod, string authParam, bool[] accept, bool[] partialSuccess, string[] availableMethods, string[] homeDir, string keyAlgorithm) {
            if (OnSSHUserAuthRequest != null) {

                SftpserverSSHUserAuthRequestEventArgs e = new SftpserverSSHUserAuthRequestEventArgs();
                e.Charset = obj.en();
                e._ConnectionId = connectionId;
                e._User = user;
                e._Service = service;
                e._AuthMethod = authMethod;
                e._AuthParam = authParam;
                e._Accept = accept[0];
                e._PartialSuccess = partialSuccess[0];
                e._AvailableMethods = availableMethods[0];
                e._HomeDir = homeDir[0];
                // KeyAlgorithm is input only. accept, partialSuccess, availableMethods and homeDir
                // are copied back as the handler's outputs.
                e._KeyAlgorithm = keyAlgorithm;

                try
                {
                    OnSSHUserAuthRequest(this, e);
                }
                catch (Exception ex)
                {
                    iph200kq err = new iph200kq(ex, -1, "An unhandled error occurred in the SSHUserAuthRequest event handler: " + ex.Message);
                    ReportEventError(err);
                    ((iph200kl)obj).a((Exception)err);
                }

                accept[0] = e._Accept;
                partialSuccess[0] = e._PartialSuccess;
                availableMethods[0] = e._AvailableMethods;
                homeDir[0] = e._HomeDir;
            }
        }

        
        /// <summary>
        /// Builds the error arguments without a Charset, unlike the Fire methods, and does nothing
        /// when OnError has no subscriber.
        /// </summary>
        private void ReportEventError(core.iph200kq ce)
        {
            if (OnError != null)
            {
                SftpserverErrorEventArgs e = new SftpserverErrorEventArgs();
                e._ErrorCode = ce.a();
                e._Description = ce.b();
                OnError(this, e);
            }
        }
        

        public event OnDisconnectCompletedHandler DisconnectCompleted;
        public event OnExchangeKeysCompletedHandler ExchangeKeysCompleted;
        public event OnSetFileListCompletedHandler SetFileListCompleted;
        public event OnShutdownCompletedHandler ShutdownCompleted;
     

       /// <summary>
       /// Gets or sets an object that can be used to synchronize access to this component.
       /// </summary>
       [System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")]
       public object SyncRoot { 
          get {
               // Reads the core's lock object, not the syncObj field.
               return obj.ek();
          }
          set {
               obj.dg(value);
          }
       }

    
        /// <summary>
        /// The maximum number of pending connections maintained by the TCP/IP subsystem.
        /// </summary>
        [System.ComponentModel.Description("The maximum number of pending connections maintained by the TCP/IP subsystem.")]
        [System.ComponentModel.DefaultValue(5)]
        [System.ComponentModel.Category("SFTPServer")]
       public int ConnectionBacklog {
            // The constructor does not set the backlog, so the DefaultValue of 5 depends on the
            // core's own initial value.
            get {try {
                    return obj.al();
                }
                catch(iph200kq e) {
                    // Core iph200kq errors are rewrapped as BribeNexSSHSftpserverException in
                    // every property; other exception types pass through unchanged.
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.h(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
        /// <summary>
        /// A collection of currently connected Client objects.
        /// </summary>
        [System.ComponentModel.Description("A collection of currently connected SFTP clients.")]
        [System.ComponentModel.Category("SFTPServer")]
       public SFTPConnectionMap Connections {
             get {try {
                     // Each read wraps the core's collection in a new SFTPConnectionMap object.
                     return new SFTPConnectionMap(obj.aj());
                 }
                 catch(iph200kq e) {
                     throw new BribeNexSSHSftpserverException(e);
                 }  }    
        }
    
        /// <summary>
        /// Specifies the supported authentication methods.
        /// </summary>
        [System.ComponentModel.Category("SFTPServer")]
        [System.ComponentModel.Description("Specifies the supported authentication methods.")]
        [System.ComponentModel.DefaultValue("password,publickey")]
       public string DefaultAuthMethods {
            get {try {
                    return obj.y();
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.g(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
        /// <summary>
        /// An initial timeout value to be used by incoming connections.
        /// </summary>
        [System.ComponentModel.Description("An initial timeout value to be used by incoming connections.")]
        [System.ComponentModel.DefaultValue(60)]
        [System.ComponentModel.Category("SFTPServer")]
       public int DefaultTimeout {
            get {try {
                    return obj.ae();
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.jj(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
        /// <summary>
        /// The instructions to send to the client during keyboard-interactive authentication.
        /// </summary>
        [System.ComponentModel.Category("SFTPServer")]
        [System.ComponentModel.Description("The instructions to send to the client during keyboard-interactive authentication.")]
        [System.ComponentModel.DefaultValue("")]
       public string KeyboardInteractiveMessage {
            get {try {
                    return obj.s();
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.d(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
        /// <summary>
        /// A collection of prompts to present to the user for keyboard-interactive authentication.
        /// </summary>
        [System.ComponentModel.Description("A collection of prompts to present to the user for keyboard-interactive authentication.")]
        [System.ComponentModel.Category("SFTPServer")]
        public SSHPromptList KeyboardInteractivePrompts {
            get {
                try {
                    // Each read creates a new SSHPromptList wrapper around the core's list.
                    return new SSHPromptList(obj.t(), false);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
        }
    
    
        /// <summary>
        /// If True, the component accepts incoming connections on LocalPort.
        /// </summary>
        [System.ComponentModel.Description("If True, the component accepts incoming connections on LocalPort.")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("SFTPServer")]
       public bool Listening {
            get {try {
                    return obj.an();
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.h4(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
        /// <summary>
        /// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
        /// </summary>
        [System.ComponentModel.Category("SFTPServer")]
        [System.ComponentModel.Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        [System.ComponentModel.DefaultValue("")]
       public string LocalHost {
            get {try {
                    return obj.d0();
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.dy(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
        /// <summary>
        /// The transport-layer port in the local host where the component listens.
        /// </summary>
        [System.ComponentModel.Description("The TCP port in the local host where the component listens.")]
        [System.ComponentModel.DefaultValue(22)]
        [System.ComponentModel.Category("SFTPServer")]
       public int LocalPort {
            get {try {
                    return obj.dz();
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.dx(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
        /// <summary>
        /// The root directory for the entire SFTP server.
        /// </summary>
        [System.ComponentModel.Category("SFTPServer")]
        [System.ComponentModel.Description("The root directory for the entire SFTP server.")]
        [System.ComponentModel.DefaultValue("")]
       public string RootDirectory {
            get {try {
                    return obj.d();
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.c(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
        /// <summary>
        /// A certificate to be used during SSH negotiation.
        /// </summary>
        [System.ComponentModel.Description("A certificate to be used during SSH negotiation.")]
        [System.ComponentModel.Category("SFTPServer")]
        public Certificate SSHCert {
            get {try {
                     iph200fd val = obj.f();
                     // A null certificate from the core maps to null, and assigning null passes
                     // null to the core.
                     return (val != null) ? new Certificate(val) : (Certificate)null;
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.a(value != null ? value.Unwrap() : null);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ShouldSerializeSSHCert() {
            // Designer serialization hook found by name: SSHCert is persisted only when non-null.
            // It reads the property, so a core error here surfaces as
            // BribeNexSSHSftpserverException.
            return SSHCert != null;
          }
        
        /// <summary>
        /// A comma-separated list containing all allowable compression algorithms.
        /// </summary>
        ///<remarks>
        ///The default value is "none,zlib".
        ///</remarks>
        [System.ComponentModel.Category("SFTPServer")]
        [System.ComponentModel.DefaultValue("none,zlib")]
        [System.ComponentModel.Description("A comma-separated list containing all allowable compression algorithms.")]
       public string SSHCompressionAlgorithms {
            get {try {
                    return obj.l();
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.h(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
        /// <summary>
        /// A comma-separated list containing all allowable encryption algorithms.
        /// </summary>
        [System.ComponentModel.DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
        [System.ComponentModel.Description("A comma-separated list containing all allowable encryption algorithms.")]
        [System.ComponentModel.Category("SFTPServer")]
       public string SSHEncryptionAlgorithms {
            get {try {
                    return obj.m();
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }  }    
            set {
                try {
                    obj.i(value);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
        }
    
                
            /// <summary>
            /// Sets or retrieves a configuration setting.
            /// </summary>
            public string Config(string configurationString) {
                // Names are matched exactly and case-sensitively. These three answers need no
                // license check and do not reach the core.
                if (configurationString == "NodeID") { return iph200ev.a(); }
                if (configurationString == "BuildInfo") { return "20.0.7928"; }
                if (configurationString == "LicenseInfo") {
                    return iph200b.a(74, typeof(Sftpserver), rtk, "");
                }
                // Any other setting first triggers the one-time license check and is then passed
                // to the core.
                if (!rtk_pass) { DoLicenseCheck();  rtk_pass = true; }
                try {
                    return obj.a2(configurationString);
                }
                catch(iph200kq e) {
                    throw new BribeNexSSHSftpserverException(e);
                }
            }
    
        
        /// <summary>
        /// Disconnects a client and closes the connection.
        /// </summary>
        /// <remarks>
        ///    <para>
        ///    This method closes the connection to the client specified by ConnectionId.
        ///  </para>
        /// </remarks>
        /// <param name="connectionId">A unique connectionId for the client connection passed in various events.</param>
        public void Disconnect(string connectionId) {
            // Each public method runs the one-time license check before calling into the core.
            if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
            try {
                ((iph200f6) obj).a((object)connectionId);
            }
            catch(iph200kq e) {
                throw new BribeNexSSHSftpserverException(e);
            }
        }
            
        /// <summary>
        /// Runs Disconnect on a thread-pool thread.
        /// </summary>
        public Task DisconnectAsync(string connectionId) {
            if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
            // Only one async operation may be pending on this instance at a time, whatever its
            // kind. A second DisconnectAsync, ExchangeKeysAsync, SetFileListAsync or ShutdownAsync
            // call throws InvalidOperationException synchronously, before any Task is created.
            // Synchronous methods do not consult this name, so they can still run while an async
            // operation is pending.
            if (this.asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
            }
            this.asyncMethodName = "DisconnectAsync";
            return Task.Run(() => {
                    // Core errors of type iph200kq are not rethrown. The returned Task completes
                    // normally, and the only report is the ErrorCode and Description in the
                    // completion event. With no subscriber, such an error is dropped.
                    iph200kq err = null;
                    try {
                        ((iph200f6) obj).a((object)connectionId);
                    }
                    catch(iph200kq e) {
                        err = e;
                    } 
                    finally {
                        // Cleared before the completion event fires, so a DisconnectCompleted
                        // handler can start another async operation without hitting the guard. If
                        // the core throws anything other than iph200kq, this finally block still
                        // runs. The completion event then fires with err still null, so it reports
                        // no error, and the exception afterwards faults the returned Task.
                        this.asyncMethodName = "";
                        if (DisconnectCompleted != null) {
                            SftpserverAsyncCompletedEventArgs e_2 = new SftpserverAsyncCompletedEventArgs();
                            if (err != null) {
                                e_2._ErrorCode = err.a();
                                e_2._Description = err.b();
                            }
                            // Raised on the thread-pool thread that ran the operation, not on the
                            // caller's thread. ErrorCode and Description keep their defaults on
                            // success.
                            DisconnectCompleted(this, e_2);
                        }
                }
            });
        }
    
        /// <summary>
        /// Allows the host platform to process GUI messages.
        /// </summary>
        public void DoEvents()  {
            if (!rtk_pass) { DoLicenseCheck();  rtk_pass = true; }
            try {
                obj.jl();
            }
            catch(iph200kq e) {
                throw new BribeNexSSHSftpserverException(e);
            }
        }
    
        
        public void ExchangeKeys(string connectionId) {
            if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
            try {
                obj.o(connectionId);
            }
            catch(iph200kq e) {
                throw new BribeNexSSHSftpserverException(e);
            }
        }
            
        /// <summary>
        /// Same single-operation guard, completion and error rules as DisconnectAsync.
        /// </summary>
        public Task ExchangeKeysAsync(string connectionId) {
            if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
            if (this.asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
            }
            this.asyncMethodName = "ExchangeKeysAsync";
            return Task.Run(() => {
                    iph200kq err = null;
                    try {
                        obj.o(connectionId);
                    }
                    catch(iph200kq e) {
                        err = e;
                    } 
                    finally {
                        this.asyncMethodName = "";
                        if (ExchangeKeysCompleted != null) {
                            SftpserverAsyncCompletedEventArgs e_2 = new SftpserverAsyncCompletedEventArgs();
                            if (err != null) {
                                e_2._ErrorCode = err.a();
                                e_2._Description = err.b();
                            }
                            ExchangeKeysCompleted(this, e_2);
                        }
                }
            });
        }
    
        
        /// <summary>
        /// Closes all connections and stops listening.
        /// </summary>
        public void Reset()  {
            if (!rtk_pass) { DoLicenseCheck();  rtk_pass = true; }
            try {
                obj.h5();
            }
            catch(iph200kq e) {
                throw new BribeNexSSHSftpserverException(e);
            }
        }
    
        
        public void SetFileList(string connectionId, string[] list) {
            if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
            try {
                obj.a(connectionId, list);
            }
            catch(iph200kq e) {
                throw new BribeNexSSHSftpserverException(e);
            }
        }
            
        /// <summary>
        /// Same single-operation guard, completion and error rules as DisconnectAsync. The list
        /// array is used by the background task after this call returns, so later changes to it by
        /// the caller can be seen.
        /// </summary>
        public Task SetFileListAsync(string connectionId, string[] list) {
            if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
            if (this.asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
            }
            this.asyncMethodName = "SetFileListAsync";
            return Task.Run(() => {
                    iph200kq err = null;
                    try {
                        obj.a(connectionId, list);
                    }
                    catch(iph200kq e) {
                        err = e;
                    } 
                    finally {
                        this.asyncMethodName = "";
                        if (SetFileListCompleted != null) {
                            SftpserverAsyncCompletedEventArgs e_2 = new SftpserverAsyncCompletedEventArgs();
                            if (err != null) {
                                e_2._ErrorCode = err.a();
                                e_2._Description = err.b();
                            }
                            SetFileListCompleted(this, e_2);
                        }
                }
            });
        }
    
        
        public void Shutdown()    {
            if (!rtk_pass) { DoLicenseCheck();  rtk_pass = true; }
            try {
                obj.aa();
            }
            catch(iph200kq e) {
                throw new BribeNexSSHSftpserverException(e);
            }
        }
            
        /// <summary>
        /// Same single-operation guard, completion and error rules as DisconnectAsync.
        /// </summary>
        public Task ShutdownAsync() {
            if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
            if (this.asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
            }
            this.asyncMethodName = "ShutdownAsync";
            return Task.Run(() => {
                    iph200kq err = null;
                    try {
                        obj.aa();
                    }
                    catch(iph200kq e) {
                        err = e;
                    } 
                    finally {
                        this.asyncMethodName = "";
                        if (ShutdownCompleted != null) {
                            SftpserverAsyncCompletedEventArgs e_2 = new SftpserverAsyncCompletedEventArgs();
                            if (err != null) {
                                e_2._ErrorCode = err.a();
                                e_2._Description = err.b();
                            }
                            ShutdownCompleted(this, e_2);
                        }
                }
            });
        }
    
    

    
    /// <summary>
    /// These delegates are nested inside Sftpserver, so outside code names them as
    /// Sftpserver.OnConnectedHandler and so on.
    /// </summary>
    public delegate void OnConnectedHandler (object sender, SftpserverConnectedEventArgs e);
    public delegate void OnConnectionRequestHandler (object sender, SftpserverConnectionRequestEventArgs e);
    public delegate void OnDirCreateHandler (object sender, SftpserverDirCreateEventArgs e);
    public delegate void OnDirListHandler (object sender, SftpserverDirListEventArgs e);
    public delegate void OnDirRemoveHandler (object sender, SftpserverDirRemoveEventArgs e);
    public delegate void OnDisconnectCompletedHandler(object sender, SftpserverAsyncCompletedEventArgs e);
    public delegate void OnDisconnectedHandler (object sender, SftpserverDisconnectedEventArgs e);
    public delegate void OnErrorHandler (object sender, SftpserverErrorEventArgs e);
    public delegate void OnExchangeKeysCompletedHandler(object sender, SftpserverAsyncCompletedEventArgs e);
    public delegate void OnFileCloseHandler (object sender, SftpserverFileCloseEventArgs e);
    public delegate void OnFileOpenHandler (object sender, SftpserverFileOpenEventArgs e);
    public delegate void OnFileReadHandler (object sender, SftpserverFileReadEventArgs e);
    public delegate void OnFileRemoveHandler (object sender, SftpserverFileRemoveEventArgs e);
    public delegate void OnFileRenameHandler (object sender, SftpserverFileRenameEventArgs e);
    public delegate void OnFileWriteHandler (object sender, SftpserverFileWriteEventArgs e);
    public delegate void OnGetAttributesHandler (object sender, SftpserverGetAttributesEventArgs e);
    public delegate void OnLogHandler (object sender, SftpserverLogEventArgs e);
    public delegate void OnResolvePathHandler (object sender, SftpserverResolvePathEventArgs e);
    public delegate void OnSSHStatusHandler (object sender, SftpserverSSHStatusEventArgs e);
    public delegate void OnSSHUserAuthRequestHandler (object sender, SftpserverSSHUserAuthRequestEventArgs e);
    public delegate void OnSetAttributesHandler (object sender, SftpserverSetAttributesEventArgs e);
    public delegate void OnSetFileListCompletedHandler(object sender, SftpserverAsyncCompletedEventArgs e);
    public delegate void OnShutdownCompletedHandler(object sender, SftpserverAsyncCompletedEventArgs e);

    }
}
