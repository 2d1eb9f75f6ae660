/*
 * Mounts one site as a local drive and takes it down again. Mount checks or picks a drive letter,
 * creates the status record, the connector manager and the cache manager, and wires up transfer
 * and checkout events. It then connects, roots a FileSystem with a GC handle and initializes it,
 * and only then opens a pipe server whose commands go to ProcessCommand. A dismount, whether
 * called directly or sent as the pipe command "dismount", unmounts the file system and can wait
 * for transfers. On success it shuts the pipe server, frees the handle and signals the static
 * event that WaitForUnMount polls. CleanupMount then removes the status record, and connector
 * transfer events keep the TransferInfo rows in VolumeStatus up to date.
 */
using System;
using Newtonsoft.Json;
using ZalneTec;
using System.Threading;
using System.IO;

namespace WelvoNor
{
    using CacheSystem;
    using Connectors;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Owns one mounted volume; UnMount, WaitForUnMount, CleanupMount's work and the pipe commands
    /// all rely on fields that only Mount assigns, so Mount comes first.
    /// </summary>
    public class Volume
    {
        /// <summary>
        /// Created up front so the constructor can hand it the logger; Mount later fills in
        /// SiteParams, UserParams and ConnectorManager.
        /// </summary>
        public VolumeParams VolumeParams { get; set; } = new VolumeParams();

        private FileSystem _fileSystem;
        /// <summary>
        /// Keeps _fileSystem reachable for the garbage collector while allocated (a normal handle,
        /// not a pinned one); it is freed either when FileSystem.Init fails or after a successful
        /// UnMount.
        /// </summary>
        private System.Runtime.InteropServices.GCHandle _handleFileSystem;
        /// <summary>
        /// Created only after FileSystem.Init succeeds and shut down at the end of a successful
        /// UnMount.
        /// </summary>
        private PipeServer _pipeServer;
        private CacheManager cacheManager;
        private VolumeStatus volumeStatus;
        private FileAutoCheckout autoCheckout;
        private UserParams userParams;
        private Logger _logger;
        private LoggerInstance Log;

        /// <summary>
        /// Stores the user settings and logger only; no connection, cache or status record exists
        /// until Mount runs.
        /// </summary>
        public Volume(Logger theLogger,UserParams theUserParams)
        {
            userParams = theUserParams;
            _logger = theLogger;
            Log = new LoggerInstance(_logger, Logger.SubSystem.Volume);
            VolumeParams.Logger = _logger;
        }

        /// <summary>
        /// Returns null until Mount has created the cache manager.
        /// </summary>
        public CacheManager GetCacheManager()
        {
            return cacheManager;
        }

