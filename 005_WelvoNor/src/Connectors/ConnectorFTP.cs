using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using nsoftware.BribeNex;
using WelvoNor.Utilitiy;
using System.Net.Sockets;


namespace WelvoNor.Connectors
{
    public class ConnectorFTP : Connector
    {
        Ftp client = null;
        string homeDir = String.Empty;
        string featuresSupported = String.Empty;

        // Holds the response from a  server after calling ServerCommand
        private bool saveServerResponse;
        private string serverResponse;
        private bool _usingMLSD = false;

        // list of linked files, these are loaded after all checks
        private List<DirListEventArgs> SymLinks = new List<DirListEventArgs>();

        private bool _listingDirectory = true;

        public ConnectorFTP(SiteParams siteParameters
            , UserParams userParameters
            , Logger logger
            , string id
            )
            : base(siteParameters, userParameters, logger, id)
        {
        }

        public override bool OnOneTimeInitialize()
        {
            base.OnOneTimeInitialize();

            // We can not use transfer callbacks here due to bugs in the callback code ?! the bribenex control 
            // calls the calback twice in some cases causing transfers to error half way through.
            // Both FtpClient and BribeNex use the same class ftpClient so both would be affected
            SupportsTransferCallback = false;

            client = new Ftp();
            client.RuntimeLicense = "<BRIBENEX_RUNTIME_LICENSE>";

            if (IsMainConnection)
            {
                // display the bribenex version
                string version = client.Config("BuildInfo");
                Log.Info($"bribeNex: {version}");
            }

            client.OnError += OnError;
            client.OnPITrail += Client_OnPITrail;
            client.Config(GetBribenexLoggingLevel(false));
            client.OnSSLServerAuthentication += OnSSLServerAuthentication;
            client.OnTransfer += Client_OnTransfer;
            client.OnConnectionStatus += Client_OnConnectionStatus;
            client.OnSSLStatus += Client_OnSSLStatus;
            client.OnDirList += Client_OnDirList;

            client.User = siteParams.UserName;
            client.Password = siteParams.PassWord;
            client.TransferMode = FtpTransferModes.tmBinary;
            client.Passive = siteParams.FtpPassive;

            // parse server url
            string urlLocation = siteParams.ServerUrl.StartsWith("ftp:") ? siteParams.ServerUrl : $"sftp://{siteParams.ServerUrl}";
            // A "::" in the URL is taken as an IPv6 address and passed through without its scheme,
            // skipping Uri parsing.
            if (urlLocation.Contains("::"))
            {
                // ipv6 addressing detected, pass the address after the scheme as the host name
                int schemeEnd = urlLocation.IndexOf("://");
                client.RemoteHost = schemeEnd != -1 ? urlLocation.Substring(schemeEnd + 3) : urlLocation;
            }
            else
            {
                Uri serverUri = new Uri(urlLocation);
                client.RemoteHost = serverUri.Host;
                if (serverUri.Port != -1)
                {
                    // server port number is embedded in url
                    client.RemotePort = serverUri.Port;
                }
            }
            
            client.Timeout = siteParams.ConnectionTimeout;
            if (ProxyServer != null)
            {
                client.Firewall = ProxyServer;
            }
            if (!String.IsNullOrEmpty(siteParams.FtpAccount))
            {
                // set account for clients who need it
                client.Account = siteParams.FtpAccount;
            }

            client.Overwrite = true;
            client.SSLEnabled = false;

            if (siteParams.FtpSSLMode == FtpSSLMode.sslImplicit)
            {
                client.SSLStartMode = FtpSSLStartModes.sslImplicit;
                // Implicit SSL defaults to port 990. This is set after the URL port, so it
                // replaces that port, but the explicit port setting below still overrides it.
                client.RemotePort = 990;
            }
            else if (siteParams.FtpSSLMode == FtpSSLMode.sslExplicit)
                client.SSLStartMode = FtpSSLStartModes.sslExplicit;
            else
                client.SSLStartMode = FtpSSLStartModes.sslNone;

            // applies to explicit and implicit ssl modes

            if (siteParams.ServerPortEnable)
            {
                // override standard server port number
                if (int.TryParse(siteParams.ServerPortNumber, out int portNum))
                    client.RemotePort = portNum;
                else
                    throw new ArgumentException($"invalid server port '{siteParams.ServerPortNumber}'");

            }

            return true;
        }

        private void Client_OnTransfer(object sender, FtpTransferEventArgs e)
        {
            // transferEventArgs is a single shared instance that is updated and passed on for
            // every progress event.
            transferEventArgs.PercentDone = e.PercentDone;
            transferEventArgs.BytesTransferred = e.BytesTransferred;
            OnTransferHandler(transferEventArgs);
        }

