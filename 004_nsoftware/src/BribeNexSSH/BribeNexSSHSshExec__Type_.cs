/*
 * Defines an exception type and the event-argument classes for Sexec events. Each argument class
 * pairs internal backing fields with public properties, so only code in this assembly can assign
 * the values, while outside handlers mostly read them. Three properties also have setters (Packet,
 * Response and Accept), so a handler can write a value back into the same object it received.
 * Byte-array payloads are exposed twice: as the raw bytes, and as a string computed on each read
 * from those bytes and the internal Charset field.
 */
using System;

namespace nsoftware.BribeNexSSH
{
    public class BribeNexSSHSexecException : BribeNexSSHException
    {
        // Wrapper/derived exception class.
        public BribeNexSSHSexecException() : base() { }
        public BribeNexSSHSexecException(string msg) : base(msg) { }
        /// <summary>
        /// Internal, so only this assembly can build the exception from an iph200kq value, which is
        /// handed straight to the base constructor.
        /// </summary>
        internal BribeNexSSHSexecException(nsoftware.core.iph200kq e) : base(e) {}
        public BribeNexSSHSexecException(string msg, Exception e) : base(msg, e) { }
    }

    public class SexecConnectedEventArgs : EventArgs
    {

        public SexecConnectedEventArgs() : base() {}

        /// <summary>
        /// Charset is internal and has no public property; nothing in this class reads it, unlike
        /// the byte-carrying classes, where it feeds the string property.
        /// </summary>
        internal string Charset;

        internal int _StatusCode;
        public int StatusCode { get { return _StatusCode;} }

        internal string _Description;
        public string Description { get { return _Description;} }
    }

    public class SexecConnectionStatusEventArgs : EventArgs
    {

        public SexecConnectionStatusEventArgs() : base() {}

        internal string Charset;

        internal string _ConnectionEvent;
        public string ConnectionEvent { get { return _ConnectionEvent;} }

        internal int _StatusCode;
        public int StatusCode { get { return _StatusCode;} }

        internal string _Description;
        public string Description { get { return _Description;} }
    }

    public class SexecDisconnectedEventArgs : EventArgs
    {

        public SexecDisconnectedEventArgs() : base() {}

        internal string Charset;

        internal int _StatusCode;
        public int StatusCode { get { return _StatusCode;} }

        internal string _Description;
        public string Description { get { return _Description;} }
    }

    public class SexecErrorEventArgs : EventArgs
    {

        public SexecErrorEventArgs() : base() {}

        internal string Charset;

        internal int _ErrorCode;
        public int ErrorCode { get { return _ErrorCode;} }

        internal string _Description;
        public string Description { get { return _Description;} }
    }

    public class SexecLogEventArgs : EventArgs
    {

        public SexecLogEventArgs() : base() {}

        internal string Charset;

        internal int _LogLevel;
        public int LogLevel { get { return _LogLevel;} }

        internal string _Message;
        public string Message { get { return _Message;} }

        internal string _LogType;
        public string LogType { get { return _LogType;} }
    }

    public class SexecSSHCustomAuthEventArgs : EventArgs
    {

        public SexecSSHCustomAuthEventArgs() : base() {}

        internal string Charset;

        internal string _Packet;
        /// <summary>
        /// Packet is read-write: a handler can replace the value, and any code still holding this
        /// object sees the new string after the handler returns.
        /// </summary>
        public string Packet { get { return _Packet;} set { _Packet = value;} }
    }

    public class SexecSSHKeyboardInteractiveEventArgs : EventArgs
    {

        public SexecSSHKeyboardInteractiveEventArgs() : base() {}

        internal string Charset;

        internal string _Name;
        public string Name { get { return _Name;} }

        internal string _Instructions;
        public string Instructions { get { return _Instructions;} }

        internal string _Prompt;
        public string Prompt { get { return _Prompt;} }

        internal string _Response;
        /// <summary>
        /// Response is the only writable member here; the name, instructions, prompt and echo flag
        /// are read-only to handlers.
        /// </summary>
        public string Response { get { return _Response;} set { _Response = value;} }

        internal bool _EchoResponse;
        public bool EchoResponse { get { return _EchoResponse;} }
    }

    public class SexecSSHServerAuthenticationEventArgs : EventArgs
    {

        public SexecSSHServerAuthenticationEventArgs() : base() {}

        internal string Charset;

        internal byte[] _HostKeyB;
        public byte[] HostKeyB { get { return _HostKeyB;} }

        /// <summary>
        /// Computed on every read by passing HostKeyB and Charset to iph200n.a; nothing is cached,
        /// so a change to _HostKeyB or Charset changes the next result.
        /// </summary>
        public string HostKey { get { return core.j2cs.iph200n.a(HostKeyB, Charset);} }

        internal string _Fingerprint;
        public string Fingerprint { get { return _Fingerprint;} }

        internal string _KeyAlgorithm;
        public string KeyAlgorithm { get { return _KeyAlgorithm;} }

        internal string _CertSubject;
        public string CertSubject { get { return _CertSubject;} }

        internal string _CertIssuer;
        public string CertIssuer { get { return _CertIssuer;} }

        internal string _Status;
        public string Status { get { return _Status;} }

        internal bool _Accept;
        /// <summary>
        /// Accept is writable so a handler can change it; before that it holds whatever internal
        /// code assigned to _Accept, or false if nothing did.
        /// </summary>
        public bool Accept { get { return _Accept;} set { _Accept = value;} }
    }

    public class SexecSSHStatusEventArgs : EventArgs
    {

        public SexecSSHStatusEventArgs() : base() {}

        internal string Charset;

        internal string _Message;
        public string Message { get { return _Message;} }
    }

    public class SexecStderrEventArgs : EventArgs
    {

        public SexecStderrEventArgs() : base() {}

        internal string Charset;

        internal byte[] _TextB;
        public byte[] TextB { get { return _TextB;} }

        /// <summary>
        /// Text is derived, not stored: each read passes TextB and Charset to iph200n.a again.
        /// </summary>
        public string Text { get { return core.j2cs.iph200n.a(TextB, Charset);} }
    }

    public class SexecStdoutEventArgs : EventArgs
    {

        public SexecStdoutEventArgs() : base() {}

        internal string Charset;

        internal byte[] _TextB;
        public byte[] TextB { get { return _TextB;} }

        /// <summary>
        /// Same derivation as the stderr class: TextB and Charset go to iph200n.a on each read.
        /// </summary>
        public string Text { get { return core.j2cs.iph200n.a(TextB, Charset);} }
    }

    public class SexecAsyncCompletedEventArgs : EventArgs
    {

        /// <summary>
        /// Unlike the other argument classes, this one has no Charset field and no byte data.
        /// </summary>
        public SexecAsyncCompletedEventArgs() : base() {}

        internal int _ErrorCode;
        public int ErrorCode { get { return _ErrorCode;} }

        internal string _Description;
        public string Description { get { return _Description;} }
    }
}