        /// <summary>
        /// Returns Ok, or an error from the drive-letter check, from Connect, or from
        /// FileSystem.Init. The order matters: the status record and managers are built first, the
        /// server is connected next, and only after that is the file system created and
        /// initialized. A Connect failure returns before any FileSystem or GC handle exists.
        /// </summary>
        public WDAPIResult Mount(SiteParams siteParams,string pipeName,bool autoDriveSelect)
        {
            WDAPIResult result = WDAPIResult.Ok();

            // Drive letters are checked only on Windows and only for device-backed mounts;
            // otherwise DriveLetterUsed is used as it arrives in siteParams.
            if (Utility.IsWindows() && !siteParams.DevicelessConnection)
            {
                // -- verify give drive letter is available
                string driveLetterIn = siteParams.DriveLetter;
                // Normalizes to a root path, e.g. 'X:' becomes 'X:\', before the existence test.
                if (!driveLetterIn.EndsWith('\\')) driveLetterIn += @"\";

                if (Utility.DriveExists(driveLetterIn))
                {
                    // A taken letter is an error unless auto select is on in either the user
                    // settings or the caller's autoDriveSelect flag.
                    if (userParams.AutoDriveSelect || autoDriveSelect)
                    {
                        // A null result means no letter is free, and it is reported with the same
                        // in-use error as the requested letter.
                        string driveLetterUsed = Utility.GetFreeDriveLetter();
                        if (driveLetterUsed == null)
                            return result.SetError(WDErrorCode.DriveAlreadyExists, "Drive letter '" + siteParams.DriveLetter + "' already in use");

                        // Only DriveLetterUsed changes; siteParams.DriveLetter keeps the requested
                        // value, which is what the error messages quote.
                        siteParams.DriveLetterUsed = driveLetterUsed;
                    }
                    else
                        return result.SetError(WDErrorCode.DriveAlreadyExists, "Drive letter '" + siteParams.DriveLetter + "' already in use");
                }
            }

            // -- initialize the volume status info
            string volumeDb = Utility.Combine(Utility.GetAppDataFolder(), "VolumeStatus.db",false);
            // The VolumeStatus constructor already writes this site's row with status 'mounting',
            // so the record exists even if the connect below fails.
            volumeStatus = new VolumeStatus(volumeDb, siteParams.Guid, siteParams.SiteName, siteParams.DriveLetterUsed, _logger);

            // -- create connection to WebDrive server
            var connectorManager = new ConnectorManager(siteParams, userParams, _logger);
            // Progress events rewrite the file's TransferInfo row; the start handler is empty, and
            // the end handler schedules the row's removal.
            connectorManager.OnTransfer += OnFileTransfer;
            connectorManager.OnTransferStart += OnFileTransferStart;
            connectorManager.OnTransferEnd += OnFileTransferEnd;

            VolumeParams.ConnectorManager = connectorManager;
            VolumeParams.SiteParams = siteParams;
            VolumeParams.UserParams = userParams;
            // Later code reaches the connector through cacheManager.ConnectorManager, which is the
            // manager created just above.
            cacheManager = new WelvoNor.CacheSystem.CacheManager(connectorManager, userParams, siteParams, _logger);

            // Auto checkout is built only when it is enabled and the connector supports it; the
            // same two-flag test guards every later use of autoCheckout, which otherwise stays
            // null.
            if (siteParams.AutoCheckoutEnabled && siteParams.ConnectorSupportsCheckout)
            {
                Log.Info("Initializing auto file checkout/locking");
                autoCheckout = new FileAutoCheckout(_logger,cacheManager.ConnectorManager, siteParams,cacheManager.CancelToken);
                // Remote-file preprocessing and remote actions from the connector go to
                // autoCheckout, and its check-in and check-out events go to the cache manager.
                connectorManager.OnRemoteFilePreprocess += autoCheckout.UpdateFileFilter;
                connectorManager.OnRemoteFileAction += autoCheckout.OnRemoteFileAction;
                autoCheckout.OnCheckIn += cacheManager.OnCheckIn;
                autoCheckout.OnCheckOut += cacheManager.OnCheckOut;
            }

            // Must run after VolumeParams.SiteParams is assigned above, because LogSettings reads
            // the settings from there.
            LogSettings();
            cacheManager.OnNotifyChangeDirectory = OnNotifyChangeDirectory;

            // Second call after the constructor's own; the tables already exist, so here it only
            // deletes this site's leftover transfer rows.
            volumeStatus.Initialize();

            // -- connect to WebDrive server
            result = connectorManager.Connect();
            // On failure the status row stays at 'mounting', and no file system or pipe server is
            // created.
            if (result.Failure)
                return result;


            // -- check in any outstanding files (previously checked out files)
            if (siteParams.AutoCheckoutEnabled && siteParams.ConnectorSupportsCheckout)
                cacheManager.CheckInFiles();

            // -- create the WebDrive volume, passing the GC handle to the our FileSystem object
            _fileSystem = new FileSystem(_logger, cacheManager);
            _handleFileSystem = System.Runtime.InteropServices.GCHandle.Alloc(_fileSystem);

            if (siteParams.AutoCheckoutEnabled && siteParams.ConnectorSupportsCheckout)
            {
                _fileSystem.OnOpenFileFilter += autoCheckout.OpenFileFilter;
                _fileSystem.OnCloseFileFilter += autoCheckout.CloseFileFilter;
            }

            // -- call API to dump server quota info into file system
            using (ConnectorContext connection = new ConnectorContext(cacheManager.ConnectorManager))
            {
                Connector connector = connection.Connector;
                // Space figures are assigned only when GetQuota returns true, and before Init, so
                // they are already set when the volume starts.
                if (connector.GetQuota() == true)
                {
                    _fileSystem.TotalSpace = connector.TotalSpace;
                    _fileSystem.FreeSpace = connector.FreeSpace;
                }
            }

            // On success the pipe server starts taking commands and the status row becomes
            // 'mounted'; on failure the GC handle is freed and an error is returned with no pipe
            // server.
            if (_fileSystem.Init() == true)
            {
              _pipeServer = new PipeServer();
              _pipeServer.Init(pipeName, ProcessCommand);
              volumeStatus.MountStatus = VolumeStatus.MountStatusMounted;
              volumeStatus.UpdateStatus();

            }
            else
            {
                _handleFileSystem.Free();
                result.SetError(WDErrorCode.DriverInitializationFailed, Properties.Resources.DriverInitializationFailed);
            }

            return result;
        }


