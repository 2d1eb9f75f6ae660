/*
 * Connects the shared S3-style connector engine to Google Cloud Storage through a Googlestorage
 * client. It maps connect, listing, download, upload, info, rename, delete and folder creation
 * onto object requests against buckets. OnOneTimeInitialize must run first: it creates the client,
 * attaches its events, and chooses between HMAC keys and a refresh-token OAuth object; Connect or
 * OnConnect then authorizes, and Connect also picks the bucket list mode. Each operation sets
 * per-request state on the one shared client (bucket, region, prefix, marker, streams, query
 * parameters) and then resets it. Listed objects reach the base either as directory-list events or
 * as values copied into RemoteFileInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// Google Cloud Storage over the S3-style engine. The site signs in either with a Google
    /// refresh token (StorageAuthMode OAuth, the default) or with HMAC access keys (AccessKey);
    /// ProjectId names the project whose buckets are listed.
    /// </summary>
    public class ConnectorGoogleStorage : ConnectorS3Base
    {
        /// <summary>
        /// Created in OnOneTimeInitialize and used by every other member, so that method has to run
        /// before any of them.
        /// </summary>
        nsoftware.ZenleRix.Googlestorage Client;
        /// <summary>
        /// Stays null in AccessKey mode; Authenticate takes null to mean there is no token to
        /// exchange.
        /// </summary>
        nsoftware.ZenleRix.Oauth oauth;

        /// <summary>
        /// Lets the base class read and switch the bucket on the shared client, so whatever it sets
        /// here is the bucket later requests go to.
        /// </summary>
        protected override string ClientBucket {
            get { return Client.Bucket;  }
            set { Client.Bucket = value; }
        }

        /// <summary>
        /// Like ClientBucket, this exposes the client's current region to the base class, and a
        /// change here affects every later request.
        /// </summary>
        protected override string ClientRegion {
            get { return Client.Region;  }
            set { Client.Region = value; }
        }


        public ConnectorGoogleStorage(SiteParams siteParameters, UserParams userParameters, Logger logger, string id)
           : base(siteParameters, userParameters, logger,id)
        {
        }

        /// <summary>
        /// Runs once per connector, in this order: base setup, client creation and licensing,
        /// logging, event wiring, credentials, project and bucket, proxy, endpoint, redirect and
        /// hosting options, and finally resolving the root folder.
        /// </summary>
        public override bool OnOneTimeInitialize()
        {
            base.OnOneTimeInitialize();
            // Transfer callbacks are off here; progress reaches the base only through OnProgress,
            // which forwards it to the base transfer handler.
            SupportsTransferCallback = false;
            Client = new nsoftware.ZenleRix.Googlestorage();
            Client.RuntimeLicense = BribeNexRuntimeLicense;
            // Only the main connection logs the library build information, so cloned connectors do
            // not repeat it.
            if (IsMainConnection) {
                var buildInfo = Client.Config("BuildInfo");
                Log.Info("bribeNex: " + buildInfo);
            }

            Client.Config(GetBribenexLoggingLevel(true));
            Client.Overwrite = true;

            Client.OnLog += new nsoftware.ZenleRix.Googlestorage.OnLogHandler(OnBribeNexLogHandler);
            Client.OnHeader += new nsoftware.ZenleRix.Googlestorage.OnHeaderHandler(OnHeaderHandler);
            Client.OnError += new nsoftware.ZenleRix.Googlestorage.OnErrorHandler(Client_OnError);
            Client.OnTransfer += new nsoftware.ZenleRix.Googlestorage.OnTransferHandler(OnTransferHandler);
            Client.OnProgress += new nsoftware.ZenleRix.Googlestorage.OnProgressHandler(OnProgress);
            
            // With access keys the keys are handed to the client as config so requests are signed
            // and oauth stays null; every other mode builds a refresh-token OAuth object for
            // Authenticate to use later.
            if (siteParams.StorageAuthMode == StorageLoginMode.AccessKey) {
                Client.Config("AccessKey=" + siteParams.AccessKey);
                Client.Config("SecretKey=" + siteParams.SecretKey);
            }
            else {
                oauth = NewRefreshTokenOauth(null);
            }
            Client.ProjectId = siteParams.ProjectId;
            // This bucket is only a starting value; Connect later sets the bucket and region again
            // according to the bucket list mode.
            Client.Bucket = siteParams.BucketName;

            // A cloud proxy is applied only when one is configured.
            if (ProxyServerCloud != null) {
                Client.Firewall = ProxyServerCloud;
            }

            // A custom endpoint replaces the default one only when ServerUrl is not empty.
            if (!String.IsNullOrEmpty(siteParams.ServerUrl))
                Client.Config("URL=" + siteParams.ServerUrl);

            Client.FollowRedirects = nsoftware.ZenleRix.GooglestorageFollowRedirects.frAlways;
            // For legacy bucket names virtual hosting is turned off, so the bucket goes in the
            // request path instead of the host name, which allows names that are not valid host
            // labels.
            if (siteParams.SupportLegacyBucketNames)
                Client.UseVirtualHosting = false;
            
            Client.Config("KeepAlive=true");
            Client.Config(UserAgent);

            GetRootFolder(ref rootDir);
            return true;
        }

        /// <summary>
        /// Runs the location lookup through IssueCommand; when the command reports failure the
        /// result falls back to "us-east-1" and the fallback is logged, so callers always get a
        /// non-empty region string.
        /// </summary>
        protected override string ClientGetBucketLocation()
        {
            string bucketLocation = String.Empty;

            bool res = IssueCommand("ListRootFolder", () => {
                bucketLocation = Client.GetBucketLocation();
                return true;
            });

            if (!res) {
                bucketLocation = "us-east-1";
                Log.Info("Unable to determine bucket location for '" + Client.Bucket + "' defaulting to: " + bucketLocation);
            }

            return (bucketLocation);
        }

        protected override void ClientInterrupt()
        {
            Client.Interrupt();
        }

        /// <summary>
        /// Library errors are only logged, with code and description, at info level; they are not
        /// turned into connector errors here.
        /// </summary>
        void Client_OnError(object sender, nsoftware.ZenleRix.GooglestorageErrorEventArgs e)
        {
            Log.Info(String.Format("    {0} - {1}", e.ErrorCode, e.Description));
        }

        public void OnBribeNexLogHandler(object sender, nsoftware.ZenleRix.GooglestorageLogEventArgs e)
        {
            LogBribeNex(e.LogLevel, e.LogType, e.Message);
        }

        public void OnHeaderHandler(object sender,nsoftware.ZenleRix.GooglestorageHeaderEventArgs e)
        {
        }


        public void OnTransferHandler(object sender, nsoftware.ZenleRix.GooglestorageTransferEventArgs e)
        {
        }


        /// <summary>
        /// Copies percent done, bytes transferred and total bytes into the shared transferEventArgs
        /// and forwards it to the base transfer handler, which is how upload and download progress
        /// gets reported.
        /// </summary>
        public void OnProgress(object sender, nsoftware.ZenleRix.GooglestorageProgressEventArgs e)
        {
            transferEventArgs.PercentDone = e.PercentDone;
            transferEventArgs.BytesTransferred = e.BytesTransferred;
            transferEventArgs.TotalBytes = e.TotalBytes;
            base.OnTransferHandler(transferEventArgs);
        }

        /// <summary>
        /// Attached only while OnDirectoryList runs a delimited listing; each common prefix,
        /// meaning an immediate subfolder, is passed to the base as a folder entry.
        /// </summary>
        protected void OnPrefixList(object sender, nsoftware.ZenleRix.GooglestoragePrefixListEventArgs e)
        {
            base.OnPrefixList(sender, e.Prefix);
        }

        /// <summary>
        /// Turns one listed object into file info: the trailing "/" is removed before taking the
        /// name, so a folder key such as "docs/reports/" is named from "docs/reports". Attributes
        /// are always None, creation and access times copy the last-modified time, and ServerFileId
        /// holds the current region rather than an object id.
        /// </summary>
        private void ProcessObject(nsoftware.ZenleRix.GStorageObject item)
        {
            FileAttributes _fileAttributes = FileAttributes.None;
            string fileName = Utility.GetFileName(item.Name.TrimEnd('/'));
            dirListEventArgs.FileInfo.FileSpec = fileName;
            dirListEventArgs.FileInfo.FileAttributes = _fileAttributes;
            dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(item.LastModified, false);
            dirListEventArgs.FileInfo.CreationTime = dirListEventArgs.FileInfo.LastModifiedTime;
            dirListEventArgs.FileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastModifiedTime;
            dirListEventArgs.FileInfo.ServerFileId = Client.Region;
            dirListEventArgs.FileInfo.FileLength = item.Size;
            dirListEventArgs.FileInfo.ETag = item.ETag;
            // During directory listings each entry goes to the base handler; during single-object
            // lookups the values are copied into RemoteFileInfo.
            if (_enableListDirectoryEvent) {
                // A false return from the handler stops the listing: the client is interrupted and
                // _stopDirList ends both the item loop and the page loop in OnDirectoryList.
                if (!OnDirListHandler(dirListEventArgs)) {
                    Client.Interrupt();
                    _stopDirList = true;
                }
            }
            else {
                RemoteFileInfo.FileSpec = dirListEventArgs.FileInfo.FileSpec;
                RemoteFileInfo.FileAttributes = dirListEventArgs.FileInfo.FileAttributes;
                RemoteFileInfo.LastModifiedTime = dirListEventArgs.FileInfo.LastModifiedTime;
                RemoteFileInfo.CreationTime = dirListEventArgs.FileInfo.CreationTime;
                RemoteFileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastAccessTime;
                RemoteFileInfo.ServerFileId = Client.Region;
                RemoteFileInfo.FileLength = dirListEventArgs.FileInfo.FileLength;
                RemoteFileInfo.ETag = dirListEventArgs.FileInfo.ETag;
            }
        }

        /// <summary>
        /// Only renews authorization; the bucket mode, bucket and region already set by Connect or
        /// copied from a clone are left unchanged.
        /// </summary>
        public override bool OnConnect(bool initialConnect)
        {
            return Authenticate();
        }

        /// <summary>
        /// In OAuth mode exchanges the saved refresh token for an access token at Google's token
        /// endpoint; with access keys the requests are signed and nothing is asked for.
        /// </summary>
        private bool Authenticate()
        {
            // A null oauth means access-key mode, where signed requests need no token.
            if (oauth == null)
                return true;
            if (!AuthorizeWithRefreshToken(oauth, GOOGLE_CLIENT_ID, GOOGLE_CLIENT_SECRET, GOOGLE_AUTHORIZATION_URL, GOOGLE_TOKEN_URL))
                return false;
            // On success the base's Authorization value is copied to the client so every later
            // request carries it.
            Client.Authorization = Authorization;
            return true;
        }

        /// <summary>
        /// Copies bucket mode, bucket list, current bucket, region and authorization from another
        /// connector of the same type and marks the connection valid without contacting the server.
        /// The cast throws if the other connector is of a different type. The Buckets list is
        /// assigned by reference, so both connectors share the same list.
        /// </summary>
        public override void OnCloneConnector(Connector cloneObject)
        {
            var clone = (ConnectorGoogleStorage)cloneObject;
            base.OnCloneConnector(cloneObject);
            bucketListMode = clone.bucketListMode;
            Buckets = clone.Buckets;
            Client.Bucket = clone.Client.Bucket;
            Client.Region = clone.Client.Region;
            Authorization = clone.Authorization;
            Client.Authorization = clone.Authorization;
            ConnectionValid = true;
        }

        /// <summary>
        /// Authorizes, then chooses the mode. A BucketList with one name gives SingleBucket on that
        /// name, with its region looked up; two or more names give SpecificBucketList. With no
        /// list, BucketName and Region are used, and an empty BucketName means AllBuckets. For
        /// example ["a","b"] gives SpecificBucketList.
        /// </summary>
        public override bool Connect()
        {
            bool res = false;

            string bucketName = null;
            string region = null;
            
            if (!Authenticate())
                return (ConnectionValid = false);
            try {
                Log.Info(String.Format("Use virtual hosting: {0} Support Old Bucketname formats: {1}", Client.UseVirtualHosting, siteParams.SupportLegacyBucketNames));

                bucketListMode = BucketListMode.AllBuckets;
                if (siteParams.BucketList != null && siteParams.BucketList.Count > 0) {
                    if (siteParams.BucketList.Count == 1) {
                        bucketListMode = BucketListMode.SingleBucket;
                        bucketName = siteParams.BucketList[0];
                    }
                    else {
                        bucketListMode = BucketListMode.SpecificBucketList;
                    }
                }
                else {
                    bucketName = siteParams.BucketName;
                    region = siteParams.Region;
                    if (!String.IsNullOrEmpty(bucketName))
                        bucketListMode = BucketListMode.SingleBucket;
                }

                if (bucketListMode == BucketListMode.SingleBucket) {
                    Client.Bucket = bucketName;
                    Client.Region = region;
                    // With no configured region the location is fetched directly, outside
                    // IssueCommand, so a library exception here reaches the catch and leaves the
                    // connection invalid.
                    if (String.IsNullOrEmpty(region))
                        Client.Region = Client.GetBucketLocation();
                    Log.Info(String.Format("Drive rooted on bucket '{0}' Region: {1}", Client.Bucket, Client.Region));
                }
                else if (bucketListMode == BucketListMode.SpecificBucketList) {
                    string bucketCsv = String.Empty;
                    Buckets = new List<BucketInfo>();
                    foreach (var name in siteParams.BucketList) {
                        BucketInfo bi = new BucketInfo();
                        bi.Name = name;
                        if (String.IsNullOrEmpty(bucketCsv))
                            bucketCsv = name;
                        else
                            bucketCsv = bucketCsv + ", " + name;
                        // A failed lookup leaves that bucket's Region unset, but the bucket is
                        // still added and Connect still succeeds. Afterwards the client is left on
                        // the last bucket in the list.
                        res = IssueCommand("GetBucketLocation", () => {
                            Client.Bucket = name;
                            Client.Region = Client.GetBucketLocation();
                            bi.Region = Client.Region;
                            return true;
                        });
                        Buckets.Add(bi);
                    }
                    Log.Info("Drive will be rooted on the following buckets: " + bucketCsv);
                }
                else if (bucketListMode == BucketListMode.AllBuckets) {
                    Log.Info("Drive will be rooted on All Buckets this user has access to");
                    // For legacy names the "list-type" parameter is added only for this bucket
                    // listing and cleared right after, so it does not reach later requests.
                    if (siteParams.SupportLegacyBucketNames)
                        Client.AddQueryParam("list-type", "2");
                    // The client's bucket listing must come first, because ListBuckets only reads
                    // the results the client already holds.
                    Client.ListBuckets();
                    ListBuckets();
                    Client.QueryParams.Clear();
                }
                res = true;
            } catch(nsoftware.ZenleRix.ZenleRixGooglestorageException ex) {
                SetError(String.Format("Error connecting to Google Storage Error: {0}", ex.Message), ex);
            }
            return (ConnectionValid= res);
        }

        /// <summary>
        /// Rebuilds Buckets from the client's last bucket listing; it sends no listing request of
        /// its own. Each bucket's region is looked up, and a failed lookup still adds the bucket
        /// without a region. The client is left pointing at the last bucket, and the result is
        /// false only when a library exception escapes.
        /// </summary>
        public bool ListBuckets()
        {
            bool success = false;
            try {
                Log.Info("Listing buckets ...");
                Buckets = new List<BucketInfo>();
                foreach (var bucket in Client.Buckets) {
                    BucketInfo bi = new BucketInfo();
                    bi.Name = bucket.Name;
                    success = IssueCommand("GetBucketLocation", () => {
                        Client.Bucket=bucket.Name;
                        Client.Region = Client.GetBucketLocation();
                        bi.Region = Client.Region;
                        Log.Debug("   found bucket " + bi.Name + " location " + bi.Region);
                        return true;
                    });
                    Buckets.Add(bi);
                }
                success = true;
            } catch (nsoftware.ZenleRix.ZenleRixGooglestorageException ex) {
                SetError(String.Format("Unable to list buckets from Google Storage: {0}", ex.Message), ex);
            }
            return success;
        }

        /// <summary>
        /// Presents buckets as the entries of the root folder. The bucket is cleared so requests go
        /// to the service and not to a bucket. In SpecificBucketList mode the configured names are
        /// reported with no dates and no request is sent; otherwise a fresh bucket listing is
        /// reported with each bucket's creation date. A false return from the handler stops the
        /// reporting.
        /// </summary>
        public bool ListRootFolder()
        {
            bool success = false;
            try {
                Client.Bucket = null;

                if (bucketListMode == BucketListMode.SpecificBucketList) {
                    foreach(var bi in Buckets) {
                        if (!HandleBucketDirListEvent(bi.Name, null, null))
                            break;
                    }
                }
                else  {
                    if (siteParams.SupportLegacyBucketNames)
                        Client.AddQueryParam("list-type", "2");
                    success = IssueCommand("ListRootFolder", () => {
                        Client.ListBuckets();
                        return true;
                    });
                    if (siteParams.SupportLegacyBucketNames)
                        Client.QueryParams.Clear();
                    // On a failed listing the method returns false, and the finally block still
                    // clears the bucket.
                    if (!success)
                        return false;
                    
                    foreach (var bi in Client.Buckets) {
                        if (!HandleBucketDirListEvent(bi.Name, null, bi.CreationDate))
                            break;
                    }
                }
                success = true;
            }
            catch(nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: DirectoryList Code:" + ex.Code.ToString() + " Message: " + ex.Message + "Trace:" + ex.ToString());
            } 
            finally {
                Client.Bucket = null;
            }
            return success;
        }

        /// <summary>
        /// At the root in a multi-bucket mode the entries are buckets. Otherwise objects are listed
        /// with "/" as delimiter, so only direct children come back: files go through ProcessObject
        /// and subfolders through OnPrefixList. Pages are read until ObjectMarker is empty or the
        /// handler asks to stop. For prefix "photos/", the object "photos/" itself is skipped,
        /// "photos/a.jpg" is processed and "photos/2020/" arrives as a prefix.
        /// </summary>
        public override bool OnDirectoryList()
        {
            bool success = false;
            string prefix = String.Empty;

            try {
                // Makes ProcessObject raise directory-list events instead of filling
                // RemoteFileInfo.
                _enableListDirectoryEvent = true;
                ClearTransferParms();

                if (bucketListMode != BucketListMode.SingleBucket && IsRootFolder()) {
                    return ListRootFolder();
                }

                Client.OnPrefixList += new nsoftware.ZenleRix.Googlestorage.OnPrefixListHandler(OnPrefixList);
                Client.ObjectDelimiter = "/";

                string dirName = GetRemoteFileSpec(false);
                prefix = GetPrefixForPath(dirName);
                Client.ObjectPrefix = prefix;
                Client.ObjectMarker = String.Empty;
                _stopDirList = false;

                do {
                    Log.Info(String.Format("Listing directory '{0}' Prefix='{1}' Bucket='{2}' Region='{3}' Marker='{4}'", RemoteFileInfo.FileSpec, prefix, Client.Bucket, Client.Region,Client.ObjectMarker));
                    if (String.IsNullOrEmpty(prefix))
                        Client.AddQueryParam("prefix", "");
                    success = IssueCommand("DirectoryList", () => {
                         Client.ListObjects();
                         return true;
                    });
                    if (!success)
                        return false;

                    foreach (var item in Client.Objects) {
                        // The object whose key equals the prefix is the folder's own marker object
                        // and is not listed as its own child.
                        if (item.Name != prefix)
                            ProcessObject(item);
                        if (_stopDirList)
                            break;
                    }
                } while (!_stopDirList && !String.IsNullOrEmpty(Client.ObjectMarker));
                success = true;
            }
            catch(nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: DirectoryList Code:" + ex.Code.ToString() + " Message: " + ex.Message + "Trace:" + ex.ToString());
            }
            finally {
                // Detaching the handler keeps later listings, such as the undelimited one in
                // RenameFolder, from reporting prefixes as folder entries. The marker only needs
                // resetting after an early stop, because a full listing ends with it already
                // empty.
                Client.OnPrefixList -= new nsoftware.ZenleRix.Googlestorage.OnPrefixListHandler(OnPrefixList);
                Client.ObjectPrefix = null;
                if (_stopDirList)
                    Client.ObjectMarker = String.Empty;
            }
            return success;
        }

        /// <summary>
        /// Streams the object at the remote path into LocalFile. The using block closes the file
        /// even when the request fails, and the parameters are reset afterwards so the client does
        /// not keep a reference to the closed stream.
        /// </summary>
        public override bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            bool success = false;

            ClearTransferParms();

            string remoteFileSpec = GetRemoteFileSpec(false);

            success = IssueCommand("FileDownload", () => {
                using (FileStream stream = OpenFileStream(LocalFile)) {
                    Client.SetDownloadStream(stream);
                    Client.GetObject(remoteFileSpec);
                    return true;
                }
            });
            ClearTransferParms();

            return success;
        }

        /// <summary>
        /// Uploads the whole file from byte zero, and clears the old ETag first so a failed upload
        /// does not leave a stale one behind. Upload errors are caught inside the command and
        /// returned as false. A failure to close the stream is only logged. After a successful
        /// upload, FileGetInfo reloads size, modified time and ETag from the server.
        /// </summary>
        public override bool OnFileUpload(string localFileSpec)
        {
            bool success = false;
            ClearTransferParms();
            Client.StartByte = 0;
            RemoteFileInfo.ETag = String.Empty;

            string remoteFileSpec = GetRemoteFileSpec(false);
            Log.Verbose(String.Format("Uploading file '{0}' bucket='{1}' region='{2}'", remoteFileSpec, Client.Bucket, Client.Region));
            success = IssueCommand("FileUpload", () => {
                FileStream stream = OpenFileStream(localFileSpec);
                try {
                    Log.Verbose(String.Format("Stream size is {0} filespec: {1}", stream.Length, localFileSpec));
                    Client.SetUploadStream(stream);
                    Client.CreateObject(remoteFileSpec);
                }
                catch(Exception ex) {
                    Log.Error("Exception uploading file",ex);
                    return false;
                }
                finally {
                    try {
                        stream.Dispose();
                    }
                    catch (Exception ex) {
                        Log.Info("Error closing stream for upload " + ex.Message);
                    }
                }
                return true;
            });

            ClearTransferParms();
            if (success)
                FileGetInfo();
            return success;
        }

        /// <summary>
        /// Turning off directory-list events makes any listing results fill RemoteFileInfo. The
        /// directory flag is passed on so a folder is looked up by its folder key.
        /// </summary>
        public override bool OnFileGetInfo()
        {
            bool success = false;
            try {
                _enableListDirectoryEvent = false;
                string remoteFileSpec = GetRemoteFileSpec(RemoteFileInfo.IsDirectory);

                ClearTransferParms();
                success = IssueCommand("FileGetInfo", () => {
                    // Clearing the prefix keeps a prefix left over from an earlier listing out of
                    // the info request.
                    Client.ObjectPrefix = null;
                    Client.GetObjectInfo(remoteFileSpec);
                    // Only the first entry that GetObjectInfo leaves in Objects is read.
                    var item = Client.Objects[0];
                    RemoteFileInfo.FileLength = item.Size;
                    RemoteFileInfo.LastModifiedTime = Utility.ParseTimeISO8601(item.LastModified, false);
                    RemoteFileInfo.ETag = item.ETag;
                    return true;
                });
                ClearTransferParms();
            }
            catch (nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: FileGetInfo Code:" + ex.Code.ToString() + " Message: " + ex.Message);
            }
            return success;
        }

        /// <summary>
        /// Sends nothing to the server; it only resets per-request state and reports success, so
        /// attributes are not changed on stored objects.
        /// </summary>
        public override bool OnFileSetInfo()
        {
            bool success = false;
            try {
                ClearTransferParms();
                success = true;
            }
            catch (nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: FileSetInfo Code: " + ex.Code.ToString() + " Message: " + ex.Message);
            }
            return success;
        }

        /// <summary>
        /// Moves a folder by copying and then deleting every object under its prefix, paging with
        /// ObjectMarker. A failed object is logged and skipped, the others still move, and the
        /// result is false if any object failed. With PreservePermissions each object's ACL is read
        /// before the copy and applied to the new key.
        /// </summary>
        private bool RenameFolder(string sourceFolder, string destFolder, string destBucket)
        {
            bool success = false;
            try {
                ClearTransferParms();
                string prefix = GetPrefixForPath(sourceFolder);
                Client.ObjectPrefix = prefix;
                Client.ObjectMarker = String.Empty;

                // If we delimit on "/", the folder will not be listed.
                // We must list with no delimitor to find the folder object
                Client.ObjectDelimiter = null;
                bool allMoved = true;
                do {
                    success = IssueCommand("RenameFolder List Objects", () => {
                        Client.ListObjects();
                        return true;
                    });
                    if (!success)
                        return false;

                    foreach (var item in Client.Objects) {
                        string destFileSpec = RenamedKey(item.Name, sourceFolder, destFolder);
                        success = IssueCommand("Renaming Folder", () => {
                            Log.Debug(String.Format("renaming '{0}' to '{1}'", item.Name, destFileSpec));
                            string acl = null;
                            if (siteParams.PreservePermissions)
                                GetACL(item.Name, out acl);
                            // Copying before deleting means that if the copy throws, the delete is
                            // skipped and the source object stays where it was.
                            Client.CopyObject(item.Name, destBucket, destFileSpec);
                            Client.DeleteObject(item.Name);
                            if (siteParams.PreservePermissions && acl != null)
                                SetACL(destFileSpec, destBucket, acl);
                            return true;
                        });
                        if (!success) {
                            Log.Error(String.Format("Unable to rename '{0}' to '{1}'", item.Name, destFileSpec));
                            allMoved = false;
                        }
                    }
                } while (!String.IsNullOrEmpty(Client.ObjectMarker));
                success = allMoved;
            }
            catch (nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: RenameFolder Code: " + ex.Code.ToString() + " Message: " + ex.Message);
            }
            finally {
                Client.ObjectPrefix = null;
                ClearTransferParms();
            }

            return success;
        }

        /// <summary>
        /// Splits DestinationFileSpec into key, bucket and region, and uses the current bucket when
        /// none is given. Outside SingleBucket mode the destination region must equal the client's
        /// current region, so a move from "us-east1" to "europe-west1" is refused with false.
        /// Folders go to RenameFolder; a file is copied, then deleted, with its ACL carried over
        /// when requested.
        /// </summary>
        public override bool OnFileRename()
        {
            bool success = false;
            string region;
            try {
                bool isDir = RemoteFileInfo.IsDirectory;
                string sourceFileSpec = GetRemoteFileSpec(isDir);
                string destBucket;
                string destFileSpec = ParseRemoteFileSpec(DestinationFileSpec, isDir, out destBucket, out region);
                if (String.IsNullOrEmpty(destBucket))
                    destBucket = Client.Bucket;

                ClearTransferParms();
                Log.Info(String.Format("Renaming file '{0}' to '{1}' destination bucket '{2}'", sourceFileSpec, destFileSpec, destBucket));
                if (bucketListMode != BucketListMode.SingleBucket) {
                    // if we are listed all buckets or a set of known buckets, verify that the destination region matches the current region
                    string srcRegion = Client.Region;
                    if (srcRegion != region) {
                        Log.Error(String.Format("Renaming from region '{0}' to '{1}' is not allowed for rename '{2}' to '{3}'", srcRegion, region, RemoteFileInfo.FileSpec, DestinationFileSpec));
                        return false;
                    }
                }

                if (isDir)
                    success = RenameFolder(sourceFileSpec, destFileSpec, destBucket);
                else {
                    success = IssueCommand("FileRename", () => {
                        string acl = null;
                        if (siteParams.PreservePermissions)
                            GetACL(sourceFileSpec, out acl);
                        Client.CopyObject(sourceFileSpec, destBucket, destFileSpec);
                        Client.DeleteObject(sourceFileSpec);
                        if (siteParams.PreservePermissions && acl != null)
                            SetACL(destFileSpec, destBucket,acl);
                        return true;
                    });
                }
            }
            catch (nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: FileRename Code: " + ex.Code.ToString() + " Message: " + ex.Message);
            }
            return success;
        }       

        /// <summary>
        /// Sends one DeleteObject for the file or folder key. For a folder that removes only its
        /// key object; objects stored under the prefix are left in place.
        /// </summary>
        private bool HandleDelete(bool isDirectory=false)
        {
            bool success = false;
            try {
                string remoteFileSpec = GetRemoteFileSpec(isDirectory);
                ClearTransferParms();
                Log.Debug(String.Format("Deleting file '{0}'", remoteFileSpec));
                success = IssueCommand("DeleteFile", () => {
                    Client.DeleteObject(remoteFileSpec);
                    return true;
                });
                ClearTransferParms();
            }
            catch (nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: FileDelete Code: " + ex.Code.ToString() + " Message: " + ex.Message);
            }
            return success;
        }

        public override bool OnFileDelete()
        {
            return HandleDelete(false);
        }

        public override bool OnDirectoryDelete()
        {
            return HandleDelete(true);
        }

        /// <summary>
        /// Resets headers, local file, both streams, object data and metadata between requests.
        /// Prefix, marker and query parameters are not reset here and are handled by the methods
        /// that set them.
        /// </summary>
        private void ClearTransferParms()
        {
            Client.ResetHeaders();
            Client.LocalFile = null;
            Client.SetDownloadStream(null);
            Client.SetUploadStream(null);
            Client.ObjectData = String.Empty;
            Client.Metadata.Clear();
        }

        /// <summary>
        /// Creates a folder as a zero-length object at the folder key with content type
        /// "application/x-directory". The content type is cleared straight after, so later uploads
        /// do not inherit it.
        /// </summary>
        public override bool OnDirectoryCreate()
        {
            bool success = false;

            try {
                ClearTransferParms();
                string remoteFileSpec = GetRemoteFileSpec(true);

                success = IssueCommand("DirectoryCreate", () => {
                    using (var stream = new MemoryStream()) {
                        Client.SetUploadStream(stream);
                        Client.ContentType = "application/x-directory";
                        Client.CreateObject(remoteFileSpec);
                        Client.ContentType = String.Empty;
                        return true;
                    }
                });
                ClearTransferParms();
                
            } catch (nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: MakeDirectory Code: " + ex.Code.ToString() + " Message: " + ex.Message);
            }
            return success;
        }

        /// <summary>
        /// Reads an object's ACL with a GET on the object plus the "acl" query parameter, in the
        /// client's current bucket, and takes the response body from ObjectData. acl remains null
        /// unless the command succeeds.
        /// </summary>
        public bool GetACL(string remoteFileSpec, out string acl)
        {
            bool success = false;
            acl = null;
            try {
                ClearTransferParms();
                string response = null;

                success = IssueCommand("GetACL", () => {
                    Client.AddQueryParam("acl", "");
                    Client.SendCustomRequest("GET", remoteFileSpec, "");
                    response = Client.ObjectData;
                    return true;
                });
                ClearTransferParms();
                if (success)
                    acl = response;
            }
            catch (nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: GetACL Code: " + ex.Code.ToString() + " Message: " + ex.Message);
            }
            return success;
        }


        /// <summary>
        /// Applies an ACL by sending it as the body of a PUT with the "acl" query parameter.
        /// Client.Bucket is switched to destBucket for this request and then set back, so a rename
        /// in progress keeps working in its source bucket.
        /// </summary>
        public bool SetACL(string remoteFileSpec, string destBucket, string acl)
        {
            bool success = false;
            try {
                ClearTransferParms();
                Log.Info("Setting permissions on '" + remoteFileSpec + "' Bucket='" + destBucket + "'");
                
                string response = null;
                var bucket = Client.Bucket;
                success = IssueCommand("GetACL", () => {
                    Client.Bucket = destBucket;
                    Client.AddQueryParam("acl", "");
                    Client.SendCustomRequest("PUT", remoteFileSpec, acl);
                    return true;
                });
                Client.Bucket = bucket;
                ClearTransferParms();
                if (success)
                    acl = response;
            }
            catch (nsoftware.ZenleRix.ZenleRixException ex) {
                Log.Error("Exception: SetACL Code: " + ex.Code.ToString() + " Message: " + ex.Message);
            }
            return success;
        }


        /// <summary>
        /// Hands the raw command string straight to the client's Config.
        /// </summary>
        public override void OnSetConfig(string command)
        {
            Client.Config(command);
        }
    }
}
