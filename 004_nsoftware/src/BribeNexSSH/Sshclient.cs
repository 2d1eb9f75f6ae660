using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Reflection;
	using System.Threading;
	/// <summary>
	/// The Charset on each args class is filled from the core before the handler runs. Handlers may
	/// change it, and the Fire method does not read it back.
	/// </summary>
	public class SshclientConnectedEventArgs : EventArgs {
		#region Constructors

		public SshclientConnectedEventArgs() {
			_StatusCode = 0;
			_Description = "";
		}
		#endregion

		#region Properties

		internal int _StatusCode;
		/// <summary>
		/// StatusCode indicates the status code of the connection attempt.
		/// </summary>
		///A status code of 0 indicates success. Nonzero StatusCode and Description values are returned from the server.
		public virtual int StatusCode { get { return _StatusCode; } }

		internal string _Description;
		/// <summary>
		/// Description contains a description of the connection's result.
		/// </summary>
		public string Description { get { return _Description; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientConnectionStatusEventArgs : EventArgs {
		#region Constructors

		public SshclientConnectionStatusEventArgs() {
			_ConnectionEvent = "";
			_StatusCode = 0;
			_Description = "";
		}
		#endregion

		#region Properties

		internal string _ConnectionEvent;
		/// <summary>
		/// The latest status message from the control.
		/// </summary>
		public virtual string ConnectionEvent { get { return _ConnectionEvent; } }

		internal int _StatusCode;
		/// <summary>
		/// An update on the connection state.
		/// </summary>
		///StatusCode is zero if the operation was successful. Otherwise StatusCode contains an error code.
		public virtual int StatusCode { get { return _StatusCode; } }

		internal string _Description;
		/// <summary>
		/// Human-readable status message.
		/// </summary>
		public string Description { get { return _Description; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientDisconnectedEventArgs : EventArgs {
		#region Constructors

		public SshclientDisconnectedEventArgs() {
			_StatusCode = 0;
			_Description = "";
		}
		#endregion

		#region Properties

		internal int _StatusCode;
		/// <summary>
		/// Optional status code returned by the server.
		/// </summary>
		public virtual int StatusCode { get { return _StatusCode; } }

		internal string _Description;
		/// <summary>
		/// The description of the event.
		/// </summary>
		public string Description { get { return _Description; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientErrorEventArgs : EventArgs {
		#region Constructors

		public SshclientErrorEventArgs() {
			_ErrorCode = 0;
			_Description = "";
		}
		#endregion

		#region Properties

		internal int _ErrorCode;
		/// <summary>
		/// An error code indicating the problem that occurred.
		/// </summary>
		public virtual int ErrorCode { get { return _ErrorCode; } }

		internal string _Description;
		/// <summary>
		/// A description of the error that occurred.
		/// </summary>
		public string Description { get { return _Description; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientLogEventArgs : EventArgs {
		#region Constructors

		public SshclientLogEventArgs() {
			_LogLevel = 0;
			_Message = "";
			_LogType = "";
		}
		#endregion

		#region Properties

		internal int _LogLevel;
		/// <summary>
		/// The level of detail that is logged.
		/// </summary>
		public virtual int LogLevel { get { return _LogLevel; } }

		internal string _Message;
		/// <summary>
		/// The log message.
		/// </summary>
		public virtual string Message { get { return _Message; } }

		internal string _LogType;
		/// <summary>
		/// The type of log message.
		/// </summary>
		public virtual string LogType { get { return _LogType; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHChannelClosedEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHChannelClosedEventArgs() {
			_ChannelId = "";
		}
		#endregion

		#region Properties

		internal string _ChannelId;
		/// <summary>
		/// The ID of the channel being closed.
		/// </summary>
		///Use this value to distinguish multiple channels from each other.
		public virtual string ChannelId { get { return _ChannelId; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHChannelDataEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHChannelDataEventArgs() {
			_ChannelId = "";
		}
		#endregion

		#region Properties

		internal string _ChannelId;
		/// <summary>
		/// The channel Id for the data packet.
		/// </summary>
		public virtual string ChannelId { get { return _ChannelId; } }

		/// <summary>
		/// Null unless the core supplies data. The string view decodes with Encoding.Default, which
		/// throws on a null array.
		/// </summary>
		internal byte[] _ChannelDataB;
		/// <summary>
		/// The data of the packet.
		/// </summary>
		public string ChannelData { get { return System.Text.Encoding.Default.GetString(_ChannelDataB); } }
		/// <summary>
		/// The data of the packet.
		/// </summary>
		public byte[] ChannelDataB { get { return _ChannelDataB; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHChannelEOFEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHChannelEOFEventArgs() {
			_ChannelId = "";
		}
		#endregion

		#region Properties

		internal string _ChannelId;
		/// <summary>
		/// The ID of the closed channel.
		/// </summary>
		///Use this value to distinguish multiple channels from each other.
		public virtual string ChannelId { get { return _ChannelId; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHChannelOpenedEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHChannelOpenedEventArgs() {
			_ChannelId = "";
		}
		#endregion

		#region Properties

		internal string _ChannelId;
		/// <summary>
		/// ChannelId indicates the id of the newly opened channel.
		/// </summary>
		///It's used to identify multiple channels from each other, and it's required by other SSH channel-related methods and events.
		public virtual string ChannelId { get { return _ChannelId; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHChannelOpenRequestEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHChannelOpenRequestEventArgs() {
			_ChannelId = "";
			_Service = "";
			// Starts null. If it is still null, the Parameters getter throws from GetString.
			_ParametersB = null;
			// False by default. The Fire method overwrites this with the core's value before the
			// handler sees it.
			_Accept = false;
		}
		#endregion

		#region Properties

		internal string _ChannelId;
		/// <summary>
		/// The ID of the opened channel.
		/// </summary>
		///Use this value to distinguish multiple channels from each other.
		public virtual string ChannelId { get { return _ChannelId; } }

		internal string _Service;
		/// <summary>
		/// The type of service the host is initiating.
		/// </summary>
		///Examine this parameter to verify that the channel being opened is a supported channel type (and desired).
		public virtual string Service { get { return _Service; } }

		internal byte[] _ParametersB;
		/// <summary>
		/// The parameters for the SSH channel class.
		/// </summary>
		public string Parameters { get { return System.Text.Encoding.Default.GetString(_ParametersB); } }
		/// <summary>
		/// The parameters for the SSH channel class.
		/// </summary>
		public byte[] ParametersB { get { return _ParametersB; } }

		internal bool _Accept;
		/// <summary>
		/// Indicates whether the channel should be accepted.
		/// </summary>
		public bool Accept { get { return _Accept; } set { _Accept = value; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHChannelReadyToSendEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHChannelReadyToSendEventArgs() {
			_ChannelId = "";
		}
		#endregion

		#region Properties

		internal string _ChannelId;
		/// <summary>
		/// This is the ID of the opened channel.
		/// </summary>
		public virtual string ChannelId { get { return _ChannelId; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHChannelRequestEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHChannelRequestEventArgs() {
			_ChannelId = "";
			_RequestType = "";
			// Starts null. If it is still null, the Packet getter throws.
			_PacketB = null;
			// Success is replaced by the core's initial value before the handler runs.
			_Success = false;
		}
		#endregion

		#region Properties

		internal string _ChannelId;
		/// <summary>
		/// Specifies the id of the channel.
		/// </summary>
		public virtual string ChannelId { get { return _ChannelId; } }

		internal string _RequestType;
		/// <summary>
		/// The type of channel request initiated by the server.
		/// </summary>
		public virtual string RequestType { get { return _RequestType; } }

		internal byte[] _PacketB;
		/// <summary>
		/// The packet containing the channel request.
		/// </summary>
		public string Packet { get { return System.Text.Encoding.Default.GetString(_PacketB); } }
		/// <summary>
		/// The packet containing the channel request.
		/// </summary>
		public byte[] PacketB { get { return _PacketB; } }

		internal bool _Success;
		/// <summary>
		/// Indicates whether the request has been accepted.
		/// </summary>
		///Set Success to true if the channel request was successful, otherwise to indicate
		///rejection set Success to false.
		public bool Success { get { return _Success; } set { _Success = value; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHChannelRequestedEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHChannelRequestedEventArgs() {
			_ChannelId = "";
			_RequestType = "";
			// Starts null. If it is still null, the Packet getter throws.
			_PacketB = null;
		}
		#endregion

		#region Properties

		internal string _ChannelId;
		/// <summary>
		/// Specifies the id of the channel.
		/// </summary>
		public virtual string ChannelId { get { return _ChannelId; } }

		internal string _RequestType;
		/// <summary>
		/// The type of channel request initiated by the server.
		/// </summary>
		public virtual string RequestType { get { return _RequestType; } }

		internal byte[] _PacketB;
		/// <summary>
		/// The packet containing the channel request.
		/// </summary>
		public string Packet { get { return System.Text.Encoding.Default.GetString(_PacketB); } }
		/// <summary>
		/// The packet containing the channel request.
		/// </summary>
		public byte[] PacketB { get { return _PacketB; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHCustomAuthEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHCustomAuthEventArgs() {
			_Packet = "";
		}
		#endregion

		#region Properties

		internal string _Packet;
		/// <summary>
		/// The custom user authentication packet that will be sent to the server from the client.
		/// </summary>
		public string Packet { get { return _Packet; } set { _Packet = value; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHKeyboardInteractiveEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHKeyboardInteractiveEventArgs() {
			_Name = "";
			_Instructions = "";
			_Prompt = "";
			_Response = "";
			_EchoResponse = false;
		}
		#endregion

		#region Properties

		internal string _Name;
		/// <summary>
		/// The name sent by the server.
		/// </summary>
		public virtual string Name { get { return _Name; } }

		internal string _Instructions;
		/// <summary>
		/// Instructions sent by the server.
		/// </summary>
		public virtual string Instructions { get { return _Instructions; } }

		internal string _Prompt;
		/// <summary>
		/// Additional prompt sent by the server.
		/// </summary>
		public virtual string Prompt { get { return _Prompt; } }

		/// <summary>
		/// The handler sets this, and the Fire method returns it to the core through the response
		/// array.
		/// </summary>
		internal string _Response;
		/// <summary>
		/// The user's response to the prompt.
		/// </summary>
		public string Response { get { return _Response; } set { _Response = value; } }

		internal bool _EchoResponse;
		/// <summary>
		/// A boolean value indicating if the user responses should be echoed to the console.
		/// </summary>
		public virtual bool EchoResponse { get { return _EchoResponse; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHServerAuthenticationEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHServerAuthenticationEventArgs() {
			// Starts null. If no host key is assigned, the HostKey getter throws.
			_HostKeyB = null;
			_Fingerprint = "";
			_KeyAlgorithm = "";
			_CertSubject = "";
			_CertIssuer = "";
			_Status = "";
			_Accept = false;
		}
		#endregion

		#region Properties

		internal byte[] _HostKeyB;
		/// <summary>
		/// The host key of the server.
		/// </summary>
		public string HostKey { get { return System.Text.Encoding.Default.GetString(_HostKeyB); } }
		/// <summary>
		/// The host key of the server.
		/// </summary>
		public byte[] HostKeyB { get { return _HostKeyB; } }

		internal string _Fingerprint;
		/// <summary>
		/// The fingerprint of the host key of the server.
		/// </summary>
		public virtual string Fingerprint { get { return _Fingerprint; } }

		internal string _KeyAlgorithm;
		/// <summary>
		/// The algorithm used by the server to return its public host key.
		/// </summary>
		public virtual string KeyAlgorithm { get { return _KeyAlgorithm; } }

		internal string _CertSubject;
		/// <summary>
		/// The subject of the certificate for the key returned by the server.
		/// </summary>
		public virtual string CertSubject { get { return _CertSubject; } }

		internal string _CertIssuer;
		/// <summary>
		/// The issuer of the certificate for the key returned by the server.
		/// </summary>
		public virtual string CertIssuer { get { return _CertIssuer; } }

		internal string _Status;
		/// <summary>
		/// The validity status of the SSH host key.
		/// </summary>
		public virtual string Status { get { return _Status; } }

		internal bool _Accept;
		/// <summary>
		/// Controls whether the component accepts or rejects the host key.
		/// </summary>
		///Accept indicates if the client should accept the host key sent by the server.
		public bool Accept { get { return _Accept; } set { _Accept = value; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	public class SshclientSSHStatusEventArgs : EventArgs {
		#region Constructors

		public SshclientSSHStatusEventArgs() {
			_Message = "";
		}
		#endregion

		#region Properties

		internal string _Message;
		/// <summary>
		/// Message from a secure connection.
		/// </summary>
		public virtual string Message { get { return _Message; } }

		protected string _Charset;
		/// <summary>
		/// Charset sets the character set to be used for received strings.
		/// </summary>
		public string Charset {  get { return _Charset; } set { _Charset = value; } }
		#endregion
	}

	/// <summary>
	/// The same args class serves every Async method's Completed event. ErrorCode 0 means the call
	/// succeeded.
	/// </summary>
	public class SshclientAsyncCompletedEventArgs : EventArgs {
		private int errorCode;
		private string description;

		public SshclientAsyncCompletedEventArgs() {
			errorCode = 0;
			description = "";
		}

		public int ErrorCode { get { return errorCode; } set { errorCode = value; } }
		public string Description { get { return description; } set { description = value; } }
	}




	/// <summary>
	/// The Sshclient component is used to send and receive privately over SSH.
	/// </summary>
	public class Sshclient : System.ComponentModel.Component, nsoftware.core.ISshclientEvents, nsoftware.core.ISSHEvents {
		#region The Sshclient class declarations

		public delegate void OnCloseChannelCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnConnectedHandler(object sender, SshclientConnectedEventArgs e);
		public delegate void OnConnectionStatusHandler(object sender, SshclientConnectionStatusEventArgs e);
		public delegate void OnDecodePacketCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, SshclientDisconnectedEventArgs e);
		public delegate void OnEncodePacketCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnErrorHandler(object sender, SshclientErrorEventArgs e);
		public delegate void OnExchangeKeysCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnGetSSHParamBytesCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnGetSSHParamCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnLogHandler(object sender, SshclientLogEventArgs e);
		public delegate void OnOpenChannelCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnOpenTcpIpChannelCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnOpenTerminalCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnSSHChannelClosedHandler(object sender, SshclientSSHChannelClosedEventArgs e);
		public delegate void OnSSHChannelDataHandler(object sender, SshclientSSHChannelDataEventArgs e);
		public delegate void OnSSHChannelEOFHandler(object sender, SshclientSSHChannelEOFEventArgs e);
		public delegate void OnSSHChannelOpenRequestHandler(object sender, SshclientSSHChannelOpenRequestEventArgs e);
		public delegate void OnSSHChannelOpenedHandler(object sender, SshclientSSHChannelOpenedEventArgs e);
		public delegate void OnSSHChannelReadyToSendHandler(object sender, SshclientSSHChannelReadyToSendEventArgs e);
		public delegate void OnSSHChannelRequestHandler(object sender, SshclientSSHChannelRequestEventArgs e);
		public delegate void OnSSHChannelRequestedHandler(object sender, SshclientSSHChannelRequestedEventArgs e);
		public delegate void OnSSHCustomAuthHandler(object sender, SshclientSSHCustomAuthEventArgs e);
		public delegate void OnSSHKeyboardInteractiveHandler(object sender, SshclientSSHKeyboardInteractiveEventArgs e);
		public delegate void OnSSHLogoffCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnSSHLogonCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnSSHServerAuthenticationHandler(object sender, SshclientSSHServerAuthenticationEventArgs e);
		public delegate void OnSSHStatusHandler(object sender, SshclientSSHStatusEventArgs e);
		public delegate void OnSendChannelDataCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnSendSSHPacketCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnSetSSHParamCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);
		public delegate void OnStartServiceCompletedHandler(object sender, SshclientAsyncCompletedEventArgs e);

		/// <summary>
		/// Fired immediately after a connection completes (or fails).
		/// </summary>
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			if (OnConnected != null) {
				var eventArgs = new SshclientConnectedEventArgs();
				// Charset is read from the core on every firing, so later Charset changes show up
				// in the next event.
				eventArgs.Charset = obj.GetCharset();
				eventArgs._StatusCode = statusCode;
				eventArgs._Description = description;
				try {
					// An exception from the handler is wrapped with code -1, raised again as an
					// Error event, and reported to the core. It is not rethrown to the core's
					// caller.
					OnConnected(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Fired to indicate changes in connection state.
		/// </summary>
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			if (OnConnectionStatus != null) {
				var eventArgs = new SshclientConnectionStatusEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ConnectionEvent = connectionEvent;
				eventArgs._StatusCode = statusCode;
				eventArgs._Description = description;
				try {
					OnConnectionStatus(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the ConnectionStatus event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Fired when a connection is closed.
		/// </summary>
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			if (OnDisconnected != null) {
				var eventArgs = new SshclientDisconnectedEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._StatusCode = statusCode;
				eventArgs._Description = description;
				try {
					OnDisconnected(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				var eventArgs = new SshclientErrorEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ErrorCode = errorCode;
				eventArgs._Description = description;
				try {
					OnError(this, eventArgs);
				} catch (Exception ex) {
					// Unlike the other Fire methods, this one does not call ReportEventError. That
					// call would raise OnError again from inside a failing OnError handler. Only
					// the core is notified here.
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		
		/// <summary>
		/// Fires once for each log message.
		/// </summary>
		[Description("Fires once for each log message.")]
		public event OnLogHandler OnLog;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				var eventArgs = new SshclientLogEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._LogLevel = logLevel;
				eventArgs._Message = message;
				eventArgs._LogType = logType;
				try {
					OnLog(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Fired when a channel is closed.
		/// </summary>
		[Description("Fired when a channel is closed.")]
		public event OnSSHChannelClosedHandler OnSSHChannelClosed;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHChannelClosed(string channelId) {
			if (OnSSHChannelClosed != null) {
				var eventArgs = new SshclientSSHChannelClosedEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ChannelId = channelId;
				try {
					OnSSHChannelClosed(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHChannelClosed event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Fired when the SSHHost sends channel data to the client.
		/// </summary>
		[Description("Fired when the SSHHost sends channel data to the client.")]
		public event OnSSHChannelDataHandler OnSSHChannelData;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHChannelData(string channelId, byte[] channelData) {
			if (OnSSHChannelData != null) {
				var eventArgs = new SshclientSSHChannelDataEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ChannelId = channelId;
				eventArgs._ChannelDataB = channelData;
				try {
					OnSSHChannelData(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHChannelData event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Fired when the remote peer signals the end of the data stream for the channel.
		/// </summary>
		[Description("Fired when the remote peer signals the end of the data stream for the channel.")]
		public event OnSSHChannelEOFHandler OnSSHChannelEOF;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHChannelEOF(string channelId) {
			if (OnSSHChannelEOF != null) {
				var eventArgs = new SshclientSSHChannelEOFEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ChannelId = channelId;
				try {
					OnSSHChannelEOF(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHChannelEOF event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Fired when a channel is successfully opened.
		/// </summary>
		[Description("Fired when a channel is successfully opened.")]
		public event OnSSHChannelOpenedHandler OnSSHChannelOpened;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHChannelOpened(string channelId) {
			if (OnSSHChannelOpened != null) {
				var eventArgs = new SshclientSSHChannelOpenedEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ChannelId = channelId;
				try {
					OnSSHChannelOpened(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHChannelOpened event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Fired when a host attempts to open a new channel.
		/// </summary>
		[Description("Fired when a host attempts to open a new channel.")]
		public event OnSSHChannelOpenRequestHandler OnSSHChannelOpenRequest;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHChannelOpenRequest(string channelId, string service, byte[] parameters, bool[] accept) {
			if (OnSSHChannelOpenRequest != null) {
				var eventArgs = new SshclientSSHChannelOpenRequestEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ChannelId = channelId;
				eventArgs._Service = service;
				eventArgs._ParametersB = parameters;
				eventArgs._Accept = accept[0];
				try {
					OnSSHChannelOpenRequest(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHChannelOpenRequest event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
				// This copy-back sits after the try/catch, so it also runs when the handler threw.
				// Whatever Accept held at the moment of the exception is what the core receives,
				// which is the incoming value if the handler never set it.
				accept[0] = eventArgs._Accept;
			}
		}
		/// <summary>
		/// Fired when the component is ready to send data.
		/// </summary>
		[Description("Fired when the component is ready to send data.")]
		public event OnSSHChannelReadyToSendHandler OnSSHChannelReadyToSend;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHChannelReadyToSend(string channelId) {
			if (OnSSHChannelReadyToSend != null) {
				var eventArgs = new SshclientSSHChannelReadyToSendEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ChannelId = channelId;
				try {
					OnSSHChannelReadyToSend(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHChannelReadyToSend event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Fired when the SSHHost sends a channel request to the client.
		/// </summary>
		[Description("Fired when the SSHHost sends a channel request to the client.")]
		public event OnSSHChannelRequestHandler OnSSHChannelRequest;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHChannelRequest(string channelId, string requestType, byte[] packet, bool[] success) {
			if (OnSSHChannelRequest != null) {
				var eventArgs = new SshclientSSHChannelRequestEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ChannelId = channelId;
				eventArgs._RequestType = requestType;
				eventArgs._PacketB = packet;
				eventArgs._Success = success[0];
				try {
					OnSSHChannelRequest(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHChannelRequest event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
				// As with Accept, Success is written back even if the handler threw. A handler
				// that fails before setting Success leaves the value the core passed in.
				success[0] = eventArgs._Success;
			}
		}
		/// <summary>
		/// Fired if the SSHChannelRequest was successful, any further processing for the channel request should be done here.
		/// </summary>
		[Description("Fired if the SSHChannelRequest was successful, any further processing for the channel request should be done here.")]
		public event OnSSHChannelRequestedHandler OnSSHChannelRequested;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHChannelRequested(string channelId, string requestType, byte[] packet) {
			if (OnSSHChannelRequested != null) {
				var eventArgs = new SshclientSSHChannelRequestedEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._ChannelId = channelId;
				eventArgs._RequestType = requestType;
				eventArgs._PacketB = packet;
				try {
					OnSSHChannelRequested(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHChannelRequested event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}
		/// <summary>
		/// Fired when the component is doing custom authentication.
		/// </summary>
		[Description("Fired when the component is doing custom authentication.")]
		public event OnSSHCustomAuthHandler OnSSHCustomAuth;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHCustomAuth(string[] packet) {
			if (OnSSHCustomAuth != null) {
				var eventArgs = new SshclientSSHCustomAuthEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._Packet = packet[0];
				try {
					OnSSHCustomAuth(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHCustomAuth event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
				// The packet the handler assigns replaces element 0. If the handler threw, the
				// core gets back whatever Packet held at that point.
				packet[0] = eventArgs._Packet;
			}
		}
		/// <summary>
		/// Fired when the component receives a request for user input from the server.
		/// </summary>
		[Description("Fired when the component receives a request for user input from the server.")]
		public event OnSSHKeyboardInteractiveHandler OnSSHKeyboardInteractive;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHKeyboardInteractive(string name, string instructions, string prompt, string[] response, bool echoResponse) {
			if (OnSSHKeyboardInteractive != null) {
				var eventArgs = new SshclientSSHKeyboardInteractiveEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._Name = name;
				eventArgs._Instructions = instructions;
				eventArgs._Prompt = prompt;
				eventArgs._Response = response[0];
				eventArgs._EchoResponse = echoResponse;
				try {
					OnSSHKeyboardInteractive(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHKeyboardInteractive event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
				// Response is returned through element 0 in the same way, including when the
				// handler threw.
				response[0] = eventArgs._Response;
			}
		}
		/// <summary>
		/// Fired after the server presents its public key to the client.
		/// </summary>
		[Description("Fired after the server presents its public key to the client.")]
		public event OnSSHServerAuthenticationHandler OnSSHServerAuthentication;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHServerAuthentication(byte[] hostKey, string fingerprint, string keyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSHServerAuthentication != null) {
				var eventArgs = new SshclientSSHServerAuthenticationEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._HostKeyB = hostKey;
				eventArgs._Fingerprint = fingerprint;
				eventArgs._KeyAlgorithm = keyAlgorithm;
				eventArgs._CertSubject = certSubject;
				eventArgs._CertIssuer = certIssuer;
				eventArgs._Status = status;
				eventArgs._Accept = accept[0];
				try {
					OnSSHServerAuthentication(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHServerAuthentication event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
				// Accept is copied back here, after the catch, so the host key decision the core
				// sees is whatever Accept held when the handler returned or threw. If no handler
				// is attached, this line never runs and accept[0] keeps the core's own value.
				accept[0] = eventArgs._Accept;
			}
		}
		/// <summary>
		/// Shows the progress of the secure connection.
		/// </summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSHStatusHandler OnSSHStatus;
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHStatus(string message) {
			if (OnSSHStatus != null) {
				var eventArgs = new SshclientSSHStatusEventArgs();
				eventArgs.Charset = obj.GetCharset();
				eventArgs._Message = message;
				try {
					OnSSHStatus(this, eventArgs);
				} catch (Exception ex) {
					var vex = new nsoftware.core.SshclientException(ex, -1, "An unhandled error occurred in the SSHStatus event handler: " + ex.Message);
					ReportEventError(vex);
					((IEventNotifyProvider)obj).NotifyEventError(vex);
				}
			}
		}

		/// <summary>
		/// This re-raises a handler's exception as an Error event so the application sees it.
		/// OnError is invoked outside any try block, so an exception thrown by the Error handler
		/// here propagates to the Fire method's caller. Charset is also left unset on these args,
		/// unlike the ones the Fire methods build.
		/// </summary>
		private void ReportEventError(nsoftware.core.SshclientException ce) {
			if (OnError != null) {
				var eventArgs = new SshclientErrorEventArgs();
				eventArgs._ErrorCode = ce.ErrorCode;
				eventArgs._Description = ce.Description;
				OnError(this, eventArgs);
			}
		}

		private nsoftware.core.SshclientCore obj;
		private object syncObj;
		private string rtk;
		private bool rtk_pass;
		private object uiContext;
		public event OnCloseChannelCompletedHandler CloseChannelCompleted;
		public event OnDecodePacketCompletedHandler DecodePacketCompleted;
		public event OnEncodePacketCompletedHandler EncodePacketCompleted;
		public event OnExchangeKeysCompletedHandler ExchangeKeysCompleted;
		public event OnGetSSHParamCompletedHandler GetSSHParamCompleted;
		public event OnGetSSHParamBytesCompletedHandler GetSSHParamBytesCompleted;
		public event OnOpenChannelCompletedHandler OpenChannelCompleted;
		public event OnOpenTcpIpChannelCompletedHandler OpenTcpIpChannelCompleted;
		public event OnOpenTerminalCompletedHandler OpenTerminalCompleted;
		public event OnSendChannelDataCompletedHandler SendChannelDataCompleted;
		public event OnSendSSHPacketCompletedHandler SendSSHPacketCompleted;
		public event OnSetSSHParamCompletedHandler SetSSHParamCompleted;
		public event OnSSHLogoffCompletedHandler SSHLogoffCompleted;
		public event OnSSHLogonCompletedHandler SSHLogonCompleted;
		public event OnStartServiceCompletedHandler StartServiceCompleted;

		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			get {
				// Both the getter and the setter go through the core's OnSyncRoot overloads, so
				// the lock object is held by the core, not by this wrapper.
				return obj.OnSyncRoot();
			}

			set {
				obj.OnSyncRoot(value);
			}
		}
		
		private static bool IsAndroid = false;

		private static Assembly UIAssembly;
		/// <summary>
		/// An empty string means no Async call is in progress.
		/// </summary>
		private string asyncMethodName = ""; // for thread-safety checks

		public Sshclient() : this("") {}
		/// <summary>
		/// The context is stored only after the chained constructor has finished. The core object
		/// therefore already exists when uiContext is set.
		/// </summary>
		public Sshclient(object context) : this("") { uiContext = context; }
		/// <summary>
		/// All three constructors end here. The parameterless and context overloads pass an empty
		/// key, so the key branch below is skipped for them.
		/// </summary>
		public Sshclient(string rtk) {
			try {
				syncObj = new object();
				// The core receives this wrapper as its event sink, which is how the Fire methods
				// get called. syncObj is created first because the core takes it at construction.
				obj = new nsoftware.core.SshclientCore(this, syncObj);
					// These start-up values must match the DefaultValue attributes on the matching
					// properties, or the designer will treat the real defaults as changes and
					// serialize them. For example, LocalPort is 0 here and DefaultValue(0) there.
					obj.SetLocalPort((int)(0));
	// The value 2 matches DefaultValue(SshclientSSHAuthModes.amPassword) on SSHAuthMode, which
	// casts this int to that enum.
	obj.SetSSHAuthMode((int)(2));
	obj.SetSSHCompressionAlgorithms((string)("none,zlib"));
	// This algorithm list is the same string as the DefaultValue attribute on
	// SSHEncryptionAlgorithms. Change both together.
	obj.SetSSHEncryptionAlgorithms((string)("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com"));
	obj.SetSSHHost((string)(""));
	// This list must stay identical to the DefaultValue attribute on SSHKeyExchangeAlgorithms.
	obj.SetSSHKeyExchangeAlgorithms((string)("curve25519-sha256,curve25519-sha256@libssh.org,diffie-hellman-group14-sha1,diffie-hellman-group1-sha1,diffie-hellman-group14-sha256,diffie-hellman-group-exchange-sha256,diffie-hellman-group-exchange-sha1,ecdh-sha2-nistp256,diffie-hellman-group16-sha512,diffie-hellman-group18-sha512,ecdh-sha2-nistp384,ecdh-sha2-nistp521"));
	// This list must stay identical to the DefaultValue attribute on SSHMacAlgorithms.
	obj.SetSSHMacAlgorithms((string)("hmac-sha2-256,hmac-sha2-512,hmac-sha1,hmac-md5,hmac-ripemd160,hmac-sha1-96,hmac-md5-96,hmac-sha2-256-96,hmac-sha2-512-96,hmac-ripemd160-96,hmac-sha2-256-etm@openssh.com,hmac-sha2-512-etm@openssh.com"));
	obj.SetSSHPassword((string)(""));
	// Port 22 matches DefaultValue(22) on SSHPort and the standard SSH port.
	obj.SetSSHPort((int)(22));
	// This list must stay identical to the DefaultValue attribute on SSHPublicKeyAlgorithms.
	obj.SetSSHPublicKeyAlgorithms((string)("ssh-ed25519,ecdsa-sha2-nistp256,ecdsa-sha2-nistp384,ecdsa-sha2-nistp521,ssh-rsa,ssh-dss,x509v3-sign-rsa,x509v3-sign-dss"));
	obj.SetSSHUser((string)(""));
	// The value 60 matches DefaultValue(60) on Timeout.
	obj.SetTimeout((int)(60));

			} catch (core.SshclientException) {
			}
			
			// A non-empty key is stored and checked once here. rtk_pass then stays true, so the
			// methods below skip their own check.
			if (rtk != null && rtk.Length > 0) {
				this.rtk = rtk;
				DoLicenseCheck();
				rtk_pass = true;
			}
		}

		/// <summary>
		/// The core is disposed through its IDisposable interface.
		/// </summary>
		void MyDispose() {
			((IDisposable)obj).Dispose();
		}

		/// <summary>
		/// base.Dispose runs in finally, so the Component's own disposal still happens if disposing
		/// the core throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}
		
		void DoLicenseCheck() {
			try {
				nsoftware.core.LicenseChecker.Validate(92, typeof(Sshclient), rtk);
			}
			catch (nsoftware.core.LicenseException ex) {
				string caption = "BribeNex SSH 2020 (Sshclient)";
				string message = ex.Message;
				ShowTrialDialog(message, caption);
				rtk_pass = true;
			}
		}
		
		void ShowTrialDialog(string error, string title) {
		}
		
		
 		

 		[Category("SSHClient")]
		[Description("Runtime license key (derived automatically from the development license).")]
 		[DefaultValue("")]
		public string RuntimeLicense {
			// A key already held is returned as is. Otherwise one is fetched and cached in rtk, so
			// the getter can change state.
			get { 
				if (rtk != null && rtk.Length > 0)
					return rtk;

				try {
					int dummy = 0;
					// The ref argument is required by the call signature. Its output is not used.
					rtk = nsoftware.core.LicenseChecker.GetRuntimeKey(92, typeof(Sshclient), ref dummy);
				} catch (Exception){}
				// The getter never returns null. Failures from the fetch are swallowed and yield
				// an empty string.
				return (rtk != null ? rtk : ""); 
			}
			set {
				// Null or empty assignments leave the stored key unchanged.
				if (value != null && value.Length > 0)
					rtk = value;
				// Assigning "-" is the only way to clear the stored key. Because "-" is also
				// non-empty, the line above first stores it and this line then nulls it.
				if (value == "-")
					rtk = null;
			}
		}

		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("BribeNex SSH 2020 - www.nsoftware.com")]
		public string About {
			// The setter ignores input, so this value is fixed.
			get { return "BribeNex SSH 2020 [Build 7928]"; }
			set { }
		}
		#endregion
		
		#region Properties Sshclient
 		
 		[Category("SSHClient")]
		[Description("A collection of currently open channels.")]
		public SSHChannelMap Channels {
			get {
				try {
					
					// Each get builds a new SSHChannelMap over the core's current channels. Two
					// reads return different wrapper instances.
					return new SSHChannelMap(obj.GetChannels());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}

		
 		
 		[DefaultValue(false)]
 		[Category("SSHClient")]
		[Description("Triggers a connection or disconnection.")]
		public bool Connected {
			get {
				try {
					return (bool)(obj.GetConnected());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					// Setting true connects and setting false disconnects. Any core failure is
					// rethrown as BribeNexSSHSshclientException.
					obj.SetConnected((bool)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
		[Category("SSHClient")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					nsoftware.core.FirewallCore val = obj.GetFirewall();
					// A null core firewall comes back as null, not as an empty Firewall.
					return (val != null) ? new Firewall(val) : null;
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}

			set {
				try {
					// Null clears the setting in the core. Any other value is unwrapped to its
					// core object.
					obj.SetFirewall(value != null ? value.Unwrap() : null);
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
		/// <summary>
		/// Designer hook. The property is serialized only when a firewall is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			// This reads the public property, so a core failure surfaces here as
			// BribeNexSSHSshclientException.
			return (this.Firewall != null);
		}

 		
 		[Category("SSHClient")]
 		[DefaultValue("")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public string LocalHost {
			get {
				try {
					return (string)(obj.GetLocalHost());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetLocalHost((string)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
 		[DefaultValue(0)]
		[Description("The TCP port in the local host where the component binds.")]
		public int LocalPort {
			get {
				try {
					return (int)(obj.GetLocalPort());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetLocalPort((int)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
		[Category("SSHClient")]
		[Description("Instructs the component to accept the server host key that matches the supplied key.")]
		public Certificate SSHAcceptServerHostKey {
			get {
				try {
					nsoftware.core.CertificateCore val = obj.GetSSHAcceptServerHostKey();
					// Null means no accepted host key is configured.
					return (val != null) ? new Certificate(val) : null;
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}

			set {
				try {
					// Setting null removes the pinned host key.
					obj.SetSSHAcceptServerHostKey(value != null ? value.Unwrap() : null);
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
		/// <summary>
		/// Designer hook. The host key is serialized only when one is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSHAcceptServerHostKey() {
			return SSHAcceptServerHostKey != null;
		}

 		
 		[Category("SSHClient")]
 		[DefaultValue(SshclientSSHAuthModes.amPassword)]
		[Description("The authentication method to be used the component when calling SSHLogon .")]
		public SshclientSSHAuthModes SSHAuthMode {
			get {
				try {
					// The core stores the mode as an int, and it is cast straight to the enum. A
					// value outside the enum still casts without error.
					return (SshclientSSHAuthModes)(obj.GetSSHAuthMode());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHAuthMode((int)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
		[Category("SSHClient")]
		[Description("A certificate to be used for authenticating the SSHUser .")]
		public Certificate SSHCert {
			get {
				try {
					nsoftware.core.CertificateCore val = obj.GetSSHCert();
					// Null means no client certificate is configured.
					return (val != null) ? new Certificate(val) : null;
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}

			set {
				try {
					// Setting null removes the client certificate.
					obj.SetSSHCert(value != null ? value.Unwrap() : null);
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
		/// <summary>
		/// Designer hook. The certificate is serialized only when one is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSHCert() {
			return SSHCert != null;
		}

 		
 		[Category("SSHClient")]
 		[DefaultValue("none,zlib")]
		[Description("A comma-separated list containing all allowable compression algorithms.")]
		public string SSHCompressionAlgorithms {
			get {
				try {
					return (string)(obj.GetSSHCompressionAlgorithms());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHCompressionAlgorithms((string)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
		[DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
		[Description("A comma-separated list containing all allowable encryption algorithms.")]
		public string SSHEncryptionAlgorithms {
			get {
				try {
					return (string)(obj.GetSSHEncryptionAlgorithms());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHEncryptionAlgorithms((string)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
		[Description("The address of the SSH host.")]
 		[DefaultValue("")]
		public string SSHHost {
			get {
				try {
					return (string)(obj.GetSSHHost());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHHost((string)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
		[DefaultValue("curve25519-sha256,curve25519-sha256@libssh.org,diffie-hellman-group14-sha1,diffie-hellman-group1-sha1,diffie-hellman-group14-sha256,diffie-hellman-group-exchange-sha256,diffie-hellman-group-exchange-sha1,ecdh-sha2-nistp256,diffie-hellman-group16-sha512,diffie-hellman-group18-sha512,ecdh-sha2-nistp384,ecdh-sha2-nistp521")]
		[Description("A comma-separated list containing all allowable key exchange algorithms.")]
		public string SSHKeyExchangeAlgorithms {
			get {
				try {
					return (string)(obj.GetSSHKeyExchangeAlgorithms());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHKeyExchangeAlgorithms((string)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
		[DefaultValue("hmac-sha2-256,hmac-sha2-512,hmac-sha1,hmac-md5,hmac-ripemd160,hmac-sha1-96,hmac-md5-96,hmac-sha2-256-96,hmac-sha2-512-96,hmac-ripemd160-96,hmac-sha2-256-etm@openssh.com,hmac-sha2-512-etm@openssh.com")]
		[Description("A comma-separated list containing all allowable message authentication algorithms.")]
		public string SSHMacAlgorithms {
			get {
				try {
					return (string)(obj.GetSSHMacAlgorithms());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHMacAlgorithms((string)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
 		[DefaultValue("")]
		[Description("The password for SSH password-based authentication.")]
		public string SSHPassword {
			get {
				try {
					return (string)(obj.GetSSHPassword());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHPassword((string)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
 		[DefaultValue(22)]
		[Description("The port on the SSH server where the SSH service is running; by default, 22.")]
		public int SSHPort {
			get {
				try {
					return (int)(obj.GetSSHPort());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHPort((int)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
		[DefaultValue("ssh-ed25519,ecdsa-sha2-nistp256,ecdsa-sha2-nistp384,ecdsa-sha2-nistp521,ssh-rsa,ssh-dss,x509v3-sign-rsa,x509v3-sign-dss")]
		[Description("A comma-separated list containing all allowable public key authentication algorithms.")]
		public string SSHPublicKeyAlgorithms {
			get {
				try {
					return (string)(obj.GetSSHPublicKeyAlgorithms());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHPublicKeyAlgorithms((string)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
		[Description("The username for SSH authentication.")]
 		[DefaultValue("")]
		public string SSHUser {
			get {
				try {
					return (string)(obj.GetSSHUser());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetSSHUser((string)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		
 		[Category("SSHClient")]
 		[DefaultValue(60)]
		[Description("A timeout for the component.")]
		public int Timeout {
			get {
				try {
					return (int)(obj.GetTimeout());
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
			set {
				try {
					obj.SetTimeout((int)(value));
				}
				catch (nsoftware.core.SshclientException e) {
					throw new BribeNexSSHSshclientException(e);
				}
			}
		}
		
 		#endregion
		#region Methods

		#region CloseChannel Methods

		/// <summary>
		/// This synchronous form rethrows core failures as BribeNexSSHSshclientException, unlike
		/// CloseChannelAsync.
		/// </summary>
		public void CloseChannel(string channelId) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				obj.CloseChannel(channelId);
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task CloseChannelAsync(string channelId) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			// Each instance allows only one pending Async call, across all methods. A non-empty
			// asyncMethodName means one is still running, and this message names it.
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CloseChannelAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
					try {
						obj.CloseChannel(channelId);
						
						// An early return on success still runs the finally, so the name is
						// cleared and the Completed event fires either way.
						return;
					}
					catch (core.SshclientException ex) {
						// In the Async path, core exceptions are captured and not rethrown. The
						// returned Task completes normally, and the failure is visible only
						// through ErrorCode and Description in the Completed event. With no
						// Completed handler attached, the failure is not reported at all.
						asyncex = ex;
						
					}
					finally {
						// The name is cleared before the Completed event fires, so a Completed
						// handler can start the next Async call on the same instance without
						// getting the InvalidOperationException.
						asyncMethodName = "";

						if (CloseChannelCompleted != null) {
							// ErrorCode stays 0 and Description stays empty when the call
							// succeeded. A nonzero ErrorCode is the only failure signal these args
							// carry.
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							CloseChannelCompleted(this, asyncCompletedEA);
						}
					}
        		}
        		);
		}
			
		#endregion

		#region Config Methods

		public string Config(string configurationString) {
			// These three keys are answered locally before the license check and without calling
			// the core. Every other string goes to the core.
			if (configurationString == "NodeID") { return nsoftware.core.NodeInfo.GetNodeId(); }
			else if (configurationString == "BuildInfo") { return "20.0.7928"; }
			else if (configurationString == "LicenseInfo") { return nsoftware.core.LicenseChecker.GetLicenseInfo(92, typeof(Sshclient), rtk, ""); }
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				return obj.Config(configurationString);

			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}
		#endregion

        #region DecodePacket Methods

        public byte[] DecodePacket(string encodedPacket) {
		if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				return (byte[])(obj.DecodePacket(encodedPacket));
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>> DecodePacketAsync(string encodedPacket) {
		if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "DecodePacketAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
        			System.Collections.Generic.IList<byte> result = null;
					try {
						// The byte[] from the core is returned as IList<byte>. On failure the
						// Task's result is null rather than faulted, so callers must check for
						// null or watch DecodePacketCompleted.
						result = (byte[])(obj.DecodePacket(encodedPacket));
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
					}
					finally {
						asyncMethodName = "";

						if (DecodePacketCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							DecodePacketCompleted(this, asyncCompletedEA);
						}
					}
					// This return runs after the finally, so the Completed event has already fired
					// when the awaiting code sees the result.
					return result;
        		}
        		);
		}
		#endregion

		#region DoEvents Methods

		public void DoEvents() {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				// This runs on the calling thread and dispatches through the core.
				obj.DoEvents();
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		#endregion

        #region EncodePacket Methods

        public string EncodePacket(byte[] packet) {
		if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				return (string)(obj.EncodePacket(packet));
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
        }

        public System.Threading.Tasks.Task<string> EncodePacketAsync(byte[] packet) {
		if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "EncodePacketAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
        			string result = null;
					try {
						// If the core throws an SshclientException, result stays null and the Task
						// still completes successfully.
						result = (string)(obj.EncodePacket(packet));
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
					}
					finally {
						asyncMethodName = "";

						if (EncodePacketCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							EncodePacketCompleted(this, asyncCompletedEA);
						}
					}
					return result;
        		}
        		);
		}
		#endregion

		#region ExchangeKeys Methods

		public void ExchangeKeys() {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				obj.ExchangeKeys();
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task ExchangeKeysAsync() {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ExchangeKeysAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
					try {
						obj.ExchangeKeys();
						
						return;
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
						
					}
					finally {
						asyncMethodName = "";

						if (ExchangeKeysCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							ExchangeKeysCompleted(this, asyncCompletedEA);
						}
					}
        		}
        		);
		}
		#endregion

		#region GetSSHParam Methods

		public string GetSSHParam(byte[] payload, string field) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				return (string)(obj.GetSSHParam(payload, field));
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task<string> GetSSHParamAsync(byte[] payload, string field) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetSSHParamAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
        			string result = null;
					try {
						// As in the other Async methods, a failed lookup yields a null result, and
						// the error details appear only in GetSSHParamCompleted.
						result = (string)(obj.GetSSHParam(payload, field));
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
					}
					finally {
						asyncMethodName = "";

						if (GetSSHParamCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							GetSSHParamCompleted(this, asyncCompletedEA);
						}
					}
					return result;
        		}
        		);
		}
		#endregion

        #region GetSSHParamBytes Methods
        /// <summary>
        /// Retrieves a specified parameter from a raw packet.
        /// </summary>
        /// 
        /// <param name="payload">Packet from which to retrieve the parameter value.</param>
        /// <param name="field">Parameter to retrieve from the packet.</param>
        /// <returns>The raw parameter.</returns>
        public byte[] GetSSHParamBytes(byte[] payload, string field) {
		if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				return (byte[])(obj.GetSSHParamBytes(payload, field));
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>> GetSSHParamBytesAsync(byte[] payload, string field) {
		if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetSSHParamBytesAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
        			System.Collections.Generic.IList<byte> result = null;
					try {
						result = (byte[])(obj.GetSSHParamBytes(payload, field));
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
					}
					finally {
						asyncMethodName = "";

						if (GetSSHParamBytesCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							GetSSHParamBytesCompleted(this, asyncCompletedEA);
						}
					}
					return result;
        		}
        		);
		}
		#endregion

        #region OpenChannel Methods

        public string OpenChannel(string channelType) {
		if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				return (string)(obj.OpenChannel((string)(channelType)));
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
        }

        public System.Threading.Tasks.Task<string> OpenChannelAsync(string channelType) {
		if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "OpenChannelAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
        			string result = null;
					try {
						// A null channel id from this Task means the open failed.
						// OpenChannelCompleted carries the error code and description.
						result = (string)(obj.OpenChannel((string)(channelType)));
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
					}
					finally {
						asyncMethodName = "";

						if (OpenChannelCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							OpenChannelCompleted(this, asyncCompletedEA);
						}
					}
					return result;
        		}
        		);
		}
		#endregion

		#region OpenTcpIpChannel Methods

		public string OpenTcpIpChannel(string destHost, int destPort, string srcHost, int srcPort) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				return (string)(obj.OpenTcpIpChannel((string)(destHost), (int)(destPort), (string)(srcHost), (int)(srcPort)));
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task<string> OpenTcpIpChannelAsync(string destHost, int destPort, string srcHost, int srcPort) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "OpenTcpIpChannelAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
        			string result = null;
					try {
						// A null result means the forwarding channel was not opened. The reason is
						// reported through OpenTcpIpChannelCompleted.
						result = (string)(obj.OpenTcpIpChannel((string)(destHost), (int)(destPort), (string)(srcHost), (int)(srcPort)));
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
					}
					finally {
						asyncMethodName = "";

						if (OpenTcpIpChannelCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							OpenTcpIpChannelCompleted(this, asyncCompletedEA);
						}
					}
					return result;
        		}
        		);
		}
		#endregion

		#region OpenTerminal Methods

		public void OpenTerminal(string channelId, string terminalType, int width, int height, bool usePixels, string modes) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				// All six arguments are forwarded to the core as given.
				obj.OpenTerminal(channelId, terminalType, width, height, usePixels, modes);
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task OpenTerminalAsync(string channelId, string terminalType, int width, int height, bool usePixels, string modes) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "OpenTerminalAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
					try {
						obj.OpenTerminal(channelId, terminalType, width, height, usePixels, modes);
						
						return;
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
						
					}
					finally {
						asyncMethodName = "";

						if (OpenTerminalCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							OpenTerminalCompleted(this, asyncCompletedEA);
						}
					}
        		}
        		);
		}
		#endregion

		#region Reset Methods

		public void Reset() {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				// Core failures during the reset are rethrown wrapped, as in the other methods.
				obj.Reset();
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		#endregion

		#region SendChannelData Methods

		public void SendChannelData(string channelId, byte[] data) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				((nsoftware.core.SshClientBase)obj).SendChannelData(channelId, data);
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task SendChannelDataAsync(string channelId, byte[] data) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SendChannelDataAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
					try {
						((nsoftware.core.SshClientBase)obj).SendChannelData(channelId, data);
						
						return;
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
						
					}
					finally {
						asyncMethodName = "";

						if (SendChannelDataCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							SendChannelDataCompleted(this, asyncCompletedEA);
						}
					}
        		}
        		);
		}
		#endregion

		#region SendSSHPacket Methods

		public void SendSSHPacket(string channelId, int packetType, byte[] payload) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				// packetType and payload are passed through unchanged. Building a valid payload is
				// left to the caller, for example with SetSSHParam.
				obj.SendSSHPacket((string)(channelId), (int)(packetType), (byte[])(payload));
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task SendSSHPacketAsync(string channelId, int packetType, byte[] payload) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SendSSHPacketAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
					try {
						obj.SendSSHPacket((string)(channelId), (int)(packetType), (byte[])(payload));
						
						return;
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
						
					}
					finally {
						asyncMethodName = "";

						if (SendSSHPacketCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							SendSSHPacketCompleted(this, asyncCompletedEA);
						}
					}
        		}
        		);
		}
		#endregion
		#region SetSSHParam Methods
        /// <summary>
        /// Sets a specified parameter in a raw packet.
        /// </summary>
        /// 
        /// <param name="payload">Packet in which to set the specified parameter.</param>
        /// <param name="fieldType">The value type to set the parameter as.</param>
        /// <param name="fieldValue">The value of the parameter to set.</param>
        /// <returns>The packet with the new parameter value.</returns>
        public byte[] SetSSHParam(byte[] payload, string fieldType, string fieldValue) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				return (byte[])(obj.SetSSHParam(payload, fieldType, fieldValue));
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>> SetSSHParamAsync(byte[] payload, string fieldType, string fieldValue) {
		if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SetSSHParamAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
        			System.Collections.Generic.IList<byte> result = null;
					try {
						// The modified packet comes back as IList<byte>, or null if the core
						// rejected the field type or value.
						result = (byte[])(obj.SetSSHParam(payload, fieldType, fieldValue));
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
					}
					finally {
						asyncMethodName = "";

						if (SetSSHParamCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							SetSSHParamCompleted(this, asyncCompletedEA);
						}
					}
					return result;
        		}
        		);
		}
		#endregion

		#region SSHLogoff Methods

		public void SSHLogoff() {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				obj.SSHLogoff();
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task SSHLogoffAsync() {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SSHLogoffAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
					try {
						obj.SSHLogoff();
						
						return;
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
						
					}
					finally {
						asyncMethodName = "";

						if (SSHLogoffCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							SSHLogoffCompleted(this, asyncCompletedEA);
						}
					}
        		}
        		);
		}
		#endregion

		#region SSHLogon Methods

		/// <summary>
		/// These parameters shadow the SSHHost and SSHPort properties. The values passed in go to
		/// the core, not the property values.
		/// </summary>
		public void SSHLogon(string SSHHost, int SSHPort) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				obj.SSHLogon(SSHHost, SSHPort);
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task SSHLogonAsync(string SSHHost, int SSHPort) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SSHLogonAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
					try {
						// The host and port captured by the lambda are the arguments, not the
						// SSHHost and SSHPort properties.
						obj.SSHLogon(SSHHost, SSHPort);
						
						return;
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
						
					}
					finally {
						asyncMethodName = "";

						if (SSHLogonCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							SSHLogonCompleted(this, asyncCompletedEA);
						}
					}
        		}
        		);
		}
		#endregion

		#region StartService Methods

		public void StartService(string channelId, string service, string parameter) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				// All three strings are forwarded unchanged to the core.
				obj.StartService(channelId, service, parameter);
			}
			catch (nsoftware.core.SshclientException ex) {
				throw new BribeNexSSHSshclientException(ex);
			}
		}

		public System.Threading.Tasks.Task StartServiceAsync(string channelId, string service, string parameter) {
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "StartServiceAsync";

        	return System.Threading.Tasks.Task.Run(
        		() => {
        			core.SshclientException asyncex = null;
					try {
						obj.StartService(channelId, service, parameter);
						
						return;
					}
					catch (core.SshclientException ex) {
						asyncex = ex;
						
					}
					finally {
						asyncMethodName = "";

						if (StartServiceCompleted != null) {
							var asyncCompletedEA = new SshclientAsyncCompletedEventArgs();
							if (asyncex != null) {
								asyncCompletedEA.ErrorCode = asyncex.ErrorCode;
								asyncCompletedEA.Description = asyncex.Description;
							}
							StartServiceCompleted(this, asyncCompletedEA);
						}
					}
        		}
        		);
		}
		#endregion

		#endregion
	}
}
