using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Collections;
using System.Linq;

using WelvoNor.Connectors;

namespace WelvoNor.CacheSystem
{
    using static WelvoNor.CacheSystem.CacheFile;
    public class CacheManager : IDisposable
    {
        public delegate void ChangeDirectoryNotify( string fileSpec );

        /// <summary>
        /// Size threshold of 10 MB for updating a file in the background.
        /// </summary>
        public const long FileLengthLimitForBackgroundUpdate = 10 * 1024 * 1024;
        public const int RecentlyUsedMinutesLimit = 5;
        public event OnFileAddedToCacheHandler OnFileAddedToCache;
        public string RootFolder = Path.DirectorySeparatorChar.ToString();

        public const int RootFolderFileId = 1;
        public CacheDatabase CacheDatabase;
        public ConnectorManager ConnectorManager { get; }
        public SiteParams SiteParams { get; }
        public UserParams UserParams { get; }

        public string CacheFilesFolder { get; set; }
        public string CacheListingsFolder { get; set; }
        public CancellationToken CancelToken { get; private set; }
        public bool IsCancelled
        {
            get { return ( cancelTokenSource != null && cancelTokenSource.IsCancellationRequested ); }
        }
        object myLock = new object();
        private CacheFilePool filePool;
        private string _cacheRootFolder;
        private LoggerInstance Log;
        private Logger _logger;
        private CacheFileValidator cacheFileValidator;
        private CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
        public ChangeDirectoryNotify OnNotifyChangeDirectory;
        private CacheContents cacheContents;
        private Task<bool> _taskMonitor = null;

        private FileChangeInfo ChangeInfo { get; set; } = new FileChangeInfo(); // this is the most recent change info we got from the server
                                                                                // it gets persisted in the db

        private bool disposedValue = false;

        private ConcurrentDictionary<string, String> dictFileToServerId = new ConcurrentDictionary<string, string>();

        private bool _purgeInProgress = false;
        private ObjectCache<CheckInEventArgs> checkInCache;

        [Flags]
        public enum OpenOptions : int
        {
            None = 0,
            OpenOnlyIfCacheFileExists = 0x01,
            OpenOnlyIfAlreadyInMemory = 0x02,
            CreatingFile = 0x04,
            FileIsADirectory = 0x08
        }

        public CacheManager( ConnectorManager connectorManager, UserParams userParams, SiteParams siteParams, Logger logger = null)
        {
            CancelToken = cancelTokenSource.Token;
            _logger = logger;
            Log = new LoggerInstance( logger, Logger.SubSystem.CacheManager );
            ConnectorManager = connectorManager;
            SiteParams = siteParams;
            UserParams = userParams;
            filePool = new CacheFilePool( this, Log );
            cacheFileValidator = new CacheFileValidator( siteParams, _logger );
            cacheFileValidator.OnFileValidate += OnFileValidate;
            cacheFileValidator.OnFileUpdate += OnFileUpdate;

            checkInCache = new ObjectCache<CheckInEventArgs>( CancelToken, Log );
            // Check-in entries become eligible for removal after 20 seconds.
            checkInCache.CloseToPurgeInterval = 20; // 20 seconds
            checkInCache.OnObjectRemoved += OnCheckInRemoved;

            Initialize();
        }

        public void Shutdown()
        {
            // Stops the server change monitor and the purge and flush loops. Shutdown is final:
            // the pool is not made again, so the token is not renewed.
            cancelTokenSource.Cancel();
            // The file pool is disposed before the validator and offline sync stop. Background
            // handlers that call FileOpen after this point depend on how the pool behaves once
            // disposed.
            filePool.Dispose();
            cacheFileValidator.Shutdown();
            StopOfflineSync();
        }

        public LoggerInstance GetLoggerInstance()
        {
            return Log;
        }

