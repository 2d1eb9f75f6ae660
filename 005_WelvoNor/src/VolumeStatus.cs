/*
 * Records volume mount state and file transfer progress in a SQLite database and declares the
 * native volume library's entry points. Each VolumeStatus opens its own connection and creates
 * three tables. It keeps a VolumeStatus row per site id, a TransferInfo row per site and file
 * path, and a JobStatus row per job id. UpdateStatus, IsMounted and the job and transfer methods
 * lock myLock, which also guards the one FileTransferInfo object reused for every transfer write.
 * Times are stored as 64-bit Windows file times taken from UTC now. WebDriveDll holds the native
 * status codes, file attribute bits, P/Invoke signatures and FILETIME conversions.
 */
using System;
using Newtonsoft.Json;
using ZalneTec;
using static WelvoNor.WebDriveDll;

namespace WelvoNor
{
    using CacheSystem;
    using Connectors;

      // -- object to hold transfer state
    public class FileTransferMetadata
    {
        /// <summary>
        /// Serialized to JSON into the Metadata column of TransferInfo; its values are copied from
        /// TransferEventArgs in FileTransferUpdate.
        /// </summary>
        public int    PercentComplete { get; set; }
        public long   FileLength { get; set; }
        public long   BytesTransferred { get; set; }
        public int    TransferSpeed { get; set; }
        public bool   Uploading { get; set; }
        public bool   TransferSucceeded { get; set; }
        public bool   TransferInProgress { get; set; }
    }


    // -- object to hold transfer state information
    public class FileTransferInfo
    {
        /// <summary>
        /// FileTransferUpdate does not fill these two; it writes the VolumeStatus instance's own
        /// site id and name into those columns.
        /// </summary>
        public string   SiteId { get; set; }
        public string   SiteName { get; set; }
        public string   FileName { get; set; }
        public string   FolderName { get; set; }

        /// <summary>
        /// Initialized so FileTransferUpdate can assign Metadata fields without a null check.
        /// </summary>
        public FileTransferMetadata Metadata { get; set; } = new FileTransferMetadata();

    }

    // -- store and manage volume status
     public class VolumeStatus
     {
        /// <summary>
        /// Stored in MountStatus; the constructor starts at 'mounting', Volume sets 'mounted' after
        /// a good mount, and IsMounted matches only 'mounted'.
        /// </summary>
        public const string MountStatusMounting    = "mounting";
        public const string MountStatusMounted     = "mounted";
        public const string MountStatusDismounting = "dismounting";
        public const string MountStatusDismounted  = "dismounted";

        /// <summary>
        /// Reaches the database only when UpdateStatus runs, not when the property is set.
        /// </summary>
        public string MountStatus { get; set; }

        private string  SiteId;
        private string  SiteName;
        /// <summary>
        /// Fixed at construction, so each UpdateStatus rewrites the same mount time while
        /// LastUpdateTime moves forward.
        /// </summary>
        private long    MountTime;
        /// <summary>
        /// Set by the constructor and overwritten by IsMounted with the path from the row it finds.
        /// </summary>
        public string   MountPath { get; private set; }
        Microsoft.Data.Sqlite.SqliteConnection _connection;

        /// <summary>
        /// Serializes commands on the shared connection and use of _fileTransferInfo, since
        /// transfer events and Volume's delayed removal task call in from different threads.
        /// </summary>
        private object myLock = new object();
        /// <summary>
        /// Reused for every transfer write, so between calls its fields hold the last transfer
        /// written.
        /// </summary>
        private FileTransferInfo _fileTransferInfo = new FileTransferInfo();

        LoggerInstance Log;

        // -- open and initialize status database
        public VolumeStatus(string dbFileSpec,string id,string siteName,string mountPath,Logger logger = null)
        {
            Log = new LoggerInstance(logger, Logger.SubSystem.Volume);

            SiteId      = id;
            SiteName    = siteName;
            MountPath   = mountPath;
            DateTime now = DateTime.UtcNow;
            // ToFileTime gives a Windows file time, a count of 100-nanosecond intervals.
            MountTime   = now.ToFileTime();
            MountStatus = MountStatusMounting;

            // The connection string names only the database file; in the default open mode, SQLite
            // creates the file if it does not exist.
            _connection = new Microsoft.Data.Sqlite.SqliteConnection($"Filename={dbFileSpec}");
            _connection.Open();

            // The tables must exist before UpdateStatus writes the first row, which records status
            // 'mounting'.
            Initialize();
            UpdateStatus();
        }

