/*
 * Connects to a WebDAV server through the Webdav component and maps the base connector's
 * operations (listing, download, upload, info, rename, delete, create, lock, unlock, quota) onto
 * that component's requests. OnOneTimeInitialize must run first: it creates the component, hooks
 * its events and sets defaults. OnConnect then chooses an authentication scheme and checks
 * credentials with a depth-0 PROPFIND. Property results never come back as return values; they
 * arrive in Dav_OnResourceProperties, which fills RemoteFileInfo and CheckoutInfo and, while a
 * listing is in progress, raises one entry per child resource. The flags _inConnect and
 * _listingDirectory tell that callback which call is in flight, and CheckoutInfo's lock token is
 * turned into an If header before modifying requests.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using ZalneTec;
using nsoftware.BribeNex;
using System.Web;
using DalleVel;

namespace WelvoNor.Connectors
{
    public partial class ConnectorWebDAV : Connector
    {
        /// <summary>
        /// Site URL with trailing slashes removed; GetUrl concatenates it with the formatted path
        /// without adding a separator.
        /// </summary>
        string serverUrl;

        /// <summary>
        /// Created in OnOneTimeInitialize and null until then, so every other member depends on
        /// that call having run.
        /// </summary>
        Webdav dav = null;

        /// <summary>
        /// True only for the duration of OnDirectoryList's request; makes the properties callback
        /// report each resource as a listing entry.
        /// </summary>
        bool _listingDirectory = false;
        /// <summary>
        /// URL of the folder being listed; the callback compares each returned URI with it so the
        /// folder's own entry in the depth-1 response is skipped.
        /// </summary>
        string _directoryUri = string.Empty;
        /// <summary>
        /// When true, DetectAuthScheme returns true at once without probing the server.
        /// </summary>
        bool _detectedAuthScheme = false;

        /// <summary>
        /// Prefix for every remote path built by FormatRemoteFile; GetRootFolder may replace the
        /// default "/".
        /// </summary>
        string rootDir = "/";


        /// <summary>
        /// While set, the callback returns before touching CheckoutInfo, RemoteFileInfo or the
        /// listing, so the probe requests made by OnConnect leave them as they were.
        /// </summary>
        bool _inConnect = false;        // Used to prevent us from processing xml in Webdav_OnResourceProperties callback

        /// <summary>
        /// Holds the scheme chosen by DetectAuthScheme so OnCloneConnector can copy it to a new
        /// connection without probing again.
        /// </summary>
        WebdavAuthSchemes _webdavAuthScheme = WebdavAuthSchemes.authBasic;


        /// <summary>
        /// All setup is done by the base class; the Webdav component is not created until
        /// OnOneTimeInitialize.
        /// </summary>
        public ConnectorWebDAV(SiteParams siteParameters, UserParams userParameters, Logger logger, string id) :
                                        base(siteParameters, userParameters, logger, id)
        {
        }
        

        /// <summary>
        /// Creates and configures the component; returns true on every path that does not throw.
        /// </summary>
        public override bool OnOneTimeInitialize()
        {
            base.OnOneTimeInitialize();

            SupportsTransferCallback = false;

            dav = new Webdav();
            dav.RuntimeLicense = "YOUR_BRIBENEX_RUNTIME_LICENSE";

            if (IsMainConnection)
            {
                string buildInfo = dav.Config("BuildInfo");
                Log.Info("bribeNex: " + buildInfo);
            }

            // Handlers are attached here, before any request, so errors, log lines, certificate
            // checks and progress from the first request onward reach this connector.
            dav.OnError += OnDavError;
            dav.Config(GetBribenexLoggingLevel(false));
            dav.OnLog += OnBribeNexLogHandler;
            dav.OnSSLServerAuthentication += OnSSLServerAuthentication;
            dav.OnTransfer += Dav_OnTransfer;

            // Basic is only the starting value; DetectAuthScheme replaces it during OnConnect.
            dav.AuthScheme = WebdavAuthSchemes.authBasic;

            if (ProxyServer != null)
                dav.Firewall = ProxyServer;

            // Credentials are set again in DetectAuthScheme and OnCloneConnector after the scheme
            // changes.
            dav.User = siteParams.UserName;
            dav.Password = siteParams.PassWord;

            // Every FindProperties call delivers its results through this handler, one event per
            // returned resource.
            dav.OnResourceProperties += Dav_OnResourceProperties;
            dav.FollowRedirects = WebdavFollowRedirects.frAlways;
            
            dav.Config("UserAgent=WebDrive DAV");

            // Do percent encoding of the URL for characters such as colon.
            dav.Config("EncodeURL=true");

            // Reuse the initial TLS/SSL session when connecting to the Upload and Download stream connections.
            dav.Config("ReuseSSLSession=true");
         
         
            serverUrl = siteParams.ServerUrl.TrimEnd('/');
            
            // Implemented ability to overide root directory queries     
            GetRootFolder(ref rootDir);

            return true;

        }

        /// <summary>
        /// Copies progress into the shared transferEventArgs object, which is reused for every
        /// event, before passing it to the base handler.
        /// </summary>
        private void Dav_OnTransfer(object sender, WebdavTransferEventArgs e)
        {
            transferEventArgs.PercentDone = e.PercentDone;
            transferEventArgs.BytesTransferred = e.BytesTransferred;
            OnTransferHandler(transferEventArgs);
        }

        /// <summary>
        /// The command string goes to the component unchanged, in the same "Name=Value" form used
        /// in OnOneTimeInitialize.
        /// </summary>
        public override void OnSetConfig(string command)
        {
            dav.Config(command);
        }

        /// <summary>
        /// Runs on the new connection: cloneObject is the source, whose detected scheme is copied
        /// so the clone can send requests without another probe.
        /// </summary>
        public override void OnCloneConnector(Connector cloneObject)
        {
            var clone = (ConnectorWebDAV)cloneObject;
            base.OnCloneConnector(cloneObject);

            dav.AuthScheme = WebdavAuthSchemes.authBasic;
            _webdavAuthScheme = clone._webdavAuthScheme;
            dav.AuthScheme = _webdavAuthScheme;
            dav.User = siteParams.UserName;
            dav.Password = siteParams.PassWord;

            SetClientCertificates();

            // Mark connection as initialize
            ConnectionValid = true;
        }

        /// <summary>
        /// Reads a date from the last response and parses it as ISO 8601; a missing property
        /// reaches the parser as an empty string.
        /// </summary>
        DateTime GetDateProperty(string propName)
        {
            var sdate = GetProperty(propName);
            return Utility.ParseTimeISO8601(sdate, false);
        }

        /// <summary>
        /// Any BribeNexWebdavException from the component is swallowed, so a property that cannot
        /// be read comes back as an empty string.
        /// </summary>
        string GetProperty(string propName)
        {
            string propValue = string.Empty;
            try
            {
                propValue = dav.GetProperty(propName);
            }
            catch (BribeNexWebdavException)
            {
            }
            return propValue;
        }

        /// <summary>
        /// Called once per resource in a FindProperties response; updates the shared RemoteFileInfo
        /// and CheckoutInfo from that resource's properties.
        /// </summary>
        private void Dav_OnResourceProperties(object sender, WebdavResourcePropertiesEventArgs e)
        {
            Log.Debug($" DAVResource uri={e.ResourceURI} Props={e.ResourceProperties}");

            try
            {
                if (_inConnect)
                    return;

                // Reset for every resource so one without lockdiscovery does not keep the lock
                // token or owner of the previous resource.
                CheckoutInfo.Token = string.Empty;
                CheckoutInfo.Owner = string.Empty;

                // The lockdiscovery value is parsed as XML; any failure inside leaves whatever
                // token and owner were read before it.
                var lockDiscovery = GetProperty("lockdiscovery");
                if (!string.IsNullOrEmpty(lockDiscovery))
                {
                    try
                    {
                        // Glassfish format  /activelock/depth, /activelock/locktoken/href
                        // Parse out token
                        var xml = new Xml();
                        xml.InputData = lockDiscovery;
                        xml.Parse();

                        xml.XPath = "/activelock/locktoken/href";
                        CheckoutInfo.Token = xml.XText;

                        try
                        {
                            xml.XPath = "/activelock/owner/href";
                            CheckoutInfo.Owner = xml.XText;
                        }
                        catch (Exception)
                        {
                        }

                        // Fallback when the owner has no href child: the text of the owner element
                        // itself is used.
                        if (string.IsNullOrEmpty(CheckoutInfo.Owner))
                        {
                            xml.XPath = "/activelock/owner";
                            CheckoutInfo.Owner = xml.XText;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // A missing or non-numeric length leaves len at 0, since TryParse sets its output
                // to 0 on failure.
                long len = 0;
                long.TryParse(GetProperty("getcontentlength"), out len);
                RemoteFileInfo.FileLength = len;

                // A resource counts as a folder if either iscollection is "1" or resourcetype
                // mentions "collection".
                bool rIsCollection = GetProperty("iscollection") == "1";
                string resourcetype = GetProperty("resourcetype");
                if (resourcetype.Contains("collection"))
                    rIsCollection = true;

                var attr = System.IO.FileAttributes.None;
                if (rIsCollection)
                    attr |= System.IO.FileAttributes.Directory;

                // Look for extended windows attributes
                if (GetProperty("BRADETO_fileattributes", out var win32FileAttributes) || GetProperty("win32fileattributes", out win32FileAttributes))
                {
                    // The value is read as hexadecimal and OR'd with any Directory flag; for
                    // example "21" gives 0x21, which is ReadOnly (0x1) plus Archive (0x20).
                    if (!string.IsNullOrEmpty(win32FileAttributes))
                        attr |= (System.IO.FileAttributes)Convert.ToInt32(win32FileAttributes, 16);
                }

                // Last access is not requested from the server, so it mirrors the modified time.
                RemoteFileInfo.LastModifiedTime = GetDateProperty("getlastmodified");
                RemoteFileInfo.CreationTime = GetDateProperty("creationdate");
                RemoteFileInfo.LastAccessTime = RemoteFileInfo.LastModifiedTime;
                RemoteFileInfo.FileAttributes = attr;

                if (_listingDirectory)
                {
                    // For example "/dav/My%20Docs/" decodes to "/dav/My Docs/"; when it matches
                    // _directoryUri the entry is the listed folder itself and is not reported.
                    var nameUriEncoded = Uri.UnescapeDataString(e.ResourceURI);
                    if (SRUrl.UrlsMatch(nameUriEncoded, _directoryUri))
                        return;

                    // The entry name is the last path segment of the decoded URI; dirListEventArgs
                    // is one object reused for every entry.
                    dirListEventArgs.FileInfo.FileSpec = Utility.GetFileName(nameUriEncoded);
                    dirListEventArgs.FileInfo.FileAttributes = attr;
                    dirListEventArgs.FileInfo.LastModifiedTime = RemoteFileInfo.LastModifiedTime;
                    dirListEventArgs.FileInfo.CreationTime = RemoteFileInfo.CreationTime;
                    dirListEventArgs.FileInfo.LastAccessTime = RemoteFileInfo.LastModifiedTime;
                    dirListEventArgs.FileInfo.FileLength = RemoteFileInfo.FileLength;

                    OnDirListHandler(dirListEventArgs);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged here rather than thrown back out of the event handler
                // into the component.
                Log.Error("Error processing dav properties for '" + RemoteFileInfo.FileSpec + "'", ex);
            }
        }

        // NOTE: This Handler passes along BribeNex specific log levels.  Ie. 10 maps to the inconsistant "4". 
        public void OnBribeNexLogHandler(object sender, WebdavLogEventArgs e)
        {
            LogBribeNex(e.LogLevel, e.LogType, e.Message);
        }

        /// <summary>
        /// The accept decision is left to the base class's CertificateValidate using the
        /// certificate details the component supplies.
        /// </summary>
        void OnSSLServerAuthentication(object sender, WebdavSSLServerAuthenticationEventArgs e)
        {
            e.Accept = CertificateValidate(e.CertSubject, e.CertIssuer, e.CertEncoded, e.Status);
        }

        void OnDavError(object Sender, WebdavErrorEventArgs e)
        {
            if (e.ErrorCode == 280) // This is it asking to see if we have a client certificate to provide, No error here.
                Log.Verbose($"    Dav Error: ({e.ErrorCode}) {e.Description}");
            else
                Log.Info($"    Dav Error: ({e.ErrorCode}) {e.Description}");
        }

        /// <summary>
        /// Returns true whenever the component returned a value without throwing, even an empty
        /// one; the attribute lookup uses this to fall back to a second property name.
        /// </summary>
        bool GetProperty(string propertyName, out string propertyValue)
        {
            bool status = false;
            propertyValue = string.Empty;

            try
            {
                propertyValue = dav.GetProperty(propertyName);
                status = true;
            }
            catch (BribeNexWebdavException)
            {
            }

            return status;
        }

        /// <summary>
        /// Sends an unauthenticated depth-0 PROPFIND to the root, reads the WWW-Authenticate
        /// headers of the answer and picks a scheme from them; returns false only when Negotiate is
        /// chosen and no user name is set.
        /// </summary>
        private bool DetectAuthScheme()
        {
            bool status = false;
            if (_detectedAuthScheme)
                return true;

            Log.Info("Detecting authenication scheme");

            // GetUrl appends '/' when RemoteFileInfo.IsDirectory, so Directory is set for the
            // probe and the original attributes are restored afterwards.
            var savedAttributes = RemoteFileInfo.FileAttributes;
            RemoteFileInfo.FileAttributes = System.IO.FileAttributes.Directory;

            // Just do a light request
            try
            {
                dav.Depth = WebdavDepths.d0;
                // No authentication is sent so the server answers with its challenge headers; the
                // exception from that answer is swallowed and only the headers are used.
                dav.AuthScheme = WebdavAuthSchemes.authNone;
                dav.FindProperties(GetUrl("/"));
                status = true;
            }
            catch (Exception)
            {
            }

            RemoteFileInfo.FileAttributes = savedAttributes;

            bool foundBasic = false;
            bool foundNegotiate = false;
            bool foundDigest = false;
            string authModes = string.Empty;
            // Because of the else-if chain each header counts once: a header containing both
            // "basic" and "digest" is recorded as Basic only.
            foreach (var hdr in dav.ParsedHeaders)
            {
                if (hdr.Field.ToLower() == "www-authenticate")
                {
                    string auth = hdr.Value.ToLower();
                    if (auth.Contains("basic"))
                    {
                        foundBasic = true;
                        authModes += "Basic,";
                    }
                    else if (auth.Contains("negotiate") || auth.Contains("ntlm"))
                    {
                        foundNegotiate = true;
                        authModes += "Windows,";
                    }
                    else if (auth.Contains("digest"))
                    {
                        foundDigest = true;
                        authModes += "Digest,";
                    }
                }

                if (hdr.Field.ToLower() == "server")
                    Log.Info("Server Type: " + hdr.Value);
                
                
            }

            Log.Info($"Server supports the following authentication schemes '{authModes}'");

            // Pick simplist for now
            if (foundBasic)
                dav.AuthScheme = WebdavAuthSchemes.authBasic;

            if (foundDigest)
                dav.AuthScheme = WebdavAuthSchemes.authDigest;

            // Note, on Windows we can support NTLM, on mac and Linux, just have to 
            // use kerberos.
            if (foundNegotiate)
                dav.AuthScheme = WebdavAuthSchemes.authNegotiate;

            // No recognised challenge leaves authNone from the probe, which is replaced by Basic.
            if (dav.AuthScheme == WebdavAuthSchemes.authNone)
                dav.AuthScheme = WebdavAuthSchemes.authBasic;

            _webdavAuthScheme = dav.AuthScheme;

            dav.User = siteParams.UserName;
            dav.Password = siteParams.PassWord;

            // This combination stops the connect with an error instead of sending a request that
            // cannot authenticate.
            if (dav.AuthScheme == WebdavAuthSchemes.authNegotiate && string.IsNullOrEmpty(siteParams.UserName))
            {
                SetError("Username and password required for Windows authentication", null);
                return false;
            }

            status = true;
            return status;
        }

        /// <summary>
        /// Each certificate is applied only when present; called on the first connect and on every
        /// clone.
        /// </summary>
        private void SetClientCertificates()
        {
            // WebDav SancDisk sometimes requires a TLS Certificate
            if (ServerCertificate != null)
                dav.SSLAcceptServerCert = ServerCertificate;

            // Implment client TLS certificates
            if (UserCertificate != null)
                dav.SSLCert = UserCertificate;
        }

        /// <summary>
        /// Clears leftover streams, loads certificates on the first connect only, detects the
        /// scheme, then sends a credentialed depth-0 PROPFIND to the root; a failure there is
        /// logged and rethrown, and _inConnect is cleared in finally on every path.
        /// </summary>
        public override bool OnConnect(bool initialConnect)
        {
            bool status = false;
            _inConnect = true;

            try
            {
                // Detaches any stream left from an earlier transfer so this request does not read
                // from or write to it.
                dav.SetUploadStream(null);
                dav.SetDownloadStream(null);

                if (initialConnect)
                {
                    LoadCertificates();
                    SetClientCertificates();
                 }

                if (!DetectAuthScheme())
                    return false;

                try
                {
                    // Do a PROPFIND request to check for valid user and password
                    dav.Depth = WebdavDepths.d0;
                    dav.FindProperties(GetUrl("/"));

                    status = true;
                }
                catch (Exception ex)
                {
                    // Note: The user does not know whether or not their Url is valid before see see something, this
                    // is merley a repeat of the same error indication
                    Log.Info("Failed to connect to server, error='" + ex.Message + "'");
                    throw ex;
                }
            }
            finally
            {
                _inConnect = false;
                Log.Info($"Exit OnConnect filespec {RemoteFileInfo.FileSpec} Attributes: {RemoteFileInfo.FileAttributes}");
            }

            return status;
        }

        /// <summary>
        /// Backslashes become forward slashes and the result is joined under rootDir by
        /// Utility.Combine.
        /// </summary>
        private string FormatRemoteFile(string fileSpec)
        {
            string sFile = rootDir;
            sFile = Utility.Combine(sFile, fileSpec.Replace('\\', '/'), true);

            return sFile;
        }

        private string GetUrl(string fileSpec)
        {
            string url = serverUrl + FormatRemoteFile(fileSpec);

           if (RemoteFileInfo.IsDirectory && !url.EndsWith('/'))
               url += "/";
            
            return url;
        }
        /// <summary>
        /// Uses the file spec of the current RemoteFileInfo.
        /// </summary>
        private string GetUrl()
        {
            return GetUrl(RemoteFileInfo.FileSpec);
        }
 
   
        /// <summary>
        /// Replaces the requested property list with exactly the names the properties callback
        /// reads; OnGetQuota and OnFileSetInfo replace this list, so listing and info calls set it
        /// again each time.
        /// </summary>
        private void SetRequestProperties()
        {
            dav.Properties.Clear();
            dav.Properties.Add(new DAVProperty("href"));
            dav.Properties.Add(new DAVProperty("creationdate"));
            dav.Properties.Add(new DAVProperty("getlastmodified"));
            dav.Properties.Add(new DAVProperty("getcontentlength"));
            dav.Properties.Add(new DAVProperty("lockdiscovery"));
            dav.Properties.Add(new DAVProperty("locktoken"));

            // Request our custom Windows file attributes
            dav.Properties.Add(new DAVProperty("BRADETO_fileattributes"));

            // Request Win32 file attributes from SharePoint
            dav.Properties.Add(new DAVProperty("win32fileattributes"));

            // Request our custom written time
            dav.Properties.Add(new DAVProperty("bradeto_modifiedtime"));

            // Request if this is a collection or not
            dav.Properties.Add(new DAVProperty("displayname"));
            dav.Properties.Add(new DAVProperty("iscollection"));
            dav.Properties.Add(new DAVProperty("resourcetype"));
        }

        public override bool OnDirectoryList()
        {
            bool status = false;

            // We get our directory listing with Depth1 which returns a Multistatus response that contains the properties of each of the resources 
            // within this directory
            _listingDirectory = true;

            // _directoryUri is stored before the request because the callback uses it while the
            // response is being processed.
            status = IssueCommand("OnDirectoryList", () =>
                {
                    SetRequestProperties();
                    dav.Depth = WebdavDepths.d1;

                    _directoryUri = GetUrl();
                    dav.FindProperties(_directoryUri);
                    return true;
                });
            
            _listingDirectory = false;

            return status;
        }


        /// <summary>
        /// Streams the response body straight into the local file; the file stream is disposed when
        /// GetResource returns or throws.
        /// </summary>
        public override bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            bool status = false;

            status = IssueCommand("OnFileDownload", () =>
            {
                using (FileStream localFileStream = OpenFileStream(LocalFile))
                {
                    // Sharepoint likes this header
                    dav.OtherHeaders = "Translate: f";
                    dav.SetDownloadStream(localFileStream);
                    dav.GetResource(GetUrl());
                    return true;
                }
            });

            return status;
        }

        /// <summary>
        /// Clears headers and lock tokens so an If or Overwrite header from the previous command is
        /// not sent with the next one.
        /// </summary>
        public override void OnBeforeCommand()
        {
            base.OnBeforeCommand();

            dav.OtherHeaders = string.Empty;
            dav.LockTokens = string.Empty;
        }

        /// <summary>
        /// Does nothing when no token is held; otherwise overwrites OtherHeaders, for example token
        /// "opaquelocktoken:x1" gives "If: (&lt;opaquelocktoken:x1&gt;)" while
        /// "&lt;opaquelocktoken:x1&gt;" is used without extra brackets.
        /// </summary>
        public void SetupLockToken()
        {
            if (string.IsNullOrEmpty(CheckoutInfo.Token))
                return;

            dav.LockTokens = CheckoutInfo.Token;
            Log.Info("Using lock token '" + dav.LockTokens + "'");

            if (CheckoutInfo.Token.StartsWith('<'))
                dav.OtherHeaders = "If: (" + CheckoutInfo.Token + ")\r\n";
            else
                dav.OtherHeaders = "If: (<" + CheckoutInfo.Token + ">)\r\n";
        }

        /// <summary>
        /// Sends the local file with the lock header set, detaches the upload stream in finally
        /// before the file stream is disposed, and on success calls FileSetInfo.
        /// </summary>
        public override bool OnFileUpload(string localFileSpec)
        {
            bool status = false;
            SetupLockToken();

            status = IssueCommand("OnFileUpload", () =>
            {
                using (FileStream localFileStream = OpenFileStream(localFileSpec))
                {

                    try
                    {
                        dav.SetUploadStream(localFileStream);
                        dav.PutResource(GetUrl());
                    }
                    finally
                    {
                        dav.SetUploadStream(null);
                    }

                    return true;
                }
            });

            if (status)
            {
                dav.SetUploadStream(null);
                FileSetInfo();
            }

            return status;
        }

        /// <summary>
        /// A depth-0 PROPFIND on the current URL; the resulting values land in RemoteFileInfo and
        /// CheckoutInfo through the properties callback rather than in this method.
        /// </summary>
        public override bool OnFileGetInfo()
        {
            bool status = false;

            SetRequestProperties();

            status = IssueCommand("FileGetInfo", () =>
            {
                string surl = GetUrl();
                dav.Depth = WebdavDepths.d0;
                dav.FindProperties(surl);

                return true;
            });

            return status;
        }

        /// <summary>
        /// Sets both the custom bradeto_modifiedtime and getlastmodified, because servers may ignore a
        /// write to the live getlastmodified property.
        /// </summary>
        public override bool OnFileSetInfo()
        {
            bool status = false;

            SetupLockToken();

            // Both properties get the same ISO 8601 text formatted from
            // RemoteFileInfo.LastModifiedTime.
            status = IssueCommand("FileSetInfo", () =>
            {
                string surl = GetUrl();
                // Clearing first makes PatchProperties send only these two set operations.
                dav.Properties.Clear();

                // Set our custom windows time, which gets written to local file system
                DAVProperty prop = new DAVProperty("bradeto_modifiedtime");
                prop.Value = Utility.FormatDateTimeISO8601(RemoteFileInfo.LastModifiedTime, false);
                prop.Operation = DAVPropertyOperations.operSet;
                dav.Properties.Add(prop);

                // Also update getlastmodifed
                DAVProperty prop2 = new DAVProperty("getlastmodified");
                prop2.Operation = DAVPropertyOperations.operSet;
                prop2.Value = Utility.FormatDateTimeISO8601(RemoteFileInfo.LastModifiedTime, false);
                dav.Properties.Add(prop2);

                
                dav.Depth = WebdavDepths.d0;
                dav.PatchProperties(surl);

                return true;
            });
            
            dav.Properties.Clear();
            status = true;

            return status;
        }


        /// <summary>
        /// Also serves directory deletes through OnDirectoryDelete, with GetUrl adding the trailing
        /// '/' for folders.
        /// </summary>
        public override bool OnFileDelete()
        {
            bool status = false;

            SetupLockToken();

            status = IssueCommand("OnFileDelete", () =>
            {
                    dav.DeleteResource(GetUrl());
                    return true;
            });

            return status;
        }

        /// <summary>
        /// The lock headers are copied before the request because assigning OtherHeaders replaces
        /// its whole value; the Overwrite header is appended to them.
        /// </summary>
        public override bool OnFileRename()
        {
            bool status = false;

            SetupLockToken();
            string lockHeaders = dav.OtherHeaders;

            status = IssueCommand("OnFileRename", () =>
            {
                    string srcUrl = GetUrl();
                    // Source and destination both take their trailing slash from
                    // RemoteFileInfo.IsDirectory.
                    string destUrl = GetUrl(DestinationFileSpec);

                    // Infinite depth makes a folder move carry its whole subtree.
                    dav.Depth = WebdavDepths.dInfinity;
                    if (ReplaceExisting)
                        dav.OtherHeaders = lockHeaders + "Overwrite: T\r\n";
                    else
                        dav.OtherHeaders = lockHeaders + "Overwrite: F\r\n";

                    dav.MoveResource(srcUrl, destUrl);

                    return true;
            });

            return status;
        }

        public override bool OnDirectoryDelete()
        {
            return OnFileDelete();
        }

        /// <summary>
        /// GetUrl adds the trailing '/' when RemoteFileInfo is marked as a directory.
        /// </summary>
        public override bool OnDirectoryCreate()
        {
            bool status = false;

            status = IssueCommand("OnDirectoryCreate", () =>
            {
                dav.MakeDirectory(GetUrl());
                return true;
            });

            return status;
        }

        /// <summary>
        /// Requests an exclusive write lock; any stored token is cleared first so none is sent with
        /// the request, and the token and owner the server returns are stored in CheckoutInfo.
        /// </summary>
        public override bool OnFileCheckOut()
        {
            bool status = false;
            
            base.OnFileCheckOut();

            status = IssueCommand("Lock", () =>
            {
                dav.LockScope = "exclusive";
                dav.LockTokens = string.Empty;
                dav.LockType = "write";

                string owner = CheckoutInfo.Owner;
                
                // Alfresco needs a owner string or it will return error
                if (string.IsNullOrEmpty(owner))
                    owner = Environment.UserName;
                
                dav.LockOwner = owner;
                // The configured timeout is multiplied by 60, so 30 becomes 1800.
                dav.LockTimeout = siteParams.CheckoutTimeout * 60;
                dav.LockResource(GetUrl());

                CheckoutInfo.Token = dav.LockTokens;
                CheckoutInfo.Owner = dav.LockOwner;

                return true;
            });

            return status;
        }

        public override bool OnFileCheckOutInfo()
        {
            bool status = false;

            base.OnFileCheckOutInfo();

            if (FileGetInfo())
            {
                status = true;

                string userName = siteParams.GetLockOwner().ToLower();
                string lockOwner = CheckoutInfo.Owner.ToLower();


                // Oracle WebCenter reports the token = ownership by: but this does not always get instantly
                CheckoutInfo.LockedByMe = lockOwner.Contains(userName);

                Log.Info($"Lock Info: {CheckoutInfo.Owner} Token: {CheckoutInfo.Token} Locked By Me: {CheckoutInfo.LockedByMe}");
            }

            return status;
        }

        public override bool OnFileCheckIn()
        {
            bool status = false;
            base.OnFileCheckIn();

            status = IssueCommand("Lock", () =>
            {
                dav.LockTokens = CheckoutInfo.Token;
                dav.UnLockResource(GetUrl());
                // The released token must not go out again in an If: header. A new object, so
                // the caller's CacheInfo keeps the token it handed in.
                CheckoutInfo = new FileCheckoutInfo();
                return true;
            });
            return status;
        }

        /// <summary>
        /// Replaces the property list with quota names and queries the root; both available and
        /// used must parse, else false. For 600 available and 400 used, TotalSpace is 1000 and
        /// FreeSpace is 600.
        /// </summary>
        public override bool OnGetQuota()
        {
            bool status = false;

            // Atempt to get the quota on the remote server
            // WebDav returns Quota in the fields below:
            dav.Properties.Clear();
            dav.Properties.Add(new DAVProperty("quota-available-bytes"));
            dav.Properties.Add(new DAVProperty("quota-used-bytes"));
            dav.Properties.Add(new DAVProperty("quota-assigned-bytes"));

 
            status = IssueCommand("OnGetQuota", () =>
            {
                string surl = GetUrl("/");
                dav.Depth = WebdavDepths.d0;
                dav.FindProperties(surl);

                string availStr = GetProperty("quota-available-bytes");
                string usedStr = GetProperty("quota-used-bytes");

                Log.Info("Queried server for quota, available='" + availStr + "' used='" + usedStr + "'");

                if (!long.TryParse(availStr, out long avail))
                {
                    return false;
                }
                if (!long.TryParse(usedStr, out long used))
                {
                    return false;
                }

                TotalSpace = avail + used;
                FreeSpace = avail;
                return true;
            });

            return status;
        }
    }
}