        // Called from constructor 
        public bool Initialize()
        {
            bool bRet = false; 

            try
            {
                UserParams.CreateDirectories();
                _cacheRootFolder = Utility.Combine(UserParams.CacheFolder, SiteParams.SiteName, false);
                CacheFilesFolder = Utility.Combine(_cacheRootFolder, "Files", false);
                CacheListingsFolder = Utility.Combine(_cacheRootFolder, "Folders", false);
                String cacheDatabase = Utility.Combine(_cacheRootFolder, "CacheDatabase.db", false);


                if ( SiteParams.FlushCacheOnConnect )
                {
                    // User asked to flush cache at connect time
                    Log.Info("Flushing cache folder at connect time");
                    try
                    {
                        Directory.Delete( _cacheRootFolder, true);
                    }
                    catch( Exception e)
                    {
                        Log.Error("Failed to delete existing cache folder", e);
                    }
                }

                Directory.CreateDirectory( _cacheRootFolder );
                CacheDatabase = new CacheDatabase( cacheDatabase, _logger, CancelToken );
                CacheDatabase.Initialize( out bool databaseCreated );

                // This must run after CacheDatabase.Initialize, because it reads and writes
                // settings in that database.
                bool updateRequired = SiteChangesRequireFlush();

                // The data folders are wiped when the database is new or settings changed, so that
                // no cache file is left without a database row.
                if (databaseCreated || updateRequired)
                {
                    // Database doesn't exist so first cleanup any existing 
                    // cache folder if it exists
                    try
                    {
                        // Listings are not deleted if deleting the Files folder throws, since both
                        // calls share one try block.
                        Directory.Delete( CacheFilesFolder, true);
                        Directory.Delete( CacheListingsFolder, true);
                    }
                    catch( Exception e)
                    {
                        Log.Info("Failed to delete existing cache folder '" + CacheFilesFolder + "' Message: " + e.Message);
                    }
                }
                Directory.CreateDirectory( CacheFilesFolder );
                Directory.CreateDirectory( CacheListingsFolder);

                // Set to update cache database with add file events
                OnFileAddedToCache += this.OnFileAddedToCacheHandler;

                cacheFileValidator.Initalize();
                // Offline files must be loaded before any file is opened, because
                // FileOpenByParentId reads dictOfflineFiles to set offline flags.
                OfflineFilesLoad();

                // Cache totals are computed before the flush and purge below, since both adjust
                // cacheContents through the removal handler.
                cacheContents = GetStateOfCache();

                bool flushFiles = SiteParams.CacheParams.File.FlushOnConnect;
                bool flushFolders = SiteParams.CacheParams.Directory.FlushOnConnect;
                
                // A disabled cache type is flushed as if FlushOnConnect were set.
                FlushFiles(flushFiles || !SiteParams.CacheParams.File.Enable, flushFolders || !SiteParams.CacheParams.Directory.Enable);

                // If the file or directory time limits for the cache are exceeded purge the cache down below the high mark 
                PurgeCacheByLimits();

                // Start a task to monitor changes on the server
                bool startMonitor = SiteParams.CacheParams.ServerChangeListEnable && SiteParams.ConnectorSupportsChangeList;
                // With both caches disabled there is nothing to mark stale, so no monitor runs.
                if ( !SiteParams.CacheParams.File.Enable && !SiteParams.CacheParams.Directory.Enable)
                    startMonitor = false;
                if ( startMonitor)
                {
                    _taskMonitor = Task.Factory.StartNew<bool>( () => { return MonitorFileChangesOnServer(); }, cancelTokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
                }

                OfflineFilesInitialize( true);
                
                bRet = true;
            }
            catch( Exception e)
            {
                Log.Error("Unable to initialize cache manager", e);
            }
            return bRet;
        }

        public void NotifyDirectoryChange(string fileSpec)
        {
            if (OnNotifyChangeDirectory != null)
                OnNotifyChangeDirectory.Invoke( fileSpec);
        }

        public bool SiteChangesRequireFlush()
        {
            // An empty configured token never forces a flush, even if the database holds a
            // different token.
            if (string.IsNullOrEmpty( SiteParams.ChangeTokenForSettings))
                return false;

            string tokenForSiteInDatabase = CacheDatabase.GetSetting("SiteParamsToken");
            string newToken = String.Empty;
            if (SiteParams.ChangeTokenForSettings != null)
                newToken = SiteParams.ChangeTokenForSettings;

            if (newToken != tokenForSiteInDatabase)
            {
                Log.Info("Site settings have changed which require a cache flush params token: " + newToken + " database token: " + tokenForSiteInDatabase);

                // NOTE: Once the site's automounter flushes the cache, it will update the site setting database to use this new token.

                // Set the site parameters in the database to empty to force a flush of the cache database to deal with possible server path changes 
                CacheDatabase.SetSetting( "SiteParamsToken", newToken);
                // Clearing the stored change info makes the monitor start from a fresh change
                // position after the flush.
                CacheDatabase.SetSetting("FileChangeInfo", string.Empty);

                return true;
            }
            return false;
        }

        public bool IsModifyAllowed( string fileSpec, bool isDirectory)
        {
            bool allowed = true;
            if (SiteParams.DriveReadOnly)
                allowed = false;
            return allowed;
        }

        public WDResult FileCreate(string fileSpec, out CacheFile f, bool isDirectory)
        {
            string fileId = String.Empty;
            OpenOptions openOptions = OpenOptions.CreatingFile;
            f = null;

            Log.Verbose( $"=> FileCreate('{fileSpec}')");

            if (isDirectory)
                openOptions |= OpenOptions.FileIsADirectory;

            WDResult result;
            if (!IsModifyAllowed( fileSpec, isDirectory))
            {
                result = WDResult.Fail(WDErrorCode.AccessDenied, "Create for file '" + fileSpec + "' not allowed, drive is set to read-only");
            }
            else
            {
                result = OpenFileByDirWalk(fileSpec, out f, openOptions);
            }

            if (result.Success)
            {
                // On an existing file this resets the cached content to match the overwrite.
                if (f.IsFile)
                {
                    // CreateFile may have been used to Overwrite and existing file so 
                    // cleanup the cache to properly reflect the new file size
                    f.Overwrite();
                }

                f.CacheInfo.FileInfo.FileAttributes |= System.IO.FileAttributes.Archive;
                fileId = f.CacheInfo.FileInfo.ServerFileId;

            }
            else
                Log.Info("FileCreate failed, error=" + result.GetResultString());

            Log.Debug($"<= FileCreate('{fileSpec}' id={fileId}) returned {result.GetResultString()}");
            return result;
        }

        public WDResult FileOpen(string fileSpec, out CacheFile f, OpenOptions openOptions = OpenOptions.None)
        {
            Log.Debug($"=> FileOpen('{fileSpec}')");
            f = null;

            WDResult result = OpenFileByDirWalk(fileSpec, out f, openOptions);

            Log.Debug($"<= FileOpen('{fileSpec}') size: {f?.CacheInfo.FileInfo.FileLength ?? 0} returned {result.GetResultString()}");
            return result;
        }

        /// <summary>
        /// Call back from the UpdateChangesOnServerTask (if enabled in config) that
        /// derived from a server change list. Typically used to mark things for update.
        /// </summary>
        public void MarkFileStaleByPath(string fileSpec, ConnectorFileInfo remoteFileInfo, out bool ignoreChangedFile)
        {
            CacheFile cacheFile = null;

            try
            {
                ignoreChangedFile = false;

                WDResult result = FileOpen(fileSpec, out cacheFile, CacheManager.OpenOptions.OpenOnlyIfCacheFileExists);
                if (!result.Success)
                {
                    // fail and return if any subdirectory is not opened
                    return;
                }

                bool ignoreChange = true;   // By default ignore anything but a valid file change

                if (cacheFile.CacheInfo.FileInfo.IsDirectory && !SiteParams.CacheParams.Directory.Enable)
                    return;
                if (cacheFile.CacheInfo.FileInfo.IsFile && !SiteParams.CacheParams.File.Enable)
                    return;

                // NOTE: This is useful for sites that have RootFolderEnable and a http url that is configured
                // to match the user root folder.  This was implemented when trying to do updates on OneDrive and SharePointOnline by forwarding
                // local changes to the site via the user's root folder.  When the http listener threads see the change, they update the static cache
                // and then this code would get called for each directory present in the static cache.  The next else was a false changed file positive.
                if (SiteParams.IsConnectorSharePointOnline && Utility.IsRootFolder(fileSpec))
                {
                    // The root folder contains the user drive and it's updating the root folder 
                    // whenever there are file changes is causing thigs to get very slow for 
                    // hundreds of users on a given site.  Mainly, updating root is fast, but 
                    // if there are any threads doing downloads, the update slows them down...
                    bool specialRootFolderConfiguration = SiteParams.RootFolderEnable && !string.IsNullOrEmpty(SiteParams.RootFolderServerId);
                    if (!specialRootFolderConfiguration)
                    {
                        Log.Info("Ignore change on SharePoint Online root directory");
                        ignoreChangedFile = true;
                        return;
                    }
                }

                if (cacheFile.CacheInfo.FileInfo.IsFile)
                {
                    long fileLengthInCache = cacheFile.CacheInfo.FileInfo.FileLength;
                    long fileLengthAtServer = remoteFileInfo.FileLength;
                    bool fileLengthIsSame = true;
                    // A server length of -1 means unknown. In that case only the times are
                    // compared.
                    if (fileLengthAtServer != -1)
                        fileLengthIsSame = (fileLengthAtServer == fileLengthInCache);

                    Log.Info($"compare change time {fileSpec} IsModified: {cacheFile.Modified} CurrentLength: {fileLengthInCache} ReportedLength: {fileLengthAtServer} ReportedChange: {remoteFileInfo.LastModifiedTime.ToLocalTime()} ServerModTimeWhenCached: {cacheFile.CacheInfo.ServerModTimeWhenCached.ToLocalTime()} Cache modified time: {cacheFile.CacheInfo.FileInfo.LastModifiedTimeLocal}");

                    if (cacheFile.Modified)
                    {
                        Log.Info("Ignoring modified file '" + fileSpec + "' that changed on server");
                        ignoreChangedFile = true;
                        return;
                    }
                    // A MinValue server time means the file was never uploaded, so the change
                    // event must refer to some other state and is ignored.
                    if (cacheFile.CacheInfo.ServerModTimeWhenCached == DateTime.MinValue
                        && cacheFile.CacheInfo.FileInfo.IsFile)
                    {
                        // cacheFile.SyncNeeded is Disregarded by the non-graph connectors (OneDrivePersonal)
                        Log.Info($"Ignoring changed file '{fileSpec}' since it hasn't been uploaded to server yet");
                        ignoreChangedFile = true;
                        return;
                    }

                    // Determine if condition occured where we just uploaded the cached file to the server but the file system still has the change event pending so we can ignore it
                    // NOTE: Window NTFS file time precision is very accurate, but OneDrive and SharePoint Drive Item lastModifiedDateTime time is accurate to seconds
                    int allowableDifferenceInSeconds = 3;
                    if (SiteParams.IsConnectorGraph)
                        allowableDifferenceInSeconds = 5; // Give the graph connector leeway, because our mod time was reported back from the server with second resolution

                    // When length matches and the time falls within the tolerance, this is the
                    // echo of our own upload. It is ignored, and ignoreChange is cleared so the
                    // return below also skips marking it stale.
                    if ( remoteFileInfo != null && fileLengthIsSame &&
                       Utility.TimesAreEqual(cacheFile.CacheInfo.ServerModTimeWhenCached, remoteFileInfo.LastModifiedTime, allowableDifferenceInSeconds)
                       )
                    {
                        Log.Info($"Ignoring changed file '{fileSpec}' modified: {remoteFileInfo.LastModifiedTime.ToLocalTime()} since it matches our server mod time when cached: {cacheFile.CacheInfo.ServerModTimeWhenCached.ToLocalTime()}");
                        ignoreChangedFile = true;
                        ignoreChange = false;
                    }

                    DateTime checkInTime = DateTime.MinValue;
                    // Graph reports check-ins with its own modification time, so a change within
                    // tolerance of a recent check-in is treated as our own.
                    if( SiteParams.IsConnectorGraph && GetCheckInTime(fileSpec, ref checkInTime))
                    {
                        if( remoteFileInfo != null && Utility.TimesAreEqual(checkInTime, remoteFileInfo.LastModifiedTime, allowableDifferenceInSeconds))
                        {
                            Log.Info($"Ignoring checked in file '{fileSpec}' checkInTime: {checkInTime.ToLocalTime()} change time: {remoteFileInfo.LastModifiedTime.ToLocalTime()}");
                            ignoreChangedFile = true;
                            return;
                        }
                    }
                }

                // ignoreChange starts true and is cleared only by the upload-echo match, so every
                // other path reaches the stale marking below.
                if (!ignoreChange)
                {
                    ignoreChangedFile = true;
                    return;
                }

                // If this file has not been accessed recently, so mark it stale and force update off the interactive thread
                TimeSpan interval = DateTime.UtcNow.Subtract(cacheFile.CacheInfo.LastUsedTime);

                bool updateThisFile = false;

                Log.Info($"Last time '{cacheFile.CacheInfo.FileSpec}' was used '{Utility.FormatDateTime(cacheFile.CacheInfo.LastUsedTime)}' Interval: {interval.ToString()} Modified: {cacheFile.Modified}");

                // NOTE: It's too slow to update file info when updating directory listing
                // since we can't even tell if it's changed unless we pull it's metadata
                if (cacheFile.CacheParams.UpdateStaleFilesInBackground)
                {
                    // Files are never queued for background update here. Only directory listings
                    // are, because file metadata cannot be compared cheaply.
                    if (cacheFile.IsFile)
                    {
                        updateThisFile = false;
                    }
                    else if (cacheFile.IsDirectory)
                        updateThisFile = true;
                }

                if (remoteFileInfo != null)
                    Log.Info($"Marking cached file stale '{cacheFile.CacheInfo.FileSpec}' Update={updateThisFile} Modified Time When Cached: {cacheFile.CacheInfo.ServerModTimeWhenCached.ToLocalTime()} Server Modified(change): {remoteFileInfo.LastModifiedTimeLocal}");
                else
                    Log.Info($"Marking cached file stale '{cacheFile.CacheInfo.FileSpec}' Update={updateThisFile}");

                // Mark this file as using stale (probably will cause next get metadata call to read from server)
                cacheFile.SetStale();

                // Queue it up for an async background update (if in cache and not already open)
                if (updateThisFile)
                    cacheFile.UpdateFileInBackground();
            }
            finally
            {
                // FileOpen can fail with cacheFile null. Only a successfully opened file is
                // closed.
                if (cacheFile != null)
                    FileClose(cacheFile);
            }
        }
        
        private bool FileGetCacheInfoByParentId( ref CacheInfo info)
        {
            bool ret = false;
            bool opened = false;
            CacheFile openedFile = null;

            lock (myLock)
            {
                opened = filePool.Open( info.FileSpec, out openedFile);

                // Only need read access to cacheinfo
                if (opened)
                {
                    info = openedFile.CacheInfo.Clone();
                    ret = true;
                }
                else
                {
                    ret = CacheDatabase.FileFind( info.FileInfo.FileName, ref info);
                }
            }

            if (openedFile != null)
                FileClose(openedFile);

            return ret;
        }

        public bool FileOpenByFileId(long fileId, out CacheFile f)
        {
            bool ret = false;
            f = null;
            lock (myLock)
            {
                ret = filePool.OpenById(fileId, out f);
            }
            return ret;
        }

        public bool FileOpenByServerFileId(string serverFileId, out CacheFile f)
        {
            bool ret = false;
            f = null;
            lock (myLock)
            {
                ret = filePool.OpenByServerFileId(serverFileId, out f);
            }
            return ret;
        }

        private bool FileOpenByParentId( CacheInfo info, out CacheFile f, OpenOptions openOptions = OpenOptions.None)
        {
            bool ret = false;
            bool opened = false;
            bool created = false;

            f = null;
            lock (myLock)
            {
                ret = filePool.Open(info.FileSpec, out f);
                if (!ret)
                {
                    // The flag checks use bitwise AND, so combined options such as CreatingFile
                    // plus FileIsADirectory each take effect independently.
                    if ((openOptions & OpenOptions.OpenOnlyIfAlreadyInMemory) == OpenOptions.OpenOnlyIfAlreadyInMemory)
                    {
                        // Caller just wants to open the CacheFile if it's already in the pool, don't try to open it from the db
                    }
                    else
                    { 
                        if ((openOptions & OpenOptions.OpenOnlyIfCacheFileExists) == OpenOptions.OpenOnlyIfCacheFileExists)
                        {
                            if (!CacheDatabase.FileFind(info.FileInfo.FileName, ref info))
                                return false; // file not found
                        }
                        else
                        {
                            CacheDatabase.FileFindOrCreate(info.FileInfo.FileName, ref info, ref created);
                        }

                        bool isOffline, isOfflineChild;
                        // Offline state comes from the in-memory offline map, not the database
                        // row, so changes to offline marking apply on the next load from the
                        // database.
                        if ( IsFileOffline(info.FileSpec, out isOffline, out isOfflineChild) )
                        {
                            info.IsOffline = isOffline;
                            info.IsOfflineChild = isOfflineChild;
                        }

                        Log.Debug($"Load/Created cache file '{info.FileInfo.FileName}' isOffline={info.IsOffline} OfflineChild={info.IsOfflineChild} created {created}");

                        ret = filePool.OpenOrCreate(info.FileSpec, created, info, openOptions, out f, out opened);
                    }
                }
            }

            // The notification is raised outside myLock so that handlers updating cache totals do
            // not run under the pool lock.
            if (created)
                NotifyFileAddedToCache( info );
            return ret;
        }

        public WDResult FileClose(CacheFile file)
        {
            bool closePerformed = false;

            string path = file.CacheInfo.FileSpec;
            Log.Debug( $"=> FileClose('{path}')");

            lock( myLock)
            {
                closePerformed = filePool.Close( file);
            }    

            Log.Debug($"<= FileClose('{path}')");
            return WDResult.Ok();
        }

        public WDResult FileGetInfo(string fileSpec, out CacheInfo info)
        {
            CacheFile parentFolder = null;
            string parentFolderPath = Utility.GetParentDirectory( fileSpec);
            bool gettingInfoForRootFolder = Utility.IsRootFolder( fileSpec );

            info = null;
            Log.Debug($"=> FileGetInfo('{fileSpec}')");


            //
            // Get the parent folder of the requested file to prevent Opening the file.
            //
            WDResult result = FileOpen( parentFolderPath, out parentFolder, OpenOptions.None);
            if (result.Success)
            {
                try
                {
                    // A parent that resolves to a file is a path error, so the lookup is rejected
                    // before searching a listing.
                    if (!parentFolder.IsDirectory)
                        return result = WDResult.Fail(WDErrorCode.InvalidPath, "File '" + fileSpec + "' is not a valid path");
                 
                    // For the root, GetParentDirectory presumably returns the root itself, so the
                    // opened "parent" is the root entry.
                    if( gettingInfoForRootFolder)
                    {
                        // Just return the cached root folder file info
                        info = parentFolder.CacheInfo.Clone();
                    }
                    else
                    {
                        // Get file info from the directory listing
                        WebDriveFileInfo wdFileInfo;

                        // Make a new info structure as child of the parent directory info (which is WD file info)
                        // and search it's folder listing to find the file and return it's info
                        string fileName = Path.GetFileName(fileSpec);
                        info = new CacheInfo();
                        info.ParentFileId = parentFolder.CacheInfo.FileId;
                        info.FileSpec = Utility.Combine(parentFolder.CacheInfo.FileSpec, fileName, false);
                        info.FileInfo.FileName = fileName;

                        // Open the cached file only if it is already in the file pool, but don't open it yet, we're just trying to get the file info
                        bool isOpenInCache = FileGetCacheInfoByParentId( ref info);
                        if ( !isOpenInCache )
                        {
                            // We would need to open the cache file to get the proper length from the database, so
                            // just read it from the listing...
                            if( !parentFolder.GetDirectory().FileFind(fileName, out wdFileInfo))
                            {
                                //NOTE this happen on shared with me most likley and copy to my drive starts
                                Log.Debug($"File {fileName} not found in folder listing {parentFolderPath}");


                                return result = WDResult.Fail(WDErrorCode.FileNotFound, $"File '{fileSpec}' was not found");
                            }
                            info.FileInfo = wdFileInfo;
                        }
                        else
                        {
                            // If so then we need to get the actual file length of the cached file via this API
                            // so it's reported/locked down properly                            
                            if (info.IsFile && !SiteParams.CacheParams.File.UpdateStaleFilesInBackground)
                            {
                                CacheFile currentFile;
                                WDResult resultOpen = FileOpen(info.FileSpec, out currentFile, OpenOptions.OpenOnlyIfCacheFileExists);
                                if (resultOpen.Success)
                                {
                                    currentFile.DoValidationCheck();
                                    Log.Debug($"After DoValidationCheck file Length: {currentFile.CacheInfo.FileInfo.FileLength}");
                                    info.FileInfo.FileLength = currentFile.CacheInfo.FileInfo.FileLength;
                                    FileClose(currentFile);
                                }
                            }
                        }

                        // Compute current file spec
                        info.FileSpec = Utility.Combine(parentFolder.CacheInfo.FileSpec, info.FileInfo.FileName, false);
                    }
                }
                finally
                {
                    if (parentFolder != null)
                        FileClose(parentFolder);

                    Log.Debug($"<= FileGetInfo('{fileSpec}' Length: {info?.FileInfo.FileLength ?? 0}) return ({result.GetResultString()})");
                }
            }

            return result;
        }

        public WDResult FileDelete(string fileSpec)
        {
            CacheFile parentFolder = null;
            CacheFile doomedFile = null;
            string fileToDelete = string.Empty;
            string parentFolderPath = Utility.GetParentDirectory(fileSpec);
            WDResult result = WDResult.Ok();

            try
            {
                Log.Debug($"=> FileDelete('{fileSpec}')");

                result = FileOpen( parentFolderPath, out parentFolder, OpenOptions.None );
                if (result.Success)
                {
                    CacheInfo info;
                    WebDriveFileInfo wdFileInfo;

                    // Find wd file info in parent dir listing
                    string deletedFileName = Path.GetFileName(fileSpec);
                    if (!parentFolder.GetDirectory().FileFind( deletedFileName, out wdFileInfo))
                        return result = WDResult.Fail(WDErrorCode.FileNotFound, $"File '{fileSpec}' was not found");

                    if ( !IsModifyAllowed( fileSpec, wdFileInfo.IsDirectory))
                        return result = WDResult.Fail(WDErrorCode.AccessDenied, "Delete on '" + fileSpec + "' not allowed, drive is set to read-only");

                    info = new CacheInfo();
                    info.FileSpec = Utility.Combine(parentFolder.CacheInfo.FileSpec, wdFileInfo.FileName, false);
                    info.FileInfo = wdFileInfo;
                    info.ParentFileId = parentFolder.CacheInfo.FileId;

                    OpenOptions openOptions = OpenOptions.None;

                    // If deleting a file then first make sure it is closed, otherwise just see if
                    // it's open so that we can properly delete it from server down below....
                    if ( wdFileInfo.IsFile)
                        openOptions = CacheManager.OpenOptions.OpenOnlyIfCacheFileExists;

                    WDResult resultFromOpen = FileOpen( info.FileSpec, out doomedFile, openOptions );

                    if (wdFileInfo.IsDirectory)
                    {
                        if( !resultFromOpen.Success)
                            return result = WDResult.Fail(WDErrorCode.AccessDenied, $"Error opening directory cache file to be delted '{info.FileSpec}'");

                        if (!doomedFile.IsDirectoryEmpty())
                        {
                            string reason = $"Directory is not empty, preventing delete '{info.FileSpec}'";
                            Log.Error(reason);

                            return result = WDResult.Fail(WDErrorCode.DirectoryNotEmpty, reason);
                        }
                    }

                    bool deleteServerSuccess = false;
                    // Local-only names such as Office temp files exist only in the cache, so they
                    // are not deleted on the server.
                    bool deleteOnServerOnly = IsFileNameLocalOnly(fileSpec, wdFileInfo.IsDirectory);
                    bool visibleRemotely = ! deleteOnServerOnly;

                    if (resultFromOpen.Success)
                    {
                        deleteServerSuccess = doomedFile.Delete( visibleRemotely, false);
                    }
                    else
                    {
                        // File is not in the pool, let's just delete it remotely so that the server holds the correct file state
                        // partial downloads are not put into cache, so we need to do the delete each time			
                        if ( visibleRemotely)
                        {
                            using (ConnectorContext context = new ConnectorContext(this.ConnectorManager))
                            {
                                Connector connector = context.Connector;

                                // Prepare the connector for a request to delete this file
                                ConnectorUtils.FileInfoToConnectorInfo(info.FileSpec, info.FileInfo, ref connector.RemoteFileInfo);

                                // Delete it in the cloud while open so that the cache properly sees the new file in folder listings
                                if (info.FileInfo.IsDirectory)
                                    deleteServerSuccess = connector.DirectoryDelete();
                                else
                                    deleteServerSuccess = connector.FileDelete();
                            }
                        }
                    }

                    // A server failure fails the delete only for remotely visible names.
                    // Local-only deletes always succeed here.
                    if (!deleteServerSuccess && visibleRemotely)
                        return result = WDResult.Fail(WDErrorCode.AccessDenied, $"Deletion of '{fileSpec}' failed on the server.");

                    //
                    // On Windows the root directory is static and should be refreshed on delete
                    //
                    if (Utility.IsWindows() )
                        NotifyDirectoryChange( parentFolderPath );
                }
            }
            finally
            {
                if (doomedFile != null)
                    FileClose(doomedFile);
                if (parentFolder != null)
                    FileClose(parentFolder);
                Log.Debug($"<= FileDelete('{fileSpec}') returned {result.GetResultString()}");
            }
            return result;
        }


        private bool FileOpenByParentId(CacheInfo info, string fileSpec, long parentFileId, out CacheFile file, WebDriveFileInfo fileInfo = null, OpenOptions openOptions = OpenOptions.None, bool creatingFile = false)
        {
            CacheInfo infoClone = info.Clone();
            infoClone.FileSpec = fileSpec;
            infoClone.ParentFileId = parentFileId;

            if ( fileInfo != null)
                infoClone.FileInfo = fileInfo.Clone();

            if (Utility.IsRootFolder(infoClone.FileSpec))
                infoClone.FileInfo.FileName = RootFolder;
            else
                infoClone.FileInfo.FileName = Path.GetFileName(infoClone.FileSpec);

            // For performance, set the new writable file state now (1 = in use and modified, 0 = in use and unmodified), otherwise if we called
            // OpenSetWritable on this file, changing the state requires a db open/update/close
            infoClone.SetState( (creatingFile) ? 1 : 0);
            return FileOpenByParentId( infoClone, out file, openOptions);
        }      

        private WDResult OpenFileByDirWalk(string filePath, out CacheFile openedFile, OpenOptions openOptions = OpenOptions.None)
        {
            char[] dirSeparatorChars = new char[] { '\\', '/' };
            char separatorChar = Path.DirectorySeparatorChar; // Use this to re-construct the fileSpec elements so we don't need to use the Path API for appending directory separators
            string[] elements;
            CacheInfo info = new CacheInfo();
            // Every walk starts at the root with FileId 1 and parent 0. Each element is looked up
            // in its parent's listing to get the child's info.
            string spec = RootFolder;
            string openPath;
            bool fileWasCreated = false;
            long parentId = 0;
            WDResult result = WDResult.Fail(WDErrorCode.FileNotFound, "File " + filePath + " not found");
            DateTime currentTime;

            CacheFile lastOpenedFile = null;
            openedFile = null;

            Log.Debug("=> OpenFileByDirWalk " + filePath);

            try
            {
                openPath = Utility.NormalizePath(filePath);
                elements = openPath.Split(dirSeparatorChars, StringSplitOptions.RemoveEmptyEntries);

                currentTime = Utility.GetCurrentTime();

                info.FileSpec = spec;
                info.FileId = RootFolderFileId;
                info.ParentFileId = 0;

                info.FileInfo.FileAttributes = System.IO.FileAttributes.Directory;
                info.FileInfo.FileName = spec;
                info.FileInfo.CreationTime = currentTime;
                info.FileInfo.LastAccessTime = currentTime;
                info.FileInfo.LastModifiedTime = currentTime;

                // NOTE: for efficiency we open directly by fileId if it's just the root folder
                if (Utility.IsRootFolder(openPath))
                {
                    if (!FileOpenByParentId(info, out openedFile, OpenOptions.None))
                    {
                        return result = WDResult.Fail(WDErrorCode.FileOpenFailure, "Failed to open root directory");
                    }
                    return result = WDResult.Ok();
                }

                WebDriveFileInfo fileInfo = new WebDriveFileInfo();    // This file info is just used for scratch so we don't have to allocate from pool each time
                fileInfo.FileName = RootFolder;
                fileInfo.FileAttributes = System.IO.FileAttributes.Directory;

                // Walk the file spec
                for (int i = 0; i < elements.Length; i++)
                {
                    string element = elements[i];
                    bool isLastElement = (i == (elements.Length - 1));

                    CacheFile dirFile = null;
                    bool fileExists = false;

                    try
                    {
                        // The first iteration opens the root using the scratch fileInfo set up
                        // above. Later iterations reuse the entry found in the previous listing.
                        if (!FileOpenByParentId(info, spec, parentId, out dirFile, fileInfo, OpenOptions.None))
                            return result = WDResult.Fail(WDErrorCode.FileOpenFailure, $"Failed to open cache file for '{spec}'");

                        parentId = dirFile.CacheInfo.FileId;
                        string parentServerId = dirFile.CacheInfo.FileInfo.ServerFileId;

                        // root folder server id will be empty after initial caching in GetFileOrDirectory 
                        // if SharePointOnline and not using root folder in configuration.
                        // it should always be accurate when the connector has just called listchildren
                        // correctly setting it to empty right below.
                        if (string.IsNullOrEmpty(parentServerId) && Utility.IsRootFolder(spec) && SiteParams.RootFolderEnable)
                            parentServerId = SiteParams.RootFolderServerId;

                        fileExists = dirFile.GetDirectory().FileFind(element, out fileInfo);
                        if (fileExists)
                        {
                            fileInfo.ServerParentFileId = parentServerId;
                            Log.Debug($"Found {fileInfo.FileName} on dir {spec} id is {fileInfo.ServerFileId} Flags {fileInfo.Flags}");
                            // The name comes from the listing rather than the request, so the
                            // cached spec keeps the server's casing.
                            spec = Utility.Combine(spec, fileInfo.FileName, false);
                        }
                        else
                        {
                            // A missing element is allowed only as the last element of a create. A
                            // missing intermediate directory gives InvalidPath instead of
                            // FileNotFound.
                            if (isLastElement && (openOptions & OpenOptions.CreatingFile) == OpenOptions.CreatingFile)
                            {
                                // We're creating a new file, so this is OK
                                spec = Utility.Combine(spec, element, false);
                                fileInfo = new WebDriveFileInfo();    // This file info is just used for scratch so we don't have to allocate from pool each time
                                fileInfo.FileName = element;
                                fileInfo.ServerParentFileId = parentServerId;
                                if ((openOptions & OpenOptions.FileIsADirectory) == OpenOptions.FileIsADirectory)
                                    fileInfo.FileAttributes = System.IO.FileAttributes.Directory;
                                fileWasCreated = true;
                            }
                            else
                            {
                                if( isLastElement)
                                    return result = WDResult.Fail(WDErrorCode.FileNotFound, $"File '{filePath}' was not found");
                                else
                                    return result = WDResult.Fail(WDErrorCode.InvalidPath, $"The path {spec} for file '{filePath}' is not valid");
                            }
                        }
                    }
                    finally
                    {
                        // NOTE: We are walking the sub-directory elements, so close the last one to prevent leaks...
                        if (lastOpenedFile != null)
                        {
                            FileClose(lastOpenedFile);
                            lastOpenedFile = null;
                        }
                        lastOpenedFile = dirFile;
                    }
                }

                if ((openOptions & OpenOptions.CreatingFile) == OpenOptions.CreatingFile)
                {
                    // Open mode is CreatingFile
                    if (!fileWasCreated)
                        return result = WDResult.Fail(WDErrorCode.FileAlreadyExists, $"Unable to create file '{spec}' because it already exists");

                    // only add "tmp" files to listing and not to server the pre-rename "docx" is added to server
                    bool localFileOnly = IsFileNameLocalOnly( spec, (openOptions & OpenOptions.FileIsADirectory) == OpenOptions.FileIsADirectory);

                    fileInfo.LastModifiedTime = currentTime;
                    fileInfo.CreationTime = currentTime;
                    fileInfo.LastAccessTime = currentTime;

                    // lastOpenedFile is the parent directory of the new entry at this point.
                    if (lastOpenedFile.CacheInfo.FileInfo.IsSharedWithMe && !localFileOnly)
                    {
                        // Assuming root on user drive cannot be shared...
                        return result = WDResult.Fail(WDErrorCode.AccessDenied, "Create file '" +openPath + "' not allowed in Shared with Me folder");
                    }

                    if ((openOptions & OpenOptions.FileIsADirectory) == OpenOptions.FileIsADirectory)
                    {
                        // Creating a directory, so create it remotely in the cloud
                        if( !localFileOnly)
                        {
                            // A directory is created on the server before the listing entry is
                            // added, so the server id returned by the connector is stored in the
                            // listing.
                            if ( !CreateRemoteDirectory( spec, ref fileInfo))
                                return result = WDResult.Fail(WDErrorCode.ServerCreateDirectoryFailed, $"Failed to create directory '{spec}' on the server");
                        }
                    }

                    // The new entry is inserted into the parent listing before the cache file is
                    // opened, so later directory walks can find it.
                    if (!lastOpenedFile.GetDirectory().FileCreate(fileInfo, FileAddMode.Insert))
                        return result = WDResult.Fail(WDErrorCode.FileOpenFailure,  $"Failed to create file '{spec}' due to failure to update parent directory");

                    // We mark the cache info state to "modified" so that when underlying cache file is created, we mark the 
                    // sync with server bit and store off the serverModTimeWhenCached when it is eventually closed.
                    // NOTE: We are not actually marking the file as opened here.
                    info.ChangeState(1, true);

                    // A new file is marked SyncNeeded so that it is uploaded on close and is never
                    // purged before that; see CanBeFlushed.
                    if ((openOptions & OpenOptions.FileIsADirectory) != OpenOptions.FileIsADirectory)
                    {
                        // Files don't need to be uploaded if they are empty... their empty creation is published with UploadByes( 0 ) when they are closed
                        // in CacheFile.cs
                        info.SyncNeeded = true;
                    }
                }

                if (!FileOpenByParentId(info, spec, parentId, out openedFile, fileInfo, openOptions, fileWasCreated))
                    return result = WDResult.Fail(WDErrorCode.FileOpenFailure, $"Failed to open file '{spec}'");

                result = WDResult.Ok();
            }
            finally
            {
                // NOTE: We are walking the sub-directory elements, so close the last one to prevent leaks...
                if (lastOpenedFile != null)
                {
                    FileClose(lastOpenedFile);
                    lastOpenedFile = null;
                }
                Log.Debug($"<= OpenFileByDirWalk '{filePath}'");
            }
            
            return result;
        }

        public bool IsFileNameLocalOnly(string fileSpec, bool isDirectory)
        {
            bool localFileOnly = false;
            bool isWindows = Utility.IsWindows();
            String name = Utility.GetFileName(fileSpec);

            if ( SiteParams.CacheTemporaryOfficeFiles || SiteParams.IsConnectorDropbox)
            {
                //
                // NOTE: Here we are checking for files with these extensions
                // minus any MacOS style prefix for office files ~$
                //
                // Files that are ending in .tmp are things like npp.tmp4372 and WINWORD<guid>.tmp
                // these kinds of files and our prefix/suffix checks handle upload of real tmp files
                if (name.ToLower().EndsWith(".tmp") ||
                    name.StartsWith('~'))
                    localFileOnly = true;

                //
                // MacOS .sb- file is a temp file Office uses when working with local changes before saving to server
                // so any files of the form *.sb-<8chars> for the following extensions should not be uploaded to the server
                //
                if (!isWindows)
                {
                    if (fileSpec.Contains(".docx.sb-") ||
                       fileSpec.Contains(".xlsx.sb-") ||
                       fileSpec.Contains(".pptx.sb-") ||
                       fileSpec.Contains(".doc.sb-") ||
                       fileSpec.Contains(".xls.sb-"))
                        localFileOnly = true;
                }
            }

            return localFileOnly;
        }

        private bool CreateRemoteDirectory( string fileSpec, ref WebDriveFileInfo fileInfo)
        {
            bool createSuccess = false;

            using (ConnectorContext context = new ConnectorContext( ConnectorManager))
            {
                Connector connector = context.Connector;

                // Prepare the connector for a request to create this directory
                ConnectorUtils.FileInfoToConnectorInfo( fileSpec, fileInfo, ref connector.RemoteFileInfo);

                // Create it in the cloud
                createSuccess = connector.DirectoryCreate();
                if (createSuccess)
                {
                    // Use the ServerFileId from the connector response message as local cache file server id
                    fileInfo.ServerFileId = connector.RemoteFileInfo.ServerFileId;
                }
            }

            return createSuccess;
        }

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                }

