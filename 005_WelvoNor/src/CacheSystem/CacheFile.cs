using System;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using ZalneTec;
using System.Text;

// Benefit of backing store
// - can support big files that cannot fit into memory
// - can reuse without new download provided file times match

namespace WelvoNor.CacheSystem
{ 
    public class CacheFile 
    {
        /// <summary>
        /// When set, final close is deferred to FinalCloseHandler, which sends the metadata with
        /// FileSetInfo; it is cleared after a successful upload and at the end of every final
        /// close.
        /// </summary>
        public bool MetadataDirty { get; set; } = false;
        /// <summary>
        /// Set by Delete. DoFinalClose then removes the cache file, the database row and, unless
        /// DeleteCacheFileOnly is set, the parent listing entry; stale checks and the final-close
        /// upload are skipped while it is set.
        /// </summary>
        public bool DeleteOnClose { get; set; } = false;
        /// <summary>
        /// When true, final close keeps the parent directory listing entry; Rename uses this when
        /// it discards the cache item of a destination it is replacing, since the moved item takes
        /// over that name.
        /// </summary>
        public bool DeleteCacheFileOnly { get; set; } = false;

        /// <summary>
        /// Cache info used by the background stream, kept apart from CacheInfo. It starts Invalid,
        /// and DoFinalClose only treats a background download as finished when this info is valid.
        /// </summary>
        private CacheInfo asyncCacheInfo;
        private LoggerInstance Log;
        /// <summary>
        /// Recursion is allowed because locked entry points call others that lock again on the same
        /// thread, e.g. Rename holds the write lock and calls Download, which takes the read lock.
        /// The same lock object is passed to CacheDirectory. It is disposed at the end of
        /// DoFinalClose.
        /// </summary>
        private ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        // Current number of opens against this file
        private int _refCounter = 1;
        
        // Only used if it's a directory
        CacheDirectory directory = null;
        /// <summary>
        /// Created once in the constructor; IsCachedFileStale passes it the cache info, a fresh
        /// connector and CacheParams.
        /// </summary>
        CacheValidate validate;

        // Record state
        private bool _preventStateChange = false;

        // Used for stale validation checks
        private bool _validatedFile = false;

        // Upload transfer errors
        private bool _uploadFailed = false;

        /// <summary>
        /// Built from info.Clone() in the constructor; the database only sees changes made here
        /// when UpdateFileChanges or CacheDatabase.FileUpdate is called.
        /// </summary>
        public CacheInfo CacheInfo { get; }

        /// <summary>
        /// Reads and writes CacheInfo.SyncNeeded, so the pending-sync state is stored with the
        /// cache info rather than in a field of this class.
        /// </summary>
        public bool Modified
        {
            get
            {
                return CacheInfo.SyncNeeded;
            }

            set
            {
                // SyncNeeded, the upload failure flag and the change token change together under
                // myLock, the same lock DownloadUpdate and DoFinalClose hold while they check
                // Modified or compare tokens.
                lock (myLock)
                {
                    CacheInfo.SyncNeeded = value;

                    // Any assignment, true or false, clears the recorded upload failure, so after
                    // a new write CanProceedWithFinalClose tries to upload again instead of
                    // closing straight away.
                    _uploadFailed = false;

                    if (value)
                    {
                        CacheInfo.FileInfo.LastModifiedTime = Utility.GetCurrentTime();
                        // Each change gets a new token. FinalCloseHandler and DoFinalClose compare
                        // a token captured earlier with this one to tell whether data changed in
                        // between.
                        changeToken = Utility.GetChangeToken();
                    }
                }

                if (value) AcquireForModify();
            }
        }

        /// <summary>
        /// When set, DoFinalClose notifies with flushPending true and asks the manager to flush the
        /// closed file, the same path used when caching is disabled.
        /// </summary>
        public bool FlushFromCacheOnClose { get; set; }

        CacheManager cacheManager { get; }

        // File stream is used for remote or cached files
        private CacheFileStream fileStream = null;
        // Local memory stream is used when performing
        // a transform on a remote file.  Google docs are the first
        // example.
        private MemoryStream localStream = null;
        /// <summary>
        /// True only when the constructor built the in-memory shortcut stream; Read then serves
        /// bytes from memory instead of from a cache file.
        /// </summary>
        public bool UsingLocalStream { get { return localStream != null; } }

        /// <summary>
        /// Downloads into localCacheFileSpecAsync and records into asyncCacheInfo; it is created
        /// only for ordinary files.
        /// </summary>
        private CacheFileStream fileStreamAsync = null;
        /// <summary>
        /// Set as the background stream's transfer interrupt. DownloadUpdate only downloads when
        /// StartTransfer returns true, and clears TransferInProgress afterwards.
        /// </summary>
        private FileTransferInterrupt fileUpdateInterrupt = new FileTransferInterrupt();
        /// <summary>
        /// Started by CanProceedWithFinalClose and completed in FinalCloseHandler's finally block;
        /// AcquireWriteLock waits on it, so a deferred upload finishes first.
        /// </summary>
        private FileTransferInterrupt fileUploadInterrupt = new FileTransferInterrupt();
        /// <summary>
        /// Task running FinalCloseHandler; it stays null until CanProceedWithFinalClose defers a
        /// close.
        /// </summary>
        private Task<bool> _taskFinalClose = null;

        /// <summary>
        /// Open entry of the containing directory; may be null. Its listing is updated after
        /// uploads, downloads, deletes and renames through GetDirectory.
        /// </summary>
        private CacheFile _parentDirectory = null;

        public Task<bool> GetFinalCloseTask() { return _taskFinalClose; }
        public CacheFile GetParentDirectory() { return _parentDirectory; }

        public event OnFileValidateHandler OnFileValidate;
        public event OnFileUpdateInBackgroundHandler OnFileUpdateInBackground;
        public event OnFileRemovedFromCacheHandler OnFileRemovedFromCache;
        public event OnFileUpdatedInCacheHandler OnFileUpdatedInCache;

        /// <summary>
        /// Short monitor lock for flags and the change token, separate from cacheLock, so these can
        /// be read and changed while a reader holds cacheLock.
        /// </summary>
        private readonly object myLock = new object();
        private string changeToken;
        /// <summary>
        /// Token captured when final close is deferred. If a write stamps a new token before the
        /// handler runs, the handler returns without uploading.
        /// </summary>
        private string tokenForFinalCloseHandler;
        /// <summary>
        /// Token captured when DownloadUpdate begins; DoFinalClose only promotes the background
        /// file when this still equals changeToken.
        /// </summary>
        private string tokenForBackgroundUpdate;

        /// <summary>
        /// Set in the constructor to the directory or the file section of the site's cache
        /// parameters.
        /// </summary>
        public CacheFileParams CacheParams;

