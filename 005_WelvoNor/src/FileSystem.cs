/*
 * Makes the cache visible as a mounted Windows drive. Init hands the driver one delegate per
 * operation and mounts the volume, and UnMount dismounts and destroys it. While mounted,
 * NotifyDirectoryChange reports changed paths to the driver. Almost every callback runs through
 * Guard, asks CacheManager or an open CacheFile for the work, and copies the answer back into the
 * driver's structures. Between OpenFile or CreateFile and CloseFile, the CacheFile travels as a
 * GCHandle in the file structure's UserContext. A running folder enumeration travels the same way
 * in the enumeration structure until EnumDirectoryClose frees it.
 */
using System;
using System.IO;
using System.IO.Enumeration;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace WelvoNor
{
    using CacheSystem;
    using static WebDriveDll;

    /// <summary>
    /// Receives the driver's access mask, attributes and share mode unchanged from the open
    /// request.
    /// </summary>
    public delegate int OpenFileFilterHandler(CacheInfo cacheInfo, uint desiredAccess, uint fileAttributes, uint shareMode);
    public delegate void CloseFileFilterHandler(CacheInfo cacheInfo);

    /// <summary>
    /// The bridge between the drive driver (WebDriveVolume) and the cache: the driver's callbacks
    /// are answered through CacheManager, CacheFile and CacheDirectory. An open file or an
    /// enumeration is handed to the driver as a GCHandle in the UserContext of its structure.
    /// Callbacks return 0 or a Windows error code.
    /// </summary>
    public class FileSystem
    {
        /// <summary>
        /// Passed to the driver when the volume is created and read again on every GetVolumeSize,
        /// so later changes show up in volume size queries.
        /// </summary>
        public long TotalSpace { get; set; }
        public long FreeSpace { get; set; }

        /// <summary>
        /// Asked on each open of an existing file; a nonzero result fails the open with that
        /// error. Told on each close.
        /// </summary>
        public event OpenFileFilterHandler OnOpenFileFilter;
        public event CloseFileFilterHandler OnCloseFileFilter;

        private CacheManager cacheManager;
        private LoggerInstance Log;
        /// <summary>
        /// Zero means no volume exists. Init sets it, and the failure path and UnMount set it back
        /// to zero; UnMount and NotifyDirectoryChange do nothing while it is zero.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;
        // Held for as long as the driver may call back: the driver keeps only function pointers.
        private WDCB_CALLBACKS _callbacks;

        public FileSystem(Logger logger, CacheManager theCacheManager)
        {
            cacheManager = theCacheManager;
            Log = new LoggerInstance(logger, Logger.SubSystem.FileSystem);
            TotalSpace = Utility.GetDefaultSpaceAvailable();
            // Free space starts equal to the total, so the used space reported is 0 until the
            // properties are changed.
            FreeSpace = TotalSpace;
        }

        /// <summary>
        /// Creates the driver volume with the callbacks and mounts it on the site's drive.
        /// </summary>
        public bool Init()
        {
            SiteParams site = cacheManager.SiteParams;
            // Each entry maps one driver operation to a private method below. All of them go
            // through Guard except GetVolumeSize, LogMessage and Unmount.
            _callbacks = new WDCB_CALLBACKS
            {
                ListDirectory = ListDirectory,
                LogMessage = LogMessage,
                OnOpenFile = OpenFile,
                OnCloseFile = CloseFile,
                OnGetFileInfo = GetFileInfo,
                OnEnumDirectory = EnumDirectory,
                OnEnumDirectoryClose = EnumDirectoryClose,
                OnGetVolumeSize = GetVolumeSize,
                OnReadFile = ReadFile,
                OnWriteFile = WriteFile,
                OnDeleteFile = DeleteFile,
                OnCanFileBeDeleted = CanFileBeDeleted,
                OnRenameOrMoveFile = RenameOrMoveFile,
                OnIsDirectoryEmpty = IsDirectoryEmpty,
                OnSetFileAttributes = SetFileAttributes,
                OnSetEndOfFile = SetEndOfFile,
                OnCreateFile = CreateFile,
                OnUnmount = Unmount,
            };
            // The driver structure takes flags as ints, so the site's bools become 1 or 0.
            var volumeInfo = new WDCB_VOLUMEINFO
            {
                GlobalDrive = site.DriveLetterGlobal ? 1 : 0,
                EnableMapDrive = site.AllowUsersToMapDrive ? 1 : 0,
                TotalSpace = TotalSpace,
                FreeSpace = FreeSpace,
            };

            try
            {
                int rc = WDCB_New(ref _callbacks, IntPtr.Zero, ref volumeInfo, ref _handle);
                if (rc != WEBDRIVE_SUCCESS)
                {
                    Log.Error($"Driver volume creation failed, error {rc}");
                    return false;
                }
                rc = WDCB_Mount(_handle, site.DriveLetterUsed, site.SiteName, site.ServerUrl);
                if (rc != WEBDRIVE_SUCCESS)
                {
                    Log.Error($"Mount of '{site.DriveLetterUsed}' failed, error {rc}");
                    // A volume that was created but not mounted is destroyed and the handle
                    // cleared, so a later UnMount returns without touching it.
                    WDCB_Destroy(_handle);
                    _handle = IntPtr.Zero;
                    return false;
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                Log.Error("Drive driver library not available", ex);
                return false;
            }
            Log.Info($"Mounted '{site.SiteName}' on '{site.DriveLetterUsed}'");
            return true;
        }

        public void UnMount(string driveLetter)
        {
            if (_handle == IntPtr.Zero)
                return;
            int rc = WDCB_UnMount(_handle, driveLetter);
            if (rc != WEBDRIVE_SUCCESS)
                Log.Error($"Dismount of '{driveLetter}' returned error {rc}");
            // The volume is destroyed and the handle cleared even when the dismount reported an
            // error.
            WDCB_Destroy(_handle);
            _handle = IntPtr.Zero;
        }

        /// <summary>
        /// Waits for the uploads that closed files have started.
        /// </summary>
        public void WaitForTransfers()
        {
            foreach (CacheFile file in cacheManager.GetOpenCacheFiles(false, true))
            {
                // The close task is taken before Release is called on the file; the wait below
                // uses only the task.
                Task<bool> upload = file.GetFinalCloseTask();
                file.Release();
                if (upload != null)
                {
                    Log.Info("Waiting for upload of '" + file.FileSpec + "'");
                    // A failed upload surfaces as AggregateException and is ignored, so the loop
                    // still waits for the remaining files; the task's bool result is not read.
                    try { upload.Wait(); } catch (AggregateException) { }
                }
            }
        }

        public void NotifyDirectoryChange(string fileSpec)
        {
            if (_handle != IntPtr.Zero)
                WDCB_NotifyDirectoryChange(_handle, fileSpec, cacheManager.SiteParams.DriveLetterUsed + fileSpec);
        }

        // ---- callbacks ----

        /// <summary>
        /// Runs a callback body; an exception must not cross into the driver.
        /// </summary>
        private int Guard(string name, Func<int> body)
        {
            try
            {
                return body();
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + name, ex);
                // Any exception becomes ERROR_ACCESS_DENIED, so the driver sees a failed call
                // instead of a managed exception unwinding through native code.
                return WindowsError.ERROR_ACCESS_DENIED;
            }
        }

        private static int Error(WDResult result)
        {
            // The cache's error code is cast to WDErrorCode and translated into the matching
            // Windows error code.
            return WindowsError.FromWDError((WDErrorCode)result.ErrorCode);
        }

        private static CacheFile FileOf(IntPtr userContext)
        {
            // Returns null for a zero context, and also when the handle's target is not a
            // CacheFile, such as an enumeration context.
            return userContext == IntPtr.Zero ? null : GCHandle.FromIntPtr(userContext).Target as CacheFile;
        }

        private static void PutName(string name, IntPtr buffer, int maxLength)
        {
            if (buffer == IntPtr.Zero || maxLength <= 0)
                return;
            // maxLength counts UTF-16 characters including the terminating NUL. With maxLength 5,
            // "Report.txt" becomes "Repo" plus NUL, which is 5 chars or 10 bytes.
            if (name.Length > maxLength - 1)
                name = name.Substring(0, maxLength - 1);
            char[] chars = (name + "\0").ToCharArray();
            Marshal.Copy(chars, 0, buffer, chars.Length);
        }

        private static void FillInfo(WebDriveFileInfo source, ref WDCB_FILEINFO info)
        {
            PutName(source.FileName ?? string.Empty, info.FileName, info.MaxFileNameLength);
            info.FileAttributes = (uint)source.FileAttributes;
            // A folder always reports size 0, whatever FileLength holds.
            info.FileSize = source.IsDirectory ? 0 : (ulong)source.FileLength;
            info.CreationTime = FileTimeFromDateTime(source.CreationTime);
            info.LastAccessTime = FileTimeFromDateTime(source.LastAccessTime);
            info.LastWriteTime = FileTimeFromDateTime(source.LastModifiedTime);
            // There is no separate change time in the cache, so ChangeTime repeats the last write
            // time.
            info.ChangeTime = info.LastWriteTime;
        }

        private int Opened(CacheFile f, ref WDCB_FILEINFO fileInfo, ref WDCB_HANDLEINFO handleInfo)
        {
            FillInfo(f.CacheInfo.FileInfo, ref fileInfo);
            // A normal GCHandle keeps the CacheFile reachable while only the driver holds its
            // pointer. Each successful open allocates one handle, and CloseFile frees it.
            fileInfo.UserContext = GCHandle.ToIntPtr(GCHandle.Alloc(f));
            handleInfo.IsValid = 1;
            return WindowsError.ERROR_SUCCESS;
        }

        private int OpenFile(IntPtr context, string fileSpec, uint desiredAccess, uint fileAttributes, uint shareMode, ref WDCB_FILEINFO fileInfo, ref WDCB_HANDLEINFO handleInfo)
        {
            // Ref parameters cannot be used inside a lambda, so the structures are copied in and
            // then written back after Guard, whether or not it succeeded.
            WDCB_FILEINFO fi = fileInfo;
            WDCB_HANDLEINFO hi = handleInfo;
            int rc = Guard("OpenFile", () =>
            {
                WDResult result = cacheManager.FileOpen(fileSpec, out CacheFile f);
                if (!result.Success)
                    return Error(result);
                // With no subscriber the result is 0 and the open proceeds. With several
                // subscribers, only the value returned by the last one counts.
                int filter = OnOpenFileFilter?.Invoke(f.CacheInfo, desiredAccess, fileAttributes, shareMode) ?? 0;
                if (filter != 0)
                {
                    // A refused open closes the cache file it has just opened, so the cache does
                    // not keep it counted as open.
                    cacheManager.FileClose(f);
                    return filter;
                }
                return Opened(f, ref fi, ref hi);
            });
            fileInfo = fi;
            handleInfo = hi;
            return rc;
        }

        private int CreateFile(IntPtr context, string fileSpec, uint desiredAccess, uint fileAttributes, uint shareMode, ref WDCB_FILEINFO fileInfo, ref WDCB_HANDLEINFO handleInfo)
        {
            WDCB_FILEINFO fi = fileInfo;
            WDCB_HANDLEINFO hi = handleInfo;
            int rc = Guard("CreateFile", () =>
            {
                // The directory bit in the requested attributes decides whether a folder or a file
                // is created in the cache.
                bool isDirectory = (fileAttributes & FILE_ATTRIBUTE_DIRECTORY) != 0;
                WDResult result = cacheManager.FileCreate(fileSpec, out CacheFile f, isDirectory);
                return result.Success ? Opened(f, ref fi, ref hi) : Error(result);
            });
            fileInfo = fi;
            handleInfo = hi;
            return rc;
        }

        private int CloseFile(IntPtr context, ref WDCB_FILEINFO fileInfo, ref WDCB_HANDLEINFO handleInfo)
        {
            IntPtr userContext = fileInfo.UserContext;
            int rc = Guard("CloseFile", () =>
            {
                CacheFile f = FileOf(userContext);
                // With no CacheFile attached there is nothing to free, and the close still reports
                // success.
                if (f == null)
                    return WindowsError.ERROR_SUCCESS;
                // The handle is freed before the filter and FileClose run, so it is released even
                // if one of them throws and Guard returns an error.
                GCHandle.FromIntPtr(userContext).Free();
                OnCloseFileFilter?.Invoke(f.CacheInfo);
                cacheManager.FileClose(f);
                return WindowsError.ERROR_SUCCESS;
            });
            // Cleared whatever rc is, so the driver's structure no longer holds the freed handle.
            fileInfo.UserContext = IntPtr.Zero;
            handleInfo.IsValid = 0;
            return rc;
        }

        private int GetFileInfo(IntPtr context, string fileSpec, ref WDCB_FILEINFO fileInfo)
        {
            WDCB_FILEINFO fi = fileInfo;
            int rc = Guard("GetFileInfo", () =>
            {
                WDResult result = cacheManager.FileGetInfo(fileSpec, out CacheInfo info);
                if (!result.Success)
                    return Error(result);
                FillInfo(info.FileInfo, ref fi);
                return WindowsError.ERROR_SUCCESS;
            });
            fileInfo = fi;
            return rc;
        }

        /// <summary>
        /// Brings the folder's listing into the cache and answers the folder's own info.
        /// </summary>
        private int ListDirectory(IntPtr context, string directoryPath, ref WDCB_FILEINFO info)
        {
            WDCB_FILEINFO fi = info;
            int rc = Guard("ListDirectory", () =>
            {
                // The folder is opened only for the duration of this call; the finally block
                // closes it on every path, including the InvalidPath return.
                WDResult result = cacheManager.FileOpen(directoryPath, out CacheFile f);
                if (!result.Success)
                    return Error(result);
                try
                {
                    if (!f.IsDirectory)
                        return WindowsError.FromWDError(WDErrorCode.InvalidPath);
                    // Blocks the driver's request until the folder listing has been downloaded
                    // into the cache.
                    f.GetDirectory().WaitForDownloadToComplete();
                    FillInfo(f.CacheInfo.FileInfo, ref fi);
                }
                finally
                {
                    cacheManager.FileClose(f);
                }
                return WindowsError.ERROR_SUCCESS;
            });
            info = fi;
            return rc;
        }

        /// <summary>
        /// Answers the next entry of the opened folder that matches the mask; the enumeration
        /// starts on the first call or on Restart and lives until EnumDirectoryClose.
        /// </summary>
        private int EnumDirectory(IntPtr context, ref WDCB_FILEINFO directoryInfo, ref WDCB_HANDLEINFO handleInfo, ref WDCB_ENUMINFO enumInfo)
        {
            // This is the CacheFile handle that OpenFile attached to the folder.
            IntPtr dirContext = directoryInfo.UserContext;
            WDCB_ENUMINFO ei = enumInfo;
            int rc = Guard("EnumDirectory", () =>
            {
                CacheFile dir = FileOf(dirContext);
                if (dir == null || !dir.IsDirectory)
                    return WindowsError.ERROR_FILE_NOT_FOUND;
                // On Restart with a running enumeration, the old one is disposed and freed so a
                // fresh one starts at the first entry.
                if (ei.Restart != 0 && ei.UserContext != IntPtr.Zero)
                    CloseEnumeration(ref ei);
                if (ei.UserContext == IntPtr.Zero)
                {
                    // The cache enumeration always lists everything with "*"; the driver's mask is
                    // applied per call below, and is read again on every call.
                    if (!dir.GetDirectory().EnumerationOpen("*", out ICacheEnumerationContext enumeration))
                        return WindowsError.ERROR_FILE_NOT_FOUND;
                    ei.UserContext = GCHandle.ToIntPtr(GCHandle.Alloc(enumeration));
                }
                var items = (ICacheEnumerationContext)GCHandle.FromIntPtr(ei.UserContext).Target;
                string mask = ei.Mask == IntPtr.Zero ? null : Marshal.PtrToStringUni(ei.Mask);
                // A missing or empty mask matches every entry.
                if (string.IsNullOrEmpty(mask))
                    mask = "*";

                WebDriveFileInfo item;
                // Skips entries until one matches or the listing ends; the loop body is empty on
                // purpose. MatchesSimpleExpression ignores case by default, so mask "*.TXT" skips
                // "a.doc" and returns "b.txt".
                while ((item = items.ReadItem()) != null && !FileSystemName.MatchesSimpleExpression(mask, item.FileName))
                {
                }
                // The end of the listing is reported as FileFound 0 with a success code, not as an
                // error.
                ei.FileFound = item == null ? 0 : 1;
                if (item != null)
                {
                    // The flag is cleared because PutName writes UTF-16 characters.
                    ei.UTF8 = 0;
                    PutName(item.FileName, ei.FileName, ei.MaxFileNameLength);
                    ei.FileAttributes = (uint)item.FileAttributes;
                    ei.FileSize = item.IsDirectory ? 0 : (ulong)item.FileLength;
                    ei.CreationTime = FileTimeFromDateTime(item.CreationTime);
                    ei.LastAccessTime = FileTimeFromDateTime(item.LastAccessTime);
                    ei.LastWriteTime = FileTimeFromDateTime(item.LastModifiedTime);
                    ei.ChangeTime = ei.LastWriteTime;
                }
                return WindowsError.ERROR_SUCCESS;
            });
            enumInfo = ei;
            return rc;
        }

        private int EnumDirectoryClose(IntPtr context, ref WDCB_FILEINFO directoryInfo, ref WDCB_ENUMINFO enumInfo)
        {
            WDCB_ENUMINFO ei = enumInfo;
            int rc = Guard("EnumDirectoryClose", () =>
            {
                CloseEnumeration(ref ei);
                return WindowsError.ERROR_SUCCESS;
            });
            enumInfo = ei;
            return rc;
        }

        private static void CloseEnumeration(ref WDCB_ENUMINFO enumInfo)
        {
            // Does nothing when no enumeration exists, so closing without having enumerated, or
            // closing twice, changes nothing.
            if (enumInfo.UserContext == IntPtr.Zero)
                return;
            GCHandle handle = GCHandle.FromIntPtr(enumInfo.UserContext);
            ((ICacheEnumerationContext)handle.Target).Dispose();
            handle.Free();
            // Cleared so the caller's structure does not keep the freed handle.
            enumInfo.UserContext = IntPtr.Zero;
        }

        private int GetVolumeSize(IntPtr context, ref ulong volumeSize, ref ulong volumeUsed)
        {
            volumeSize = (ulong)Math.Max(TotalSpace, 0);
            // Negative values are clamped to 0 before the unsigned cast. With TotalSpace 100 and
            // FreeSpace 150, used is max(-50, 0) = 0 rather than a huge ulong.
            volumeUsed = (ulong)Math.Max(TotalSpace - FreeSpace, 0);
            return WindowsError.ERROR_SUCCESS;
        }

        private int ReadFile(IntPtr context, ref WDCB_FILEINFO fileInfo, long position, IntPtr buffer, int bytesToRead, ref int bytesRead)
        {
            IntPtr userContext = fileInfo.UserContext;
            int read = 0;
            int rc = Guard("ReadFile", () =>
            {
                CacheFile f = FileOf(userContext);
                if (f == null)
                    return WindowsError.ERROR_FILE_NOT_FOUND;
                // A managed buffer of the requested size is filled; only the bytes actually read
                // are copied to the driver's buffer.
                byte[] data = new byte[bytesToRead];
                if (!f.Read(data, position, bytesToRead, out read))
                    return WindowsError.ERROR_ACCESS_DENIED;
                Marshal.Copy(data, 0, buffer, read);
                // A request for at least one byte that reads zero bytes is reported as end of
                // file. A zero-byte request succeeds.
                return read == 0 && bytesToRead > 0 ? WindowsError.ERROR_HANDLE_EOF : WindowsError.ERROR_SUCCESS;
            });
            // The count is passed back even when Guard returned an error.
            bytesRead = read;
            return rc;
        }

        private int WriteFile(IntPtr context, ref WDCB_FILEINFO fileInfo, ref WDCB_HANDLEINFO handleInfo, long position, IntPtr buffer, int bytesToWrite, ref int bytesWritten)
        {
            IntPtr userContext = fileInfo.UserContext;
            int written = 0;
            int rc = Guard("WriteFile", () =>
            {
                CacheFile f = FileOf(userContext);
                if (f == null)
                    return WindowsError.ERROR_FILE_NOT_FOUND;
                byte[] data = new byte[bytesToWrite];
                // The driver's data is copied into managed memory before CacheFile.Write is
                // called.
                Marshal.Copy(buffer, data, 0, bytesToWrite);
                if (!f.Write(data, position, bytesToWrite))
                    return WindowsError.ERROR_ACCESS_DENIED;
                // On success the whole request is reported as written; no partial count is ever
                // returned.
                written = bytesToWrite;
                return WindowsError.ERROR_SUCCESS;
            });
            bytesWritten = written;
            return rc;
        }

        private int SetEndOfFile(IntPtr context, ref WDCB_FILEINFO fileInfo, long endOfFile)
        {
            IntPtr userContext = fileInfo.UserContext;
            return Guard("SetEndOfFile", () =>
            {
                CacheFile f = FileOf(userContext);
                if (f == null)
                    return WindowsError.ERROR_FILE_NOT_FOUND;
                return f.SetEndOfFile(endOfFile) ? WindowsError.ERROR_SUCCESS : WindowsError.ERROR_ACCESS_DENIED;
            });
        }

        /// <summary>
        /// Times and attributes of an open file; a zero value leaves that one unchanged. A
        /// change is sent to the server when the file is closed.
        /// </summary>
        private int SetFileAttributes(IntPtr context, ref WDCB_FILEINFO fileInfo, ref WDCB_HANDLEINFO handleInfo, ulong creationTime, ulong lastAccessTime, ulong lastWriteTime, ulong changeTime, uint fileAttributes)
        {
            IntPtr userContext = fileInfo.UserContext;
            return Guard("SetFileAttributes", () =>
            {
                CacheFile f = FileOf(userContext);
                if (f == null)
                    return WindowsError.ERROR_FILE_NOT_FOUND;
                // The permission check comes before any field changes, so a refused call leaves
                // the cached info as it was.
                if (!cacheManager.IsModifyAllowed(f.FileSpec, f.IsDirectory))
                    return WindowsError.ERROR_ACCESS_DENIED;
                WebDriveFileInfo info = f.CacheInfo.FileInfo;
                if (creationTime != 0)
                    info.CreationTime = DateTime.FromFileTimeUtc((long)creationTime);
                if (lastAccessTime != 0)
                    info.LastAccessTime = DateTime.FromFileTimeUtc((long)lastAccessTime);
                if (lastWriteTime != 0)
                    info.LastModifiedTime = DateTime.FromFileTimeUtc((long)lastWriteTime);
                if (fileAttributes != 0)
                    info.FileAttributes = (FileAttributes)fileAttributes;
                // Only creation time or last write time marks the metadata dirty. Access time and
                // attributes change only the cached info.
                if (creationTime != 0 || lastWriteTime != 0)
                    f.MetadataDirty = true;
                return WindowsError.ERROR_SUCCESS;
            });
        }

        private int DeleteFile(IntPtr context, string fileSpec)
        {
            return Guard("DeleteFile", () =>
            {
                WDResult result = cacheManager.FileDelete(fileSpec);
                return result.Success ? WindowsError.ERROR_SUCCESS : Error(result);
            });
        }

        private int CanFileBeDeleted(IntPtr context, ref WDCB_FILEINFO fileInfo, ref WDCB_HANDLEINFO handleInfo, ref int canBeDeleted)
        {
            IntPtr userContext = fileInfo.UserContext;
            bool can = false;
            int rc = Guard("CanFileBeDeleted", () =>
            {
                CacheFile f = FileOf(userContext);
                if (f == null)
                    return WindowsError.ERROR_FILE_NOT_FOUND;
                // A file or folder can be deleted only if modification is allowed, it is not
                // read-only, and it is a file or an empty folder. Because the checks
                // short-circuit, IsDirectoryEmpty is called only for folders that passed the
                // earlier checks.
                can = cacheManager.IsModifyAllowed(f.FileSpec, f.IsDirectory) && !f.CacheInfo.FileInfo.IsReadOnly
                    && (f.IsFile || f.IsDirectoryEmpty());
                return WindowsError.ERROR_SUCCESS;
            });
            // Reports 0 when Guard failed, because can stays false.
            canBeDeleted = can ? 1 : 0;
            return rc;
        }

        /// <summary>
        /// The driver has already settled whether the target may be replaced, so an existing
        /// target is replaced.
        /// </summary>
        private int RenameOrMoveFile(IntPtr context, string oldFileSpec, string newFileSpec)
        {
            return Guard("RenameOrMoveFile", () =>
            {
                WDResult result = cacheManager.FileRename(oldFileSpec, newFileSpec, true);
                return result.Success ? WindowsError.ERROR_SUCCESS : Error(result);
            });
        }

        private int IsDirectoryEmpty(IntPtr context, ref WDCB_FILEINFO fileInfo, string fileSpec, ref int isEmpty)
        {
            IntPtr userContext = fileInfo.UserContext;
            bool empty = false;
            int rc = Guard("IsDirectoryEmpty", () =>
            {
                CacheFile f = FileOf(userContext);
                // An open CacheFile is used directly; otherwise the path is opened just for this
                // question and closed again.
                if (f != null)
                {
                    empty = f.IsDirectory && f.IsDirectoryEmpty();
                    return WindowsError.ERROR_SUCCESS;
                }
                WDResult result = cacheManager.FileOpen(fileSpec, out f);
                if (!result.Success)
                    return Error(result);
                empty = f.IsDirectory && f.IsDirectoryEmpty();
                cacheManager.FileClose(f);
                return WindowsError.ERROR_SUCCESS;
            });
            // Reports not empty when the lookup failed.
            isEmpty = empty ? 1 : 0;
            return rc;
        }

        private int LogMessage(IntPtr context, int errorLevel, string message)
        {
            // The driver's level number is cast to LogLevel; any level not listed here is logged
            // as Debug.
            switch ((LogLevel)errorLevel)
            {
                case LogLevel.Errors: Log.Error(message); break;
                case LogLevel.Info: Log.Info(message); break;
                case LogLevel.Verbose: Log.Verbose(message); break;
                default: Log.Debug(message); break;
            }
            return WindowsError.ERROR_SUCCESS;
        }

        private void Unmount(IntPtr context)
        {
            // Only logs the event; the handle and the other state are left untouched.
            Log.Info("Driver reports the volume dismounted");
        }
    }
}
