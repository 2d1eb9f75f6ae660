/*
 * Carries a log entry's integer level, its message text and a log type string. All three are set
 * internally and exposed through read-only properties.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeLogEventArgs : EventArgs
    {
        internal string Charset;
        internal int _LogLevel;
        internal string _Message;
        internal string _LogType;
        public int LogLevel { get { return _LogLevel; } }
        public string Message { get { return _Message; } }
        public string LogType { get { return _LogType; } }

        //Default constructor
        public LinodeLogEventArgs() {}
    }
}
