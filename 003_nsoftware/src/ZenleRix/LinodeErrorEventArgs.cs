/*
 * Carries an error code and description. The fields are internal, so handlers outside the assembly
 * reach them only through the getters.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeErrorEventArgs : EventArgs
    {
        internal string Charset;
        internal int _ErrorCode;
        internal string _Description;
        public int ErrorCode { get { return _ErrorCode; } }
        public string Description { get { return _Description; } }

        //Default constructor
        public LinodeErrorEventArgs() {}
    }
}
