/*
 * Describes one listed part: its part number, the object name, modification time, size, ETag, and
 * owner ID and name. All are read-only to handlers and are filled through internal fields.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodePartListEventArgs : EventArgs
    {
        internal string Charset;
        /// <summary>
        /// PartNumber is an int while Size is a long. Both read zero if never assigned, because no
        /// constructor logic sets them.
        /// </summary>
        internal int _PartNumber;
        internal string _ObjectName;
        internal string _LastModified;
        internal long _Size;
        internal string _ETag;
        internal string _OwnerId;
        internal string _OwnerName;
        public int PartNumber { get { return _PartNumber; } }
        public string ObjectName { get { return _ObjectName; } }
        public string LastModified { get { return _LastModified; } }
        public long Size { get { return _Size; } }
        public string ETag { get { return _ETag; } }
        public string OwnerId { get { return _OwnerId; } }
        public string OwnerName { get { return _OwnerName; } }

        //Default constructor
        public LinodePartListEventArgs() {}
    }
}
