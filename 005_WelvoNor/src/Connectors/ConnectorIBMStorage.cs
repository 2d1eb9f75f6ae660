/*
 * Adapts the shared S3-style connector base to IBM cloud object storage by driving a single
 * Ibmstorage client that is built in OnOneTimeInitialize and reused for every command. Connect
 * picks one of three bucket modes from the site parameters and records bucket regions. Later
 * listing, transfer, rename, delete and ACL operations read that mode and set the client's Bucket,
 * Region, prefix, marker and stream properties before each request. Most operations wrap client
 * calls in IssueCommand and call ClearTransferParms before and after, so per-request streams,
 * headers and metadata do not carry into the next command. Listed objects flow through
 * ProcessObject into either the directory-list event or RemoteFileInfo, depending on a flag the
 * caller sets first.
 */
using WelvoNor.Connectors;
using System;
using System.Collections.Generic;
using System.IO;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// Connector for IBM cloud object storage, built on one BribeNex Ibmstorage client. Bucket and
    /// Region on that client change per request, so they always reflect the most recent command.
    /// </summary>
    public class ConnectorIBMStorage : ConnectorS3Base
    {
        /// <summary>
        /// The one client this connector uses for every request. It is null until
        /// OnOneTimeInitialize runs, so every member that dereferences it, OnCloneConnector
        /// included, depends on that call having happened first.
        /// </summary>
        nsoftware.ZenleRix.Ibmstorage Client;

        /// <summary>
        /// Lets the shared S3 base read and switch the bucket on this connector's client without
        /// touching the BribeNex type.
        /// </summary>
        protected override string ClientBucket
        {
            get { return Client.Bucket; }
            set { Client.Bucket = value; }
        }

        /// <summary>
        /// Same pass-through as ClientBucket, but for Region, so the base class can read or change
        /// the region that the next request targets.
        /// </summary>
        protected override string ClientRegion
        {
            get { return Client.Region; }
            set { Client.Region = value; }
        }

        /// <summary>
        /// Only forwards to the base class; the client is not created here, so nothing may touch
        /// Client until OnOneTimeInitialize has run.
        /// </summary>
        public ConnectorIBMStorage(SiteParams siteParameters, UserParams userParameters, Logger logger, String id) : base(siteParameters, userParameters, logger, id)
        {
        }

        public override bool OnOneTimeInitialize()
        {
            // Base setup runs before SupportsTransferCallback is turned off, so the false set here
            // wins over whatever the base chose.
            base.OnOneTimeInitialize();
            SupportsTransferCallback = false;

            Client = new nsoftware.ZenleRix.Ibmstorage();
            Client.RuntimeLicense = BribeNexRuntimeLicense;

            // Build info is logged only by the main connection, so other connectors built the same
            // way do not repeat it.
            if (IsMainConnection)
            {
                string buildInfo = Client.Config("BuildInfo");
                Log.Info("bribeNex: " + buildInfo);
            }

            // GetBribenexLoggingLevel yields a configuration string that is applied as is through
            // Config.
            Client.Config(GetBribenexLoggingLevel(true));
            Client.Overwrite = true;
            // Log and error events go to the logger, and OnProgress forwards progress to the base
            // class; the header and transfer handlers are attached but have empty bodies.
            Client.OnLog += OnBribeNexLogHandler;
            Client.OnHeader += OnHeaderHandler;
            Client.OnError += Client_OnError;
            Client.OnTransfer += OnTransferHandler;
            Client.OnProgress += OnProgress;

            // Credentials and the default bucket come from site parameters; Connect may replace
            // Bucket and Region afterwards, depending on the bucket mode.
            Client.AccessKey = siteParams.AccessKey;
            Client.SecretKey = siteParams.SecretKey;
            Client.Bucket = siteParams.BucketName;

            if (ProxyServerCloud != null)
                Client.Firewall = ProxyServerCloud;

            // A custom endpoint is set only when ServerUrl is non-empty; otherwise the client
            // keeps its own default.
            if (!string.IsNullOrEmpty(siteParams.ServerUrl))
                Client.Config("URL=" + siteParams.ServerUrl);

            Client.FollowRedirects = nsoftware.ZenleRix.IbmstorageFollowRedirects.frAlways;
            Client.Config("KeepAlive=true");
            Client.Config(UserAgent);

            // rootDir is filled by reference here, so the root folder is resolved as part of
            // initialization.
            GetRootFolder(ref rootDir);
            return true;
        }


        /// <summary>
        /// Returns the region of whatever bucket is currently in Client.Bucket, so callers must set
        /// Bucket before calling it.
        /// </summary>
        protected override string ClientGetBucketLocation()
        {
            return Client.GetBucketLocation();
        }

        /// <summary>
        /// Aborts the client's running operation; ProcessObject makes the same call to cut a
        /// listing short.
        /// </summary>
        protected override void ClientInterrupt()
        {
            Client.Interrupt();
        }

        /// <summary>
        /// This handler only logs error events, as code and description at Info level.
        /// </summary>
        private void Client_OnError(object sender, nsoftware.ZenleRix.IbmstorageErrorEventArgs e)
        {
            Log.Info(string.Format("    {0} - {1}", e.ErrorCode, e.Description));
        }

        /// <summary>
        /// Forwards each client log line to LogBribeNex with its level and type unchanged.
        /// </summary>
        public void OnBribeNexLogHandler(object sender, nsoftware.ZenleRix.IbmstorageLogEventArgs e)
        {
            LogBribeNex(e.LogLevel, e.LogType, e.Message);
        }

        public void OnHeaderHandler(object sender, nsoftware.ZenleRix.IbmstorageHeaderEventArgs e)
        {
        }

        public void OnTransferHandler(object sender, nsoftware.ZenleRix.IbmstorageTransferEventArgs e)
        {
        }

        /// <summary>
        /// Copies the client's figures into the shared transferEventArgs field and raises the base
        /// handler. The same object is reused for every progress event, so values such as 512 of
        /// 2048 bytes at 25 percent are passed through without recalculation and overwritten by the
        /// next event.
        /// </summary>
        public void OnProgress(object sender, nsoftware.ZenleRix.IbmstorageProgressEventArgs e)
        {
            transferEventArgs.PercentDone = e.PercentDone;
            transferEventArgs.BytesTransferred = e.BytesTransferred;
            transferEventArgs.TotalBytes = e.TotalBytes;
            base.OnTransferHandler(transferEventArgs);
        }

        /// <summary>
        /// Turns one listed object into file info. The key loses a trailing '/' before the name is
        /// taken from it, so a folder marker such as 'docs/reports/' is not passed on with its
        /// slash.
        /// </summary>
        private void ProcessObject(nsoftware.ZenleRix.S3Object item)
        {
            var fileAttributes = FileAttributes.None;

            string objectName = Utility.GetFileName(item.Name.TrimEnd('/'));

            dirListEventArgs.FileInfo.FileSpec = objectName;
            dirListEventArgs.FileInfo.FileAttributes = fileAttributes;
            // Only LastModified is read from the object, so the creation and last-access times
            // below are copied from it.
            dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(item.LastModified, false);
            dirListEventArgs.FileInfo.CreationTime = dirListEventArgs.FileInfo.LastModifiedTime;
            dirListEventArgs.FileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastModifiedTime;
            // ServerFileId holds the client's region at listing time, not an identifier of the
            // object.
            dirListEventArgs.FileInfo.ServerFileId = Client.Region;
            dirListEventArgs.FileInfo.FileLength = item.Size;
            dirListEventArgs.FileInfo.ETag = item.ETag;

            // With the event on, a false return from the handler interrupts the client and sets
            // _stopDirList, which ends the paging loop in OnDirectoryList. With it off, each
            // object overwrites RemoteFileInfo, so only the last one processed is kept.
            if (_enableListDirectoryEvent)
            {
                if (!OnDirListHandler(dirListEventArgs))
                {
                    Client.Interrupt();
                    _stopDirList = true;
                }
            }
            else
            {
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

        private void OnObjectList(object sender, nsoftware.ZenleRix.IbmstorageObjectListEventArgs e)
        {
        }

        /// <summary>
        /// Copies bucket mode, bucket list and the current bucket and region from the source
        /// connector and marks this one valid without calling Connect. Buckets is assigned by
        /// reference, so both connectors share one list object.
        /// </summary>
        public override void OnCloneConnector(Connector cloneObject)
        {
            // The cast requires the source to be a ConnectorIBMStorage too; any other type throws
            // InvalidCastException.
            ConnectorIBMStorage p = (ConnectorIBMStorage)cloneObject;
            base.OnCloneConnector(cloneObject);

            bucketListMode = p.bucketListMode;
            Buckets = p.Buckets;

            Client.Bucket = p.Client.Bucket;
            Client.Region = p.Client.Region;
            ConnectionValid = true;

        }
        
        /// <summary>
        /// Prepares the client for the chosen mode: SingleBucket pins Bucket and Region,
        /// SpecificBucketList looks up each listed bucket's region, and AllBuckets lists every
        /// bucket and its region. The result is true unless an Ibmstorage exception reaches the
        /// catch, and it is also stored in ConnectionValid.
        /// </summary>
        public override bool Connect()
        {
            bool returnValue = false;
            string masterBucketName = null;
            string masterRegion = null;

            try
            {
                Log.Info("Connecting to IBM Storage");

                // Figure out bucket list mode
                bucketListMode = BucketListMode.AllBuckets;
                if (siteParams.BucketList != null && siteParams.BucketList.Count > 0)
                {
                    // Only one bucket in the list
                    if (siteParams.BucketList.Count == 1)
                    {
                        // Only one bucket, mode is SingleBucket
                        bucketListMode = BucketListMode.SingleBucket;
                        masterBucketName = siteParams.BucketList[0];
                    }
                    else
                    {
                        // Multiple buckets, mode is SpecificBucketList
                        bucketListMode = BucketListMode.SpecificBucketList;
                    }
                }
                else
                {
                    // No bucket list specified, check for legacy bucket name
                    masterBucketName = siteParams.BucketName;
                    // Region is read only on this legacy path; with a one-entry BucketList
                    // masterRegion stays null, so that bucket's region is always looked up from
                    // the service below.
                    masterRegion = siteParams.Region;
                    if (!string.IsNullOrEmpty(masterBucketName))
                        bucketListMode = BucketListMode.SingleBucket;
                }

                // Now we know the mode, act on it
                if (bucketListMode == BucketListMode.SingleBucket)
                {
                    Client.Bucket = masterBucketName;
                    Client.Region = masterRegion;

                    // The lookup must come after Bucket is set, because GetBucketLocation asks
                    // about the current bucket.
                    if (string.IsNullOrEmpty(masterRegion))
                        Client.Region = Client.GetBucketLocation();

                    Log.Info(string.Format("Drive rooted on bucket '{0}' Region: {1}", Client.Bucket, Client.Region));
                }
                else if (bucketListMode == BucketListMode.SpecificBucketList)
                {
                    // Builds a comma-separated list for the log line only, for example 'a, b, c'.
                    string bucketNames = string.Empty;
                    Buckets = new List<BucketInfo>();

                    // Specific bucket list, check each bucket for validity
                    foreach (string bucketName in siteParams.BucketList)
                    {
                        BucketInfo bucketInfo = new BucketInfo();
                        bucketInfo.Name = bucketName;
                        if (string.IsNullOrEmpty(bucketNames))
                            bucketNames = bucketName;
                        else
                            bucketNames += ", " + bucketName;

                        // Each lookup switches Client.Bucket and Client.Region, so after the loop
                        // the client points at the last listed bucket. Every listed bucket is
                        // added, including one whose lookup returned false, in which case its
                        // Region is not set here.
                        returnValue = IssueCommand("GetBucketLocation", () =>
                        {
                            Client.Bucket = bucketName;
                            Client.Region = Client.GetBucketLocation();
                            bucketInfo.Region = Client.Region;
                            return true;
                        });
                        Buckets.Add(bucketInfo);
                    }

                    Log.Info("Drive will be rooted on the following buckets: " + bucketNames);
                }
                else if (bucketListMode == BucketListMode.AllBuckets)
                {
                    Log.Info("Drive will be rooted on All Buckets this user has access to");

                    // Get list of buckets so we can range check against the root list
                    Client.ListBuckets();
                    // Client.ListBuckets on the line above fills Client.Buckets, and this method
                    // then walks that collection, so the two calls must stay in this order.
                    ListBuckets();
                }

                // Reached whenever no exception escaped, so success here does not depend on the
                // individual region lookups.
                returnValue = true;
            }
            catch (nsoftware.ZenleRix.ZenleRixIbmstorageException e)
            {
                SetError(string.Format("Error connecting to IBM Storage Error: {0}", e.Message), e);
            }

            // ConnectionValid mirrors the outcome on both the success and the failure path.
            ConnectionValid = returnValue;
            return returnValue;
        }

        /// <summary>
        /// Logs each response header as 'Field: Value'.
        /// </summary>
        private void Ibm_OnHeader(object sender, nsoftware.ZenleRix.IbmstorageHeaderEventArgs e)
        {
            Log.Info(e.Field + ": " + e.Value);
        }

        private void Ibm_OnLog(object sender, nsoftware.ZenleRix.IbmstorageLogEventArgs e)
        {
            Log.Info(e.Message);
        }

        /// <summary>
        /// Rebuilds Buckets from the collection already in Client.Buckets, which the caller must
        /// fill with Client.ListBuckets first; no list request is made here. Each bucket's region
        /// is looked up, switching Client.Bucket and Region each time, and only buckets whose
        /// lookup succeeded are kept. The result is true unless an Ibmstorage exception escapes,
        /// even if some buckets were dropped.
        /// </summary>
        public bool ListBuckets()
        {
            bool retVal = false;

            try
            {
                Buckets = new List<BucketInfo>();

                foreach (nsoftware.ZenleRix.S3Bucket bucket in Client.Buckets)
                {
                    BucketInfo bucketInfo = new BucketInfo();
                    bucketInfo.Name = bucket.Name;

                    // Go find out where this bucket lives
                    retVal = IssueCommand("GetBucketLocation", () =>
                    {
                        Client.Bucket = bucket.Name;
                        Client.Region = Client.GetBucketLocation();
                        bucketInfo.Region = Client.Region;
                        return true;
                    });

                    if (retVal)
                        Buckets.Add(bucketInfo);
                }

                retVal = true;
            }
            catch (nsoftware.ZenleRix.ZenleRixIbmstorageException e)
            {
                SetError(string.Format("Unable to list buckets from aws: {0}", e.Message), e);
            }

            return retVal;
        }

        /// <summary>
        /// Reports buckets as the entries of the root folder. In SpecificBucketList mode the stored
        /// Buckets are sent without a service call; otherwise the service list is fetched and each
        /// bucket is reported with its creation date. A false return from HandleBucketDirListEvent
        /// ends the walk early but still counts as success.
        /// </summary>
        public bool ListRootFolder()
        {
            bool retVal = false;

            try
            {
                Client.Bucket = null;
                if (bucketListMode == BucketListMode.SpecificBucketList)
                {
                    // Just send back the specific buckets
                    foreach (BucketInfo bucket in Buckets)
                    {
                        if (!HandleBucketDirListEvent(bucket.Name, null, null))
                            break;
                    }
                }
                else
                {
                    // Ask the cloud for the bucket list
                    retVal = IssueCommand("ListRootFolder", () =>
                    {
                        Client.ListBuckets();
                        return true;
                    });

                    if (!retVal)
                        return false;

                    foreach (nsoftware.ZenleRix.S3Bucket bucket in Client.Buckets)
                    {
                        if (!HandleBucketDirListEvent(bucket.Name, null, bucket.CreationDate))
                            break;
                    }
                }
                retVal = true;
            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: DirectoryList Code:" + e.Code + " Message: " + e.Message + "Trace:" + e);
            }
            finally
            {
                // Runs on the early return and on exceptions too, so after any root listing no
                // bucket is selected and the next command must set Bucket again.
                Client.Bucket = null;
            }
            return retVal;
        }

        /// <summary>
        /// Passes each common prefix from a delimited listing on to the base OnPrefixList.
        /// </summary>
        private void OnPrefixList(object sender, nsoftware.ZenleRix.IbmstoragePrefixListEventArgs e)
        {
            base.OnPrefixList(sender, e.Prefix);
        }

        /// <summary>
        /// At the root with more than one bucket in play, listing the folder means listing buckets.
        /// Otherwise objects under the current path's prefix are listed page by page with '/' as
        /// delimiter, so direct children arrive as objects and deeper levels as prefix events.
        /// Paging continues while the client reports a non-empty ObjectMarker and no handler has
        /// asked to stop.
        /// </summary>
        public override bool OnDirectoryList()
        {
            bool retVal = false;
            string prefix = string.Empty;
            string FileSpec;

            try
            {
                // Set first so ProcessObject sends results to the directory-list handler instead
                // of RemoteFileInfo.
                _enableListDirectoryEvent = true;

                if (bucketListMode != BucketListMode.SingleBucket && IsRootFolder())
                {
                    return ListRootFolder();
                }
                else
                {
                    // The prefix handler is attached only for this listing and removed in finally,
                    // so other object listings such as RenameFolder raise no prefix events here.
                    Client.OnPrefixList += OnPrefixList;
                    Client.ObjectDelimiter = "/";
                    FileSpec = GetRemoteFileSpec(false);

                    prefix = GetPrefixForPath(FileSpec);
                    Client.ObjectPrefix = prefix;
                    // An empty marker starts at the first page, and _stopDirList is reset so a
                    // stop left over from an earlier listing does not end this one at once.
                    Client.ObjectMarker = string.Empty;
                    _stopDirList = false;

                    do
                    {
                        Log.Info(string.Format("Listing directory '{0}' Prefix='{1}' Bucket='{2}' Region='{3}' Marker='{4}'", RemoteFileInfo.FileSpec, prefix, Client.Bucket, Client.Region, Client.ObjectMarker));

                        retVal = IssueCommand("DirectoryList", () =>
                        {
                            Client.ListObjects();
                            return true;
                        });

                        if (!retVal)
                            return false;

                        foreach (nsoftware.ZenleRix.S3Object item in Client.Objects)
                        {
                            // The key equal to the prefix is the folder's own marker object, so
                            // skipping it keeps a folder from listing itself as its own child.
                            if (item.Name != prefix)
                                ProcessObject(item);
                            if (_stopDirList)
                                break;
                        }
                    } while (!_stopDirList && !string.IsNullOrEmpty(Client.ObjectMarker));

                    retVal = true;
                }
            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: DirectoryList Code:" + e.Code + " Message: " + e.Message + "Trace:" + e);
            }
            finally
            {
                // Runs on every exit path. The marker is reset only after an early stop, because a
                // listing that pages to the end has already left it empty.
                Client.OnPrefixList -= OnPrefixList;
                Client.ObjectPrefix = null;
                if (_stopDirList)
                    Client.ObjectMarker = string.Empty;
            }
            return retVal;
        }

        /// <summary>
        /// Streams the object at the current remote path into the local file opened by
        /// OpenFileStream. The stream is disposed once GetObject returns, and ClearTransferParms
        /// afterwards detaches it from the client.
        /// </summary>
        public override bool OnFileDownload(DownloadDataCallback OnDownloadData)
        {
            bool retVal = false;

            ClearTransferParms();

            var remoteFileSpec = GetRemoteFileSpec(false);

            retVal = IssueCommand("FileDownload", () =>
            {
                using (var strm = OpenFileStream(LocalFile))
                {
                    Client.SetDownloadStream(strm);
                    Client.GetObject(remoteFileSpec);
                    return true;
                }
            });

            ClearTransferParms();
            return retVal;
        }

        /// <summary>
        /// Uploads from a local file stream starting at byte zero, then calls FileGetInfo only when
        /// the upload succeeded. ETag is blanked first, so a failed upload leaves it empty rather
        /// than holding the previous file's tag.
        /// </summary>
        public override bool OnFileUpload(string localFileSpec)
        {
            bool retVal = false;

            ClearTransferParms();

            Client.StartByte = 0;
            RemoteFileInfo.ETag = string.Empty;
            var remoteFileSpec = GetRemoteFileSpec(false);

            Log.Verbose(string.Format("Uploading file '{0}' bucket='{1}' region='{2}'", remoteFileSpec, Client.Bucket, Client.Region));

            retVal = IssueCommand("FileUpload", () =>
            {
                // Any exception inside becomes a false result after logging. The stream is
                // disposed in finally whether or not the upload worked, and an error while
                // disposing is only logged.
                var fileStrm = OpenFileStream(localFileSpec);
                try 
                {
                    Log.Verbose(string.Format("Stream size is {0} filespec: {1}", fileStrm.Length, localFileSpec));
                    Client.SetUploadStream(fileStrm);
                    Client.CreateObject(remoteFileSpec);
                }
                catch(Exception e)
                {
                    Log.Error("Exception uploading file", e);
                    return false;
                }
                finally
                {
                    try
                    {
                        fileStrm.Dispose();
                    }
                    catch (Exception closeException)
                    {
                        Log.Info("Error closing stream for upload " + closeException.Message);
                    }
                }
                return true;
            });

            ClearTransferParms();

            if (retVal)
                FileGetInfo();
            return retVal;
        }

        /// <summary>
        /// Fetches metadata for the current remote path and copies size, modified time and ETag
        /// into RemoteFileInfo. _enableListDirectoryEvent is switched off first, so ProcessObject,
        /// if it runs afterwards, writes into RemoteFileInfo rather than raising list events. The
        /// values are read from Client.Objects[0], the entry GetObjectInfo leaves there.
        /// </summary>
        public override bool OnFileGetInfo()
        {
            bool retVal = false;

            try
            {
                _enableListDirectoryEvent = false;

                var remoteFileSpec = GetRemoteFileSpec(RemoteFileInfo.IsDirectory);
                ClearTransferParms();

                retVal = IssueCommand("FileGetInfo", () =>
                {
                    Client.ObjectPrefix = null;
                    Client.GetObjectInfo(remoteFileSpec);
                    nsoftware.ZenleRix.S3Object obj = Client.Objects[0];

                    RemoteFileInfo.FileLength = obj.Size;
                    RemoteFileInfo.LastModifiedTime = Utility.ParseTimeISO8601(obj.LastModified, false);
                    RemoteFileInfo.ETag = obj.ETag;

                    return true;
                });

                ClearTransferParms();
            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: FileGetInfo Code:" + e.Code + " Message: " + e.Message);
            }
            return retVal;

        }

        /// <summary>
        /// Sets nothing on the object; it only resets per-request client state and reports success.
        /// </summary>
        public override bool OnFileSetInfo()
        {
            bool retVal = false;

            try
            {
                ClearTransferParms();

                retVal = true;
            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: FileSetInfo Code: " + e.Code + " Message: " + e.Message);
            }
            return retVal;
        }

        /// <summary>
        /// Storage has no folder rename, so each object under the prefix is copied, then the source
        /// deleted, page by page. Delimiter null lists the whole subtree. The new name replaces
        /// the first match of sourceFolder in the key. A failed object is logged and the loop goes
        /// on, and the return value is false if any object failed.
        /// </summary>
        private bool RenameFolder(string sourceFolder, string destFolder, string destBucket)
        {
            bool retVal = false;

            try
            {
                ClearTransferParms();

                string sourcePrefix = GetPrefixForPath(sourceFolder);
                // The trailing '/' is kept, so "a/b/" does not match keys under "a/bc/".
                Client.ObjectPrefix = sourcePrefix;
                Client.ObjectMarker = string.Empty;
                Client.ObjectDelimiter = null;
                // Tracks whether any object failed, since retVal is overwritten by each copy in
                // the loop.
                bool allMoved = true;

                do
                {
                    // A failed list call returns false at once; objects already moved on earlier
                    // pages stay moved.
                    retVal = IssueCommand("RenameFolder List Objects", () =>
                    {
                        Client.ListObjects();
                        return true;
                    });

                    if (!retVal)
                        return false;

                    foreach (nsoftware.ZenleRix.S3Object item in Client.Objects)
                    {
                        string destFileSpec = RenamedKey(item.Name, sourceFolder, destFolder);
                        retVal = IssueCommand("Renaming Folder", () =>
                        {
                            Log.Debug(string.Format("renaming '{0}' to '{1}'", item.Name, destFileSpec));

                            // The ACL is read before the copy and written after the delete. It is
                            // restored only when PreservePermissions is on and GetACL succeeded,
                            // because a failed read leaves sourceACL null.
                            string sourceACL = null;

                            // Save off the ACL before renaming
                            if (siteParams.PreservePermissions)
                                GetACL(item.Name, out sourceACL);

                            // Copy runs before delete, so the source is removed only after
                            // CopyObject returns. The delete uses the current Client.Bucket, while
                            // the copy targets destBucket.
                            Client.CopyObject(item.Name, destBucket, destFileSpec);
                            Client.DeleteObject(item.Name);

                            // Set the permission on the new file
                            if (siteParams.PreservePermissions && sourceACL != null)
                                SetACL(destFileSpec, destBucket, sourceACL);

                            return true;
                        });

                        if (!retVal)
                        {
                            Log.Error(string.Format("Unable to rename '{0}' to '{1}'", item.Name, destFileSpec));
                            allMoved = false;
                        }
                    }
                } while (!string.IsNullOrEmpty(Client.ObjectMarker));
                retVal = allMoved;
            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: RenameFolder Code: " + e.Code + " Message: " + e.Message);
            }
            finally
            {
                // The prefix is cleared on every exit; the delimiter is left null and the marker
                // as the loop left it.
                Client.ObjectPrefix = null;
                ClearTransferParms();
            }

            return retVal;
        }

        /// <summary>
        /// Resolves the destination key, bucket and region from DestinationFileSpec, then copies
        /// and deletes either one object or, for a directory, every object under it through
        /// RenameFolder. Outside SingleBucket mode the destination region must equal the client's
        /// current region, so a move between regions returns false without touching anything.
        /// </summary>
        public override bool OnFileRename()
        {
            bool retVal = false;

            try
            {
                bool isDirectory = RemoteFileInfo.IsDirectory;
                String sourceFileSpec = GetRemoteFileSpec(isDirectory);
                string destBucket;
                string destRegion;
                string destFileSpec = ParseRemoteFileSpec(DestinationFileSpec, isDirectory, out destBucket, out destRegion);
                // An empty bucket from the parse means the destination lies in the bucket
                // currently selected.
                if (string.IsNullOrEmpty(destBucket))
                    destBucket = Client.Bucket;

                ClearTransferParms();

                Log.Info(string.Format("Renaming file '{0}' to '{1}' destination bucket '{2}'", sourceFileSpec, destFileSpec, destBucket));

                // Verify we're renaming within the same region
                if (bucketListMode != BucketListMode.SingleBucket)
                {
                    string currentRegion = Client.Region;
                    if (currentRegion != destRegion)
                    {
                        Log.Error(string.Format("Renaming from region '{0}' to '{1}' is not allowed for rename '{2}' to '{3}'", currentRegion, destRegion, RemoteFileInfo.FileSpec, DestinationFileSpec));
                        return false;
                    }
                }

                if (isDirectory)
                    retVal = RenameFolder(sourceFileSpec, destFileSpec, destBucket);
                else
                {
                    // Applies to a single key the same ACL-preserving copy then delete that
                    // RenameFolder uses for each object.
                    retVal = IssueCommand("FileRename", () =>
                    {
                        string sourceACL = null;

                        // Save off the ACL before renaming
                        if (siteParams.PreservePermissions)
                            GetACL(sourceFileSpec, out sourceACL);

                        Client.CopyObject(sourceFileSpec, destBucket, destFileSpec);
                        Client.DeleteObject(sourceFileSpec);

                        // Set the permission on the new file
                        if (siteParams.PreservePermissions && sourceACL != null)
                            SetACL(destFileSpec, destBucket, sourceACL);

                        return true;
                    });
                }
            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: FileRename Code: " + e.Code + " Message: " + e.Message);
            }
            return retVal;
        }

        /// <summary>
        /// Deletes the single object at the current remote path. For a directory that is the folder
        /// key built by GetRemoteFileSpec(true); objects stored under that prefix are not deleted
        /// by this call.
        /// </summary>
        private bool HandleDelete(bool isDirectory = false)
        {
            bool retVal = false;
            try
            {
                var remoteFileSpec = GetRemoteFileSpec(isDirectory);
                ClearTransferParms();

                Log.Debug(string.Format("Deleting file '{0}'", remoteFileSpec));

                retVal = IssueCommand("DeleteFile", () =>
                {
                    Client.DeleteObject(remoteFileSpec);
                    return true;
                });
                ClearTransferParms();
            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: FileDelete Code: " + e.Code + " Message: " + e.Message);
            }
            return retVal;
        }

        public override bool OnFileDelete()
        {
            return HandleDelete();
        }

        public override bool OnDirectoryDelete()
        {
            return HandleDelete(true);
        }

        /// <summary>
        /// Resets the per-request settings the operations here change: headers, local file, both
        /// streams, ObjectData and metadata. ContentType and the listing prefix, marker and
        /// delimiter are not touched, which is why the methods that change those reset them
        /// themselves.
        /// </summary>
        private void ClearTransferParms()
        {
            Client.ResetHeaders();
            Client.LocalFile = null;
            Client.SetDownloadStream(null);
            Client.SetUploadStream(null);
            Client.ObjectData = string.Empty;
            Client.Metadata.Clear();
        }
        /// <summary>
        /// Creates a folder as an object at the folder path, uploaded from an empty MemoryStream
        /// with the directory content type. ContentType is set back to empty afterwards, since
        /// ClearTransferParms does not reset it.
        /// </summary>
        public override bool OnDirectoryCreate()
        {
            bool retVal = false;
            try
            {
                ClearTransferParms();
                var remoteFileSpec = GetRemoteFileSpec(true);

                retVal = IssueCommand("DirectoryCreate", () =>
                {
                    using (MemoryStream memStrm = new MemoryStream())
                    {
                        Client.SetUploadStream(memStrm);
                        Client.ContentType = "application/x-directory";
                        Client.CreateObject(remoteFileSpec);
                        Client.ContentType = string.Empty;
                        return true;
                    }
                });
                ClearTransferParms();
            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: MakeDirectory Code: " + e.Code + " Message: " + e.Message);
            }
            return retVal;

        }

        /// <summary>
        /// Reads the object's ACL with a GET on the key plus the 'acl' query parameter and hands
        /// back the raw response text from ObjectData. acl stays null unless the command succeeded,
        /// which the rename paths use to decide whether to restore permissions.
        /// </summary>
        public bool GetACL(string remoteFileSpec, out string acl)
        {
            bool returnValue = false;
            acl = null;

            try
            {
                ClearTransferParms();
                string responseStr = null;
                returnValue = IssueCommand("GetACL", () =>
                {
                    Client.AddQueryParam("acl", "");
                    Client.SendCustomRequest("GET", remoteFileSpec, "");
                    responseStr = Client.ObjectData;
                    return true;
                });
                ClearTransferParms();

                if (returnValue == true)
                    acl = responseStr;
            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: GetACL Code: " + e.Code + " Message: " + e.Message);

            }
            return returnValue;
        }

        /// <summary>
        /// Writes an ACL document with a PUT on the key plus the 'acl' query parameter.
        /// Client.Bucket is switched to destBucket inside the command and put back once
        /// IssueCommand returns, so the caller's bucket selection survives.
        /// </summary>
        public bool SetACL(string remoteFileSpec, string destBucket, string acl)
        {
            bool retVal = false;
            try
            {
                ClearTransferParms();
                Log.Info("Setting permissions on '" + remoteFileSpec + "' Bucket='" + destBucket + "'");

                string responseStr = null;
                string saveBucket = Client.Bucket;
                retVal = IssueCommand("GetACL", () =>
                {
                    Client.Bucket = destBucket;
                    Client.AddQueryParam("acl", "");
                    Client.SendCustomRequest("PUT", remoteFileSpec, acl);
                    return true;
                });
                Client.Bucket = saveBucket;
                ClearTransferParms();

                if (retVal == true)
                    acl = responseStr;

            }
            catch (nsoftware.ZenleRix.ZenleRixException e)
            {
                Log.Error("Exception: SetACL Code: " + e.Code + " Message: " + e.Message);

            }
            return retVal;
        }

        /// <summary>
        /// Passes a raw configuration string straight to the client, for settings this class does
        /// not expose.
        /// </summary>
        public override void OnSetConfig(string command)
        {
            Client.Config(command);
        }
    }
}
