using Newtonsoft.Json;
using nsoftware.BribeNex;
using NLog;
using ZalneTec.ErrorHandling;
using ZalneTec.Utility;
using WelvoNor.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// SubErrorCode, assigned in CertificateValidate and AuthorizeWithRefreshToken, is not declared
    /// in this class and so comes from GarratroErrorInfo.
    /// </summary>
    public class Connector : GarratroErrorInfo
    {
#pragma warning disable 1591

        /// <summary>
        /// BribeNexRuntimeLicense is assigned to every OAuth client built by NewRefreshTokenOauth.
        /// </summary>
        public const string BribeNexRuntimeLicense = "YOUR_BRIBENEX_RUNTIME_LICENSE";
        public const string SecureBBRunTimeLicense = "YOUR_SECUREBLACKBOX_RUNTIME_LICENSE";

        /// <summary>
        /// Google's OAuth authorization and token endpoints with client credentials; the redirect
        /// URI is the out-of-band form, in which the authorization code is shown to the user
        /// instead of being sent to a local listener.
        /// </summary>
        public const string GOOGLE_AUTHORIZATION_URL = "https://accounts.google.com/o/oauth2/v2/auth";
        public const string GOOGLE_TOKEN_URL = "https://www.googleapis.com/oauth2/v4/token";
        public const string GOOGLE_CLIENT_ID = "YOUR_GOOGLE_CLIENT_ID";
        public const string GOOGLE_CLIENT_SECRET = "YOUR_GOOGLE_CLIENT_SECRET";
        public const string GOOGLE_REDIRECT_URI = "urn:ietf:wg:oauth:2.0:oob";

        /// <summary>
        /// Fixed identifiers for the supported connector kinds, compared as plain strings.
        /// </summary>
        public const string ConnectorNameSFTP = "SFTP";
        public const string ConnectorNameFTP = "FTP";
        public const string ConnectorNameWebDAV = "WebDAV";
        public const string ConnectorNameFileSystem = "FileSystem";
        public const string ConnectorNameOneDrive = "OneDrive";
        public const string ConnectorNameOneDriveBusiness = "OneDriveBusiness";
        public const string ConnectorNameSharePointOnline = "SharePointOnline";
        public const string ConnectorNameGoogleDrive = "GoogleDrive";
        public const string ConnectorNameDropbox = "Dropbox";
        public const string ConnectorNameAmazonS3 = "AmazonS3";
        public const string ConnectorNameBox = "Box";
        public const string ConnectorNameGoogleStorage = "GoogleStorage";
        public const string ConnectorNameIBMStorage = "IBMStorage";
#pragma warning restore 1591

        /// <summary>
        /// This is the user web drive application protocol parameters
        /// </summary>
        public SiteParams siteParams;
        /// <summary>
        /// This is the user web drive application user parameters
        /// </summary>
        public UserParams userParams;

        /// <summary>
        /// Delegate used to download the file data in chunks through callback such as OnDownloadData
        /// </summary>
        /// <param name="offset">Current offset in the requested file</param>
        /// <param name="data">Data buffer to fill with the file data</param>
        /// <param name="length">Length of the data buffer</param>
        /// <returns>True on success, false if an error occured</returns>
        public delegate bool DownloadDataCallback( long offset, byte[] data, int length );

        /// <summary>
        /// FileDownload and OnFileDownload take a parameter with the same name, which shadows this
        /// field inside those methods.
        /// </summary>
        public DownloadDataCallback OnDownloadData; // The callback that the sub class will use while transfering file

        public Object AllConnectorsLock;

        /// <summary>
        /// Both are filled by SetError; DetailedErrorMessage changes only when an exception is
        /// passed, so after a SetError without one it still holds the text of an earlier error.
        /// </summary>
        public string ErrorMessage { get; set; }
        public string DetailedErrorMessage { get; set; }

        /// <summary>
        /// The delegate called for each item in the directory list
        /// </summary>
        public event DirListWriteItem OnDirListWriteItem;
        /// <summary>
        /// Read by IssueCommand: when true every caught exception goes through SetError; when false
        /// the first failure is only debug-logged, a failure on the retry is logged at Info, and
        /// ErrorMessage is left alone.
        /// </summary>
        public bool LogExceptions { get; set; } = true;
        /// <summary>
        /// Target path for rename, and copied into each ConnectorAction built by ReportFileAction.
        /// </summary>
        public string DestinationFileSpec { get; set; }
        public string DestinationFolderId { get; set; }
        public bool ReplaceExisting { get; set; }
        public bool DestinationExists { get; set; }
        /// <summary>
        /// When LocalFileStream is null, FileDownload empties this file before the transfer if it
        /// already exists.
        /// </summary>
        public string LocalFile { get; set; }
        /// <summary>
        /// If set, a download truncates and rewinds it, and an upload rewinds it and uses its
        /// length as the transfer size.
        /// </summary>
        public FileStream LocalFileStream { get; set; }
        /// <summary>
        /// UserObject and UserParam are copied into every directory-list event that
        /// OnDirListHandler sends to a subscriber.
        /// </summary>
        public Object UserObject { get; set; }
        public Object UserParam { get; set; }
        /// <summary>
        /// Connector object providing the following OnTransfer, OnTransferStart, OnTransfer, OnRemoteFilePreprocess events.
        /// </summary>
        public event OnTransferHandler OnTransfer;
        public event OnTransferStartHandler OnTransferStart;
        public event OnTransferEndHandler OnTransferEnd;
        public event OnRemoteFilePreprocessHandler OnRemoteFilePreprocess;
        public event OnRemoteFileActionHandler OnRemoteFileAction;

        /// <summary>
        /// A single instance reused for every listed item, including the synthetic entry from
        /// AddSharedWithMe; its FileIndex advances after each item delivered.
        /// </summary>
        public DirListEventArgs dirListEventArgs = new DirListEventArgs();

        public bool SupportsChangeList { get; set; }
        public bool ChangeListHasFileSpec { get; set; }
        public FileChangeInfo ChangeInfo { get; set; }
        /// <summary>
        /// Created in the constructor for the Connector subsystem of the given logger.
        /// </summary>
        protected LoggerInstance Log;

        /// <summary>
        /// The two proxy objects describe the same proxy for two different libraries;
        /// SetupProxyServer builds both together, and both stay null when the proxy is bypassed or
        /// not configured.
        /// </summary>
        public nsoftware.ZenleRix.Firewall ProxyServerCloud { get; set; }
        public nsoftware.BribeNex.Firewall ProxyServer { get; set; }
        /// <summary>
        /// Holds the value returned by GetAuthorization in AuthorizeWithRefreshToken.
        /// </summary>
        public string Authorization { get; set; }

        /// <summary>
        /// Set only in the constructor, as a "UserAgent=..." key=value string carrying the
        /// application version.
        /// </summary>
        public string UserAgent { get; }

        /// <summary>
        /// For SSL connectors this provides certificate information
        /// </summary>
        public CertificateInfo ServerCertificateInfo { get; set; }
        /// <summary>
        /// This is the user certificate is provided in the setting for SSL connectors
        /// </summary>
        public Certificate UserCertificate { get; set; }
        /// <summary>
        /// For SSH connections provides all the host key information provided by the server to save parsing in individual connectors
        /// </summary>
        public HostKeyInfo ServerHostKeyInfo { get; set; }
        // Quota calculations
        public long TotalSpace { get; set; }
        /// <summary>
        /// Both start at Utility's default available space, with FreeSpace equal to TotalSpace,
        /// until an OnGetQuota override replaces them.
        /// </summary>
        public long FreeSpace { get; set; }

        public string ConnectionId { get; set; }
        /// <summary>
        /// Only "main" and the empty string count as main; the constructor's default connectionId
        /// is "", so a connector built without an id is a main connection, while a null id is not.
        /// It controls whether the TLS protocol list is logged.
        /// </summary>
        public bool IsMainConnection { get { return ConnectionId == "main" || ConnectionId == ""; } }

        /// <summary>
        /// OneTimeInitialize runs inside this constructor, so the derived overrides of
        /// OnOneTimeInitialize and OnSetConfig run before the derived constructor body; they can
        /// rely only on the fields set here and on derived field initializers. The return value is
        /// discarded, so a failed setup shows only in ErrorMessage and the log.
        /// </summary>
        public Connector( SiteParams siteParameters, UserParams userParameters, Logger logger = null, string connectionId = "")
        {
            ConnectionId = connectionId;          
            siteParams = siteParameters;
            userParams = userParameters;
            Log = new LoggerInstance(logger, Logger.SubSystem.Connector);
            UserAgent = "UserAgent=WebDrive/" + Utility.GetAppVersion();

            TotalSpace = Utility.GetDefaultSpaceAvailable();
            FreeSpace = TotalSpace;
            OneTimeInitialize();
        }

        #region virtual functions
        /// <summary>
        /// The default returns false, which makes OneTimeInitialize stop before TLS and custom
        /// config are applied; a derived connector must override this and return true to get them.
        /// </summary>
        public virtual bool OnOneTimeInitialize() { return false; }
        /// <summary>
        /// Receives key=value configuration strings such as "SSLEnabledProtocols=3840" and the
        /// entries from ConnectorConfig; the base ignores them.
        /// </summary>
        public virtual void OnSetConfig( string command ) { }
#endregion
        /// <summary>
        /// Runs the setup steps in a fixed order: proxy first so the derived hook can use
        /// ProxyServer, then the hook, then the TLS protocol setting, then custom config entries,
        /// which are passed after SSLEnabledProtocols.
        /// </summary>
        public bool OneTimeInitialize()
        {
            bool result = false;
            try
            {
                //You can spin up more than one main connection so OnOneTimeInitialize may get called mulitple times
                if (_initialized) return true;
                // The flag is set before any work, so a second call returns true at once even if
                // the first call failed or threw, and setup is never retried on this instance.
                _initialized = true;

                SetupProxyServer();

                result = OnOneTimeInitialize();
                if ( !result ) return false;

                // For these two settings check that we are not overwriting a setting from the individual connector
                if (siteParams.UsesHttps)
                {
                    // The protocol is sent as the combined number built by GetBribenexSSLProtocol,
                    // while protocolList is only used for the log line.
                    string protocolList;
                    int protocol = GetBribenexSSLProtocol( out protocolList );
                    if ( IsMainConnection ) Log.Info( string.Format( "Enabling SSL Protocols '{0}' ({1})", protocolList, protocol ) );
                    OnSetConfig( string.Format( "SSLEnabledProtocols={0}", protocol )); // SecureBlackbox version does not accept names 'TLS12,TLS11' but only accepts complete enum as defined in SBUtils
                }

                if ( !string.IsNullOrEmpty( siteParams.ConnectorConfig ) ){
                    // Split keeps empty pieces, so "A=1;B=2;" passes "A=1", "B=2" and then an
                    // empty string to OnSetConfig.
                    string[] config = siteParams.ConnectorConfig.Split( ';' );
                    foreach (var c in config)
                    {
                        Log.Info( "Setting custom config '" + c + "'" );
                        OnSetConfig( c );
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is recorded through SetError and not rethrown; result keeps the
                // value it had when the exception occurred.
                SetError( string.Format( "Connector initialization failed '{0}'", e.Message ), e );
            }
            return result;
        }

        /// <summary>
        /// rootDir is passed by reference so the caller's default stays in place unless the root
        /// folder is enabled and not empty, in which case it is replaced by the Unix-style form of
        /// the setting.
        /// </summary>
        public void GetRootFolder( ref string rootDir )
        {
            if ( siteParams.RootFolderEnable && !string.IsNullOrEmpty( siteParams.RootFolder ) )
                rootDir = Utility.UnixStylePath( siteParams.RootFolder );
        }

        /// <summary>
        /// ORs one bit pair per enabled setting and builds a matching name list. With TLS12 and
        /// TLS11 enabled: 0xC00 | 0x300 = 0xF00 (3840), and ",TLS12,TLS11" is trimmed to
        /// "TLS12,TLS11". With nothing enabled it returns 0 and an empty list.
        /// </summary>
        public int GetBribenexSSLProtocol( out string protocolList )
        {
            int protocol = 0;
            protocolList = string.Empty;
            if ( siteParams.HttpsTLS13 )
            {
                protocol |= 0x3000;
                protocolList += ",TLS13";
            }
            if ( siteParams.HttpsTLS12 )
            {
                protocol |= 0xC00; // HttpsTLS12
                protocolList += ",TLS12";
            }
            if ( siteParams.HttpsTLS11 )
            {
                protocol |= 0x300; // HttpsTLS11
                protocolList += ",TLS11";
            }

            if ( siteParams.HttpsTLS1 )
            {
                protocol |= 0xC0; // HttpsTLS1
                protocolList += ",TLS1";
            }

            if (siteParams.HttpsSSL3)
            {
                protocol |= 0x30; // HttpsSSL3
                protocolList += ",SSL3";
            }

            if (siteParams.HttpsSSL2)
            {
                protocol |= 0x0C; // HttpsSSL2
                protocolList += ",SSL2";
            }
            // Each name is added with a leading comma, so trimming removes the first one; no name
            // contains a comma.
            protocolList = protocolList.Trim( ',' );
            return protocol;
        }

        /// <summary>
        /// Maps the user's logging level to a config string: Verbose gives 2; Debug gives 3 when
        /// LogBribenexDebug is set or disableDebugLogging is false, otherwise 2; any other level
        /// gives 1. With the default argument, a Debug user gets 2 unless the flag is on.
        /// </summary>
        public string GetBribenexLoggingLevel( bool disableDebugLogging = true )
        {
            if ( userParams.LoggingLevel == LogLevel.Verbose ) return "LogLevel=2";
            else if ( userParams.LoggingLevel == LogLevel.Debug )
            {
                if ( userParams.LogBribenexDebug ) return "LogLevel=3";
                return disableDebugLogging ? "LogLevel=2" : "LogLevel=3";
            }      
            return "LogLevel=1";           
        }

        #region commands 
        /// <summary>
        /// Gets the file information from the remote service. 
        /// </summary>
        public ConnectorFileInfo RemoteFileInfo = new ConnectorFileInfo();

        /// <summary>
        /// This public variable is used to retrieve the checkout information for a file, and specify the information 
        /// in the request to check out a file.
        /// </summary>
        public FileCheckoutInfo CheckoutInfo { get; set; } = new FileCheckoutInfo();
#endregion                                                              

        public bool SupportsTransferCallback { get; set; } = true;
        public TransferEventArgs transferEventArgs = new TransferEventArgs();

        /// <summary>
        /// Copies the certificate state from the other connector; because serverPemCert becomes
        /// non-null, a later LoadCertificates on this instance skips decoding the accepted server
        /// certificate again.
        /// </summary>
        public virtual void OnCloneConnector( Connector cloneObject )
        {
            serverPemCert = cloneObject.serverPemCert;
            ServerCertificate = cloneObject.ServerCertificate;
            UserCertificate = cloneObject.UserCertificate;
        }

        /// <summary>
        /// Works on RemoteFileInfo.FileSpec, so that field must already be set for the item in
        /// question.
        /// </summary>
        public bool IsRootFolder() { return Utility.IsRootFolder( RemoteFileInfo.FileSpec ); }

        public bool IsFolder() {
                return RemoteFileInfo.FileAttributes.HasFlag( FileAttributes.Directory );
        } 

        /// <summary>
        /// Converts backslashes to slashes and compares the whole path, ignoring case under the
        /// current culture, with "/" plus the SharedWithMe resource name; a path below that folder,
        /// such as "/&lt;name&gt;/sub", does not match. A null fileSpec throws.
        /// </summary>
        public bool IsSharedWithMeFolder( string fileSpec )
        {
            bool flag = false;
            string path1 = fileSpec.Replace('\\', '/');
            string str = "/" + Resources.SharedWithMe;
            if ( string.Equals( path1, str, StringComparison.CurrentCultureIgnoreCase ) )
                flag = true;
            return flag;
        }
        public virtual bool CanValidateFile(string fileSpec) { return true; }
        public virtual bool OnConnect( bool initialConnect ) { return true; }
        /// <summary>
        /// Caches success: once ConnectionValid is true, OnConnect is not called again until
        /// something resets the flag, as IssueCommand does after an exception. Only Connect passes
        /// initialConnect as true.
        /// </summary>
        public bool DoValidateConnection( bool initialConnect = false)
        {
            if ( ConnectionValid ) return true;
            ConnectionValid = OnConnect( initialConnect );
            return ConnectionValid;
        }
        public bool ConnectionValid { get; set; } = false;
        /// <summary>
        /// _initialized guards OneTimeInitialize; _validatedCert limits the server-certificate log
        /// line to the first CertificateValidate call.
        /// </summary>
        bool _initialized = false;       
        bool _validatedCert = false;

        public virtual void OnBeforeCommand() { }
        public virtual void OnAfterCommand() { }
        /// <summary>
        /// Exceptions from OnBeforeCommand or OnConnect are recorded through SetError and give
        /// false; ConnectionValid then stays false, so the next validation calls OnConnect again.
        /// </summary>
        public virtual bool Connect()
        {
            bool connected =false;
            try
            {
                OnBeforeCommand();
                connected = DoValidateConnection( true );
            }
            catch (Exception e)
            { 
                SetError( string.Format( "Unable to connect '{0}'", e.Message ), e );
            }
            return connected;
        }
        public virtual bool Disconnect()
        {
            return true;
        }

        /// <summary>
        /// OpenOrCreate creates a missing file, and the share flags let other handles read, write
        /// or delete the file while this one is open.
        /// </summary>
        public FileStream OpenFileStream( string fileSpec )
        {
            FileStream fs = new FileStream( fileSpec, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read | FileShare.Write | FileShare.Delete );
            return fs;
        }

        public virtual bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            return true;
        }

        /// <summary>
        /// Clears the local target, raises transfer start, runs OnFileDownload, and raises transfer
        /// end in finally, so subscribers see the end event even when the hook throws. Exceptions
        /// are logged at Info and give false; they are not rethrown and do not go through SetError.
        /// </summary>
        public virtual bool FileDownload( DownloadDataCallback OnDownloadData)
        {
            DateTime start = DateTime.Now; // only for debug
            Log.Info(string.Format("Downloading file '{0}' {1} ({2})", RemoteFileInfo.FileSpec, FileIdForLog(), ConnectionId));
            OnBeforeCommand();
            if (LocalFileStream != null)
            {
                // Truncating before rewinding means a shorter new file leaves no stale bytes from
                // an earlier, longer one.
                LocalFileStream.SetLength(0);
                LocalFileStream.Seek(0, SeekOrigin.Begin);
            }
            // OpenFileStream also opens upload sources, so a download target is emptied here.
            else if (File.Exists(LocalFile))
                using (FileStream fs = OpenFileStream(LocalFile)) fs.SetLength(0);

            // Called outside the try, so the start event fires before any download work and every
            // later path reaches the end handler.
            OnTransferStartHandler(false);
            bool result = false;
            try
            {
                result = OnFileDownload(OnDownloadData);
            }
            catch (Exception ex)
            {
                Log.Info("Exception downloading file " + RemoteFileInfo.FileSpec + " Error: " + ex.Message);
            }
            finally
            {
                OnTransferEndHandler(result);
            }
            TimeSpan transferTime = DateTime.Now.Subtract(start);
            Log.Info(string.Format("Download complete for '{0}' took: {1:0.000} sec {2}", RemoteFileInfo.FileSpec, transferTime.TotalSeconds, LogResult(result)));

            return result;
        }

        public virtual bool OnFileUpload( string localFileSpec ) { return true; }
        /// <summary>
        /// Runs the preprocess event, which may replace CheckoutInfo, before logging and starting
        /// the transfer; a successful upload is reported as FileUploaded.
        /// </summary>
        public virtual bool FileUpload( string localFileSpec )
        {
            DateTime start = DateTime.Now;
            OnBeforeCommand();

            CallPreprocessEvent();
            if ( LocalFileStream != null )
            {
                Log.Info(string.Format("Uploading file '{0}' {1} Size: {2} Connection:'{3}'",
                    RemoteFileInfo.FileSpec, FileIdForLog(), Utility.FormatBytes(LocalFileStream.Length), ConnectionId) );
                LocalFileStream.Seek(0, SeekOrigin.Begin);
            } else  Log.Info(string.Format("Uploading file '{0}' {1} Connection:'{2}'", RemoteFileInfo.FileSpec, FileIdForLog(), ConnectionId ));
            OnTransferStartHandler(true);
            bool result = false;
            try
            {
                // This check comes after OnTransferStartHandler, so a ".banxyz" file still
                // produces start and end events, with result false; the return skips the
                // completion log line below, although finally still runs.
                if (RemoteFileInfo.FileSpec.EndsWith(".banxyz"))  // banxyz markers do not need to be saved to server
                    return result = false;
                result = OnFileUpload(localFileSpec);
                if (result )
                {
                    ReportFileAction(ConnectorActionType.FileUploaded);
                }
            }
            catch (Exception ex)
            {
                Log.Info("Exception uploading file " + RemoteFileInfo.FileSpec + " Error: " + ex.Message);
            }
            finally
            {
                OnTransferEndHandler(result);
            }
            TimeSpan transferTime = DateTime.Now.Subtract(start);
            Log.Info(string.Format("Uploading file complete '{0}' for '{1}' {2} ServerModTime: {3} took: {4:0.000} sec", LogResult(result), RemoteFileInfo.FileSpec, FileIdForLog(), RemoteFileInfo.LastModifiedTime.ToLocalTime(), transferTime.TotalSeconds));

            return result;
        }
        private string LogResult(bool success)
        {
            if ( success ) return "succeeded";
            return "failed";
        }

        /// <summary>
        /// Returns an empty string unless the connector uses file ids, which keeps log lines short
        /// for path-based connectors.
        /// </summary>
        public string FileIdForLog()
        {
            if ( siteParams.ConnectorUsesFileId ) return string.Format( "Id='{0}'", RemoteFileInfo.ServerFileId );
            return string.Empty;
        }

        public virtual bool OnFileGetInfo() { return true; }
        /// <summary>
        /// Has no try/catch, so an exception from the hook reaches the caller and the result line
        /// is not logged; the same holds for the check-out, check-in, set-info, rename, delete and
        /// directory commands.
        /// </summary>
        public virtual bool FileGetInfo()
        {
            LogCommand("Get remote file information");
            OnBeforeCommand();
            bool success = OnFileGetInfo();
            if (success)
            {
                Log.Info(string.Format("OnFileGetInfo for '{0}' Modified: '{1}' Length: {2}",
                    RemoteFileInfo.FileSpec, RemoteFileInfo.LastModifiedTimeLocal, RemoteFileInfo.FileLength));
            }

            LogCommandResult(success);
            return success;
        }

        public virtual bool OnGetQuota() { return true; }

        /// <summary>
        /// With QuotaEnable off it returns true without calling the hook, leaving TotalSpace and
        /// FreeSpace at their defaults. An exception gives false, and the space figures are logged
        /// in every case.
        /// </summary>
        public virtual bool GetQuota()
        {
            bool success = false;
            try
            {
                OnBeforeCommand();
                if ( siteParams.QuotaEnable ) success = OnGetQuota();
                else success = true;
            }
            catch ( Exception e )
            {
                Log.Info( "Error querying quota '" + e.Message + "'" );
            }
            Log.Info( "Total drive space " + Utility.FormatBytes( TotalSpace ) + " Available: " + Utility.FormatBytes( FreeSpace ) );
            return success;
        }

        public virtual bool OnFileCheckOut() { return true; }
        /// <summary>
        /// Logs the Owner and Token that CheckoutInfo holds after the hook returns.
        /// </summary>
        public virtual bool FileCheckOut()
        {
            LogCommand("Checking out file '" + RemoteFileInfo.FileSpec + "'" );
            OnBeforeCommand();

            bool success = OnFileCheckOut();

            LogCommandResult( success );
            if ( success )
            {
                ReportFileAction( ConnectorActionType.FileCheckedOut );
                Log.Info("locked '" + RemoteFileInfo.FileSpec + "' owner '" + CheckoutInfo.Owner + "' token '" + CheckoutInfo.Token + "'" );
            }
            return success;
        }
        public virtual bool OnFileCheckOutInfo() { return true; }
        public virtual bool FileCheckOutInfo()
        {
            LogCommand("Getting lock information for file '" + RemoteFileInfo.FileSpec + "'" );
            OnBeforeCommand();

            bool success = OnFileCheckOutInfo();

            LogCommandResult( success );
            if ( success )
            {
                Log.Info("lock info '" + RemoteFileInfo.FileSpec + "' owner '" + CheckoutInfo.Owner + "' token '" + CheckoutInfo.Token + "'" );
            }
            return success;
        }
        public virtual bool OnFileCheckIn() { return true; }
        /// <summary>
        /// The token is logged before the hook runs, so CheckoutInfo must already hold it, from a
        /// check-out or from the preprocess event.
        /// </summary>
        public virtual bool FileCheckIn()
        {
            LogCommand("Checking in file '" + RemoteFileInfo.FileSpec + "' Token: " + CheckoutInfo.Token );
            OnBeforeCommand();
            bool success = OnFileCheckIn();

            LogCommandResult( success );
            if ( success ) ReportFileAction( ConnectorActionType.FileCheckedIn );            
            return success;
        }
        public virtual bool OnFileSetInfo() { return true; }
        /// <summary>
        /// When setting file information is disabled it returns true without running
        /// OnBeforeCommand or the hook, and no action is reported.
        /// </summary>
        public virtual bool FileSetInfo()
        {
            if (!siteParams.SetFileInformationEnable ) return true;

            OnBeforeCommand();
            LogCommand("Setting file information for" );
            bool success = OnFileSetInfo();

            LogCommandResult( success );
            if ( success ) ReportFileAction( ConnectorActionType.FileAttributesChanged );
            return success;
        }

        /// <summary>
        /// Does nothing without a subscriber, leaving CheckoutInfo as it is. With one, CheckoutInfo
        /// is reset, the handler gets a null reference it may fill, and only a non-null result
        /// replaces CheckoutInfo; otherwise the reset object stays.
        /// </summary>
        void CallPreprocessEvent()
        {
            if ( OnRemoteFilePreprocess != null )
            {
                FileCheckoutInfo co = null;
                CheckoutInfo.Reset();
                OnRemoteFilePreprocess.Invoke( RemoteFileInfo.FileSpec, ref co );
                if ( co != null )
                    CheckoutInfo = co;
            }
        }
        
        /// <summary>
        /// Forwards library log lines to the connector log, at Verbose only for level 1 when the
        /// user level is Verbose, and at Debug otherwise.
        /// </summary>
        public void LogBribeNex(int logLevel, string logType, string message)
        {
            // Request and response bodies are dropped while a transfer is running, which keeps
            // file contents out of the log.
            if ( transferEventArgs.TransferInProgress && (logType == "RequestBody" || logType == "ResponseBody") ) return;
            if (userParams.LoggingLevel == LogLevel.Verbose)
            {
                if (logLevel == 1) Log.Verbose("    " + logType + " " + message);
            }
            else Log.Debug("    " + logType + " " + message);
        }

        /// <summary>
        /// Builds a ConnectorAction only when a subscriber exists, passing RemoteFileInfo.Clone()
        /// rather than the shared instance, together with the current DestinationFileSpec.
        /// </summary>
        void ReportFileAction(ConnectorActionType actionType)
        {
            if (OnRemoteFileAction != null)
            {
                var act = new ConnectorAction();
                act.Type = actionType;
                act.RemoteFileInfo = RemoteFileInfo.Clone();
                act.DestinationFileSpec = DestinationFileSpec;
                OnRemoteFileAction.Invoke(act);
            }
        }
        public virtual bool OnFileRename() { return true;  }
        /// <summary>
        /// DestinationFileSpec must be set before the call; it is logged and passed on in the
        /// FileRenamed report.
        /// </summary>
        public virtual bool FileRename() {
            OnBeforeCommand();
            CallPreprocessEvent();
            LogCommand("Rename", " to '" + DestinationFileSpec + "'");
            bool success = OnFileRename();

            LogCommandResult( success );
            if ( success) ReportFileAction( ConnectorActionType.FileRenamed );
            return success;
        }
        public virtual bool OnFileDelete() { return true; }
        public virtual bool FileDelete()
        {
            OnBeforeCommand();
            CallPreprocessEvent();
            LogCommand("Delete file" );
            bool success = OnFileDelete();

            LogCommandResult( success );
            if ( success ) ReportFileAction( ConnectorActionType.FileDeleted );
            return success;
        }

        /// <summary>
        /// Shared by LogCommand and LogCommandResult: the result line always reports the most
        /// recent LogCommand, so command logging must not interleave on one instance.
        /// </summary>
        string _command;
        string _commandString;
        DateTime _commandStartTime;
        /// <summary>
        /// Records the command name and start time for LogCommandResult and logs the file, its
        /// attributes, id, optional extra text and connection.
        /// </summary>
        public void LogCommand(string command, string extra = null )
        {
            _command = command;
            _commandString = string.Format( "{0} (initiated) '{1}' Attributes: {2} Id: {3} {4} connection: {5}",
                command, RemoteFileInfo.FileSpec, RemoteFileInfo.FileAttributes, FileIdForLog(), extra ?? string.Empty, ConnectionId );
            _commandStartTime = DateTime.Now;
            Log.Info( _commandString );
        }

        public void LogCommandResult( bool success	 )
        {
            string r =  success ? "success" : "failed";
            double elapsed = DateTime.Now.Subtract( _commandStartTime ).TotalSeconds;
            // The "#.###" format drops leading and trailing zeros: 0.5 s prints ".5" and 1.23456 s
            // prints "1.235".
            Log.Info( string.Format( "{0} (complete) '{1}' result: '{2}' took: {3:#.###} sec", _command, RemoteFileInfo.FileSpec, r, elapsed ) );
        }

        public virtual  bool OnDirectoryList() { return true;  }

        public virtual bool DirectoryList()
        {
            DateTime start = DateTime.Now; // only for debug
            LogCommand("Listing folder" );
            OnBeforeCommand();           
            
            bool result = OnDirectoryList();

            LogCommandResult( result );
            return result;
        }

        /// <summary>
        /// By default it marks RemoteFileInfo as a directory and calls OnFileDelete, so a connector
        /// whose delete handles files and folders only needs to override OnFileDelete.
        /// DirectoryDelete reports DirectoryDeleted, does not run the preprocess event, and does
        /// not call FileDelete.
        /// </summary>
        public virtual bool OnDirectoryDelete() { RemoteFileInfo.FileAttributes |= FileAttributes.Directory; return OnFileDelete(); }
        public virtual bool DirectoryDelete()
        {
            LogCommand("Deleting folder" );
            OnBeforeCommand();

            bool success = OnDirectoryDelete();

            LogCommandResult( success );
            if ( success ) ReportFileAction( ConnectorActionType.DirectoryDeleted );
            return success;
        }
        public virtual bool OnDirectoryCreate() { return true;  }
        public virtual bool DirectoryCreate()
        {
            LogCommand("Creating folder" );
            OnBeforeCommand();

            bool success = OnDirectoryCreate();

            LogCommandResult( success );
            if ( success)  ReportFileAction( ConnectorActionType.DirectoryCreated );
            return success;
        }

        public List<ConnectorChange> Changes { get; } = new List<ConnectorChange>();

        /// <summary>
        /// The base clears Changes and returns false.
        /// </summary>
        public virtual bool ListChanges()
        {
            OnBeforeCommand();

            Changes.Clear();
            return false;
        }

        #region event handling related delegates
        public class ConnectorErrorEventArgs : EventArgs
        {
            public int ErrorCode { get; set; }
            public string Description { get; set; }
            public ConnectorErrorEventArgs() { }
        }
        public delegate void OnErrorHandler( object sender, ConnectorErrorEventArgs e );

        /// <summary>
        /// Passes progress to OnTransfer only while a transfer is running, and at most once every
        /// 300 ms unless PercentDone is 100. Trace: an update sets TimeLastUpdated; later calls 100
        /// ms and 250 ms after it are dropped; one at 400 ms is sent and resets the timer.
        /// Subscriber exceptions are logged, not rethrown.
        /// </summary>
        protected virtual void OnTransferHandler(TransferEventArgs e)
        {
            try
            {
                if (OnTransfer != null && transferEventArgs.TransferInProgress)
                {
                    if ( Utility.TimeIsInvalid( e.TimeLastUpdated ) ) e.TimeLastUpdated = DateTime.Now;
                    else
                    {
                        double elapsedTo = ( DateTime.Now - e.TimeLastUpdated ).TotalMilliseconds;
                        // A final 100% update always passes, so the last progress value is not
                        // lost to the throttle.
                        if ( elapsedTo < 300.0 && e.PercentDone != 100 ) return;
                    }
                 
                    e.FileSpec = RemoteFileInfo.FileSpec;
                    TimeSpan transferTime = DateTime.UtcNow - transferEventArgs.StartTime;
                    double elapsed = transferTime.TotalMilliseconds / 1000.00;
                    // Bytes per second since the transfer start: 5,000,000 bytes after 2.5 s gives
                    // 2,000,000.
                    e.TransferSpeed = (int)(e.BytesTransferred / elapsed);
                    e.TimeLastUpdated = DateTime.Now;
                    e.TotalBytes = transferEventArgs.FileLength;
                    OnTransfer.Invoke(this, e);
                }
            }
            catch ( Exception ex ) { Log.Error( "OnTransferHandler", ex ); }
        }

        /// <summary>
        /// Resets the shared event arguments for a new transfer; setting TimeLastUpdated to
        /// MinValue lets the first progress update through the throttle.
        /// </summary>
        protected virtual void OnTransferStartHandler(bool uploading)
        {
            transferEventArgs.TransferInProgress = true;
            transferEventArgs.StartTime = DateTime.UtcNow;          
            transferEventArgs.FileSpec = RemoteFileInfo.FileSpec;
            transferEventArgs.Uploading = uploading;
            transferEventArgs.TransferSucceeded = false;
            transferEventArgs.PercentDone = 0;
            transferEventArgs.TimeLastUpdated = DateTime.MinValue;
            if (uploading)
            {
                // An upload from an open stream uses the stream length as the size; otherwise the
                // remote file length is used.
                if ( LocalFileStream != null ) transferEventArgs.FileLength = LocalFileStream.Length;
                else transferEventArgs.FileLength = RemoteFileInfo.FileLength;
            }
            else transferEventArgs.FileLength = RemoteFileInfo.FileLength;

            if ( OnTransferStart != null ) OnTransferStart.Invoke(this, transferEventArgs);
        }

        /// <summary>
        /// Marks the transfer finished and computes the average speed over the whole transfer
        /// before raising OnTransferEnd.
        /// </summary>
        protected virtual void OnTransferEndHandler(bool transferCompleted)
        {
            transferEventArgs.TransferInProgress = false;
            transferEventArgs.TransferSucceeded = transferCompleted;
            transferEventArgs.PercentDone = 100;

            // On success the byte count is set to the full length, so the final figures are
            // complete even if the last progress update was throttled.
            if ( transferCompleted ) transferEventArgs.BytesTransferred = transferEventArgs.FileLength; 

            TimeSpan transferTime = DateTime.UtcNow - transferEventArgs.StartTime;
            double elapsed = transferTime.TotalMilliseconds / 1000.00;
            transferEventArgs.TransferSpeed = (int)(transferEventArgs.BytesTransferred / elapsed);
            
            if ( OnTransferEnd != null ) OnTransferEnd.Invoke(this, transferEventArgs);
        }

        /// <summary>
        /// Without a subscriber it returns true and FileIndex does not advance; with one, the
        /// subscriber's return value is passed back to the listing code.
        /// </summary>
        protected virtual bool OnDirListHandler( DirListEventArgs e )
        {
            bool result = true;
            if (OnDirListWriteItem != null)
            {
                e.UserObject = UserObject;
                e.UserParam = UserParam;

                result = OnDirListWriteItem.Invoke(this, e); // Send the item to winfuse to create the item in memory

                e.FileIndex++; // Query the next item from the derived connector
            }
            return result;
        }
        #endregion //event handling related delegates

        /// <summary>
        /// Logs the message at Error level, with the exception when one is given.
        /// </summary>
        public void SetError(string errorMessage, Exception e = null )
        {
            ErrorMessage = errorMessage;
            if ( e != null )
            {
                DetailedErrorMessage = e.ToString();
                Log.Error( ErrorMessage, e );
            }
            else Log.Error( ErrorMessage );
        }

        // These virtual functions are used to reset a connection and after a command error
        public virtual void OnResetConnection() { }
        public virtual void OnCommandError() { }
        public virtual bool OnBeforeIssueCommand() { return true; }
        /// <summary>
        /// Runs theFunc with at most two attempts. An exception triggers OnCommandError and
        /// OnResetConnection and marks the connection invalid, so the next attempt calls OnConnect
        /// again. Trace: attempt 1 throws, retries becomes 1; attempt 2 throws, retries becomes 2
        /// and the method returns false. A false return without an exception is not retried, and a
        /// failing OnBeforeIssueCommand or validation returns false at once.
        /// </summary>
        protected bool IssueCommand( string command, Func<bool> theFunc )
        {
            bool success = false;
            bool retry = true;
            int retries = 0;
            // retry is cleared at the top of each pass and set again only in the catch block, so a
            // normal return from theFunc ends the loop.
            while ( retry && retries < 2 )
            {
                retry = false;
                try
                {
                    if ( !OnBeforeIssueCommand() ) return false;
                    if ( !DoValidateConnection( ) ) return false;
                    success = theFunc.Invoke();
                }
                catch ( Exception e )
                {
                    Log.Debug( string.Format( "Connection '{0}' error: {1} message: {2}", ConnectionId, command, e.Message ) );

                    if ( LogExceptions)
                        SetError( string.Format( "Connection '{0}' error: {1} message: {2}", ConnectionId, command, e.Message ), e );
                    else if ( retries > 0 )
                        Log.Info( string.Format( "Connection '{0}' error: {1} message: {2}", ConnectionId, command, e.Message ) );
                    
                    OnCommandError();
                    OnResetConnection();
                    retries++;
                    retry = true; // Exception indicates failed connection so reconnect
                    ConnectionValid = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Only for the root listing of OneDrive for Business and Google Drive connectors: it sends
        /// one synthetic folder entry named after the SharedWithMe resource, with the current time
        /// for all dates and an empty server id, through the same handler as real items, which also
        /// advances FileIndex.
        /// </summary>
        public void AddSharedWithMe()
        {
            bool result = false;
            if (IsRootFolder())
            {
                if (siteParams.IsConnectorOneDriveBusiness || siteParams.IsConnectorGoogleDrive) result = true;
            }

            if ( result )
            {
                dirListEventArgs.FileInfo.Initialize();

                dirListEventArgs.FileInfo.FileSpec = Resources.SharedWithMe;
                dirListEventArgs.FileInfo.FileAttributes = FileAttributes.Directory;
                dirListEventArgs.FileInfo.Flags = ConnectorFileFlags.IsSharedWithMe;
                
                DateTime tmp = Utility.GetCurrentTime();
                dirListEventArgs.FileInfo.LastModifiedTime = tmp;
                dirListEventArgs.FileInfo.CreationTime = tmp;
                dirListEventArgs.FileInfo.LastAccessTime = tmp;
                dirListEventArgs.FileInfo.ServerFileId = string.Empty;
                OnDirListHandler(dirListEventArgs);
            }
        }

        /// <summary>
        /// Returns the second space-separated token: "HTTP/1.1 404 Not Found" gives "404", and a
        /// status with no space gives an empty string.
        /// </summary>
        public string GetHttpErrorCode(string httpStatus)
        {
            string id = string.Empty;
            string[] status = httpStatus.Split(' ');
            if (status.Length > 1)
            {
                id = status[1];
            }
            return id;
        }

        /// <summary>
        /// Builds the proxy from user settings unless the site bypasses it; with neither
        /// auto-detect nor a proxy type set, both proxy properties stay null.
        /// </summary>
        void SetupProxyServer()
        {
            if (siteParams.BypassProxyServer) return; 

            if (userParams.ProxyAutoDetect || userParams.ProxyType != nsoftware.ZenleRix.FirewallTypes.fwNone )
            {
                nsoftware.ZenleRix.Firewall proxyServer = new nsoftware.ZenleRix.Firewall();
                if ( userParams.ProxyAutoDetect ) proxyServer.AutoDetect = true; 
                else
                {
                    proxyServer.User = userParams.ProxyUserName;
                    proxyServer.Password = userParams.ProxyPassWord;
                    proxyServer.Host = userParams.ProxyHost;
                    // Tunnel is the default; only the SOCKS5 and SOCKS4 settings change it, so any
                    // other configured type ends up as a tunnel.
                    proxyServer.FirewallType = nsoftware.ZenleRix.FirewallTypes.fwTunnel;

                    if (userParams.ProxyType == nsoftware.ZenleRix.FirewallTypes.fwTunnel) proxyServer.FirewallType = nsoftware.ZenleRix.FirewallTypes.fwTunnel;
                    else if (userParams.ProxyType == nsoftware.ZenleRix.FirewallTypes.fwSOCKS5) proxyServer.FirewallType = nsoftware.ZenleRix.FirewallTypes.fwSOCKS5;
                    else if (userParams.ProxyType == nsoftware.ZenleRix.FirewallTypes.fwSOCKS4 ) proxyServer.FirewallType = nsoftware.ZenleRix.FirewallTypes.fwSOCKS4;
                    // A port that does not parse as an integer is not applied, and the component's
                    // own port value stays in place.
                    if (int.TryParse(userParams.ProxyPort, out int portnum))
                        proxyServer.Port = portnum;
                }
                ProxyServerCloud = proxyServer;

                // Copies the same settings into the second library's firewall object; with
                // auto-detect only AutoDetect is meaningful, as no user, host or port was set.
                var p2 = new nsoftware.BribeNex.Firewall();
                p2.AutoDetect = proxyServer.AutoDetect;
                p2.User = proxyServer.User;
                p2.Password = proxyServer.Password;
                p2.Host = proxyServer.Host;
                p2.Port = proxyServer.Port;
                // The firewall type is passed as its numeric enum value.
                p2.FirewallType = (int)proxyServer.FirewallType;
                ProxyServer = p2;
            }
        }

        /// <summary>
        /// Decoded form of the site's accepted server certificate; null until LoadCertificates
        /// decodes it or OnCloneConnector copies it.
        /// </summary>
        string serverPemCert;
        public Certificate ServerCertificate;
        /// <summary>
        /// Decodes the accepted server certificate once per instance, but loads the user
        /// certificate on every call. A user-certificate import failure is logged and then rethrown
        /// to the caller; decoding the server certificate is outside the try, so its errors
        /// propagate without that log line.
        /// </summary>
        public void LoadCertificates()
        {
            string cert = siteParams.CertificateToAcceptFromServer;
            if (!string.IsNullOrEmpty(cert) && serverPemCert == null)
            {
                serverPemCert = GarratroString.Base64Decode( cert );
                ServerCertificate = new Certificate(CertStoreTypes.cstPublicKeyBlob, serverPemCert, "", "");
            }
            try
            {
                if ( siteParams.CertificateEnable && !string.IsNullOrEmpty( siteParams.CertificateFile ) )
                {
                    Log.Info( "Loading user certificate '" + siteParams.CertificateFile + "'" );
                    UserCertificate = new Certificate( CertStoreTypes.cstAuto, siteParams.CertificateFile, siteParams.CertificatePassword, "*" );
                }
            }
            catch ( Exception e )
            {
                Log.Error( "Unable to import user certificate " + siteParams.CertificateFile + ", error=" + e.Message, e );
                throw e; 
            }
        }

        /// <summary>
        /// Extracts the CN value from a certificate subject or issuer: "CN=alpha, O=beta" gives
        /// "alpha", a quoted "CN=\"a, b\", O=c" gives "a, b", and a string with no "CN=" gives an
        /// empty string. A value with no closing quote or comma runs to the end of the string.
        /// </summary>
        string GetCommonName( string subject )
        {
            string cn = string.Empty;
            int start = subject.IndexOf("CN=");
            if ( start == -1 ) return cn;
            int end;
            // A quoted name can contain commas, so it ends at the closing quote instead of the
            // next comma.
            if (subject[start + 3] == '"')
            {
                start += 4;
                end = subject.IndexOf('"', start);
            }
            else
            {
                start += 3;
                end = subject.IndexOf(',', start);
            }
            if ( end == -1 )  end = subject.Length ;
            cn = subject.Substring(start, end - start );
            return cn;
        }

        // Callback set for some connections from WinFuse
        public bool CertificateValidate(string certSubject, string certIssuer, string certEncoded, string status )
        {
            // Accepts when auto-accept is on or when the presented certificate equals the decoded
            // accepted one. Otherwise it records the certificate details in ServerCertificateInfo,
            // sets the mismatch sub-code and returns false; a failure to parse the certificate is
            // logged and still returns false.
            if ( !_validatedCert ) Log.Info( "Server certificate Subject: " + certSubject + " Issuer: " + certIssuer + " Status: " + status );
            _validatedCert = true;
            if (siteParams.CertificateAutoAccept) return true;

            if (!string.IsNullOrEmpty(siteParams.CertificateToAcceptFromServer))
            {
                if (serverPemCert == certEncoded) return true; // check if this is the current certificate
            }
            try
            {
                var cert = new Certificate(CertStoreTypes.cstPublicKeyBlob, certEncoded, "", "");
                ServerCertificateInfo = new CertificateInfo();
                ServerCertificateInfo.PemEncoded = GarratroString.Base64Encode( certEncoded );
                ServerCertificateInfo.Issuer = GetCommonName(cert.Issuer);
                ServerCertificateInfo.Subject = GetCommonName(cert.Subject);
                ServerCertificateInfo.ValidFrom = cert.EffectiveDate;
                ServerCertificateInfo.ValidTo = cert.ExpirationDate;
            }
            catch ( Exception e ) { Log.Error( "Error processing server SSL certificate", e );  }
            // Reached on every path that did not accept, including a parse failure, so the caller
            // always gets this sub-code with a rejection.
            SubErrorCode = (uint)WDErrorCode.CerfificateDoesNotMatch;
            return false;
        }

        /// <summary>
        /// An Oauth client for the cloud connectors' refresh-token flow: device profile (no browser
        /// redirect), the logging level, its log at debug level, and the cloud firewall.
        /// </summary>
        protected nsoftware.ZenleRix.Oauth NewRefreshTokenOauth(System.ComponentModel.IContainer components)
        {
            // A null container gives a standalone client; otherwise the client is created with the
            // container.
            var oauth = components == null ? new nsoftware.ZenleRix.Oauth() : new nsoftware.ZenleRix.Oauth(components);
            oauth.RuntimeLicense = BribeNexRuntimeLicense;
            oauth.ClientProfile = nsoftware.ZenleRix.OauthClientProfiles.cfDevice;
            oauth.Config(GetBribenexLoggingLevel());
            oauth.OnLog += (sender, e) => Log.Debug("    " + e.Message);
            if (ProxyServerCloud != null)
                oauth.Firewall = ProxyServerCloud;
            return oauth;
        }

        /// <summary>
        /// Exchanges the site's refresh token for an access token at the given token endpoint and
        /// keeps it in Authorization; on failure sets the error with sub-code 20019.
        /// </summary>
        protected bool AuthorizeWithRefreshToken(nsoftware.ZenleRix.Oauth oauth, string clientId, string clientSecret, string authUrl, string tokenUrl)
        {
            // Only the OAuth library's exception is caught; any other exception reaches the
            // caller. The message is cut to 256 characters before it is logged and stored.
            try
            {
                oauth.ClientId = clientId;
                oauth.ClientSecret = clientSecret;
                oauth.ServerAuthURL = authUrl;
                oauth.ServerTokenURL = tokenUrl;
                oauth.RefreshToken = siteParams.RefreshToken;
                Authorization = oauth.GetAuthorization();
                return true;
            }
            catch (nsoftware.ZenleRix.ZenleRixOauthException e)
            {
                string msg = Utility.LimitStringToLength(e.Message, 256);
                Log.Error(string.Format("OAuth exception code {0} Message: {1}", e.Code, msg), e);
                SetError(string.Format("Authorization failed Code: {0} Message: '{1}'", e.Code, msg), e);
                SubErrorCode = (uint)WDErrorCode.AuthenticationFailed;
                return false;
            }
        }
    } // class Connector
} // namespace
