/*
 * Holds one remote item's name, ids, attributes, size, times, flags, ETag and metadata as
 * connectors fill it in. The constructor calls Initialize, so a new or reused instance starts with
 * empty strings, Normal attributes, zero length, DateTime.MinValue times and no flags or metadata.
 * The derived properties read these values, and Clone makes a shallow copy.
 */
using System;
using System.IO;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// A remote file or folder as a connector sees it; times are UTC unless a connector says
    /// otherwise.
    /// </summary>
    public class ConnectorFileInfo
    {
        public string FileSpec { get; set; }
        public string ServerFileId { get; set; }
        public string ServerParentFileId { get; set; }
        public FileAttributes FileAttributes { get; set; }
        public long FileLength { get; set; }
        public DateTime LastModifiedTime { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastAccessTime { get; set; }
        public ConnectorFileFlags Flags { get; set; }
        public string ETag { get; set; }
        public FileMetadata Metadata { get; set; }

        /// <summary>
        /// Only the Directory bit counts, so Normal or any other attributes make an item a file.
        /// </summary>
        public bool IsDirectory { get { return (FileAttributes & FileAttributes.Directory) != 0; } }
        public bool IsFile { get { return !IsDirectory; } }
        public bool IsSharedWithMe { get { return (Flags & ConnectorFileFlags.IsSharedWithMe) != 0; } }
        /// <summary>
        /// ToLocalTime treats a time of unspecified kind as UTC.
        /// </summary>
        public DateTime LastModifiedTimeLocal { get { return LastModifiedTime.ToLocalTime(); } }
        public DateTime CreationTimeLocal { get { return CreationTime.ToLocalTime(); } }

        public ConnectorFileInfo() { Initialize(); }

        public void Initialize()
        {
            FileSpec = string.Empty;
            ServerFileId = string.Empty;
            ServerParentFileId = string.Empty;
            FileAttributes = FileAttributes.Normal;
            FileLength = 0;
            LastModifiedTime = CreationTime = LastAccessTime = DateTime.MinValue;
            Flags = 0;
            ETag = string.Empty;
            Metadata = null;
        }

        public ConnectorFileInfo Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the same FileMetadata object as the
            // original.
            return (ConnectorFileInfo)MemberwiseClone();
        }
    }
}
