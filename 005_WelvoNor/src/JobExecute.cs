/*
 * Runs one file transfer job: Initialize loads settings, sets up logging and the status store,
 * then Run calls ExecuteJob and returns the job to the ready state whatever happens. ExecuteJob
 * mounts any connection sides and scans the source into one list of transfer items. For Sync jobs
 * it also scans the destination into the same list. It then decides each item's action, creates
 * folders, and copies or deletes files while publishing progress. The reverseDirection flag, set
 * between the two Sync scans, switches which side the path-building methods treat as the one being
 * scanned. Mounting launches the current executable with --mount and polls the status store until
 * the connection appears.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace WelvoNor
{
    /// <summary>
    /// TransferItems, filesToTransfer and reverseDirection are changed only by the run itself;
    /// nothing here resets them between runs.
    /// </summary>
    public class JobExecute
    {
        /// <summary>
        /// Filled only by AddTransferItem, in scan order, so a folder's CreateFolder item always
        /// precedes its files and subfolders; the three passes in ExecuteJob walk it in that order.
        /// </summary>
        List<JobTransferItem> TransferItems = new List<JobTransferItem>();
        /// <summary>
        /// Count of items whose action is Upload or Download, taken in the comparison pass; it
        /// becomes TotalFilesToTransfer and the denominator of PercentComplete.
        /// </summary>
        int filesToTransfer = 0;

        TransferJob job;
        UserParams userParams;
        Logger logger;
        /// <summary>
        /// Bound to the Volume subsystem; every log line of this class goes through it.
        /// </summary>
        LoggerInstance Log;
        /// <summary>
        /// Opened in Initialize; used both to publish jobStatus and to ask whether a connection is
        /// mounted and where.
        /// </summary>
        VolumeStatus volumeStatus;
        /// <summary>
        /// One status object reused for every UpdateJobStatus call; its progress fields are changed
        /// in place as the run proceeds.
        /// </summary>
        JobStatus jobStatus = new JobStatus();
        /// <summary>
        /// False while the job source is scanned. ExecuteJob sets it to true before the destination
        /// scan of a Sync job, after which GetSourceFileSpec, GetRemoteFileSpec and AddTransferItem
        /// treat the destination as the side being scanned; it is never set back.
        /// </summary>
        bool reverseDirection = false;

        /// <summary>
        /// Initialize job for transfer
        /// </summary>
        public bool Initialize(TransferJob theJob)
        {
            // Must be called before Run, since it creates the logger, the status store and the
            // running status that every later step uses; it always returns true.
            job = theJob;

            // Any exception while loading settings is swallowed and default UserParams are used,
            // so the log path and flags below then come from those defaults.
            try
            {
                userParams = Utility.LoadUserParams();
            }
            catch (Exception)
            {
                userParams = new UserParams();
            }

            // Each job logs to a file named after the job in a TransferLogs folder under the
            // configured log folder, so jobs with the same name share one file.
            string logFile = Utility.Combine(userParams.LogFolder, "TransferLogs", job.JobName + ".txt");
            // Starts as an empty flag set; LogSubsystemAll overrides the individual switches,
            // otherwise each enabled switch adds its flag with a bitwise OR.
            var subsystem = (Logger.SubSystem)0;
            if (userParams.LogSubsystemAll)
                subsystem = Logger.SubSystem.All;
            else
            {
                if (userParams.LogSubsystemCacheManager)
                    subsystem |= Logger.SubSystem.CacheManager;
                if (userParams.LogSubsystemConnector)
                    subsystem |= Logger.SubSystem.Connector;
                if (userParams.LogSubsystemDatabase)
                    subsystem |= Logger.SubSystem.Database;
                if (userParams.LogSubsystemFileSystem)
                    subsystem |= Logger.SubSystem.FileSystem;
                if (userParams.LogSubsystemVolume)
                    subsystem |= Logger.SubSystem.Volume;
            }

            logger = new Logger(logFile, subsystem, userParams.LogArchiveOnStartup);
            // The stored number is cast straight to the enum without any range check.
            logger.Level = (Logger.LogLevel)userParams.LoggingLevel;
            logger.LogFileOutput = userParams.LoggingEnable;
            Log = new LoggerInstance(logger, Logger.SubSystem.Volume);

            // Job status and mount state are kept in a VolumeStatus.db store in the application
            // data folder.
            string mydocPath = Utility.Combine(Utility.GetAppDataFolder(), "VolumeStatus.db", false);
            volumeStatus = new VolumeStatus(mydocPath, null,  null,  null, logger);

            // Marked running here but not published until ExecuteJob's first UpdateJobStatus call;
            // Run sets it back to ready.
            jobStatus.JobId = job.Id;
            jobStatus.JobName = job.JobName;
            jobStatus.JobState = JobStatus.JobStateRunning;

            return true;
        }

        /// <summary>
        /// Run the job
        /// </summary>
        public bool Run()
        {
            // Run always sets the state back to ready, even when ExecuteJob fails early or throws,
            // so the job does not stay marked as running. A throw also dismounts what the job
            // mounted.
            bool result = false;
            try
            {
                result = ExecuteJob();
            }
            catch
            {
                DismountConnection(job.Source);
                DismountConnection(job.Destination);
                // A bare throw rethrows the original exception with its stack trace, and the
                // finally block below still runs.
                throw;
            }
            finally
            {
                Log.Info($"Job completed at {DateTime.Now}");

                // JobSuccess, JobError and progress stay as ExecuteJob last left them; only the
                // state changes here before the final publish.
                jobStatus.JobState = JobStatus.JobStateReady;
                volumeStatus.UpdateJobStatus(jobStatus);
            }
            return result;
        }

        /// <summary>
        /// Scans, picks an action per item, creates folders, then copies and deletes, strictly in
        /// that order. It returns false only when a connection can't be verified; per-item errors
        /// are logged and do not change the result.
        /// </summary>
        public bool ExecuteJob()
        {
            Log.Info($"Starting transfer job {job.JobName} at {DateTime.Now}");

            // Publishing "Connecting" first makes the job visible before mounting, which can wait
            // up to 60 seconds per connection.
            jobStatus.JobProgress.Message = "Connecting";
            volumeStatus.UpdateJobStatus(jobStatus);

            // Either failure returns false before any scan; the JobError set by
            // VerifyConnectionValid is published by Run's finally block.
            if (!VerifyConnectionValid(job.Source))
                return false;
            if (!VerifyConnectionValid(job.Destination))
                return false;

            // A Sync job scans both trees from SourcePath and DestinationPath; a Copy job scans
            // only the entries in SourceFiles.
            if (job.JobType == JobType.Sync)
            {
                Log.Info("Synchronizing between source folder '" + job.SourcePath + "' and destination '" + job.DestinationPath + "'");

                var sourceFileItem = new JobSourceFileItem();
                // The scan root gets the source mount path prefixed when the source is a
                // connection, and the same string is passed as rootFileSpec so relative paths are
                // measured from it.
                sourceFileItem.FileSpec = GetSourceFileSpec(job.SourcePath);
                sourceFileItem.IsFolder = true;
                sourceFileItem.IncludeSubDirectories = true;
                ScanFile(sourceFileItem, sourceFileItem.FileSpec);

                Log.Info("Scanning destination for files that may not exist in source folder");

                // Must be set before GetSourceFileSpec below so the destination's mount path is
                // prefixed; from here on AddTransferItem swaps and de-duplicates every item.
                reverseDirection = true;

                var destFileItem = new JobSourceFileItem();
                destFileItem.FileSpec = GetSourceFileSpec(job.DestinationPath);
                destFileItem.IsFolder = true;
                destFileItem.IncludeSubDirectories = true;
                // After the swap, files found only on the destination carry Source.Exists false,
                // which the comparison pass treats as the destination-only case.
                ScanFile(destFileItem, destFileItem.FileSpec);
            }
            else
            {
                if (job.Source.Type == JobConnectorType.Connection)
                    Log.Info("Source: '" + job.Source.ConnectionName + "'");
                else
                    Log.Info("Source: 'FileSystem'");

                if (job.Destination.Type == JobConnectorType.Connection)
                    Log.Info("Destination: '" + job.Destination.ConnectionName + "' Folder: " + job.DestinationPath);
                else
                    Log.Info("Destination: FileSystem '" + job.DestinationPath + "'"); 

                Log.Info("Scanning sources for files");

                // Each entry's FileSpec is overwritten in place in the job's own list, so the
                // mount-prefixed path replaces the configured one from here on.
                foreach(var fileSpec in job.SourceFiles)
                {
                    fileSpec.FileSpec = GetSourceFileSpec(fileSpec.FileSpec);
                    Log.Info($"scan source {fileSpec.FileSpec}");

                    ScanFile(fileSpec, fileSpec.FileSpec);
                }
            }

            Log.Info("Source scan complete, examine destination");

            // Compare dates
            foreach (var item in TransferItems)
            {
                // CreateFolder items keep their action and are only logged; every other item
                // starts as Nothing and may be given an action below.
                if (item.Action == TransferAction.CreateFolder)
                    Log.Info($"Found folder reverse {item.FromReverseScan}: '{item.Source.FileSpec}'");
                else
                {
                    Log.Info($"Reverse: {item.FromReverseScan} " +
                        $"'{item.Source.FileSpec}' Modified: {item.Source.LastWriteTime} Exists: {item.Source.Exists} " +
                        $"dest: '{item.Destination.FileSpec}' Modified: {item.Destination.LastWriteTime} Exists: {item.Destination.Exists}");
                    // In Sync mode each existence case reads its own option, and a DoNothing
                    // setting matches no branch, so the item keeps Nothing.
                    if (job.JobType == JobType.Sync)
                    {
                        if (item.Source.Exists && item.Destination.Exists)
                        {
                            if (job.SyncIfExistsBoth == SyncOptionsIfExistsBoth.CopyNewerOverOlder)
                            {
                                // Times equal within the tolerance of 1 given to TimesAreEqual
                                // copy nothing; otherwise the later LastWriteTime wins, a later
                                // source giving Upload and a later destination giving Download.
                                if (Utility.TimesAreEqual(item.Source.LastWriteTime, item.Destination.LastWriteTime, 1))
                                    item.Action = TransferAction.Nothing;
                                else if (item.Source.LastWriteTime > item.Destination.LastWriteTime)
                                    item.Action = TransferAction.Upload;
                                else
                                    item.Action = TransferAction.Download;
                            }

                            if (job.SyncIfExistsBoth == SyncOptionsIfExistsBoth.CopyFromSourceToDest)
                                item.Action = TransferAction.Upload;

                            if (job.SyncIfExistsBoth == SyncOptionsIfExistsBoth.CopyFromDestToSource)
                                item.Action = TransferAction.Download;
                        }

                        // Source-only items come from the forward scan, where the computed
                        // counterpart was not found on disk.
                        if (item.Source.Exists && !item.Destination.Exists)
                        {
                            if (job.SyncIfExistsSourceOnly == SyncOptionsIfExistsSourceOnly.CopyFromSourceToDest)
                                item.Action = TransferAction.Upload;

                            if (job.SyncIfExistsSourceOnly == SyncOptionsIfExistsSourceOnly.DeleteFromSource)
                                item.Action = TransferAction.DeleteFromSource;
                        }

                        // Destination-only items can come only from the reverse scan, because
                        // every forward file item has Source.Exists true.
                        if (!item.Source.Exists && item.Destination.Exists)
                        {
                            if (job.SyncIfExistsDestOnly == SyncOptionsIfExistsDestOnly.CopyFromDestToSource)
                                item.Action = TransferAction.Download;

                            if (job.SyncIfExistsDestOnly == SyncOptionsIfExistsDestOnly.DeleteFromDest)
                                item.Action = TransferAction.DeleteFromDestination;
                        }
                    }
                    else if (job.TransferMode == JobTransferMode.CopyIfNewer)
                    {
                        // A missing destination keeps LastWriteTime at DateTime.MinValue, so any
                        // existing source is newer and gets Upload; a source equal to or older
                        // than the destination keeps Nothing.
                        if (item.Source.LastWriteTime > item.Destination.LastWriteTime)
                            item.Action = TransferAction.Upload;
                    }
                    else if (job.TransferMode != JobTransferMode.CopyIfDoesntExist || !item.Destination.Exists)
                    {
                        // Always uploads unconditionally; CopyIfDoesntExist only when the
                        // destination is missing.
                        item.Action = TransferAction.Upload;
                    }
                }

                // Deletes and folder creation are not counted, so they never move the progress
                // total.
                if (item.Action == TransferAction.Upload || item.Action == TransferAction.Download)
                    filesToTransfer++;
            }

            // Progress is reset and published before any folder or file is touched.
            jobStatus.JobProgress.TotalFilesToTransfer = filesToTransfer;
            jobStatus.JobProgress.FilesTransferred = 0;
            jobStatus.JobProgress.PercentComplete = 0;
            volumeStatus.UpdateJobStatus(jobStatus);

            // Create required folders
            Log.Info($"Creating required folders ...");

            // Folders are created in a pass of their own before any copy, because File.Copy does
            // not create missing target directories.
            foreach (var item in TransferItems)
            {
                try
                {
                    // Create source folder
                    if (item.Action == TransferAction.CreateFolder)
                    {
                        // After the swap in AddTransferItem, Source of a reverse-scan folder is
                        // the path on the job source side, so that is the folder to create.
                        if (item.FromReverseScan)
                        {
                            Log.Info($"Creating source folder '{item.Source.FileSpec}'");
                            // CreateDirectory does nothing when the folder already exists, so
                            // folders present on both sides pass through without effect.
                            System.IO.Directory.CreateDirectory(item.Source.FileSpec);
                        }
                        else
                        {
                            Log.Info($"Creating destination folder '{item.Destination.FileSpec}'");
                            System.IO.Directory.CreateDirectory(item.Destination.FileSpec);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged with both paths and the loop moves on to the next
                    // folder.
                    Log.Error($"Exception: Source: {item.Source.FileSpec} " +
                        $"Destination: {item.Destination.FileSpec} ", ex);
                }
            }

            // Transfer all the files
            Log.Info($"Transferring {filesToTransfer} files ...");

            // Items run in scan order; Nothing and CreateFolder items match no branch below and
            // are skipped.
            foreach (var item in TransferItems)
            {
                try
                {
                    // copy file
                    string transferredFileSpec = null;

                    if (item.Action == TransferAction.Upload)
                    {
                        Log.Info($"Copy '{item.Source.FileSpec}' => '{item.Destination.FileSpec}'");
                        // The third argument lets File.Copy overwrite an existing destination
                        // file.
                        System.IO.File.Copy(item.Source.FileSpec, item.Destination.FileSpec, true);
                        transferredFileSpec = item.Source.FileSpec;
                    }
                    else if (item.Action == TransferAction.Download)
                    {
                        Log.Info($"Copy '{item.Destination.FileSpec}' => '{item.Source.FileSpec}'");
                        // Download copies the other way, from the destination path back onto the
                        // source path, again overwriting.
                        System.IO.File.Copy(item.Destination.FileSpec, item.Source.FileSpec, true);
                        transferredFileSpec = item.Destination.FileSpec;
                    }
                    else if (item.Action == TransferAction.DeleteFromSource)
                    {
                        Log.Info($"Deleting source file '{item.Source.FileSpec}'");
                        System.IO.File.Delete(item.Source.FileSpec);
                    }
                    else if (item.Action == TransferAction.DeleteFromDestination)
                    {
                        Log.Info($"Deleting destination file '{item.Destination.FileSpec}'");
                        System.IO.File.Delete(item.Destination.FileSpec);
                    }

                    // Only copies set transferredFileSpec, so deletes are logged but don't advance
                    // progress.
                    if (transferredFileSpec != null)
                    {
                        jobStatus.JobProgress.Message = "Copying " + transferredFileSpec;
                        jobStatus.JobProgress.FilesTransferred++;
                        // With 4 files to transfer, the third copy gives 100 * (3 / 4.0) = 75; the
                        // total is at least 1 here because every Upload or Download item was
                        // counted in the comparison pass.
                        jobStatus.JobProgress.PercentComplete = (int)(100 * ((double)jobStatus.JobProgress.FilesTransferred / jobStatus.JobProgress.TotalFilesToTransfer));
                        volumeStatus.UpdateJobStatus(jobStatus);
                    }
                }
                catch (Exception ex)
                {
                    // An error on one item is logged with both paths and the rest of the pass
                    // continues.
                    Log.Error($"Exception: Source: {item.Source.FileSpec} " +
                        $"Destination: {item.Destination.FileSpec} ", ex);
                }
            }

            // Set once both passes finish, whatever per-item errors were logged above.
            jobStatus.JobSuccess = true;

            Log.Info($"Transferred {jobStatus.JobProgress.FilesTransferred} of {jobStatus.JobProgress.TotalFilesToTransfer} files");
            volumeStatus.UpdateJobStatus(jobStatus);

            // Dismount connections only if we mounted them
            DismountConnection(job.Source);
            DismountConnection(job.Destination);
            return true;
        }

        /// <summary>
        /// Turns a configured path into the path to scan: when the side being scanned is a
        /// connection its mount path is prefixed, otherwise the path is returned unchanged. The
        /// side follows reverseDirection, so that flag must be set first.
        /// </summary>
        private string GetSourceFileSpec(string fileSpec)
        {
            string newFileSpec = fileSpec;
            if (reverseDirection)
            {
                if (job.Destination.Type == JobConnectorType.Connection)
                    newFileSpec = Utility.Combine(job.Destination.MountPath, fileSpec, false);
            }
            else
            {
                if (job.Source.Type == JobConnectorType.Connection)
                    newFileSpec = Utility.Combine(job.Source.MountPath, fileSpec, false);
            }

            return newFileSpec;
        }
        /// <summary>
        /// When the file is missing only Exists is written, so LastWriteTime, CreationTime and
        /// FileLength keep their defaults, which the comparison pass relies on. A directory at this
        /// path also counts as missing, since FileInfo.Exists is false for directories.
        /// </summary>
        private bool ScanFileInfo(string fileSpec, JobFileInfo fileInfo)
        {
            var fi = new System.IO.FileInfo(fileSpec);

            fileInfo.Exists = fi.Exists;

            if (!fi.Exists)
                return false;

            fileInfo.LastWriteTime = fi.LastWriteTime;
            fileInfo.CreationTime = fi.CreationTime;
            fileInfo.FileLength = fi.Length;
            return true;
        }

        /// <summary>
        /// Maps a scanned path to its counterpart on the other side: that side's root, with its
        /// mount path when it is a connection, joined with the part of sourceFileSpec to keep.
        /// rootFileSpec is the scan root, and fromDirectory says whether the item came from a
        /// folder scan.
        /// </summary>
        private string GetRemoteFileSpec(string sourceFileSpec, string rootFileSpec, bool fromDirectory)
        {
            // Forward scans target DestinationPath and reverse scans target SourcePath.
            string newFileSpec = reverseDirection ? job.SourcePath : job.DestinationPath;
            if (reverseDirection)
            {
                if (job.Source.Type == JobConnectorType.Connection)
                    newFileSpec = Utility.Combine(job.Source.MountPath, newFileSpec, false);
            }
            else
            {
                if (job.Destination.Type == JobConnectorType.Connection)
                    newFileSpec = Utility.Combine(job.Destination.MountPath, newFileSpec, false);
            }

            // Remove drive letter
            string fileSpec = Utility.StripDriveLetterOrUNC(sourceFileSpec);

            // The drive-stripped path survives only for a Copy job with
            // PreserveSourcePathStructure set, which rebuilds the whole source path under the
            // target root; every other case replaces it with a path relative to a root.
            if (job.JobType == JobType.Sync)
            {
                // Both directions strip the same scan root, so the relative path mirrors the tree
                // on the other side.
                if (reverseDirection)
                    fileSpec = Utility.StripPath(sourceFileSpec, rootFileSpec);
                else
                    fileSpec = Utility.StripPath(sourceFileSpec, rootFileSpec);
            }
            else
            {
                if (!job.PreserveSourcePathStructure && job.JobType == JobType.Copy)
                {
                    // There's a possible issue when selecting a folder, we should exclude the root folder in the path sent
                    // to the destination, this isn't done in sync mode because it being in sync mode the folders on each
                    // side should be the same.
                    if (fromDirectory)
                    {
                        // For root C:\data\photos the remainder is measured from C:\data rather
                        // than from the root itself; fromDirectory is true for every file and
                        // subfolder of a folder scan, however deep.
                        string parent = Utility.GetParentDirectory(rootFileSpec);
                        fileSpec = Utility.StripPath(sourceFileSpec, parent);
                    }
                    else
                        fileSpec = Utility.StripPath(sourceFileSpec, rootFileSpec);
                }
            }

            newFileSpec = Utility.Combine(newFileSpec, fileSpec, false);
            return newFileSpec;
        }

        /// <summary>
        /// Dismount the connection if we mounted it.
        /// </summary>
        private void DismountConnection(JobConnector connector)
        {
            // Only connections this run mounted are dismounted, and ones already mounted
            // beforehand are left alone. The request is a "dismount" pipe command addressed by
            // connection name that waits for completion; a false return is only logged.
            if (connector.MountedForJob)
            {
                Log.Info("Dismounting connection '" + connector.ConnectionName + "'");
                PipeCommand cmd = new PipeCommand();
                cmd.Command = "dismount";
                cmd.Wait = true;

                if (!Utility.SendIPCCommand(connector.ConnectionName, cmd, out string result))
                    Log.Info("Failed to dismount '" + connector.ConnectionName + "' error: " + result);
            }
        }

        /// <summary>
        /// Local connectors always pass. A connection not yet mounted is mounted and flagged
        /// MountedForJob so the end of the run undoes it; a failed mount records JobError and
        /// returns false.
        /// </summary>
        private bool VerifyConnectionValid(JobConnector connector)
        {
            bool rc = true;

            if (connector.Type == JobConnectorType.Connection)
            {
                if (!volumeStatus.IsMounted(connector.ConnectionId))
                {
                    rc = MountConnection(connector.ConnectionName, connector.ConnectionId);
                    if (rc)
                        connector.MountedForJob = true;
                    else
                    {
                        jobStatus.JobError = $"Connect to {connector.ConnectionName} failed";
                    }
                }
                // MountPath is taken from volumeStatus whether the connection was already mounted,
                // newly mounted or failed; GetSourceFileSpec and GetRemoteFileSpec prefix it to
                // paths.
                connector.MountPath = volumeStatus.MountPath;
            }

            return rc;
        }

        /// <summary>
        /// Mount a site connection by launching a command to accomplish this feat.
        /// </summary>
        private bool MountConnection(string siteName, string siteId)
        {
            bool mounted = false;

            Log.Info("Connecting to '" + siteName + "'");

            // Mounting is handed to another instance of the current executable, started with
            // --mount for the site, no window, and standard output captured for error reporting.
            string applicationFilename = Process.GetCurrentProcess().MainModule.FileName;

            // A new, unset event for each launch, so an exit signalled by an earlier mount process
            // doesn't end this wait.
            manualResetEvent = new ManualResetEvent(false);

            var external = new Process();
            external.StartInfo.UseShellExecute = false;
            external.StartInfo.CreateNoWindow = true;
            external.StartInfo.FileName = applicationFilename;
            external.StartInfo.Arguments = $"--mount \"{siteName}\" --autodriveselect  --nobrowse";
            external.StartInfo.RedirectStandardOutput = true;

            // Exited is raised only when EnableRaisingEvents is true.
            external.EnableRaisingEvents = true;
            external.Exited += Process_Exited;
            external.Start();

            var mountTimeout = new Stopwatch();
            mountTimeout.Start();
            bool processExited = false;

            // Checks IsMounted, then waits up to 250 ms, for at most 60 seconds (about 240 waits),
            // stopping when the mount appears or the process exits; WaitOne returns true as soon
            // as Process_Exited sets the event.
            while (!mounted && mountTimeout.Elapsed.TotalSeconds < 60 && processExited == false)
            {
                mounted = volumeStatus.IsMounted(siteId);
                if (mounted == false)
                {
                    processExited = manualResetEvent.WaitOne(250);
                }
            }

            if (mounted)
            {
                Log.Info("Successfully connected to '" + siteName + "'");
                return true;
            }
            else
            {
                // Output is read only after an exit; on a timeout false is returned without
                // reading it, and the process is left running.
                if (processExited)
                {
                    external.WaitForExit();
                    var sr = external.StandardOutput;
                    var output = sr.ReadToEnd();
                    Log.Info("Failed to connect to '" + siteName + "' error: " + output);
                }
            }

            return mounted;
        }

        /// <summary>
        /// Static because the Exited handler is static, so it is shared by every instance;
        /// MountConnection replaces it before each launch.
        /// </summary>
        static ManualResetEvent manualResetEvent;
        private static void Process_Exited(object sender, EventArgs e)
        {
            manualResetEvent.Set();
        }

        /// <summary>
        /// Reverse-scan items are swapped so Source always describes the job source side and
        /// Destination the job destination side, whichever scan found them. A swapped item is
        /// dropped when an existing item has the same Source path, compared ordinally and so
        /// case-sensitively, which keeps files already found by the forward scan from being added
        /// twice. Forward items skip this check, and the check walks the whole list each time.
        /// </summary>
        private void AddTransferItem(JobTransferItem item)
        {
            if (reverseDirection)
            {
                item.FromReverseScan = true;

                var swap = item.Source;
                item.Source = item.Destination;
                item.Destination = swap;

                foreach (var existing in TransferItems)
                {
                    if (string.CompareOrdinal(existing.Source.FileSpec, item.Source.FileSpec) == 0)
                        return;
                }
            }

            TransferItems.Add(item);
        }
        /// <summary>
        /// Adds items for a single file, or for a folder and, when its entry includes
        /// subdirectories, everything below it. rootFileSpec stays fixed through the recursion so
        /// relative paths are measured from the top. Returns false if the path no longer exists.
        /// </summary>
        private bool ScanFile(JobSourceFileItem fileInfo, string rootFileSpec)
        {
            // if directory then scan recursively and save all the items                    
            if (fileInfo.IsFolder)
            {
                // A missing folder is logged and returns false without adding anything.
                var source = new System.IO.DirectoryInfo(fileInfo.FileSpec);
                if (!source.Exists)
                {
                    Log.Info($"Directory '{fileInfo.FileSpec}' does not exist");
                    return false;
                }

                // The folder itself, root included, gets a CreateFolder item, so its counterpart
                // exists before any file in it is copied.
                var srcTransferItem = new JobTransferItem();
                var srcJobFileInfo = new JobFileInfo();

                srcTransferItem.Action = TransferAction.CreateFolder;
                srcTransferItem.Source = srcJobFileInfo;

                srcJobFileInfo.FileSpec = fileInfo.FileSpec;
                srcJobFileInfo.IsFolder = true;

                var destJobFileInfo = new JobFileInfo();
                destJobFileInfo.FileSpec = GetRemoteFileSpec(srcJobFileInfo.FileSpec, rootFileSpec, true);
                destJobFileInfo.IsFolder = true;
                srcTransferItem.Destination = destJobFileInfo;
                AddTransferItem(srcTransferItem);

                // add all the source files
                foreach (var file in source.EnumerateFiles())
                {
                    // Source details for each file come straight from the enumeration, so
                    // Source.Exists is always true for these items.
                    var transferItem = new JobTransferItem();
                    var jobFileInfo = new JobFileInfo();
                    jobFileInfo.FileSpec = file.FullName;
                    jobFileInfo.LastWriteTime = file.LastWriteTime;
                    jobFileInfo.CreationTime = file.CreationTime;
                    jobFileInfo.FileLength = file.Length;
                    jobFileInfo.IsFolder = false;
                    jobFileInfo.Exists = true;
                    transferItem.Source = jobFileInfo;

                    transferItem.Destination = new JobFileInfo();
                    transferItem.Destination.FileSpec = GetRemoteFileSpec(jobFileInfo.FileSpec, rootFileSpec, true);
                    // The counterpart is checked on disk now, so Destination.Exists and its
                    // timestamps reflect the current state of the other side.
                    ScanFileInfo(transferItem.Destination.FileSpec, transferItem.Destination);
                    AddTransferItem(transferItem);
                }

                // Add all the folders with all the files in the folders
                foreach (var directory in source.EnumerateDirectories())
                {
                    // A folder entry without its subdirectories stops at its own files.
                    if (!fileInfo.IncludeSubDirectories)
                        break;

                    // Each subfolder gets its own CreateFolder item before it is scanned.
                    var transferItem = new JobTransferItem();
                    var jobFileInfo = new JobFileInfo();

                    transferItem.Action = TransferAction.CreateFolder;
                    transferItem.Source = jobFileInfo;
                    jobFileInfo.FileSpec = directory.FullName;
                    jobFileInfo.IsFolder = true;
                    var destFileInfo = new JobFileInfo();
                    destFileInfo.FileSpec = GetRemoteFileSpec(directory.FullName, rootFileSpec, true);
                    destFileInfo.IsFolder = true;
                    transferItem.Destination = destFileInfo;
                    AddTransferItem(transferItem);

                    // The recursive call keeps the same rootFileSpec and always includes
                    // subdirectories, so the whole tree below is walked.
                    var folderItem = new JobSourceFileItem();
                    folderItem.FileSpec = jobFileInfo.FileSpec;
                    folderItem.IsFolder = true;
                    folderItem.IncludeSubDirectories = true;
                    ScanFile(folderItem, rootFileSpec);
                }
            }
            else
            {
                // make sure the source still exists
                var source = new System.IO.FileInfo(fileInfo.FileSpec);
                // A single-file entry that no longer exists is logged and skipped with false.
                if (!source.Exists)
                {
                    Log.Info($"Source File '{fileInfo.FileSpec}' doesn't exist");
                    return false;
                }

                var transferItem = new JobTransferItem();
                var jobFileInfo = new JobFileInfo();
                jobFileInfo.Exists = true;
                // FullName gives the absolute path, which becomes the stored source path.
                jobFileInfo.FileSpec = source.FullName;
                jobFileInfo.LastWriteTime = source.LastWriteTime;
                jobFileInfo.CreationTime = source.CreationTime;
                jobFileInfo.FileLength = source.Length;
                jobFileInfo.IsFolder = false;
                transferItem.Source = jobFileInfo;
                transferItem.Destination = new JobFileInfo();
                // The file's own directory is passed as the root with fromDirectory false.
                transferItem.Destination.FileSpec = GetRemoteFileSpec(jobFileInfo.FileSpec, source.DirectoryName, false);
                ScanFileInfo(transferItem.Destination.FileSpec, transferItem.Destination);
                AddTransferItem(transferItem);
            }

            return true;
        }
    }
}
