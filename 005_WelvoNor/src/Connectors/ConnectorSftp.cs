/*
 * Connects the generic connector's file operations to an SFTP client component.
 * OnOneTimeInitialize builds and configures the client and wires its events to this class.
 * OnResetConnection rebuilds the client and then restores the chosen auth mode and certificate.
 * Each operation runs inside IssueCommand: it maps the virtual path under rootDir, sets the
 * client's RemoteFile or RemotePath, then calls the client. Listing entries arrive through the
 * dir-list event and are forwarded at once, except symbolic links, which are queued and resolved
 * after the listing ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using nsoftware.BribeNexSSH;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// SFTP connector built on the BribeNex SSH Sftp component. One client instance lives for each
    /// connector, and it is rebuilt on reset.
    /// </summary>
    public class ConnectorSftp : Connector
    {
        /// <summary>
        /// Created in OnOneTimeInitialize and replaced on reset. Every operation goes through it,
        /// so initialization must run before any other call.
        /// </summary>
        Sftp client = null;
        /// <summary>
        /// Remote folder that all virtual paths are joined onto. It is set from the root folder or
        /// default directory settings.
        /// </summary>
        string rootDir = "/";
        /// <summary>
        /// The auth mode and certificate are kept here so they can be reapplied after
        /// OnResetConnection rebuilds the client, and copied by OnCloneConnector.
        /// </summary>
        SftpSSHAuthModes _authMode;
        Certificate _cert;
        /// <summary>
        /// Last error code raised by the client's error event. Zero means no error since the last
        /// ClearSftpError.
        /// </summary>
        int _sftpErrorCode = 0;
        /// <summary>
        /// Names of symbolic links seen in the current listing; they are resolved once the listing
        /// completes.
        /// </summary>
        List<string> SymLinks = new List<string>();

        public ConnectorSftp(SiteParams siteParameters, UserParams userParameters, Logger logger, string id) : base(siteParameters, userParameters, logger, id)
        {
        }
        /// <summary>
        /// Creates the client and applies the connection settings. This also runs on every reset,
        /// so all event handlers are attached to each new client.
        /// </summary>
        public override bool OnOneTimeInitialize()
        {
            base.OnOneTimeInitialize();
			// Progress reaches the base class through the client's transfer event, which is
			// forwarded in Client_OnTransfer.
			this.SupportsTransferCallback = false;
			this.client = new nsoftware.BribeNexSSH.Sftp();
            this.client.RuntimeLicense = "YOUR_BRIBENEX_SSH_RUNTIME_LICENSE";

            client.OnError += new Sftp.OnErrorHandler(OnError);
            client.OnLog += new Sftp.OnLogHandler(Client_OnLog);
            client.Config(GetBribenexLoggingLevel(IsMainConnection));

            client.OnSSHServerAuthentication += new Sftp.OnSSHServerAuthenticationHandler(OnSSHServerAuthentication);
            client.OnTransfer += new Sftp.OnTransferHandler(Client_OnTransfer);
            client.OnConnectionStatus += new Sftp.OnConnectionStatusHandler(Client_OnConnectionStatus);
            client.OnConnected += new Sftp.OnConnectedHandler(Client_OnConnected);
            client.OnDisconnected += new Sftp.OnDisconnectedHandler(Client_OnDisconnected);
            client.OnSSHStatus += Client_OnSSHStatus;
            client.OnDirList += new Sftp.OnDirListHandler(Client_OnDirList);

            client.SSHUser = this.siteParams.UserName;
            client.SSHPassword = this.siteParams.PassWord;

            string urlString = this.siteParams.ServerUrl.StartsWith("sftp:")?
                this.siteParams.ServerUrl: "sftp://" + this.siteParams.ServerUrl;

            if (urlString.Contains("::"))
                client.SSHHost = this.siteParams.ServerUrl;
            else
            {
                Uri serverUri = new Uri(urlString);
                client.SSHHost = serverUri.Host;
                if(serverUri.Port != -1)
                    client.SSHPort = serverUri.Port;
            }
            // Only the main connection logs the component build and the endpoint.
            if(IsMainConnection) {
                string buildVersion = client.Config("BuildInfo");
                Log.Info("bribeNex: " + buildVersion);
                Log.Info(String.Format("Host: {0} Port: {1}", client.SSHHost, client.SSHPort));
            }

            // Uploads replace existing remote files.
            client.Overwrite = true;
            client.Timeout = siteParams.ConnectionTimeout;

            client.Config("ProtocolVersion=4");
            client.Config("TransferMode=0");
            client.Config("UseIPv6=2");
            // This time format matches the ISO 8601 parsing applied to e.FileTime in
            // Client_OnDirList.
            client.Config("FiletimeFormat=yyyy-MM-ddTHH:mm:ss");

            // When a default directory is set it overrides the root folder and is used as given,
            // without the Unix-style conversion applied to RootFolder.
            rootDir = "/";
            if (this.siteParams.RootFolderEnable && !string.IsNullOrEmpty(this.siteParams.RootFolder))
            {
                rootDir = Utility.UnixStylePath(this.siteParams.RootFolder);
                Log.Info("Rooting drive in folder '" + rootDir + "'");
            }
            if (!string.IsNullOrEmpty(this.siteParams.DefaultDirectory))
            {
                Log.Info("Overriding home directory with user default directory of " + this.siteParams.DefaultDirectory);
                rootDir = this.siteParams.DefaultDirectory;
            }
            client.OnSSHKeyboardInteractive += new Sftp.OnSSHKeyboardInteractiveHandler(Client_OnSSHKeyboardInteractive);

            // A configured proxy is copied field by field into a firewall object on the client.
            if (this.ProxyServer != null)
            {
                Firewall firewall = new Firewall();
                firewall.AutoDetect = this.ProxyServer.AutoDetect;
                firewall.User = this.ProxyServer.User;
                firewall.Password = this.ProxyServer.Password;
                firewall.Host = this.ProxyServer.Host;
                firewall.Port = this.ProxyServer.Port;
                firewall.FirewallType = this.ProxyServer.FirewallType;
                client.Firewall = firewall;
            }

            // An enabled port setting overrides any port taken from the URL. A non-numeric value
            // throws instead of falling back to another port.
            if (this.siteParams.ServerPortEnable)
            {
                int port;
                if (int.TryParse(this.siteParams.ServerPortNumber, out port))
                    client.SSHPort = port;
                else
                    throw new ArgumentException("invalid server port '" + siteParams.ServerPortNumber + "'");
            }
            return true;
        }

        private void Client_OnDisconnected(object sender, SftpDisconnectedEventArgs e)
        {
            Log.Info(string.Format("Disconnected: {0} - {1}", e.StatusCode, e.Description));
        }

        private void Client_OnConnected(object sender, SftpConnectedEventArgs e)
        {
            Log.Info(string.Format("Connected: {0} - {1}", e.StatusCode, e.Description));
        }

        /// <summary>
        /// Answers every keyboard-interactive prompt with the site password.
        /// </summary>
        private void Client_OnSSHKeyboardInteractive(object sender, SftpSSHKeyboardInteractiveEventArgs e)
        {
            Log.Info("Keyboard interactive login Name: " + e.Name + " Instructions: " + e.Instructions + " Prompt: " + e.Prompt);
            e.Response = this.siteParams.PassWord;
        }

        private void Client_OnLog(object sender, SftpLogEventArgs e)
        {
            LogBribeNex(e.LogLevel, e.LogType, e.Message);
        }

        /// <summary>
        /// Reuses the shared transferEventArgs and forwards the progress figures to the base
        /// handler.
        /// </summary>
        private void Client_OnTransfer(object sender, SftpTransferEventArgs e)
        {
            transferEventArgs.PercentDone = e.PercentDone;
            transferEventArgs.BytesTransferred = e.BytesTransferred;
            base.OnTransferHandler(transferEventArgs);
        }

        private void Client_OnSSHStatus(object sender, SftpSSHStatusEventArgs e)
        {
        }

        private void Client_OnConnectionStatus(object sender, SftpConnectionStatusEventArgs e)
        {
            Log.Info(string.Format("    connection event: {0} Status: {1} - {2}", e.ConnectionEvent, e.StatusCode, e.Description));
        }

        /// <summary>
        /// Reads the named attribute through client.Config and parses it as ISO 8601. A parse
        /// failure, or a year before 1980, yields dtDefault; the listing code passes the modified
        /// time as that default.
        /// </summary>
        private DateTime GetTimeFromAttr(string attr, DateTime dtDefault)
        {
            DateTime dt = dtDefault;
            try
            {
                dt = Utility.ParseTimeISO8601(client.Config(attr), false);
                if (dt.Year < 1980)
                    dt = dtDefault;
            }
            catch (Exception ex)
            {
                dt = dtDefault;
                Log.Error("GetTimeFromAttr '" + attr + "'", ex);
            }
            return dt;
        }

        /// <summary>
        /// Skips '.' and '..', then builds a listing entry in the shared dirListEventArgs. A
        /// symbolic link is only queued here; SymLinkResolve later reads the link target's
        /// attributes and reports it.
        /// </summary>
        private void Client_OnDirList(object sender, SftpDirListEventArgs e)
        {
            if (Utility.FileIsDots(e.FileName))
                return;
            FileAttributes attr = FileAttributes.None;
            if (e.IsDir)
                attr |= FileAttributes.Directory;

            dirListEventArgs.FileInfo.FileSpec = e.FileName;
            dirListEventArgs.FileInfo.FileAttributes = attr;
            // FileTime arrives in the format set by FiletimeFormat. Creation and access times fall
            // back to this modified time.
            dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(e.FileTime, true);
            dirListEventArgs.FileInfo.CreationTime = GetTimeFromAttr("AttrCreationTime", dirListEventArgs.FileInfo.LastModifiedTime);
            dirListEventArgs.FileInfo.LastAccessTime = GetTimeFromAttr("AttrAccessTime", dirListEventArgs.FileInfo.LastModifiedTime);
            dirListEventArgs.FileInfo.FileLength = e.FileSize;

            if (e.IsSymlink)
            {
                SymLinks.Add(e.FileName);
            }
            else
                OnDirListHandler(dirListEventArgs);
        }

        /// <summary>
        /// Reads the attributes behind a link name, relative to the folder being listed in
        /// RemoteFileInfo.FileSpec, and raises a listing entry for it. Directories get length 0.
        /// Any failure is logged and the link is left out of the listing.
        /// </summary>
        private void SymLinkResolve(string symLink)
        {
			string fullRemoteFileSpec = Utility.Combine(RemoteFileInfo.FileSpec, symLink, true);
            string pathName = GetRemoteFile(fullRemoteFileSpec);
            try
            {
                client.RemoteFile = pathName;
                client.RemotePath = string.Empty;
                SFTPFileAttributes sa = client.FileAttributes;

                dirListEventArgs.FileInfo.FileLength = 0;
                FileAttributes attr = FileAttributes.None;
                if (sa.IsDir)
                    attr |= FileAttributes.Directory;
                else
                    dirListEventArgs.FileInfo.FileLength = sa.Size;

                dirListEventArgs.FileInfo.FileSpec = symLink;
                dirListEventArgs.FileInfo.FileAttributes = attr;

                // A time is applied only when its flag marks it valid or its value is non-zero.
                if ((sa.Flags & SftpSchema.SSH_FILEXFER_ATTR_MODIFYTIME) != 0 || sa.ModifiedTime != 0) dirListEventArgs.FileInfo.LastModifiedTime = Utility.UnixTimeToDateTime(sa.ModifiedTime);
                if ((sa.Flags & SftpSchema.SSH_FILEXFER_ATTR_CREATETIME) != 0 || sa.CreationTime != 0) dirListEventArgs.FileInfo.CreationTime = Utility.UnixTimeToDateTime(sa.CreationTime);
                OnDirListHandler(dirListEventArgs);
            }
            catch(Exception ex)
            {
                Log.Info("Unable to resolve symbolic link " + symLink + " Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies the auth mode and certificate from the source connector's client, so the clone
        /// authenticates the same way without loading the key file again, then marks the connection
        /// valid.
        /// </summary>
        public override void OnCloneConnector(Connector cloneObject)
        {
            ConnectorSftp clone = (ConnectorSftp)cloneObject;
            base.OnCloneConnector(cloneObject);
            _authMode = clone.client.SSHAuthMode;
            client.SSHAuthMode = _authMode;
            _cert = clone.client.SSHCert;
            client.SSHCert = _cert;
            ConnectionValid = true;
        }

        /// <summary>
        /// Accepts the host key when auto-accept is on, or when the fingerprint equals the
        /// configured one. Otherwise Accept is not set, and the key's algorithm and fingerprint are
        /// stored in ServerHostKeyInfo with a HostKeyDoesNotMatch sub-error code.
        /// </summary>
        private void OnSSHServerAuthentication(object sender, SftpSSHServerAuthenticationEventArgs e)
        {
            Log.Info("    Key Algorithm: " + e.KeyAlgorithm + " Fingerprint: " + e.Fingerprint + " Status: " + e.Status);

            if (siteParams.ServerHostKeyAutoAccept)
            {
                e.Accept = true;
            }
            else
            {
                if (!string.IsNullOrEmpty(siteParams.ServerHostKeyFingerprintToAccept))
                {
                    if (siteParams.ServerHostKeyFingerprintToAccept == e.Fingerprint)
                    {
                        e.Accept = true;
                        return;
                    }
                }
                Log.Info("Server hostkey fingerprint " + e.Fingerprint + " does not match ours '" + siteParams.ServerHostKeyFingerprintToAccept + "'");
                ServerHostKeyInfo = new HostKeyInfo();
                ServerHostKeyInfo.Algorithm = e.KeyAlgorithm;
                ServerHostKeyInfo.Fingerprint = e.Fingerprint;
                SubErrorCode = (uint)WDErrorCode.HostKeyDoesNotMatch;
            }
        }

        /// <summary>
        /// Logs the client error and keeps its code for GetSftpError. A later error overwrites an
        /// earlier one.
        /// </summary>
        private void OnError(Object Sender, SftpErrorEventArgs e)
        {
            Log.Info(String.Format("    Sftp Error: ({0}) {1} file: {2}", e.ErrorCode, e.Description, e.RemoteFile));
            _sftpErrorCode = e.ErrorCode;
        }
        void ClearSftpError() { _sftpErrorCode = 0; }
        int GetSftpError() { return _sftpErrorCode; }

        /// <summary>
        /// Passes a raw configuration string straight to the client.
        /// </summary>
        public override void OnSetConfig(string command)
        {
            client.Config(command);
        }

        /// <summary>
        /// On the first connect with host key authentication enabled, switches to public key auth
        /// and loads the key file. A load failure sets the error and returns false. Logon is
        /// skipped when the client is already connected, and logon exceptions propagate to the
        /// caller.
        /// </summary>
        public override bool OnConnect(bool initialConnect)
        {
            bool ret = false;
            try
            {
                if(initialConnect)
                {
                    if (siteParams.HostKeyAuthenticate)
                    {
                        client.SSHAuthMode = _authMode = SftpSSHAuthModes.amPublicKey;
                        Log.Info("Loading user supplied hostkey '" + siteParams.HostKeyFile + "'");
                        try
                        {
                            client.SSHCert = _cert = new Certificate(CertStoreTypes.cstAuto, siteParams.HostKeyFile, siteParams.HostKeyPassword, "*");
                        }
                        catch(Exception ex)
                        {
                            SetError("Unable to load hostkey " + siteParams.HostKeyFile + " error=" + ex.Message);
                            return false;
                        }
                    }
                }
                if (!client.Connected)
                {
                    Log.Info("Connecting to SFTP server");
                    this.client.SSHLogon(client.SSHHost, client.SSHPort);
                    Log.Info("Successfully conneted to server.");
                }
                ret = true;
            }
            finally
            {
            }
            return ret;
        }

        /// <summary>
        /// Resets the old client, reruns OnOneTimeInitialize to build a new one, then reapplies the
        /// saved auth mode and certificate, which initialization does not set. Exceptions are
        /// logged and not rethrown.
        /// </summary>
        public override void OnResetConnection()
        {
            try
            {
                Log.Info("Resetting SFTP connection");
                client.Reset();
                this.OnOneTimeInitialize();
                client.SSHAuthMode = _authMode;
                client.SSHCert = _cert;
            }
            catch (Exception ex)
            {
                Log.Info("Exception logging off sftp server, error: " + ex.Message);
            }
        }

        /// <summary>
        /// Logs on again when the connection has dropped. A logon exception propagates, so the
        /// false assignment before it is never returned.
        /// </summary>
        public override bool OnBeforeIssueCommand()
        {
            bool ret = true;
            try
            {
                if (!client.Connected)
                {
                    ret = false;
                    Log.Info("Logging onto SFTP server");
                    this.client.SSHLogon(client.SSHHost, client.SSHPort);
                    ret = true;
                }
            }
            finally
            {
            }
            return ret;
        }

        /// <summary>
        /// Clears the link queue and lists the folder inside IssueCommand. Links are resolved only
        /// when the listing succeeded, so they are reported after all regular entries.
        /// </summary>
        public override bool OnDirectoryList()
        {
            bool ret = false;
            SymLinks.Clear();
            ret = IssueCommand("OnDirectoryList", delegate
            {
                SetRemotePath();
                client.ListDirectory();
                return true;
            });
            if(ret && SymLinks.Count > 0)
            {
                Log.Info(string.Format("Resolving {0} symbolic links in listing", SymLinks.Count));
                foreach (var item in SymLinks)
                    SymLinkResolve(item);
                SymLinks.Clear();
            }
            return ret;
        }

        public override bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            bool ret = false;
            ret = IssueCommand("OnFileDownload",
            delegate
            {
                // The local stream is opened before the remote path is set and is disposed when
                // the delegate exits, including on an exception.
                using (FileStream outStream = OpenFileStream(LocalFile))
                {
                    SetRemoteFile();
                    client.SetDownloadStream(outStream);
                    client.Download();
                    return true;
                }
            });
            return ret;
        }

        public override bool OnFileUpload(string localFileSpec)
        {
            bool ret = false;
            ret = IssueCommand("OnFileUpload", delegate
            {
                using (FileStream outStream = OpenFileStream(localFileSpec))
                {
                    SetRemoteFile();
                    client.SetUploadStream(outStream);
                    client.Upload();
                    return true;
                }
            });
            // After a successful upload, the remote times are set from RemoteFileInfo.
            if (ret)
                FileSetInfo();
            return ret;
        }

        /// <summary>
        /// Fills RemoteFileInfo's length and times from the server's attributes. A time is replaced
        /// only when it is flagged valid or non-zero.
        /// </summary>
        public override bool OnFileGetInfo()
        {
            bool ret = false;
            ret = IssueCommand("FileGetInfo", delegate
            {
                SetRemoteFile();
                SFTPFileAttributes sa = client.FileAttributes;
                Log.Info(string.Format("OnFileGetInfo '{0}' Size: {1} Modified: {2} Flags: {3,0:X} BitsValid: {4,0:X} Bits: {5,0:X}",
                    RemoteFileInfo.FileSpec, sa.Size, sa.ModifiedTime, sa.Flags, sa.AttributeBitsValid, sa.AttributeBits));

                RemoteFileInfo.FileLength = sa.Size;
                if ((sa.Flags & SftpSchema.SSH_FILEXFER_ATTR_MODIFYTIME) != 0 || sa.ModifiedTime != 0) RemoteFileInfo.LastModifiedTime = Utility.UnixTimeToDateTime(sa.ModifiedTime);
                if ((sa.Flags & SftpSchema.SSH_FILEXFER_ATTR_CREATETIME) != 0 || sa.CreationTime != 0) RemoteFileInfo.CreationTime = Utility.UnixTimeToDateTime(sa.CreationTime);

                return true;
            });
            return ret;
        }

        /// <summary>
        /// Reads the current attributes, then writes the modified and creation times from
        /// RemoteFileInfo, with the access time equal to the modified time. The three time flags
        /// mark which fields the server should apply.
        /// </summary>
        public override bool OnFileSetInfo()
        {
            bool ret = false;
            ret = IssueCommand("FileSetInfo", delegate
            {
                DateTime mt = RemoteFileInfo.LastModifiedTime;
                SetRemoteFile();
                SFTPFileAttributes sa = client.FileAttributes;
                sa.Flags = SftpSchema.SSH_FILEXFER_ATTR_ACCESSTIME|SftpSchema.SSH_FILEXFER_ATTR_CREATETIME|SftpSchema.SSH_FILEXFER_ATTR_MODIFYTIME;
                sa.ModifiedTime = Utility.DateTimeToUnixTime(mt, true);
                sa.CreationTime = Utility.DateTimeToUnixTime(RemoteFileInfo.CreationTime, true);
                sa.AccessTime = sa.ModifiedTime;
                Log.Info(string.Format("Setting file information on '{0}' Modified: {1} Created: {2}",
                    RemoteFileInfo.FileSpec, RemoteFileInfo.LastModifiedTimeLocal, RemoteFileInfo.CreationTime));
                client.FileAttributes = sa;
                client.UpdateFileAttributes();
                return true;
            });
            return ret;
        }

        /// <summary>
        /// Removes a folder or deletes a file depending on RemoteFileInfo.IsDirectory;
        /// OnDirectoryDelete uses this same path.
        /// </summary>
        public override bool OnFileDelete()
        {
            bool ret = false;
            ret = IssueCommand("OnFileDelete", delegate
            {
                if (RemoteFileInfo.IsDirectory)
                    client.RemoveDirectory(GetRemoteFile(RemoteFileInfo.FileSpec));
                else
                    client.DeleteFile(GetRemoteFile(RemoteFileInfo.FileSpec));
                return true;
            });
            return ret;
        }

        /// <summary>
        /// Targets a single file and clears RemotePath. SetRemotePath does the reverse for folder
        /// operations, so only one of the two is set at a time.
        /// </summary>
        void SetRemoteFile()
        {
            string pathName = GetRemoteFile(RemoteFileInfo.FileSpec);
            client.RemoteFile = pathName;
            client.RemotePath = string.Empty;
        }
        void SetRemotePath()
        {
            client.RemotePath = GetRemoteFile(RemoteFileInfo.FileSpec);
            client.RemoteFile = string.Empty;
        }

        /// <summary>
        /// Converts the path to Unix style and joins it onto rootDir, so every remote path the
        /// client sees is under the configured root.
        /// </summary>
        string GetRemoteFile(string remoteFileSpec)
        {
            string rFile = Utility.UnixStylePath(remoteFileSpec);
			rFile = Utility.Combine(rootDir, rFile, true);
            return rFile;
        }

        public override bool OnFileRename()
        {
            bool ret = false;
            ret = IssueCommand("OnFileRename", delegate
            {
                // The source becomes RemoteFile, and the destination is mapped under rootDir in
                // the same way.
                this.SetRemoteFile();
                client.RenameFile(GetRemoteFile(DestinationFileSpec));
                return true;
            });
            return ret;
        }

        public override bool OnDirectoryDelete()
        {
            return this.OnFileDelete();
        }

        public override bool OnDirectoryCreate()
        {
            bool ret = false;
            ret = IssueCommand("OnDirectoryCreate", delegate
            {
                client.MakeDirectory(GetRemoteFile(RemoteFileInfo.FileSpec));
                return true;
            });
            return ret;
        }

        /// <summary>
        /// Queries space for the root folder and overwrites RemoteFileInfo.FileSpec with '/' to do
        /// so. Unparsable values, both values zero, or negative free space return false and leave
        /// TotalSpace and FreeSpace unchanged.
        /// </summary>
        public override bool OnGetQuota()
        {
            bool ret = false;
            ret = IssueCommand("OnGetQuota", delegate
            {
                ClearSftpError();
                RemoteFileInfo.FileSpec = "/";
                SetRemotePath();
                client.Config("GetSpaceInfo");
                string totalSpaceStr = client.Config("TotalSpace");
                string freeSpaceStr = client.Config("FreeSpace");
                Log.Info("totalSpaceReported='" + totalSpaceStr + "' freeSpaceReported='" + freeSpaceStr + "'");
                if (!Int64.TryParse(totalSpaceStr, out long totalSpace))
                    return false;
                if (!Int64.TryParse(freeSpaceStr, out long freeSpace))
                    return false;
                // && binds tighter than ||, so this reads (both zero) or (free negative). For
                // example, '0' and '0' return false, while '1000' and '250' store both values.
                if (totalSpace == 0 && freeSpace == 0 || freeSpace < 0)
                {
                    Log.Info("No quota reported by server");
                    return false;
                }
                TotalSpace = totalSpace;
                FreeSpace = freeSpace;
                return true;
            });
            return ret;
        }
    }
}
