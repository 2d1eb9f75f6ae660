/*
 * Holds an error code and description for an asynchronous completion; code outside the assembly
 * can only read them, not set them.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeAsyncCompletedEventArgs : EventArgs
    {
        internal int _ErrorCode;
        internal string _Description;
        public int ErrorCode { get { return _ErrorCode; } }
        public string Description { get { return _Description; } }

        //Default constructor
        public LinodeAsyncCompletedEventArgs() {}
    }
}
