/*
 * Maps the host's connector operations onto Box through the component client, with an OAuth helper
 * supplying the access token. OnOneTimeInitialize builds both components and wires the client's
 * log, progress and resource-list events. OnConnect then exchanges the refresh token, while clones
 * copy the resulting token instead. Listings and single-item lookups both arrive through
 * MyDirList, which _enableListDirectoryEvent steers either to the host or into RemoteFileInfo.
 * File and folder requests run inside IssueCommand.
 */
using System;
using System.IO;
using nsoftware.ZenleRix;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// Box over the BribeNex Box component. Items are addressed by their server ids ("f:" files,
    /// "d:" folders, as the component gives them): RemoteFileInfo.ServerFileId names the item and
    /// ServerParentFileId its folder; an empty folder id is the root folder. The access token
    /// comes from the site's refresh token.
    /// </summary>
    public class ConnectorBox : Connector
    {
        /// <summary>
        /// Both components are created by OnOneTimeInitialize and owned by components; the OAuth
        /// helper obtains tokens and the client makes the Box requests.
        /// </summary>
        nsoftware.ZenleRix.Oauth oauth;
        nsoftware.ZenleRix.Box client;

        private const string BOX_AUTHORIZATION_URL = "https://account.box.com/api/oauth2/authorize";
        private const string BOX_TOKEN_URL = "https://api.box.com/oauth2/token";
        private const string BOX_CLIENT_ID = "YOUR_BOX_CLIENT_ID";
        private const string BOX_CLIENT_SECRET = "YOUR_BOX_CLIENT_SECRET";

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// True while listing a folder (items go to the host); false for a single lookup, whose
        /// item is copied into RemoteFileInfo.
        /// </summary>
        private bool _enableListDirectoryEvent = true;
        /// <summary>
        /// Id of the folder being listed. MyDirList stamps it as ServerParentFileId on each item,
        /// because it reads the parent from here and not from the event.
        /// </summary>
        private string _listFolderId = string.Empty;

        public ConnectorBox(SiteParams siteParameters, UserParams userParameters, Logger logger, string id)
            : base(siteParameters, userParameters, logger, id)
        {
        }

        public override bool OnOneTimeInitialize()
        {
            // The base setup runs first; the container, the OAuth helper and the client are
            // created next, and the client's license is set before any Config call.
            base.OnOneTimeInitialize();
            SupportsTransferCallback = false;

            components = new System.ComponentModel.Container();

            oauth = NewRefreshTokenOauth(components);

            client = new Box(components);
            client.RuntimeLicense = BribeNexRuntimeLicense;
            if (IsMainConnection)
            {
                // Build info is queried and logged only on the main connection, so clones don't
                // repeat it.
                string buildInfo = client.Config("BuildInfo");
                Log.Info("bribeNex: " + buildInfo);
            }
            client.Config(GetBribenexLoggingLevel());
            client.Overwrite = true;
            client.OnLog += new Box.OnLogHandler(OnBribeNexLogHandler);
            client.OnProgress += new Box.OnProgressHandler(OnProgress);
            // Resource-list events carry each item of a listing or a lookup to MyDirList.
            client.OnResourceList += new Box.OnResourceListHandler(MyDirList);
            if (ProxyServerCloud != null)
                client.Firewall = ProxyServerCloud;
            client.Config(UserAgent);
            oauth.Config(UserAgent);
            return true;
        }

        /// <summary>
        /// initialConnect is ignored, so every connect, first or later, repeats the refresh-token
        /// exchange.
        /// </summary>
        public override bool OnConnect(bool initialConnect)
        {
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
        /// Exchanges the saved refresh token for an access token at Box's token endpoint.
        /// </summary>
        private bool Authenticate()
        {
            if (!AuthorizeWithRefreshToken(oauth, BOX_CLIENT_ID, BOX_CLIENT_SECRET, BOX_AUTHORIZATION_URL, BOX_TOKEN_URL))
                return false;
            // The client only sees the token once it is copied here; if the exchange fails, the
            // client keeps whatever Authorization it had before.
            client.Authorization = Authorization;
            Log.Info("Authenticated to Box on connection: " + ConnectionId);
            return true;
        }

        public void OnBribeNexLogHandler(object sender, BoxLogEventArgs e)
        {
            LogBribeNex(e.LogLevel, e.LogType, e.Message);
        }

        public void OnProgress(object sender, BoxProgressEventArgs e)
        {
            // transferEventArgs is one shared object that every progress event overwrites before
            // the base handler is called, so a handler must read it before the next event arrives.
            transferEventArgs.PercentDone = e.PercentDone;
            transferEventArgs.BytesTransferred = e.BytesTransferred;
            transferEventArgs.TotalBytes = e.TotalBytes;
            base.OnTransferHandler(transferEventArgs);
        }

        public void MyDirList(object sender, BoxResourceListEventArgs e)
        {
            // Items in the trash are not shown.
            if (e.Trashed)
                return;

            // Files get no attribute bits and folders get only Directory, replacing the Normal
            // value that Initialize sets.
            FileAttributes attributes = FileAttributes.None;
            bool isFolder = e.ResourceType == 1;
            if (isFolder)
                attributes |= FileAttributes.Directory;
            // The args object is reused for every item; Initialize clears values such as Flags and
            // Metadata left over from the previous item.
            dirListEventArgs.FileInfo.Initialize();
            dirListEventArgs.FileInfo.FileSpec = e.Name;
            dirListEventArgs.FileInfo.FileAttributes = attributes;
            dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(e.ModifiedTime);
            dirListEventArgs.FileInfo.CreationTime = Utility.ParseTimeISO8601(e.CreatedTime);
            // The event gives no access time, so the time of the listing is used.
            dirListEventArgs.FileInfo.LastAccessTime = Utility.GetCurrentTime();
            dirListEventArgs.FileInfo.ServerFileId = e.Id;
            dirListEventArgs.FileInfo.ServerParentFileId = _listFolderId;
            // Folders are reported with length 0, whatever size the event gives.
            dirListEventArgs.FileInfo.FileLength = isFolder ? 0 : e.Size;
            dirListEventArgs.FileInfo.ETag = e.ETag;

            if (_enableListDirectoryEvent)
            {
                // A false return from the host stops the component's listing early.
                if (!OnDirListHandler(dirListEventArgs))
                    client.Interrupt();
            }
            else
            {
                // Only these fields are copied, so RemoteFileInfo keeps its own
                // ServerParentFileId, Flags and Metadata.
                RemoteFileInfo.FileSpec = dirListEventArgs.FileInfo.FileSpec;
                RemoteFileInfo.FileAttributes = dirListEventArgs.FileInfo.FileAttributes;
                RemoteFileInfo.LastModifiedTime = dirListEventArgs.FileInfo.LastModifiedTime;
                RemoteFileInfo.CreationTime = dirListEventArgs.FileInfo.CreationTime;
                RemoteFileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastAccessTime;
                RemoteFileInfo.ServerFileId = dirListEventArgs.FileInfo.ServerFileId;
                RemoteFileInfo.FileLength = dirListEventArgs.FileInfo.FileLength;
                RemoteFileInfo.ETag = dirListEventArgs.FileInfo.ETag;
            }
        }

        public override bool OnDirectoryList()
        {
            bool ok = false;
            try
            {
                // The flag is set to true here because OnFileGetInfo leaves it false.
                _enableListDirectoryEvent = true;
                _listFolderId = RemoteFileInfo.ServerFileId;
                // The marker is cleared so the first call starts at the first page. Each
                // ListResources call leaves the marker for the next page, and the loop ends when
                // the marker comes back empty, so three pages take three calls. A failed page
                // returns false at once.
                client.ResourceMarker = string.Empty;
                do
                {
                    Log.Debug(string.Format("Listing directory '{0}' id='{1}' Marker='{2}'", RemoteFileInfo.FileSpec, _listFolderId, client.ResourceMarker));
                    ok = IssueCommand("DirectoryList", () =>
                    {
                        client.ListResources(_listFolderId);
                        return true;
                    });
                    if (!ok)
                        return false;
                } while (!string.IsNullOrEmpty(client.ResourceMarker));
            }
            catch (ZenleRixException e)
            {
                // After a component exception is logged, ok holds the result of the last page that
                // finished, or false if none did.
                Log.Error("Exception: DirectoryList Code:" + e.Code + " Message: " + e.Message + "Trace:" + e.ToString());
            }
            return ok;
        }

        public override bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            bool ok = IssueCommand("FileDownload", () =>
            {
                // The file stream is opened inside the command, so the using block closes it even
                // when the download throws.
                using (FileStream fs = OpenFileStream(LocalFile))
                {
                    client.SetDownloadStream(fs);
                    client.DownloadFile(RemoteFileInfo.ServerFileId);
                    return true;
                }
            });
            // The download stream is cleared after the command, so the client doesn't keep the
            // closed stream.
            client.SetDownloadStream(null);
            return ok;
        }

        /// <summary>
        /// A file with no server id yet is uploaded into its parent folder; one with an id gets a
        /// new version.
        /// </summary>
        public override bool OnFileUpload(string localFileSpec)
        {
            bool ok = false;
            try
            {
                // The id is captured before the command runs; an empty id means the file doesn't
                // exist on the server yet.
                string fileId = RemoteFileInfo.ServerFileId;
                // StartByte 0 and a null ResumeURL make each upload start from the first byte
                // instead of resuming an earlier one.
                client.StartByte = 0;
                client.ResumeURL = null;
                ok = IssueCommand("FileUpload", () =>
                {
                    using (FileStream fs = OpenFileStream(localFileSpec))
                    {
                        // LocalFile is cleared so the client takes its data from the upload
                        // stream.
                        client.LocalFile = null;
                        client.SetUploadStream(fs);
                        // A new file is created by name in ServerParentFileId, and the returned id
                        // is stored back so later operations can address the file by id.
                        if (string.IsNullOrEmpty(fileId))
                            RemoteFileInfo.ServerFileId = client.UploadFile(Utility.GetFileName(RemoteFileInfo.FileSpec), RemoteFileInfo.ServerParentFileId);
                        else
                        {
                            client.GetResourceInfo(fileId);
                            client.UpdateResource(fileId);
                        }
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

        public override bool OnFileGetInfo()
        {
            bool ok = false;
            try
            {
                // With the flag false, the resource-list event raised during the lookup overwrites
                // RemoteFileInfo instead of reaching the host. The flag stays false until the next
                // OnDirectoryList.
                _enableListDirectoryEvent = false;
                ok = IssueCommand("FileGetInfo", () =>
                {
                    client.GetResourceInfo(RemoteFileInfo.ServerFileId);
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileGetInfo Code:" + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        public override bool OnFileSetInfo()
        {
            // Box keeps its own times; nothing is sent.
            client.LocalFile = null;
            return true;
        }

        public override bool OnFileRename()
        {
            bool ok = false;
            try
            {
                ok = IssueCommand("FileRename", () =>
                {
                    // A single MoveResource call both moves the item into DestinationFolderId and
                    // gives it the destination's file name.
                    client.MoveResource(RemoteFileInfo.ServerFileId, DestinationFolderId, Utility.GetFileName(DestinationFileSpec));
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
                ok = IssueCommand("DirectoryCreate", () =>
                {
                    // The new folder's id is stored back so items created inside it can use it as
                    // their parent id.
                    RemoteFileInfo.ServerFileId = client.CreateFolder(Utility.GetFileName(RemoteFileInfo.FileSpec), RemoteFileInfo.ServerParentFileId);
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
            // Raw config strings go only to the Box client, not to the OAuth helper.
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
                    BoxAccount account = client.Account;
                    // An account without a limit (or over it) leaves the totals as they were.
                    long free = account.TotalSpace - account.UsedSpace;
                    // Example: TotalSpace 100 and UsedSpace 120 give free -20, so nothing is
                    // stored and false is returned; 100 and 40 store totals of 100 and 60.
                    if (account.TotalSpace <= 0 || free < 0)
                        return false;
                    TotalSpace = account.TotalSpace;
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
