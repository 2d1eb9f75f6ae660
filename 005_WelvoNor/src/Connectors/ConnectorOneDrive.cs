/*
 * Connects the application to OneDrive, OneDrive for Business and SharePoint Online through an
 * Oauth component and an Onedrive client, both built once in OnOneTimeInitialize. Authenticate
 * exchanges the stored refresh token for an access token, and clones copy that token instead of
 * requesting their own. Most operations first call SetupRemoteId, which parses the composite ids
 * in RemoteFileInfo into the shared oneDriveServerId and oneDriveServerParentId objects and points
 * client.RemoteId and client.Drive at the item, and then run the request inside IssueCommand.
 * Folder listings come back through the MyDirList resource event, which acts according to
 * _listMode. Change tracking follows delta links for each ChangeSource and saves the next token in
 * that source.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using nsoftware.ZenleRix;
using Newtonsoft.Json;
using System.Net;
using System.Web;
using System.Linq;
using System.Diagnostics;
using Newtonsoft.Json.Linq;

using ZalneTec;

namespace WelvoNor.Connectors
{
    public partial class ConnectorOneDrive : Connector
    {
        /// <summary>
        /// Exchanges siteParams.RefreshToken for an access token in Authenticate; it is created in
        /// OnOneTimeInitialize and is null until that runs.
        /// </summary>
        nsoftware.ZenleRix.Oauth oauth;
        /// <summary>
        /// Single client used by every operation. Its RemoteId, Drive, Resources and XPath cursor
        /// are mutable state that each operation sets up right before its request, so operations on
        /// one connector depend on running one at a time.
        /// </summary>
        nsoftware.ZenleRix.Onedrive client;

        /// <summary>
        /// Selects what MyDirList does with each listed resource: Directory forwards it to
        /// OnDirListHandler, FileInfo copies it into RemoteFileInfo, and Search only assigns a
        /// server id to a name that matches _searchForFile.
        /// </summary>
        private enum ListMode
        {
            Directory,
            FileInfo,
            Search
        }
        /// <summary>
        /// Owns the oauth and client components; created in OnOneTimeInitialize.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by OnDirectoryList and OnFileGetInfo before a request and read by MyDirList on every
        /// resource event; it keeps its last value between calls.
        /// </summary>
        private ListMode _listMode = ListMode.Directory;
        /// <summary>
        /// Name that MyDirList compares case-insensitively with each listed name in Search mode.
        /// </summary>
        private string _searchForFile = string.Empty;
        /// <summary>
        /// Scratch composite id for the current item. SetupRemoteId parses
        /// RemoteFileInfo.ServerFileId into it, BuildFileId overwrites its Drive and ServerFileId
        /// for each listed item, and upload, folder creation and rename write new ids back through
        /// it, so its contents only describe the item of the latest call.
        /// </summary>
        private OneDriveServerId oneDriveServerId = new OneDriveServerId(null, false);
        /// <summary>
        /// Composite id of the current item's parent, always parsed as a folder by SetupRemoteId;
        /// uploads of new files and folder creation use it as the target folder and take its drive
        /// and subsite.
        /// </summary>
        private OneDriveServerId oneDriveServerParentId = new OneDriveServerId(null, false);
        /// <summary>
        /// Error code from the latest CopyResourceCompleted event; OnFileRename reads it after
        /// polling and treats zero as success.
        /// </summary>
        private int _renameErrorCode = 0;

        /// <summary>
        /// Replaced as a whole by ListSubSites and ListSites; GetSubSitesAndList walks the list
        /// that ListSubSites has just filled.
        /// </summary>
        public List<SubSiteInfo> SubSites { get; set; }
        /// <summary>
        /// GetDefaultSite fills the three default site values from the sites/root response;
        /// ListDrives names drives with DefaultSiteName when no site is given.
        /// </summary>
        public string DefaultSiteName { get; set; }
        public string DefaultSiteId { get; set; }
        public string DefaultSiteUrl { get; set; }
        /// <summary>
        /// Value returned by oauth.GetAuthorization, which is also copied to client.Authorization
        /// and to the base Authorization.
        /// </summary>
        public string OauthAccessToken { get; set; }
        /// <summary>
        /// Item id of the personal drive's root, set by GetRootFolderId() and copied to clones.
        /// IsRootFolderId treats it, like the literal "root", as the root folder.
        /// </summary>
        public string RootFolderId { get; set; }
        /// <summary>
        /// Drive id of the personal root, read from parentReference/driveId together with
        /// RootFolderId.
        /// </summary>
        public string RootDriveId { get; set; }

        /// <summary>
        /// Authorization and token endpoints of the default sign-in flow, used when
        /// siteParams.GraphAuthV1 is false.
        /// </summary>
        const string ONEDRIVE_AUTHORIZATION_URL = "https://login.microsoftonline.com/common/oauth2/v2.0/authorize";
        const string ONEDRIVE_TOKEN_URL = "https://login.microsoftonline.com/common/oauth2/v2.0/token";
        /// <summary>
        /// V1 endpoints, used together with ONEDRIVE_CLIENT_ID_V1 when siteParams.GraphAuthV1 is
        /// true.
        /// </summary>
        const string ONEDRIVE_AUTHORIZATION_URL_V1 = "https://login.microsoftonline.com/common/oauth2/authorize";
        const string ONEDRIVE_TOKEN_URL_V1 = "https://login.microsoftonline.com/common/oauth2/token";

        /// <summary>
        /// Application id sent with the refresh token; Authenticate chooses this id or the V1 id so
        /// that it matches the chosen endpoints.
        /// </summary>
        const string ONEDRIVE_CLIENT_ID = "YOUR_ONEDRIVE_CLIENT_ID";
        const string ONEDRIVE_CLIENT_ID_V1 = "YOUR_ONEDRIVE_CLIENT_ID_V1";

        /// <summary>
        /// Only creates an empty FileChangeInfo, whose sources ListChanges reads later. No
        /// component exists yet, so no request can run before OnOneTimeInitialize.
        /// </summary>
        public ConnectorOneDrive(SiteParams siteParameters, UserParams userParameters, Logger logger, string id)
            : base(siteParameters, userParameters, logger, id)
        {
            ChangeInfo = new FileChangeInfo();
        }

        /// <summary>
        /// Creates both components once per connector and routes client events to handlers here:
        /// resource-list events to MyDirList, progress to OnTransferHandler and copy completion to
        /// CopyResourceCompleted. The connector reports change lists as supported and transfer
        /// callbacks as not supported.
        /// </summary>
        public override bool OnOneTimeInitialize()
        {
            base.OnOneTimeInitialize();
            SupportsTransferCallback = false;
            SupportsChangeList = true;

            components = new System.ComponentModel.Container();

            oauth = new Oauth(components);
            oauth.RuntimeLicense = BribeNexRuntimeLicense;
            oauth.ClientProfile = OauthClientProfiles.cfDevice;
            oauth.Config(GetBribenexLoggingLevel());
            oauth.OnLog += new nsoftware.ZenleRix.Oauth.OnLogHandler(OnOauthLogHandler);
            // Both components get the same proxy, so token refreshes and API calls go out by the
            // same route.
            if (ProxyServerCloud != null)
                oauth.Firewall = ProxyServerCloud;

            client = new Onedrive(components);
            client.RuntimeLicense = BribeNexRuntimeLicense;
            // Only the main connection logs the build info; its clones skip it.
            if (IsMainConnection)
            {
                string buildInfo = client.Config("BuildInfo");
                Log.Info("bribeNex: " + buildInfo);
            }
            client.Config(GetBribenexLoggingLevel());
            client.Overwrite = true;
            client.OnLog += new nsoftware.ZenleRix.Onedrive.OnLogHandler(OnBribeNexLogHandler);
            client.OnTransfer += new nsoftware.ZenleRix.Onedrive.OnTransferHandler(Client_OnTransfer);
            client.OnProgress += new nsoftware.ZenleRix.Onedrive.OnProgressHandler(this.OnTransferHandler);
            client.OnResourceList += new Onedrive.OnResourceListHandler(MyDirList);
            client.CopyResourceCompleted += new nsoftware.ZenleRix.Onedrive.OnCopyResourceCompletedHandler(CopyResourceCompleted);
            if (ProxyServerCloud != null)
                client.Firewall = ProxyServerCloud;
            // Set user agent using ISV guidance: https://docs.microsoft.com/en-us/graph/best-practices-concept
            string machine = Environment.MachineName;
            // The agent string combines the machine name, the change token from Utility and the
            // application version. It is set on both components, so token requests and API calls
            // send the same agent.
            string changeToken = Utility.GetChangeToken();
            string agent = "UserAgent=ISV|" + machine + "-BRADETO|WebDrive-" + changeToken + "/" + Utility.GetAppVersion();
            client.Config(agent);
            oauth.Config(agent);
            client.Config("TransferredRequest=on");
            return true;
        }

        /// <summary>
        /// Only re-authenticates. Unlike Connect, it does not look up the default site or the root
        /// folder id again.
        /// </summary>
        public override bool OnConnect(bool initialConnect)
        {
            return Authenticate();
        }

        /// <summary>
        /// Setup for the main connection: authenticate, then fetch the default site for SharePoint
        /// Online, then look up the root folder id. The results of GetDefaultSite and
        /// GetRootFolderId are not used, so ConnectionValid depends only on authentication.
        /// </summary>
        public override bool Connect()
        {
            ConnectionValid = Authenticate();
            if (ConnectionValid && siteParams.IsConnectorSharePointOnline)
            {
                GetDefaultSite();
                ConnectionValid = true;
            }
            GetRootFolderId();
            return ConnectionValid;
        }

        /// <summary>
        /// The connections methods must be called serially since the access token is acquired on
        /// the main connection with a network call.
        /// </summary>
        public override void OnCloneConnector(Connector cloneObject)
        {
            // The cast comes first, so a clone source of another connector type throws before
            // anything is copied.
            ConnectorOneDrive clone = (ConnectorOneDrive)cloneObject;
            base.OnCloneConnector(cloneObject);
            // Reuses the main connection's token instead of calling Authenticate, so a clone makes
            // no token request. ConnectionValid is set to true without any server check, and
            // DefaultSiteUrl and RootDriveId are not copied.
            Authorization = clone.Authorization;
            client.Authorization = clone.Authorization;
            DefaultSiteId = clone.DefaultSiteId;
            DefaultSiteName = clone.DefaultSiteName;
            RootFolderId = clone.RootFolderId;
            ConnectionValid = true;
        }
        /// <summary>
        /// Receives transfer events and ignores them; callers see progress through
        /// OnTransferHandler.
        /// </summary>
        private void Client_OnTransfer(object sender, OnedriveTransferEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Returns false instead of throwing when the token exchange raises the Oauth exception.
        /// The message is cut to 256 characters for both the log and SetError, and SubErrorCode
        /// marks the failure as an authentication failure. Other exception types are not caught
        /// here.
        /// </summary>
        private bool Authenticate()
        {
            bool ok = false;
            try
            {
                // Client id and endpoint URLs change together, so the V1 client id is only ever
                // sent to the V1 endpoints.
                if (siteParams.GraphAuthV1)
                {
                    oauth.ClientId = ONEDRIVE_CLIENT_ID_V1;
                    oauth.ServerAuthURL = ONEDRIVE_AUTHORIZATION_URL_V1;
                    oauth.ServerTokenURL = ONEDRIVE_TOKEN_URL_V1;
                }
                else
                {
                    oauth.ClientId = ONEDRIVE_CLIENT_ID;
                    oauth.ServerAuthURL = ONEDRIVE_AUTHORIZATION_URL;
                    oauth.ServerTokenURL = ONEDRIVE_TOKEN_URL;
                }
                // Each call exchanges the stored refresh token again. The new access token goes to
                // the client, to the base Authorization that clones copy, and to OauthAccessToken.
                oauth.RefreshToken = siteParams.RefreshToken;
                OauthAccessToken = oauth.GetAuthorization();
                client.Authorization = OauthAccessToken;
                Authorization = OauthAccessToken;
                Log.Info("Authenticated to OneDrive on connection: " + ConnectionId);
                ok = true;
            }
            catch (ZenleRixOauthException e)
            {
                string msg = Utility.LimitStringToLength(e.Message, 256);
                Log.Error(string.Format("OAuth exception code {0} Message: {1}", e.Code, msg), e);
                SetError(string.Format("Authorization failed Code: {0} Message: '{1}'", e.Code, msg), e);
                SubErrorCode = (uint)WDErrorCode.AuthenticationFailed;
            }
            return ok;
        }

        /// <summary>
        /// After the base handling, writes the raw request and response to the debug log. The
        /// request goes through RedactAuthorization first so the access token never reaches the
        /// log.
        /// </summary>
        public override void OnCommandError()
        {
            base.OnCommandError();
            string request = RedactAuthorization(client.Config("RawRequest"));
            Log.Debug("    request:" + request);
            string response = client.Config("RawResponse");
            Log.Debug("    response:" + response);
        }

        /// <summary>
        /// Keeps each Authorization header name and the spaces or tabs after it and replaces the
        /// rest of that line with ***. (?im) makes ^ match at the start of every line and makes the
        /// header name case-insensitive. Example: "Authorization: Bearer abc" becomes
        /// "Authorization: ***". Null or empty input is returned unchanged.
        /// </summary>
        private static string RedactAuthorization(string request)
        {
            if (string.IsNullOrEmpty(request))
                return request;
            return System.Text.RegularExpressions.Regex.Replace(request, @"(?im)^(Authorization:[ \t]*)[^\r\n]*", "$1***");
        }

        /// <summary>
        /// Passes client log events to LogBribeNex with their level and type.
        /// </summary>
        public void OnBribeNexLogHandler(object sender, nsoftware.ZenleRix.OnedriveLogEventArgs e)
        {
            LogBribeNex(e.LogLevel, e.LogType, e.Message);
        }

        /// <summary>
        /// Oauth log lines go to the debug log, indented like the request and response dumps.
        /// </summary>
        void OnOauthLogHandler(object sender, nsoftware.ZenleRix.OauthLogEventArgs e)
        {
            Log.Debug("    " + e.Message);
        }

        /// <summary>
        /// Copies the client's progress figures into the shared transferEventArgs object, which is
        /// reused for every event, and passes it to the base handler.
        /// </summary>
        public void OnTransferHandler(object sender, OnedriveProgressEventArgs e)
        {
            transferEventArgs.PercentDone = e.PercentDone;
            transferEventArgs.BytesTransferred = e.BytesTransferred;
            transferEventArgs.TotalBytes = e.TotalBytes;
            base.OnTransferHandler(transferEventArgs);
        }

        /// <summary>
        /// SharePoint Online returns true at once and leaves RootFolderId as it is. Otherwise the
        /// method GETs /me/drive/root and reads id and parentReference/driveId from the response. A
        /// failed request returns false before any parsing, and a parse error is logged and also
        /// returns false.
        /// </summary>
        private bool GetRootFolderId()
        {
            bool ok = false;
            if (siteParams.IsConnectorSharePointOnline)
                return true;

            Log.Info("Querying root folder id");
            ok = IssueCommand("GetRootFolderId", () =>
             {
                 client.SendCustomRequest("GET", "/me/drive/root", string.Empty);
                 return true;
             });
            if (!ok)
                return false;

            try
            {
                // The client exposes the last JSON response through an XPath cursor: setting XPath
                // moves the cursor and XText reads the text of that node. Absolute paths starting
                // at /json do not depend on where an earlier call left the cursor.
                client.Config("XPath=/json/id");
                RootFolderId = client.Config("XText");
                Log.Info("Root folder id='" + RootFolderId + "'");

                client.Config("XPath=/json/parentReference/driveId");
                RootDriveId = client.Config("XText");
                Log.Info("Root drive id='" + RootDriveId + "'");
                ok = true;
            }
            catch (Exception e)
            {
                Log.Info("Error parsing response to root folder id (" + e.Message + ")");
            }
            return ok;
        }

        /// <summary>
        /// Called for each resource event while the client lists resources. It fills the shared
        /// dirListEventArgs.FileInfo and then acts according to _listMode: Directory forwards the
        /// entry to OnDirListHandler, FileInfo copies it into RemoteFileInfo, and Search does
        /// nothing more.
        /// </summary>
        public void MyDirList(object sender, OnedriveResourceListEventArgs e)
        {
            System.IO.FileAttributes attributes = System.IO.FileAttributes.None;
            // ResourceType 1 is treated as a folder; any other value is treated as a file.
            bool resourceTypeIsFolder = e.ResourceType == 1;
            if (resourceTypeIsFolder)
                attributes |= System.IO.FileAttributes.Directory;
            // The same FileInfo object is reused for every event, so it is reset before the new
            // item's values are written.
            dirListEventArgs.FileInfo.Initialize();
            dirListEventArgs.FileInfo.FileSpec = e.Name;
            dirListEventArgs.FileInfo.FileAttributes = attributes;
            dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(e.ModifiedTime);
            dirListEventArgs.FileInfo.CreationTime = Utility.ParseTimeISO8601(e.CreatedTime);
            // Access time is set to the current time for every listed item.
            dirListEventArgs.FileInfo.LastAccessTime = Utility.GetCurrentTime();
            // In Search mode only a case-insensitive name match gets a ServerFileId here; every
            // other item gets none from this method.
            if (_listMode == ListMode.Search)
            {
                if (String.Compare(e.Name, _searchForFile, true) == 0)
                {
                    // Get details on a file to pass back resource id
                    Log.Info("Search found file '" + e.Name + "'");
                    dirListEventArgs.FileInfo.ServerFileId = BuildFileId(e.Id);
                }
            }
            else
                dirListEventArgs.FileInfo.ServerFileId = BuildFileId(e.Id);
            // The code treats the last entry in client.Resources as the item of this event. That
            // entry supplies the parent id and, for personal OneDrive, the client-side modified
            // time, which replaces the server time. This step is skipped in Search mode.
            if (client.Resources.Count > 0 && _listMode != ListMode.Search)
            {
                OneDriveResource lastResource = client.Resources[client.Resources.Count - 1];
                try
                {
                    int index = client.Resources.Count - 1;
                    // ResourceClientModifiedTime[n] takes the index of the entry. A failed lookup
                    // is only logged, and the server modified time stays.
                    string clientModified = client.Config(string.Format("ResourceClientModifiedTime[{0}]", index));
                    if (siteParams.IsConnectorOneDrive && !string.IsNullOrEmpty(clientModified))
                        dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(clientModified);
                }
                catch (Exception ex)
                {
                    Log.Info("exception querying clientmodified " + ex.Message);
                }
                dirListEventArgs.FileInfo.ServerParentFileId = BuildFileId(lastResource.ParentId);
            }
            if (resourceTypeIsFolder)
            {
                // folder size is sum of content size but this is very expensive operation. Set length to 0
                dirListEventArgs.FileInfo.FileLength = 0;
            }
            else
            {
                dirListEventArgs.FileInfo.FileLength = e.Size;
            }
            // In Directory mode, a false return from OnDirListHandler stops the listing by
            // interrupting the client's current request.
            if (_listMode == ListMode.Directory)
            {
                if (!OnDirListHandler(dirListEventArgs))
                    client.Interrupt();
            }
            else if (_listMode == ListMode.FileInfo)
            {
                // File Info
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
        /// GETs sites/root and stores its display name, id and web URL. DefaultSiteName is set to
        /// "My Site" first, so ListDrives still has a name if the request fails before the name is
        /// read.
        /// </summary>
        public bool GetDefaultSite()
        {
            bool ok = false;
            try
            {
                DefaultSiteName = "My Site";

                ok = IssueCommand("GetDefaultSite", () =>
                {
                    client.SendCustomRequest("GET", "sites/root", string.Empty);
                    client.Config("XPath=/json/displayName");
                    DefaultSiteName = client.Config("XText");
                    client.Config("XPath=/json/id");
                    DefaultSiteId = client.Config("XText");
                    client.Config("XPath=/json/webUrl");
                    DefaultSiteUrl = client.Config("XText");
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileDelete Code: " + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        /// <summary>
        /// Builds a composite id from the client's current Drive and the given item id by reusing
        /// oneDriveServerId. SubSiteId and SubSiteName already in that object are not cleared here
        /// and go into the result.
        /// </summary>
        private string BuildFileId(string id)
        {
            oneDriveServerId.Drive = client.Drive;
            oneDriveServerId.ServerFileId = id;
            return oneDriveServerId.BuildId();
        }

        /// <summary>
        /// Serial call, any related server file id used after this method is completed
        /// </summary>
        private void SetupRemoteId(bool forFolder = false)
        {
            try
            {
                // When a root folder override is configured and the current item is the root, the
                // configured server id replaces the item's own id.
                string remoteParam = RemoteFileInfo.ServerFileId;
                if (siteParams.RootFolderEnable && !string.IsNullOrEmpty(siteParams.RootFolderServerId)
                    && IsRootFolder())
                    remoteParam = siteParams.RootFolderServerId;

                // The item is parsed as a folder only when the caller asks for it; the parent is
                // always parsed as a folder.
                oneDriveServerId.ParseId(remoteParam, forFolder);
                oneDriveServerParentId.ParseId(RemoteFileInfo.ServerParentFileId, true);
                // RemotePath is cleared so the client addresses the item by RemoteId only.
                client.RemotePath = string.Empty;

                // Personal OneDrive keeps client.Drive unchanged, and an empty folder id becomes
                // "root" so the top level can be listed.
                if (siteParams.IsConnectorOneDrive)
                {
                    if (string.IsNullOrEmpty(oneDriveServerId.ServerFileId) & forFolder)
                        oneDriveServerId.ServerFileId = "root";
                }
                else
                {
                    // Other connector kinds start with no drive. Business and SharePoint Online
                    // take the drive from the id. An id with no item part clears RemoteId, takes
                    // the parent's drive and returns before RemoteId is set below.
                    client.Drive = string.Empty;
                    if (siteParams.IsConnectorSharePointOnline || siteParams.IsConnectorOneDriveBusiness)
                    {
                        if (!string.IsNullOrEmpty(oneDriveServerId.Drive))
                        {
                            client.Drive = oneDriveServerId.Drive;
                        }
                        if (string.IsNullOrEmpty(oneDriveServerId.ServerFileId))
                        {
                            client.RemoteId = string.Empty;
                            client.Drive = oneDriveServerParentId.Drive;
                            return;
                        }
                    }
                }
                client.RemoteId = oneDriveServerId.ServerFileId;
            }
            finally
            {
                // The finally block logs the resulting RemoteId and Drive even when parsing
                // throws.
                Log.Info(string.Format("SetupRemoteId => RemoteId='{0}' Drive='{1}'", client.RemoteId, client.Drive));
            }
        }

        /// <summary>
        /// GETs /me/drive/sharedWithMe and walks the value array by 1-based index, sending each
        /// item to OnDirListHandler. Each item's composite id carries the drive from
        /// remoteItem/parentReference/driveId, so later operations address the owner's drive. A
        /// parse error ends the loop, is logged and returns false, and items already sent stay
        /// delivered.
        /// </summary>
        private bool GenerateSharedWithMeListing()
        {
            bool ok = false;
            ok = IssueCommand("GenerateSharedWithMeListing", () =>
            {
                client.SendCustomRequest("GET", "/me/drive/sharedWithMe", string.Empty);
                return true;
            });
            if (!ok)
                return false;

            try
            {
                OneDriveServerId sid = new OneDriveServerId(null, false);
                dirListEventArgs.FileInfo.Initialize();
                client.Config("XPath=/json/value");
                int count = int.Parse(client.Config("XChildCount"));
                for (int i = 1; i <= count; i++)
                {
                    // [i]/name goes two levels down from the value array, so ../.. climbs back to
                    // it before the next field is read. Each climb has to match the depth of its
                    // step, or every later read lands on the wrong node; for example
                    // [i]/fileSystemInfo/lastModifiedDateTime needs ../../..
                    client.Config("XPath=[" + i.ToString() + "]/name");
                    dirListEventArgs.FileInfo.FileSpec = client.Config("XText");
                    client.Config("XPath=../..");
                    System.IO.FileAttributes attributes = System.IO.FileAttributes.None;
                    string token;
                    // Only folders have folder/childCount. For a file the step throws and the
                    // exception is swallowed, so the attributes stay empty and the item is listed
                    // as a file.
                    try
                    {
                        client.Config("XPath=[" + i.ToString() + "]/folder/childCount");
                        string childCount = client.Config("XText");
                        if (!string.IsNullOrEmpty(childCount)) attributes |= System.IO.FileAttributes.Directory;
                        client.Config("XPath=../../..");
                    }
                    catch (Exception)
                    {
                    }
                    dirListEventArgs.FileInfo.FileAttributes = attributes;
                    client.Config("XPath=[" + i.ToString() + "]/size");
                    // The size has to parse as an Int64. A missing or non-numeric size throws and
                    // ends the listing through the outer catch.
                    dirListEventArgs.FileInfo.FileLength = Int64.Parse(client.Config("XText"));
                    client.Config("XPath=../..");
                    client.Config(string.Format("XPath=[{0}]/id", i));
                    sid.ServerFileId = client.Config("XText");
                    client.Config("XPath=../..");
                    client.Config("XPath=[" + i.ToString() + "]/fileSystemInfo/lastModifiedDateTime");
                    token = client.Config("XText");
                    client.Config("XPath=../../..");
                    dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(token);
                    client.Config("XPath=[" + i.ToString() + "]/fileSystemInfo/createdDateTime");
                    token = client.Config("XText");
                    client.Config("XPath=../../..");
                    dirListEventArgs.FileInfo.CreationTime = Utility.ParseTimeISO8601(token);
                    client.Config(string.Format("XPath=[{0}]/remoteItem/parentReference/driveId", i));
                    sid.Drive = client.Config("XText");
                    client.Config("XPath=../../../..");
                    // Access time is copied from the modified time.
                    dirListEventArgs.FileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastModifiedTime;
                    dirListEventArgs.FileInfo.ServerFileId = sid.BuildId();
                    OnDirListHandler(dirListEventArgs);
                }
                ok = true;
            }
            catch (Exception e)
            {
                Log.Info("Error parsing response to Shared with me listing (" + e.Message + ")");
            }
            return ok;
        }

        /// <summary>
        /// Chooses one of three listings: the shared-with-me view, the drives of the SharePoint
        /// Online root, or a paged ListResources of a folder whose items reach the caller through
        /// MyDirList. AddSharedWithMe runs after either of the last two. ok is set to true once the
        /// listing finishes, whatever IssueCommand returned, and only a caught client exception
        /// gives false.
        /// </summary>
        public override bool OnDirectoryList()
        {
            bool ok = false;
            try
            {
                _listMode = ListMode.Directory;
                if (RemoteFileInfo.IsSharedWithMe)
                {
                    return GenerateSharedWithMeListing();
                }
                bool listSites = false;
                // At the SharePoint Online root, sites and drives are listed unless a root folder
                // override is configured. With an override, its id replaces the current id and
                // that folder is listed normally.
                if (siteParams.IsConnectorSharePointOnline && IsRootFolder())
                {
                    if (!siteParams.RootFolderEnable || string.IsNullOrEmpty(siteParams.RootFolderServerId))
                        listSites = true;
                    else
                        RemoteFileInfo.ServerFileId = siteParams.RootFolderServerId;
                }
                if (listSites)
                {
                    // FileInfo mode keeps MyDirList from sending anything to the directory handler
                    // while sites are listed; ListDrives sends drive entries itself.
                    _listMode = ListMode.FileInfo;
                    // An empty but non-null SiteList means the default site and its subsites. A
                    // null SiteList lists nothing in this branch.
                    if (siteParams.SiteList != null && siteParams.SiteList.Count == 0)
                    {
                        ListDrives(null);
                        GetSubSitesAndList(null);
                    }
                    else
                    {
                        // we have shared point drive ids to list and possibly subsites,
                        if (siteParams.SiteList != null)
                        {
                            foreach (SubSiteInfo info in siteParams.SiteList)
                            {
                                Log.Info("Including site '" + info.SiteName + "' and all of it's drives in root listing");
                                ListDrives(info);
                                GetSubSitesAndList(info);
                            }
                        }
                    }
                }
                else
                {
                    SetupRemoteId(true);
                    // An empty marker starts at the first page. The loop repeats while the client
                    // reports a marker for the next page and the last request succeeded.
                    client.ResourceMarker = string.Empty;

                    do
                    {
                        Log.Debug(string.Format("Listing directory '{0}' id='{1}' Marker='{2}'"
                                , RemoteFileInfo.FileSpec, client.RemoteId, client.ResourceMarker));
                        ok = IssueCommand("DirectoryList", () =>
                        {
                            client.ListResources();
                            return true;
                        });
                    } while (ok && !string.IsNullOrEmpty(client.ResourceMarker));
                }

                AddSharedWithMe();

                ok = true;
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: DirectoryList Code:" + e.Code + " Message: " + e.Message + "Trace:" + e.ToString());
            }
            return ok;
        }

        /// <summary>
        /// Runs only when IncludeSubSites is set. It lists the subsites of the given site, or of
        /// root when site is null, and then the drives of each subsite, named under the parent
        /// site's name when there is one.
        /// </summary>
        public void GetSubSitesAndList(SubSiteInfo site)
        {
            if (!siteParams.IncludeSubSites)
                return;

            if (!ListSubSites(site))
                return;
            foreach (SubSiteInfo subsite in SubSites)
            {
                ListDrives(subsite, site?.SiteName);
            }
        }

        /// <summary>
        /// GETs sites/{id}/sites, where id is "root" or is derived from site.Id by
        /// ConnectorUtils.GetOneDriveSiteId, and replaces SubSites with the display name and id of
        /// each entry. SubSites is replaced inside the request step, so after a failure it can hold
        /// the previous list or only part of the new one.
        /// </summary>
        public bool ListSubSites(SubSiteInfo site)
        {
            bool ok = false;
            string siteId = "root";
            string siteName = "root";
            if (site != null)
            {
                siteId = ConnectorUtils.GetOneDriveSiteId(site.Id);
                siteName = site.SiteName;
            }
            Log.Info("Listing subsites for " + siteName);

            ok = IssueCommand("ListSubSites", () =>
            {
                client.SendCustomRequest("GET", "sites/" + siteId + "/sites", "");
                client.Config("XPath=/json/value");
                SubSites = new List<SubSiteInfo>();
                int count = int.Parse(client.Config("XChildCount"));
                for (int i = 1; i <= count; i++)
                {
                    SubSiteInfo sitePair = new SubSiteInfo();
                    client.Config("XPath=[" + i.ToString() + "]/displayName");
                    sitePair.SiteName = client.Config("XText");
                    client.Config("XPath=../..");
                    client.Config("XPath=[" + i.ToString() + "]/id");
                    sitePair.Id = client.Config("XText");
                    client.Config("XPath=../..");
                    SubSites.Add(sitePair);
                }
                Log.Info(string.Format(" found {0} subsites ", SubSites.Count));
                return true;
            });
            return ok;
        }

        /// <summary>
        /// GETs the root item of the given drive and returns its id and last modified time. Lambdas
        /// cannot capture out parameters, so the values go through locals and are copied out
        /// afterwards; on failure both outs are empty strings.
        /// </summary>
        public bool GetRootFolderId(string driveId, out string folderId, out string lastModifiedTime)
        {
            string id = string.Empty;
            string modifiedTime = string.Empty;
            bool ok = IssueCommand("GetRootFolderId", () =>
            {
                client.SendCustomRequest("GET", string.Format("drives/{0}/root", driveId), "");
                client.Config("XPath=/json/id");
                id = client.Config("XText");
                client.Config("XPath=/json/lastModifiedDateTime");
                modifiedTime = client.Config("XText");
                return true;
            });
            folderId = id;
            lastModifiedTime = modifiedTime;
            return ok;
        }

        /// <summary>
        /// Lists the drives of a site, or of the default site when site is null, and sends each one
        /// as a folder named "site - drive" or "parent - site - drive". Each entry's composite id
        /// holds the drive id, the drive's root item id and, for a given site, its name and id.
        /// Each drive costs one extra request for its root item. Pages continue while DriveMarker
        /// is set, and SiteId is cleared at the end so later client calls are not limited to this
        /// site.
        /// </summary>
        public bool ListDrives(SubSiteInfo site, string parentSite = null)
        { 
            bool ok = false;
            string siteName = (site != null) ? site.SiteName : DefaultSiteName;
            Log.Info("Listing drives for site '" + siteName + "'");

            // SiteId limits the drive listing to the given site; an empty value means the default
            // site.
            client.Config(string.Format("SiteId={0}", (site != null) ? ConnectorUtils.GetOneDriveSiteId(site.Id) : string.Empty));

            client.DriveMarker = string.Empty;
            do
            {
                ok = IssueCommand("ListDrives", () =>
                {
                    OneDriveServerId serverId = new OneDriveServerId(null, false);
                    client.Config("ListDrivesScope=2");
                    client.ListDrives();
                    foreach (OneDriveDrive drive in client.Drives)
                    {
                        Log.Verbose(" found drive " + drive.Name);
                        string displayName;
                        if (parentSite != null)
                            displayName = parentSite + " - " + siteName + " - " + drive.Name;
                        else
                            displayName = siteName + " - " + drive.Name;
                        if (site != null)
                        {
                            serverId.SubSiteName = siteName;
                            serverId.SubSiteId = site.Id;
                        }
                        serverId.Drive = drive.Id;

                        System.IO.FileAttributes attributes = System.IO.FileAttributes.Directory;
                        string rootFolderId;
                        string lastModifiedTime;
                        if (GetRootFolderId(drive.Id, out rootFolderId, out lastModifiedTime))
                        {
                            serverId.ServerFileId = rootFolderId;
                        }
                        else
                        {
                            Log.Info(string.Format("Unable to retrieve root folder id for {0}", displayName));
                        }
                        dirListEventArgs.FileInfo.Initialize();
                        dirListEventArgs.FileInfo.FileSpec = displayName;
                        dirListEventArgs.FileInfo.FileAttributes = attributes;
                        dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(lastModifiedTime);
                        dirListEventArgs.FileInfo.CreationTime = Utility.GetCurrentTime();
                        dirListEventArgs.FileInfo.LastAccessTime = Utility.GetCurrentTime();
                        dirListEventArgs.FileInfo.ServerFileId = serverId.BuildId();
                        // A false return from the handler only stops the current page. The lambda
                        // still returns true, so the outer loop fetches the next page if
                        // DriveMarker is set.
                        if (!OnDirListHandler(dirListEventArgs))
                        {
                            break;
                        }
                    }
                    return true;
                });
            } while (ok && !string.IsNullOrEmpty(client.DriveMarker));

            client.Config("SiteId=");

            return ok;
        }

        /// <summary>
        /// Detaches any download or upload stream still set on the client, so a new request does
        /// not use a stream that an earlier using block has disposed.
        /// </summary>
        public override bool OnBeforeIssueCommand()
        {
            client.SetDownloadStream(null);
            client.SetUploadStream(null);
            return true;
        }

        /// <summary>
        /// Points the client at the item with SetupRemoteId and streams its content into LocalFile.
        /// The using block disposes the file stream, and the client's reference to it is cleared
        /// after the command.
        /// </summary>
        public override bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            bool ok = false;
            SetupRemoteId();
            ok = IssueCommand("FileDownload", () =>
            {
                using (FileStream fs = OpenFileStream(LocalFile))
                {
                    client.SetDownloadStream(fs);
                    client.DownloadFile();
                    return true;
                }
            });
            client.SetDownloadStream((Stream)null);
            return ok;
        }

        /// <summary>
        /// When RemoteFileInfo has no server id but the checkout record does, adopts that id and
        /// runs SetupRemoteId again so client.RemoteId and oneDriveServerId point at it. Otherwise
        /// does nothing.
        /// </summary>
        void EnsureFileIdIsSet()
        {
            if (string.IsNullOrEmpty(RemoteFileInfo.ServerFileId)) {
                if (!string.IsNullOrEmpty(CheckoutInfo.ServerFileId)) {
                    Log.Info("Server file id was empty, however we found the id in checkout info");
                    // we want to make sure the specific lock is updated to allow upload to work (sharepoint)
                    RemoteFileInfo.ServerFileId = CheckoutInfo.ServerFileId;
                    SetupRemoteId();
                }
            }
        }

        /// <summary>
        /// Uploads localFileSpec in a resumable session. An item with no id is created by name in
        /// the parent folder, and its new composite id, built with the parent's drive and subsite,
        /// is written back to RemoteFileInfo. An item with an id has its content updated. If the
        /// upload fails while a session is open, the session is aborted and the resume state is
        /// reset.
        /// </summary>
        public override bool OnFileUpload(string localFileSpec)
        {
            bool ok = false;
            try
            {
                // Resources is cleared so that the single entry added below is the only one.
                client.Resources.Clear();
                SetupRemoteId();
                Log.Info("Uploading file " + RemoteFileInfo.FileSpec + " Lock: " + CheckoutInfo.Token + " id: " + CheckoutInfo.ServerFileId);

                // Runs after SetupRemoteId so that an id from the checkout record can fill a
                // missing file id before resource.Id is read from oneDriveServerId.
                EnsureFileIdIsSet();
                OneDriveResource resource = new OneDriveResource();
                resource.Id = oneDriveServerId.ServerFileId;
                resource.ParentId = oneDriveServerParentId.ServerFileId;
                resource.Name = Utility.GetFileName(RemoteFileInfo.FileSpec);
                client.Resources.Add(resource);
                Log.Info(string.Format("For upload Id='{0}' ParentId='{1}' Name='{2}'", resource.Id, resource.ParentId, resource.Name));
                // Set created and modified dates
                client.Config(string.Format("ClientModifiedTime={0}", Utility.FormatDateTimeISO8601(RemoteFileInfo.LastModifiedTime)));
                client.Config(string.Format("ClientCreatedTime={0}", Utility.FormatDateTimeISO8601(RemoteFileInfo.CreationTime)));
                Log.Info(string.Format("Uploading file '{0}' id={1} Modified={2} Created={3}"
                    , resource.Name, resource.Id, RemoteFileInfo.LastModifiedTimeLocal, RemoteFileInfo.CreationTimeLocal));

                // Every upload starts a new session at byte 0 with no resume URL.
                client.StartByte = 0;
                client.ResumeURL = null;
                client.UseResumableUpload = true;
                ok = IssueCommand("FileUpload", () =>
                {
                    using (FileStream fs = OpenFileStream(localFileSpec))
                    {
                        client.ResourceData = string.Empty;
                        client.SetUploadStream(fs);
                        try
                        {
                            if (string.IsNullOrEmpty(resource.Id))
                            {
                                // For a new file the client addresses the parent folder, and
                                // UploadFile returns the id of the created item.
                                client.RemoteId = resource.ParentId;
                                oneDriveServerId.ServerFileId = client.UploadFile(resource.Name);
                                oneDriveServerId.Drive = oneDriveServerParentId.Drive;
                                oneDriveServerId.SubSiteId = oneDriveServerParentId.SubSiteId;
                                oneDriveServerId.SubSiteName = oneDriveServerParentId.SubSiteName;
                                RemoteFileInfo.ServerFileId = oneDriveServerId.BuildId();
                            }
                            else
                            {
                                client.UpdateResource();
                            }
                        }
                        catch (ZenleRixOnedriveException e)
                        {
                            Log.Info(string.Format("Upload failed for '{0}' ResumeURL='{1}' StartByte={2}", RemoteFileInfo.FileSpec, client.ResumeURL, client.StartByte));
                            throw e;
                        }
                        return true;
                    }
                });
                Log.Info(string.Format("After upload ResumeURL={0} StartByte={1}", client.ResumeURL, client.StartByte));
                // if the upload failed, we have resumableurl. abort upload session
                if (!ok && !string.IsNullOrEmpty(client.ResumeURL))
                {
                    IssueCommand("AbortUpload", () =>
                    {
                        Log.Info("Aborting upload session '" + client.ResumeURL + "' for '" + RemoteFileInfo.FileSpec + "'");
                        client.AbortUpload();
                        return true;
                    });
                    // Clearing ResumeURL and StartByte drops the aborted session, so the next
                    // upload cannot resume it.
                    client.StartByte = 0;
                    client.ResumeURL = null;
                    client.UseResumableUpload = false;
                }
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileUpload Code: " + e.Code + " Message: " + e.Message);
            }
            finally
            {
                // The upload stream is detached even when an exception leaves the try block.
                client.SetUploadStream(null);
            }
            return ok;
        }

        private bool GetCurrentChangeToken(ref ChangeSource changeSource)
        {
            ChangeSource source = changeSource;
            bool ret = IssueCommand("GetCurrentChangeToken", () =>
            {
                string command = "/me/drive/root/delta?token=latest";
                if (source.Type == ChangeSourceType.ctSharedWithMe || source.Type == ChangeSourceType.ctSharePointOnline)
                    command = "/drives/" + source.DriveId + "/root/delta?token=latest";
                client.SendCustomRequest("GET", command, string.Empty);
                // parse response token from deltalink
                client.Config("XPath=/json/@odata.deltaLink");
                string token = client.Config("XText");
                // trim up to token=
                source.ChangeToken = TokenAfter(token, token.IndexOf("token="));
                return true;
            });
            return ret;
        }

        /// <summary>
        /// Reads the named link property from the current response. If it contains "token=", the
        /// token after it goes into the ref and the method returns true. A missing property or a
        /// link without the marker returns false and leaves the ref unchanged.
        /// </summary>
        private bool GetLinkToken(string link, ref string token)
        {
            bool ok = false;
            try
            {
                client.Config("XPath=/json/"+link);
                string nextLink = client.Config("XText");
                int tokenMarker = nextLink.IndexOf("token=");
                if (tokenMarker != -1)
                {
                    token = TokenAfter(nextLink, tokenMarker);
                    ok = true;
                }
            }
            catch (Exception)
            {
            }
            return ok;
        }

        /// <summary>
        /// The token of a link, from the "token=" found at tokenMarker (6 is its length). Single
        /// quotes and a closing parenthesis around it are stripped, because the link may carry it
        /// as (token='...').
        /// </summary>
        private static string TokenAfter(string link, int tokenMarker)
        {
            // Example: from "…delta(token='abc')" the text after "token=" is "'abc')"; trimming
            // gives "abc')", then "abc'", then "abc". A plain "…delta?token=abc" gives "abc"
            // directly.
            return link.Substring(tokenMarker + 6).TrimStart('\'').TrimEnd(')').TrimEnd('\'');
        }

        /// <summary>
        /// Reads one field of the 1-based array entry index and moves the cursor back to the array,
        /// returning an empty string when the path is missing. The climb is one ".." for the
        /// bracket step plus one per "/" in settingPath. For example, "/parentReference/id" has two
        /// slashes, which gives "XPath=../../.." and climbs three levels, the same depth as the
        /// step down.
        /// </summary>
        string GetSafeXPath(int index, string settingPath)
        {
            string setting = string.Empty;
            try
            {
                client.Config("XPath=[" + index.ToString() + "]" + settingPath);
                setting = client.Config("XText");
                int depth = Utility.CharCount(settingPath, '/');
                string backup = "XPath=..";
                for (int b = 0; b < depth; b++)
                {
                    backup += "/..";
                }
                client.Config(backup);
            }
            catch (Exception)
            {
                Log.Debug("Path: " + settingPath + " Value: MISSING");
            }
            return setting;
        }

        private void ChangesForSource(ChangeSource changeSource)
        {
            OneDriveServerId serverId = new OneDriveServerId(null, false);
            // Copied to a local because the lambda below writes the next token through it.
            ChangeSource source = changeSource;
            serverId.Drive = changeSource.DriveId;
            serverId.SubSiteId = changeSource.SiteId;
            if (string.IsNullOrEmpty(source.ChangeToken))
                GetCurrentChangeToken(ref source);
            IssueCommand("ChangeForSource", () =>
            {
                string currentChangeToken = source.ChangeToken;
                bool useNextLink = false;
                do
                {
                    // get next link content and set the next history mark to this value
                    string command = "/me/drive/root/delta?token=" + currentChangeToken;
                    if (source.Type == ChangeSourceType.ctSharedWithMe || source.Type == ChangeSourceType.ctSharePointOnline)
                        command = "/drives/" + source.DriveId + "/root/delta?token=" + currentChangeToken;
                    Log.Verbose("Query changes: '" + command + "'");
                    client.SendCustomRequest("GET", command, string.Empty);
                    // A response without a value array counts as zero items, and the link tokens
                    // are still read.
                    int count = 0;
                    try
                    {
                        client.Config("XPath=/json/value");
                        count = int.Parse(client.Config("XChildCount"));
                    }
                    catch (Exception)
                    {
                    }
                    for (int i = 1; i <= count; i++)
                    {
                        ConnectorChange change = new ConnectorChange();
                        // Drive and site name are set again for each item because the parent step
                        // below overwrites Drive.
                        serverId.Drive = changeSource.DriveId;
                        serverId.SubSiteName = changeSource.SiteName;
                        serverId.ServerFileId = GetSafeXPath(i, "/id");
                        change.Id = serverId.BuildId();
                        change.FileSpec = GetSafeXPath(i, "/name");
                        string timeToken = GetSafeXPath(i, "/lastModifiedDateTime");
                        // When present, the client-side time from fileSystemInfo replaces the
                        // server's modification time.
                        change.TimeOfChange = Utility.ParseTimeISO8601(timeToken);
                        string clientMod = GetSafeXPath(i, "/fileSystemInfo/lastModifiedDateTime");
                        if (!string.IsNullOrEmpty(clientMod))
                            change.TimeOfChange = Utility.ParseTimeISO8601(clientMod);
                        
                        // optional so don't show error if it doesn't exist
                        change.FileLength = -1;
                        // FileLength stays -1 when the size is missing or does not parse as a
                        // number.
                        string size = GetSafeXPath(i, "/size");
                        if (!string.IsNullOrEmpty(size))
                        {
                            long sizeVal;
                            if (Int64.TryParse(size, out sizeVal))
                                change.FileLength = sizeVal;
                        }
                        serverId.ServerFileId = GetSafeXPath(i, "/parentReference/id"); // .ParentReferences.Id
                        // attempt to parse drive
                        change.ParentDriveId = GetSafeXPath(i, "/parentReference/driveId");
                        // The parent's drive is kept only when the source names a drive; for the
                        // user's own source the parent id has no drive part.
                        serverId.Drive = null;
                        if (!string.IsNullOrEmpty(source.DriveId))
                            serverId.Drive = change.ParentDriveId;
                        change.ParentId = serverId.BuildId();
                        try
                        {
                            // Only the existence of the deleted element is checked. Moving the
                            // cursor to it succeeds for removed items, and for other items the
                            // step throws and the exception is swallowed.
                            client.Config("XPath=[" + i.ToString() + "]/deleted");
                            client.Config("XPath=../..");
                            change.Removed = true;
                        }
                        catch (Exception)
                        {
                        }

                        // empty out id fields if they match root folder id
                        if (IsRootFolderId(change.Id))
                        {
                            Log.Verbose("change id '" + change.Id + "' is root folder, empty it out");
                            change.Id = string.Empty;
                        }
                        if (IsRootFolderId(change.ParentId))
                        {
                            Log.Verbose("parent id '" + change.ParentId + "' is root folder, empty it out");
                            change.ParentId = string.Empty;
                        }
                        Log.Info(string.Format("Server detected change File='{0}' Time='{1}' Length: {2} LastMod='{3}' ClientMod='{4}' id='{5}' parent-id='{6}' removed={7}"
                            , change.FileSpec, change.TimeOfChange.ToLocalTime(), change.FileLength, timeToken, clientMod, change.Id, change.ParentId, change.Removed));
                        Changes.Add(change);
                    }
                    // A nextLink means more pages of the same query; otherwise the deltaLink token
                    // is kept for the next ListChanges. If neither link is found, the current
                    // token stays and the loop ends.
                    if (GetLinkToken("@odata.nextLink", ref currentChangeToken))
                    {
                        useNextLink = true;
                    }
                    else
                    {
                        GetLinkToken("@odata.deltaLink", ref currentChangeToken);
                        useNextLink = false;
                    }
                } while (useNextLink);
                source.ChangeToken = currentChangeToken;
                Log.Verbose("Next change token '" + source.ChangeToken + "'");
                return true;
            });
        }

        /// <summary>
        /// Parses the composite id and compares only its item part with RootFolderId and with
        /// "root"; the drive part plays no role.
        /// </summary>
        public bool IsRootFolderId(string id)
        {
            OneDriveServerId fileId = new OneDriveServerId(id, false);
            if (fileId.ServerFileId == RootFolderId || fileId.ServerFileId == "root")
                return true;
            return false;
        }

        /// <summary>
        /// Always collects changes for the user's drive. Business and SharePoint Online also
        /// collect changes for each shared-with-me and SharePoint drive source that exists. Returns
        /// true whatever the individual requests returned.
        /// </summary>
        public override bool ListChanges()
        {
            bool ok = false;
            base.ListChanges();

            Log.Verbose("check changes for user");
            ChangesForSource(ChangeInfo.User);
            if (siteParams.IsConnectorSharePointOnline || siteParams.IsConnectorOneDriveBusiness)
            {
                if (ChangeInfo.SharedWithMe != null)
                {
                    foreach (ChangeSource change in ChangeInfo.SharedWithMe)
                    {
                        Log.Verbose("check changes for shared with me "+change.DriveId);
                        ChangesForSource(change);
                    }
                }
                if (ChangeInfo.SharePointDrives != null)
                {
                    foreach (ChangeSource change in ChangeInfo.SharePointDrives)
                    {
                        Log.Verbose("check changes for SPO "+change.DriveId);
                        ChangesForSource(change);
                    }
                }
            }
            ok = true;
            return ok;
        }

        /// <summary>
        /// Copies one resource into RemoteFileInfo. Only ServerFileId becomes a composite id
        /// through BuildFileId with the current client.Drive; ServerParentFileId gets the raw
        /// parent id.
        /// </summary>
        private void ResourceToRemoteFileInfo(OneDriveResource resource)
        {
            System.IO.FileAttributes attributes = System.IO.FileAttributes.None;
            RemoteFileInfo.ServerParentFileId = resource.ParentId;
            RemoteFileInfo.FileSpec = resource.Name;
            RemoteFileInfo.FileLength = resource.Size;
            bool isFolder = resource.Type == OneDriveResourceTypes.rtFolder;
            if (isFolder)
                attributes |= System.IO.FileAttributes.Directory;
            RemoteFileInfo.FileAttributes = attributes;
            RemoteFileInfo.LastModifiedTime = Utility.ParseTimeISO8601(resource.ModifiedTime);
            RemoteFileInfo.CreationTime = Utility.ParseTimeISO8601(resource.CreatedTime);
            RemoteFileInfo.LastAccessTime = Utility.GetCurrentTime();
            RemoteFileInfo.ServerFileId = BuildFileId(resource.Id);
        }

        /// <summary>
        /// Sets FileInfo mode, so MyDirList copies into RemoteFileInfo if it fires, then fetches
        /// the item's info and copies the first returned resource. SetupRemoteId runs inside the
        /// command and parses the id as a folder when the item is a folder.
        /// </summary>
        public override bool OnFileGetInfo()
        {
            bool ok = false;
            try
            {
                _listMode = ListMode.FileInfo;

                ok = IssueCommand("FileGetInfo", () =>
                {
                    SetupRemoteId(IsFolder());
                    client.GetResourceInfo();
                    // An empty result still counts as success and leaves RemoteFileInfo unchanged.
                    if (client.Resources.Count > 0)
                    {
                        ResourceToRemoteFileInfo(client.Resources[0]);
                    }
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
        /// Fetches the current item, then replaces client.Resources with one new entry that holds
        /// only the first result's id, parent id and name. Reading Resources[0] fails when the
        /// fetch returned nothing.
        /// </summary>
        private void GetResourceInfo()
        {
            client.GetResourceInfo();
            SetupRemoteId();
            OneDriveResource resource = new OneDriveResource();
            OneDriveResource existing = client.Resources[0];
            resource.Id = existing.Id;
            resource.ParentId = existing.ParentId;
            resource.Name = existing.Name;
            client.Resources.Clear();
            client.Resources.Add(resource);
        }

        /// <summary>
        /// Updates only the item's client-side modified and created times. The resource is reduced
        /// to id, parent and name, the times are set as ClientModifiedTime and ClientCreatedTime,
        /// and LocalFile, ResourceData and the upload stream are cleared so that UpdateResource
        /// sends no content.
        /// </summary>
        public override bool OnFileSetInfo()
        {
            bool ok = false;
            try
            {
                client.LocalFile = null;
                client.SetUploadStream(null);
                SetupRemoteId();
                ok = IssueCommand("FileSetInfo", () =>
                {
                    GetResourceInfo();
                    client.Config(string.Format("ClientModifiedTime={0}", Utility.FormatDateTimeISO8601(RemoteFileInfo.LastModifiedTime)));
                    client.Config(string.Format("ClientCreatedTime={0}", Utility.FormatDateTimeISO8601(RemoteFileInfo.CreationTime)));
                    client.LocalFile = null;
                    client.ResourceData = string.Empty;
                    client.SetUploadStream(null);
                    client.UpdateResource();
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
        /// Completion event of the copy that OnFileRename starts. It clears the cross-drive target,
        /// stores the error code for OnFileRename and, on error, logs the redacted request and the
        /// response.
        /// </summary>
        public void CopyResourceCompleted(object sender, OnedriveAsyncCompletedEventArgs e)
        {
            client.Config("CopyToDrive=");
            _renameErrorCode = e.ErrorCode;
            if (e.ErrorCode != 0)
            {
                Log.Error(string.Format("CopyResource failed, code='{0}' description='{1}' error='{2}'", e.ErrorCode, e.Description, e.ToString()));
                string request = RedactAuthorization(client.Config("RawRequest"));
                Log.Info("request:" + request);
                string response = client.Config("RawResponse");
                Log.Info("response:" + response);
            }
        }

        /// <summary>
        /// Renames or moves the item to the name of DestinationFileSpec inside DestinationFolderId.
        /// On SharePoint Online, a destination on a different drive is handled by copying, polling
        /// until the copy is completed or failed, and then deleting the source. Every other case is
        /// one UpdateResource with the new name and parent. Returns false if the first info fetch
        /// fails or returns nothing.
        /// </summary>
        public override bool OnFileRename()
        {
            bool ok = false;
            try
            {
                client.LocalFile = null;
                SetupRemoteId();
                if (!IssueCommand("FileRename GetResourceInfo", () =>
                {
                    GetResourceInfo();
                    return true;
                }))
                    return false;
                
                // The fetched entry has to be present because its name and parent are edited in
                // place below.
                if (client.Resources.Count == 0)
                {
                    Log.Error(string.Format("Unable to get resource information during file rename, ie='{0}'", client.RemoteId));
                    return false;
                }

                string currentName = Utility.GetFileName(RemoteFileInfo.FileSpec);
                string destName = Utility.GetFileName(DestinationFileSpec);

                SetupRemoteId();
                bool usedCopyResource = false;
                // A copy is only considered on SharePoint Online when the parent changes, and only
                // used when the destination drive differs; moves within one drive fall through to
                // UpdateResource.
                if (siteParams.IsConnectorSharePointOnline && RemoteFileInfo.ServerParentFileId != DestinationFolderId)
                {
                    OneDriveServerId destFolder = new OneDriveServerId(DestinationFolderId, true);
                    if (destFolder.Drive != oneDriveServerId.Drive)
                    {
                        Log.Info("Moving to a different folder from '" + RemoteFileInfo.ServerParentFileId + "' to '" + DestinationFolderId + "'");
                        ok = IssueCommand("FileRename", () =>
                        {
                            client.RemoteId = oneDriveServerId.ServerFileId;
                            Log.Info("Renaming across drives will copy from source folder to destination and then delete source");
                            Log.Info(string.Format("Renaming across drive, source drive {0} id {1} to drive {2} id {3}",
                                    client.Drive,
                                    client.RemoteId,
                                    destFolder.Drive,
                                    destFolder.ServerFileId));
                            usedCopyResource = true;
                            // CopyToDrive sends the copy to the other drive. It is cleared after
                            // polling and also by the completion event, so later requests are not
                            // aimed at that drive.
                            client.Config(string.Format("CopyToDrive={0}", destFolder.Drive));
                            client.CopyResource(destFolder.ServerFileId, destName);
                            bool finished = false;
                            // Polls until the status is "completed" or "failed"; any other status
                            // polls again. A failed poll request or a failed copy ends the rename
                            // with false.
                            while (!finished)
                            {
                                if (!IssueCommand("PollCopyStatus", () =>
                                {
                                    client.PollCopyStatus();
                                    return true;
                                }))
                                {
                                    Log.Error("During rename poll copy status failed");
                                    return false;
                                }
                                if (client.CopyStatus == "completed")
                                    finished = true;
                                else if (client.CopyStatus == "failed")
                                {
                                    Log.Error("During rename copy operation failed");
                                    return false;
                                }
                            }
                            client.Config("CopyToDrive=");
                            // A nonzero code from CopyResourceCompleted fails the rename and
                            // leaves the source in place.
                            if (_renameErrorCode != 0)
                            {
                                return false;
                            }
                            else
                            {
                                // serverfileid isn't parsed and driveid for dest folder isn't in this id
                                oneDriveServerId.ServerFileId = client.CopiedResourceId;
                                oneDriveServerId.Drive = destFolder.Drive;
                                // RemoteFileInfo now names the copy on the destination drive, set
                                // before the source is deleted.
                                RemoteFileInfo.ServerFileId = oneDriveServerId.BuildId();

                                // client.RemoteId still names the source item, so DeleteResource
                                // removes the original. A failed delete is only logged, and the
                                // rename still returns true.
                                if (!IssueCommand("Delete original file after Copy", () =>
                                {
                                    client.DeleteResource();
                                    return true;
                                }))
                                {
                                    Log.Error("Unable to delete original file after rename/copy");
                                }
                                return true;
                            }
                        });
                        if (!ok)
                            return false;
                    }
                }
                if (!usedCopyResource) { 
                    // to rename we update the name for the specified resource id
                    client.Resources[0].Name = destName;
                    client.RemoteId = oneDriveServerId.ServerFileId;
                    // Only the item part of the destination folder id becomes the new parent; its
                    // drive part is not used here.
                    OneDriveServerId idResource = new OneDriveServerId(DestinationFolderId, true);
                    client.Resources[0].ParentId = idResource.ServerFileId;

                    Log.Info("UpdateResource name='" + destName + "' RemoteId='" + client.RemoteId + "' ParentId='" + idResource.ServerFileId + "'");
                    client.LocalFile = null;
                    client.SetUploadStream(null);
                    client.ResourceData = string.Empty;
                    ok = IssueCommand("Rename UpdateResource", () =>
                    {
                        client.UpdateResource();
                        return true;
                    });
                }
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileRename Code: " + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        /// <summary>
        /// Deletes whatever item SetupRemoteId points the client at, file or folder alike.
        /// </summary>
        public override bool OnFileDelete()
        {
            bool ok = false;
            try
            {
                SetupRemoteId();
                ok = IssueCommand("FileDelete", () =>
                {
                    client.DeleteResource();
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: FileDelete Code: " + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        /// <summary>
        /// Creates a folder named after the last path part of RemoteFileInfo.FileSpec inside the
        /// parent. Its composite id, made from the new item id and the parent's drive and subsite,
        /// is written back to RemoteFileInfo.
        /// </summary>
        public override bool OnDirectoryCreate()
        {
            bool ok = false;
            try
            {
                ok = IssueCommand("DirectoryCreate", () =>
                {
                    SetupRemoteId();
                    // When creating, the client has to address the parent folder, not the new
                    // item.
                    client.RemoteId = oneDriveServerParentId.ServerFileId;
                    oneDriveServerId.ServerFileId = client.CreateFolder(Utility.GetFileName(RemoteFileInfo.FileSpec));
                    oneDriveServerId.Drive = oneDriveServerParentId.Drive;
                    oneDriveServerId.SubSiteId = oneDriveServerParentId.SubSiteId;
                    oneDriveServerId.SubSiteName = oneDriveServerParentId.SubSiteName;
                    RemoteFileInfo.ServerFileId = oneDriveServerId.BuildId();
                    return true;
                });
            }
            catch (ZenleRixException e)
            {
                Log.Error("Exception: MakeDirectory Code: " + e.Code + " Message: " + e.Message);
            }
            return ok;
        }

        /// <summary>
        /// Searches all sites with sites?search=* and fills SubSites with name and id. Sites whose
        /// URL matches one of the listed service paths are skipped, and so is any site without a
        /// root element unless includeSubSites is set. The request runs directly, not through
        /// IssueCommand, so its exceptions reach the caller.
        /// </summary>
        public bool ListSites(bool includeSubSites)
        {
            string siteQuery = "sites?search=*";
            client.SendCustomRequest("GET", siteQuery, string.Empty);
            client.Config("XPath=/json/value");
            int count = int.Parse(client.Config("XChildCount"));
            SubSites = new List<SubSiteInfo>();
            for (int i = 1; i <= count; i++)
            {
                client.Config(string.Format("XPath=[{0}]/displayName", i));
                string siteName = client.Config("XText");
                client.Config("XPath=../..");
                client.Config(string.Format("XPath=[{0}]/id", i));
                string siteId = client.Config("XText");
                client.Config("XPath=../..");
                client.Config(string.Format("XPath=[{0}]/webUrl", i));
                string webUrl = client.Config("XText");
                client.Config("XPath=../..");

                // skip service sites
                if (webUrl.Contains("/portals/hub") || webUrl.Contains("/portals/Community") || webUrl.EndsWith("/search")
                    || webUrl.EndsWith("/sites/CompliancePolityCenter") || webUrl.EndsWith("/sites/contentTypeHub"))
                    continue;

                bool isTopLevelSite = false;
                try
                {
                    // A site counts as top level only if its entry has a root element; moving the
                    // cursor there throws for any other site.
                    client.Config(string.Format("XPath=[{0}]/root", i));
                    client.Config("XPath=../..");
                    isTopLevelSite = true;
                }
                catch (Exception)
                {
                }
                if (!isTopLevelSite && !includeSubSites)
                    continue;

                SubSiteInfo info = new SubSiteInfo();
                info.SiteName = siteName;
                info.Id = siteId;
                SubSites.Add(info);
            }
            return true;
        }

        /// <summary>
        /// Builds the relative path for a checkout or checkin action on client.RemoteId, under
        /// drives/{Drive} when a drive is set and under the user's own drive otherwise, so
        /// SetupRemoteId has to run first. Example: Drive "d1", RemoteId "i1" and "checkout" give
        /// "drives/d1/items/i1/checkout".
        /// </summary>
        private string GetUrlForCheckOut(string command)
        {
            string path;
            if (!string.IsNullOrEmpty(client.Drive))
                path = "drives/" + client.Drive + "/items/" + client.RemoteId + "/"+command;
            else
                path = "me/drive/items/" + client.RemoteId + "/" + command;
            return path;
        }

        /// <summary>
        /// POSTs a checkout for the item. A 500 or 409 status means the file is already locked and
        /// returns false without throwing; any other client error is rethrown into IssueCommand. On
        /// success a new GUID token and the local user name are recorded in CheckoutInfo.
        /// </summary>
        public override bool OnFileCheckOut()
        {
            bool ok = false;
            base.OnFileCheckOut();
            SetupRemoteId();
            EnsureFileIdIsSet();

            ok = IssueCommand("CheckOut", () => {
                string command = GetUrlForCheckOut("checkout");
                try
                {
                    client.SendCustomRequest("POST", command, string.Empty);
                }
                catch (ZenleRixOnedriveException)
                {
                    // GetHttpErrorCode takes the status code from the last status line so it can
                    // be compared with the two lock codes.
                    string status = GetHttpErrorCode(client.Config("StatusLine"));
                    if (status == "500" || status == "409")
                    {
                        Log.Info("File '" + RemoteFileInfo.FileSpec + "' is already locked, status='" + status + "'");
                        return false;
                    }
                    throw;
                }
                Log.Info("Checked out file " + RemoteFileInfo.FileSpec);
                CheckoutInfo.Token = Utility.GuidCreate();
                CheckoutInfo.Owner = Environment.UserName;
                return true;
            });
            return ok;
        }

        public override bool OnFileCheckOutInfo()
        {
            bool ok = false;

            base.OnFileCheckOutInfo();

            if (FileGetInfo())
            {
                ok = true;
                string me = siteParams.GetLockOwner().ToLower();
                string lockOwner = CheckoutInfo.Owner;
                if (!string.IsNullOrEmpty(lockOwner))
                {
                    lockOwner = lockOwner.ToLower();
                    CheckoutInfo.LockedByMe = lockOwner.Contains(me);
                }
                Log.Info(string.Format("Lock Info: {0} Token: {1} Locked By Me: {2}", CheckoutInfo.Owner, CheckoutInfo.Token, CheckoutInfo.LockedByMe));
            }
            return ok;
        }

        /// <summary>
        /// POSTs a checkin for the item that SetupRemoteId addresses. Unlike checkout, every error
        /// fails through IssueCommand.
        /// </summary>
        public override bool OnFileCheckIn()
        {
            bool ok = false;
            base.OnFileCheckIn();
            // send checkin request
            SetupRemoteId();

            ok = IssueCommand("CheckIn", () => {
                // path handled in request URL
                string command = GetUrlForCheckOut("checkin");
                client.SendCustomRequest("POST", command, string.Empty);
                Log.Info("Checked in file " + RemoteFileInfo.FileSpec);
                return true;
            });
            return ok;
        }

        /// <summary>
        /// Passes the configuration string directly to the client.
        /// </summary>
        public override void OnSetConfig(string command)
        {
            client.Config(command);
        }

        public override bool OnGetQuota()
        {
            return GetAccountInfo();
        }

        /// <summary>
        /// Reads the first drive's total and used space. A total of zero or less, or no free space,
        /// makes the command return false and leaves TotalSpace and FreeSpace unchanged. Example:
        /// 100 total and 40 used give FreeSpace 60. Reading Drives[0] fails when no drive is
        /// returned.
        /// </summary>
        public bool GetAccountInfo()
        {
            bool ok = false;
            try
            {
                ok = IssueCommand("GetDriveInfo for Quota", () => {
                    client.GetDriveInfo();
                    OneDriveDrive drive = client.Drives[0];

                    Log.Info(string.Format("Drive stats TotalSpace={0} UsedSpace={1}", drive.TotalSpace, drive.UsedSpace));
                    if (drive.TotalSpace <= 0)
                        return false;
                    Int64 free = drive.TotalSpace - drive.UsedSpace;
                    if (free <= 0)
                        return false;
                    TotalSpace = drive.TotalSpace;
                    FreeSpace = free;
                    Log.Info("GetAccountInfo DriveInfo id=" + drive.Id);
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