        private void Client_OnSSLStatus(object sender, FtpSSLStatusEventArgs e)
        {
            Log.Debug($"    ssl: {e.Message}");
        }

        private void Client_OnConnectionStatus(object sender, FtpConnectionStatusEventArgs e)
        {
            Log.Info($"    connection event: {e.ConnectionEvent} Status: {e.StatusCode} - {e.Description}");
        }

        /// <summary>
        /// parse mdtm time response and return as a datetime
        /// </summary>
        /// <param name="modifiedTime"></param>
        /// <param name="fromLocalTime"></param>
        /// <returns></returns>
        private DateTime ParseDateTime(string modifiedTime, bool fromLocalTime = false)
        {
            DateTime modTime;

            try
            {
                // expects yyyymmddhhmmss
                if (_usingMLSD && Utility.IsDigitsOnly(modifiedTime))
                {
                    // MLSD times are not ISO8601, so read the modified time as utc 
                    int year = int.Parse(modifiedTime.Substring(0, 4));
                    int month = int.Parse(modifiedTime.Substring(4, 2));
                    int day = int.Parse(modifiedTime.Substring(6, 2));
                    int hour = int.Parse(modifiedTime.Substring(8, 2));
                    int min = int.Parse(modifiedTime.Substring(10, 2));
                    int sec = int.Parse(modifiedTime.Substring(12, 2));

                    modTime = new DateTime(year, month, day, hour, min, sec, DateTimeKind.Utc);
                }
                else
                {
                    modTime = Utility.ParseTimeISO8601(modifiedTime, false);                    
                }
            }
            catch (Exception)
            {
                modTime = DateTime.UtcNow;
            }


            return modTime;
        }


        /// <summary>
        /// dir list occured from FTP client
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Client_OnDirList(object sender, FtpDirListEventArgs e)
        {
            if (Utility.FileIsDots(e.FileName))
                return;

            FileAttributes fa = FileAttributes.None;
            if (e.IsDir)
                fa |= FileAttributes.Directory;

            // the file name reported by the server; can be a fully qualified path
            string fileName = e.FileName;
            dirListEventArgs.FileInfo.FileSpec = fileName;
            dirListEventArgs.FileInfo.FileAttributes = fa;

            dirListEventArgs.FileInfo.LastModifiedTime = ParseDateTime(e.FileTime, false);
            dirListEventArgs.FileInfo.CreationTime = dirListEventArgs.FileInfo.LastModifiedTime;

            bool isSymLink = false;
            string symLinkFileName = fileName;

            if (_usingMLSD)
            {
                // in MLSD the entry may carry the creation time and the entry type
                int createIndex = e.DirEntry.IndexOf(";create=");
                if (createIndex != -1)
                {
                    // parse the create time
                    string createTime = e.DirEntry.Substring(createIndex + 8);
                    createIndex = createTime.IndexOf(';');
                    if (createIndex != -1)
                        createTime = createTime.Substring(0, createIndex);

                    dirListEventArgs.FileInfo.CreationTime = ParseDateTime(createTime, false);
                }

                string dirEntry = ";" + e.DirEntry;
                createIndex = dirEntry.IndexOf(";type=");
                if (createIndex != -1)
                {
                    // The index is shifted by 6, the length of ";type=". Any type containing
                    // "symlink" marks the entry as a link. A ';' is put in front of the line so a
                    // type fact at the very start is also seen here.
                    string fileType = dirEntry.Substring(createIndex + 6);
                    createIndex = fileType.IndexOf(';');
                    if (createIndex != -1)
                        fileType = fileType.Substring(0, createIndex);

                    if (fileType.Contains("symlink"))
                        isSymLink = true;
                }
            }
            else
            {
                // In a LIST-style line a link looks like "name -> target". The text before the
                // arrow, with trailing spaces removed, becomes the entry name.
                if (fileName.Contains("->"))
                {
                    // looks like an unix symbolic link
                    int linkIndex = fileName.IndexOf("->");
                    if (linkIndex != -1)
                    {
                        isSymLink = true;
                        symLinkFileName = fileName.Substring(0, linkIndex);
                        symLinkFileName = symLinkFileName.TrimEnd();
                        dirListEventArgs.FileInfo.FileSpec = symLinkFileName;
                    }
                }
            }

            if (isSymLink)
            {
                // symbolic link found, it is resolved after the listing completes
                SymLinks.Add(dirListEventArgs.Clone());
                return;
            }

            dirListEventArgs.FileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastModifiedTime;
            dirListEventArgs.FileInfo.FileLength = e.FileSize;

            Log.Verbose($"    list: {e.DirEntry} Modified: {dirListEventArgs.FileInfo.LastModifiedTime} Created: {dirListEventArgs.FileInfo.CreationTime}");
            // This is false while GetMLSTFileInfo reuses ListDirectoryLong for a single-file
            // query, so those results are not reported as listing entries.
            if (_listingDirectory)
                OnDirListHandler(dirListEventArgs);
        }

