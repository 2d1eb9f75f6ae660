/*
 * Carries one bucket's name, creation date and owner ID and name, all as strings, for handlers to
 * read. Only code in the same assembly can set the backing fields.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeBucketListEventArgs : EventArgs
    {
        internal string Charset;
        internal string _BucketName;
        internal string _CreationDate;
        internal string _OwnerId;
        internal string _OwnerName;
        public string BucketName { get { return _BucketName; } }
        public string CreationDate { get { return _CreationDate; } }
        public string OwnerId { get { return _OwnerId; } }
        public string OwnerName { get { return _OwnerName; } }

        //Default constructor
        public LinodeBucketListEventArgs() {}
    }
}