        public string FileSpec { get { return CacheInfo.FileSpec; } }
        public bool IsDirectory { get { return CacheInfo.FileInfo.IsDirectory; } }
        public bool IsFile { get { return !CacheInfo.FileInfo.IsDirectory; } }

        /// <summary>
        /// True when the manager's name rule marks the item local only, or for a Google Docs item.
        /// Local-only items skip stale checks, server delete, server rename and upload; Rename
        /// reassigns it for the new name.
        /// </summary>
        public bool IsLocalOnly { get; set; }
        public SiteParams SiteParams { get; set; }

        /// <summary>
        /// Path of the main cache file, fixed when the instance is built; DoFinalClose records its
        /// length and renames the background file onto it.
        /// </summary>
        string localCacheFileSpec;
        /// <summary>
        /// Separate path for the background download, so a running update never writes to the file
        /// that is being read.
        /// </summary>
        string localCacheFileSpecAsync;

        //-------------------------------------------------------------------------------

        public CacheFile(CacheManager manager, bool addedToCache, CacheInfo info, CacheManager.OpenOptions openOptions,
             SiteParams siteParams, CacheFile parentDirectory = null)
        {
            cacheManager = manager;
            Log = cacheManager.GetLoggerInstance();

            CacheInfo = info.Clone();
            _parentDirectory = parentDirectory;

            SiteParams = siteParams;

            localCacheFileSpec = cacheManager.GetCacheFileSpec(CacheInfo);
            // Passing true gives the separate background path, which DoFinalClose renames over the
            // main path or deletes.
            localCacheFileSpecAsync = cacheManager.GetCacheFileSpec(CacheInfo, true);

            asyncCacheInfo = CacheInfo.Clone();
            // The background copy starts Invalid, so DoFinalClose does not promote anything unless
            // a download has finished.
            asyncCacheInfo.SetState(CacheState.Invalid);
            
            {
                long localFileLength;
                bool haveCachedFile = false;
                // haveCachedFile becomes true only when GetFileLength succeeds, and that length is
                // kept as FileLengthWhenOpened.
                if (Utility.GetFileLength(localCacheFileSpec, out localFileLength))
                {
                    CacheInfo.FileLengthWhenOpened = localFileLength;
                    haveCachedFile = true;
                }

                IsLocalOnly = cacheManager.IsFileNameLocalOnly(CacheInfo.FileSpec, IsDirectory)
                    || CacheInfo.FileInfo.IsGoogleDoc;
                
                // If not found and not being created, then set as not valid
                if (!haveCachedFile)
                {
                    // Opening an existing item with no cache file means its data has to be
                    // fetched, so it is invalidated; when the file is being created, the empty
                    // local file is already the right content and the state is kept.
                    if (!openOptions.HasFlag(CacheManager.OpenOptions.CreatingFile))
                        Invalidate();
                }
            }

            if (IsDirectory)
            {
                // The listing object is given this instance's cacheLock, so listing work and file
                // access use one lock.
                directory = new CacheDirectory(localCacheFileSpec, CacheInfo, cacheManager.ConnectorManager,
                    Log, cacheLock, IsLocalOnly);
                CacheParams = SiteParams.CacheParams.Directory;
            }
            else
            {
                CacheParams = SiteParams.CacheParams.File;

                if (CacheInfo.FileInfo.IsGoogleDoc)
                {
                    // A missing URL becomes an empty string before the shortcut text is built from
                    // it and the MIME type.
                    string url = CacheInfo.FileInfo.Metadata.FileUrl ?? "";

                    string googleShortFile = GoogleDocs.GetShortcutFileData(
                        url, CacheInfo.FileInfo.Metadata.MimeType );

                    byte[] array = Encoding.UTF8.GetBytes(googleShortFile);
                    // The shortcut text, UTF-8 encoded, is served by Read from memory; no main or
                    // background stream is created in this branch.
                    localStream = new MemoryStream(array);
                }
                else
                {
                    fileStream = new CacheFileStream(manager.ConnectorManager, CacheInfo, localCacheFileSpec, Log);
                    fileStream.StreamName = "main";
                    // When the main stream finishes downloading, OnFileDownloaded refreshes the
                    // validation time, the database and the parent listing.
                    fileStream.OnFileDownloaded += OnFileDownloaded;

                    fileStreamAsync = new CacheFileStream(cacheManager.ConnectorManager, asyncCacheInfo, localCacheFileSpecAsync, Log);
                    fileStreamAsync.StreamName = "background";
                    // The background stream writes to the async path with asyncCacheInfo, and
                    // fileUpdateInterrupt lets its transfer be interrupted.
                    fileStreamAsync.TransferInterrupt = fileUpdateInterrupt;
                }
            }

            validate = new CacheValidate(SiteParams, Log);

            // Runs last because it subscribes to the directory's listing event, which needs
            // directory to be built first for folders.
            SetupEventHandlers();
        }

        /// <summary>
        /// After this, PreAccessCheck skips stale checks; directories reload their listing with
        /// EnsureFileIsValid, while files are only marked as validated.
        /// </summary>
        public void Invalidate()
        {
            CacheInfo.Invalidate();
        }

        /// <summary>
        /// While true, PreAccessCheck returns at once. Rename sets it on the destination directory
        /// during a move, so GetDirectory calls there neither validate nor refresh that listing.
        /// </summary>
        public void SetPreventStateChange(bool prevent)
        {
            lock (myLock)
            {
                _preventStateChange = prevent;
            }
        }

        /// <summary>
        /// Each call adds another subscription to every event, so calling it twice would make the
        /// manager's handlers run twice per event.
        /// </summary>
        public void SetupEventHandlers()
        {
            OnFileValidate += cacheManager.OnFileValidateHandler;

            if (IsDirectory) directory.OnAddFilesToListing += cacheManager.OnAddFilesToListing;

            OnFileUpdateInBackground += cacheManager.OnFileUpdateInBackground;
            OnFileRemovedFromCache += cacheManager.OnFileRemovedFromCacheHandler;
            OnFileUpdatedInCache += cacheManager.OnFileUpdatedInCacheHandler;
        }

        //-------------------------------------------------------------------------------

        public void SetParentDirectory(CacheFile parentDirectory)
        {
            _parentDirectory = parentDirectory;
        }

        /// <summary>
        /// Returns the main stream; it is null for directories and for the in-memory shortcut, so
        /// callers only use it for ordinary files.
        /// </summary>
        public CacheFileStream GetFileStream(bool async = false)
        {
            return fileStream;
        }

