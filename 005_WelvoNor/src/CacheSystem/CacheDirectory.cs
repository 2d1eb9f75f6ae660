/*
 * Keeps a directory listing in its own SQLite file, in a Files table keyed by upper-cased name,
 * and fills it from a remote connector. EnsureFileIsValid starts DownloadDirectory on a background
 * task, which clears Files under the shared read lock, streams entries through a
 * CacheDirectoryStreamWriter into OnWriteItems, and then sets EventDownloadComplete, which
 * FileFind waits on. DownloadDirectoryAsync instead lists into FilesAsync and swaps that table in
 * under the write lock. It drops the result if FileDelete, FileCreate or FileUpdate replaced the
 * change token in the meantime. Connections come from a private pool through CacheDatabaseContext,
 * and the ReaderWriterLockSlim is supplied by the constructor's caller.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Data.Sqlite;
using NLog;
using System.Data.Common;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using BRADETO.Shared;
using WelvoNor.Connectors;

namespace WelvoNor.CacheSystem
{
    /// <summary>
    /// Passed to OnAddFilesToListing subscribers so they can add entries for the folder through
    /// StreamWriter. Setting Cancel makes either download method return false before the listing
    /// counts as complete.
    /// </summary>
    public class AddFilesToListingEventArgs : EventArgs
    {
        public long FolderId { get; set; }
        public CacheDirectoryStreamWriter StreamWriter { get; set; }
        public DirListWriteFileInfo OnWriteFileInfo;
        public bool Cancel { get; set; }
        public CacheDirectory Directory { get; set; }
    }

    public class CacheDirectory : IDisposable
    {
        /// <summary>
        /// Guards _taskDownloadDirectory and _tokenDownload between callers and the download
        /// continuation.
        /// </summary>
        private object myLock = new Object();
        /// <summary>
        /// Supplied by the constructor's caller. FileCreate, FileUpdate, FileDelete and the async
        /// table swap take it exclusively, while DownloadDirectory and FileFind hold it for
        /// reading.
        /// </summary>
        private ReaderWriterLockSlim cacheLock;
        private ManualResetEvent eventDownloadComplete = new ManualResetEvent(true);
        private ManualResetEvent eventShutDown = new ManualResetEvent(false);
        /// <summary>
        /// Created by Initialize around ConnectionFactory, and emptied and dropped by Dispose.
        /// </summary>
        private ObjectPool<SqliteConnection> pool = null;
        /// <summary>
        /// Non-null while a background DownloadDirectory runs. DownloadInProgress reports it,
        /// EnsureFileIsValid will not start a second download while it is set, and the continuation
        /// resets it to null.
        /// </summary>
        private Task<bool> _taskDownloadDirectory = null;
        public delegate void OnDirItemWritten(long lastRowId);
        /// <summary>
        /// OnWriteItems invokes this with 0 after each committed batch, and GetStreamListFiles
        /// subscribes each reader's OnItemWritten to it.
        /// </summary>
        public OnDirItemWritten ItemWritten;
        /// <summary>
        /// OnDirectoryAddItem checks this for every listed entry, so cancelling it through
        /// AbortDownloadAndWait stops the listing. DownloadStart replaces it before each background
        /// download.
        /// </summary>
        private CancellationTokenSource _tokenDownload = new CancellationTokenSource();
        /// <summary>
        /// EnsureFileIsValid blocks on this until DownloadDirectory has entered the read lock and
        /// cleared Files.
        /// </summary>
        private ManualResetEvent eventDownloadStarted = new ManualResetEvent(false);
        private string _dbFileSpecOnDisk;
        /// <summary>
        /// Holds the connection string used by ConnectionFactory, not a plain path.
        /// </summary>
        private string _dbFileSpec { get; set; }
        /// <summary>
        /// The cache entry for the directory itself. Its validity and stale flags are read and
        /// updated here, and its FileId identifies the folder to OnAddFilesToListing subscribers.
        /// </summary>
        private CacheInfo CacheInfo;
        public ConnectorManager ConnectorManager { get; set; }
        private LoggerInstance Log;
        /// <summary>
        /// Starts out signalled so that lookups do not block when no download has been started.
        /// DownloadPending resets it and DirectoryDownloadComplete sets it again.
        /// </summary>
        public ManualResetEvent EventDownloadComplete { get; private set; } = new ManualResetEvent(true);
        /// <summary>
        /// SetChangeToken replaces this after every local edit. DownloadDirectoryAsync compares the
        /// value before and after listing to detect edits made during the download.
        /// </summary>
        private string changeToken;
        public event OnAddFilesToListingHandler OnAddFilesToListing;
        /// <summary>
        /// When true, EnsureFileIsValid never starts a download.
        /// </summary>
        private bool IsLocalOnly;

        /// <summary>
        /// Runs Initialize, so the pool exists and Files and its index are created before the
        /// constructor returns.
        /// </summary>
        public CacheDirectory(string dbFileSpec, CacheInfo theCacheInfo, ConnectorManager theConnectorManager, LoggerInstance log, ReaderWriterLockSlim theCacheLock, bool fileIsLocalOnly = false)
        {
            IsLocalOnly = fileIsLocalOnly;
            cacheLock = theCacheLock;
            CacheInfo = theCacheInfo;
            ConnectorManager = theConnectorManager;
            Log = log;
            _dbFileSpecOnDisk = dbFileSpec;
            // The connection string is built here, e.g. "x.db" becomes "Filename=x.db;Pooling=False":
            // connections are pooled by this class, and a listing file deleted by a flush must
            // not be reached again through a connection the provider kept open.
            _dbFileSpec = "Filename=" + dbFileSpec + ";Pooling=False";
            Initialize();
        }

        /// <summary>
        /// Releases the cancellation source and empties the pool with RemoveAll. A download task
        /// that is still running is not waited on here.
        /// </summary>
        public void Dispose()
        {
            if (_tokenDownload != null)
            {
                _tokenDownload.Dispose();
                _tokenDownload = null;
            }
            if (pool != null)
            {
                pool.RemoveAll();
                pool = null;
            }
        }

        /// <summary>
        /// Builds the pool on first use and creates Files with its upper-case name index. Both
        /// statements use IF NOT EXISTS, so reopening an existing listing file keeps its rows.
        /// </summary>
        private void Initialize()
        {
            if (pool == null) pool = new ObjectPool<SqliteConnection>(() => ConnectionFactory());
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                CreateTable("Files", context.Connection);
                context.Connection.ExecuteNonQuery(@"CREATE INDEX IF NOT EXISTS IdxFileName ON Files(FileNameUpperCase);");
            }
        }

        private void SetChangeToken()
        {
            changeToken = Utility.GetChangeToken();
        }
        /// <summary>
        /// True only while a task started by EnsureFileIsValid has not yet reached its
        /// continuation. DownloadDirectoryAsync is not tracked by this field.
        /// </summary>
        public bool DownloadInProgress()
        {
            bool ret = false;
            lock (myLock)
            {
                if (_taskDownloadDirectory != null) ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Resets EventDownloadComplete before the task exists, so FileFind callers block until
        /// DirectoryDownloadComplete runs. The new token source replaces one that an earlier abort
        /// may have cancelled.
        /// </summary>
        private void DownloadStart()
        {
            DownloadPending();
            lock (myLock)
            {
                _tokenDownload = new CancellationTokenSource();
            }
        }

        /// <summary>
        /// Starts a background download only when the cache entry is invalid, no download is
        /// running and the directory is not local-only. It returns only after DownloadDirectory
        /// signals that it has started, and it holds myLock throughout, so a second caller waits
        /// and then finds the running task.
        /// </summary>
        public void EnsureFileIsValid()
        {
            lock (myLock)
            {
                if (!CacheInfo.IsValid && _taskDownloadDirectory == null && !IsLocalOnly)
                {
                    Log.Info("Directory '" + CacheInfo.FileSpec + "' is not valid, download directory");
                    DownloadStart();
                    // Reset before the task starts so that the wait below cannot return on a
                    // signal left over from an earlier download.
                    eventDownloadStarted.Reset();
                    Log.Info(string.Format("Downloading directory '{0}'", CacheInfo.FileSpec));
                    // LongRunning asks the scheduler for a dedicated thread, since a listing can
                    // take a long time.
                    _taskDownloadDirectory = Task.Factory.StartNew(() => DownloadDirectory(ConnectorManager, CacheInfo), _tokenDownload.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

                    // Runs whether the task finished, faulted or was cancelled. It clears the task
                    // under myLock so that a later EnsureFileIsValid can start a new download.
                    _taskDownloadDirectory.ContinueWith(t1 =>
                    {
                        bool res = false;
                        if (t1.Status == TaskStatus.RanToCompletion) res = t1.Result;
                        lock (myLock)
                        {
                            if (_taskDownloadDirectory != null) _taskDownloadDirectory.Dispose();
                            _taskDownloadDirectory = null;
                        }
                    }, TaskScheduler.Default);
                    // Waits while still holding myLock. DownloadDirectory sets the event after
                    // Overwrite, so Files is empty when this returns.
                    eventDownloadStarted.WaitOne();
                }
            }
        }

        /// <summary>
        /// Only called to complete a download when the directory is not already downloaded. This updates
        /// the state of the cache info for this directory. So this function is only called
        /// the first time the directory is viewed.
        /// </summary>
        private void DirectoryDownloadComplete(bool success)
        {
            Log.Info(string.Format("Directory listing '{0}' id='{1}' is complete success({2})", CacheInfo.FileSpec, CacheInfo.FileId, success));

#pragma warning disable CS0612
            CacheInfo.DownloadedTime = Utility.GetCurrentTime();
#pragma warning restore CS0612
            CacheInfo.ChangeState(CacheState.Downloading, success);
            CacheInfo.UpdateLastValidateTime();
            if (success) CacheInfo.ClearStateFlags(CacheState.Stale);
            // Set last, so waiters in FileFind wake only after CacheInfo holds its new state.
            EventDownloadComplete.Set();
        }

        /// <summary>
        /// Cancels the token so OnDirectoryAddItem stops the listing at the next entry, then waits
        /// for the task and for EventDownloadComplete. Holding myLock keeps EnsureFileIsValid from
        /// starting a new download in the meantime.
        /// </summary>
        public void AbortDownloadAndWait()
        {
            lock (myLock)
            {
                if (_tokenDownload != null)
                {
                    Log.Debug(string.Format("Aborting listing for {0}", CacheInfo.FileSpec));
                    _tokenDownload.Cancel();
                }
                if (_taskDownloadDirectory != null)
                {
                    try
                    {
                        try
                        {
                            // Wait for all the tasks to complete.
                            Log.Verbose(string.Format("Aborting directory listing '{0}' ...", CacheInfo.FileSpec));
                            Task.WaitAll(_taskDownloadDirectory);

                            Log.Verbose(string.Format("Listing task complete for '{0}'", CacheInfo.FileSpec));
                        }
                        catch (TaskCanceledException e)
                        {
                            Log.Error("Directory download aborted ", e);
                        }
                    }
                    finally
                    {

                    }

                }
                // Returns at once when no download was pending, because the event stays set until
                // DownloadPending resets it.
                WaitForDownloadToComplete();
            }
        }

        /// <summary>
        /// Each call borrows a separate pooled connection. Callers dispose the context with using
        /// so the connection goes back to the pool.
        /// </summary>
        public CacheDatabaseContext GetDatabaseContext()
        {
            return new CacheDatabaseContext(pool);
        }

        public void DownloadPending()
        {
            EventDownloadComplete.Reset();
        }

        public void WaitForDownloadToComplete()
        {
            EventDownloadComplete.WaitOne();
        }

        /// <summary>
        /// Lets subscribers add entries for this folder through the same writer as the remote
        /// listing, so their rows land in the same table. Returns false only when a subscriber sets
        /// Cancel.
        /// </summary>
        private bool AddCacheFilesToListing(CacheDirectoryStreamWriter writer)
        {
            if (OnAddFilesToListing != null)
            {
                AddFilesToListingEventArgs args = new AddFilesToListingEventArgs();
                args.FolderId = CacheInfo.FileId;
                args.StreamWriter = writer;
                args.Directory = this;
                OnAddFilesToListing(CacheInfo.FileId, args);
                // Writes the last partial batch of what the subscribers wrote through the writer.
                writer.FlushItems();
                if (args.Cancel)
                    return false;

            }
            return true;
        }

        /// <summary>
        /// Downloads the directory listing into a separate table. Then when the download is complete, the table 
        /// is swapped with the function table and the new listing is used for the remainder of the time the
        /// this directory listing should be cached
        /// </summary>
        /// <param name="cacheInfo"></param>
        /// <returns></returns>
        public bool DownloadDirectoryAsync(ConnectorManager connectorManager, CacheInfo cacheInfo)
        {
            bool success = false;
            Log.Info(string.Format("Downloading directory (async) '{0}'", CacheInfo.FileSpec));
            // Captures the change token before listing. A FileCreate, FileUpdate or FileDelete
            // during the download replaces it, and the swap below is then skipped.
            string ctStart = changeToken;
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                CreateTable("FilesAsync", context.Connection);
                // Empties FilesAsync in case it remains from an earlier run that did not reach the
                // rename.
                context.Connection.ExecuteNonQuery(@"DELETE FROM FilesAsync;");
            }
            using (ConnectorContext ctx = new ConnectorContext(connectorManager))
            {
                Connector connector = ctx.Connector;
                DirListWriteItem cbItem = new DirListWriteItem(this.OnDirectoryAddItem);
                // Rows go to FilesAsync, so readers of Files keep the old listing until the swap.
                CacheDirectoryStreamWriter writer = GetStreamWriter("FilesAsync");
                // The writer travels as UserObject and comes back to OnDirectoryAddItem with each
                // event.
                connector.UserObject = writer;
                connector.OnDirListWriteItem += cbItem;
                connector.RemoteFileInfo.FileSpec = cacheInfo.FileSpec;
                connector.RemoteFileInfo.ServerFileId = cacheInfo.FileInfo.ServerFileId;
                connector.RemoteFileInfo.ServerParentFileId = cacheInfo.FileInfo.ServerParentFileId;
                connector.RemoteFileInfo.Flags = cacheInfo.FileInfo.Flags;
                cacheInfo.SetupConnector(connector);
                try
                {
                    if (connector.DirectoryList())
                    {
                        // Writes the partial last batch of remote entries before the change check
                        // and before subscribers add their own entries.
                        writer.FlushItems();
                        // This perform a "change detection", i.e. it gets file info on the folder/directory to find out if it has changed on the server.
                        if (connector.siteParams.CacheParams.Directory.ValidateMode == ValidationMode.Compare && !connector.siteParams.CacheParams.ServerChangeListEnable && !this.CacheInfo.FileInfo.IsSharedWithMe)
                        {
                            cacheInfo.SetupConnector(connector);
                            if(connector.FileGetInfo())
                                this.CacheInfo.ServerModTimeWhenCached = connector.RemoteFileInfo.LastModifiedTime;
                        }
                        if (!AddCacheFilesToListing(writer)) return false;

                        // The write lock keeps FileFind readers and local edits out while the
                        // tables are swapped.
                        cacheLock.EnterWriteLock();
                        try
                        {
                            if (ctStart != changeToken)
                            {
                                Log.Info(string.Format("Directory '{0}' was modified during download, discarding listing", CacheInfo.FileSpec));
                                return false;
                            }
                            using (CacheDatabaseContext context = GetDatabaseContext())
                            {
                                // The drop, rename and reindex run in one SQLite transaction, so a
                                // failure leaves the old Files table in place.
                                using (SqliteTransaction myTransaction = context.Connection.BeginTransaction())
                                {
                                    context.Transaction = myTransaction;
                                    context.Connection.ExecuteNonQuery(@"DROP TABLE IF EXISTS Files;DROP INDEX IF EXISTS IdxFileName;");
                                    context.Connection.ExecuteNonQuery(@"ALTER TABLE FilesAsync RENAME TO Files;");
                                    // FilesAsync was created without the name index, so the index
                                    // is built on the renamed table.
                                    context.Connection.ExecuteNonQuery(@"CREATE INDEX IF NOT EXISTS IdxFileName ON Files(FileNameUpperCase);");
                                    myTransaction.Commit();
                                    Log.Info("Renamed async directory table to Files table for " + CacheInfo.FileSpec);
                                }
                            }
#pragma warning disable CS0612
                            CacheInfo.DownloadedTime = Utility.GetCurrentTime();
#pragma warning restore CS0612
                            CacheInfo.ClearStateFlags(CacheState.Stale);
                        }
                        finally
                        {
                            cacheLock.ExitWriteLock();
                        }
                        success = true;
                    }
                }
                finally
                {
                    // Runs on every exit, including the early returns, so the connector keeps no
                    // handler or writer from this download.
                    connector.OnDirListWriteItem -= cbItem;
                    connector.UserObject = null;
                    connector.UserParam = null;
                    Log.Info(string.Format("Background directory listing complete for '{0}' Files in Folder: {1} return({2})", CacheInfo.FileSpec, writer.ItemWriteCount, success));
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the writer back from UserObject, so the same handler serves both Files and
        /// FilesAsync downloads. Once the download token has been cancelled, it returns false
        /// instead of writing the entry.
        /// </summary>
        private bool OnDirectoryAddItem(object sender, DirListEventArgs e)
        {
            CacheDirectoryStreamWriter writer = (CacheDirectoryStreamWriter)e.UserObject;
            if (_tokenDownload != null && _tokenDownload.IsCancellationRequested) return false;
            writer.WriteItem(e.FileInfo);
            return true;
        }

        /// <summary>
        /// Download the listing for the database and overwrite
        /// </summary>
        /// <param name="connectorManager">manager connectors, use to get a new connector</param>
        /// <param name="cacheInfo">cache info of the directory to list</param>
        public bool DownloadDirectory(ConnectorManager connectorManager, CacheInfo cacheInfo)
        {

            bool success = false;
            int fileCount = 0;
                cacheLock.EnterReadLock();
                try
                {
                    Log.Info(string.Format("Downloading directory listing for '{0}'", cacheInfo.FileSpec));
                    // Empties Files before listing. Rows appear again batch by batch as the writer
                    // hands them to OnWriteItems.
                    Overwrite();
                    // Releases EnsureFileIsValid, which is waiting under myLock.
                    eventDownloadStarted.Set();
                    using (ConnectorContext ctx = new ConnectorContext(connectorManager))
                    {
                        Connector connector = ctx.Connector;
                        DirListWriteItem cbItem = new DirListWriteItem(this.OnDirectoryAddItem);
                        CacheDirectoryStreamWriter writer = GetStreamWriter("Files");
                        connector.UserObject = writer;
                        connector.OnDirListWriteItem += cbItem;
                        connector.RemoteFileInfo.FileSpec = cacheInfo.FileSpec;
                        connector.RemoteFileInfo.ServerFileId = cacheInfo.FileInfo.ServerFileId;
                        connector.RemoteFileInfo.ServerParentFileId = cacheInfo.FileInfo.ServerParentFileId;
                        connector.RemoteFileInfo.Flags = cacheInfo.FileInfo.Flags;
                        cacheInfo.SetupConnector(connector);
                        try
                        {
                            if (connector.DirectoryList())
                            {
                                writer.FlushItems();
                                // Success is set only after subscribers run, so a Cancel from one
                                // of them leaves it false and DirectoryDownloadComplete records a
                                // failed download.
                                if (!AddCacheFilesToListing(writer)) return false;
                                success = true;
                                // This perform a "change detection", i.e. it gets file info on the folder/directory to find out if it has changed on the server.
                                if (connector.siteParams.CacheParams.Directory.ValidateMode == ValidationMode.Compare && !connector.siteParams.CacheParams.ServerChangeListEnable && !this.CacheInfo.FileInfo.IsSharedWithMe)
                                {
                                    cacheInfo.SetupConnector(connector);
                                    if (connector.FileGetInfo())
                                        this.CacheInfo.ServerModTimeWhenCached = connector.RemoteFileInfo.LastModifiedTime;
                                }
#pragma warning disable CS0612
                                this.CacheInfo.DownloadedTime = Utility.GetCurrentTime();
#pragma warning restore CS0612
                            }
                            else
                            {
                                // After a failed remote listing, subscriber entries are still
                                // written, but success stays false.
                                if (!AddCacheFilesToListing(writer)) return false;
                            }
                        }
                        finally
                        {
                            connector.OnDirListWriteItem -= cbItem;
                            connector.UserObject = null;
                            connector.UserParam = null;
                            fileCount = writer.ItemWriteCount;
                        }
                    }
                }
                finally
                {
                    Log.Info(string.Format("Listing complete for '{0}' Files in Folder: {1} return({2})", CacheInfo.FileSpec, fileCount, success));
                    // Runs on exceptions and early returns too, so waiters on
                    // EventDownloadComplete are released before the read lock is dropped.
                    DirectoryDownloadComplete(success);
                    cacheLock.ExitReadLock();
                }
            return success;
        }

        /// <summary>
        /// The table has no parent id column, so the parent is taken from this directory's server
        /// file id.
        /// </summary>
        public void ReaderToWebDriveFileInfo(DbDataReader reader, ref WebDriveFileInfo info)
        {
            info.FromReader(reader);
            info.ServerParentFileId = CacheInfo.FileInfo.ServerFileId;
        }

        /// <summary>
        /// Pages by key: each call returns up to maxItemsToCache rows whose ROWID is above
        /// lastRowId and moves lastRowId to the RowId of the last row read. For example, with a
        /// limit of 250 and lastRowId 0, dense ids give rows 1 to 250 and leave lastRowId at 250.
        /// An empty list after the call means no rows remain past lastRowId.
        /// </summary>
        public bool OnListItems(List<WebDriveFileInfo> items, ref long lastRowId, int maxItemsToCache, string querySpec)
        {
            items.Clear();
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                // Query in batches up to maxItems
                string sql = string.Format(@"SELECT * FROM Files WHERE ROWID > {0} ORDER BY ROWID LIMIT {1};", lastRowId, maxItemsToCache);
                using (DbDataReader reader = context.Connection.ExecuteReader(sql))
                {
                    if (reader == null) return false;
                    while (reader.Read())
                    {
                        WebDriveFileInfo info = new WebDriveFileInfo();
                        ReaderToWebDriveFileInfo(reader, ref info);
                        info.ServerParentFileId = CacheInfo.FileInfo.ServerFileId;
                        items.Add(info);
                        lastRowId = info.RowId;
                    }
                    reader.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Subscribes the reader to ItemWritten so that batches a running download commits later
        /// are signalled to it.
        /// </summary>
        public CacheDirectoryStreamReader GetStreamListFiles(string querySpec)
        {
            CacheDirectoryStreamReader reader =  new CacheDirectoryStreamReader(this);
            ItemWritten += new OnDirItemWritten(reader.OnItemWritten);
            reader.QuerySpec = querySpec;
            reader.readItems += new CacheDirectoryStreamReader.OnReadItems(this.OnListItems);
            return reader;
        }

        /// <summary>
        /// The writer hands each batch to OnWriteItems, which inserts it into the named table.
        /// </summary>
        public CacheDirectoryStreamWriter GetStreamWriter(string tableName)
        {
            CacheDirectoryStreamWriter writer =  new CacheDirectoryStreamWriter(tableName);
            writer.writeItems += new CacheDirectoryStreamWriter.OnWriteItems(this.OnWriteItems);
            return writer;
        }

        /// <summary>
        /// Inserts the whole batch in one transaction so all its rows commit together, then calls
        /// ItemWritten with 0. A duplicate name fails only its own insert, which FileAddNoLock
        /// counts as success, so the rest of the batch still commits. lastRowId is not changed.
        /// </summary>
        public bool OnWriteItems(string TableName, List<WebDriveFileInfo> items, ref long lastRowId)
        {
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                using (SqliteTransaction myTransaction = context.Connection.BeginTransaction())
                {
                    foreach(WebDriveFileInfo info in items)
                        FileAddNoLock(info, context.Connection, myTransaction, TableName, FileAddMode.Insert);
                    myTransaction.Commit();
                    if(ItemWritten != null)
                        ItemWritten(0);
                }
            }
            return true;
        }

        /// <summary>
        /// FileName and FileNameUpperCase are both UNIQUE, so two names that differ only in case
        /// cannot both be stored. Id INTEGER PRIMARY KEY is the ROWID that OnListItems pages by.
        /// </summary>
        private void CreateTable(string table, SqliteConnection connection, SqliteTransaction transaction = null)
        {
            string sql = "CREATE TABLE IF NOT EXISTS " + table + " (Id INTEGER PRIMARY KEY, FileName TEXT UNIQUE, FileNameUpperCase TEXT UNIQUE, CreationDate INTEGER, ModifiedDate INTEGER, LastAccessDate INTEGER, FileAttributes INTEGER, FileLength INTEGER, ServerFileId TEXT, Metadata TEXT, Flags INTEGER );";
            SqliteCommand cmd = new SqliteCommand(sql, connection, transaction);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
        
        /// <summary>
        /// Clears rows without taking cacheLock. DownloadDirectory calls it while holding the read
        /// lock.
        /// </summary>
        public void Overwrite()
        {
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                context.Connection.ExecuteNonQuery(@"DELETE FROM Files;");
            }
        }

        public SqliteConnection ConnectionFactory()
        {
            SqliteConnection connection = new SqliteConnection(_dbFileSpec);
            // You don't have to open the connection here, it will be opened by our pool manager.
            
            return connection;
        }

        /// <summary>
        /// remove a file from directory listing
        /// </summary>
        /// <param name="fileName">name file to remove</param>
        /// <returns>success of delete</returns>
        public bool FileDelete(string fileName)
        {
            bool success = false;
            cacheLock.EnterWriteLock();
            try
            {
                using (CacheDatabaseContext context = GetDatabaseContext())
                {
                    using (SqliteCommand selectCommand = context.Connection.CreateCommand())
                    {
                        selectCommand.CommandText = string.Format(@"DELETE FROM Files WHERE FileNameUpperCase=$FileNameUpperCase;");
                        selectCommand.Parameters.AddWithValue("$FileNameUpperCase", Utility.UpperCaseFileSpec(fileName));
                        success = selectCommand.ExecuteNonQuery() == 1;
                    }
                }
            }
            finally
            {
                SetChangeToken();
                cacheLock.ExitWriteLock();
            }
            return success;
        }

        /// <summary>
        /// add a file to directory listing, uses insert mode to replace existing entries
        /// </summary>
        /// <param name="info">info about file to add</param>
        /// <returns>success of add</returns>
        public bool FileCreate(WebDriveFileInfo info, FileAddMode fileAddMode = FileAddMode.Insert)
        {
            bool success = false;
            cacheLock.EnterWriteLock();
            try
            {
                using (CacheDatabaseContext context = GetDatabaseContext())
                {
                    success = FileAddNoLock(info, context.Connection, null, "Files", fileAddMode);
                }
            }
            finally
            {
                SetChangeToken();
                cacheLock.ExitWriteLock();
            }
            return success;
        }

        /// <summary>
        /// update an entry in the directory, typically to change the name of a file
        /// </summary>
        /// <param name="info">data to update</param>
        /// <param name="oldFileName">optional oldFileName, if null use newFileName</param>
        /// <returns>success of update</returns>
        public bool FileUpdate(WebDriveFileInfo info, string oldFileName = null)
        {
            bool success = false;
            string rightOldFileName = oldFileName ?? info.FileName;
            cacheLock.EnterWriteLock();
            try
            {
                using (CacheDatabaseContext context = GetDatabaseContext())
                {
                    using (SqliteCommand selectCommand = context.Connection.CreateCommand())
                    {
                        // Update the file name in the directory
                        selectCommand.CommandText = "UPDATE Files SET FileName=$FileName,FileNameUpperCase=$FileNameUpperCase,ServerFileId=$ServerFileId,CreationDate=$CreationDate,ModifiedDate=$ModifiedDate,LastAccessDate=$LastAccessDate,FileAttributes=$FileAttributes,FileLength=$FileLength,Flags=$Flags,Metadata=$Metadata WHERE FileNameUpperCase=$OldFileNameUpperCase;";
                        selectCommand.Parameters.AddWithValue("$OldFileNameUpperCase", Utility.UpperCaseFileSpec(rightOldFileName));
                        selectCommand.Parameters.AddWithValue("$FileName", info.FileName);
                        selectCommand.Parameters.AddWithValue("$FileNameUpperCase", Utility.UpperCaseFileSpec(info.FileName));
                        selectCommand.Parameters.AddWithValue("$ServerFileId", (info.ServerFileId != null) ? (object)info.ServerFileId : DBNull.Value);
                        // Times are stored as DateTime.ToBinary 64-bit values, which encode the
                        // Kind together with the ticks.
                        selectCommand.Parameters.AddWithValue("$CreationDate", info.CreationTime.ToBinary());
                        selectCommand.Parameters.AddWithValue("$ModifiedDate", info.LastModifiedTime.ToBinary());
                        selectCommand.Parameters.AddWithValue("$LastAccessDate", info.LastAccessTime.ToBinary());
                        selectCommand.Parameters.AddWithValue("$FileAttributes", (int)info.FileAttributes);
                        selectCommand.Parameters.AddWithValue("$FileLength", info.FileLength);
                        selectCommand.Parameters.AddWithValue("$Flags", info.Flags);
                        // Metadata is stored as a Json.NET string, and null metadata becomes SQL
                        // NULL.
                        if (info.Metadata != null)
                        {
                            string data = JsonConvert.SerializeObject(info.Metadata);
                            selectCommand.Parameters.AddWithValue("$Metadata", data);
                        }
                        else selectCommand.Parameters.AddWithValue("$Metadata", DBNull.Value);
                        success = selectCommand.ExecuteNonQuery() == 1;
                    }
                }
            }
            finally
            {
                SetChangeToken();
                cacheLock.ExitWriteLock();
            }
            return success;
        }

        /// <summary>
        /// Internal add of file for directory, after file does not already exist
        /// </summary>
        /// <param name="info">file info to add</param>
        /// <param name="connection">connection</param>
        /// <param name="transaction">null or transaction</param>
        /// <returns></returns>
        public bool FileAddNoLock(WebDriveFileInfo info, SqliteConnection connection, SqliteTransaction transaction = null, string tableName = "Files", FileAddMode fileAddMode = FileAddMode.Insert)
        {
            bool success = false;

            if (Utility.FileIsDots(info.FileName)) return true;

            using (SqliteCommand sqliteCommand = connection.CreateCommand())
            {
                try
                {
                    // Update matches on the converted name and changes nothing when no row has it.
                    // Upsert resolves a clash on the exact FileName only. Plain Insert fails on a
                    // clash in either UNIQUE column.
                    if (fileAddMode == FileAddMode.Update) sqliteCommand.CommandText = "UPDATE " + tableName + " SET FileName=$FileName,FileNameUpperCase=$FileNameUpperCase,ServerFileId=$ServerFileId,CreationDate=$CreationDate,ModifiedDate=$ModifiedDate,LastAccessDate=$LastAccessDate,FileAttributes=$FileAttributes,FileLength=$FileLength,Flags=$Flags,Metadata=$Metadata WHERE FileNameUpperCase=$FileNameUpperCase;";
                    else if (fileAddMode == FileAddMode.Upsert) sqliteCommand.CommandText = "INSERT INTO " + tableName + " (FileName,FileNameUpperCase,ServerFileId,CreationDate,ModifiedDate,LastAccessDate,FileAttributes,FileLength,Flags,Metadata) VALUES($FileName,$FileNameUpperCase,$ServerFileId,$CreationDate,$ModifiedDate,$LastAccessDate,$FileAttributes,$FileLength,$Flags,$Metadata) ON CONFLICT(FileName) DO UPDATE SET FileName=$FileName,FileNameUpperCase=$FileNameUpperCase,ServerFileId=$ServerFileId,CreationDate=$CreationDate,ModifiedDate=$ModifiedDate,LastAccessDate=$LastAccessDate,FileAttributes=$FileAttributes,FileLength=$FileLength,Flags=$Flags,Metadata=$Metadata";
                    else sqliteCommand.CommandText = "INSERT INTO " + tableName + " (FileName,FileNameUpperCase,ServerFileId,CreationDate,ModifiedDate,LastAccessDate,FileAttributes,FileLength,Flags,Metadata) VALUES($FileName,$FileNameUpperCase,$ServerFileId,$CreationDate,$ModifiedDate,$LastAccessDate,$FileAttributes,$FileLength,$Flags,$Metadata);";

                    if (transaction != null) sqliteCommand.Transaction = transaction;
                    sqliteCommand.Parameters.AddWithValue("$FileName", info.FileName);
                    sqliteCommand.Parameters.AddWithValue("$FileNameUpperCase", Utility.UpperCaseFileSpec(info.FileName));
                    sqliteCommand.Parameters.AddWithValue("$ServerFileId", (info.ServerFileId != null) ? (object)info.ServerFileId : DBNull.Value);
                    sqliteCommand.Parameters.AddWithValue("$CreationDate", info.CreationTime.ToBinary());
                    sqliteCommand.Parameters.AddWithValue("$ModifiedDate", info.LastModifiedTime.ToBinary());
                    sqliteCommand.Parameters.AddWithValue("$LastAccessDate", info.LastAccessTime.ToBinary());
                    sqliteCommand.Parameters.AddWithValue("$FileAttributes", (int)info.FileAttributes);
                    sqliteCommand.Parameters.AddWithValue("$FileLength", info.FileLength);
                    sqliteCommand.Parameters.AddWithValue("$Flags", info.Flags);
                    if (info.Metadata != null)
                    {
                        string data = JsonConvert.SerializeObject(info.Metadata);
                        sqliteCommand.Parameters.AddWithValue("$Metadata", data);
                    }
                    else sqliteCommand.Parameters.AddWithValue("$Metadata", DBNull.Value);
                    try
                    {
                        // Success requires exactly one changed row. last_insert_rowid is tracked
                        // per connection, so reading it right after the insert on the same command
                        // gives this row's id.
                        success = sqliteCommand.ExecuteNonQuery() == 1;
                        if (success)
                        {
                            sqliteCommand.CommandText = "select last_insert_rowid()";
                            Int64 LastRowID64 = (Int64)sqliteCommand.ExecuteScalar();
                            info.RowId = LastRowID64;
                        }
                    }
                    catch (SqliteException e)
                    {
                        // Error code 19 is SQLITE_CONSTRAINT, raised for a duplicate name or
                        // another failed constraint, and it is reported as success so a duplicate
                        // entry does not count as a failure. Other SQLite errors are logged and
                        // return false.
                        if (e.SqliteErrorCode == 19)
                        {
                            success = true;
                        }
                        else
                            Log.Error("Exception adding file to directory listing.", e);
                    }
                    return success;
                }
                finally
                {
                    sqliteCommand?.Dispose();
                }

            }
        }
        /// <summary>
        /// Borrows its own pooled connection and runs without a transaction or a lock.
        /// </summary>
        public bool FileAddNoLock(WebDriveFileInfo info, string tableName = "Files", FileAddMode fileAddMode = FileAddMode.Insert)
        {
            bool success = false;
            try
            {
                using (CacheDatabaseContext context = GetDatabaseContext())
                {
                    success = FileAddNoLock(info, context.Connection, null, tableName, fileAddMode);
                }

            }
            finally
            {

            }
            return success;
        }

        /// <summary>
        /// Find the file in the directory listing
        /// </summary>
        /// <param name="fileName">name of file</param>
        /// <param name="fileInfo">place for file info to fill in with file info</param>
        /// <returns>success of find</returns>
        public bool FileFind(string fileName, out WebDriveFileInfo fileInfo)
        {
            bool success = false;
            fileInfo = null;
            cacheLock.EnterReadLock();
            try
            {
                WaitForDownloadToComplete();
                using (CacheDatabaseContext context = GetDatabaseContext())
                {
                    using (SqliteCommand selectCommand = context.Connection.CreateCommand())
                    {
                        selectCommand.CommandText = string.Format(@"SELECT * FROM Files WHERE FileNameUpperCase=$FileNameUpperCase;");
						selectCommand.Parameters.AddWithValue("$FileNameUpperCase", Utility.UpperCaseFileSpec(fileName));
                        using (SqliteDataReader reader = selectCommand.ExecuteReader())
                        {
                            if (reader == null) return false;

                            if (reader.Read())
                            {
                                fileInfo = new WebDriveFileInfo();
                                ReaderToWebDriveFileInfo(reader, ref fileInfo);
                                success = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                cacheLock.ExitReadLock();
            }
            return success;
        }

        private void DumpAllFilesToLog()
        {
            Log.Info("===> DUMP OF FILES FOR " + CacheInfo.FileSpec);
            using (CacheDatabaseContext context = GetDatabaseContext())
            {
                using (SqliteCommand selectCommand = context.Connection.CreateCommand())
                {
                    selectCommand.CommandText = string.Format(@"SELECT * FROM Files;");
                    using (SqliteDataReader reader = selectCommand.ExecuteReader())
                    {
                        WebDriveFileInfo tempInfo = new WebDriveFileInfo();
                        while (reader.Read())
                        {
                            ReaderToWebDriveFileInfo(reader, ref tempInfo);
                            Log.Info("File: " + tempInfo.FileName);
                        }
                    }
                }
            }
            Log.Info("<=== DUMP OF FILES FOR " + CacheInfo.FileSpec);
        }

        /// <summary>
        /// A valid or stale listing is read straight from the database through a pooled context.
        /// Otherwise CacheEnumerationContext is given this directory and the query spec. The method
        /// returns true in both cases.
        /// </summary>
        public bool EnumerationOpen(string querySpec, out ICacheEnumerationContext context)
        {
            if (CacheInfo.IsValid || CacheInfo.IsStale)
                context = new CacheEnumerationContextSelect(GetDatabaseContext());
            else
                context = new CacheEnumerationContext(this, querySpec);
            return true;
        }
    }
}
