/*
 * Data holders for the cache's open files: each file's name, type, reference count and parent
 * folder, plus open file and folder totals and a list.
 */
using System.Collections.Generic;

namespace WelvoNor.CacheSystem
{
    public class CacheOpenFileInfo
    {
        public string FileName { get; set; }
        public string Type { get; set; }
        public int RefCounter { get; set; }
        public string ParentFolder { get; set; }

    }

    public class CacheOpenFileState
    {
        public int OpenFileCount { get; set; }
        public int OpenFolderCount { get; set; }
        public List<CacheOpenFileInfo> OpenFileList { get; set; } = new List<CacheOpenFileInfo>(); 
    }
}