        /// <summary>
        /// resolve a symbolic link to the remote file 
        /// </summary>
        /// <param name="symLink"></param>
        private void SymLinkResolve(DirListEventArgs symLink)
        {
            // resolve the link path
            string linkPath = Utility.Combine(RemoteFileInfo.FileSpec, symLink.FileInfo.FileSpec, true);
            // The link name is joined to the folder being listed and then to the home directory.
            string remotePath = GetRemoteFile(linkPath, true);

            try
            {
                Log.Info($"Resolving symlink '{symLink.FileInfo.FileSpec}'");

                // determine directory type , try to change to the linked directory
                bool isDir = false;
                // The only test of whether the target is a folder is trying to change into it. Any
                // failure is taken to mean it is a file, so an unreachable folder is reported as a
                // file.
                try
                {
                    client.RemotePath = remotePath;
                    isDir = true;
                }
                catch (Exception ex)
                {
                    // not a directory, must be a file
                    Log.Info($"unable to change directory, must be a file: {ex.Message}");
                }

                if (isDir)
                    symLink.FileInfo.FileAttributes |= FileAttributes.Directory;

                OnDirListHandler(symLink);
            }
            catch (Exception ex)
            {
                Log.Info($"Unable to resolve symbolic link {symLink} Error: {ex.Message}");
            }
        }


        private void Client_OnPITrail(object sender, FtpPITrailEventArgs e)
        {
            // Direction 1 is treated as server to client; every other value is logged as client.
            string direction = e.Direction == 1 ? "server" : "client";

            string msg = e.Message;
            // Any line containing PASS is replaced whole, in both the log and the captured
            // response, so the password is never written out. A file name containing PASS is
            // masked as well.
            if (msg.Contains("PASS"))
                msg = "PASS (hidden)";

            Log.Info($"    {direction} {msg}");

            // Lines are appended with a newline separator so callers can split on '\n' and scan
            // them one by one, as GetMLSTFileInfo does. Password lines are already masked at this
            // point, so the PASS text never reaches the buffer.
            if (saveServerResponse)
                serverResponse = serverResponse + msg + '\n';
        }


        public override void OnCloneConnector(Connector cloneObject)
        {
            // Only the home directory and feature list are copied from the source connector, so a
            // clone does not send FEAT again. SetConfigSettings then rebuilds UseMLSD and the
            // charset from the copied features.
            ConnectorFTP origionalObject = (ConnectorFTP)cloneObject;

            base.OnCloneConnector(cloneObject);
            client.User = siteParams.UserName;
            client.Password = siteParams.PassWord;

            // share home dir with origional object
            homeDir = origionalObject.homeDir;
            featuresSupported = origionalObject.featuresSupported;
            SetConfigSettings();

            SetClientCertificates();
            ConnectionValid = true;
        }

        private void OnSSLServerAuthentication(object sender, FtpSSLServerAuthenticationEventArgs e)
        {            
            // Acceptance of the server certificate is decided entirely by CertificateValidate.
            e.Accept = CertificateValidate(e.CertSubject, e.CertIssuer, e.CertEncoded, e.Status);
        }

        private void OnError(object Sender, FtpErrorEventArgs e)
        {
            Log.Info($"    Ftp Error: ({e.ErrorCode}) {e.Description}");
        }

        /// <summary>
        /// checks if the given feature id is supported
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public bool HasFeature(string feature)
        {
            return featuresSupported.Contains(feature);
        }

        public override void OnSetConfig(string command)
        {
            try
            {
                client.Config(command);
            }
            catch (Exception ex)
            {
                Log.Info($"Unable to set config setting '{command}' Error: {ex.Message}");
            }            
        }

