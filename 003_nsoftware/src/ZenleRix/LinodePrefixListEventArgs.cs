/*
 * Carries one prefix string, set inside the assembly and read-only to handlers.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodePrefixListEventArgs : EventArgs
    {
        internal string Charset;
        internal string _Prefix;
        public string Prefix { get { return _Prefix; } }

        //Default constructor
        public LinodePrefixListEventArgs() {}
    }
}
