using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
    /// <summary>
    /// Status arguments for a finished connection attempt; only the library sets the fields.
    /// </summary>
    public class SshclientConnectedEventArgs : EventArgs
    {
        internal string Charset;
        internal int _StatusCode;
        internal string _Description;

        // The status code supplied by the SSH server.
        public int StatusCode { get { return _StatusCode; } }

        // The optional description passed from the server.
        public string Description { get { return _Description; } }
    }

    /// <summary>
    /// One instance per connection step; ConnectionEvent names the step.
    /// </summary>
    public class SshclientConnectionStatusEventArgs : EventArgs
    {
        internal string Charset;
        internal string _ConnectionEvent;
        internal int _StatusCode;
        internal string _Description;

        // The name of the connection event reported.
        public string ConnectionEvent { get { return _ConnectionEvent; } }

        // A status code for the event.
        public int StatusCode { get { return _StatusCode; } }

        // A description of the event.
        public string Description { get { return _Description; } }
    }

    /// <summary>
    /// Same shape as the connected arguments, raised when the session ends.
    /// </summary>
    public class SshclientDisconnectedEventArgs : EventArgs
    {
        internal string Charset;
        internal int _StatusCode;
        internal string _Description;

        // The status code supplied by the SSH server.
        public int StatusCode { get { return _StatusCode; } }

        // The optional description passed from the server.
        public string Description { get { return _Description; } }
    }

    /// <summary>
    /// Error details passed to handlers; read-only for callers.
    /// </summary>
    public class SshclientErrorEventArgs : EventArgs
    {
        internal string Charset;
        internal int _ErrorCode;
        internal string _Description;

        // The SSH error code.
        public int ErrorCode { get { return _ErrorCode; } }

        // A description of the error.
        public string Description { get { return _Description; } }
    }

    /// <summary>
    /// LogType groups messages, and LogLevel lets a handler filter them by level.
    /// </summary>
    public class SshclientLogEventArgs : EventArgs
    {
        internal string Charset;
        internal int _LogLevel;
        internal string _Message;
        internal string _LogType;

        //The log level for the message.
        public int LogLevel { get { return _LogLevel; } }

        //The log message.
        public string Message { get { return _Message; } }

        //The type of log message.
        public string LogType { get { return _LogType; } }
    }

    public class SshclientSSHChannelClosedEventArgs : EventArgs
    {
        internal string Charset;
        internal string _ChannelId;

        // Id of the closed channel.
        public string ChannelId { get { return _ChannelId; } }
    }

    public class SshclientSSHChannelDataEventArgs : EventArgs
    {
        /// <summary>
        /// Charset is set internally and used only to turn the byte fields into strings; it never
        /// changes the bytes.
        /// </summary>
        internal string Charset;
        internal string _ChannelId;
        /// <summary>
        /// The raw bytes are returned as held, with no copy, so edits to the array made by a
        /// handler are seen by anything else holding it.
        /// </summary>
        internal byte[] _ChannelDataB;

        // ID of the channel where data was received.
        public string ChannelId { get { return _ChannelId; } }

        // The received data.
        public byte[] ChannelDataB { get { return _ChannelDataB; } }

        // The received data as a string.
        public string ChannelData { get { return iph200n.a(ChannelDataB, Charset); } }
    }

    public class SshclientSSHChannelEOFEventArgs : EventArgs
    {
        internal string Charset;
        internal string _ChannelId;

        // ID of the channel reaching EOF.
        public string ChannelId { get { return _ChannelId; } }
    }

    public class SshclientSSHChannelOpenedEventArgs : EventArgs
    {
        internal string Charset;
        internal string _ChannelId;

        // ID of the opened SSH channel.
        public string ChannelId { get { return _ChannelId; } }
    }

    public class SshclientSSHChannelOpenRequestEventArgs : EventArgs
    {
        internal string Charset;
        internal string _ChannelId;
        internal string _Service;
        internal byte[] _ParametersB;
        /// <summary>
        /// The only value here the handler writes back; whatever it holds when the handler returns
        /// is what the client reads.
        /// </summary>
        internal bool _Accept;

        // ID of the SSH channel being requested.
        public string ChannelId { get { return _ChannelId; } }

        // The name of the service requested.
        public string Service { get { return _Service; } }

        // Any additional data supplied by the server.
        public byte[] ParametersB { get { return _ParametersB; } }

        // Any additional data supplied by the server, as a string.
        public string Parameters { get { return iph200n.a(ParametersB, Charset); } }

        // Whether or not to accept the incoming channel.
        public bool Accept { get { return _Accept; } set { _Accept = value; } }
    }

    public class SshclientSSHChannelReadyToSendEventArgs : EventArgs
    {
        internal string Charset;
        internal string _ChannelId;

        // ID of the ready channel.
        public string ChannelId { get { return _ChannelId; } }
    }

    public class SshclientSSHChannelRequestEventArgs : EventArgs
    {
        internal string Charset;
        internal string _ChannelId;
        internal string _RequestType;
        internal byte[] _PacketB;
        /// <summary>
        /// Settable, so the handler's answer to the request is read back from this field after the
        /// event.
        /// </summary>
        internal bool _Success;

        // ID of the SSH channel associated with the request.
        public string ChannelId { get { return _ChannelId; } }

        // The name of the request.
        public string RequestType { get { return _RequestType; } }

        // The request packet.
        public byte[] PacketB { get { return _PacketB; } }

        // The request packet as a string.
        public string Packet { get { return iph200n.a(PacketB, Charset); } }

        // Success status for the request
        public bool Success { get { return _Success; } set { _Success = value; } }
    }

    /// <summary>
    /// Unlike the request event above, this one has no settable field, so the handler cannot send
    /// an answer through it.
    /// </summary>
    public class SshclientSSHChannelRequestedEventArgs : EventArgs
    {
        internal string Charset;
        internal string _ChannelId;
        internal string _RequestType;
        internal byte[] _PacketB;

        // ID of the SSH channel being requested.
        public string ChannelId { get { return _ChannelId; } }

        // The requested request packet type.
        public string RequestType { get { return _RequestType; } }

        // The requested packet.
        public byte[] PacketB { get { return _PacketB; } }

        // The requested packet as a string.
        public string Packet { get { return iph200n.a(PacketB, Charset); } }
    }

    /// <summary>
    /// Packet is read and written as a string, with no byte form, so the handler both reads and
    /// replaces it here.
    /// </summary>
    public class SshclientSSHCustomAuthEventArgs : EventArgs
    {
        internal string Charset;
        internal string _Packet;

        // Packet data to be sent to the server.
        public string Packet { get { return _Packet; } set { _Packet = value; } }
    }

    /// <summary>
    /// One prompt per instance; Response is the only value the handler sets.
    /// </summary>
    public class SshclientSSHKeyboardInteractiveEventArgs : EventArgs
    {
        internal string Charset;
        internal string _Name;
        internal string _Instructions;
        internal string _Prompt;
        internal string _Response;
        /// <summary>
        /// Read-only; it tells the handler how to show what the user types and is not sent back.
        /// </summary>
        internal bool _EchoResponse;

        // The name of the request, if any, from the server.
        public string Name { get { return _Name; } }

        // Any instructions from the server.
        public string Instructions { get { return _Instructions; } }

        // The prompt to display for this request.
        public string Prompt { get { return _Prompt; } }

        // The textual response to the prompt.
        public string Response { get { return _Response; } set { _Response = value; } }

        // Whether the response should be echoed.
        public bool EchoResponse { get { return _EchoResponse; } }
    }

    /// <summary>
    /// The client reads Accept after the handler returns to decide whether to go on with the host
    /// key.
    /// </summary>
    public class SshclientSSHServerAuthenticationEventArgs : EventArgs
    {
        internal string Charset;
        internal byte[] _HostKeyB;
        internal string _Fingerprint;
        internal string _KeyAlgorithm;
        internal string _CertSubject;
        internal string _CertIssuer;
        internal string _Status;
        /// <summary>
        /// Writable so the handler can overrule the decision on the host key.
        /// </summary>
        internal bool _Accept;

        // Server's host key.
        public byte[] HostKeyB { get { return _HostKeyB; } }

        // Server's host key as a string.
        public string HostKey { get { return iph200n.a(HostKeyB, Charset); } }

        // Host key fingerprint.
        public string Fingerprint { get { return _Fingerprint; } }

        // The public key algorithm.
        public string KeyAlgorithm { get { return _KeyAlgorithm; } }

        // The subject of the server certificate.
        public string CertSubject { get { return _CertSubject; } }

        // The issuer of the server certificate.
        public string CertIssuer { get { return _CertIssuer; } }

        // A status message about the key.
        public string Status { get { return _Status; } }

        // Indicates whether to accept the server host key.
        public bool Accept { get { return _Accept; } set { _Accept = value; } }
    }

    public class SshclientSSHStatusEventArgs : EventArgs
    {
        internal string Charset;
        internal string _Message;

        // A status message from the SSH subsystem.
        public string Message { get { return _Message; } }
    }

    /// <summary>
    /// The only args type with no Charset field, since it carries no byte data to decode.
    /// </summary>
    public class SshclientAsyncCompletedEventArgs : EventArgs
    {
        internal int _ErrorCode;
        internal string _Description;

        // A code indicating the error that is associated with this event.
        public int ErrorCode { get { return _ErrorCode; } }

        // A description of the error associated with this event.
        public string Description { get { return _Description; } }
    }
}