        /// <summary>
        /// apply config settings based on the server features
        /// </summary>
        private void SetConfigSettings()
        {
            try
            {
                // server features
                if (HasFeature("MLST") || HasFeature("MLSD"))
                {
                    // With MLSD in use, _usingMLSD switches list parsing to MLSD facts and time
                    // parsing to the fixed-position format.
                    client.Config("UseMLSD=1");
                    _usingMLSD = true;
                }

                // unicode
                if (!HasFeature("UTF8"))
                {
                    // no UTF8 support let us do our best to discover the right charset to use
                    // if a charset is already supplied using the user config string , we leave it to the FTP client

                    if (!siteParams.ConnectorConfig.Contains("charset="))
                    {
                        // not specified, we take it as a hint from the current code page
                        //  https://en.wikipedia.org/wiki/Code_page

                        string charsetName = null;
                        int codePage = -1;

                        codePage = Utilitiy.EncodingUtils.GetCurrentCodePage();
                        charsetName = Utilitiy.EncodingUtils.GetCodePageName(codePage);

                        if (charsetName != null)
                        {
                            Log.Info($"UTF8 Not supported, using character set '{charsetName}' for code page: {codePage}");
                            OnSetConfig("charset=" + charsetName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error setting config settings '{siteParams.ConnectorConfig}'", ex);
            }
        }

        private void SetClientCertificates()
        {
            if (ServerCertificate != null)
                client.SSLAcceptServerCert = ServerCertificate;

            // specify client certificate here
            if (UserCertificate != null)
                client.SSLCert = UserCertificate;
        }


        /// <summary>
        /// InvokeConnect - Ensures the server is connected
        /// </summary>
        public override bool Connect()
        {
            try
            {
                EncodingUtils.RegisterEncoders();
            }
            catch (Exception ex)
            {
                Log.Info("Error registering text encoders " + ex.Message);
            }

            return base.Connect();
        }

        public override void OnResetConnection()
        {
            try
            {
                // always reset the control connection
                Log.Info("Resetting FTP connection");
                // Logoff failures are only logged, so a reset never throws. The next command logs
                // on again through OnBeforeIssueCommand.
                client.Logoff();
            }
            catch (Exception ex)
            {
                // catch all, on occasion the bribenex ftp control will die leaving as garbage for the next call
                Log.Info($"Exception resetting connection: {ex.Message}");
            }
        }

        public override bool OnConnect(bool initialConnect)
        {
            bool connected = false;

            try
            {
                if (initialConnect)
                {
                    // on main connection load the self-signed certificates 
                    LoadCertificates();
                    SetClientCertificates();
                }

                if (!client.Connected)
                {
                    Log.Info($"Connecting to {client.RemoteHost} on port {client.RemotePort}"); 

                    client.Logon();

                    // set the home directory 
                    homeDir = client.RemotePath;
                    Log.Info($"Users home directory from server '{homeDir}'");

                    // check user root folder has been provided
                    if (siteParams.RootFolderEnable && !String.IsNullOrEmpty(siteParams.RootFolder))
                    {
                        homeDir = Utility.UnixStylePath(siteParams.RootFolder);
                        Log.Info($"Rooting drive in folder '{homeDir}'");
                    }

                    // check default directory has been supplied (ie override from ftp root directory)
                    if (!String.IsNullOrEmpty(siteParams.DefaultDirectory))
                    {
                        Log.Info($"Overriding home directory with user default directory of {siteParams.DefaultDirectory}");
                        homeDir = siteParams.DefaultDirectory;
                    }

                    // query the server features with the FEAT command
                    saveServerResponse = true;
                    try
                    {
                        client.Command = "FEAT";
                        // serverResponse holds every line the PITrail handler logged while
                        // saveServerResponse was true, so the FEAT reply is whatever arrived
                        // during this command. It is not cleared first, so any earlier captured
                        // text stays at the front. HasFeature later does plain substring checks
                        // against this text.
                        Log.Info($"reply {serverResponse}");
                        // featuresSupported is kept only if FEAT succeeds. If it fails the
                        // previous value, empty on first connect, is left in place, and every
                        // HasFeature check returns false.
                        featuresSupported = serverResponse;
                    }
                    catch (Exception)
                    {
                        Log.Info("FEAT command not understood by server");
                    }
                    saveServerResponse = false;

                    // setup misc server config settings
                    SetConfigSettings();

                    // send misc user defined commands on connect
                    SendInitialCommands();
                }

                connected = true;
            }
            finally
            {
                // The flag is cleared again in finally, so a failed Logon cannot leave later
                // protocol lines being appended to serverResponse.
                saveServerResponse = false;
            }

            return connected;
        }

        /// <summary>
        /// send a command to the server, the response text is captured in serverResponse
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool DoCommand(string command)
        {
            bool res = false;
            try
            {
                // Capture is switched on and the buffer emptied before sending, so serverResponse
                // holds only this command's trail. That trail includes the command line echoed by
                // the client, not only the server's reply.
                saveServerResponse = true;
                serverResponse = String.Empty;

                Log.Verbose($"Send Ftp Command: '{command}'");
                client.Command = command;

                res = true;
            }
            catch (BribeNexFtpException ex)
            {
                Log.Info($"Exception: {ex.Code} Message: {ex.Message}");
            }

            // This line is reached only when the command succeeds or throws BribeNexFtpException.
            // Any other exception leaves saveServerResponse true.
            saveServerResponse = false;
            return res;
        }


        /// <summary>
        /// Reads a DQTA size at the start of text: a number, then a unit (B, KB, MB, GB or TB, in
        /// steps of 1024) or none for bytes. "2.00 GB Used:" gives 2147483648.
        /// </summary>
        private static bool TryParseQuotaSize(string text, out long bytes)
        {
            string[] parts = text.TrimStart().Split(' ');
            int unit = parts.Length > 1 ? Array.IndexOf(new[] { "B", "KB", "MB", "GB", "TB" }, parts[1].ToUpperInvariant()) : -1;
            bool ok = double.TryParse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double size);
            bytes = (long)(size * Math.Pow(1024, Math.Max(unit, 0)));
            return ok;
        }

        /// <summary>
        /// get storage quota of remote server if the service supports response to DQTA command
        /// </summary>
        /// <returns></returns>
        public override bool OnGetQuota()
        {
            bool ok = false;
            ok = IssueCommand("GetQuota"
                    , () =>
                    {
                        // If DQTA fails, the command still returns true with the quota left
                        // unchanged. Only a reply that is present but cannot be parsed returns
                        // false.
                        if (DoCommand("DQTA"))
                        {
                            // sample response from a pureftpd server
                            // 
                            // 2013/06/25 23:21:41 - Quota: 2.00 GB Used: 58.77 MB %Used: 2.87 PCount: 12428  
                            int index = serverResponse.IndexOf("Quota:");
                            if (index == -1)
                                return false;

                            // The size is read from the text after "Quota:" or "Used:", as a
                            // number and an optional unit ("2.00 GB", or a plain byte count).
                            string quotaSize = serverResponse.Substring(index + 6);

                            if (!TryParseQuotaSize(quotaSize, out long totalSpace))
                                return false;

                            index = serverResponse.IndexOf("Used:");
                            if (index == -1)
                                return false;
                            string usedSpace = serverResponse.Substring(index + 5);

                            if (!TryParseQuotaSize(usedSpace, out long numUsed))
                                return false;

                            Log.Info($"DQTA Response: '{serverResponse}' Quota: {totalSpace} Used: {numUsed}");

                            TotalSpace = totalSpace;
                            // Free space is clamped at zero when the used amount exceeds the
                            // quota.
                            FreeSpace = totalSpace - numUsed;

                            if (FreeSpace < 0)
                                FreeSpace = 0;
                        }

                        return true;
                    });

            return ok;
        }

        /// <summary>
        /// send initial user ftp commands if any have been set
        /// </summary>
        private void SendInitialCommands()
        {
            try
            {
                // handle common features any special settings 
                if (HasFeature("UTF8"))
                {
                    // force turn on UTF8 if the server supports
                    Log.Info($"Server support UTF8, enabling UTF8 support");
                    // UTF8 is switched on before the user's commands, so those commands can
                    // override it.
                    DoCommand("OPTS UTF8 ON");
                }

                // check if user has submitted initial commands to send

                if (!String.IsNullOrEmpty(siteParams.FtpInitialCommands))
                {
                    // send commands separated by semi-colons
                    string[] cmdArray = siteParams.FtpInitialCommands.Split(';');
                    foreach (string initialCmd in cmdArray)
                    {
                        DoCommand(initialCmd);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error sending initial commands to server", ex);
            }
        }


        /// <summary>
        /// ensure the server is connected before a command is issued
        /// </summary>
        /// <returns></returns>
        public override bool OnBeforeIssueCommand()
        {
            bool res = true;

            try
            {
                // this will occur if the connection is dropped for idle timeout or unexpected 

                if (!client.Connected)
                {
                    // A dropped connection is logged on again and the start-up commands resent.
                    // FEAT and the home directory are not queried again; the earlier values are
                    // kept.
                    client.Logon();

                    // send misc user defined commands on connect
                    SendInitialCommands();
                }
            }
            finally
            {
            }

            return res;
        }

        /// <summary>
        /// get the directory listing
        /// </summary>
        /// <returns></returns>
        public override bool OnDirectoryList()
        {
            bool ok = false;
            SymLinks.Clear();
            _listingDirectory = true;
            ok = IssueCommand("OnDirectoryList"
                    , () =>
                    {
                        // start
                        SetRemoteFile();
                        client.ListDirectoryLong();
                        return true;
                    });

            if (ok)
            {
                // resolve any symbolic links in the file list
                if (SymLinks.Count > 0)
                {
                    Log.Info($"Resolving {SymLinks.Count} symbolic links in listing");
                    foreach (DirListEventArgs symlink in SymLinks)
                        SymLinkResolve(symlink);

                    SymLinks.Clear();
                }
            }
            return ok;
        }

        /// <summary>
        /// FTP call back to download a file
        /// </summary>
        /// <param name="OnDownloadData"></param>
        /// <returns></returns>
        public override bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            bool ok = false;
            ok = IssueCommand("OnFileDownload"
                    , () =>
                    {
                        // The stream is disposed only after Download returns, so the transfer must
                        // finish inside this block.
                        using (FileStream fs = OpenFileStream(LocalFile))
                        {
                            SetRemoteFile();
                            client.SetDownloadStream(fs);
                            client.Download();
                            return true;
                        }
                    });
            return ok;
        }

        /// <summary>
        /// FTP Send file 
        /// </summary>
        /// <param name="localFileSpec"></param>
        /// <returns></returns>
        public override bool OnFileUpload(string localFileSpec)
        {
            bool ok = false;

            ok = IssueCommand("OnFileUpload"
                    , () =>
                    {
                        using (FileStream fs = OpenFileStream(localFileSpec))
                        {
                            SetRemoteFile();
                            client.SetUploadStream(fs);
                            client.Upload();
                            return true;
                        }
                    }
                    );

            // After an upload the file's info is pushed back, so the remote modified time matches
            // the stored value.
            if (ok)
                FileSetInfo();

            return ok;
        }

        private bool GetMLSDParam(string mlsdLine, string param, out string value)
        {
            value = null;

            int createIndex = mlsdLine.IndexOf(param);
            if (createIndex == -1)
                return false;

            value = mlsdLine.Substring(createIndex + param.Length);

            createIndex = value.IndexOf(';');
            if (createIndex != -1)
                value = value.Substring(0, createIndex);

            return true;
        }


        private bool ParseMLSDLine(string mlsdLine, out DateTime modifiedTime, out DateTime creationTime, out long fileLength)
        {
            modifiedTime = DateTime.MinValue;
            creationTime = DateTime.MinValue;
            fileLength = -1;

            if (!GetMLSDParam(mlsdLine, "modify=", out string value))
                return false;

            modifiedTime = ParseDateTime(value, false);

            if (GetMLSDParam(mlsdLine, ";create=", out value))
                creationTime = ParseDateTime(value, false);
            else
                creationTime = modifiedTime;


            if (GetMLSDParam(mlsdLine, "size=", out value))
                Int64.TryParse(value, out fileLength);

            return true;
        }

        private bool GetMLSDFileName(string mlsdLine, out string fileName, out bool isSymbolicLink)
        {
            isSymbolicLink = false;

            fileName = null;
            if (GetMLSDParam(mlsdLine, "type=", out string fileType))
            {
                if (fileType.Contains("symlink"))
                    isSymbolicLink = true;
            }

            int pos = mlsdLine.LastIndexOf(';');
            if (pos == -1)
                return false;

            // last parameter is the file name
            fileName = mlsdLine.Substring(pos + 1);
            fileName = fileName.Trim(' ');

            return true;
        }


        /// <summary>
        /// get the fileInfo on a file using the MLST command.
        /// UseMLSD is turned off while the command runs, the caller must restore it afterwards
        /// </summary>
        /// <param name="fileSpec"></param>
        /// <param name="fileSpecFullyQualified"></param>
        /// <param name="modifiedTime"></param>
        /// <param name="creationTime"></param>
        /// <param name="fileLength"></param>
        /// <param name="fileName"></param>
        /// <param name="isSymbolicLink"></param>
        /// <returns></returns>
        private bool GetMLSTFileInfo(string fileSpec, bool fileSpecFullyQualified, out DateTime modifiedTime, out DateTime creationTime, out long fileLength, out string fileName, out bool isSymbolicLink)
        {
            modifiedTime = DateTime.MinValue;
            creationTime = DateTime.MinValue;
            fileLength = -1;
            fileName = null;
            isSymbolicLink = false;
            // _listingDirectory is cleared so that the DirList events raised by this MLST listing
            // do not reach OnDirListHandler. Only the captured response text is used here. The
            // caller must set the flag back to true, which OnFileGetInfo does in its finally
            // block.
            _listingDirectory = false;

            serverResponse = String.Empty;
            saveServerResponse = true;

            // UseMLST makes ListDirectoryLong send MLST for the single file, and UseMLSD is turned
            // off so it does not list a whole folder instead. The caller restores UseMLSD when
            // _usingMLSD is set, and also resets UseMLST.
            client.Config("UseMLST=1");
            client.Config("UseMLSD=0");
            // When the file spec is already fully qualified, such as a symlink target taken from
            // an earlier MLST reply, the home directory is not put in front of it.
            SetRemoteFile(fileSpec, !fileSpecFullyQualified);

            //
            //MLST Command 
            //   syntax MLST remote_file
            //   notes: in BribeNex implementation ListDirectoryLong will call the MLST command when UseMLST=1

            //   response:
            //   250 - MLST begins;
            //   Type=file; Perm=r; Size=1977512; Modify=20160910134500;  /folder/file.mp3
            //   250 MLST complete

            client.ListDirectoryLong();


            // find the fileinfo line in the server response
            string resp = null;
            // The captured trail holds one protocol line per entry. The first line containing
            // "modify=" is taken as the fact line. The match is case-sensitive, so an uppercase
            // "Modify=" is not found.
            string[] responses = serverResponse.Split('\n');
            foreach (string s in responses)
            {
                // get the fileinfo response - 
                if (s.Contains("modify="))
                {
                    resp = s;
                    break;
                }
            }

            if (resp == null)
            {
                Log.Info($"modify time not found in response");
                return false;
            }




            // resp was selected because it contains "modify=", so this check cannot fail at this
            // point.
            int pos = resp.IndexOf("modify=");
            if (pos == -1)
            {
                Log.Info($"MLST response not found");
                return false;
            }

            if (!ParseMLSDLine(resp, out modifiedTime, out creationTime, out fileLength))
            {
                Log.Info($"Unable to parse MLST response from server");
                return false;
            }

            // The return value is ignored here. A fact line with no ';' leaves fileName null,
            // which matters only when the entry is a symlink.
            GetMLSDFileName(resp, out fileName, out isSymbolicLink);

            return true;
        }

        /// <summary>
        /// get information on the current remote file
        /// </summary>
        /// <returns></returns>
        public override bool OnFileGetInfo()
        {
            bool ok = false;

            ok = IssueCommand("FileGetInfo"
                    , () =>
                    {
                        if (HasFeature("MLST"))
                        {
                            //
                            // server response for a file
                            //
                            // 250 - MLST begins
                            // Type=file;Size=637;Modify=20160914094518;Perm=awdr; /folder/file.html
                            // 250 MLST Complete
                            //

                            try
                            {

                                if (!GetMLSTFileInfo(RemoteFileInfo.FileSpec, false
                                                        , out DateTime modifiedTime
                                                        , out DateTime creationTime
                                                        , out long fileLength
                                                        , out string fileName
                                                        , out bool isSymbolicLink))
                                {
                                    Log.Info($"Unable to parse MLST response from server");
                                    return false;
                                }


                                RemoteFileInfo.LastModifiedTime = modifiedTime;
                                RemoteFileInfo.CreationTime = creationTime;

                                // A symlink's own facts describe the link itself. The target name
                                // from the MLST reply is queried a second time, fully qualified,
                                // to get the target's times and length. The out fileLength is
                                // overwritten by this call even when it returns false, in which
                                // case it is reset to -1.
                                if (isSymbolicLink)
                                {
                                    // resolve the link
                                    if (GetMLSTFileInfo(fileName, true
                                                        , out DateTime modifiedTimeR
                                                        , out DateTime creationTimeR
                                                        , out fileLength
                                                        , out string fileNameR
                                                        , out isSymbolicLink
                                                        ))
                                    {
                                        RemoteFileInfo.LastModifiedTime = modifiedTimeR;
                                        RemoteFileInfo.CreationTime = creationTimeR;
                                    }
                                }

                                // only set the length when the server reported one
                                if (fileLength != -1)
                                    RemoteFileInfo.FileLength = fileLength;
                            }
                            finally
                            {
                                // re-enable MLSD if its used
                                if (_usingMLSD)
                                    client.Config("UseMLSD=1");

                                client.Config("UseMLST=0");
                                _listingDirectory = true;
                                saveServerResponse = false;
                            }
                        }
                        else
                        {
                            SetRemoteFile();

                            string dt = client.FileTime;
                            string ft = client.LastReply;

                            // RFC 3659 status codes , 
                            // 213 Requested file action okay, file exists.
                            // 550 Requested action not taken. File unavailable (e.g., file not found, no access).

                            if (String.IsNullOrEmpty(dt) || !ft.StartsWith('2'))
                            {
                                Log.Info($"Unable to determine file time for '{RemoteFileInfo.FileSpec}' Error: {ft}");
                                return false;
                            }

                            // file size , this command will not work on directories
                            long fileLength = client.FileSize;

                            // fromLocalTime is accepted by ParseDateTime but not used, so this
                            // MDTM value goes through the same parsing as list entries.
                            RemoteFileInfo.LastModifiedTime = ParseDateTime(dt, fromLocalTime: true);
                            RemoteFileInfo.CreationTime = RemoteFileInfo.LastModifiedTime;
                            RemoteFileInfo.FileLength = fileLength;
                        }
                        return true;
                    });

            return ok;
        }

        /// <summary>
        /// set information on the current remote file
        /// </summary>
        /// <returns></returns>
        public override bool OnFileSetInfo()
        {
            bool ok = false;

            ok = IssueCommand("FileSetInfo"
                    , () =>
                    {
                        DateTime modifiedTime = RemoteFileInfo.LastModifiedTime;
                        string remoteFileSpec = RemoteFileInfo.FileSpec;
                        string fileName = Utility.GetFileName(remoteFileSpec);

                        string remotePath = GetRemoteFile(Utility.GetParentDirectory(remoteFileSpec));
                        // Changing into the parent folder first lets MFMT or MDTM name the file
                        // without a path. Without this the command would act on a file of that
                        // name in whatever folder was current.
                        client.RemotePath = remotePath;

                        // set the modification time with MFMT if supported, otherwise MDTM
                        string modTimeCommand = HasFeature("MFMT") ? "MFMT" : "MDTM";
                        // The timestamp is built as yyyyMMddHHmmss from the stored modified time
                        // followed by the bare file name, so the working directory must already be
                        // the parent folder. For example 9 March 2021 at 14:05:07 gives "MFMT
                        // 20210309140507 report.txt". No time zone conversion is applied here, so
                        // the value is sent exactly as held in LastModifiedTime.
                        string cmd = $"{modTimeCommand} {modifiedTime.Year}{modifiedTime.Month:00}{modifiedTime.Day:00}{modifiedTime.Hour:00}{modifiedTime.Minute:00}{modifiedTime.Second:00} {fileName}";
                        client.Command = cmd;
                        return true;
                    });

            return ok;
        }

        /// <summary>
        /// Delete the current remote file or directory 
        /// </summary>
        /// <returns></returns>
        public override bool OnFileDelete()
        {
            bool ok = false;

            ok = IssueCommand("OnFileDelete"
                    , () =>
                    {
                        if (RemoteFileInfo.IsDirectory)
                            client.RemoveDirectory(GetRemoteFile(RemoteFileInfo.FileSpec));
                        else
                            client.DeleteFile(GetRemoteFile(RemoteFileInfo.FileSpec));

                        return true;
                    });
            return ok;
        }

        #region file paths

        /// <summary>
        /// Sets the fully qualified remote path
        /// </summary>
        /// <param name="remotePath">path on the remote server (can be parent or fully qualified)</param>
        private void SetRemotePath(string remotePath)
        {
            // create unix style path , NOTE: can be a fully qualified path and home directory must be root directory
            // of the server
            string path = Utility.Combine(homeDir, Utility.UnixStylePath(remotePath), true);

            client.RemotePath = path;
        }

        /// <summary>
        /// Sets the remote file ready for io operations
        /// </summary>
        private void SetRemoteFile(string remoteFileSpec, bool useHomeDir = true)
        {
            string file = GetRemoteFile(remoteFileSpec, useHomeDir);
            client.RemoteFile = file;

            // RemoteFile carries the full path, so RemotePath is reset to the home directory each
            // time.
            client.RemotePath = homeDir;
        }

        private void SetRemoteFile()
        {
            SetRemoteFile(RemoteFileInfo.FileSpec, true);
        }

        private string GetRemoteFile(string remoteFileSpec, bool useHomeDir = true)
        {
            string file = Utility.UnixStylePath(remoteFileSpec);

            // create unix style path 
            if (useHomeDir)
                file = Utility.Combine(homeDir, file, true);

            return file;
        }

        #endregion

        /// <summary>
        /// Rename a file or folder
        /// </summary>
        /// <returns></returns>
        public override bool OnFileRename()
        {
            bool ok = false;

            ok = IssueCommand("OnFileRename"
                    , () =>
                    {
                        SetRemoteFile();
                        // The source is set through RemoteFile and the destination is resolved
                        // against the home directory in the same way.
                        client.RenameFile(GetRemoteFile(DestinationFileSpec));
                        return true;
                    });
            return ok;
        }


        public override bool OnDirectoryDelete()
        {
            return OnFileDelete();
        }

        public override bool OnDirectoryCreate()
        {
            bool ok = false;

            ok = IssueCommand("OnDirectoryCreate"
                    , () =>
                    {
                        client.MakeDirectory(GetRemoteFile(RemoteFileInfo.FileSpec));
                        return true;
                    });

            return ok;
        }
    }
}