        /// <summary>
        /// wait makes the call block until transfers finish and open handles close; failIfOpenFiles
        /// refuses to dismount while files are open. An error result leaves the pipe server, the GC
        /// handle and the shutdown event untouched.
        /// </summary>
        public WDAPIResult UnMount(bool wait = false,bool failIfOpenFiles = false)
        {
            WDAPIResult result = new WDAPIResult();
            Log.Info("Dismounting volume ...");
            try
            {
                // -- check for open files, and no forced umount
                if (failIfOpenFiles)
                {
                    // A null or empty list lets the dismount go on; otherwise the method returns
                    // FilesAreOpen before anything is unmounted, logging and releasing each listed
                    // file first.
                    List<CacheFile> fileList = cacheManager.GetOpenCacheFiles(false, true);
                    if (fileList!=null && fileList.Count>0)
                    {
                        result.SetError(WDErrorCode.FilesAreOpen, Properties.Resources.FilesAreOpen);
                        Log.Info($"Failing dismount due to {fileList.Count} open files");
                        foreach (CacheFile file in fileList)
                        {
                            Log.Info("File '" + file.CacheInfo.FileSpec + "' is currently open");
                            file.Release();
                        }
                        return result;
                    }
                }
                // The unmount comes before the optional wait, so the wait covers transfers and
                // handles still active after this call.
                _fileSystem.UnMount(VolumeParams.SiteParams.DriveLetterUsed);

                if (wait)
                {
                    Log.Info("Waiting in dismount for any transfers");
                    _fileSystem.WaitForTransfers();

                    // -- make sure files are closed so they can be uploaded ...
                    cacheManager.WaitOnOpenFileHandles();
                    Log.Info("Finished waiting for transfers");
                }

                // -- purge any locally checked out files
                if (VolumeParams.SiteParams.AutoCheckoutEnabled && VolumeParams.SiteParams.ConnectorSupportsCheckout) autoCheckout.PurgeCheckedOutFiles();
            }
            catch(Exception ex)
            {
                Log.Error("Caught Exception: in UnMount()", ex);
                result.SetError(WDErrorCode.DriverInitializationFailed, "Dismount failed: " + ex.Message);
            }
            finally
            {
                // Resources are freed and waiters signalled only on success. An exception sets an
                // error, so the volume stays up and the dismount can be asked for again.
                if (result.IsSuccess)
                {
                     // When the dismount arrived as a pipe command, this shuts the pipe server
                     // down from inside its own command callback, before ProcessCommand writes the
                     // response.
                     _pipeServer.Shutdown(false);
                    _handleFileSystem.Free();
                    // Releases WaitForUnMount; the event is static, so one Set serves every Volume
                    // in the process, and nothing here resets it.
                    eventShutDown.Set();
                }
            }
            Log.Info($"Dismount complete. Status={result.IsSuccess}");
            return result;
        }

