/*
 * Streams cached file entries between producers and consumers. A writer collects items and passes
 * them in batches to a writeItems delegate. A reader pulls batches through a readItems delegate,
 * resuming after the last row id it has seen. When nothing new is available, the reader blocks on
 * the directory's download-complete event or its own items-written event. Two enumeration contexts
 * expose ReadItem: one wraps such a reader, the other reads row by row from a temporary-table
 * snapshot of Files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.Common;
using System.Collections.Concurrent;
using System.Threading;

using System.Runtime.InteropServices;

using Microsoft.Win32.SafeHandles;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.AccessControl;
using System.Security.Permissions;

namespace WelvoNor.CacheSystem
{
    /// <summary>
    /// readItems is invoked without a null check, so it must be assigned before the first ReadItem
    /// call.
    /// </summary>
    public class CacheDirectoryStreamReader
    {
        private CacheDirectory _directory;
        private List<WebDriveFileInfo> itemList = new List<WebDriveFileInfo>();
        private int _listIndex = 0;

        public int MaxItemsToCache { get; set; } = 1000;

        public delegate bool OnReadItems(List<WebDriveFileInfo> items, ref long lastRowId, int maxItemsToCache, string querySpec);
        public OnReadItems readItems;
        public string QuerySpec { get; set; }

        /// <summary>
        /// Passed by reference to readItems so each query continues after the rows already
        /// returned.
        /// </summary>
        private long _lastRowId = 0;
        AutoResetEvent eventItemsWritten = new AutoResetEvent(false);

        public CacheDirectoryStreamReader(CacheDirectory theDirectory)
        {
            _directory = theDirectory;
        }

        /// <summary>
        /// The row id is unused. Because the event auto-resets, several writes before a wait wake
        /// only one ReadItem call, once.
        /// </summary>
        public void OnItemWritten(long rowId)
        {
            eventItemsWritten.Set();
        }
        
        /// <summary>
        /// Returns null only after the download-complete event was seen and the query that followed
        /// it still found no items.
        /// </summary>
        public WebDriveFileInfo ReadItem()
        {
            WebDriveFileInfo item = null;

            WaitHandle[] evts = new WaitHandle[] { _directory.EventDownloadComplete, eventItemsWritten };

            if (_listIndex >= itemList.Count)
            {
                _listIndex = 0;
                bool downloadComplete = false;
                while (true)
                {
                    // Re-run after every wake-up, so rows written since the previous query are
                    // picked up.
                    readItems(itemList, ref _lastRowId, MaxItemsToCache, QuerySpec);
                    if (itemList.Count > 0) break;
                    if (downloadComplete) return null;

                    // WaitAny returns the lowest signalled index, so a completed download wins
                    // over a pending write signal; one last query then ends the stream.
                    int rc = WaitHandle.WaitAny(evts);
                    if (0 == rc) downloadComplete = true;
                }
            }

            if (_listIndex < itemList.Count)
            {
                item = itemList[_listIndex++];
            }

            return item;
        }

    }

    /// <summary>
    /// With the default of 1000, the 1000th buffered item triggers a flush. A smaller remainder
    /// stays buffered until FlushItems is called.
    /// </summary>
    public class CacheDirectoryStreamWriter
    {
        private List<WebDriveFileInfo> itemList = new List<WebDriveFileInfo>();
        private long _lastRowId = 0;

        public string TableName { get; set; }
        /// <summary>
        /// Counts every item passed in, including items still buffered.
        /// </summary>
        public int ItemWriteCount { get; set; } = 0;
        public int MaxItemsToCache { get; set; } = 1000;

        public delegate bool OnWriteItems(string TableName, List<WebDriveFileInfo> items, ref long lastRowId);
        public OnWriteItems writeItems;

        public CacheDirectoryStreamWriter(string tableName)
        {
            TableName = tableName;
        }

        public void WriteItem(Connectors.ConnectorFileInfo item)
        {
            WriteItem(new WebDriveFileInfo (item));
        }
        public void WriteItem(WebDriveFileInfo item)
        {
            itemList.Add(item);

            ItemWriteCount++;

            if(itemList.Count >= MaxItemsToCache)
            {
                FlushItems();
            }

        }

        public void FlushItems()
        {
            if(itemList.Count > 0)
            {
                writeItems(TableName, itemList, ref _lastRowId);
                // The same list instance is reused for the next batch.
                itemList.Clear();
            }
        }

    }

    public class CacheEnumerationContext : ICacheEnumerationContext
    {
        CacheDirectory Directory { get; set; }
        CacheDatabaseContext Context { get; set; }
        CacheDirectoryStreamReader Reader;

        public CacheEnumerationContext(CacheDirectory theDirectory, string queryString = null)
        {
            Directory = theDirectory;
            Context = Directory.GetDatabaseContext();
            Reader = Directory.GetStreamListFiles(queryString);
        }

        public WebDriveFileInfo ReadItem()
        {
            return Reader.ReadItem();
        }
                
        public void Dispose()
        {
            Directory = null;
            Reader = null;
            Context.Dispose();
        }
    }

    /// <summary>
    /// Copies Files into a temporary table at construction, so later changes to Files do not appear
    /// while reading.
    /// </summary>
    public class CacheEnumerationContextSelect : ICacheEnumerationContext
    {
        CacheDatabaseContext _context;
        DbDataReader _reader = null;

        public CacheEnumerationContextSelect(CacheDatabaseContext context)
        {
            _context = context;

            Guid g = Guid.NewGuid();

            string tableNameTemp = "Temp-" + g.ToString();
            // Every hyphen becomes an underscore, giving Temp_ plus 8_4_4_4_12 hex groups, a name
            // usable unquoted in the SQL.
            tableNameTemp = tableNameTemp.Replace(@"-", @"_");
            string sqlBuildTemp = string.Format("CREATE TEMPORARY TABLE {0} AS SELECT * FROM Files;", tableNameTemp);

            context.Connection.ExecuteNonQuery(sqlBuildTemp);

            string sql = string.Format("SELECT * FROM {0};", tableNameTemp);
            _reader = _context.Connection.ExecuteReader(sql);
        }

        public void Dispose()
        {
            _context.Dispose();
            if (_reader != null) _reader.Dispose();
        }

        public WebDriveFileInfo ReadItem()
        {
            if (_reader == null) return null;
            if( _reader.Read())
            {
                WebDriveFileInfo item = new WebDriveFileInfo();
                item.FromReader(_reader);
                return item;
            }

            return null;
        }

    }
}
