/*
 * Carries one status message string, set inside the assembly and exposed read-only.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeSSLStatusEventArgs : EventArgs
    {
        internal string Charset;
        internal string _Message;
        public string Message { get { return _Message; } }

        //Default constructor
        public LinodeSSLStatusEventArgs() {}
    }
}
