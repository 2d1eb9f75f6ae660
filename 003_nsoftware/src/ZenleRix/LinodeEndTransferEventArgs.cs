/*
 * Reports the integer direction of a finished transfer, which handlers can read but not change.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeEndTransferEventArgs : EventArgs
    {
        internal string Charset;
        internal int _Direction;
        public int Direction { get { return _Direction; } }

        //Default constructor
        public LinodeEndTransferEventArgs() {}
    }
}