        // -- create/initialize status database
        public void Initialize()
        {
            // The tables are created only when absent, so repeated calls leave existing rows alone
            // apart from the transfer cleanup at the end.
            string sql;

            // -- initialize volume status table
            sql = "CREATE TABLE IF NOT EXISTS VolumeStatus (Id TEXT, MountStatus TEXT, LastUpdateTime INTEGER, MountTime INTEGER, MountPath TEXT);";
            // The VolumeStatus table has no unique key on Id, which is why UpdateStatus updates
            // first and inserts only when nothing matched.
            using (var cmd = new Microsoft.Data.Sqlite.SqliteCommand(sql, _connection))
            {
                cmd.ExecuteNonQuery();
            }

            // -- initialize transfer info table
            sql = "CREATE TABLE IF NOT EXISTS TransferInfo (SiteId TEXT, SiteName TEXT, FileName TEXT, FolderName TEXT,Metadata TEXT, TimeStamp INTEGER, Key TEXT UNIQUE ON CONFLICT REPLACE);";
            // Key is UNIQUE ON CONFLICT REPLACE, so inserting an existing key replaces the old
            // row; FileTransferUpdate relies on this to keep one row per site and file.
            using (var cmd = new Microsoft.Data.Sqlite.SqliteCommand(sql, _connection))
            {
                cmd.ExecuteNonQuery();
            }

            // -- initialize job status table, one row per job
            sql = "CREATE TABLE IF NOT EXISTS JobStatus (JobId TEXT UNIQUE ON CONFLICT REPLACE, Metadata TEXT, TimeStamp INTEGER);";
            // JobId has the same replace-on-conflict rule, so UpdateJobStatus overwrites a job's
            // earlier row instead of failing.
            using (var cmd = new Microsoft.Data.Sqlite.SqliteCommand(sql, _connection))
            {
                cmd.ExecuteNonQuery();
            }

            // -- clean out any transfer records;
            ClearTransfers();
        }

