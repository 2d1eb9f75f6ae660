/*
 * Carries one header field name and its value as strings, set inside the assembly and read-only to
 * handlers.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeHeaderEventArgs : EventArgs
    {
        internal string Charset;
        internal string _Field;
        internal string _Value;
        public string Field { get { return _Field; } }
        public string Value { get { return _Value; } }

        //Default constructor
        public LinodeHeaderEventArgs() {}
    }
}
