/*
 * Passes a server certificate's raw bytes, subject, issuer and status to handlers, and lets them
 * set Accept.
 */
using System;

namespace nsoftware.ZenleRix
{
    public class LinodeSSLServerAuthenticationEventArgs : EventArgs
    {
        internal string Charset;
        internal byte[] _CertEncodedB;
        internal string _CertSubject;
        internal string _CertIssuer;
        internal string _Status;
        internal bool _Accept;
        public byte[] CertEncodedB { get { return _CertEncodedB; } }
        /// <summary>
        /// CertEncoded is rebuilt on every read by passing CertEncodedB and Charset to ics200k.a.
        /// Nothing is cached, so keep the result if you need it more than once.
        /// </summary>
        public String CertEncoded { get { return nsoftware.core.j2cs.ics200k.a(CertEncodedB, Charset); } }
        public string CertSubject { get { return _CertSubject; } }
        public string CertIssuer { get { return _CertIssuer; } }
        public string Status { get { return _Status; } }
        /// <summary>
        /// Accept starts as false, like any bool field. Its setter is the only way a handler writes
        /// back to this instance.
        /// </summary>
        public bool Accept { get { return _Accept; } set { _Accept = value; } }

        //Default constructor
        public LinodeSSLServerAuthenticationEventArgs() {}
    }
}
