/*
 * Carries a chunk of transferred data as bytes, along with the direction, the running byte count
 * and a percentage.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeTransferEventArgs : EventArgs
    {
        internal string Charset;
        internal int _Direction;
        internal long _BytesTransferred;
        internal int _PercentDone;
        internal byte[] _TextB;
        public int Direction { get { return _Direction; } }
        public long BytesTransferred { get { return _BytesTransferred; } }
        public int PercentDone { get { return _PercentDone; } }
        /// <summary>
        /// TextB returns the stored array reference itself, so any change a handler makes to its
        /// contents is seen by everything else holding that array.
        /// </summary>
        public byte[] TextB { get { return _TextB; } }
        /// <summary>
        /// Text is rebuilt on each read by passing TextB and Charset to ics200k.a, and the result
        /// is not cached.
        /// </summary>
        public string Text { get { return nsoftware.core.j2cs.ics200k.a(TextB, Charset); } }

        //Default constructor
        public LinodeTransferEventArgs() {}
    }
}
