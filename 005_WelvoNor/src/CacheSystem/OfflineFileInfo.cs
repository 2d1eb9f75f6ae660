/*
 * Record of an offline entry: its path, whether it is a directory, whether subdirectories are
 * included, and its flags and metadata text.
 */
using System;
using WelvoNor.Connectors;

namespace WelvoNor.CacheSystem
{
    public class OfflineFileInfo
    {
        public string   FileSpec { get; set; }
        public bool     IsDirectory { get; set; }
        public bool     IncludeSubdirectories { get; set; }
        public int      Flags { get; set; }
        public string   Metadata { get; set; }

    }

   

}
