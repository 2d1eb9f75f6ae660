namespace WelvoNor.CacheSystem
{
    /// <summary>
    /// Cache counters guarded by one lock, so that each read, write and adjustment is atomic with
    /// respect to the others.
    /// </summary>
    public class CacheContents
    {
        private object myLock = new object();

        /// <summary>
        /// Returns the "clean" or "valid" files in this cache folder (does not include "modified/unsaved" files
        /// </summary>
        private int _fileCount = 0;
        /// <summary>
        /// Gets or set the number of files.
        /// </summary>
        /// <value>The file count.</value>
        public int FileCount
        {
            get
            {
                lock (myLock)
                {
                    return _fileCount;
                }
            }
            set
            {
                lock (myLock)
                {
                    _fileCount = value;
                }
            }
        }

        /// <summary>
        /// Adds a signed delta. Because a result below zero is clamped to 0, extra decrements
        /// cannot drive the count negative. Example: 2 + (-5) gives 0.
        /// </summary>
        public void ModifyFileCount(int add)
        {
            lock (myLock)
            {
                _fileCount += add;
                if (_fileCount < 0)
                    _fileCount = 0;
            }
        }

        /// <summary>
        /// Returns the "clean" or "valid" file bytes in this cache folder (does not include "modified/unsaved" files
        /// </summary>
        private long _totalFileBytes = 0;
        /// <summary>
        /// Gets or sets the total bytes.
        /// </summary>
        /// <value>The total bytes.</value>
        public long TotalFileBytes
        {
            get
            {
                lock (myLock)
                {
                    return _totalFileBytes;
                }
            }
            set
            {
                lock (myLock)
                {
                    _totalFileBytes = value;
                }
            }
        }

        /// <summary>
        /// Same clamping as the count: bytes never go below 0. Example: 100 + (-150) gives 0.
        /// </summary>
        public void ModifyTotalFileBytes(long add)
        {
            lock (myLock)
            {
                _totalFileBytes += add;
                if (_totalFileBytes < 0)
                    _totalFileBytes = 0;
            }
        }

        /// <summary>
        /// Indicate the number of cached directories that exist in this cache
        /// </summary>
        private int _directoryCount = 0;
        /// <summary>
        /// Gets or sets the directory count.
        /// </summary>
        /// <value>The directory count.</value>
        public int DirectoryCount
        {
            get
            {
                lock (myLock)
                {
                    return _directoryCount;
                }
            }
            set
            {
                lock (myLock)
                {
                    _directoryCount = value;
                }
            }
        }

        /// <summary>
        /// The directory count clamps at 0 the same way.
        /// </summary>
        public void ModifyDirectoryCount(int add)
        {
            lock (myLock)
            {
                _directoryCount += add;
                if (_directoryCount < 0)
                    _directoryCount = 0;
            }
        }

        /// <summary>
        /// Indicates the number of bytes used by cached directories in the cache cached
        /// </summary>
        private long _totalDirectoryBytes = 0;
        /// <summary>
        /// Gets or sets the total directory bytes.
        /// </summary>
        /// <value>The total directory bytes.</value>
        public long TotalDirectoryBytes
        {
            get
            {
                lock (myLock)
                {
                    return _totalDirectoryBytes;
                }
            }
            set
            {
                lock (myLock)
                {
                    _totalDirectoryBytes = value;
                }
            }
        }

        /// <summary>
        /// Directory bytes clamp at 0 the same way.
        /// </summary>
        public void ModifyTotalDirectoryBytes(long add)
        {
            lock (myLock)
            {
                _totalDirectoryBytes += add;
                if (_totalDirectoryBytes < 0)
                    _totalDirectoryBytes = 0;
            }
        }

        /// <summary>
        /// This si the TOTAL accounted bytes not including overhead of the file system.
        /// This include clean/available cached files as well as modified files not yet 
        /// uploaded
        /// </summary>
        private long _totalCacheBytes = 0;
        /// <summary>
        /// Gets or sets the total cache bytes.
        /// </summary>
        /// <value>The total cache bytes.</value>
        public long TotalCacheBytes
        {
            get
            {
                lock (myLock)
                {
                    return _totalCacheBytes;
                }
            }
            set
            {
                lock (myLock)
                {
                    _totalCacheBytes = value;
                }
            }
        }

        /// <summary>
        /// Total cache bytes clamp at 0 the same way. This total is not derived from the other
        /// counters and must be adjusted separately.
        /// </summary>
        public void ModifyTotalCacheBytes(long add)
        {
            lock (myLock)
            {
                _totalCacheBytes += add;
                if (_totalCacheBytes < 0)
                    _totalCacheBytes = 0;
            }
        }
    }
}
