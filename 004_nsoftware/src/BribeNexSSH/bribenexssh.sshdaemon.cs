using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
  /// <summary>Details about errors and exceptions.</summary>
  public class BribeNexSSHSshdaemonException : BribeNexSSHException
  {
    /// <summary>
    /// These public constructors mirror the standard Exception overloads, so the type can be
    /// created and rethrown like any exception.
    /// </summary>
    public BribeNexSSHSshdaemonException() {
    }
    public BribeNexSSHSshdaemonException(string msg) : base(msg) {
    }
    public BribeNexSSHSshdaemonException(string msg, Exception e) : base(msg, e) {
    }
    /// <summary>
    /// This overload is internal, so only code in this assembly can wrap a CoreException into this
    /// type. The base class decides how the message and code are carried over.
    /// </summary>
    internal BribeNexSSHSshdaemonException(nsoftware.core.iph200kq e) : base(e) {
    } 
  }

  /// <summary>
  ///   Information about the connected event from a server.
  /// </summary>
  /// <remarks>
  ///   Information about the connected event from a server.
  /// </remarks>
  public class SshdaemonConnectedEventArgs : EventArgs {
    /// <summary>
    /// Charset is assigned only inside this assembly. In these types no member reads it, and it
    /// matters only where a byte array is turned into text.
    /// </summary>
    internal string Charset;
    /// <summary>
    /// The underscore fields are internal so that the component can fill them in. Callers see only
    /// the getters.
    /// </summary>
    internal string _ConnectionId;
    internal int _StatusCode;
    internal string _Description;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   The status code.
    /// </summary>
    /// <remarks>
    ///   The status of the connection as a numeric code.
    /// </remarks>
    public int StatusCode
    {
      get { return _StatusCode;}
    }
    
    /// <summary>
    ///   The status message.
    /// </summary>
    /// <remarks>
    ///   The status code expressed as a readable message.
    /// </remarks>
    public string Description
    {
      get { return _Description;}
    }
    
    
    /// <summary>
    /// Every argument type has a public parameterless constructor. Its fields keep their default
    /// values until code in this assembly fills them, so an instance built outside the component
    /// holds nulls, zeros and false.
    /// </summary>
    public SshdaemonConnectedEventArgs() {
    }
  } // SshdaemonConnectedEventArgs
  /// <summary>
  ///   Information about an incoming connection request.
  /// </summary>
  /// <remarks>
  ///   Information about an incoming connection request.
  /// </remarks>
  public class SshdaemonConnectionRequestEventArgs : EventArgs {
    internal string Charset;
    internal string _Address;
    /// <summary>
    /// The source port is held as a plain int, and no range check is made here.
    /// </summary>
    internal int _Port;
    /// <summary>
    /// As a bool field, this starts false unless assigned internally before raising.
    /// </summary>
    internal bool _Accept;
    
    /// <summary>
    ///   The Address of the requesting client.
    /// </summary>
    /// <remarks>
    ///   The network address of the client requesting a connection, in IPv4 or IPv6 format.
    /// </remarks>
    public string Address
    {
      get { return _Address;}
    }
    
    /// <summary>
    ///   The source port of the requesting client.
    /// </summary>
    /// <remarks>
    ///   The source port of the connection.
    /// 
    /// This is the source port of the client that is requesting a connection.
    /// </remarks>
    public int Port
    {
      get { return _Port;}
    }
    
    /// <summary>
    ///   Indicates whether the connection request is accepted.
    /// </summary>
    /// <remarks>
    ///   This parameter indicates whether the connection should be accepted or not.
    /// </remarks>
    public bool Accept
    {
      get  { return _Accept; }
      // The handler's last write is the answer for this connection request. Address and Port are
      // read-only, so this is the only thing the handler can change.
      set { _Accept = value; }
    }
    
    
    public SshdaemonConnectionRequestEventArgs() {
    }
  } // SshdaemonConnectionRequestEventArgs
  /// <summary>
  ///   Information about the disconnected event.
  /// </summary>
  /// <remarks>
  ///   Information about the disconnected event.
  /// </remarks>
  public class SshdaemonDisconnectedEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionId;
    internal int _StatusCode;
    internal string _Description;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   The status code.
    /// </summary>
    /// <remarks>
    ///   The status of the connection as a numeric code.
    /// </remarks>
    public int StatusCode
    {
      get { return _StatusCode;}
    }
    
    /// <summary>
    ///   The status message.
    /// </summary>
    /// <remarks>
    ///   The status code expressed as a readable message.
    /// </remarks>
    public string Description
    {
      get { return _Description;}
    }
    
    
    public SshdaemonDisconnectedEventArgs() {
    }
  } // SshdaemonDisconnectedEventArgs
  /// <summary>
  ///   Information about errors during data delivery.
  /// </summary>
  /// <remarks>
  ///   Information about errors during data delivery.
  /// </remarks>
  public class SshdaemonErrorEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionId;
    internal int _ErrorCode;
    internal string _Description;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   The error code.
    /// </summary>
    /// <remarks>
    ///   A numeric error code reporting details about the error.
    /// </remarks>
    public int ErrorCode
    {
      get { return _ErrorCode;}
    }
    
    /// <summary>
    ///   The error description.
    /// </summary>
    /// <remarks>
    ///   The error code expressed as a readable message.
    /// </remarks>
    public string Description
    {
      get { return _Description;}
    }
    
    
    public SshdaemonErrorEventArgs() {
    }
  } // SshdaemonErrorEventArgs
  /// <summary>
  ///   Logging information.
  /// </summary>
  /// <remarks>
  ///   Logging information.
  /// </remarks>
  public class SshdaemonLogEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionId;
    /// <summary>
    /// The level is held as a raw int with no range enforced here.
    /// </summary>
    internal int _LogLevel;
    internal string _Message;
    internal string _LogType;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   The level of detail that is logged.
    /// </summary>
    /// <remarks>
    ///   The verbosity level log message.
    /// </remarks>
    public int LogLevel
    {
      get { return _LogLevel;}
    }
    
    /// <summary>
    ///   The log message from the component.
    /// </summary>
    /// <remarks>
    ///   The log message from the component.
    /// </remarks>
    public string Message
    {
      get { return _Message;}
    }
    
    /// <summary>
    ///   The type of log message.
    /// </summary>
    /// <remarks>
    ///   The type of log message.
    /// </remarks>
    public string LogType
    {
      get { return _LogType;}
    }
    
    
    public SshdaemonLogEventArgs() {
    }
  } // SshdaemonLogEventArgs
  /// <summary>
  ///   Information about the SSHChannelClosed event.
  /// </summary>
  /// <remarks>
  ///    Information about the SSHChannelClosed event.
  /// </remarks>
  public class SshdaemonSSHChannelClosedEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionId;
    internal string _ChannelId;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   A unique identifier for the channel.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different channels. Use this parameter to identify the 
    /// channel that the event refers to.
    /// </remarks>
    public string ChannelId
    {
      get { return _ChannelId;}
    }
    
    
    public SshdaemonSSHChannelClosedEventArgs() {
    }
  } // SshdaemonSSHChannelClosedEventArgs
  /// <summary>
  ///   Information about incoming channel data.
  /// </summary>
  /// <remarks>
  ///    Information about incoming channel data.
  /// </remarks>
  public class SshdaemonSSHChannelDataInEventArgs : EventArgs {
    /// <summary>
    /// Charset selects the text encoding for Data. If it is left unset, Data is decoded with
    /// whatever null or empty Charset the codec is given.
    /// </summary>
    internal string Charset;
    internal string _ConnectionId;
    internal string _ChannelId;
    internal byte[] _DataB;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   A unique identifier for the channel.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different channels. Use this parameter to identify the 
    /// channel that the event refers to.
    /// </remarks>
    public string ChannelId
    {
      get { return _ChannelId;}
    }
    
    /// <summary>
    ///   Incoming channel data.
    /// </summary>
    /// <remarks>
    ///   Incoming SSH channel data.
    /// </remarks>
    public byte[] DataB
    {
      // The getter hands back the stored array itself, not a copy. A handler that writes into it
      // changes what DataB and Data return for the rest of this event.
      get { return _DataB;}
    }
    
    /// <summary>
    ///   Incoming channel data.
    /// </summary>
    /// <remarks>
    ///   Incoming SSH channel data.
    /// </remarks>
    public string Data {
      get {
        // The text is decoded from DataB with Charset on every read, so each call builds a new
        // string and DataB stays the single source of the content. A handler that needs both forms
        // should decode once and keep the result.
        return nsoftware.core.j2cs.iph200n.a(DataB, Charset);
      }
    }
    
    
    public SshdaemonSSHChannelDataInEventArgs() {
    }
  } // SshdaemonSSHChannelDataInEventArgs
  /// <summary>
  ///   Information about incoming channel EOF notifications.
  /// </summary>
  /// <remarks>
  ///   Information about incoming channel EOF notifications.
  /// </remarks>
  public class SshdaemonSSHChannelEOFEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionId;
    internal string _ChannelId;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   A unique identifier for the channel.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different channels. Use this parameter to identify the 
    /// channel that the event refers to.
    /// </remarks>
    public string ChannelId
    {
      get { return _ChannelId;}
    }
    
    
    public SshdaemonSSHChannelEOFEventArgs() {
    }
  } // SshdaemonSSHChannelEOFEventArgs
  /// <summary>
  ///   Information about the SSHChannelOpened event.
  /// </summary>
  /// <remarks>
  ///    Information about the SSHChannelOpened event.
  /// </remarks>
  public class SshdaemonSSHChannelOpenedEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionId;
    internal string _ChannelId;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   A unique identifier for the channel.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different channels. Use this parameter to identify the 
    /// channel that the event refers to.
    /// </remarks>
    public string ChannelId
    {
      get { return _ChannelId;}
    }
    
    
    public SshdaemonSSHChannelOpenedEventArgs() {
    }
  } // SshdaemonSSHChannelOpenedEventArgs
  /// <summary>
  ///   Information about a request to open a channel.
  /// </summary>
  /// <remarks>
  ///   Information about a request to open a channel.
  /// </remarks>
  public class SshdaemonSSHChannelOpenRequestEventArgs : EventArgs {
    /// <summary>
    /// Charset is what Parameters decodes with. It is filled in internally before the event is
    /// raised.
    /// </summary>
    internal string Charset;
    internal string _ConnectionId;
    internal string _ChannelId;
    internal string _Service;
    internal byte[] _ParametersB;
    /// <summary>
    /// As a bool field, this starts false unless it is set before the event is raised. A handler
    /// that never touches Accept therefore leaves whatever value it was raised with.
    /// </summary>
    internal bool _Accept;
    
    /// <summary>
    ///   A unique identifier for the SSH Connection.
    /// </summary>
    /// <remarks>
    ///   This parameter is a unique identifier for the client connection to the server.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   A unique identifier for the new SSH Channel.
    /// </summary>
    /// <remarks>
    ///   A unique identifier for the client channel.
    /// </remarks>
    public string ChannelId
    {
      get { return _ChannelId;}
    }
    
    /// <summary>
    ///   The type of service, e.g. shell.
    /// </summary>
    /// <remarks>
    ///   The type of service being requested, e.g. shell.
    /// </remarks>
    public string Service
    {
      get { return _Service;}
    }
    
    /// <summary>
    ///   Additional param data extracted from the packet. (as byte[]).
    /// </summary>
    /// <remarks>
    ///   Additional param data extracted from the packet. See the SSH standard for more details on the received packets.
    /// </remarks>
    public byte[] ParametersB
    {
      // The stored array is returned as is, so writes by the caller are seen by Parameters and by
      // anything else holding this instance.
      get { return _ParametersB;}
    }
    
    /// <summary>
    ///   Additional param data extracted from the packet. (As string).
    /// </summary>
    /// <remarks>
    ///   Additional param data extracted from the packet. See the SSH standard for more details on the received packets.
    /// </remarks>
    public string Parameters {
      get {
        // Parameters is derived from ParametersB with Charset on every read. Nothing is cached, so
        // a change to the bytes shows up in the next read of this property.
        return nsoftware.core.j2cs.iph200n.a(ParametersB, Charset);
      }
    }
    
    /// <summary>
    ///   Determines if the new channel should be accepted or rejected.
    /// </summary>
    /// <remarks>
    ///   Determines if the new channel should be accepted or rejected.
    /// </remarks>
    public bool Accept
    {
      get  { return _Accept; }
      // The value left here when the handler returns decides the channel. Only the last assignment
      // counts.
      set { _Accept = value; }
    }
    
    
    public SshdaemonSSHChannelOpenRequestEventArgs() {
    }
  } // SshdaemonSSHChannelOpenRequestEventArgs
  /// <summary>
  ///   Indicates the component is able to send more channel data.
  /// </summary>
  /// <remarks>
  ///   Indicates the component is able to send more channel data.
  /// </remarks>
  public class SshdaemonSSHChannelReadyToSendEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionId;
    internal string _ChannelId;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   A unique identifier for the channel.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different channels. Use this parameter to identify the 
    /// channel that the event refers to.
    /// </remarks>
    public string ChannelId
    {
      get { return _ChannelId;}
    }
    
    
    public SshdaemonSSHChannelReadyToSendEventArgs() {
    }
  } // SshdaemonSSHChannelReadyToSendEventArgs
  /// <summary>
  ///   Channel request.
  /// </summary>
  /// <remarks>
  ///    Channel request.
  /// </remarks>
  public class SshdaemonSSHChannelRequestEventArgs : EventArgs {
    /// <summary>
    /// This is the channel request form that takes a reply. Success is its only writable member,
    /// and it is how the handler's verdict gets back to the component.
    /// </summary>
    internal string Charset;
    internal string _ConnectionId;
    internal string _ChannelId;
    internal string _RequestType;
    internal byte[] _PacketB;
    /// <summary>
    /// As a bool field, this starts false unless code in this assembly assigns it before the event
    /// is raised.
    /// </summary>
    internal bool _Success;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   A unique identifier for the channel.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different channels. Use this parameter to identify the 
    /// channel that the event refers to.
    /// </remarks>
    public string ChannelId
    {
      get { return _ChannelId;}
    }
    
    /// <summary>
    ///   Incoming request type.
    /// </summary>
    /// <remarks>
    ///   The type of incoming request.
    /// </remarks>
    public string RequestType
    {
      get { return _RequestType;}
    }
    
    /// <summary>
    ///   Additional packet param data (as byte[]).
    /// </summary>
    /// <remarks>
    ///   Additional packet param data. See the SSH standard for more details on the received packets.
    /// </remarks>
    public byte[] PacketB
    {
      // The array is returned without copying. Changing its bytes also changes what Packet decodes
      // to afterwards.
      get { return _PacketB;}
    }
    
    /// <summary>
    ///   Additional packet param data (As string).
    /// </summary>
    /// <remarks>
    ///   Additional packet param data. See the SSH standard for more details on the received packets.
    /// </remarks>
    public string Packet {
      get {
        // Packet is decoded from PacketB with Charset each time it is read. Binary request data
        // may not survive the text form, so PacketB is the one to parse.
        return nsoftware.core.j2cs.iph200n.a(PacketB, Charset);
      }
    }
    
    /// <summary>
    ///   Indicates whether the request should be fulfilled or rejected.
    /// </summary>
    /// <remarks>
    ///   Indicates whether the request should be fulfilled or rejected.
    /// </remarks>
    public bool Success
    {
      get  { return _Success; }
      // The value the handler leaves here after returning is the decision. Setting it more than
      // once keeps only the last write.
      set { _Success = value; }
    }
    
    
    public SshdaemonSSHChannelRequestEventArgs() {
    }
  } // SshdaemonSSHChannelRequestEventArgs
  /// <summary>
  ///   Channel request.
  /// </summary>
  /// <remarks>
  ///    Channel request.
  /// </remarks>
  public class SshdaemonSSHChannelRequestedEventArgs : EventArgs {
    /// <summary>
    /// This type carries the same fields as SshdaemonSSHChannelRequestEventArgs but has no Success
    /// member. A handler receiving it can read the request but cannot answer it through these
    /// arguments.
    /// </summary>
    internal string Charset;
    internal string _ConnectionId;
    internal string _ChannelId;
    internal string _RequestType;
    internal byte[] _PacketB;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   A unique identifier for the channel.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different channels. Use this parameter to identify the 
    /// channel that the event refers to.
    /// </remarks>
    public string ChannelId
    {
      get { return _ChannelId;}
    }
    
    /// <summary>
    ///   Incoming request type.
    /// </summary>
    /// <remarks>
    ///   The type of incoming request.
    /// </remarks>
    public string RequestType
    {
      get { return _RequestType;}
    }
    
    /// <summary>
    ///   Additional packet param data (as byte[]).
    /// </summary>
    /// <remarks>
    ///   Additional packet param data. See the SSH standard for more details on the received packets.
    /// </remarks>
    public byte[] PacketB
    {
      // This returns the same stored array on every call, so edits made through it are shared with
      // Packet.
      get { return _PacketB;}
    }
    
    /// <summary>
    ///   Additional packet param data (As string).
    /// </summary>
    /// <remarks>
    ///   Additional packet param data. See the SSH standard for more details on the received packets.
    /// </remarks>
    public string Packet {
      get {
        // This decodes PacketB with Charset on each read, in the same way as the fulfillable
        // request type. The decoded text is never stored.
        return nsoftware.core.j2cs.iph200n.a(PacketB, Charset);
      }
    }
    
    public SshdaemonSSHChannelRequestedEventArgs() {
    }
  } // SshdaemonSSHChannelRequestedEventArgs
  /// <summary>
  ///   Information about SSH service requests.
  /// </summary>
  /// <remarks>
  ///   Information about SSH service requests.
  /// </remarks>
  public class SshdaemonSSHServiceRequestEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionId;
    internal string _Service;
    /// <summary>
    /// As a bool field, this starts false unless assigned before the event is raised.
    /// </summary>
    internal bool _Accept;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   The type of service being requested.
    /// </summary>
    /// <remarks>
    ///   The type of service being requested.
    /// </remarks>
    public string Service
    {
      get { return _Service;}
    }
    
    /// <summary>
    ///   Whether the service should be provided.
    /// </summary>
    /// <remarks>
    ///   Whether the service should be provided. Your application's logic will set this
    /// parameter once it examines the service availability and policies.
    /// </remarks>
    public bool Accept
    {
      get  { return _Accept; }
      // Only the last value set by the handler counts for this service request.
      set { _Accept = value; }
    }
    
    
    public SshdaemonSSHServiceRequestEventArgs() {
    }
  } // SshdaemonSSHServiceRequestEventArgs
  /// <summary>
  ///   Information about the status of the SSH service.
  /// </summary>
  /// <remarks>
  ///   Information about the status of the SSH service.
  /// </remarks>
  public class SshdaemonSSHStatusEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionId;
    internal string _Message;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   The message passed with the service status.
    /// </summary>
    /// <remarks>
    ///   The message passed with the service status
    /// </remarks>
    public string Message
    {
      get { return _Message;}
    }
    
    
    public SshdaemonSSHStatusEventArgs() {
    }
  } // SshdaemonSSHStatusEventArgs
  /// <summary>
  ///   Information about SSH user authentication requests.
  /// </summary>
  /// <remarks>
  ///   Information about SSH user authentication requests.
  /// </remarks>
  public class SshdaemonSSHUserAuthRequestEventArgs : EventArgs {
    /// <summary>
    /// This is the one argument type with several writable members. Accept, PartialSuccess and
    /// AvailableMethods all carry the handler's answer back, while the rest are read-only inputs.
    /// </summary>
    internal string Charset;
    internal string _ConnectionId;
    internal string _User;
    internal string _Service;
    internal string _AuthMethod;
    /// <summary>
    /// This is held as a string, not as bytes, so it has no Charset-based decoding like the channel
    /// types do.
    /// </summary>
    internal string _AuthParam;
    /// <summary>
    /// As bool fields, Accept and PartialSuccess start false unless they are assigned before
    /// raising.
    /// </summary>
    internal bool _Accept;
    internal bool _PartialSuccess;
    /// <summary>
    /// This is the only string field with a public setter.
    /// </summary>
    internal string _AvailableMethods;
    internal string _KeyAlgorithm;
    
    /// <summary>
    ///   A unique identifier for the connection.
    /// </summary>
    /// <remarks>
    ///   Events may be triggered for many different clients. Use this parameter to identify the 
    /// client that the event refers to.
    /// </remarks>
    public string ConnectionId
    {
      get { return _ConnectionId;}
    }
    
    /// <summary>
    ///   The username the client is trying to login with.
    /// </summary>
    /// <remarks>
    ///   The username the client is trying to login with.
    /// </remarks>
    public string User
    {
      get { return _User;}
    }
    
    /// <summary>
    ///   The type of service being requested.
    /// </summary>
    /// <remarks>
    ///   The type of service being requested.
    /// </remarks>
    public string Service
    {
      get { return _Service;}
    }
    
    /// <summary>
    ///   The user authentication method being attempted.
    /// </summary>
    /// <remarks>
    ///   The user authentication method being attempted.
    /// </remarks>
    public string AuthMethod
    {
      get { return _AuthMethod;}
    }
    
    /// <summary>
    ///   The auth parameter used.
    /// </summary>
    /// <remarks>
    ///   The parameter used (e.g. password).
    /// </remarks>
    public string AuthParam
    {
      get { return _AuthParam;}
    }
    
    /// <summary>
    ///   Whether the authentication should be accepted.
    /// </summary>
    /// <remarks>
    ///   Whether the authentication should be accepted.
    /// </remarks>
    public bool Accept
    {
      get  { return _Accept; }
      // This is read back after the handler returns. It is a separate flag from PartialSuccess,
      // and the two are stored independently.
      set { _Accept = value; }
    }
    
    /// <summary>
    ///   Whether the authentication step is a partial success.
    /// </summary>
    /// <remarks>
    ///   Whether the authentication step is a partial success.
    /// </remarks>
    public bool PartialSuccess
    {
      get  { return _PartialSuccess; }
      // This is stored independently of Accept, and nothing here keeps the two consistent with
      // each other.
      set { _PartialSuccess = value; }
    }
    
    /// <summary>
    ///   A comma-delimited list of authentication methods, used in partial success situations.
    /// </summary>
    /// <remarks>
    ///   A comma-delimited list of authentication methods, used in partial success situations.
    /// </remarks>
    public string AvailableMethods
    {
      get  { return _AvailableMethods; }
      // This is free text with no parsing or validation here. Per the summary it is
      // comma-delimited, for example "password,publickey", and the value is passed on exactly as
      // set.
      set { _AvailableMethods = value; }
    }
    
    /// <summary>
    ///   Specifies the key algorithm used for public key authentication.
    /// </summary>
    /// <remarks>
    ///   Specifies the key algorithm used for public key authentication.
    /// </remarks>
    public string KeyAlgorithm
    {
      get { return _KeyAlgorithm;}
    }
    
    
    public SshdaemonSSHUserAuthRequestEventArgs() {
    }
  } // SshdaemonSSHUserAuthRequestEventArgs

  /// <summary>
  /// This carries the result of an asynchronous call. Both values are read-only to handlers and are
  /// set internally.
  /// </summary>
  public class SshdaemonAsyncCompletedEventArgs : EventArgs {

    /// <summary>
    /// This holds only a code and text. Unlike the other argument types here, it has no connection
    /// identifier and no Charset.
    /// </summary>
    internal int _ErrorCode;
    internal string _Description;

    public int ErrorCode { get { return _ErrorCode; } }
    public string Description { get { return _Description; } }

    public SshdaemonAsyncCompletedEventArgs() {
    }
  }

} // end namespace