        //-------------------------------------------------------------------------------
        public void AcquireWriteLock()
        {
            // Waits for any deferred final-close upload, which is tracked by fileUploadInterrupt,
            // to finish first.
            Log.Info("Waiting for any transfers to complete for '" + CacheInfo.FileSpec + "'");
            fileUploadInterrupt.Wait();

            // Must acquire write lock here to prevent race conditions
            // where a file is opened with a write handle after we check it here but before we get
            // into Delete()
            // - e.g. Attempt to get write lock until data transfer is complete.
            Log.Info("Acquiring write lock for '" + CacheInfo.FileSpec + "'");
            // Entering the write lock blocks until every current reader and writer has left;
            // exiting at once means nothing is held on return, only that earlier holders are done.
            cacheLock.EnterWriteLock();
            cacheLock.ExitWriteLock();
        }
        public void AcquireForModify()
        {
        }

        /// <summary>
        /// Deletes on the server first, under the write lock. A connector failure returns false
        /// with no local change; otherwise only flags are set, and the cache file goes away in
        /// DoFinalClose.
        /// </summary>
        public bool Delete(bool deleteOnServer, bool deleteCacheFileOnly = false)
        {
            Log.Info(string.Format("Deleting cache file '{0}' deleteOnServer: {1} IsLocal: {2}", 
                CacheInfo.FileSpec, deleteOnServer, IsLocalOnly));

            AcquireForModify();

            cacheLock.EnterWriteLock();

            try
            {
                if (deleteOnServer && !IsLocalOnly)
                {
                    // Delete on remote site
                    bool result = false;

                    using (var ctx = new Connectors.ConnectorContext(cacheManager.ConnectorManager))
                    {
                        var conn = ctx.Connector;
                        // Copies the spec and file info into the connector's remote info, so the
                        // delete is aimed at this item.
                        Connectors.ConnectorUtils.FileInfoToConnectorInfo(CacheInfo.FileSpec,
                            CacheInfo.FileInfo, ref conn.RemoteFileInfo);

                        if (IsDirectory) result = conn.DirectoryDelete();
                        else result = conn.FileDelete();
                    }

                    // Returning inside try still runs the finally block, so the write lock is
                    // released.
                    if (!result) return false;
                }

                // Now do cache delete on close
                DeleteOnClose = true;
                DeleteCacheFileOnly = deleteCacheFileOnly;
                // Clearing Modified stops final close from uploading a file that is being deleted,
                // and also clears any recorded upload failure.
                Modified = false;
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }

            return true;
        }

        public bool IsCachedFileStale()
        {
            bool result;

            using (var ctx = new Connectors.ConnectorContext(cacheManager.ConnectorManager))
            {
                // A connector is created for this one check and disposed right after it.
                result = validate.IsStale( CacheInfo, ctx.Connector, CacheParams);
            }

            return result;
        }

        public void SetStale()
        {
            CacheInfo.SetStateFlags(CacheState.Stale);
        }

        public bool CheckForStaleFileFromAsync()
        {
            bool result = false;

            // An upgradeable read lock keeps writers out, so Modified cannot become true during
            // the check, while plain readers keep going; only one thread can hold it in
            // upgradeable mode at a time.
            cacheLock.EnterUpgradeableReadLock();

            try
            {
                // Don't check file if it is open for write
                if (Modified || DeleteOnClose)
                    return false;

                result = CheckForStaleFileSync();
            }
            finally
            {
                cacheLock.ExitUpgradeableReadLock();
            }

            return result;
        }
        /// <summary>
        /// Takes no lock itself. Returns true only when the server copy is found stale, and then
        /// also sets the Stale flag; modified, local-only and delete-pending items are never
        /// checked.
        /// </summary>
        public bool CheckForStaleFileSync()
        {
            bool result = false;

            if (Modified || IsLocalOnly || DeleteOnClose)
                return false;

            if (IsCachedFileStale())
            {
                result = true;
                SetStale();
            }

            return result;
        }

        /// <summary>
        /// Raises OnFileUpdateInBackground with this file's spec; nothing happens when no handler
        /// is subscribed.
        /// </summary>
        public void UpdateFileInBackground()
        {
            if ( true )
            {
                if (OnFileUpdateInBackground != null)
                {
                    var info = new FileUpdateEventArgs();
                    info.FileSpec = CacheInfo.FileSpec;
                    OnFileUpdateInBackground(this, info);
                }
            }
        }

        /// <summary>
        /// Decides once per interval whether the cached copy is stale, and then either defers the
        /// work to a background update or invalidates the copy so it is fetched again.
        /// </summary>
        private void CheckForStaleFileOnFirstUse()
        {
            bool syncNeeded = true;

            // Sanity check
            if (CacheInfo.SyncNeeded || Modified)
                return;

            if (!CacheParams.Enable)
            {
                Log.Info("Caching disabled, invalidating cache file on first use '" + CacheInfo.FileSpec + "'");
                // With caching disabled, the cached copy is never trusted and is fetched again.
                Invalidate();
            }
            else if (CacheInfo.IsValid && CacheParams.AnyValidationEnabled && !IsLocalOnly)
            {
                // Check the file to see if it is stale
                bool checkValidity = true;
                // An item already marked stale skips the server check but still reaches the update
                // step below.
                if (CacheInfo.IsStale) checkValidity = false;

                // When the server change list is enabled, only items shared with me get this
                // per-file check.
                if (SiteParams.CacheParams.ServerChangeListEnable && !CacheInfo.FileInfo.IsSharedWithMe)
                    checkValidity = false;

                if (checkValidity)
                { 
                    int secondsSinceValidated;

                    // Need to update under this lock in case there's a race
                    lock (myLock)
                    {
                        // Example: with ValidateIntervalInSeconds 60, a file last validated 45
                        // seconds ago returns here; at 75 seconds the time is updated and the
                        // check goes on. Updating the time under the lock makes a concurrent
                        // caller see the fresh time and return.
                        secondsSinceValidated = CacheInfo.SecondsSinceLastValidation();

                        if (secondsSinceValidated < CacheParams.ValidateIntervalInSeconds)
                            return;

                        CacheInfo.UpdateLastValidateTime();
                    }

                    Log.Info(string.Format("Check for stale file '{0}' Last validated {1} seconds ago",
                        CacheInfo.FileSpec, secondsSinceValidated));

                    // With background updates, the check is passed to the manager through
                    // OnFileValidate, and syncNeeded is cleared so the step below does nothing
                    // now.
                    if (CacheParams.UpdateStaleFilesInBackground && OnFileValidate != null )
                    {
                        var info = new ValidateEventArgs();
                        info.FileSpec = CacheInfo.FileSpec;
                        OnFileValidate(this, info);
                        syncNeeded = false;
                    }
                    else
                    {
                        // A synchronous check that sets the Stale flag when the server copy
                        // differs.
                        CheckForStaleFileSync();
                    }
                }

                // A stale copy is either refreshed in the background, which keeps the current copy
                // readable while the new one downloads, or invalidated, with the invalid state
                // written to the database and the parent listing.
                if (CacheInfo.IsStale & syncNeeded)
                {
                    if (CacheParams.UpdateStaleFilesInBackground)
                    {
                        UpdateFileInBackground();
                    }
                    else
                    {
                        Invalidate();

                        // Remove old file
                        UpdateFileChanges(CacheInfo);
                    }
                }

            }
        }

