using Newtonsoft.Json;
using nsoftware.ZenleRix;
using System;
using System.IO;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// DropBox specific code
    /// </summary>
    public class ConnectorDropbox : Connector
    {
        /// <summary>
        /// Created in OnOneTimeInitialize; every other member assumes that method has already run,
        /// or this is null.
        /// </summary>
        private Dropbox client;

        private const string DROPBOX_AUTH_URL = "https://www.dropbox.com/oauth2/authorize";
        private const string DROPBOX_TOKEN_URL = "https://api.dropbox.com/oauth2/token";
        private const string DROPBOX_APPKEY = "<DROPBOX_APP_KEY>";
        private const string DROPBOX_APPSECRET = "<DROPBOX_APP_SECRET>";

        /// <summary>
        /// Set only when GetAccountInfo reports a business account; it is never reset to false
        /// here, so a later personal-account token keeps the earlier value.
        /// </summary>
        public bool BusinessAccount { get; set; }

        /// <summary>
        /// Root namespace id for business accounts, sent in the path root header. Stays null if the
        /// lookup fails, and the header is then built with an empty root value.
        /// </summary>
        public string RootId { get; set; }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Switches MyDirList between feeding the host's directory list (true) and filling
        /// RemoteFileInfo for a single lookup (false). Each caller must set it before issuing its
        /// request.
        /// </summary>
        private bool _enableListDirectoryEvent = true;
        /// <summary>
        /// Prefix for every remote path built by FormatRemoteFile. It is replaced from
        /// configuration by GetRootFolder during initialization.
        /// </summary>
        private string rootDir = "/";

        public ConnectorDropbox(SiteParams siteParameters, UserParams userParameters, Logger logger, string id)
            : base(siteParameters, userParameters, logger, id)
        {
            ChangeInfo = new FileChangeInfo();
        }

        /// <summary>
        /// Builds the BribeNex component, its logging, proxy and event wiring. This must run before
        /// any connect, list or transfer call.
        /// </summary>
        public override bool OnOneTimeInitialize()
        {
            base.OnOneTimeInitialize();

            // Progress arrives through the OnProgress event rather than a transfer callback.
            // Change lists carry full file specs, so the caller needs no second path lookup.
            SupportsTransferCallback = false;
            SupportsChangeList = true;
            ChangeListHasFileSpec = true;

            components = new System.ComponentModel.Container();
            client = new Dropbox(components);
            client.RuntimeLicense = BribeNexRuntimeLicense;
            // Only the main connection logs the component build info, so clones created for
            // parallel work do not repeat it.
            if (this.IsMainConnection)
            {
                // Store the BribeNex version
                var bribenexVersion = client.Config("BuildInfo");
                Log.Info(String.Format("bribeNex: {0}", bribenexVersion));
            }

            // The license, logging level and proxy are applied before any request, so that even
            // the first account call is logged and routed through the firewall.
            client.Config(this.GetBribenexLoggingLevel(false));
            client.Overwrite = true;
            client.OnLog += new Dropbox.OnLogHandler(this.OnBribeNexLogHandler);
            if (this.ProxyServerCloud != null)
                client.Firewall = this.ProxyServerCloud;

            client.Config(this.UserAgent);
            client.OnProgress += new Dropbox.OnProgressHandler(this.OnProgress);
            client.OnResourceList += new Dropbox.OnResourceListHandler(this.MyDirList);
            // The root is resolved last; until this runs, rootDir keeps its "/" default.
            this.GetRootFolder(ref this.rootDir);
            return true;
        }

        public override bool OnConnect(bool initialConnect)
        {
            return Authenticate();
        }

        /// <summary>
        /// A clone reuses the main connection's bearer header and business path-root header.
        /// Because it never calls Authenticate, it is marked valid without a network round trip.
        /// </summary>
        public override void OnCloneConnector(Connector cloneObject)
        {
            ConnectorDropbox clone = (ConnectorDropbox)cloneObject;
            base.OnCloneConnector(cloneObject);

            // Store the authorization header from the main connectoin in the clone
            this.Authorization = cloneObject.Authorization;
            // The component is configured separately from the connector's Authorization property,
            // so both must be set or requests go out unauthenticated.
            client.Authorization = Authorization;

            // Store the custom headers from the main connector in the clone
            client.OtherHeaders = clone.client.OtherHeaders;

            this.ConnectionValid = true;

        }

        /// <summary>
        /// Set the authentication header and get updated account information
        /// </summary>
        /// <returns>If successful</returns>
        private bool Authenticate()
        {
            bool result = false;
            try
            {
                Authorization = "Bearer " + siteParams.AccessToken;
                client.Authorization = Authorization;
                client.GetAccountInfo();
                var account = client.Account;
                if (account.Type == DropboxAccountTypes.atBusiness)
                {
                    this.BusinessAccount = true;

                    try
                    {
                        // A failure here is logged but not fatal. Authentication still succeeds,
                        // with RootId left unset.
                        this.RootId = client.Config("AccountRootNamespace");
                    }
                    catch (Exception error)
                    {
                        Log.Error("Unable to determine root namespace id for business account", error);
                    }

                    // Need to add the path root header for business accounts
                    Log.Info("Dropbox business account detected");
                    // Without this header, business-account paths resolve against the member's own
                    // folder instead of the team root. The JSON value is built by concatenation,
                    // so RootId is inserted as-is.
                    var otherHeaders = "Dropbox-Api-Path-Root: {\".tag\": \"root\", \"root\": \"" + RootId + "\"}";
                    client.OtherHeaders = otherHeaders;
                }

                result = true;
            }
            catch (ZenleRixException iCloudException)
            {
                Log.Error("Exception: GetAccountInfo Code:" + iCloudException.Code +
                    " Message: " + iCloudException.Message + "Trace:" + iCloudException.ToString());
            }

            return result;
        }

        /// <summary>
        /// Pass BribeNex log information through to our logging framework
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument values</param>
        public void OnBribeNexLogHandler(object sender, DropboxLogEventArgs e)
        {
            this.LogBribeNex(e.LogLevel, e.LogType, e.Message);
        }

        /// <summary>
        /// Pass transfer progress into our code
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument values</param>
        public void OnProgress(object sender, DropboxProgressEventArgs e)
        {
            this.transferEventArgs.PercentDone = e.PercentDone;
            this.transferEventArgs.BytesTransferred = e.BytesTransferred;
            this.transferEventArgs.TotalBytes = e.TotalBytes;

            base.OnTransferHandler(this.transferEventArgs);
        }

        /// <summary>
        /// Handle directory items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MyDirList(object sender, DropboxResourceListEventArgs e)
        {
            FileAttributes fileAttributes = FileAttributes.None;

            bool isDirectory = e.ResourceType == (int)DropboxResourceTypes.rtFolder;

            // Do not display items marked as deleted
            if (e.Deleted)
                return;

            if (isDirectory)
                fileAttributes |= FileAttributes.Directory;

            // Viewer-only shares are surfaced as read-only, so the host can refuse local writes to
            // them.
            if (e.AccessType == (int)DropboxResourceAccessTypes.ratViewer || e.AccessType == (int)DropboxResourceAccessTypes.ratViewerNoComment)
                fileAttributes |= FileAttributes.ReadOnly;

            // Fill in the directory list event object
            dirListEventArgs.FileInfo.FileSpec = e.Name;
            dirListEventArgs.FileInfo.FileAttributes = fileAttributes;
            dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(e.ModifiedTime, false);
            // No creation time is available from the service, so the modified time stands in for
            // it. This assignment comes before the client-time override below, so creation stays
            // at the server time.
            dirListEventArgs.FileInfo.CreationTime = dirListEventArgs.FileInfo.LastModifiedTime;
            dirListEventArgs.FileInfo.LastAccessTime = Utility.GetCurrentTime();
            dirListEventArgs.FileInfo.ServerFileId = e.Id;

            // Save off client modified time, this is what we really want because this is the client time when file was written
            // For server modified times all we have is when the server received the file, which is lumped in with the 
            // sync operation and not very helpful for determining actual modified times since that flows to the host directory.
            // Note that the client modified time is stored as an extra property on the metadata object and is only 
            // shown for Files, not Folders
            if (client.Resources.Count > 0)
            {
                // The most recent entry in Resources is assumed to be the one this event
                // describes, since events fire as items are added.
                var resource = client.Resources[client.Resources.Count - 1];
                if (!string.IsNullOrEmpty(resource.ClientModifiedTime))
                    dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(resource.ClientModifiedTime, false);
            }

            if (isDirectory)
            {
                dirListEventArgs.FileInfo.FileLength = 0;
            }
            else
            {
                dirListEventArgs.FileInfo.FileLength = e.Size;
            }

            // If we are issuing DirectoryList then notify the host about directory entries, otherwise we are getting
            // file info so update our static RemoteFileInfo object with the list event information.  Calling OnDirListHandler
            // is what ultimately adds the item to the host's directory list inside WelvoNor.
            if (this._enableListDirectoryEvent)
            {
                // A false return from the host stops the listing. Interrupt aborts the in-flight
                // request, and the paging loop then ends through a failed IssueCommand.
                if (this.OnDirListHandler(dirListEventArgs) == false)
                    client.Interrupt();
            }
            else
            {
                // ServerParentFileId is copied from the shared event object but is never set in
                // this method, so it carries whatever an earlier caller left there.
                RemoteFileInfo.FileSpec = dirListEventArgs.FileInfo.FileSpec;
                RemoteFileInfo.FileAttributes = dirListEventArgs.FileInfo.FileAttributes;
                RemoteFileInfo.LastModifiedTime = dirListEventArgs.FileInfo.LastModifiedTime;
                RemoteFileInfo.CreationTime = dirListEventArgs.FileInfo.CreationTime;
                RemoteFileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastAccessTime;
                RemoteFileInfo.ServerFileId = dirListEventArgs.FileInfo.ServerFileId;
                RemoteFileInfo.ServerParentFileId = dirListEventArgs.FileInfo.ServerParentFileId;
                RemoteFileInfo.FileLength = dirListEventArgs.FileInfo.FileLength;
            }
        }

        /// <summary>
        /// Get the fully-qualified remote file spec starting at the root directory
        /// </summary>
        /// <param name="fileSpec">The current filespec where we are executing the command</param>
        /// <returns>The fully-qualified path</returns>
        private string FormatRemoteFile(string fileSpec)
        {
            string uRoot = rootDir;
            uRoot = Utility.Combine(uRoot, fileSpec.Replace('\\', '/'), true);
            return uRoot;
        }

        public override bool OnDirectoryList()
        {
            bool result = false;

            try
            {
                this._enableListDirectoryEvent = true;

                // Ensure path starts with a slash
                string remoteFileSpec = this.FormatRemoteFile(RemoteFileInfo.FileSpec);

                client.ResourceMarker = string.Empty;

                // Keep going as long as there are results (marker not empty), adding directory
                // items to our host's cache along the way.  In particular this code deals with
                // directories that have more than 2000 entries, which is the default max value.
                // The code below loops over the result set, instead of having to deal with a
                // recursive call on the same method (the client.ListResources call sets the Marker
                // property, so long as that value isn't empty it gets passed to subsequent ListResources
                // calls until no more items are in the result set.
                do
                {
                    Log.Debug(String.Format("Listing directory '{0}' Marker='{1}'", remoteFileSpec, this.client.ResourceMarker));
                    result = this.IssueCommand("DirectoryList", delegate ()
                    {
                        // Turned off on each call because ListChanges turns recursion on for the
                        // same client.
                        client.Config("RecurseSubfolders=false");
                        client.ListResources(remoteFileSpec);
                        return true;
                    });

                    // Stop if the command failed or the connection pool is being
                    // disposed (during forced shutdown)
                    if (!result)
                        return false;

                } while (!string.IsNullOrEmpty(client.ResourceMarker));

                // If the loop completes set the result to true
                result = true;
            }
            catch (ZenleRixException iCloudException)
            {
                Log.Error("Exception: DirectoryList Code:" + iCloudException.Code +
                    " Message: " + iCloudException.Message + "Trace:" + iCloudException.ToString());
            }
            return result;
        }

        public override bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            bool result = false;

            // Ensure path starts with a slash
            string remoteFileSpec = this.FormatRemoteFile(RemoteFileInfo.FileSpec);

            result = this.IssueCommand("FileDownload", delegate ()
            {
                // LocalFile is the destination stream; the component writes the downloaded bytes
                // into it. The using block closes it even when the download throws.
                using (Stream remoteStream = OpenFileStream(this.LocalFile))
                {
                    client.SetDownloadStream(remoteStream);
                    client.DownloadFile(remoteFileSpec);
                    return true;
                }

            });
            return result;
        }

        public override bool OnFileUpload(string localFileSpec)
        {
            bool result = false;

            // Ensure path starts with a slash
            string remoteFileSpec = this.FormatRemoteFile(RemoteFileInfo.FileSpec);

            client.Overwrite = true;
            string lastModifiedTime = Utility.FormatDateTimeISO8601(RemoteFileInfo.LastModifiedTime, true);

            // Dropbox has separate modified times for client and server; rather than each time user saves a
            // document triggering an entire re-download of the document because of server modify time being
            // more current, explicitly update the client time which is what shows in the Dropbox directory
            Log.Verbose(String.Format("Uploading file '{0}' Modified={1}", remoteFileSpec, lastModifiedTime));
            result = this.IssueCommand("FileUpload", delegate ()
            {
                using (Stream remoteStream = this.OpenFileStream(localFileSpec))
                {
                    // Dropbox restricts uploads to 150MB per request.  Setting UseResumableUpload to True lets 
                    // large files in this range be uploaded using a different technique, with no effective limit
                    // other than local file system.
                    client.SetUploadStream(remoteStream);
                    client.UseResumableUpload = false;

                    long fileStreamLength = remoteStream.Length;
                    // Files over 51,200,000 bytes (about 48.8 MiB) go through a resumable session,
                    // well under the service's 150MB single-request limit. Smaller files use one
                    // request.
                    if (fileStreamLength > 51200000L)
                    {
                        // set info for chunked upload
                        client.UseResumableUpload = true;
                        // Each large upload starts a new session from byte 0. An empty session id
                        // keeps the component from resuming an older upload.
                        client.StartByte = 0;
                        client.UploadSessionId = string.Empty;
                    }

                    // The value is sent as the client-modified time with the upload, so listings
                    // report the local save time rather than the time the server received the
                    // file.
                    client.Config("ClientModifiedTime=" + lastModifiedTime);
                    // The returned id is kept so later operations on this entry can refer to the
                    // server object.
                    RemoteFileInfo.ServerFileId = client.UploadFile(remoteFileSpec);

                    return true;
                }
            });

            return result;
        }

        public override bool ListChanges()
        {
            bool result = false;

            // The base call runs first, ahead of the loop that adds to Changes.
            base.ListChanges();

            result = IssueCommand("ListChanges", delegate ()
            {
                client.Config("RecurseSubfolders=true");

                // Retrieve a change marker.  If the changeToken is not currently set then we need to retrieve it now,
                // otherwise we can use the token provided by the caller for doing a delta sync operation using changes instaed.
                if (string.IsNullOrEmpty(ChangeInfo.User.ChangeToken))
                {
                    // With no saved token, the current marker becomes the starting point, so this
                    // first run reports only changes made from now on, not the existing contents.
                    client.GetCurrentChangeMarker(string.Empty);
                }
                else
                    client.ChangeMarker = ChangeInfo.User.ChangeToken;

                // "On subsequent calls, you must pass the previous marker (ChangeMarker), and it 
                // will return any changes (Deleted=True) since that marker.
                client.ListChanges(string.Empty);

                // Changes are returned 100 per request, keep going until there is not a new marker entity to request
                do
                {
                    for (int i = 0; i < client.Resources.Count; i++)
                    {
                        ConnectorChange change = new ConnectorChange();
                        change.Id = client.Resources[i].Id;
                        change.FileSpec = Utility.NormalizePath(client.Resources[i].Path);

                        change.Removed = client.Resources[i].Deleted;
                        change.IsFolder = client.Resources[i].Type == DropboxResourceTypes.rtFolder;
                        // Folders carry no client-modified time, so their TimeOfChange comes from
                        // an empty string.
                        change.TimeOfChange = Utility.ParseTimeISO8601(client.Resources[i].ClientModifiedTime, false);

                        Log.Debug(String.Format("Time: {0} id {1} removed {2}", change.TimeOfChange, change.Id, change.Removed));

                        Changes.Add(change);
                    }

                    // Dropbox has more changes beyond the first 100, keep going req'ing until no more
                    if (client.ChangeMarker.Length == 0)
                        break;
                    client.ListChanges(string.Empty);
                }
                while (true);

                // Save the next marker off for the user
                ChangeInfo.User.ChangeToken = client.NextChangeMarker;
                return true;
            });

            return result;
        }

        /// <summary>
        /// Copy metadata information from Dropbox metadata response into our RemoteFileInfo object
        /// </summary>
        /// <param name="resource">Dropbox resource associated with the request</param>
        private void ResourceToRemoteFileInfo(DropboxResource resource)
        {
            FileAttributes fileAttributes = FileAttributes.None;
            bool isDirectory;

            RemoteFileInfo.FileSpec = resource.Name;
            RemoteFileInfo.FileLength = resource.Size;
            isDirectory = resource.Type == DropboxResourceTypes.rtFolder;
            if (isDirectory)
                fileAttributes |= FileAttributes.Directory;
            RemoteFileInfo.FileAttributes = fileAttributes;

            // Save off client modified time, this is what we really want because this is the client time when file was written
            // For server modified times all we have is when the server received the file, which is lumped in with the 
            // sync operation and not very helpful for determining actual modified times since that flows to the host directory.
            // Note that the client modified time is stored as an extra property on the metadata object and is only 
            // shown for Files, not Folders
            if (!string.IsNullOrEmpty(resource.ClientModifiedTime))
                RemoteFileInfo.LastModifiedTime = Utility.ParseTimeISO8601(resource.ClientModifiedTime, false);
            else
                RemoteFileInfo.LastModifiedTime = Utility.ParseTimeISO8601(resource.ModifiedTime, false);

            RemoteFileInfo.CreationTime = RemoteFileInfo.LastModifiedTime;
            RemoteFileInfo.LastAccessTime = Utility.GetCurrentTime();
            RemoteFileInfo.ServerFileId = resource.Id;

        }

        public override bool OnFileGetInfo()
        {
            bool result = false;

            try
            {
                // This routes the info response into RemoteFileInfo instead of the host's
                // directory list. The flag stays false until the next OnDirectoryList resets it.
                this._enableListDirectoryEvent = false;
                result = IssueCommand("FileGetInfo", delegate ()
                {
                    client.GetResourceInfo(this.FormatRemoteFile(RemoteFileInfo.FileSpec));

                    // The list event sets RemoteFileInfo but just in case it didn't for some reason then only copy
                    // from the results if there *are* results.
                    if (client.Resources.Count > 0)
                    {
                        ResourceToRemoteFileInfo(client.Resources[0]);
                    }
                    return true;
                });
            }
            catch (ZenleRixException iCloudException)
            {
                Log.Error("Exception: FileGetInfo Code:" + iCloudException.Code +
                    " Message: " + iCloudException.Message);
            }
            return result;
        }

        public override bool OnFileSetInfo()
        {
            bool result = false;

            try
            {
                // Sets no times on the server; this only clears LocalFile and reports success.
                client.LocalFile = null;
                result = true;
            }
            catch (ZenleRixException iCloudException)
            {
                Log.Error("Exception: FileSetInfo Code: " + iCloudException.Code +
                    " Message: " + iCloudException.Message);
            }
            return result;
        }

        public override bool OnFileRename()
        {
            bool result = false;

            try
            {
                client.LocalFile = null;
                result = IssueCommand("FileRename", delegate ()
                {
                    client.MoveResource(this.FormatRemoteFile(RemoteFileInfo.FileSpec), this.FormatRemoteFile(DestinationFileSpec));
                    return true;
                });
            }
            catch (ZenleRixException iCloudException)
            {
                Log.Error("Exception: FileRename Code: " + iCloudException.Code +
                    " Message: " + iCloudException.Message);
            }
            return result;
        }

        public override bool OnFileDelete()
        {
            bool result = false;

            try
            {
                result = IssueCommand("FileDelete", delegate ()
                {
                    client.DeleteResource(this.FormatRemoteFile(RemoteFileInfo.FileSpec));
                    return true;
                });
            }
            catch (ZenleRixException iCloudException)
            {
                Log.Error("Exception: FileDelete Code: " + iCloudException.Code +
                    " Message: " + iCloudException.Message);
            }
            return result;
        }

        public override bool OnDirectoryCreate()
        {
            bool result = false;

            try
            {
                result = IssueCommand("DirectoryCreate", delegate ()
                {
                    // Seed the new file with its fileid (it is also known as 'rev' in the API documents)
                    // This is important so the change service can use the object as the starting point
                    // for a sync operation, it is guaranteed that any other clients will not have to
                    // re-download the entire file contents when this connector is the first one to write
                    RemoteFileInfo.ServerFileId = client.CreateFolder(this.FormatRemoteFile(RemoteFileInfo.FileSpec));
                    return true;
                });
            }
            catch (ZenleRixException iCloudException)
            {
                Log.Error("Exception: MakeDirectory Code: " + iCloudException.Code +
                    " Message: " + iCloudException.Message);
            }
            return result;
        }

        public override void OnSetConfig(String command)
        {
            client.Config(command);
        }

        public override bool OnGetQuota()
        {
            return GetAccountInfo();
        }

        public bool GetAccountInfo()
        {
            bool result = false;

            try
            {
                result = IssueCommand("AccountInfo", delegate ()
                {
                    client.GetAccountInfo();
                    DropboxAccount account = client.Account;

                    // If used space exceeds the total, the command reports failure and leaves the
                    // previous FreeSpace and TotalSpace untouched.
                    long availableSpace = account.TotalSpace - account.UsedSpace;
                    if (availableSpace < 0)
                        return false;
                    else
                    {
                        base.FreeSpace = availableSpace;
                        base.TotalSpace = account.TotalSpace;
                        return true;
                    }
                });
            }
            catch (ZenleRixException iCloudException)
            {
                Log.Error("Exception: AccountInfo Code: " + iCloudException.Code +
                    " Message: " + iCloudException.Message);
            }
            return result;
        }
    }
}
