/*
 * Wraps a CacheDatabaseStreamReader whose batch callback is the database's OnListCacheItems. Each
 * ReadItem call returns the next cache entry, and a new batch is fetched from the database when
 * the current one is used up.
 */
using System.Data.Common;

namespace WelvoNor.CacheSystem
{
    public class CacheDatabaseEnumeration : WDResult
    {
        private LoggerInstance Log;
        private CacheDatabaseStreamReader reader;

        public CacheDatabaseEnumeration(CacheDatabase theDb, LoggerInstance theLogger, CacheDatabase.DatabaseEnumerationOptions enumOptions)
        {
            Log = theLogger;
            reader = new CacheDatabaseStreamReader(enumOptions);
            reader.readItems += new CacheDatabaseStreamReader.OnReadItems(theDb.OnListCacheItems);
        }

        public CacheInfo ReadItem()
        {
            return reader.ReadItem();
        }
    }
}