        // Make sure this object is up to date
        private void PreAccessCheck()
        {
            bool checkStale = false;

            lock (myLock)
            {
                // While state changes are prevented, no validation or listing refresh happens at
                // all.
                if (_preventStateChange)
                    return;
            }

            // If not valid, force update
            if (!CacheInfo.IsValid)
            {
                // An invalid directory reloads its listing now. An invalid file is fetched anyway,
                // so it is marked as validated and this instance skips later stale checks.
                if (IsDirectory)
                {
                    directory.EnsureFileIsValid();
                }
                else
                {
                    // Otherwise, file doesn't need to be validated server side
                    _validatedFile = true;
                }
            }
            else
            {
                // Otherwise, check for staleness once per file instance
                lock (myLock)
                {
                    // Files are stale-checked once per instance, while directories are checked on
                    // every call, still limited by the validation interval in
                    // CheckForStaleFileOnFirstUse.
                    if (IsFile)
                    {
                        if (!_validatedFile)
                        {
                            checkStale = true;
                            // Set under myLock, so concurrent readers that share the read lock run
                            // the file check only once.
                            _validatedFile = true;
                        }
                    } else if (IsDirectory)
                    {
                        checkStale = true;
                    }
                }

                if (checkStale)
                    CheckForStaleFileOnFirstUse();
            }
        }

        //---------------------------------------------------------------------
        // Called via FileStatus so it has to be MT safe
        public bool DoValidationCheck()
        {
            bool result = false;

            // A read lock lets status checks run alongside reads while keeping writers out.
            cacheLock.EnterReadLock();

            try
            {
                PreAccessCheck();
            }
            finally
            {
                cacheLock.ExitReadLock();
            }

            return result;
        }

        public bool Download()
        {
            bool result = false;

            cacheLock.EnterReadLock();

            // PreAccessCheck runs inside the try block, so the read lock is released if it
            // throws.
            try
            {
                PreAccessCheck();
                // Returns whatever the main stream reports after it ensures the cache file is
                // valid.
                result = GetFileStream().EnsureFileIsValid(true, true);
            }
            finally
            {
                cacheLock.ExitReadLock();
            }

            return result;
        }

        // Downloads updated file.  File contents are not changed
        // Called from a BG Update Thread
        // Can be cancelled
        public bool DownloadUpdate()
        {
            // transferDone starts true, so when StartTransfer refuses, the method returns true
            // without downloading anything.
            bool result = false;
            bool transferDone = true;

            cacheLock.EnterUpgradeableReadLock();

            try
            {
                // Note: token is not inside lock
                tokenForBackgroundUpdate = changeToken;
                lock (myLock)
                {
                    // If opened for write
                    if (Modified)
                        return false;

                    if (fileUpdateInterrupt.StartTransfer())
                    {
                        // Reset to Invalid before the download, so only a download that completes
                        // can make DoFinalClose promote the file.
                        asyncCacheInfo.SetState(CacheState.Invalid);
                        result = true;
                        Log.Info(string.Format("Downloading update for '{0}'", CacheInfo.FileSpec ));
                    }
                }

                if (result)
                {
                    DateTime downloadStart = DateTime.Now;

                    // Files download through the background stream into the async path;
                    // directories download their listing into asyncCacheInfo.
                    if (IsFile)
                    {
                        transferDone = fileStreamAsync.DownloadFile();
                    }
                    else
                    {
                        transferDone = GetDirectory().DownloadDirectoryAsync(cacheManager.ConnectorManager, asyncCacheInfo);
                    }

                    // Elapsed wall-clock time is used only for the log line.
                    TimeSpan diffTime = DateTime.Now - downloadStart;

                    Log.Info(string.Format("Update complete for '{0}' took: {1} sec", CacheInfo.FileSpec,
                        diffTime.TotalSeconds));

                    lock (myLock)
                    {
                        // Cleared under the lock whatever the outcome, so a later DownloadUpdate
                        // can start another transfer.
                        fileUpdateInterrupt.TransferInProgress = false;
                    }
                }
            }
            finally
            {
                cacheLock.ExitUpgradeableReadLock();
            }

            return transferDone;
        }

        //---------

        public CacheDirectory GetDirectory()
        {
            // Runs PreAccessCheck without taking cacheLock, so callers handle locking; during
            // Rename the destination's check is switched off by SetPreventStateChange.
            PreAccessCheck();
            return directory;
        }
        public bool IsDirectoryEmpty()
        {
            bool result = false;

            // Reports empty only when the enumeration opens and its first ReadItem is null; if it
            // cannot be opened, false is returned.
            if (GetDirectory().EnumerationOpen("*", out ICacheEnumerationContext context))
            {
                if (context.ReadItem() == null)
                {
                    result = true;
                }
                context.Dispose();
            }
            return result;
        }

        //---------

        public bool Read(byte[] array, long offset, int BytesToRead, out int BytesRead)
        {
            bool result = false;

            cacheLock.EnterReadLock();

            try
            {
                PreAccessCheck();
                if (UsingLocalStream)
                {
                    // Seeks to the offset and reads until the request is filled or the stream
                    // ends. Example: a 10-byte shortcut, offset 6, BytesToRead 8: the first Read
                    // returns 4 and the next returns 0, so BytesRead is 4 and the result is true.
                    localStream.Seek(offset, SeekOrigin.Begin);
                    BytesRead = 0;
                    while (BytesToRead > 0)
                    {
                        // Writes into the array at BytesRead, so the array index starts at 0
                        // whatever the file offset is.
                        int readLen = localStream.Read(array, BytesRead, BytesToRead);
                        if (readLen == 0)
                        {
                            break;
                        }
                        BytesRead += readLen;
                        BytesToRead -= readLen;
                    }
                    result = true;
                }
                else result = GetFileStream().Read(array, offset, BytesToRead, out BytesRead);
            }
            finally
            {
                cacheLock.ExitReadLock();
            }

            return result;
        }