        // -- wait on another thread for completion signal to dismount volume
        static ManualResetEvent eventShutDown = new ManualResetEvent(false);
        /// <summary>
        /// Blocks the calling thread until a successful UnMount, refreshing the status row's
        /// LastUpdateTime while it waits.
        /// </summary>
        public void WaitForUnMount()
        {
            TimeSpan ts = new TimeSpan(0, 0, 60);

            Log.Info("Waiting for unmount to occur ...");
            // WaitOne returns false on each 60-second timeout, which gives one UpdateStatus call
            // per minute; Set makes it return true and ends the loop.
            while (!eventShutDown.WaitOne(ts))
            {
                volumeStatus.UpdateStatus();
            }

            Log.Info("Shutdown event is signalled, exiting WaitForUnmount");
        }


        /// <summary>
        /// Does nothing when Mount never created the status object; otherwise it deletes this
        /// site's status and transfer rows and closes the status database.
        /// </summary>
        public void CleanupMount()
        {
            Log.Info("Cleaning up volume after dismount");
            // -- remove the volume status record
            if (volumeStatus != null) volumeStatus.Dismount();
        }

        /// <summary>
        /// Only writes log lines and changes no state; the FTP and Graph lines appear only for
        /// those connector types.
        /// </summary>
        public void LogSettings()
        {
            SiteParams siteParams = VolumeParams.SiteParams;

            Log.Info($"Cache Files: {siteParams.CacheParams.File.Enable} Folders: {siteParams.CacheParams.Directory.Enable}");
            // The limit line appears only when a size limit is enabled; GetCacheLimitInBytes
            // supplies the count that FormatBytes turns into text.
            if (siteParams.CacheParams.EnableCacheSizeLimit)
            {
                long bytes = siteParams.CacheParams.GetCacheLimitInBytes();
                Log.Info("Cache is limited to " + Utility.FormatBytes(bytes));
            }

            Log.Info($"Server change list enable: {siteParams.CacheParams.ServerChangeListEnable}");
            if (siteParams.CacheParams.CustomizeCacheSettings)  Log.Info("User has specified custom cache settings");

            LogCacheFileParams(siteParams, siteParams.CacheParams.File, "Files");
            LogCacheFileParams(siteParams, siteParams.CacheParams.Directory, "Folders");

            if (siteParams.ConnectorSupportsChangeList) Log.Info($"Cache list enabled: {siteParams.CacheParams.ServerChangeListEnable}  poll Interval: {siteParams.CacheParams.ServerChangeListPollIntervalSeconds}");
            Log.Info($"Cache temporary office files: {siteParams.CacheTemporaryOfficeFiles}");

            Log.Info($"Auto checkout: {siteParams.AutoCheckoutEnabled} fileTypes: {siteParams.AutoCheckoutFileTypes}");
            Log.Info("Lock owner: " + siteParams.LockOwner + " Using: " + siteParams.GetLockOwner());

            Log.Info($"Root folder enable: {siteParams.RootFolderEnable} folder: '{siteParams.RootFolder}' server id: {siteParams.RootFolderServerId}");
            Log.Info("Default Directory: " + siteParams.DefaultDirectory);
            Log.Info("Server Url: " + siteParams.ServerUrl);
            Log.Info($"Connection limit: {siteParams.ConnectionLimit}  Timeout: {siteParams.ConnectionTimeout}");
            Log.Info($"Custom port enable: {siteParams.ServerPortEnable} port: {siteParams.ServerPortNumber}");
            Log.Info($"Deviceless: {siteParams.DevicelessConnection}  Global: {siteParams.DriveLetterGlobal} Allow Map drive: {siteParams.AllowUsersToMapDrive}");
            Log.Info($"Drive readonly: {siteParams.DriveReadOnly}");
            Log.Info("Bucket Name: " + siteParams.BucketName + " Region: " + siteParams.Region);
            Log.Info($"Enable Thumbnails: {siteParams.EnableThumbnails}");
            Log.Info($"Quota Enable: {siteParams.QuotaEnable}");
            Log.Info($"Set file information after upload: {siteParams.SetFileInformationEnable}");

            if (siteParams.IsConnectorFTP)
            {
                Log.Info($"Passive: {siteParams.FtpPassive} SSL Mode: {siteParams.FtpSSLMode}");
                Log.Info("FTP Initial Commands: " + siteParams.FtpInitialCommands);
            }

            if (siteParams.IsConnectorGraph) Log.Info($"Using graph V1 authentication: {siteParams.GraphAuthV1}");
        }

