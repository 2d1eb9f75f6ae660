/*
 * Reports progress as a direction code, bytes moved so far, total bytes and a whole-number
 * percentage.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeProgressEventArgs : EventArgs 
    {
        internal string Charset;
        internal int _Direction;
        internal long _BytesTransferred;
        internal long _TotalBytes;
        /// <summary>
        /// PercentDone is stored on its own and is not derived here from BytesTransferred and
        /// TotalBytes.
        /// </summary>
        internal int _PercentDone;
        public int Direction { get { return _Direction; } }
        public long BytesTransferred { get { return _BytesTransferred; } }
        public long TotalBytes { get { return _TotalBytes; } }
        public int PercentDone { get { return _PercentDone; } }

        //Default constructor
        public LinodeProgressEventArgs() { }
    }
}