        /// <summary>
        /// Deletes only this site's transfer rows; a database error is logged and not rethrown.
        /// </summary>
        private void ClearTransfers()
        {
            try
            {
                using (var cmd = new Microsoft.Data.Sqlite.SqliteCommand("DELETE FROM TransferInfo WHERE SiteId=$SiteId;", _connection))
                {
                    cmd.Parameters.AddWithValue("$SiteId", SiteId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error clearing volume file transfers",ex);
            }
        }

        // -- called when volume is dismounted. Removes status information from database
        public void Dismount()
        {
            // Errors are logged and not rethrown; the connection is closed inside the try after
            // the status row is deleted, so an earlier failure leaves it open.
            try
            {
                // -- delete any transfer info 
                ClearTransfers();

                // -- remove volume status info
                 using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = "DELETE FROM VolumeStatus WHERE Id=$Id;";
                    cmd.Parameters.AddWithValue("$Id", SiteId);
                    cmd.ExecuteNonQuery();
                    _connection.Close();
                }
            }
            catch(Exception ex)
            {
                Log.Error("Dismount()",ex);
            }
        }

        // -- update LastMountTime
        public bool UpdateStatus()
        {
            // Returns true only when ExecuteNonQuery reports exactly one affected row; an
            // exception is logged and gives false.
            bool result = false;
            DateTime now = System.DateTime.UtcNow;

            try
            {
                lock(myLock)
                {
                    // changes() in the INSERT's WHERE clause sees the rows changed by the UPDATE
                    // just before it, so the INSERT runs only when no row for this Id existed.
                    using (var cmd = _connection.CreateCommand())
                    {
                        // -- use UPSERT to insert or update the records as appropriate
                        cmd.CommandText = "UPDATE VolumeStatus SET MountStatus=$MountStatus,LastUpdateTime=$LastUpdateTime,MountTime=$MountTime,MountPath=$MountPath WHERE Id=$Id;" +
                                          "INSERT INTO VolumeStatus (Id,MountStatus,LastUpdateTime,MountTime,MountPath) SELECT $Id,$MountStatus,$LastUpdateTime,$MountTime,$MountPath WHERE (Select Changes() = 0);";

                        cmd.Parameters.AddWithValue("$Id", SiteId);
                        cmd.Parameters.AddWithValue("$MountStatus", MountStatus);
                        cmd.Parameters.AddWithValue("$LastUpdateTime", now.ToFileTime());
                        cmd.Parameters.AddWithValue("$MountTime", MountTime);
                        // A null MountPath is passed as DBNull, so the column is stored as SQL
                        // NULL.
                        cmd.Parameters.AddWithValue("$MountPath", (object)MountPath ?? DBNull.Value);
                        result = cmd.ExecuteNonQuery() == 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Failed updating volume status database.",ex);
            }

            return result;
        }

        /// <summary>
        /// True when the site's volume is mounted; MountPath then holds its mount path.
        /// </summary>
        public bool IsMounted(string siteId)
        {
            try
            {
                lock (myLock)
                {
                    using (var cmd = _connection.CreateCommand())
                    {
                        // Only rows marked 'mounted' count, so a site still at 'mounting' gives
                        // false.
                        cmd.CommandText = "SELECT MountPath FROM VolumeStatus WHERE Id=$Id AND MountStatus=$MountStatus;";
                        cmd.Parameters.AddWithValue("$Id", siteId);
                        cmd.Parameters.AddWithValue("$MountStatus", MountStatusMounted);
                        using (var reader = cmd.ExecuteReader())
                        {
                            if (!reader.Read()) return false;
                            // The path found is written to this instance's MountPath even when
                            // siteId belongs to another site.
                            MountPath = reader.IsDBNull(0) ? null : reader.GetString(0);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed reading volume status database.", ex);
                return false;
            }
        }

        /// <summary>
        /// Stores a transfer job's status as JSON, one row per job.
        /// </summary>
        public bool UpdateJobStatus(JobStatus jobStatus)
        {
            // The whole JobStatus object is stored as indented JSON; an exception is logged and
            // returns false.
            try
            {
                lock (myLock)
                {
                    using (var cmd = _connection.CreateCommand())
                    {
                        cmd.CommandText = "INSERT INTO JobStatus(JobId,Metadata,TimeStamp) VALUES($JobId,$Metadata,$TimeStamp);";
                        cmd.Parameters.AddWithValue("$JobId", jobStatus.JobId);
                        cmd.Parameters.AddWithValue("$Metadata", JsonConvert.SerializeObject(jobStatus, Formatting.Indented));
                        cmd.Parameters.AddWithValue("$TimeStamp", DateTime.UtcNow.ToFileTime());
                        return cmd.ExecuteNonQuery() == 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed to update job status database", ex);
                return false;
            }
        }

        public bool FileTransferUpdate(TransferEventArgs transferInfo)
        {
            // Returns true when the insert reports one row; errors are logged and give false.
            bool result = false;
            DateTime now = DateTime.UtcNow;

            try
            {
                // The lock covers both filling the shared _fileTransferInfo and the insert, so two
                // concurrent events cannot mix their fields in one row.
                lock (myLock)
                {
                    _fileTransferInfo.FileName = Utility.GetFileName(transferInfo.FileSpec);
                    _fileTransferInfo.FolderName = Utility.GetParentDirectory(transferInfo.FileSpec);
                    _fileTransferInfo.Metadata.BytesTransferred = transferInfo.BytesTransferred;
                    _fileTransferInfo.Metadata.FileLength = transferInfo.TotalBytes;
                    _fileTransferInfo.Metadata.PercentComplete = transferInfo.PercentDone;
                    _fileTransferInfo.Metadata.Uploading = transferInfo.Uploading;
                    _fileTransferInfo.Metadata.TransferSpeed = transferInfo.TransferSpeed;
                    _fileTransferInfo.Metadata.TransferSucceeded = transferInfo.TransferSucceeded;
                    _fileTransferInfo.Metadata.TransferInProgress = transferInfo.TransferInProgress;

                    using (var cmd = _connection.CreateCommand())
                    {
                        cmd.CommandText = "INSERT INTO TransferInfo(SiteId,SiteName,FileName,FolderName,Metadata,TimeStamp,Key) VALUES($SiteId,$SiteName,$FileName,$FolderName,$Metadata,$TimeStamp,$Key);";
                        cmd.Parameters.AddWithValue("$SiteId", SiteId);
                        cmd.Parameters.AddWithValue("$SiteName", SiteName);
                        cmd.Parameters.AddWithValue("$FileName", _fileTransferInfo.FileName);
                        cmd.Parameters.AddWithValue("$FolderName", _fileTransferInfo.FolderName);
                        string metadataString = JsonConvert.SerializeObject(_fileTransferInfo.Metadata, Formatting.Indented);
                        cmd.Parameters.AddWithValue("$Metadata", metadataString);
                        cmd.Parameters.AddWithValue("$TimeStamp", now.ToFileTime());

                        // Key example: SiteId 'A' and FileSpec '/docs/a.txt' give 'A|/docs/a.txt';
                        // FileTransferRemove builds the same string to find the row.
                        string key = SiteId + "|" + transferInfo.FileSpec;
                        cmd.Parameters.AddWithValue("$Key", key);
                        result = cmd.ExecuteNonQuery() == 1;
                    }
                }
            }

            catch (Exception ex)
            {
                Log.Error("Failed to update file transfer database", ex);
            }

            return result;
        }

        public void FileTransferRemove(TransferEventArgs info)
        {
            // Deletes the row by the same site-and-path key; a missing row deletes nothing, and
            // errors are only logged.
            try
            {
                lock (myLock)
                {
                    using (var cmd = _connection.CreateCommand())
                    {
                        cmd.CommandText = "DELETE FROM TransferInfo WHERE Key=$Key;";
                        string key = SiteId + "|" + info.FileSpec;
                        cmd.Parameters.AddWithValue("$Key", key);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("FileTransferRemove", ex);
            }
        }
    }

    // -- Dll declarations for unmanaged code
    public class WebDriveDll
    {
        public const int WEBDRIVE_SUCCESS = 0;
        public const int WEBDRIVE_NOTIMPLEMENTED = 1;
        public const int WEBDRIVE_DISCONTINUE_DOWNLOAD = 2;
        public const int WEBDRIVE_UNPEXPECTED_ERROR = 3;
        public const int WEBDRIVE_DRIVE_LETTER_CONFLICT = 4;
        public const int WEBDRIVE_FILES_OPEN = 5;
        public const int WEBDRIVE_INVALID_HANDLE = 6;
        public const int WEBDRIVE_OPERATION_FAILED = 7;
        public const int WEBDRIVE_FILE_CHANGED = 8;
        public const int WEBDRIVE_FILE_NOT_FOUND = 9;

        /// <summary>
        /// Library name the runtime loader resolves for every DllImport in this class.
        /// </summary>
        private const string theAPIDll = "WebDriveVolume";

        // FILE_ATTRIBUTE values
        public const int FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        //      The file is a directory.
        public const int FILE_ATTRIBUTE_OFFLINE = 0x00001000;
        //      The data of a file is not immediately available. Indicates that the file data has been physically moved to offline storage. 
        public const int FILE_ATTRIBUTE_READONLY = 0x00000001;
        //      A file that is read-only. Applications can read the file, but cannot write to it or delete it. This attribute is not honored on directories.


        [System.Runtime.InteropServices.DllImport(theAPIDll, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int WDCB_New(ref WDCB_CALLBACKS op,
                        IntPtr user_context, ref WDCB_VOLUMEINFO vi, ref IntPtr handle);

        /// <summary>
        /// CharSet.Unicode marshals the string parameters of these imports as UTF-16.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(theAPIDll, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int WDCB_Destroy(IntPtr handle);

        [System.Runtime.InteropServices.DllImport(theAPIDll, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int WDCB_Mount(IntPtr handle, string DriveLetter,
            string SiteName,
            string ServerName);

        [System.Runtime.InteropServices.DllImport(theAPIDll, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int WDCB_UnMount(IntPtr handle, string DriveLetter);

        [System.Runtime.InteropServices.DllImport(theAPIDll, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int WDCB_NotifyDirectoryChange(IntPtr handle, string FileSpec, string FilesSpecWithMount);

        /// <summary>
        /// Splits the 64-bit file time into two 32-bit halves, e.g. 0x0000000100000002 gives high 1
        /// and low 2; ToFileTime first converts a local or unspecified DateTime to UTC.
        /// </summary>
        static public System.Runtime.InteropServices.ComTypes.FILETIME FileTimeFromDateTime(System.DateTime date)
        {
            var timestamp = date.ToFileTime();
            return new System.Runtime.InteropServices.ComTypes.FILETIME()
            {
                dwHighDateTime = (Int32)(timestamp >> 32),
                dwLowDateTime = (Int32)timestamp
            };
        }

        /// <summary>
        /// Same split for a value already in file-time form; the low half is cast to Int32, so
        /// 0xFFFFFFFF is stored as -1 with the same bits.
        /// </summary>
        static public System.Runtime.InteropServices.ComTypes.FILETIME FileTimeFromLong(long ftime)
        {
            return new System.Runtime.InteropServices.ComTypes.FILETIME()
            {
                dwHighDateTime = (Int32)(ftime >> 32),
                dwLowDateTime = (Int32)ftime
            };
        }

        static public System.DateTime DateTimeFromFileTime(System.Runtime.InteropServices.ComTypes.FILETIME ft)
        {
            // The low half is widened through uint so that a negative Int32 such as -1 adds
            // 0xFFFFFFFF instead of sign-extending over the high half; FromFileTime returns local
            // time.
            return DateTime.FromFileTime(((long)ft.dwHighDateTime) << 32 | (uint)ft.dwLowDateTime);
        }
    }
}
