/*
 * Describes one listed object: its name, modification time, size, ETag, owner ID and name, upload
 * ID, version ID, and latest-version and deleted flags. Every public property is read-only, so
 * only code inside the assembly fills the backing fields.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeObjectListEventArgs : EventArgs
    {
        internal string Charset;
        internal string _ObjectName;
        internal string _LastModified;
        /// <summary>
        /// Size is a long, so sizes beyond the int range fit.
        /// </summary>
        internal long _Size;
        internal string _ETag;
        internal string _OwnerId;
        internal string _OwnerName;
        internal string _UploadId;
        internal string _VersionId;
        /// <summary>
        /// LatestVersion and Deleted are plain bools, and each reads false if it is never assigned.
        /// </summary>
        internal bool _LatestVersion;
        internal bool _Deleted;
        public string ObjectName { get { return _ObjectName; } }
        public string LastModified { get { return _LastModified; } }
        public long Size { get { return _Size; } }
        public string ETag { get { return _ETag; } }
        public string OwnerId { get { return _OwnerId; } }
        public string OwnerName { get { return _OwnerName; } }
        public string UploadId { get { return _UploadId; } }
        public string VersionId { get { return _VersionId; } }
        public bool LatestVersion { get { return _LatestVersion; } }
        public bool Deleted { get { return _Deleted; } }

        //Default constructor
        public LinodeObjectListEventArgs() {}
    }
}
