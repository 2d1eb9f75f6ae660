/*
 * Keeps a local SQLite catalogue of cached files and folders, along with key/value settings,
 * checked-out files and files marked for offline use. Initialize must run first. It builds the
 * connection pool that GetDatabaseContext hands to every other method, creates any missing tables,
 * and rebuilds the Files table when the stored schema version is older. Most public methods open a
 * short-lived context, run a command, and map the rows back to CacheInfo, CheckInEventArgs or
 * OfflineFileInfo by column position, so those mappers depend on the column order in the CREATE
 * TABLE statements. The overloads that take a context let a caller run several steps on one
 * connection, and OnListCacheItems pages through Files for CacheDatabaseEnumeration.
 */
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using BRADETO.Shared;
using WelvoNor.Connectors;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using static WelvoNor.CacheSystem.CacheDatabase;

namespace WelvoNor.CacheSystem
{
    /// <summary>
    /// Owns the database connection string and connection pool. Its public methods are the cache
    /// layer's only route to the Files, SettingsTable, OfflineFiles and CheckedOutFiles tables.
    /// </summary>
    public class CacheDatabase
    {
        /// <summary>
        /// Stays null until Initialize assigns it. GetDatabaseContext passes whatever this field
        /// holds at the time of the call, so any database call must come after Initialize.
        /// </summary>
        private ObjectPool<SqliteConnection> pool;

        private LoggerInstance Log;

        private CancellationToken CancelToken;

        /// <summary>
        /// Holds the full connection string in the form "Filename=&lt;path&gt;", not the bare path
        /// that was passed to the constructor.
        /// </summary>
        private string _dbFileSpec
        {
            get;
            set;
        }

        /// <summary>
        /// Only stores state here and does not touch the database. The path is wrapped into a
        /// connection string, and logging is tagged with the Database subsystem.
        /// </summary>
        public CacheDatabase(string dbFileSpec,Logger logger,CancellationToken theCancelToken)
        {
            CancelToken = theCancelToken;
            Log = new LoggerInstance(logger, Logger.SubSystem.Database);
            _dbFileSpec = string.Format("Filename={0}", dbFileSpec);
        }


        /// <summary>
        /// Builds a connection from the stored connection string. Initialize hands this method to
        /// the pool as the factory it calls whenever it needs another connection.
        /// </summary>
        public SqliteConnection ConnectionFactory()
        {
            var result = new SqliteConnection(_dbFileSpec);

            return result;
        }

        /// <summary>
        /// Each call wraps the shared pool in a new context. Disposing the context, which every
        /// method here does through using, ends that unit of work.
        /// </summary>
        public CacheDatabaseContext GetDatabaseContext()
        {
            return new CacheDatabaseContext(pool);
        }

        /// <summary>
        /// Creates every table and index with IF NOT EXISTS, so running this against an existing
        /// file is harmless. Versions 1 and 2 are the only versions that trigger a rebuild.
        /// databaseUpgraded tells the caller that all Files rows were discarded. The method always
        /// returns true, and failures surface as exceptions.
        /// </summary>
        public bool Initialize(out bool databaseUpgraded)
        {
            // The pool has to exist before the first GetDatabaseContext call just below.
            pool = new ObjectPool<SqliteConnection>(() => ConnectionFactory());

            databaseUpgraded = false;

            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                // This statement is only prepared here. It runs further down, after the version
                // check, so that a Files table dropped during an upgrade is recreated with this
                // column list. ReaderToCacheInfo reads these columns by position (0 = Id through
                // 20 = FileNameUpperCase), so a new column belongs at the end.
                string cmdString = "CREATE TABLE IF NOT EXISTS Files (" +
                " Id INTEGER PRIMARY KEY," +
                " ParentId INTEGER," +
                " FileName TEXT," +
                " FileAttributes INTEGER," +
                " FileLength INTEGER," +
                " State INTEGER," +
                " Flags INTEGER," +
                " CreationDate INTEGER," +
                " ModifiedDate INTEGER," +
                " LastAccessDate INTEGER," +
                " ServerModTime INTEGER," +
                " LastValidateTime INTEGER," +
                " ServerFileId TEXT," +
                " ServerParentId TEXT," +
                " SynchNeeded INTEGER," +
                " SynchTime INTEGER," +
                " Metadata TEXT," +
                " DownloadedTime INTEGER," +
                " LastUsedTime INTEGER," +
                " ETag TEXT," +
                " FileNameUpperCase TEXT );";

                SqliteCommand command = new SqliteCommand("CREATE TABLE IF NOT EXISTS SettingsTable (" +
                    " Setting TEXT UNIQUE," +
                    " Value TEXT);", context.Connection);
                command.ExecuteNonQuery();

                context.Connection.ExecuteNonQuery("CREATE INDEX IF NOT EXISTS IdxSettings ON SettingsTable (Setting);");
                // INSERT OR IGNORE seeds the version only in a new database. An older file keeps
                // its stored '1' or '2', which is what the check below relies on. For a new file
                // the value reads back as '3' and no upgrade happens.
                context.Connection.ExecuteNonQuery("INSERT OR IGNORE INTO SettingsTable (Setting, Value) VALUES('Version', '3');");
                // Seeds an empty FileChangeInfo value so that GetSetting finds a row.
                // LoadFileChangeInfo turns this empty value into a default object.
                context.Connection.ExecuteNonQuery("INSERT OR IGNORE INTO SettingsTable (Setting, Value) VALUES('FileChangeInfo', '');");
                context.Connection.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS OfflineFiles(FileSpec TEXT UNIQUE, IsDir INTEGER, IncludeSubdir INTEGER, Flags INTEGER, Metadata TEXT)");
                context.Connection.ExecuteNonQuery("CREATE INDEX IF NOT EXISTS IdxOfflineFiles ON OfflineFiles(FileSpec);");
                context.Connection.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS CheckedOutFiles(FileSpec TEXT UNIQUE, ServerFileId TEXT, LockToken TEXT, CheckInAttempts INTEGER)");


                // GetSetting and SetSetting each take their own context from the pool while this
                // outer context is still open.
                var dbVersion = GetSetting("Version");

                Log.Debug($"Existing DB Version='{dbVersion}'");

                // See if database is version 1 or 2
                if (dbVersion == "1" || dbVersion == "2")
                {
                    // delete files and start over.
                    Log.Info("Upgrading cache database to V3");
                    // Upgrading discards the cached file catalogue instead of migrating it. The
                    // parent index goes too, and both are rebuilt just below.
                    context.Connection.ExecuteNonQuery("DROP TABLE IF EXISTS Files;DROP INDEX IF EXISTS IdxParentId;");
                    databaseUpgraded = true;

                }
                // Always written, so a database that was upgraded here is not upgraded again on
                // the next start.
                SetSetting("Version", "3");

                // Create the Files table if it does not exist.
                SqliteCommand commandFiles = new SqliteCommand(cmdString, context.Connection);
                commandFiles.ExecuteNonQuery();

                // The composite index covers the parent-plus-uppercase-name lookups in
                // FileFindByName and FileFindByPath.
                context.Connection.ExecuteNonQuery("CREATE INDEX IF NOT EXISTS IdxParentId ON Files(ParentId,FileNameUpperCase);");
                // Supports the LastUsedTime ordering of the LRU listing in OnListCacheItems.
                context.Connection.ExecuteNonQuery("CREATE INDEX IF NOT EXISTS IdxLastUsedTime ON Files (LastUsedTime);");
                context.Connection.ExecuteNonQuery("CREATE INDEX IF NOT EXISTS IdxServerFileId ON Files (ServerFileId);");
            }

