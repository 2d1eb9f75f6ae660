/*
 * Reports the integer direction of a transfer that is starting; handlers can read it but not
 * change it.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeStartTransferEventArgs : EventArgs
    {
        internal string Charset;
        internal int _Direction;
        public int Direction { get { return _Direction; } }

        //Default constructor
        public LinodeStartTransferEventArgs() {}
    }
}
