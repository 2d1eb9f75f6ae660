/*
 * Groups the overall cache size limit and server change-list polling with separate file and
 * directory validation settings for one site.
 */
namespace WelvoNor
{
    public class CacheParams
    {
        public bool EnableCacheSizeLimit { get; set; } = true;
        public int CacheSizeLimitMB { get; set; } = 1024;
        public int CacheLimitUnit { get; set; } = 0;
        /// <summary>
        /// A CacheLimitUnit of 0 reads CacheSizeLimitMB as megabytes; any other value reads the
        /// same number as gigabytes, so 1024 means either 1024 MB or 1024 GB.
        /// </summary>
        public long GetCacheLimitInBytes()
        {
            long limit;
            if (CacheLimitUnit == 0)
                limit = Utility.ConvertMegaBytesToBytes(CacheSizeLimitMB);
            else
                limit = Utility.ConvertGigaBytesToBytes(CacheSizeLimitMB);
            return limit;
        }

        public bool CustomizeCacheSettings { get; set; } = false;
        public bool ServerChangeListEnable { get; set; }
        public int ServerChangeListPollIntervalSeconds { get; set; } = 30;
        public bool UseDirectoryListToValidate { get; set; } = false;
        public CacheFileParams File = new CacheFileParams();
        public CacheFileParams Directory = new CacheFileParams();

        public CacheParams()
        {
        }
    }
}