            bool didInit = true;

            return didInit;
        }

        /// <summary>
        /// Upserts one key. SQLite reports one changed row for both the insert path and the update
        /// path, so success is true whenever the statement affects the row.
        /// </summary>
        public bool SetSetting(string setting,string value)
        {
            bool success = false;
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                using (SqliteCommand command = context.Connection.CreateCommand())
                {
                    command.CommandText = "INSERT INTO SettingsTable(Setting,Value) VALUES ($Setting,$Value) ON CONFLICT(Setting) DO UPDATE SET Value=$Value;";
                    // Parameter order does not matter, because both parameters are bound by name.
                    CommandAddParameter(command,"$Value", value);
                    CommandAddParameter(command, "$Setting", setting);

                    var rowsAffected = command.ExecuteNonQuery();
                    success = rowsAffected == 1;
                }
            }

            return success;
        }

        /// <summary>
        /// Returns an empty string when the key has no row, so callers cannot distinguish a missing
        /// key from a stored empty value.
        /// </summary>
        public string GetSetting(string setting)
        {
            string value = string.Empty;
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                string cmdString = "SELECT Value FROM SettingsTable WHERE Setting=$Setting;";

                using (SqliteCommand command = context.Connection.CreateCommand())
                {
                    command.CommandText = cmdString;
                    CommandAddParameter(command, "$Setting", setting);

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader == null)
                            return value;

                        if (!reader.Read())
                            return value;

                        value = reader.GetString(0);
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Stores the object as JSON under the FileChangeInfo key. The result of SetSetting is not
        /// passed back to the caller.
        /// </summary>
        public void SaveFileChangeInfo(FileChangeInfo info)
        {
            var fileChangeInfoJson = JsonConvert.SerializeObject(info);
            this.SetSetting("FileChangeInfo", fileChangeInfoJson);
        }

        /// <summary>
        /// Never returns null. Any exception while reading or parsing is swallowed, and a null
        /// result (for example from the seeded empty value) is also replaced with a new default
        /// FileChangeInfo.
        /// </summary>
        public FileChangeInfo LoadFileChangeInfo()
        {
            FileChangeInfo info = null;
            try
            {
                var fileChangeInfoJson = this.GetSetting("FileChangeInfo");
                info = JsonConvert.DeserializeObject<FileChangeInfo>(fileChangeInfoJson);
            }
            catch (Exception)
            {
            }

            if (info == null)
                info = new FileChangeInfo();

            return info;
        }

        /// <summary>
        /// Runs the insert on a fresh context and always returns true. A failed insert throws
        /// instead of returning false.
        /// </summary>
        public bool FileCreate(CacheInfo info)
        {
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                FileCreate(info,context);
            }
                return true;
        }

        /// <summary>
        /// Converts a C# null into DBNull.Value so that the column receives SQL NULL. Other values
        /// are bound as they are.
        /// </summary>
        private void CommandAddParameter(SqliteCommand command,string paramName,object value)
        {
            if (value != null)
                command.Parameters.AddWithValue(paramName, value);
            else
                command.Parameters.AddWithValue(paramName, DBNull.Value);
        }

        /// <summary>
        /// Inserts a new Files row and then writes the generated Id back into info.FileId, marking
        /// info as loaded from the database. info.ParentFileId must already hold the parent's Id.
        /// </summary>
        public bool FileCreate(CacheInfo info, CacheDatabaseContext context)
        {
            using (SqliteCommand command = context.Connection.CreateCommand())
            {

                // Serializes the entire CacheInfo as indented JSON on every insert just for this
                // debug line.
                Log.Debug($"Creating DB file '{info.FileInfo.FileName}' data {JsonConvert.SerializeObject(info, Formatting.Indented)}");
#pragma warning disable CA2100 // Fix warning SQL Expression passed to db command could be using tainted input.
                command.CommandText = "INSERT INTO Files " +
                "(ParentId,FileName,FileNameUpperCase,FileAttributes,FileLength,State,Flags,CreationDate,ModifiedDate,LastAccessDate,ServerModTime,LastValidateTime,ServerFileId,ServerParentId,SynchNeeded,SynchTime,Metadata,DownloadedTime,LastUsedTime,ETag) " +
                "VALUES($ParentId,$FileName,$FileNameUpperCase,$FileAttributes,$FileLength,$State,$Flags,$CreationDate,$ModifiedDate,$LastAccessDate,$ServerModTime,$LastValidateTime,$ServerFileId,$ServerParentId,$SynchNeeded,$SynchTime,$Metadata,$DownloadedTime,$LastUsedTime,$ETag);";
#pragma warning restore CA2100 // Fix warning SQL Expression passed to db command could be using tainted input.

                CommandAddParameter(command, "$ParentId", info.ParentFileId);
                CommandAddParameter(command, "$FileName", info.FileInfo.FileName);
                // The uppercase copy of the name is what lookups compare against, so it must be
                // produced by the same Utility.UpperCaseFileSpec that the find methods use.
                CommandAddParameter(command, "$FileNameUpperCase", Utility.UpperCaseFileSpec(info.FileInfo.FileName));
                CommandAddParameter(command, "$FileAttributes", info.FileInfo.FileAttributes);
                CommandAddParameter(command, "$FileLength", info.FileInfo.FileLength);
                CommandAddParameter(command, "$State", info.State);
                CommandAddParameter(command, "$Flags", info.FileInfo.Flags);
                // Dates are stored as DateTime.ToBinary longs, which also keep the DateTimeKind.
                // ReaderToCacheInfo restores them with DateTime.FromBinary.
                CommandAddParameter(command, "$CreationDate", info.FileInfo.CreationTime.ToBinary());
                CommandAddParameter(command, "$ModifiedDate", info.FileInfo.LastModifiedTime.ToBinary());
                CommandAddParameter(command, "$LastAccessDate", info.FileInfo.LastAccessTime.ToBinary());
                CommandAddParameter(command, "$ServerModTime", info.ServerModTimeWhenCached.ToBinary());
                CommandAddParameter(command, "$LastValidateTime", info.LastValidateTime.ToBinary());
                CommandAddParameter(command, "$ServerFileId", info.FileInfo.ServerFileId);
                CommandAddParameter(command, "$ServerParentId", info.FileInfo.ServerParentFileId);
                CommandAddParameter(command, "$SynchNeeded", info.SyncNeeded ? 1 : 0);
                // SynchTime is always written as NULL, and ReaderToCacheInfo does not read that
                // column back.
                CommandAddParameter(command, "$SynchTime", null);

                string metaString = null;
                // Metadata is stored as JSON text, or as NULL when absent. It reads back as an
                // empty FileMetadata, never null.
                if (info.FileInfo.Metadata != null)
                    metaString = JsonConvert.SerializeObject(info.FileInfo.Metadata);
                CommandAddParameter(command, "$Metadata", metaString);
                CommandAddParameter(command, "$DownloadedTime", info.DownloadedTime.ToBinary());
                CommandAddParameter(command, "$LastUsedTime", info.LastUsedTime.ToBinary());
                CommandAddParameter(command, "$ETag", info.FileInfo.ETag);

                command.ExecuteNonQuery();

                // get the new rowid of file
                command.CommandText = "select last_insert_rowid()";
                // SQLite returns integers as Int64, so the unboxing cast to long matches. Id is
                // the INTEGER PRIMARY KEY, so the rowid is the file's Id.
                long newInsertId = (long)command.ExecuteScalar();

                info.FileId = newInsertId;
                info.LoadedFromDatabase = true;

                return true;
            }
        }

        /// <summary>
        /// Convenience wrapper that runs the update on its own pooled context.
        /// </summary>
        public bool FileUpdate(CacheInfo info)
        {
            bool success = false;

            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                success = FileUpdate(info,context);
            }

            return success;
        }

        /// <summary>
        /// Overwrites every column of the row whose Id equals info.FileId with the values in info.
        /// It returns false when no row has that Id, for example when the entry was never created
        /// or was already deleted.
        /// </summary>
        public bool FileUpdate(CacheInfo info,CacheDatabaseContext context)
        {
            bool success = false;

            Log.Debug("Updating DB for file " + info.FileInfo.FileName);

            using (SqliteCommand command = context.Connection.CreateCommand())
            {

                command.CommandText = "UPDATE Files SET ParentId=$ParentId,FileName=$FileName,FileNameUpperCase=$FileNameUpperCase,FileAttributes=$FileAttributes,FileLength=$FileLength,State=$State,Flags=$Flags," +
                "CreationDate=$CreationDate,ModifiedDate=$ModifiedDate,LastAccessDate=$LastAccessDate,ServerModTime=$ServerModTime,LastValidateTime=$LastValidateTime,ServerFileId=$ServerFileId,ServerParentId=$ServerParentId,SynchNeeded=$SynchNeeded,SynchTime=$SynchTime,Metadata=$Metadata,DownloadedTime=$DownloadedTime,LastUsedTime=$LastUsedTime,ETag=$ETag" +
                " WHERE Id=$Id;";

                // Only $Id selects the row. The remaining parameters mirror FileCreate so that a
                // round trip through ReaderToCacheInfo stays consistent.
                CommandAddParameter(command, "$Id", info.FileId);
                CommandAddParameter(command, "$ParentId", info.ParentFileId);
                CommandAddParameter(command, "$FileName", info.FileInfo.FileName);
                CommandAddParameter(command, "$FileNameUpperCase", Utility.UpperCaseFileSpec(info.FileInfo.FileName));
                CommandAddParameter(command, "$FileAttributes", info.FileInfo.FileAttributes);
                CommandAddParameter(command, "$FileLength", info.FileInfo.FileLength);
                CommandAddParameter(command, "$State", info.State);
                CommandAddParameter(command, "$Flags", info.FileInfo.Flags);
                CommandAddParameter(command, "$CreationDate", info.FileInfo.CreationTime.ToBinary());
                CommandAddParameter(command, "$ModifiedDate", info.FileInfo.LastModifiedTime.ToBinary());
                CommandAddParameter(command, "$LastAccessDate", info.FileInfo.LastAccessTime.ToBinary());
                CommandAddParameter(command, "$ServerModTime", info.ServerModTimeWhenCached.ToBinary());
                CommandAddParameter(command, "$LastValidateTime", info.LastValidateTime.ToBinary());
                CommandAddParameter(command, "$ServerFileId", info.FileInfo.ServerFileId);
                CommandAddParameter(command, "$ServerParentId", info.FileInfo.ServerParentFileId);
                CommandAddParameter(command, "$SynchNeeded", info.SyncNeeded ? 1 : 0);
                CommandAddParameter(command, "$SynchTime", null);

                string metaString = null;
                if (info.FileInfo.Metadata != null)
                    metaString = JsonConvert.SerializeObject(info.FileInfo.Metadata);
                CommandAddParameter(command, "$Metadata", metaString);
                CommandAddParameter(command, "$DownloadedTime", info.DownloadedTime.ToBinary());
                CommandAddParameter(command, "$LastUsedTime", info.LastUsedTime.ToBinary());
                CommandAddParameter(command, "$ETag", info.FileInfo.ETag);

                var rowsAffected = command.ExecuteNonQuery();
                success = rowsAffected == 1;


                return success;
            }
        }

        /// <summary>
        /// Looks up by name inside the folder given by info.ParentFileId, so the caller must set
        /// that field before calling.
        /// </summary>
        public bool FileFind(string fileName,ref CacheInfo info)
        {
            bool success = false;
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                success = FileFindByName(fileName,ref info,context);
            }
            return success;
        }

        public bool FileFindByServerId(string serverFileId,ref CacheInfo info)
        {
            bool success = false;
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                success = FileFindByServerId(serverFileId, ref info, context);
            }
            return success;
        }

        public bool FileFindById(long cacheFileId,ref CacheInfo info)
        {
            bool success = false;
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                success = FileFindById(cacheFileId, ref info, context);
            }
            return success;
        }

        /// <summary>
        /// Opens a context and delegates to FileDeleteById. The outcome depends on
        /// cacheInfo.IsDirectory, as described there.
        /// </summary>
        public bool FileDelete(CacheInfo cacheInfo)
        {
            bool success = false;

            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                success = FileDeleteById(cacheInfo,context);
            }

            return success;
        }

        /// <summary>
        /// Deletes by cacheInfo.FileId. For a directory the delete is skipped while any row still
        /// names it as ParentId, so removing a non-empty folder returns false and leaves the rows
        /// in place.
        /// </summary>
        public bool FileDeleteById(CacheInfo cacheInfo,CacheDatabaseContext context)
        {
            bool success = false;

            using (SqliteCommand command = context.Connection.CreateCommand())
            {
                if (cacheInfo.IsDirectory)
                {
                    // The NOT EXISTS guard makes the child check and the delete a single
                    // statement. Children must be removed before their folder.
                    command.CommandText = "DELETE FROM Files WHERE Id=$Id AND NOT EXISTS (SELECT DISTINCT Id FROM Files WHERE ParentId = $Id);";
                    CommandAddParameter(command, "$Id", cacheInfo.FileId);
                }
                else
                {
                    command.CommandText = "DELETE FROM Files WHERE Id=$Id;";
                    CommandAddParameter(command, "$Id", cacheInfo.FileId);
                }

                var rowsAffected = command.ExecuteNonQuery();
                // A directory that still has children and an unknown Id both give 0 rows and
                // therefore false.
                success = rowsAffected == 1;

                Log.Info($"Delete: {command.CommandText} Returned: {rowsAffected}");


                return success;
            }
        }

        /// <summary>
        /// Searches for the name under info.ParentFileId and inserts info if no match exists. When
        /// a row is found, created is left as the caller passed it, so callers should initialise it
        /// to false. The inserted row is built from info, so info.FileInfo.FileName is what gets
        /// stored, not fileName.
        /// </summary>
        public bool FileFindOrCreate(string fileName,ref CacheInfo info,ref bool created)
        {
            bool foundOrCreated = false;

            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                foundOrCreated = FileFindByName(fileName,ref info,context);

                if (!foundOrCreated)
                {
                    // FileCreate opens a second pooled context while the outer one is still open.
                    // On success it fills in info.FileId.
                    foundOrCreated =  FileCreate(info);
                    created = foundOrCreated;
                }
            }
            return foundOrCreated;
        }

        /// <summary>
        /// Maps the current row of a SELECT * on Files onto info by ordinal: 0 Id, 1 ParentId, 2
        /// FileName and so on up to 19 ETag. Ordinals 15 (SynchTime) and 20 (FileNameUpperCase) are
        /// skipped. Any change to the Files column order must be mirrored here.
        /// </summary>
        public void ReaderToCacheInfo(DbDataReader reader,ref CacheInfo info)
        {
            info.LoadedFromDatabase = true;
            info.FileId = reader.GetInt64(0);
            info.ParentFileId = reader.GetInt64(1);
            info.FileInfo.FileName = reader.GetString(2);
            info.FileInfo.FileAttributes = (System.IO.FileAttributes)reader.GetInt32(3);
            info.FileInfo.FileLength = reader.GetInt64(4);
            info.SetState(reader.GetInt32(5));
            info.FileInfo.Flags = (ConnectorFileFlags)reader.GetInt32(6);
            info.FileInfo.CreationTime = DateTime.FromBinary(reader.GetInt64(7));
            info.FileInfo.LastModifiedTime = DateTime.FromBinary(reader.GetInt64(8));
            info.FileInfo.LastAccessTime = DateTime.FromBinary(reader.GetInt64(9));
            info.ServerModTimeWhenCached = DateTime.FromBinary(reader.GetInt64(10));
            info.LastValidateTime = DateTime.FromBinary(reader.GetInt64(11));

            // NULL server ids and ETags become empty strings, so callers see "" rather than null
            // after a load.
            if (!reader.IsDBNull(12))
                info.FileInfo.ServerFileId = reader.GetString(12);
            else
                info.FileInfo.ServerFileId = string.Empty;

            if (!reader.IsDBNull(13))
                info.FileInfo.ServerParentFileId = reader.GetString(13);
            else
                info.FileInfo.ServerParentFileId = string.Empty;

            // Any non-zero stored value counts as true. FileCreate and FileUpdate only ever write
            // 0 or 1.
            info.SyncNeeded = reader.GetInt64(14) == 0 ? false : true;

            if (!reader.IsDBNull(16))
            {
                string metaString = reader.GetString(16);
                info.FileInfo.Metadata = JsonConvert.DeserializeObject<FileMetadata>(metaString);
            }
            else
                info.FileInfo.Metadata = new FileMetadata();

            info.DownloadedTime = DateTime.FromBinary(reader.GetInt64(17));
            info.LastUsedTime = DateTime.FromBinary(reader.GetInt64(18));

            if (!reader.IsDBNull(19))
                info.FileInfo.ETag = reader.GetString(19);
            else
                info.FileInfo.ETag = string.Empty;
        }

        /// <summary>
        /// Case-insensitive lookup of one entry in one folder, done by matching the stored
        /// uppercase name together with info.ParentFileId. If more than one row matched, only the
        /// first row the reader returns would be used.
        /// </summary>
        public bool FileFindByName(string fileName, ref CacheInfo info,CacheDatabaseContext context)
        {
            using (SqliteCommand command = context.Connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Files WHERE FileNameUpperCase=$FileNameUpperCase AND ParentId=$ParentId;";
                CommandAddParameter(command, "$FileNameUpperCase", Utility.UpperCaseFileSpec(fileName));
                CommandAddParameter(command, "$ParentId", info.ParentFileId);

                // Cleared before the query, so on a miss info reports that it was not loaded. Its
                // other fields keep whatever they held before.
                info.LoadedFromDatabase = false;
                using (var reader = command.ExecuteReader())
                {
                    if (reader == null)
                        return false;

                    if (!reader.Read())
                        return false;

                    ReaderToCacheInfo(reader, ref info);
                }

                return true;
            }
        }

        /// <summary>
        /// Primary-key lookup. Used both by the standalone overload and for each parent step in
        /// FileGetPathByFileId.
        /// </summary>
        public bool FileFindById(long fileId, ref CacheInfo info, CacheDatabaseContext context)
        {
            using (SqliteCommand command = context.Connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Files WHERE Id=$Id;";
                CommandAddParameter(command, "$Id", fileId);

                info.LoadedFromDatabase = false;

                using (var reader = command.ExecuteReader())
                {
                    if (reader == null)
                        return false;

                    if (!reader.Read())
                        return false;

                    ReaderToCacheInfo(reader, ref info);
                }

                return true;
            }
        }

        /// <summary>
        /// Matches the server id exactly, with the IdxServerFileId index behind it. When several
        /// rows share a server id, the first row returned wins.
        /// </summary>
        public bool FileFindByServerId(string serverFileId, ref CacheInfo info, CacheDatabaseContext context)
        {
            using (SqliteCommand command = context.Connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Files WHERE ServerFileId=$ServerFileId;";
                CommandAddParameter(command, "$ServerFileId", serverFileId);

                info.LoadedFromDatabase = false;

                using (var reader = command.ExecuteReader())
                {
                    if (reader == null)
                        return false;

                    if (!reader.Read())
                        return false;

                    ReaderToCacheInfo(reader, ref info);
                }

                return true;
            }
        }

        /// <summary>
        /// Two-step lookup: find the cache row for the server id, then rebuild its path from the
        /// Files hierarchy. fileSpec stays empty when either step fails.
        /// </summary>
        public bool FileGetPathByServerId(string serverFileId,out string fileSpec)
        {
            CacheInfo info = new CacheInfo();
            fileSpec = string.Empty;
            if (!FileFindByServerId(serverFileId, ref info))
                return false;
            return FileGetPathByFileId(info.FileId, out fileSpec);
        }

        /// <summary>
        /// Rebuilds a path by walking ParentFileId links upward until a parent of 0 is reached,
        /// prepending each folder name. Example: row 7 "a.txt" with parent 3, and row 3 "docs" with
        /// parent 0, gives Combine("docs", "a.txt"). It returns false as soon as a link points to a
        /// missing row.
        /// </summary>
        public bool FileGetPathByFileId(long fileId,out string fileSpec)
        {
            CacheInfo info = new CacheInfo();
            fileSpec = string.Empty;

            if (!FileFindById(fileId, ref info))
                return false;

            fileSpec = info.FileInfo.FileName;

            // Every parent step runs on this one context, while the first FileFindById above used
            // its own.
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                var lookupFileId = info.ParentFileId;

                while (lookupFileId != 0)
                {
                    // info is overwritten on each step, so after the loop it holds the topmost
                    // ancestor, not the file itself.
                    if (!FileFindById(lookupFileId, ref info, context))
                    {
                        Log.Info($"Unable to build entire file path for file '{fileSpec}' lookupFileId='{lookupFileId}'");
                        return false;
                    }

                    fileSpec = Utility.Combine(info.FileInfo.FileName, fileSpec, false);
                    lookupFileId = info.ParentFileId;
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves a path one segment at a time, starting from CacheManager.RootFolderFileId. Each
        /// segment is matched case-insensitively among the children of the previous match. On
        /// success info describes the last segment. A path with no segments returns true with only
        /// info.FileId set to the root.
        /// </summary>
        public bool FileFindByPath(string fileSpec, ref CacheInfo info,CacheDatabaseContext context)
        {
            char[] charFileSeperators = { '\\', '/' };

            // Both slash styles are accepted, and empty entries are dropped. So "\\docs\\a.txt",
            // "docs/a.txt" and "docs//a.txt" all become ["docs", "a.txt"].
            var tokens = fileSpec.Split(charFileSeperators, StringSplitOptions.RemoveEmptyEntries);

            info.FileId = CacheManager.RootFolderFileId;
            foreach(var fileName in tokens)
            {
                using (SqliteCommand command = context.Connection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM Files WHERE FileNameUpperCase=$FileNameUpperCase AND ParentId=$ParentId;";
                    CommandAddParameter(command, "$FileNameUpperCase", Utility.UpperCaseFileSpec(fileName));
                    // ReaderToCacheInfo replaces info.FileId with the matched row's Id, and that
                    // is how the next iteration descends one level.
                    CommandAddParameter(command, "$ParentId", info.FileId);

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader == null)
                            return false;

                        // The first segment that has no match ends the walk with false, leaving
                        // info holding the deepest folder that was found.
                        if (!reader.Read())
                            return false;

                        ReaderToCacheInfo(reader, ref info);
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Creates an enumeration that calls back into OnListCacheItems for each page. Passing null
        /// options lists every row in rowid order.
        /// </summary>
        public CacheDatabaseEnumeration OpenEnumeration(DatabaseEnumerationOptions enumOptions = null)
        {
            return new CacheDatabaseEnumeration(this, Log,enumOptions);
        }

        /// <summary>
        /// Fetches one page of at most maxItemsToCache rows after the position held in lastRowId
        /// and lastUsedTime, then advances both to the last row returned. The caller starts with
        /// its own initial values and stops when items comes back empty. The method returns true
        /// even for an empty page.
        /// </summary>
        public bool OnListCacheItems(List<CacheInfo> items,ref long lastRowId,ref long lastUsedTime,int maxItemsToCache,DatabaseEnumerationOptions enumOptions)
        {
            // The list is reused between pages, so the previous page's items are discarded here.
            items.Clear();
            Log.Info($"Listing cache items lastRowId={lastRowId} lastUsedTime={lastUsedTime}");

            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                string cmdString;


                // Keyset paging over (LastUsedTime, ROWID). Example: if the last page ended at
                // time 500, rowid 12, the next page takes rows with time 500 and rowid greater
                // than 12, then any row with a later time. This way rows sharing a timestamp are
                // neither repeated nor skipped.
                if (enumOptions != null && enumOptions.EnumerationType == EnumerationType.ListByLRU)
                    cmdString = $"SELECT * FROM Files WHERE (LastUsedTime = {lastUsedTime} AND ROWID > {lastRowId} OR LastUsedTime > {lastUsedTime}) ORDER BY LastUsedTime ASC,ROWID ASC LIMIT {maxItemsToCache};";
                else if (enumOptions != null && enumOptions.EnumerationType == EnumerationType.ListFilesInFolder)
                {
                    // Lists only the direct children of enumOptions.ParentId, paging by rowid.
                    cmdString = $"SELECT * FROM Files WHERE ParentId={enumOptions.ParentId} AND ROWID > {lastRowId} ORDER BY ROWID LIMIT {maxItemsToCache};";
                }
                else
                    cmdString = $"SELECT * FROM Files WHERE ROWID > {lastRowId} ORDER BY ROWID LIMIT {maxItemsToCache};";

                // The three queries are built by string interpolation from the numeric paging
                // values and the ParentId. Nothing is bound as a parameter.
                using (var reader = context.Connection.ExecuteReader(cmdString))
                {
                    if (reader == null)
                        return false;

                    while (reader.Read())
                    {
                        CacheInfo info = new CacheInfo();
                        ReaderToCacheInfo(reader, ref info);

                        items.Add(info);
                        // Id is the INTEGER PRIMARY KEY and so the same value as ROWID. Column 18
                        // is LastUsedTime. Both must be taken from the final row so the next page
                        // resumes after it.
                        lastRowId = reader.GetInt64(0);
                        lastUsedTime = reader.GetInt64(18);
                    }
                    reader.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Upserts a checked-out entry keyed by checkOutInfo.FileSpec. The fileSpec argument only
        /// appears in the error log. Any exception is logged and reported as false instead of being
        /// thrown.
        /// </summary>
        public bool CheckedOutAdd(string fileSpec,ref CheckInEventArgs checkOutInfo)
        {
            bool success = false;
            try
            {

                using (CacheDatabaseContext context = GetDatabaseContext())
                {
                    using (var command = context.Connection.CreateCommand())
                    {
#pragma warning disable CA2100 // Fix warning SQL Expression passed to db command could be using tainted input.
                        // On a FileSpec conflict the existing row's server id, lock token and
                        // attempt count are replaced with the new values.
                        command.CommandText = "INSERT INTO CheckedOutFiles (FileSpec,ServerFileId,LockToken,CheckInAttempts) VALUES($FileSpec,$ServerFileId,$LockToken,$CheckInAttempts) ON CONFLICT(FileSpec) DO UPDATE SET FileSpec=$FileSpec,ServerFileId=$ServerFileId,LockToken=$LockToken,CheckInAttempts=$CheckInAttempts";
#pragma warning restore CA2100 // Fix warning SQL Expression passed to db command could be using tainted input.
                        CommandAddParameter(command, "$FileSpec", checkOutInfo.FileSpec);
                        CommandAddParameter(command, "$ServerFileId", checkOutInfo.ServerFileId);
                        CommandAddParameter(command, "$LockToken", checkOutInfo.LockToken);
                        CommandAddParameter(command, "$CheckInAttempts", checkOutInfo.CheckInAttempts);

                        command.ExecuteNonQuery();
                        success = true;
                    }

                }
            }
            catch(Exception ex)
            {
                Log.Error("Exception adding checked out file '" + fileSpec + "' to db", ex);
            }

            return success;
        }

        /// <summary>
        /// Removes the entry keyed by checkOutInfo.FileSpec. It returns true only when exactly one
        /// row was deleted, and false when nothing matched or an exception was logged.
        /// </summary>
        public bool CheckedOutRemove(string fileSpec,ref CheckInEventArgs checkOutInfo)
        {
            bool success = false;
            try
            {

                using (CacheDatabaseContext context = GetDatabaseContext())
                {
                    using (var command = context.Connection.CreateCommand())
                    {
#pragma warning disable CA2100 // Fix warning SQL Expression passed to db command could be using tainted input.
                        command.CommandText = $"DELETE FROM CheckedOutFiles WHERE FileSpec=$FileSpec;";
#pragma warning restore CA2100 // Fix warning SQL Expression passed to db command could be using tainted input.
                        command.Parameters.AddWithValue("$FileSpec", checkOutInfo.FileSpec);
                        success = command.ExecuteNonQuery() == 1;
                    }

                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception removing checked out file '" + fileSpec + "' from db", ex);
            }


            return success;
        }

        /// <summary>
        /// Reads every checked-out entry by column position (FileSpec, ServerFileId, LockToken,
        /// CheckInAttempts). On an exception it returns false, and the list keeps whatever rows
        /// were read before the failure.
        /// </summary>
        public bool CheckedOutListFiles(out List<CheckInEventArgs> list)
        {
            list = new List<CheckInEventArgs>();
            try
            {

                using (CacheDatabaseContext context = GetDatabaseContext())
                {
                    using (var command = context.Connection.CreateCommand())
                    {
                        command.CommandText = "SELECT * FROM CheckedOutFiles;";

                        using (var reader = command.ExecuteReader())
                        {
                            if (reader == null)
                                return true;

                            while (reader.Read())
                            {
                                CheckInEventArgs args = new CheckInEventArgs();
                                args.FileSpec = reader.GetString(0);
                                // GetString is used directly with no DBNull check, unlike the
                                // Files mapper.
                                args.ServerFileId = reader.GetString(1);
                                args.LockToken = reader.GetString(2);
                                args.CheckInAttempts = reader.GetInt32(3);

                                list.Add(args);
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                Log.Error("Exception listing checked out files from db");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads all offline entries into a concurrent map keyed by FileSpec. Exceptions are not
        /// caught here and reach the caller.
        /// </summary>
        public ConcurrentDictionary<string,OfflineFileInfo> OfflineFilesLoad()
        {
            ConcurrentDictionary<string,OfflineFileInfo> dict = new ConcurrentDictionary<string, OfflineFileInfo>();

            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                using (var command = context.Connection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM OfflineFiles;";
   
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader == null)
                            return dict;

                        while (reader.Read())
                        {
                            OfflineFileInfo info = new OfflineFileInfo();
                            ReaderToOfflineFileInfo(reader, ref info);

                            // TryAdd keeps the first entry for a key. The UNIQUE constraint on
                            // FileSpec means a duplicate should not come from the table anyway.
                            dict.TryAdd(info.FileSpec, info);
                        }
                    }
                }
            }

            return dict;

        }

        /// <summary>
        /// Exact FileSpec match. With SQLite's default BINARY collation the comparison is
        /// case-sensitive, unlike the Files lookups. It returns false when no row matches.
        /// </summary>
        public bool OfflineFindFile(string fileSpec, ref OfflineFileInfo offlineInfo)
        {
            bool success = false;

            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                using (var command = context.Connection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM OfflineFiles WHERE FileSpec=$FileSpec;";
                    CommandAddParameter(command, "$FileSpec", fileSpec);

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader == null)
                            return false;

                        if (!reader.Read())
                            return false;

                        ReaderToOfflineFileInfo(reader, ref offlineInfo);
                        success = true;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Plain INSERT keyed by offlineInfo.FileSpec. A FileSpec that already exists violates the
        /// UNIQUE constraint and raises an exception rather than returning false. Flags is always
        /// stored as 0 and Metadata as NULL.
        /// </summary>
        public bool OfflineFileAdd(string fileSpec,ref OfflineFileInfo offlineInfo)
        {
            bool success = false;

            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                using (var command = context.Connection.CreateCommand())
                {
                    command.CommandText = "INSERT INTO OfflineFiles (FileSpec,IsDir,IncludeSubdir,Flags,Metadata) VALUES($FileSpec,$IsDir,$IncludeSubdir,$Flags,$Metadata);";
                    CommandAddParameter(command, "$FileSpec", offlineInfo.FileSpec);
                    CommandAddParameter(command, "$IsDir", offlineInfo.IsDirectory ? 1 : 0);
                    CommandAddParameter(command, "$IncludeSubdir", offlineInfo.IncludeSubdirectories ? 1 : 0);
                    CommandAddParameter(command, "$Flags",0);
                    CommandAddParameter(command, "$Metadata", null);

                    command.ExecuteNonQuery();
                    success = true;
                }

            }

            return success;
        }

        /// <summary>
        /// Returns true only when exactly one row with that FileSpec was removed.
        /// </summary>
        public bool OfflineFileDelete(string fileSpec)
        {
            bool success = false;

            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                using (var command = context.Connection.CreateCommand())
                {
#pragma warning disable CA2100 // Fix warning SQL Expression passed to db command could be using tainted input.
                    command.CommandText = $"DELETE FROM OfflineFiles WHERE FileSpec=$FileSpec;";
#pragma warning restore CA2100 // Fix warning SQL Expression passed to db command could be using tainted input.
                    command.Parameters.AddWithValue("$FileSpec", fileSpec);
                    success = command.ExecuteNonQuery() == 1;
                }
            }

            return success;
        }

        /// <summary>
        /// Maps columns 0 to 3 of OfflineFiles by position. The Metadata column at position 4 is
        /// not read, and any non-zero flag value counts as true.
        /// </summary>
        public void ReaderToOfflineFileInfo(DbDataReader reader, ref OfflineFileInfo info)
        {
            info.FileSpec = reader.GetString(0);

            info.IsDirectory = reader.GetInt32(1) == 0 ? false : true;
            info.IncludeSubdirectories = reader.GetInt32(2) == 0 ? false : true;
            info.Flags = reader.GetInt32(3);
            
        }

        /// <summary>
        /// Chooses which of the three paging queries OnListCacheItems runs.
        /// </summary>
        public enum EnumerationType
        {
            ListAll,
            ListByLRU,
            ListFilesInFolder,
        }
        /// <summary>
        /// Options passed through OpenEnumeration into each OnListCacheItems call. ParentId is read
        /// only for ListFilesInFolder.
        /// </summary>
        public class DatabaseEnumerationOptions
        {
            public DatabaseEnumerationOptions(EnumerationType type)
            {
                EnumerationType = type;
            }

            public EnumerationType EnumerationType
            {
                get;
                set;
            }

            public long ParentId
            {
                get;
                set;
            }
        }
    }
}