        /// <summary>
        /// Logs one cache category's limits and validation settings; LogSettings calls it once for
        /// files and once for folders.
        /// </summary>
        void LogCacheFileParams(SiteParams siteParams, CacheFileParams fileParams, string fileType)
        {
            Log.Info("Cache settings for '" + fileType + "'");
            if (fileParams.EnableMaxFileCount) Log.Info($"    Cached {fileType} limited to {fileParams.MaxFileCount}");
            Log.Info($"    Flush on connect for {fileType}: {fileParams.FlushOnConnect}");

            // The validation mode is logged only when the server change list is not in use,
            // because the connector lacks it or it is turned off.
            if (!siteParams.ConnectorSupportsChangeList || !siteParams.CacheParams.ServerChangeListEnable)
            {
                if (fileParams.ValidateMode == ValidationMode.Compare)
                    Log.Info("    Validate " + fileType + " by Comparison");
                else if (fileParams.ValidateMode == ValidationMode.Expiration)
                    Log.Info($"    Validate {fileType} by expiration time: {fileParams.ExpireTime} {fileParams.GetExpireTimeUnit()}");
                else
                   Log.Info("    No validation enabled for " + fileType);
            }

            Log.Info($"    Validate and update files in background: {fileParams.UpdateStaleFilesInBackground}  interval: {fileParams.ValidateThrottleIntervalSeconds} {fileParams.GetValidateTimeUnit()} IntervalInSeconds: {fileParams.ValidateIntervalInSeconds}");
        }

        /// <summary>
        /// Pipe callback: parses the JSON command, runs it, and writes a JSON WDAPIResult into
        /// Response. The exception is openfiles, which writes the cache manager's open-file state
        /// straight into Response. Every path, including exceptions, assigns Response.
        /// </summary>
        void ProcessCommand(string Command,ref string Response)
        {
            WDAPIResult result = new WDAPIResult();
            bool skipJsonResult = false;

            try
            {
                // If deserializing yields null, the member access below throws. That lands in the
                // catch, which sets an error and writes it to Response.
                PipeCommand pipeCommand = JsonConvert.DeserializeObject<PipeCommand>(Command);

                // Command names are compared exactly with ==, so case and spelling must match.
                if (pipeCommand.Command == "dismount")
                {
                    // Runs the whole dismount inside the pipe callback, so with Wait set the reply
                    // goes out only after transfers and open handles finish.
                    result = UnMount(pipeCommand.Wait, pipeCommand.FailIfOpenFiles);
                }
                else if(pipeCommand.Command=="openfiles")
                {
                    cacheManager.GetOpenFileState(out Response);
                    skipJsonResult = true;
                }
                else if (pipeCommand.Command == "flushcache")
                {
                    cacheManager.FlushFiles(pipeCommand.FlushFiles, pipeCommand.FlushFolders);
                }
                else if (pipeCommand.Command == "offline")
                {
                    // Any Offline.Option other than 'refresh' does nothing and returns the result
                    // unchanged.
                    if (pipeCommand.Offline.Option == "refresh") cacheManager.OfflineFilesInitialize(false);
                }
                else if (pipeCommand.Command == "fileinfo")
                {
                    CacheInfo fileInfo;

                    // On success the cache info is attached to the result for the JSON reply; on
                    // failure the cache manager's error is copied into the result.
                    var resultFileInfo = cacheManager.FileGetInfo(pipeCommand.FileSpec, out fileInfo);
                    if (resultFileInfo.Success)
                    {
                        result.CacheInfo = fileInfo;

                    }
                    else
                    {
                        result.SetError(resultFileInfo);
                    }
                }
                else
                {
                    // The whole raw command text is echoed in the error message.
                    result.SetError(WDErrorCode.InvalidCommand, "Unrecognized command " + Command);
                }

                if (!skipJsonResult) Response = result.GetJson();
            }
            catch (Exception ex)
            {
                // Exceptions from any command, not only from parsing, are reported as
                // InvalidParameter with the 'Error parsing command' text.
                result.SetError(WDErrorCode.InvalidParameter, "Error parsing command " + Command + " " + ex.Message);
                Response = result.GetJson();
            }
        }

