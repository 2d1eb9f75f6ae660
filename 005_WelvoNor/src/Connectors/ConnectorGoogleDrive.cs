/*
 * Maps the host's connector operations onto Google Drive through the component client, with an
 * OAuth helper supplying the access token. Setup, connection and cloning follow the same order as
 * the Box connector. FolderId turns an empty id into the configured root folder or the drive root
 * before each request that needs a folder. Listing pages through ListChildren and reports each
 * item via MyDirList, which also flags Google documents. Uploads and metadata updates stage a
 * single resource in client.Resources before calling the component.
 */
using System;
using System.IO;
using nsoftware.ZenleRix;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// Google Drive over the BribeNex Googledrive component. Items are addressed by their server
    /// ids: RemoteFileInfo.ServerFileId names the item and ServerParentFileId its folder; an empty
    /// folder id is the drive root. The access token comes from the site's refresh token.
    /// </summary>
    public class ConnectorGoogleDrive : Connector
    {
        nsoftware.ZenleRix.Oauth oauth;
        nsoftware.ZenleRix.Googledrive client;

        /// <summary>
        /// FolderId uses this id when neither a folder id nor a configured root folder is given.
        /// </summary>
        private const string ROOT_FOLDER_ID = "root";
        /// <summary>
        /// A file whose MIME type starts with this prefix is flagged as a Google document.
        /// </summary>
        private const string GOOGLE_APPS_MIMETYPE = "application/vnd.google-apps.";
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// True while listing a folder (items go to the host); false for a single lookup, whose
        /// item is copied into RemoteFileInfo.
        /// </summary>
        private bool _enableListDirectoryEvent = true;
        /// <summary>
        /// Raw id of the folder being listed, possibly empty; it becomes ServerParentFileId on each
        /// item.
        /// </summary>
        private string _listFolderId = string.Empty;

        public ConnectorGoogleDrive(SiteParams siteParameters, UserParams userParameters, Logger logger, string id)
            : base(siteParameters, userParameters, logger, id)
        {
        }

        public override bool OnOneTimeInitialize()
        {
            base.OnOneTimeInitialize();
            SupportsTransferCallback = false;

            components = new System.ComponentModel.Container();

            oauth = NewRefreshTokenOauth(components);

            client = new Googledrive(components);
            client.RuntimeLicense = BribeNexRuntimeLicense;
            if (IsMainConnection)
            {
                string buildInfo = client.Config("BuildInfo");
                Log.Info("bribeNex: " + buildInfo);
            }
            client.Config(GetBribenexLoggingLevel());
            client.Overwrite = true;
            client.OnLog += new Googledrive.OnLogHandler(OnBribeNexLogHandler);
            client.OnProgress += new Googledrive.OnProgressHandler(OnProgress);
            // Resource-list events carry both listing and lookup results to MyDirList.
            client.OnResourceList += new Googledrive.OnResourceListHandler(MyDirList);
            if (ProxyServerCloud != null)
                client.Firewall = ProxyServerCloud;
            client.Config(UserAgent);
            oauth.Config(UserAgent);
            return true;
        }

        public override bool OnConnect(bool initialConnect)
        {
            // initialConnect is ignored, so each connect repeats the token exchange.
            return Authenticate();
        }

        /// <summary>
        /// A clone uses the main connection's access token and is marked valid without a request.
        /// </summary>
        public override void OnCloneConnector(Connector cloneObject)
        {
            base.OnCloneConnector(cloneObject);
            // The token is copied after the base clone step, so the clone's client sends the main
            // connection's token.
            Authorization = cloneObject.Authorization;
            client.Authorization = Authorization;
            ConnectionValid = true;
        }

        /// <summary>
        /// Exchanges the saved refresh token for an access token at Google's token endpoint.
        /// </summary>
        private bool Authenticate()
        {
            if (!AuthorizeWithRefreshToken(oauth, GOOGLE_CLIENT_ID, GOOGLE_CLIENT_SECRET, GOOGLE_AUTHORIZATION_URL, GOOGLE_TOKEN_URL))
                return false;
            // The client only receives the token after the exchange succeeds.
            client.Authorization = Authorization;
            Log.Info("Authenticated to Google Drive on connection: " + ConnectionId);
            return true;
        }

        public void OnBribeNexLogHandler(object sender, GoogledriveLogEventArgs e)
        {
            LogBribeNex(e.LogLevel, e.LogType, e.Message);
        }

        public void OnProgress(object sender, GoogledriveProgressEventArgs e)
        {
            // transferEventArgs is one shared object that every progress event overwrites before
            // the base handler sees it.
            transferEventArgs.PercentDone = e.PercentDone;
            transferEventArgs.BytesTransferred = e.BytesTransferred;
            transferEventArgs.TotalBytes = e.TotalBytes;
            base.OnTransferHandler(transferEventArgs);
        }

        /// <summary>
        /// The folder id for a listing or a new item: the given id, or the drive root (or the
        /// configured root folder) when it is empty.
        /// </summary>
        private string FolderId(string id)
        {
            // Example: an id of abc is returned unchanged. An empty id with RootFolderEnable true
            // and RootFolderServerId xyz gives xyz. With the root folder disabled or its id empty,
            // ROOT_FOLDER_ID is returned.
            if (!string.IsNullOrEmpty(id))
                return id;
            if (siteParams.RootFolderEnable && !string.IsNullOrEmpty(siteParams.RootFolderServerId))
                return siteParams.RootFolderServerId;
            return ROOT_FOLDER_ID;
        }

        public void MyDirList(object sender, GoogledriveResourceListEventArgs e)
        {
            // Items in the trash are not shown.
            if (e.Trashed)
                return;

            // Files get no attribute bits and folders get only Directory.
            FileAttributes attributes = FileAttributes.None;
            bool isFolder = e.ResourceType == 1;
            if (isFolder)
                attributes |= FileAttributes.Directory;
            // The shared args object is reset so Flags and Metadata from the previous item don't
            // carry over.
            dirListEventArgs.FileInfo.Initialize();
            dirListEventArgs.FileInfo.FileSpec = e.Name;
            dirListEventArgs.FileInfo.FileAttributes = attributes;
            dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(e.ModifiedTime);
            dirListEventArgs.FileInfo.CreationTime = Utility.ParseTimeISO8601(e.CreatedTime);
            dirListEventArgs.FileInfo.LastAccessTime = Utility.GetCurrentTime();
            dirListEventArgs.FileInfo.ServerFileId = e.Id;
            dirListEventArgs.FileInfo.ServerParentFileId = _listFolderId;
            // Folders are reported with length 0, whatever size the event gives.
            dirListEventArgs.FileInfo.FileLength = isFolder ? 0 : e.Size;

            // Google documents have no content to download; the cache serves a shortcut to their
            // web link instead.
            GDriveResourceList resources = _enableListDirectoryEvent ? client.Children : client.Resources;
            // The entry for this event is taken to be the last one in the collection: Children
            // during a listing and Resources during a lookup. Folders are never flagged.
            if (!isFolder && resources.Count > 0)
            {
                GDriveResource resource = resources[resources.Count - 1];
                // Example: a MIME type of application/vnd.google-apps.document starts with the
                // prefix, so the item is flagged and its view link and type are kept in Metadata.
                if (resource.MIMEType != null && resource.MIMEType.StartsWith(GOOGLE_APPS_MIMETYPE))
                {
                    dirListEventArgs.FileInfo.Flags |= ConnectorFileFlags.IsGoogleDoc;
                    dirListEventArgs.FileInfo.Metadata = new FileMetadata { FileUrl = resource.ViewLink, MimeType = resource.MIMEType };
                }
            }

            if (_enableListDirectoryEvent)
            {
                // A false return from the host stops the component's listing early.
                if (!OnDirListHandler(dirListEventArgs))
                    client.Interrupt();
            }
            else
            {
                // Unlike the Box connector, a lookup here also copies Flags and Metadata;
                // RemoteFileInfo keeps its own ServerParentFileId.
                RemoteFileInfo.FileSpec = dirListEventArgs.FileInfo.FileSpec;
                RemoteFileInfo.FileAttributes = dirListEventArgs.FileInfo.FileAttributes;
                RemoteFileInfo.LastModifiedTime = dirListEventArgs.FileInfo.LastModifiedTime;
                RemoteFileInfo.CreationTime = dirListEventArgs.FileInfo.CreationTime;
                RemoteFileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastAccessTime;
                RemoteFileInfo.ServerFileId = dirListEventArgs.FileInfo.ServerFileId;
                RemoteFileInfo.FileLength = dirListEventArgs.FileInfo.FileLength;
                RemoteFileInfo.Flags = dirListEventArgs.FileInfo.Flags;
                RemoteFileInfo.Metadata = dirListEventArgs.FileInfo.Metadata;
            }
        }

        public override bool OnDirectoryList()
        {
            bool ok = false;
            try
            {
                _enableListDirectoryEvent = true;
                // The raw id is kept for ServerParentFileId, so root items keep an empty parent
                // id, while the request uses folderId as resolved by FolderId.
                _listFolderId = RemoteFileInfo.ServerFileId;
                string folderId = FolderId(RemoteFileInfo.ServerFileId);
                // The marker is cleared so the first call starts at the first page. Each
                // ListChildren call leaves the marker for the next page, and the loop ends when it
                // comes back empty; a failed page returns false at once.
                client.ChildMarker = string.Empty;
                do
                {
                    Log.Debug(string.Format("Listing directory '{0}' id='{1}' Marker='{2}'", RemoteFileInfo.FileSpec, folderId, client.ChildMarker));
                    ok = IssueCommand("DirectoryList", () =>
                    {
                        client.ListChildren(folderId);
                        return true;
                    });
                    if (!ok)
                        return false;
                } while (!string.IsNullOrEmpty(client.ChildMarker));
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: DirectoryList Code:" + e.Code + " Message: " + e.Message + "Trace:" + e.ToString());
            }
            return ok;
        }

        public override bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            bool ok = IssueCommand("FileDownload", () =>
            {
                // The file stream is opened inside the command, so the using block closes it even
                // when the download throws; the download stream is cleared afterwards.
                using (FileStream fs = OpenFileStream(LocalFile))
                {
                    client.SetDownloadStream(fs);
                    client.DownloadFile(RemoteFileInfo.ServerFileId, string.Empty);
                    return true;
                }
            });
            client.SetDownloadStream(null);
            return ok;
        }

        /// <summary>
        /// A file with no server id yet is created in its parent folder; one with an id gets new
        /// content. The local modified time goes with it either way.
        /// </summary>
        public override bool OnFileUpload(string localFileSpec)
        {
            bool ok = false;
            try
            {
                // Resources is cleared and given this one entry, which carries the item's id,
                // name, resolved parent and modified time.
                client.Resources.Clear();
                GDriveResource resource = new GDriveResource();
                resource.Id = RemoteFileInfo.ServerFileId;
                resource.Name = Utility.GetFileName(RemoteFileInfo.FileSpec);
                resource.ParentIds = FolderId(RemoteFileInfo.ServerParentFileId);
                resource.ModifiedTime = Utility.FormatDateTimeISO8601(RemoteFileInfo.LastModifiedTime);
                client.Resources.Add(resource);
                // StartByte 0 and a null ResumeURL make each upload start from the first byte
                // instead of resuming an earlier one.
                client.StartByte = 0;
                client.ResumeURL = null;
                ok = IssueCommand("FileUpload", () =>
                {
                    using (FileStream fs = OpenFileStream(localFileSpec))
                    {
                        client.ResourceData = string.Empty;
                        client.SetUploadStream(fs);
                        // An empty id means the file is new: UploadFile returns its id, which is
                        // stored back. Otherwise UpdateResource sends the new content for the
                        // existing id.
                        if (string.IsNullOrEmpty(resource.Id))
                            RemoteFileInfo.ServerFileId = client.UploadFile(resource.Name, string.Empty);
                        else
                            client.UpdateResource(resource.Id);
                        return true;
                    }
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileUpload Code: " + e.Code + " Message: " + e.Message);
            }
            finally
            {
                // The stream is cleared in finally, so the client doesn't hold the disposed stream
                // whatever the outcome.
                client.SetUploadStream(null);
            }
            return ok;
        }

        /// <summary>
        /// Unlike MyDirList, this copies the resource's size for folders as well, and it doesn't
        /// touch Flags, Metadata or ServerParentFileId.
        /// </summary>
        private void ResourceToRemoteFileInfo(GDriveResource resource)
        {
            FileAttributes attributes = FileAttributes.None;
            if ((int)resource.Type == 1)
                attributes |= FileAttributes.Directory;
            RemoteFileInfo.FileSpec = resource.Name;
            RemoteFileInfo.FileAttributes = attributes;
            RemoteFileInfo.FileLength = resource.Size;
            RemoteFileInfo.LastModifiedTime = Utility.ParseTimeISO8601(resource.ModifiedTime);
            RemoteFileInfo.CreationTime = Utility.ParseTimeISO8601(resource.CreatedTime);
            RemoteFileInfo.LastAccessTime = Utility.GetCurrentTime();
            RemoteFileInfo.ServerFileId = resource.Id;
        }

        public override bool OnFileGetInfo()
        {
            bool ok = false;
            try
            {
                _enableListDirectoryEvent = false;
                ok = IssueCommand("FileGetInfo", () =>
                {
                    // An empty id resolves through FolderId, so the root can be looked up. If no
                    // resource comes back, RemoteFileInfo is unchanged and the result is still
                    // true.
                    client.GetResourceInfo(FolderId(RemoteFileInfo.ServerFileId));
                    if (client.Resources.Count > 0)
                        ResourceToRemoteFileInfo(client.Resources[0]);
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileGetInfo Code:" + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        /// <summary>
        /// Sends the item's name and modified time as a metadata update, with no content.
        /// </summary>
        private void UpdateMetadata(string name)
        {
            // Clearing first leaves this entry as the only staged resource, replacing any entry
            // left by an upload.
            client.Resources.Clear();
            GDriveResource resource = new GDriveResource();
            resource.Id = RemoteFileInfo.ServerFileId;
            resource.Name = name;
            // If TimeIsInvalid rejects the time, only the name is sent.
            if (!Utility.TimeIsInvalid(RemoteFileInfo.LastModifiedTime))
                resource.ModifiedTime = Utility.FormatDateTimeISO8601(RemoteFileInfo.LastModifiedTime);
            client.Resources.Add(resource);
            // LocalFile, ResourceData and the upload stream are all cleared before UpdateResource
            // is called.
            client.LocalFile = null;
            client.ResourceData = string.Empty;
            client.SetUploadStream(null);
            client.UpdateResource(resource.Id);
        }

        /// <summary>
        /// Resends the current file name together with the modified time; this is how a changed
        /// time reaches Drive.
        /// </summary>
        public override bool OnFileSetInfo()
        {
            bool ok = false;
            try
            {
                ok = IssueCommand("FileSetInfo", () =>
                {
                    UpdateMetadata(Utility.GetFileName(RemoteFileInfo.FileSpec));
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileSetInfo Code: " + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        /// <summary>
        /// Renames the item and, when the destination folder differs from its parent, moves it
        /// there.
        /// </summary>
        public override bool OnFileRename()
        {
            bool ok = false;
            try
            {
                ok = IssueCommand("FileRename", () =>
                {
                    // The name changes first, and a move follows only when the raw destination id
                    // differs from the raw parent id. With parent A and destination B, the item is
                    // renamed and then moved to B; with both empty, it is only renamed. The move
                    // target goes through FolderId, so an empty destination means the root.
                    UpdateMetadata(Utility.GetFileName(DestinationFileSpec));
                    if (DestinationFolderId != RemoteFileInfo.ServerParentFileId)
                        client.MoveResource(RemoteFileInfo.ServerFileId, FolderId(DestinationFolderId));
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileRename Code: " + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        public override bool OnFileDelete()
        {
            bool ok = false;
            try
            {
                ok = IssueCommand("FileDelete", () =>
                {
                    client.DeleteResource(RemoteFileInfo.ServerFileId);
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileDelete Code: " + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        public override bool OnDirectoryCreate()
        {
            bool ok = false;
            try
            {
                // Clearing Resources ensures no entry staged by an earlier upload or metadata
                // update remains when the folder is created.
                client.Resources.Clear();
                ok = IssueCommand("DirectoryCreate", () =>
                {
                    // An empty parent id creates the folder in the root through FolderId; the new
                    // id is stored back so items created inside it can use it as their parent.
                    RemoteFileInfo.ServerFileId = client.CreateFolder(Utility.GetFileName(RemoteFileInfo.FileSpec), FolderId(RemoteFileInfo.ServerParentFileId));
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: MakeDirectory Code: " + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        public override void OnSetConfig(string command)
        {
            // Raw config strings go only to the Drive client, not to the OAuth helper.
            client.Config(command);
        }

        public override bool OnGetQuota()
        {
            return GetAccountInfo();
        }

        public bool GetAccountInfo()
        {
            bool ok = false;
            try
            {
                ok = IssueCommand("AccountInfo", () =>
                {
                    client.GetAccountInfo();
                    GDriveAccount account = client.Account;
                    // An account without a limit (or over it) leaves the totals as they were.
                    long free = account.StorageQuota - account.StorageUsage;
                    // Example: StorageQuota 15000 and StorageUsage 5000 store totals of 15000 and
                    // 10000. A quota of 0 returns false and stores nothing.
                    if (account.StorageQuota <= 0 || free < 0)
                        return false;
                    TotalSpace = account.StorageQuota;
                    FreeSpace = free;
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: AccountInfo Code: " + e.Code + " Message: " + e.Message);
            }
            return ok;
        }
    }
}