        private void UpdateFileInfo()
        {
            long fileSize;

            // Keeps the old length if the stream cannot report one; the modified time is always
            // set to now.
            if (GetFileStream().GetFileLength(out fileSize))
                CacheInfo.FileInfo.FileLength = fileSize;

            CacheInfo.FileInfo.LastModifiedTime = Utility.GetCurrentTime();
        }

        //----- Write-------------------------
        public bool Write(byte[] array, long offset, int length)
        {
            bool result = false;

            cacheLock.EnterWriteLock();

            try
            {
                // Checked before Modified is set, so a refused write leaves flags and the change
                // token alone.
                if (CacheInfo.FileInfo.IsReadOnly || SiteParams.DriveReadOnly) 
                    return false;

                // Set before PreAccessCheck: CheckForStaleFileOnFirstUse returns early when a sync
                // is pending, so a write never invalidates the data it is changing.
                Modified = true;

                PreAccessCheck();
                result = GetFileStream().Write(array, offset, length);

                // File info is refreshed only when the write succeeded.
                if (result) UpdateFileInfo();

            }
            finally
            {
                cacheLock.ExitWriteLock();
            }

            return result;
        }

        //---- Overwrite --------------------
        public bool Overwrite()
        {
            // Overwriting is truncation to zero, which marks the cache valid without a stale
            // check.
            return SetEndOfFile(0);
        }

        // ------ SetEndOfFile ---------------
        public bool SetEndOfFile(long offset)
        {
            bool result = false;

            cacheLock.EnterWriteLock();

            try
            {
                if (CacheInfo.FileInfo.IsReadOnly || SiteParams.DriveReadOnly)
                {
                    Log.Verbose("Modifying file (SetEndOfFile) for '" + CacheInfo.FileSpec + "' not allowed, file or drive is read only");
                    return result = false;
                }

                Modified = true;

                // Truncating to zero discards all old content, so the copy is valid as it is and
                // nothing needs fetching.
                if (offset == 0)
                {
                    // If the file is getting truncated, we don't need to update it
                    CacheInfo.SetState(CacheState.Valid);
                }
                else
                {
                    // otherwise check to see if it is stale
                    PreAccessCheck();
                }

                result = GetFileStream().SetEndOfFile(offset);

                UpdateFileInfo();

            }
            finally
            {
                cacheLock.ExitWriteLock();
            }

            return result;
        }

        //-------------------------------------


        // Final close operations if this is the last instance
        // Return true to proceed to DoFinalClose
        // Return false if final close operations are offloaded
        // DoFinalClose must be called at some point
        public bool IsFinalInstance()
        {
            // The counter starts at 1 for the first opener. Example: two opens make AddRef return
            // 2, one Release brings it back to 1, and the remaining handle is the final one.
            return _refCounter == 1;
        }

        public bool CanProceedWithFinalClose()
        {
            // Closes at once when deleting, when local only, when nothing is pending, or after an
            // earlier upload failure, which leaves changes recorded in SyncNeeded; otherwise it
            // starts the upload.
            if (DeleteOnClose || IsLocalOnly)
                return true;

            if (!Modified && !MetadataDirty)
                return true;

            if (_uploadFailed)
            {
                Log.Info("File upload failed, proceed with close for file '" + CacheInfo.FileSpec + "'");
                return true;
            }

            Log.Verbose(string.Format("CanProceedWithFinalClose '{0}' Modified: {1} MetaDataDirty: {2} spawn FinalCloseHandler",
                CacheInfo.FileSpec, Modified, MetadataDirty ));

            // Marked as started before the task is spawned, so AcquireWriteLock blocks from this
            // point until the handler completes it.
            fileUploadInterrupt.StartTransfer();

            // If a write stamps a new token before the handler runs, the handler skips the upload
            // and returns false.
            tokenForFinalCloseHandler = changeToken;

            // LongRunning hints that the upload may block for long; the handler calls
            // cacheManager.FileClose itself when it finishes.
            _taskFinalClose =
                Task.Factory.StartNew(() => FinalCloseHandler(),
                    CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);

            // False tells the caller not to run DoFinalClose now; the handler's FileClose call
            // takes over.
            return false;
        }

        //------------------------------------------------
        // Delegate to handle cache validation on file open when file is fully downloaded
        private void OnFileDownloaded(CacheInfo info)
        {
            // A complete download counts as a validation, so the interval restarts; the change is
            // then written to the database and parent listing.
            CacheInfo.UpdateLastValidateTime();
            UpdateFileChanges(info);

            if (Utility.IsWindows())
                cacheManager.OnNotifyChangeDirectory.Invoke(info.FileSpec);
        }

        private void UpdateFileChanges(CacheInfo info)
        {
            // For directories, the length of the local listing file is recorded; files keep the
            // length already in the info.
            if (IsDirectory)
            {
                // update the local file size
                if (Utility.GetFileLength(localCacheFileSpec, out long fileSize))
                    info.FileInfo.FileLength = fileSize;
            }

            // Update the database
            cacheManager.CacheDatabase.FileUpdate(info);

            // Update children one level up if this is a file
            if (IsFile && _parentDirectory != null)
            {
                // Refreshes this file's entry in the parent's listing; GetDirectory also runs the
                // parent's PreAccessCheck.
                _parentDirectory.GetDirectory().FileUpdate(info.FileInfo, null);
            }
        }

        //------------------------------------------
        public void UpdateLastUsedTime(bool onlyIfInvalid = false)
        {
            bool updateOk = true;

            // With onlyIfInvalid true, the time is only filled in when Utility.TimeIsInvalid says
            // the current value is invalid.
            if (onlyIfInvalid)
                updateOk = Utility.TimeIsInvalid(CacheInfo.LastUsedTime);

            if (updateOk)
                CacheInfo.LastUsedTime = DateTime.UtcNow;
        }