        private void OnFileTransfer(object sender, TransferEventArgs e)
        {
            // Each progress event replaces this file's TransferInfo row, since rows are keyed by
            // site and file path.
            volumeStatus.FileTransferUpdate(e);
        }

        private void OnFileTransferStart(object sender, TransferEventArgs e)
        {
        }

        /// <summary>
        /// Keeps a finished transfer's row visible for a delay taken from
        /// userParams.FileTransferWindowCloseDelaySeconds and then deletes it.
        /// </summary>
        private void OnFileTransferEnd(object sender, TransferEventArgs e)
        {
            // The clone supplies the file spec that the delayed removal uses to find the row.
            var clonedArgs = e.Clone();

            int delay = userParams.FileTransferWindowCloseDelaySeconds;

            // -- double the delay if we got an error
            if (e.TransferInProgress==false && e.TransferSucceeded==false)
            {
                // A transfer that ended without success doubles the delay, e.g. 10 seconds becomes
                // 20; failed downloads take this branch too.
                delay *= 2;
            }
            else if (e.Uploading==false)
            {
                // Math.Min caps a successful download's delay at one second: 1 halves to 0, and
                // any value from 2 up becomes 1. Successful uploads keep the configured value.
                if (delay != 0) delay = Math.Min(delay / 2, 1);
            }

            if (delay!=0)
            {               
                // The task writes the transfer's end state, waits delay seconds, then deletes the
                // row; the event handler returns without waiting for it.
                Task.Run(async () =>
                {
                    volumeStatus.FileTransferUpdate(e);
                    await Task.Delay(delay * 1000);
                    volumeStatus.FileTransferRemove(clonedArgs);
                });
            }
            else
            {
                // With a zero delay the row is deleted without the end state ever being written.
                volumeStatus.FileTransferRemove(e);

            }
        }

        // -- notify driver of remote change
        private void OnNotifyChangeDirectory(string fileSpec)
        {
            // Called by the cache manager through OnNotifyChangeDirectory; the paired log lines
            // bracket the file system call, so a missing second line marks a call that did not
            // return.
            Log.Info("Notify file system of change for '" + fileSpec + "'");
            _fileSystem.NotifyDirectoryChange(fileSpec);
            Log.Info("Completed notification of file system change for '" + fileSpec + "'");
        }

    } // end of volume class


    /// <summary>
    /// Bundle of the objects a mounted volume works with; Volume fills SiteParams, UserParams,
    /// ConnectorManager and Logger.
    /// </summary>
    public class VolumeParams
    {
        public SiteParams      SiteParams { get; set; }
        public UserParams      UserParams { get; set; }
        public CacheParams     CacheParams { get; set; }
        public CacheManager    CacheManager { get; set; }
        public Logger          Logger { get; set; }
        public ConnectorManager ConnectorManager { get; set; }
    }
}
