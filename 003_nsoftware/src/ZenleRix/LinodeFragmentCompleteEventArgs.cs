/*
 * Reports a fragment number and a fragment count, and carries an Interrupt flag that handlers may
 * write.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeFragmentCompleteEventArgs : EventArgs
    {
        internal string Charset;
        internal int _FragmentNumber;
        internal int _FragmentCount;
        /// <summary>
        /// Interrupt has a public setter, so a handler can store a flag on this instance for any
        /// code holding the same object to read. As a bool field it starts as false.
        /// </summary>
        internal bool _Interrupt;
        public int FragmentNumber { get { return _FragmentNumber; } }
        public int FragmentCount { get { return _FragmentCount; } }
        public bool Interrupt { get { return _Interrupt; } set { _Interrupt = value; } }

        //Default constructor
        public LinodeFragmentCompleteEventArgs() {}
    }
}