        //-------------------------------------------------
        public void DoFinalClose()
        {
            // Order matters: record the length, close the streams, promote or drop the background
            // copy, then delete, flush or save, and dispose the lock last.
            Log.Debug(string.Format("DoFinalClose('{0}')", CacheInfo.FileSpec));

            UpdateLastUsedTime();

            // File is cached, record local length
            long fileLength;
            // Recorded after all writes, as FileLengthWhenClosed.
            if (Utility.GetFileLength(localCacheFileSpec, out fileLength))
                CacheInfo.FileLengthWhenClosed = fileLength;

            if ( UsingLocalStream && localStream != null )
             localStream.Dispose();

            // The main cache file is closed before the background copy is renamed onto its path
            // below.
            if (fileStream != null)
                fileStream.CloseLocalCacheFile();

            if (IsDirectory)
            {
                // Any listing download is aborted and waited for before the directory object is
                // disposed.
                directory.AbortDownloadAndWait();
                directory.Dispose();
            }

            if (IsFile)
            {
                if (fileStreamAsync != null)
                {
                    // Held while comparing tokens and swapping files; the Modified setter takes
                    // the same lock, so the token cannot change in between.
                    lock (myLock)
                    {
                        // Stays Invalid unless the background download completed after
                        // DownloadUpdate reset it.
                        if (asyncCacheInfo.IsValid)
                        {
                            fileStreamAsync.CloseLocalCacheFile();
                            Log.Info(string.Format("Background update complete for '{0}'", CacheInfo.FileSpec));

                            // Check to see if the file was modified since we started downloading
                            if (tokenForBackgroundUpdate == changeToken)
                            {
                                // If not, update main file cache from the async file
                                Utility.FileRename(localCacheFileSpecAsync, localCacheFileSpec);

                                // Also update main cache info
                                CacheInfo.FileInfo.FileLength = asyncCacheInfo.FileInfo.FileLength;
                                CacheInfo.FileInfo.LastModifiedTime = asyncCacheInfo.FileInfo.LastModifiedTime;
                                CacheInfo.ServerModTimeWhenCached = asyncCacheInfo.ServerModTimeWhenCached;

                                // The promoted copy, with length, time and server time taken from
                                // the background info, becomes the valid cache content.
                                CacheInfo.SetState(CacheState.Valid);
                            }
                            else
                            {
                                // A token mismatch means local writes came after the download
                                // started, so the local data wins and the download is dropped.
                                Log.Info("File was modified after update was downloaded, discarding update");
                            }
                        }

                        // The background file is closed and its path deleted whether it was
                        // promoted or not.
                        fileStreamAsync.CloseLocalCacheFile();
                        Utility.FileDelete(localCacheFileSpecAsync);
                    }
                }
            }

            // DeleteCacheFiles removes the cache file and the database row goes too; the parent
            // listing entry goes as well unless DeleteCacheFileOnly is set.
            if (DeleteOnClose)
            {
                Log.Debug( "Delete on close set for " + CacheInfo.FileSpec );

                // Remove cache file and update database
                DeleteCacheFiles();
                cacheManager.CacheDatabase.FileDelete(CacheInfo);

                if (_parentDirectory != null && !DeleteCacheFileOnly)
                {
                    _parentDirectory.GetDirectory().FileDelete(CacheInfo.FileInfo.FileName);
                }

                NotifyFileRemoved(CacheInfo);
            }
            else if (FlushFromCacheOnClose || !CacheParams.Enable) 
            {
                // This section handles disabled caching
                Log.Info("Flushing file '" + CacheInfo.FileSpec + "' from cache on final close");
                // Flush path: notify with flushPending true, then let the manager flush the entry.
                NotifyFileUpdated( CacheInfo, true );
                cacheManager.FlushClosedFile(CacheInfo);
            }
            else
            {
                // Update the file metadata in the database
                UpdateFileChanges(CacheInfo);

                // Normal path: save metadata, clear the dirty flag and notify listeners.
                MetadataDirty = false;

                // Reset any read/write counts
                NotifyFileUpdated( CacheInfo );
            }

            // Disposed last; any later call on this object that uses cacheLock throws
            // ObjectDisposedException.
            if (cacheLock != null) cacheLock.Dispose();
        }

        //--------------------------------
        public int RefCounter()
        {
            return _refCounter;
        }

        public int AddRef()
        {
            // Interlocked keeps concurrent opens and closes counted correctly; returns the new
            // count.
            return Interlocked.Increment(ref _refCounter);
        }

        public void Release()
        {
            // Only lowers the count; the caller decides on final close through IsFinalInstance.
            Interlocked.Decrement(ref _refCounter);
        }

        //---------------------------------

        void DeleteCacheFiles()
        {
            // Delete cache files
            try
            {
                // The path is taken from the current CacheInfo when the delete runs.
                var localCacheFile = cacheManager.GetCacheFileSpec(CacheInfo);

                Utility.FileDelete(localCacheFile);
            }
            finally
            {
            }
        }

        bool UploadFileIfModified()
        {
            bool retVal = false;
            bool updatedFile = false;

            // Directories have no contents to upload; clearing Modified drops any pending sync,
            // and false is returned.
            if ( IsDirectory )
            {
                Modified = false;
                return false;
            }

            // Returns false when there is nothing to send or the item is local only.
            if (!Modified || IsLocalOnly)
                return false;

            using (var ctx = new Connectors.ConnectorContext(cacheManager.ConnectorManager))
            {
                var conn = ctx.Connector;
                CacheInfo.SetupConnector(conn);

                // Make sure local cache file is open
                GetFileStream().OpenLocalCacheFile();
                // Opened and flushed so buffered bytes reach the file before the connector reads
                // it through LocalFileStream.
                GetFileStream().Flush();

                conn.LocalFileStream = GetFileStream().GetStream();
                conn.LocalFile = localCacheFileSpec;

                // On success, the new server id and the server modified time are recorded, so
                // later stale checks compare against the uploaded version.
                if (conn.FileUpload(cacheManager.GetCacheFileSpec(CacheInfo)))
                {
                    _uploadFailed = false;

                    retVal = true;
                    Modified = false;
                    CacheInfo.FileInfo.ServerFileId = conn.RemoteFileInfo.ServerFileId;
                    CacheInfo.ServerModTimeWhenCached = conn.RemoteFileInfo.LastModifiedTime;                    
                    updatedFile = true;
                    MetadataDirty = false;
                }
                else
                {
                    // Track
                    _uploadFailed = true;
                }

                // Closes the handle the connector used before opening it again.
                GetFileStream().CloseLocalCacheFile();

                // Reopen in case we want to acquire read lock until close
                GetFileStream().OpenLocalCacheFile();
            }

            // The parent listing is only updated after a successful upload.
            if (updatedFile && _parentDirectory != null)
                _parentDirectory.GetDirectory().FileUpdate(CacheInfo.FileInfo, null);

            return retVal;
        }

        void TestDelay(int delay, string message)
        {
            Log.Info("*** Begin wait: " + message + " File: " + FileSpec );
            // Blocks the calling thread for delay milliseconds, with log lines before and after.
            Thread.Sleep( delay );
            Log.Info("*** End wait: " + message + " File: " + FileSpec);
        }