                disposedValue = true;
            }
        }

        void IDisposable.Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        #endregion
        #region Scanning File Contents

        /// <summary>
        /// Get the path of the local cache file that holds the data or listing
        /// for this directory/file id.
        /// </summary>
        public string GetCacheFileSpec( CacheInfo info, bool async = false)
        {
            if (info.FileInfo.IsDirectory)
            {
                string name;
                if ( async)
                    name = string.Format("Listing({0})-async.db", info.FileId);
                else
                    name = string.Format("Listing({0}).db", info.FileId);

                string directoryFilePath = Utility.Combine(CacheListingsFolder, name, false);
                return directoryFilePath;
            }
            else
            {
                string filename;
                if( async)
                    filename = string.Format("File({0})-async.dat", info.FileId);
                else
                    filename = string.Format("File({0}).dat", info.FileId);

                string cacheFilePath = Utility.Combine( CacheFilesFolder, filename, false);
                return cacheFilePath;
            }
        }

        public void GetOpenFileState( out string openFileState)
        {
            filePool.GetOpenFileState(out openFileState);
        }

        public List<CacheFile> GetOpenCacheFiles(bool includeFolders, bool includeFiles)
        {
            return filePool.GetOpenCacheFiles(includeFolders, includeFiles);
        }

        /// <summary>
        /// Wait until all open file handles have been released.
        /// NOTE: API will throw is not called on file open thread.
        /// </summary>
        public void WaitOnOpenFileHandles()
        {
            filePool.WaitUntilAllFilesClosed();
        }

        /// <summary>
        /// Handle the event where the directory has local files encounte
        /// while building up the directory listing for an enumeration request
        /// that are not already in the listing.
        /// </summary>

        public void OnAddFilesToListing(object sender, AddFilesToListingEventArgs e)
        {
            CacheDatabase.DatabaseEnumerationOptions enumOptions = new CacheDatabase.DatabaseEnumerationOptions(CacheDatabase.EnumerationType.ListFilesInFolder);
            enumOptions.ParentId = e.FolderId;
            Log.Info($"Adding cached files to folder listing parentId='{e.FolderId}'");

            CacheDatabaseEnumeration fileItemEnumerator = CacheDatabase.OpenEnumeration(enumOptions);
            CacheInfo cacheInfo;
            while ((cacheInfo = fileItemEnumerator.ReadItem()) != null)
            {
                FileAddMode fileAddMode = FileAddMode.Update;
                // Entries still waiting for upload or kept local-only do not exist on the server,
                // so they are upserted. Others only update existing rows, and a failed update
                // marks them as orphans.
                if (cacheInfo.SyncNeeded || IsFileNameLocalOnly(cacheInfo.FileInfo.FileName, cacheInfo.IsDirectory))
                {
                    // file only exists locally so it must be inserted directly into the listing
                    fileAddMode = FileAddMode.Upsert;
                }

                Log.Info($"   ... adding local file to listing {cacheInfo.FileInfo.FileName} Mode: {fileAddMode}");
                bool fileAdded = e.Directory.FileAddNoLock(cacheInfo.FileInfo, e.StreamWriter.TableName, fileAddMode );

                if (!fileAdded)
                {
                    Log.Info($"   Cached file '{cacheInfo.FileInfo.FileName}' id='{cacheInfo.FileId}' was not found in listing, it's orphaned remove from cache " );

                    // NOTE: Sanity check that something isn't going wrong with cache reads.
                    // Typically orphaned files are left in cache when the previous deletion on the server is done through the native API
                    // such as OneDrive.delete( fileId ), in which case the local listing is not updated and the local cache contains
                    // the deleted file.  We need to remove this local file, otherwise the file continues to come back to life when the
                    // end user accesses the folder.  
                    CacheInfo clonedCacheInfo = cacheInfo.Clone();
                    Task t = Task.Factory.StartNew((state) => {
                        FlushFileByFileId((CacheInfo)state);
                    }, clonedCacheInfo);
                }
            }
        }

        /// <summary>
        /// Blocking call that polls serve for changed file list and forwards those changes to the MarkFileStaleByPath
        /// </summary>
        private bool MonitorFileChangesOnServer()
        {
            ChangeInfo = CacheDatabase.LoadFileChangeInfo();

            while (true)
            {
                // WaitOne returns true only when cancellation is signalled, so this sleeps for one
                // poll interval and exits promptly on shutdown.
                if (cancelTokenSource.Token.WaitHandle.WaitOne(SiteParams.CacheParams.ServerChangeListPollIntervalSeconds * 1000))
                {
                    break;
                }

                if (SiteParams.IsConnectorOneDriveBusiness || SiteParams.IsConnectorSharePointOnline)
                {
                    // Update the one drive business drive sources
                    if (ChangeInfo.SharedWithMe == null && SiteParams.IsConnectorOneDriveBusiness )
                    {
                        if (GetDrivesFromFolder(out List<ChangeSource> sharedWithMeList, ChangeSourceType.ctSharedWithMe))
                            ChangeInfo.SharedWithMe = sharedWithMeList;
                    }
                    if (SiteParams.IsConnectorSharePointOnline)
                    {
                        if (ChangeInfo.SharePointDrives == null )
                        {
                            if (GetDrivesFromFolder(out List<ChangeSource> sitesList, ChangeSourceType.ctSharePointOnline))
                                ChangeInfo.SharePointDrives = sitesList;
                        }
                    }
                }

                CheckFileChangesOnServer();
                ChangeInfo.LastPollTime = Utility.GetCurrentTime();
                // ChangeInfo is persisted after every poll, so the next start resumes from the
                // last server change position through LoadFileChangeInfo.
                CacheDatabase.SaveFileChangeInfo(ChangeInfo);
            }

            Log.Info("Exiting monitor file changes");
            return true;
        }

        private void CheckFileChangesOnServer()
        {
            Log.Verbose("Checking for file changes on server");

            using (ConnectorContext context = new ConnectorContext(ConnectorManager))
            {
                Connector connector = context.Connector;
                connector.ChangeInfo = ChangeInfo;

                if (connector.ListChanges())
                {
                    // The connector may advance the change position. Adopting it here means the
                    // same changes are not reported again.
                    ChangeInfo = connector.ChangeInfo;

                    List<string> parentsToChange = new List<string>();
                    List<string> childrenToChange = new List<string>();

                    foreach (ConnectorChange cc in connector.Changes)
                    {
                        bool ignoreChangedFile = false;
                        string fileSpec = string.Empty;
                        string parentSpec = string.Empty;

                        connector.RemoteFileInfo.LastModifiedTime = cc.TimeOfChange;
                        connector.RemoteFileInfo.FileLength = cc.FileLength;

                        if (connector.ChangeListHasFileSpec)
                        {
                            Log.Info($"File '{cc.FileSpec}' was changed on the server, Time='{cc.TimeOfChange}' Removed: {cc.Removed}");

                            connector.RemoteFileInfo.FileSpec = cc.FileSpec;
                            fileSpec = cc.FileSpec;
                            parentSpec = Utility.GetParentDirectory(fileSpec);
                        }
                        else
                        {
                            // The response from the server is id of the changed file and 
                            // we need to look up the file spec so we can convert it to a ConnectorFileInfo (which requires the full file spec)
                            Log.Info($"File changed on server File='{cc.FileSpec}' Time='{cc.TimeOfChange}' id='{cc.Id}' parent='{cc.ParentId}' removed: {cc.Removed}");
                            if (CacheDatabase.FileGetPathByServerId(cc.Id, out fileSpec))
                            {
                                Log.Info($"found changed file in cache with path = '{fileSpec}'");
                                parentSpec = Utility.GetParentDirectory( fileSpec );
                            }
                            else if (CacheDatabase.FileGetPathByServerId(cc.ParentId, out parentSpec))
                            {
                                Log.Info($"Parent path from server id = '{parentSpec}'");
                            }
                        }

                        if ( cc.Removed)
                        { 
                            // NOTE: we ignore scenario of a deleted file 
                        }
                        else
                        { 
                            // Only process files we have open and they have been changed on track on the server
                            if (!string.IsNullOrEmpty(fileSpec) && !childrenToChange.Contains(fileSpec))
                            {
                                MarkFileStaleByPath(fileSpec, connector.RemoteFileInfo, out ignoreChangedFile);

                                childrenToChange.Add(fileSpec);
                            }
                        }

                        // Parents of changes that were ignored, such as our own uploads or
                        // check-ins, are not refreshed. This avoids re-listing folders after local
                        // writes.
                        if (!string.IsNullOrEmpty(parentSpec) && !ignoreChangedFile && !parentsToChange.Contains(parentSpec))
                            parentsToChange.Add(parentSpec);
                    }

                    if (parentsToChange.Count > 0)
                        Log.Verbose("Flushing parent folders encountered for changes");

                    // The list is reused here to remove duplicate parents, and it starts empty so
                    // that a parent already marked as a child is still refreshed with a null
                    // remote info.
                    childrenToChange.Clear();
                    foreach (string directoryToChange in parentsToChange)
                    {
                        if (!childrenToChange.Contains(directoryToChange))
                        {
                            // ignoring return since we processed full parents in the first loop
                            MarkFileStaleByPath(directoryToChange, null, out bool ignore);
                            childrenToChange.Add(directoryToChange);
                        }
                    }
                }
            }
        }

        public bool GetDrivesFromFolder(out List<ChangeSource> sources, ChangeSourceType folderType)
        {
            bool gotDrives = false;
            CacheFile openedFolder = null;
            sources = null;

            string serverFolderPath;
            if ( folderType == ChangeSourceType.ctSharedWithMe )
                serverFolderPath = $"{Path.DirectorySeparatorChar}{Properties.Resources.SharedWithMe}";
            else
                serverFolderPath = Path.DirectorySeparatorChar.ToString();

            try
            {
                sources = new List<ChangeSource>();
                // One parser instance is reused for every entry, so each ParseId overwrites the
                // previous drive, site id and site name.
                OneDriveServerId serverId = new OneDriveServerId(null, false);

                Log.Info($"Getting drive list from folder '{serverFolderPath}' type: {folderType}");

                if (folderType == ChangeSourceType.ctSharePointOnline && SiteParams.RootFolderEnable)
                {
                    // Special case, if we're using root folder in http url, then the root directory of the user
                    // already has the  drive id in it's metadata (since that's what root normally is...)
                    serverId.ParseId(SiteParams.RootFolderServerId, true);

                    ChangeSource source = new ChangeSource();
                    source.DriveId = serverId.Drive;
                    source.SiteId = serverId.SubSiteId;
                    source.SiteName = serverId.SubSiteName;
                    source.Type = folderType;
                    sources.Add(source);

                    Log.Info($"Monitor changes on root folder SiteName='{source.SiteName}' DriveId='{source.DriveId}' SiteId='{source.SiteId}'");
                    return true;
                }

                // Try to open the user's shared with me folder (which is a placeholder for a shared folder in OneDrive)
                WDResult result = FileOpen(serverFolderPath, out openedFolder, OpenOptions.OpenOnlyIfCacheFileExists);
                if (!result.Success)
                {
                    return false;
                }
                if (openedFolder.GetDirectory().EnumerationOpen("*", out ICacheEnumerationContext enumerationContext))
                {
                    WebDriveFileInfo wdFileInfo;
                    while ((wdFileInfo = enumerationContext.ReadItem()) != null)
                    {
                        serverId.ParseId(wdFileInfo.ServerFileId, wdFileInfo.IsDirectory);

                        Log.Info($"GetDrivesFromFolder looking at {wdFileInfo.FileName} id={wdFileInfo.ServerFileId} SiteName='{serverId.SubSiteName}'");

                        // drive id is the actual drive on the server - we use it to for change notifications
                        ChangeSource source = sources.Find(x => x.DriveId == serverId.Drive);
                        if (source == null)
                        {
                            Log.Info($"** adding drive '{serverId.Drive}' site-id: '{serverId.SubSiteId}' site-name: '{serverId.SubSiteName}'");
                            source = new ChangeSource();
                            source.DriveId = serverId.Drive;
                            source.SiteId = serverId.SubSiteId;
                            source.SiteName = serverId.SubSiteName;
                            source.Type = folderType;
                            sources.Add(source);
                        }
                    }
                    enumerationContext.Dispose();
                }

                gotDrives = true;
            }
            catch( Exception e)
            {
                Log.Error($"Error scanning folders for drive id's type={folderType}", e);
            }
            finally
            {
                if (openedFolder != null)
                    FileClose(openedFolder);
            }

            return gotDrives;
        }
        #endregion

        #region File Checkout/Checkin
        public void OnCheckOut(CheckInEventArgs args)
        {
            Log.Info($"Adding '{args.FileSpec}' to check out database");
            CacheDatabase.CheckedOutAdd(args.FileSpec, ref args);
        }

        public void OnCheckIn(CheckInEventArgs args)
        {
            Log.Info($"Adding '{args.FileSpec}' to check in cache, removing from checked out database");

            if ( SiteParams.IsConnectorGraph)
            {
                // Graph does not report the change with the correct last modified time,
                // so keep the check in in a cache until it times out
                checkInCache.Add(args.FileSpec, args.Clone() );
                checkInCache.Remove(args.FileSpec, true); // lazy removal
            }

            CacheDatabase.CheckedOutRemove(args.FileSpec, ref args);
        }

        public bool OnCheckInRemoved(CheckInEventArgs e)
        {
            Log.Info($"Removing from check in cache '{e.FileSpec}' Time of Checkin: {e.TimeOfCheckIn.ToLocalTime()}");
            return true;
        }

        public bool GetCheckInTime(string fileSpec, ref DateTime checkInTime)
        {
            bool foundEntry = false;
            if( checkInCache.Lookup(fileSpec, out CheckInEventArgs entry, false))
            {
                foundEntry = true;
                checkInTime = entry.TimeOfCheckIn;
            }
            return foundEntry;
        }

        public void CheckInFiles()
        {
            Log.Info("Checking in files that were left checked out");

            if (CacheDatabase.CheckedOutListFiles( out List<CheckInEventArgs> fileList))
            {
                // One CacheInfo is reused for every locked file, so fields not set below carry
                // over between iterations.
                CacheInfo info = new CacheInfo();

                foreach (CheckInEventArgs args in fileList)
                {
                    bool result = false;
                    Log.Info($"Locked File: '{args.FileSpec}'");

                    using (ConnectorContext context = new ConnectorContext(ConnectorManager))
                    {
                        Connector connector = context.Connector;

                        info.FileSpec = args.FileSpec;
                        info.FileInfo.ServerFileId = args.ServerFileId;
                        info.CheckoutInfo.Token = args.LockToken;
                        info.FileInfo.FileAttributes = System.IO.FileAttributes.Archive;
                        info.SetupConnector( connector );
                        result = connector.FileCheckIn();
                    }

                    // The entry is removed from the check-out table whether or not the server
                    // check-in succeeded.
                    CheckInEventArgs cloned = args.Clone();
                    CacheDatabase.CheckedOutRemove(args.FileSpec, ref cloned);
                }
            }

            Log.Info("Done checking in any files left checked out");
        }

        #endregion

        public WDResult FileRename(string fromFile, string toFile, bool replaceExisting)
        {
            CacheFile openedFile = null;

            Log.Verbose($"=> FileRename '{fromFile}' to '{toFile}'");

            WDResult result;
            try
            {
                Log.Info($"Renaming '{fromFile}' to '{toFile}'");

                result = FileOpen(fromFile, out openedFile, OpenOptions.None);
                if (!result.Success)
                    return result;

                // The rename is refused only after the file has been opened, so the finally block
                // still closes it.
                if (!IsModifyAllowed( fromFile, openedFile.IsDirectory))
                    return result = WDResult.Fail(WDErrorCode.AccessDenied, "Rename for file '" + fromFile + "' not allowed, drive is set to read-only");

                string oldFileSpec = openedFile.CacheInfo.FileSpec;

                // This must run before the rename, so that a server id saved when the Office file
                // was renamed to a temp name is restored first.
                PreRenameFilter(openedFile, toFile);

                result = openedFile.Rename(toFile, replaceExisting);
                if (!result.Success)
                {
                    Log.Info($"Rename failed, error=" + result.GetResultString());
                    return result;
                }

                PostRenameFilter(openedFile.CacheInfo, oldFileSpec, toFile);

                lock (myLock)
                {
                    // The pool is re-keyed under the new spec after a successful rename, so later
                    // opens by the new path find the same CacheFile.
                    filePool.Rename( oldFileSpec, openedFile.CacheInfo.FileSpec);
                }
            }
            finally
            {
                if (openedFile != null)
                    FileClose(openedFile);
                Log.Verbose($"<= FileRename '{fromFile}' to '{toFile}'");
            }
            return result;
        }

        // Handle case where local only (_gsdata_ office) file gets converted to an office file name
        // before upload.  if it's a local-only file, office files get two temp files
        // the actual file and a temp file. So a file with a server id gets renamed to Report.docx.tmp 
        // and then renamed again on close to Report.docx. So we need to save the serverId of
        // the tmp name from the parent folder, and stick it in the cache file when the file
        // is renamed
        private void PreRenameFilter(CacheFile cacheFile, string toFileSpec)
        {
            if (!SiteParams.ConnectorUsesFileId)
                return;

            bool futureFileIsOfficeTmp = IsFileNameLocalOnly(toFileSpec, cacheFile.IsDirectory);
            if ( cacheFile.IsLocalOnly && !futureFileIsOfficeTmp)
            { 
                String cachedServerId;
                // TryRemove uses each saved id only once.
                if (dictFileToServerId.TryRemove( toFileSpec, out cachedServerId))
                {
                    Log.Info($"Found server id in cache for '{toFileSpec}' id: '{cachedServerId}' existing id: '{cacheFile.CacheInfo.FileInfo.ServerFileId}'");

                    if ( string.IsNullOrEmpty(cacheFile.CacheInfo.FileInfo.ServerFileId))
                        cacheFile.CacheInfo.FileInfo.ServerFileId = cachedServerId;
                }
            }
        }

        private void PostRenameFilter( CacheInfo cacheInfo, string fromFileSpec, string toFileSpec )
        {
            if (!SiteParams.ConnectorUsesFileId)
                return;

            // This applies when an Office file is renamed to a local-only temp name. Its server id
            // is kept under the old name so the later rename back can restore it.
            if ( IsFileNameLocalOnly( toFileSpec, cacheInfo.IsDirectory ) && Utility.IsOfficeFile(fromFileSpec) )
            {
                string serverFileId = cacheInfo.FileInfo.ServerFileId;
                // A later rename of the same name replaces any earlier saved id.
                dictFileToServerId.AddOrUpdate(fromFileSpec, serverFileId, (k, v) => serverFileId );
                Log.Info($"Added server file id to cache for '{fromFileSpec}' id: '{serverFileId}'");
            }
        }

        public void FlushFilesAsync(bool flushFiles, bool flushFolders)
        {
            Task.Run(() => FlushFiles(flushFiles, flushFolders));
        }

        public void FlushFiles(bool flushFiles, bool flushFolders)
        {
            if (!flushFiles && !flushFolders)
                return;

            if ( flushFiles)
                FlushFileType( true );
            if ( flushFolders)
                FlushFileType( false );

        }

        public void FlushFileType(bool flushFiles)
        {
            // A null options argument enumerates every entry. Files and folders are filtered by
            // IsFile below, so each flush type makes a full pass.
            CacheDatabaseEnumeration enumerator = CacheDatabase.OpenEnumeration( null);

            string fileType = flushFiles ? "files" : "directories";
            Log.Info($"Flushing {fileType} from cache");
            CacheInfo cacheInfo;

            while ( ( cacheInfo = enumerator.ReadItem()) != null)
            {  
                if ( IsCancelled)
                {
                    Log.Info($"Aborting flush cache files due to cancellation");
                    return;
                }

                if (cacheInfo.FileInfo.IsFile == flushFiles)
                    FlushFileByFileId( cacheInfo);
            }
        }

        public bool CanBeFlushed(CacheInfo cacheInfo)
        {
            // Should never happen but sanity check that non-uploaded files don't flush
            if (cacheInfo.SyncNeeded)
            {
                Log.Info($"Ignoring flush for file '{cacheInfo.FileInfo.FileName}' synchronization needed");
                return false;
            }
            
            // if offline we wait until we are switch to warm cache
            if( cacheInfo.IsAnyTypeOffline)
            {
                Log.Info($"Ignore cache flush on offline file '{cacheInfo.FileInfo.FileName}'");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Open file by file id to flush it from the cache.  Lock is CacheMananger so it cannot be opened separately.
        /// </summary>
        public void FlushFileByFileId(CacheInfo cacheInfo)
        {
            lock (myLock)
            { 
                // The first check uses the database copy. The second, after opening, checks the
                // live pool state, which may have become modified since.
                if ( !CanBeFlushed( cacheInfo ) )
                    return;

                // FileOpenByFileId only finds files already in the pool, so a miss means the file
                // is closed and can be removed directly.
                if (FileOpenByFileId( cacheInfo.FileId, out CacheFile cacheFile))
                {
                    // Now that we have it open, do another sanity check to make sure it is ok to flush
                    if (CanBeFlushed(cacheFile.CacheInfo))
                    {
                        // Mark it to be flushed out when it's no longer in use.
                        Log.Info($"File in use '{cacheInfo.FileInfo.FileName}' marking for removal from cache when closed");
                        cacheFile.FlushFromCacheOnClose = true;
                    }
                    else
                    {
                        Log.Info($"File is modified '{cacheFile.CacheInfo.FileSpec}' unable to flush from cache");
                    }
                    FileClose(cacheFile);
                }
                else
                {
                    FlushClosedFile(cacheInfo);
                }
            }
        }

        public void FlushClosedFile(CacheInfo cacheInfo)
        {
            lock (myLock)
            {
                // Should never happen but sanity check that non-uploaded files don't flush
                if (!CanBeFlushed(cacheInfo))
                    return;

                Log.Info($"Removing file '{cacheInfo.FileInfo.FileName}' Length: {Utility.FormatBytes(cacheInfo.FileInfo.FileLength)} from cache, last used={cacheInfo.LastUsedTime.ToLocalTime()}");

                // The totals are updated before the data files are deleted, using the length on
                // disk rather than the recorded length.
                bool fileDeleted = CacheDatabase.FileDelete(cacheInfo);

                string cachedFilePath = GetCacheFileSpec(cacheInfo);
                long cachedFileLength;
                Utility.GetFileLength(cachedFilePath, out cachedFileLength);

                FileInfoEventArgs notifyArgs = new FileInfoEventArgs();
                notifyArgs.FileName = cacheInfo.FileInfo.FileName;
                notifyArgs.FileId = cacheInfo.FileId;
                notifyArgs.FileLengthWhenOpened = cachedFileLength;
                notifyArgs.FileLengthWhenClosed = cachedFileLength;
                notifyArgs.IsFile = cacheInfo.IsFile;
                notifyArgs.RemovedFromDatabase = fileDeleted;
                OnFileRemovedFromCacheHandler(this, notifyArgs);

                Utility.FileDelete(cachedFilePath);
                Utility.FileDelete(GetCacheFileSpec(cacheInfo, true));

                Log.Info($"Remove complete for '{cacheInfo.FileInfo.FileName}' Id='{cacheInfo.FileId}' Length: '{cachedFileLength}' Removed from db {fileDeleted}");
            }
        }

        /*
         * Event called when a file has been removed from the cache.
         * 
         * e - The event argc for the handler
         */
        public void OnFileRemovedFromCacheHandler(object sender, FileInfoEventArgs e)
        {
            // Removal is treated as a close with zero length. UpdateCacheForModifiedFile then
            // applies -(closed - opened), which is 0 here because both lengths are equal, so the
            // size is only subtracted once below.
            long fileChange = 0 - e.FileLengthWhenClosed;
            long cacheChange = 0 - e.FileLengthWhenClosed;

            bool cacheChanged = UpdateCacheForModifiedFile(e);

            if (e.IsFile)
            {
                cacheContents.ModifyFileCount(-1);
                cacheContents.ModifyTotalFileBytes(fileChange);
            }
            else  
            { 
                // A directory row that was not actually removed keeps its count, while its listing
                // bytes are still subtracted.
                if( e.RemovedFromDatabase)
                    cacheContents.ModifyDirectoryCount(-1);
                cacheContents.ModifyTotalDirectoryBytes(fileChange);
            }

            cacheContents.ModifyTotalCacheBytes(cacheChange);

            Log.Info($"File {e.FileName} Id='{e.FileId}' was removed from the cache, files: {Utility.FormatWithCommas(cacheContents.FileCount)} directory: {Utility.FormatWithCommas(cacheContents.DirectoryCount)} size: {Utility.FormatBytes(cacheContents.TotalCacheBytes)}");
        }

        /*
         * Event called when a file or folder has been added to the cache.
         * 
         * e - The event argc for the handler
         */
        public void OnFileAddedToCacheHandler(object sender, FileInfoEventArgs e)
        {
            Log.Info($"File {e.FileName} Id='{e.FileId}' was added to the cache, files: {Utility.FormatWithCommas(cacheContents.FileCount)} directory: {Utility.FormatWithCommas(cacheContents.DirectoryCount)}");
            if ( e.IsFile)
                cacheContents.ModifyFileCount(1);
            else
                cacheContents.ModifyDirectoryCount(1);
        }

        /*
         * Modify total cache content changes in response to file changing
         */
        private bool UpdateCacheForModifiedFile( FileInfoEventArgs e )
        {
            // For a file opened at 100 bytes and closed at 150, the totals grow by 50. Shrinking
            // gives a negative change.
            long fileChange = e.FileLengthWhenClosed - e.FileLengthWhenOpened;
            bool sizeChanged = fileChange != 0;

            cacheContents.ModifyTotalCacheBytes(fileChange);
            if (e.IsFile)
                cacheContents.ModifyTotalFileBytes(fileChange);
            else
                cacheContents.ModifyTotalDirectoryBytes(fileChange);

            if ( sizeChanged)
                Log.Debug($"File {e.FileName} has changed size in cache, size at open: {Utility.FormatBytes(e.FileLengthWhenOpened)} at close: {Utility.FormatBytes(e.FileLengthWhenClosed)} change: {fileChange}");

            return sizeChanged;
        }

        /*
         * Event called when any file is closed.
         * 
         * This allows cache totals to be updated when a changed file is closed
         */
        public void OnFileUpdatedInCacheHandler(object sender, FileInfoEventArgs e)
        {
            bool changedFlagIgnored = UpdateCacheForModifiedFile(e);

            // A file about to be flushed will reduce the totals itself, so purging now would evict
            // extra entries.
            if ( !e.FlushPending )
                // Check if we are approaching or have exceeded our cache limits, but skip
                // this check when we are about to flush the file.
                CheckCacheLimits();
        }

        /// <summary>
        /// Purge the cache down by the max file count and by the current total cache storage limit.
        /// </summary>
        public void CheckCacheLimits()
        {
            PurgeCacheByLimits(true);
        }

        public FileInfoEventArgs GetFileInfoEventArgs(CacheInfo cacheInfo, bool flushPending = false)
        {
            FileInfoEventArgs notifyArgs = new FileInfoEventArgs();
            notifyArgs.FileName = cacheInfo.FileSpec;
            notifyArgs.FileId = cacheInfo.FileId;
            notifyArgs.FileLengthWhenOpened = cacheInfo.FileLengthWhenOpened;
            notifyArgs.FileLengthWhenClosed = cacheInfo.FileInfo.FileLength;
            notifyArgs.IsFile = cacheInfo.IsFile;
            notifyArgs.FlushPending = flushPending;
            
            return notifyArgs;
        }

        private void NotifyFileAddedToCache( CacheInfo cacheInfo)
        {
            // Notify event that the file was modified so that cache management can take place
            if (OnFileAddedToCache != null)
                OnFileAddedToCache(this, GetFileInfoEventArgs(cacheInfo) );
        }

        public CacheContents GetStateOfCache()
        {
            CacheContents contentsResult = new CacheContents();

            Log.Info("Scanning cache files to determine state of cache");
            try
            {
                // The totals come from database lengths. Folder byte totals depend on what the
                // database records for listing lengths.
                CacheDatabaseEnumeration enumerator = CacheDatabase.OpenEnumeration(new CacheDatabase.DatabaseEnumerationOptions(CacheDatabase.EnumerationType.ListByLRU));
                CacheInfo info;

                while ((info = enumerator.ReadItem()) != null)
                {
                    if (IsCancelled)
                    {
                        Log.Info($"Aborting scan cache files due to cancellation");
                        return contentsResult; 
                    }

                    long length = info.FileInfo.FileLength;
                    if ( info.FileInfo.IsFile)
                    {
                        contentsResult.FileCount++;
                        contentsResult.TotalFileBytes += length;
                    }
                    else
                    {
                        contentsResult.DirectoryCount++;
                        contentsResult.TotalDirectoryBytes += length;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Error scanning cache contents", e);
            }

            // The total is computed even after an error or cancellation, so a partial scan still
            // gives a consistent sum.
            contentsResult.TotalCacheBytes = contentsResult.TotalFileBytes + contentsResult.TotalDirectoryBytes;
            LogCacheState( contentsResult);
            return contentsResult;
        }

        public void LogCacheState( CacheContents cacheContents, bool debugLog = false)
        {
            string logMsg = $"Cache contains " +
                $"{Utility.FormatWithCommas(cacheContents.FileCount)} files {Utility.FormatBytes(cacheContents.TotalFileBytes)}, " +
                $"{Utility.FormatWithCommas(cacheContents.DirectoryCount)} directories {Utility.FormatBytes(cacheContents.TotalDirectoryBytes)}, total size: {Utility.FormatBytes(cacheContents.TotalCacheBytes)}";
            if (debugLog)
                Log.Debug(logMsg);
            else
                Log.Info(logMsg);
        }

        private int GetFileCountToPurge( CacheFileParams fileParams, int filesCurrentlyInCache)
        {
            int countToPurge = 0;
            if (fileParams.EnableMaxFileCount && filesCurrentlyInCache > fileParams.MaxFileCount)
                countToPurge = filesCurrentlyInCache - fileParams.MaxFileCount;
            if (countToPurge < 0)
                countToPurge = 0;

            // If we are purging, first purge 5% over the limit to avoid immediate purging on next file open...
            if (countToPurge > 0)
                countToPurge += ((int)(fileParams.MaxFileCount * 0.05));
            return countToPurge;
        }

        public bool IsPurgeRequired(out int filesToPurge, out int directoriesToPurge, out long bytesToPurge)
        {

            filesToPurge = directoriesToPurge = 0;
            bytesToPurge = 0;

            filesToPurge = GetFileCountToPurge(SiteParams.CacheParams.File, cacheContents.FileCount);
            directoriesToPurge = GetFileCountToPurge(SiteParams.CacheParams.Directory, cacheContents.DirectoryCount);

            // Compute number of bytes to purge...
            long maxCacheBytes = SiteParams.CacheParams.GetCacheLimitInBytes();
            if (SiteParams.CacheParams.EnableCacheSizeLimit && cacheContents.TotalCacheBytes > maxCacheBytes)
            {
                bytesToPurge = cacheContents.TotalCacheBytes - maxCacheBytes;
                // Purge another 5% so that we don't immediately have to purge again.
                bytesToPurge = bytesToPurge + ((long)(maxCacheBytes * 0.05));
            }

            bool purgeRequired = (filesToPurge > 0 || directoriesToPurge > 0) || (bytesToPurge > 0);
            LogCacheState(cacheContents, true);
            return purgeRequired;
        }

        public bool IsPurgeRequired()
        {
            return IsPurgeRequired( out int _0, out int _1, out long _2);
        }

        public void PurgeCacheByLimits(bool async = false)
        {
            if (IsPurgeRequired(out int filesToPurge, out int directoriesToPurge, out long bytesToPurge))
            {
                if (async)
                {
                    bool kickOffPurge = false;
                    // Only one background purge runs at a time. Later requests made while one is
                    // in progress are dropped, not queued, and the flag is cleared in PurgeCache's
                    // finally block.
                    lock( myLock)
                    {
                        if (!_purgeInProgress)
                        {
                            _purgeInProgress = true;
                            kickOffPurge = true;
                        }
                    }
                    if (kickOffPurge)
                    {
                        // CancellationToken.None means the task always starts. The purge loop
                        // itself checks IsCancelled on each item.
                        Task.Factory.StartNew( () => PurgeCache(filesToPurge, directoriesToPurge, bytesToPurge), CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
                    }
                }
                else
                    PurgeCache( filesToPurge, directoriesToPurge, bytesToPurge);
            }
        }

        public void PurgeCache(int filesToPurge, int directoriesToPurge, long bytesToPurge)
        {
            bool abortPurge = false;

            try
            {
                Log.Info($"We will purge { Utility.FormatWithCommas(filesToPurge)} files, { Utility.FormatWithCommas(directoriesToPurge)} listings, and {Utility.FormatBytes(bytesToPurge)} of data");

                CacheDatabaseEnumeration enumerator = CacheDatabase.OpenEnumeration(new CacheDatabase.DatabaseEnumerationOptions(CacheDatabase.EnumerationType.ListByLRU));
                CacheInfo info;
                // Entries come oldest-used first, so flushing from the top evicts least recently
                // used files first. The loop stops once all three counters reach zero, or when
                // cancellation is requested.
                while ((info = enumerator.ReadItem()) != null && !abortPurge)
                {
                    bool flush = false;
                    long length = info.FileInfo.FileLength;

                    if ( IsCancelled)
                    {
                        Log.Info($"Aborting purge cache files due to cancellation");
                        return;
                    }

                    if (info.IsFile && (filesToPurge > 0 || !SiteParams.CacheParams.File.Enable ))
                        flush = true;
                    else if (info.IsDirectory && (directoriesToPurge > 0 || !SiteParams.CacheParams.Directory.Enable ))
                        flush = true;

                    // Any remaining byte target flushes every entry regardless of type, so files
                    // and listings both count toward the size limit.
                    if (bytesToPurge > 0)
                        flush = true;

                    if (flush)
                    {
                        FlushFileByFileId(info);
                        if (info.IsFile && filesToPurge > 0)
                            filesToPurge--;
                        if (info.IsDirectory && directoriesToPurge > 0)
                            directoriesToPurge--;
                        if (bytesToPurge > 0)
                        {
                            // The length is read before the flush. An in-use file only gets marked
                            // FlushFromCacheOnClose, yet it still counts as purged here.
                            bytesToPurge -= length;
                            if (bytesToPurge < 0)
                                bytesToPurge = 0;
                        }

                        if (filesToPurge == 0 && directoriesToPurge == 0 && bytesToPurge == 0)
                            abortPurge = true;
                    }
                }
                Log.Info("Cache purge commplete");
                LogCacheState(cacheContents);
            }
            finally
            {
                lock (myLock)
                {
                    _purgeInProgress = false;
                }
            }
        }

        #region Offline Support

        private ConcurrentDictionary<String, OfflineFileInfo> dictOfflineFiles;
        private CancellationTokenSource _tokenOfflineSync = new CancellationTokenSource();
        private Task _taskOfflineSync = null;
        private object offlineLock = new object();

        /// <summary>
        /// Load offline files from the database.   Access is protected by lock to handle reloads.
        /// </summary>
        public void OfflineFilesLoad()
        {
            Log.Info("Loading offline files from db");
            lock (offlineLock)
            {
                dictOfflineFiles = CacheDatabase.OfflineFilesLoad();
                Log.Info($"Loaded {dictOfflineFiles.Count} offline files from database");
            }
        }

        private void StopOfflineSync()
        {
            // NOTE: This methods locks on offlineLock which could delay things getting shutdown
            // but in practice the StartOfflineSync thread should hang out in the delay
            // and never hold on to the lock...
            lock (offlineLock)
            {
                if (_taskOfflineSync != null)
                {
                    Log.Info("Stopping offline sync task ...");
                    _tokenOfflineSync.Cancel();
                    _taskOfflineSync.Wait();
                    _taskOfflineSync = null;
                    // A fresh token source is needed because a cancelled source cannot be reset,
                    // and the next sync task reads this field.
                    _tokenOfflineSync = new CancellationTokenSource();
                    Log.Info("Offline sync task complete");
                }
            }
        }

        /// <summary>
        /// This kicks off a task that loads the offline files and downloads them.  If delayStart is set, the task delays 15 seconds
        /// to allow the UI to spin up before it tries to get all the child files listing
        /// </summary>
        public void OfflineFilesInitialize(bool delayStart = true)
        {
            Task.Run( async () =>
            {
                if (delayStart)
                {
                    // Cancellation during the delay makes Task.Delay throw, so the faulted outer
                    // task never starts a new sync.
                    await Task.Delay(15 * 1000, _tokenOfflineSync.Token);
                }

                lock (offlineLock)
                {
                    // offlineLock is re-entrant on the same thread, so StopOfflineSync can take it
                    // again while it is held here.
                    StopOfflineSync(); // stop if running and wait

                    // Loaded here, under offlineLock, so the sync task never waits on the lock
                    // that StopOfflineSync holds while it waits for the task.
                    OfflineFilesLoad();
                    _taskOfflineSync = Task.Run( () =>
                    {
                        CacheAllOfflineFiles();
                        Log.Info("Exiting offline sync task");
                    });
                }
            }
            );
        }

        public void CacheAllOfflineFiles()
        {
            Log.Info("Caching all files marked for Offline access");

            foreach (var pair in dictOfflineFiles)
            {
                OfflineFileInfo info = pair.Value;

                // The token is read from the field on each check, so it must be the one that
                // StopOfflineSync cancels.
                if (_tokenOfflineSync.IsCancellationRequested)
                    return;

                DownloadOfflineFile(info.FileSpec, info.IncludeSubdirectories);
            }
        }


        public void DownloadOfflineFile(string fileSpec, bool includeSubdirectories)
        {
            CacheFile f = null;

            try
            {
                Log.Info("Checking offline file '" + fileSpec + "'");
                WDResult result = FileOpen(fileSpec, out f);
                if (result.Success)
                {
                    if (f.IsDirectory)
                    {
                        ICacheEnumerationContext enumerationContext;
                        if (f.GetDirectory().EnumerationOpen("*", out enumerationContext))
                        {
                            WebDriveFileInfo wdFileInfo;

                            while ((wdFileInfo = enumerationContext.ReadItem()) != null)
                            {
                                if (_tokenOfflineSync.IsCancellationRequested)
                                    return;

                                string childSpec = Utility.Combine(fileSpec, wdFileInfo.FileName, false);
                                // Subfolders are walked only when IncludeSubdirectories is set.
                                // Files in the top folder are always downloaded.
                                if (wdFileInfo.IsFile || (wdFileInfo.IsDirectory && includeSubdirectories))
                                    DownloadOfflineFile(childSpec, includeSubdirectories);
                            }
                            enumerationContext.Dispose();
                        }
                    }
                    else
                    {
                        f.Download(); // updates the file time after download
                    }
                }
            }
            finally
            {
                if (f != null)
                    FileClose(f);
            }
        }
        public bool IsFileOffline(string fileSpec, out bool isOffline, out bool isOfflineChild)
        {
            isOffline = isOfflineChild = false;

            OfflineFileInfo info;
            if (dictOfflineFiles == null)
                return false;

            // An exact key match is tried first. The scan below handles case-insensitive matches
            // and children of folders marked offline.
            if (dictOfflineFiles.TryGetValue(fileSpec, out info))
            {
                isOffline = true;
                return true;
            }

            foreach (var k in dictOfflineFiles)
            {
                info = k.Value;
                if (info.FileSpec.Equals(fileSpec, StringComparison.InvariantCultureIgnoreCase))
                {
                    isOffline = true;
                    break;
                }
                // The first matching entry wins. A path under an offline folder is reported only
                // as a child, not as offline itself.
                if (info.IsDirectory && Utility.FileInPath(fileSpec, info.FileSpec))
                {
                    isOfflineChild = true;
                    break;
                }
            }

            return (isOffline | isOfflineChild);
        }
        #endregion

        public void QueueFileForUpdate( string fileSpec)
        {
            cacheFileValidator.QueueFileForUpdate( fileSpec );
        }

        public bool OnFileValidate(string fileSpec)
        {
            CacheFile cacheFile;
            bool fileWasModified = false;

            WDResult result = FileOpen(fileSpec, out cacheFile, OpenOptions.OpenOnlyIfCacheFileExists);

            if (result.Success)
            {

                if( SiteParams.CacheParams.UseDirectoryListToValidate)
                {
                }
                else
                {
                    // NOTE: return value means that an update
                    // should be kicked off.
                    if (cacheFile.CheckForStaleFileFromAsync())
                        fileWasModified = true;
                }
                FileClose(cacheFile);
            }

            return fileWasModified;
        }

        public void OnFileUpdate(string fileSpec)
        {
            CacheFile cacheFile = null;

            try
            {
                WDResult result = FileOpen(fileSpec, out cacheFile, OpenOptions.OpenOnlyIfCacheFileExists);
                if (result.Success)
                {
                    bool validationUpdate = false;

                    // DoValidationCheck() will get called on this thread in the context of this task
                    if (cacheFile.DownloadUpdate())
                    {
                        validationUpdate = true;
                    }
                    // The file is closed before the directory notification, and the variable is
                    // cleared so the finally block does not close it twice.
                    FileClose(cacheFile);
                    cacheFile = null;

                    // NOTE: Notify client to refresh directory listing if necessary
                    if (validationUpdate && OnNotifyChangeDirectory != null) 
                    {
                        OnNotifyChangeDirectory(fileSpec);
                    }
                }
            }
            finally
            {
                if (cacheFile != null) 
                    FileClose(cacheFile);
            }
        }

        public void OnFileValidateHandler(object sender, ValidateEventArgs e)
        {
            cacheFileValidator.QueueFileForValidation(e.FileSpec);
        }

        public void OnFileUpdateInBackground(object sender, FileUpdateEventArgs e)
        {
            cacheFileValidator.QueueFileForUpdate(e.FileSpec);
        }
    }
}
