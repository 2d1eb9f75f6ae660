/*
 * Carries one metadata name and value pair as strings, which handlers can read but not change.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeMetadataListEventArgs : EventArgs
    {
        internal string Charset;
        internal string _Name;
        internal string _Value;
        public string Name { get { return _Name; } }
        public string Value { get { return _Value; } }

        //Default constructor
        public LinodeMetadataListEventArgs() {}
    }
}