        bool FinalCloseHandler()
        {
            // Runs on the task started by CanProceedWithFinalClose, under a read lock.
            Log.Verbose(string.Format("FinalCloseHandler for '{0}'", CacheInfo.FileSpec) );

            cacheLock.EnterReadLock();
    
            try
            {
                // If file was modified somehow, requeue
                if (tokenForFinalCloseHandler != changeToken)
                {
                    Log.Info(
                        string.Format("File '{0}' was modified delay updates until final close", CacheInfo.FileSpec));
                    return false;
                }

                // Send update to server
                if (!IsLocalOnly)
                {
                    if (Modified)
                    {
                        // A failed upload sets _uploadFailed, which also stops the metadata update
                        // below.
                        UploadFileIfModified();
                    }
                    if (MetadataDirty && !_uploadFailed)
                    {
                        using (var ctx = new Connectors.ConnectorContext(cacheManager.ConnectorManager))
                        {
                            var conn = ctx.Connector;
                            CacheInfo.SetupConnector(conn);
                            // Metadata is cleared only if FileSetInfo succeeds, though it is
                            // cleared again below either way.
                            if (conn.FileSetInfo())
                            {
                                MetadataDirty = false;
                            }
                        }
                    }
                }

                // Modified stays set after a failed upload, so the changes remain pending;
                // _uploadFailed records the failure so close goes ahead.
                if (!_uploadFailed) Modified = false;
                MetadataDirty = false;
    
            }
            finally
            {
                // Completed before the lock is released, so a thread waiting in AcquireWriteLock
                // can go on.
                fileUploadInterrupt.Complete();

                cacheLock.ExitReadLock();

                // If cacheLock is destroyed before we can exit file manager could lock up
                cacheManager.FileClose( this );
            }

            return true;
        }

        private void NotifyFileRemoved(CacheInfo cacheInfo)
        {
            // Raised with the manager's event args and flushPending false; nothing happens when no
            // handler is subscribed.
            if (OnFileRemovedFromCache != null)
                OnFileRemovedFromCache(this, cacheManager.GetFileInfoEventArgs(cacheInfo, false));
        }
        private void NotifyFileUpdated(CacheInfo cacheInfo, bool flushPending=false )
        {
            // flushPending is passed through to the event args, true only on the flush path of
            // DoFinalClose.
            if (OnFileUpdatedInCache != null)
                OnFileUpdatedInCache(this, cacheManager.GetFileInfoEventArgs(cacheInfo, flushPending));
        }

