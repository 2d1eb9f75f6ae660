/*
 * Streams cache entries one at a time from batches that the readItems callback fills. The reader
 * keeps a cursor made of the last row id and the last-used time, and the callback advances both
 * through its ref parameters so that each new batch continues after the previous one.
 */
using System.Collections.Generic;

namespace WelvoNor.CacheSystem
{
    public class CacheDatabaseStreamReader
    {
        public int MaxItemsToCache { get; set; } = 250;
        public delegate bool OnReadItems(List<CacheInfo> items, ref long lastRowId, ref long lastUsedTime, int maxItemsToCache, CacheDatabase.DatabaseEnumerationOptions enumOptions);
        public OnReadItems readItems;
        private CacheDatabase.DatabaseEnumerationOptions _enumOptions;
        public string QuerySpec { get; set; }
        private List<CacheInfo> itemList = new List<CacheInfo>();
        private int _listIndex = 0;
        private long _lastRowId = 0;
        private long _lastUsedTime = 0;

        public CacheDatabaseStreamReader(CacheDatabase.DatabaseEnumerationOptions enumOptions)
        {
            _enumOptions = enumOptions;
        }

        public CacheInfo ReadItem()
        {
            CacheInfo ret = null;
            if (_listIndex >= itemList.Count)
            {
                // fetch more
                _listIndex = 0;
                // The callback is given the batch limit. With the default of 250, the first
                // ReadItem call fetches, and the 251st call fetches again once the index reaches
                // the count.
                readItems(itemList, ref _lastRowId, ref _lastUsedTime, MaxItemsToCache, _enumOptions);
            }
            // If the fetch left nothing at or after index 0, null is returned to the caller.
            if (_listIndex < itemList.Count)
            {
                ret = itemList[_listIndex++];
            }
            return ret;
        }
    }
}
