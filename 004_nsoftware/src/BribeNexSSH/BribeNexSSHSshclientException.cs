using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH
{
    /// <summary>
    /// Error type for this client, raised with the constructors below or wrapped from a core
    /// exception.
    /// </summary>
    public class BribeNexSSHSshclientException : BribeNexSSHException
    {
        public BribeNexSSHSshclientException() :
        base() { }
        public BribeNexSSHSshclientException(System.String msg) :
        base(msg) {}
        public BribeNexSSHSshclientException(String msg, Exception e) :
        base(msg, e) { }

        /// <summary>
        /// Internal only, so callers outside the assembly never build one straight from a core
        /// exception.
        /// </summary>
        internal BribeNexSSHSshclientException(iph200kq e) : base(e) {}
        
    }
}