        /// <summary>
        /// Under this file's write lock: upload pending changes, open the destination parent, check
        /// for conflicts, rename on the server unless local-only is involved, drop any cached
        /// destination, update listings and the database, then this entry. Every CacheFile opened
        /// here is closed in the outer finally.
        /// </summary>
        public WDResult Rename(string toFileSpec, bool replaceExisting)
        {
            WDResult result = WDResult.Ok();

            CacheFile fromDirectory = null;
            CacheFile existing = null;
            CacheFile toDirectory = null;
            CacheFile oldToDirectory = null;

            bool doingSameDirectory = false;
            bool destinationExists = false;
            bool newDestinationIsLocalOnly = false;
            bool destinationFileHasBeenDeleted = false;

            WebDriveFileInfo toInfo;

            // The original spec is kept for the closing log line, since CacheInfo.FileSpec changes
            // on success.
            var fromFileSpec = CacheInfo.FileSpec;

            cacheLock.EnterWriteLock();

            Log.Info( string.Format("=> Rename cache file from '{0}' to '{1}' Attributes: {2}", fromFileSpec, toFileSpec,
                CacheInfo.FileInfo.FileAttributes ));

            try
            {
                // Computed first because it decides both the server rename and the download step.
                newDestinationIsLocalOnly = cacheManager.IsFileNameLocalOnly(toFileSpec, IsDirectory);

                // Make sure any modified file is uploaded to server
                // And subsequent op will be run serially so recurisve lock issues are avoided
                UploadFileIfModified();

                // Make sure required target parent directories are in cache
                var fromParentDirectory = Utility.GetParentDirectory(CacheInfo.FileSpec);
                var toParentDirectory = Utility.GetParentDirectory(toFileSpec);

                // Failing to open the destination parent returns before any change is made.
                result = cacheManager.FileOpen(toParentDirectory, out toDirectory);
                if (!result.Success) return result;

                var toName = Path.GetFileName(toFileSpec);
                // The new name is joined to the destination spec as the opened directory holds it.
                toFileSpec = Utility.Combine(toDirectory.CacheInfo.FileSpec, toName);

                // String == is ordinal and case-sensitive, so parents that differ only in case
                // count as different directories.
                doingSameDirectory = fromParentDirectory == toParentDirectory;
                bool parentDirectoryChanged = false;

                // An upgradeable read lock on the destination keeps other writers out; it is
                // raised to a write lock after the download step.
                toDirectory.cacheLock.EnterUpgradeableReadLock();

                try
                {
                    if ( !doingSameDirectory )
                    {
                        result = cacheManager.FileOpen(fromParentDirectory, out fromDirectory);
                        if (!result.Success) return result;

                        // Check for shared user is read only
                        if (toDirectory.CacheInfo.FileInfo.IsSharedWithMe && !IsLocalOnly)
                        {
                            return result = WDResult.Fail(WDErrorCode.AccessDenied,
                        "Rename from '" + CacheInfo.FileSpec + "' to '" + toFileSpec + "' not allowed in Shared with Me directory");
                        }
                    }
                    else 
                    {
                        // A rename that only changes case refers to the same item
                        if (toFileSpec.Equals(CacheInfo.FileSpec, StringComparison.InvariantCultureIgnoreCase))
                            destinationFileHasBeenDeleted = true;
                    }

                    // check for existing file in the destination directory
                    destinationExists = toDirectory.GetDirectory().FileFind(toName, out toInfo);

                    if (destinationExists && !replaceExisting && !destinationFileHasBeenDeleted)
                        return result = WDResult.Fail(WDErrorCode.FileAlreadyExists,
                            string.Format("Unable to rename file '{0}' because destination '{1}' already exists",
                            CacheInfo.FileSpec, toFileSpec));
                    else
                    {
                        if ( !IsLocalOnly && newDestinationIsLocalOnly)
                        {
                            // Non local file becomes local only, so its
                            // content has to be downloaded into cache
                            if (IsFile )
                            {
                                Log.Info(
                                    "Renaming into Local Only file, download " + CacheInfo.FileSpec + " file into cache");
                                // Download takes this file's read lock again while the write lock
                                // is held, which the recursive lock allows.
                                Download();
                            }
                        }
                    
                        // The write lock covers the listing changes, and preventing state changes
                        // stops the destination's GetDirectory calls from validating or refreshing
                        // the listing mid-move.
                        toDirectory.cacheLock.EnterWriteLock();

                        toDirectory.SetPreventStateChange(true);

                        try
                        {
                            // Open destination directory item
                            bool doConnectorRename;

                            if (destinationExists && !destinationFileHasBeenDeleted)
                            {
                                WDResult existingResult = cacheManager.FileOpen(toFileSpec, out existing, CacheManager.OpenOptions.OpenOnlyIfCacheFileExists);
                                if (existingResult.Success)
                                {
                                    Log.Verbose("destination cache file exists for rename " + toFileSpec);
                                }
                            }

                            doConnectorRename = true;

                            // The server rename is skipped when either the old or the new name is
                            // local only.
                            if ( ( IsLocalOnly ) || ( newDestinationIsLocalOnly ) )
                                doConnectorRename = false;

                            bool isFullyLocal = false;

                            // become a fully local file
                            if (IsLocalOnly && !newDestinationIsLocalOnly )
                            {
                                // A local-only item moving to a synced name is marked Modified, so
                                // its contents are uploaded on close.
                                Modified = true;
                                isFullyLocal = true;
                            }

                            if (doConnectorRename)
                            {
                                // Update connector
                                bool result1 = false;
                                using (var ctx = new Connectors.ConnectorContext(cacheManager.ConnectorManager))
                                {
                                    var conn = ctx.Connector;
                                    CacheInfo.SetupConnector(conn);

                                    // The connector gets the destination folder id, the full
                                    // target spec and whether to overwrite an existing item.
                                    conn.DestinationFolderId = toDirectory.CacheInfo.FileInfo.ServerFileId;
                                    conn.DestinationFileSpec = toFileSpec;

                                    conn.ReplaceExisting = replaceExisting;
                                    conn.DestinationExists = destinationExists;

                                    result1 = conn.FileRename();

                                    // Update current file id
                                    if (result1)
                                    {
                                        // The server may assign a new id; the parent id becomes
                                        // the destination folder.
                                        CacheInfo.FileInfo.ServerFileId = conn.RemoteFileInfo.ServerFileId;
                                        CacheInfo.FileInfo.ServerParentFileId = conn.DestinationFolderId;
                                    }
                                }

                                // A server failure returns before any cache state changes; the
                                // finally blocks still release locks and close entries.
                                if (!result1)
                                    return result = WDResult.Fail(WDErrorCode.RenamedFailed,
                                        string.Format("Rename from '{0}' to '{1}' failed", CacheInfo.FileSpec, toFileSpec));
                            }

                            // Now that connector is set up, we need to
                            // - Cleanup any existing cache item on the destination
                            // - Rename current cache file
                            // - Swap current cache file for destination cache file
                            if (existing != null)
                            {
                                // The cached destination is deleted from the cache only, not from
                                // the server or listing, then closed so its final close removes
                                // it.
                                existing.Delete(false, true);
                                cacheManager.FileClose(existing);
                                existing = null;
                            }

                            // Update metadata to DB
                            var movedInfo = CacheInfo.FileInfo.Clone();
                            var fromName = movedInfo.FileName;
                            movedInfo.FileName = toName;

                            if (doingSameDirectory)
                            {
                               // Within one directory, the entry is renamed in place, found by its
                               // old name.
                               if (!toDirectory.GetDirectory().FileUpdate(movedInfo, fromName))
                                    return result = WDResult.Fail(WDErrorCode.RenamedFailed,
                                        string.Format("Rename from '{0}' to '{1}' failed, unable to update parent directory", CacheInfo.FileSpec, toFileSpec));

                            }
                            else
                            {
                                try
                                {
                                    // Across directories, the entry leaves the old listing and is
                                    // upserted into the new one.
                                    fromDirectory.GetDirectory().FileDelete(CacheInfo.FileInfo.FileName);
                                }
                                finally
                                {
                                }

                                toDirectory.GetDirectory().FileCreate(movedInfo, FileAddMode.Upsert);

                                CacheInfo.ParentFileId = toDirectory.CacheInfo.ParentFileId;

                                // The previous parent, held by this file, is saved so the outer
                                // finally closes it; toDirectory becomes the parent and is kept
                                // open.
                                if (GetParentDirectory() != null) 
                                    oldToDirectory = GetParentDirectory();
                                SetParentDirectory(toDirectory);

                                // indicate that we don't need to close toDirectory twice
                                parentDirectoryChanged = true;
                            }

                            // The spec and name change only after the server and listing updates
                            // succeed.
                            CacheInfo.FileSpec = toFileSpec;
                            CacheInfo.FileInfo.FileName = toName;

                            if ( !doingSameDirectory ) 
                                CacheInfo.ParentFileId = toDirectory.CacheInfo.FileId;

                            /* If we are switching from local to shared, use the server file id
                             * of the existing destination ... otherwise this is a totally new file 
                             */
                            if ( isFullyLocal )
                            {
                                // Reusing the destination's server id makes the later upload
                                // replace that server file.
                                if (destinationExists && !string.IsNullOrEmpty(toInfo.ServerFileId))
                                {
                                    CacheInfo.FileInfo.ServerFileId = toInfo.ServerFileId;

                                    Log.Info("switching from local to non local file and preserving existing server file-id '" +
                                        toInfo.ServerFileId + "' parent-id '" + toInfo.ServerParentFileId + "'");
                                }
                            }
                            
                            IsLocalOnly = newDestinationIsLocalOnly;

                            // Saves the renamed entry, with its new local-only state, to the
                            // database.
                            cacheManager.CacheDatabase.FileUpdate(CacheInfo);

                            // Ensure in sync
                            asyncCacheInfo.FileSpec = CacheInfo.FileSpec;
                            asyncCacheInfo.FileInfo.FileName = CacheInfo.FileInfo.FileName;
                            asyncCacheInfo.ParentFileId = CacheInfo.ParentFileId;
                            asyncCacheInfo.FileInfo.ServerFileId = CacheInfo.FileInfo.ServerFileId;
                        }
                        finally
                        {
                            // Undone in reverse order of setup.
                            toDirectory.SetPreventStateChange(false);
                            toDirectory.cacheLock.ExitWriteLock();
                        }
                    }
                }
                finally
                {
                    toDirectory.cacheLock.ExitUpgradeableReadLock();
                }

                // The destination is now this file's parent, so it is not closed here.
                if (parentDirectoryChanged) toDirectory = null; 
            }
            finally
            {
                // Closes every entry opened or replaced here, including the previous parent.
                if (fromDirectory != null) cacheManager.FileClose(fromDirectory);
                if (existing != null) cacheManager.FileClose(existing);
                if (toDirectory != null) cacheManager.FileClose(toDirectory);
                if (oldToDirectory != null) cacheManager.FileClose(oldToDirectory);

                Log.Info(string.Format("<= Rename cache file from '{0}' to '{1}' return {2}", fromFileSpec, toFileSpec, result.IsSuccess ));
                // The write lock is released last, after all the closes.
                cacheLock.ExitWriteLock();
            }

            return result;
        }
    }
}
