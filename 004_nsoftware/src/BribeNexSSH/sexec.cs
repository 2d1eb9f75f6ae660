using System;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	// *** Events and Event Argument Definitions *** //
	/// <summary>  Fired immediately after a connection completes (or fails).</summary>
	public class SexecConnectedEventArgs{
	
internal int _StatusCode;
		/// <summary>  The status code from the connection attempt.</summary>
		public int StatusCode{
			get { return _StatusCode; }
		}
	
internal string _Description;
		/// <summary>  A description of the result of the connection attempt.</summary>
		public string Description{
			get { return _Description; }
		}
	
		private string charset;
		#region Ctor/Dtor
		public string Charset {
			get { return charset; }
			set { charset = value; }
		}
		/// <summary>
		/// Arguments are positional: index 0 is the status code and index 1 the description.
		/// Missing trailing arguments leave the defaults, 0 and null. A value of the wrong type
		/// throws InvalidCastException.
		/// </summary>
		public SexecConnectedEventArgs(params object[]
		args) {
			if(args.Length > 0)
				_StatusCode = (int)args[0];
			if(args.Length > 1)
				_Description = (string)args[1];
		}
		#endregion Ctor/Dtor
	}

	/// <summary>  Fired to indicate changes in connection state.</summary>
	public class SexecConnectionStatusEventArgs{
	
internal string _ConnectionEvent;
		/// <summary>  A description of the occurred event.</summary>
		public string ConnectionEvent{
			get { return _ConnectionEvent; }
		}
	
internal int _StatusCode;
		/// <summary>  An informational status code.</summary>
		public int StatusCode{
			get { return _StatusCode; }
		}
	
internal string _Description;
		/// <summary>  A description for the given status code.</summary>
		public string Description{
			get { return _Description; }
		}
	
		private string charset;
		#region Ctor/Dtor
		public string Charset {
			get { return charset; }
			set { charset = value; }
		}
		/// <summary>
		/// Positional order: the connection event, then the status code, then the description. Each
		/// is read only when enough arguments were supplied.
		/// </summary>
		public SexecConnectionStatusEventArgs(params object[]
		args) {
			if(args.Length > 0)
				_ConnectionEvent = (string)args[0];
			if(args.Length > 1)
				_StatusCode = (int)args[1];
			if(args.Length > 2)
				_Description = (string)args[2];
		}
		#endregion Ctor/Dtor
	}

	/// <summary>
	/// Raised by every *Async method when its task ends. On success ErrorCode stays 0 and
	/// Description stays null, because the fields are only filled when the engine threw.
	/// </summary>
	public class SexecAsyncCompletedEventArgs {
		internal int _ErrorCode;
		public int ErrorCode { 
			get { return _ErrorCode; }
		}
		
		internal string _Description;
		public string Description {
			get { return _Description; }
		}
	}
	
	/// <summary>  Fired when a connection is closed.</summary>
	public class SexecDisconnectedEventArgs{
	
internal int _StatusCode;
		/// <summary>  Indicates why a connection was closed.</summary>
		public int StatusCode{
			get { return _StatusCode; }
		}
	
internal string _Description;
		/// <summary>  A description of why the connection was closed.</summary>
		public string Description{
			get { return _Description; }
		}
	
		private string charset;
		#region Ctor/Dtor
		public string Charset {
			get { return charset; }
			set { charset = value; }
		}
		/// <summary>
		/// Index 0 is the status code and index 1 the description. Omitted arguments keep their
		/// defaults.
		/// </summary>
		public SexecDisconnectedEventArgs(params object[]
		args) {
			if(args.Length > 0)
				_StatusCode = (int)args[0];
			if(args.Length > 1)
				_Description = (string)args[1];
		}
		#endregion Ctor/Dtor
	}

	/// <summary>  Information about errors during data delivery.</summary>
	public class SexecErrorEventArgs{
	
internal int _ErrorCode;
		/// <summary>  The error code.</summary>
		public int ErrorCode{
			get { return _ErrorCode; }
		}
	
internal string _Description;
		/// <summary>  A description of the error.</summary>
		public string Description{
			get { return _Description; }
		}
	
		private string charset;
		#region Ctor/Dtor
		public string Charset {
			get { return charset; }
			set { charset = value; }
		}
		/// <summary>
		/// Index 0 is the error code and index 1 the description. Omitted arguments keep their
		/// defaults.
		/// </summary>
		public SexecErrorEventArgs(params object[]
		args) {
			if(args.Length > 0)
				_ErrorCode = (int)args[0];
			if(args.Length > 1)
				_Description = (string)args[1];
		}
		#endregion Ctor/Dtor
	}

	/// <summary>  Fires once for each log message.</summary>
	public class SexecLogEventArgs{
internal int _LogLevel;
		/// <summary>  The level of the log message.</summary>
		public int LogLevel {
			get { return _LogLevel; }
		}
	
internal string _Message;
		/// <summary>  The log message.</summary>
		public string Message{
			get { return _Message; }
		}
	
internal string _LogType;
		/// <summary>  The type of log message.</summary>
		public string LogType{
			get { return _LogType; }
		}
	
		private string charset;
		#region Ctor/Dtor
		public string Charset {
			get { return charset; }
			set { charset = value; }
		}
		/// <summary>
		/// Positional order: the level, the message, then the log type.
		/// </summary>
		public SexecLogEventArgs(params object[]
		args) {
			if(args.Length > 0)
				_LogLevel = (int)args[0];
			if(args.Length > 1)
				_Message = (string)args[1];
			if(args.Length > 2)
				_LogType = (string)args[2];
		}
		#endregion Ctor/Dtor
	}

	/// <summary>  Fired when the component is doing custom authentication.</summary>
	public class SexecSSHCustomAuthEventArgs{
	
internal string _Packet;
		/// <summary>  A response to the custom authentication packet.</summary>
		public string Packet{
			get { return _Packet; }
			set {  _Packet = value; }
		}
	
		private string charset;
		#region Ctor/Dtor
		public string Charset {
			get { return charset; }
			set { charset = value; }
		}
		/// <summary>
		/// Ignores all arguments. The packet is set afterwards through the internal field by
		/// FireSSHCustomAuth.
		/// </summary>
		public SexecSSHCustomAuthEventArgs(params object[]
		args) {
		}
		#endregion Ctor/Dtor
	}

	/// <summary>  Fired when the component receives a request for user input from the server.</summary>
	public class SexecSSHKeyboardInteractiveEventArgs{
	
internal string _Name;
		/// <summary>  The name of the authentication packet.</summary>
		public string Name{
			get { return _Name; }
		}
	
internal string _Instructions;
		/// <summary>  The instructions packet.</summary>
		public string Instructions{
			get { return _Instructions; }
		}
	
internal string _Prompt;
		/// <summary>  The prompt packet.</summary>
		public string Prompt{
			get { return _Prompt; }
		}
	
internal string _Response;
		/// <summary>  The response packet.</summary>
		/// <remarks>This should be set by the component user in order to answer the prompt of the server.</remarks>
		public string Response{
			get { return _Response; }
			set {  _Response = value; }
		}
	
internal bool _EchoResponse;
		/// <summary>  Whether the client should print the response in clear text.</summary>
		public bool EchoResponse{
			get { return _EchoResponse; }
		}
	
		private string charset;
		#region Ctor/Dtor
		public string Charset {
			get { return charset; }
			set { charset = value; }
		}
		/// <summary>
		/// Ignores all arguments. Every field is filled afterwards through the internal fields by
		/// FireSSHKeyboardInteractive.
		/// </summary>
		public SexecSSHKeyboardInteractiveEventArgs(params object[]
		args) {
		}
		#endregion Ctor/Dtor
	}

	/// <summary>  Fired after the server presents its public key to the client.</summary>
	public class SexecSSHServerAuthenticationEventArgs{
	
internal byte[] _HostKeyB;
		private string hostKey;
		/// <summary>  The server's public key (Base64-encoded).</summary>
		public string HostKey {
			get {
				// The string is decoded once on first read and then cached. Later reads return the
				// cache even if the byte array is replaced through the internal field.
				if (_HostKeyB != null && hostKey == null) {
					hostKey = IPWUtils.BytesToString(_HostKeyB, charset);
				}
				return hostKey;
			}
		}

		private string charset;
		public string Charset {
			get { return charset; }
			// Changing Charset re-derives whichever form already exists. If the string was read,
			// the bytes are re-encoded from it. Otherwise an existing byte array is decoded with
			// the new charset.
			set { 
				charset = value;
				if (hostKey != null) {
					_HostKeyB = IPWUtils.StringToBytes(hostKey, value);
				} else if (_HostKeyB != null) {
					hostKey = IPWUtils.BytesToString(_HostKeyB, value);
				}
			}
		}
	
internal string _Fingerprint;
		/// <summary>  The fingerprint of the key in the format "algorithm position:hex bytes".</summary>
		/// <remarks>
/// Possible formats are "SHA-256:XX:XX:..." and "MD5:XX:XX:...".
/// </remarks>
		public string Fingerprint{
			get { return _Fingerprint; }
		}
	
internal string _KeyAlgorithm;
		/// <summary>  The algorithm of the key.</summary>
		/// <remarks>
/// The value of KeyAlgorithm will be one of DSS, RSA, 
/// ECDSA*, ED25519, or UNKNOWN. 
/// </remarks>
		public string KeyAlgorithm{
			get { return _KeyAlgorithm; }
		}
	
internal string _CertSubject;
		/// <summary>  The subject of the certificate associated with the public key.</summary>
		/// <remarks>If no certificate is associated with the public key, CertSubject will be empty.</remarks>
		public string CertSubject{
			get { return _CertSubject; }
		}
	
internal string _CertIssuer;
		/// <summary>  The issuer of the certificate associated with the public key.</summary>
		/// <remarks>If no certificate is associated with the public key, CertIssuer will be empty.</remarks>
		public string CertIssuer{
			get { return _CertIssuer; }
		}
	
internal string _Status;
		/// <summary>  The validation status of the certificate associated with the public key.</summary>
		/// <remarks>If no certificate is associated with the public key, or if the certificate is not a valid X.509 certificate, Status will be empty.</remarks>
		public string Status{
			get { return _Status; }
		}
	
internal bool _Accept;
		/// <summary>  Indicates the acceptance state of the server host key.</summary>
		/// <remarks>
/// If AcceptServerHostKey has been set, Accept will initially be true if the 
/// received host key matches AcceptServerHostKey. If host key validation is still required, Accept 
/// can be set to true or false inside the event. 
/// 
/// Setting Accept to true will accept the host key even if AcceptServerHostKey was not set, 
/// allowing the component consumer to perform its own host key validation given all the 
/// parameters in the SSHServerAuthentication event. If Accept is 
/// set to false and key validation fails, the connection will be terminated.
/// </remarks>
		public bool Accept {
			get { return _Accept; }
			set { _Accept = value; }
		}
	
		#region Ctor/Dtor
		/// <summary>
		/// Index 0 must be the raw host key bytes, not a string. Index 6, when present, seeds
		/// Accept.
		/// </summary>
		public SexecSSHServerAuthenticationEventArgs(params object[]
		args) {
			if(args.Length > 0)
				_HostKeyB = (byte[])args[0];
			if(args.Length > 1)
				_Fingerprint = (string)args[1];
			if(args.Length > 2)
				_KeyAlgorithm = (string)args[2];
			if(args.Length > 3)
				_CertSubject = (string)args[3];
			if(args.Length > 4)
				_CertIssuer = (string)args[4];
			if(args.Length > 5)
				_Status = (string)args[5];
			if(args.Length > 6)
				_Accept = (bool)args[6];
		}
		#endregion Ctor/Dtor
	}

	/// <summary>  Shows the progress of the secure connection.</summary>
	public class SexecSSHStatusEventArgs{
	
internal string _Message;
		/// <summary>  Process message, for informational purposes.</summary>
		public string Message{
			get { return _Message; }
		}
	
		private string charset;
		#region Ctor/Dtor
		public string Charset {
			get { return charset; }
			set { charset = value; }
		}
		public SexecSSHStatusEventArgs(params object[]
		args) {
			if(args.Length > 0)
				_Message = (string)args[0];
		}
		#endregion Ctor/Dtor
	}

	/// <summary>  Fired when data (complete lines) come in through stderr.</summary>
	/// <remarks>
/// This event will be fired once for each line that arrives through stderr.
/// </remarks>
	public class SexecStderrEventArgs{
	
internal byte[] _TextB;
		private string text;
		/// <summary>  The next line of text in the channel.</summary>
		public string Text {
			get {
				// Decoding happens lazily, using whatever Charset holds at first read. Setting
				// Charset before reading Text picks the encoding, and after reading, Text stays
				// fixed.
				if (_TextB != null && text == null) {
					text = IPWUtils.BytesToString(_TextB, charset);
				}
				return text;
			}
		}

		private string charset;
		public string Charset {
			get { return charset; }
			set { 
				charset = value;
				// When text is already cached, the bytes are rebuilt from it in the new charset
				// rather than re-decoded, so a charset change after reading alters the bytes, not
				// the text.
				if (text != null) {
					_TextB = IPWUtils.StringToBytes(text, value);
				} else if (_TextB != null) {
					text = IPWUtils.BytesToString(_TextB, value);
				}
			}
		}
	
		#region Ctor/Dtor
		/// <summary>
		/// Index 0 must be a byte array. The text is produced from it lazily on first read.
		/// </summary>
		public SexecStderrEventArgs(params object[]
		args) {
			if(args.Length > 0)
				_TextB = (byte[])args[0];
		}
		#endregion Ctor/Dtor
	}

	/// <summary>  Fired when data (complete lines) come in through stdout.</summary>
	/// <remarks>
/// This event will be fired once for each line that arrives through stdout.
/// </remarks>
	public class SexecStdoutEventArgs{
	
internal byte[] _TextB;
		private string text;
		/// <summary>  The next line of text in the channel.</summary>
		public string Text {
			get {
				// Decoded on first read with the current Charset and cached. A null byte payload
				// leaves Text null.
				if (_TextB != null && text == null) {
					text = IPWUtils.BytesToString(_TextB, charset);
				}
				return text;
			}
		}

		private string charset;
		public string Charset {
			get { return charset; }
			set { 
				charset = value;
				// Same rule as the stderr form: an existing string wins and is re-encoded into
				// bytes, otherwise existing bytes are decoded in the new charset.
				if (text != null) {
					_TextB = IPWUtils.StringToBytes(text, value);
				} else if (_TextB != null) {
					text = IPWUtils.BytesToString(_TextB, value);
				}
			}
		}
	
		#region Ctor/Dtor
		/// <summary>
		/// Index 0 must be a byte array. The text is produced from it lazily on first read.
		/// </summary>
		public SexecStdoutEventArgs(params object[]
		args) {
			if(args.Length > 0)
				_TextB = (byte[])args[0];
		}
		#endregion Ctor/Dtor
	}

	// *** The Sexec Class *** //
	/// <summary>  The Sexec component can be used to execute remote commands on an SSH server and receive the output (or do so progressively).</summary>
	/// <remarks>
/// <b>Executing Commands:</b>
/// Once the connection has been established with [SSHLogon], commands can be sent to the remote host by calling [Execute].
/// The Stdout [event] fires when text comes in through standard output (stdout) and the Stderr [event] fires when text comes in through standard error (stderr).
/// [ExitStatus] holds the exit code of the last executed command.
/// 
/// For [SSHHost], it is recommended to set the property [SSHAcceptServerHostKey] property.
/// The component uses this to determine if it should accept the host key provided to it in the [OnSSHServerAuthentication] event.
/// If an expected key is unavailable to the developer, the client consumer must set [Accept] of [OnSSHServerAuthentication] to "True" in order to complete the connection.
/// </remarks>
	public class Sexec : System.ComponentModel.Component, ISexecEvents, ISSHEvents {
		// *** Fields *** //
		private iph200k0 obj;
		/// <summary>
		/// Shared lock object handed to the inner engine at construction; the SyncRoot property
		/// below reads and replaces the engine's lock, not this field.
		/// </summary>
		private Object syncObj;

		private string rtk;
		/// <summary>
		/// Set once a licence check has run for this instance, whether it passed or not, so every
		/// public method checks at most once.
		/// </summary>
		private bool rtk_pass;
		private Object uiContext;
		private static bool IsAndroid;
		private static Assembly UIAssembly;

		/// <summary>  The default constructor.</summary>
		public Sexec() : this("") {
		}

		/// <summary> </summary>
		public Sexec(Object context) : this("") {
			uiContext = context;
		}

		/// <summary>
		/// Name of the one outstanding background task, or empty when none runs. Every *Async
		/// method refuses to start while it is non-empty and clears it in its finally block.
		/// </summary>
		private string asyncMethodName = "";

		/// <summary>  Constructor for internal runtime key.</summary>
		public Sexec(string rtk) {
			// Engine exceptions of type iph200kq raised while applying the initial settings are
			// swallowed, so construction never fails for them; other exception types still
			// propagate.
			try {
				syncObj = new object();

				obj = new iph200k0(this, syncObj);
				obj.dx(0);
				// These starting values must stay in step with the DefaultValue attributes on the
				// matching properties: amPassword, "none,zlib", the encryption list, port 22 and a
				// timeout of 60. Designers omit properties that equal their DefaultValue, so a
				// mismatch would silently change behaviour.
				obj.f((int) SexecSSHAuthModes.amPassword);
				obj.z("none,zlib");
				obj.aa("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com");
				obj.y("");
				obj.t("");
				obj.j(22);
				obj.s("");
				obj.dv(60);
			} catch (iph200kq) {
			}

			// A null or empty key skips the check here. A non-empty key is stored and checked at
			// once, and the flag is then set so later calls do not repeat it.
			if (rtk != null && rtk.Length > 0) {
				this.rtk = rtk;
				DoLicenseCheck();
				rtk_pass = true;
			}
		}

		/// <summary>Dispose the Component when it is destroyed.</summary>
		private void MyDispose() {
			obj.Dispose();
		}
		/// <summary>Dispose the Component when it is destroyed.</summary>
		protected override void Dispose(bool disposing) {
			// The finally block makes sure base.Dispose still runs, and the component is still
			// removed from its container, even if disposing the engine throws.
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Runs the licence check against the stored key. A licence failure is caught here, handed
		/// to ShowTrialDialog and marked as passed, so it never reaches the calling method.
		/// Exceptions of other types still propagate.
		/// </summary>
		private void DoLicenseCheck() {
			try {
				iph200b.a(83, typeof(Sexec), rtk);
			} catch (nsoftware.core.iph200a e) {
				string mode = "BribeNex SSH 2020 (Sexec)";
				string message = e.Message;
				ShowTrialDialog(message, mode);
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Has an empty body, so a failed licence check has no visible effect beyond what
		/// DoLicenseCheck itself does.
		/// </summary>
		private void ShowTrialDialog(string error, string title) {
		}


		// *** Lifecycle Methods *** //

		/// <summary>
		///   Confirm or change the available runtime key support.
		/// </summary>
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("SExec")]
		public string RuntimeLicense {
			get {
				// A key that was set explicitly, or derived earlier, is returned as is. Derivation
				// runs only while no key is held.
				if (this.rtk != null && this.rtk.Length > 0) {
					return this.rtk;
				}

				// Any failure while deriving the key is swallowed. The getter then returns the
				// empty string rather than throwing, so a designer reading this property never
				// faults.
				try {
					int arg = 0;
					this.rtk = iph200b.a(83, typeof(Sexec), ref arg);
				} catch (Exception) {
				}

				if (this.rtk != null) {
					return this.rtk;
				}

				return "";
			}
			set {
				// Null or empty values are ignored and leave the current key in place. Assigning
				// "" therefore cannot clear a key; only "-" does.
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				// This runs after the length test, so "-" is first stored and then immediately
				// replaced by null. The next read tries to derive a key again.
				if (value == "-") {
					rtk = null;
				}
			}
		}

		/// <summary>
		///   Display information about this component.
		/// </summary>
		[DefaultValue("BribeNex SSH 2020 - www.vendor.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About {
			get { return "BribeNex SSH 2020 [Build 7928]"; }
			// The setter has an empty body so the property remains designer-settable while always
			// reporting the fixed build string.
			set { }
		}


		// *** General events *** //
		/// <summary>  Fired immediately after a connection completes (or fails).</summary>
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		
		/// <summary>  Fired immediately after a connection completes (or fails).</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			if (OnConnected != null) {
				SexecConnectedEventArgs e = new SexecConnectedEventArgs();
				// Charset is assigned before the payload fields are filled. For the byte-backed
				// argument types the setter therefore sees null text and null bytes and converts
				// nothing; decoding waits until Text or HostKey is first read.
				e.Charset = obj.en();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					this.OnConnected(this, e);
				} catch (Exception ex) {
					// An exception thrown by a user handler is wrapped with code -1 and reported
					// through OnError before being passed to the engine. It does not propagate out
					// of this method.
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
			}
		}
		/// <summary>  Fired to indicate changes in connection state.</summary>
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
		
		/// <summary>  Fired to indicate changes in connection state.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			if (OnConnectionStatus != null) {
				SexecConnectionStatusEventArgs e = new SexecConnectionStatusEventArgs();
				e.Charset = obj.en();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					this.OnConnectionStatus(this, e);
				} catch (Exception ex) {
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the ConnectionStatus event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
			}
		}
		/// <summary>  Fired when a connection is closed.</summary>
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
		
		/// <summary>  Fired when a connection is closed.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			if (OnDisconnected != null) {
				SexecDisconnectedEventArgs e = new SexecDisconnectedEventArgs();
				e.Charset = obj.en();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					this.OnDisconnected(this, e);
				} catch (Exception ex) {
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
			}
		}
		/// <summary>  Information about errors during data delivery.</summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		
		/// <summary>  Information about errors during data delivery.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				SexecErrorEventArgs e = new SexecErrorEventArgs();
				e.Charset = obj.en();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					this.OnError(this, e);
				} catch (Exception ex) {
					// This path deliberately skips ReportEventError. That would raise OnError
					// again from inside a failing OnError handler and could recurse without end.
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((iph200kl) obj).a(ce);
				}
			}
		}
		/// <summary>  Fires once for each log message.</summary>
		[Description("Fires once for each log message.")]
		public event OnLogHandler OnLog;
		
		/// <summary>  Fires once for each log message.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				SexecLogEventArgs e = new SexecLogEventArgs();
				e.Charset = obj.en();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;
				try {
					this.OnLog(this, e);
				} catch (Exception ex) {
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
			}
		}


		// *** SSH-related events *** //
		/// <summary>  Fired when the component is doing custom authentication.</summary>
		[Description("Fired when the component is doing custom authentication.")]
		public event OnSSHCustomAuthHandler OnSSHCustomAuth;
		
		/// <summary>  Fired when the component is doing custom authentication.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHCustomAuth(string[] packet) {
			if (OnSSHCustomAuth != null) {
				SexecSSHCustomAuthEventArgs e = new SexecSSHCustomAuthEventArgs();
				e.Charset = obj.en();
				// Single-element arrays act as in/out parameters. Slot 0 carries the engine's
				// value in, and whatever the handler leaves in the event argument is written back
				// into slot 0 for the engine to read.
				e._Packet = packet[0];
				try {
					this.OnSSHCustomAuth(this, e);
				} catch (Exception ex) {
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the SSHCustomAuth event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
				// The write-back happens even when the handler threw, so a partly updated Packet
				// still reaches the engine.
				packet[0] = e._Packet;
			}
		}
		/// <summary>  Fired when the component receives a request for user input from the server.</summary>
		[Description("Fired when the component receives a request for user input from the server.")]
		public event OnSSHKeyboardInteractiveHandler OnSSHKeyboardInteractive;
		
		/// <summary>  Fired when the component receives a request for user input from the server.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHKeyboardInteractive(string name, string instructions, string prompt, string[] response, bool echoResponse) {
			if (OnSSHKeyboardInteractive != null) {
				SexecSSHKeyboardInteractiveEventArgs e = new SexecSSHKeyboardInteractiveEventArgs();
				e.Charset = obj.en();
				e._Name = name;
				e._Instructions = instructions;
				e._Prompt = prompt;
				// Response starts as the engine's current value. If the handler leaves it
				// untouched, that same value is returned.
				e._Response = response[0];
				e._EchoResponse = echoResponse;
				try {
					this.OnSSHKeyboardInteractive(this, e);
				} catch (Exception ex) {
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the SSHKeyboardInteractive event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
				// As with the custom-auth packet, the response is copied back even after a handler
				// exception.
				response[0] = e._Response;
			}
		}
		/// <summary>  Fired after the server presents its public key to the client.</summary>
		[Description("Fired after the server presents its public key to the client.")]
		public event OnSSHServerAuthenticationHandler OnSSHServerAuthentication;
		
		/// <summary>  Fired after the server presents its public key to the client.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHServerAuthentication(byte[] hostKey, string fingerprint, string keyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSHServerAuthentication != null) {
				SexecSSHServerAuthenticationEventArgs e = new SexecSSHServerAuthenticationEventArgs();
				e.Charset = obj.en();
				e._HostKeyB = hostKey;
				e._Fingerprint = fingerprint;
				e._KeyAlgorithm = keyAlgorithm;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// Accept starts from the engine's own verdict, which is true when the key matches
				// SSHAcceptServerHostKey. The handler may override it either way.
				e._Accept = accept[0];
				try {
					this.OnSSHServerAuthentication(this, e);
				} catch (Exception ex) {
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the SSHServerAuthentication event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
				// The final value goes back through accept[0]. With no handler attached, the array
				// is never touched and the engine keeps its own verdict.
				accept[0] = e._Accept;
			}
		}
		/// <summary>  Shows the progress of the secure connection.</summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSHStatusHandler OnSSHStatus;
		
		/// <summary>  Shows the progress of the secure connection.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHStatus(string message) {
			if (OnSSHStatus != null) {
				SexecSSHStatusEventArgs e = new SexecSSHStatusEventArgs();
				e.Charset = obj.en();
				e._Message = message;
				try {
					this.OnSSHStatus(this, e);
				} catch (Exception ex) {
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the SSHStatus event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
			}
		}


		// *** Extra-class events *** //
		/// <summary>  Fired when data (complete lines) come in through stderr.</summary>
		[Description("Fired when data (complete lines) come in through stderr.")]
		public event OnStderrHandler OnStderr;
		
		/// <summary>  Fired when data (complete lines) come in through stderr.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStderr(byte[] text) {
			if (OnStderr != null) {
				SexecStderrEventArgs e = new SexecStderrEventArgs();
				e.Charset = obj.en();
				e._TextB = text;
				try {
					this.OnStderr(this, e);
				} catch (Exception ex) {
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the Stderr event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
			}
		}
		/// <summary>  Fired when data (complete lines) come in through stdout.</summary>
		[Description("Fired when data (complete lines) come in through stdout.")]
		public event OnStdoutHandler OnStdout;
		
		/// <summary>  Fired when data (complete lines) come in through stdout.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStdout(byte[] text) {
			if (OnStdout != null) {
				SexecStdoutEventArgs e = new SexecStdoutEventArgs();
				e.Charset = obj.en();
				e._TextB = text;
				try {
					this.OnStdout(this, e);
				} catch (Exception ex) {
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the Stdout event handler: " + ex.Message);
					this.ReportEventError(ce);
					((iph200kl) obj).a(ce);
				}
			}
		}

		/// <summary>
		/// The OnError arguments built here get no Charset. An exception thrown by the OnError
		/// handler is not caught here and propagates to the calling Fire method's catch block.
		/// </summary>
		private void ReportEventError(iph200kq ce) {
			//default handling
			if (OnError != null) {
				SexecErrorEventArgs errorArgs = new SexecErrorEventArgs();
				errorArgs._ErrorCode = ce.a();
				errorArgs._Description = ce.b();
				this.OnError(this, errorArgs);
			}
		}

		/// <summary>  This event fires when an async task from a non-blocking call finishes.</summary>
		public event OnDecodePacketCompletedHandler DecodePacketCompleted;
		/// <summary>  This event fires when an async task from a non-blocking call finishes.</summary>
		public event OnEncodePacketCompletedHandler EncodePacketCompleted;
		/// <summary>  This event fires when an async task from a non-blocking call finishes.</summary>
		public event OnExecuteCompletedHandler ExecuteCompleted;
		/// <summary>  This event fires when an async task from a non-blocking call finishes.</summary>
		public event OnGetSSHParamCompletedHandler GetSSHParamCompleted;
		/// <summary>  This event fires when an async task from a non-blocking call finishes.</summary>
		public event OnGetSSHParamBytesCompletedHandler GetSSHParamBytesCompleted;
		/// <summary>  This event fires when an async task from a non-blocking call finishes.</summary>
		public event OnSendCompletedHandler SendCompleted;
		/// <summary>  This event fires when an async task from a non-blocking call finishes.</summary>
		public event OnSetSSHParamCompletedHandler SetSSHParamCompleted;
		/// <summary>  This event fires when an async task from a non-blocking call finishes.</summary>
		public event OnSSHLogoffCompletedHandler SSHLogoffCompleted;
		/// <summary>  This event fires when an async task from a non-blocking call finishes.</summary>
		public event OnSSHLogonCompletedHandler SSHLogonCompleted;

		// *** properties *** //
		/// <summary>  An object that can be used to synchronize access to this component.</summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public Object SyncRoot {
			// Reads and replaces the lock held by the engine. The syncObj field keeps its original
			// reference.
			get { return obj.ek(); }
			set { obj.dg(value); }
		}
		
		// *** properties *** //
		/// <summary>  The command to be sent to the remote host.</summary>
		/// <remarks>
/// Command will contain the command to be sent to the remote host.
/// All output generated by the command will be sent to the component via the Stdout and Stderr events.
/// </remarks>
		[Category("SExec")]
		[DefaultValue("")]
		[Description("The command to be sent to the remote host.")]
		public string Command {
			get {
				try {
					return obj.c();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.b(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  Triggers a connection or disconnection.</summary>
		/// <remarks>
/// Connected indicates whether the component is connected to the server. Set this to true to initiate a connection using the values
/// in SSHHost, SSHPort, SSHUser, SSHPassword, and SSHCert. Set Connected to false to disconnect from the server.
/// </remarks>
		[Category("SExec")]
		[DefaultValue(false)]
		[Description("Triggers a connection or disconnection.")]
		public bool Connected {
			get {
				try {
					return obj.c2();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.ir(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  The error message returned by the server along with the ExitStatus .</summary>
		/// <remarks>
/// When an error occurs in the execution of the command, the server sends an error message.
/// When an error message is provided, this property holds the content of the error message.
/// 
/// If no error message is sent, this property will be empty.
/// Because an error message is not always assigned a status, this property should be read when ExitStatus is not zero.
/// </remarks>
		[Category("SExec")]
		[DefaultValue("")]
		[Description("The error message returned by the server along with the ExitStatus .")]
		public string ErrorMessage {
			get {
				try {
					return obj.h();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  The exit code for the last executed command.</summary>
		/// <remarks>
/// ExitStatus contains the exit status of the last executed command.
/// 
/// A value of zero indicates that the command was executed without errors.
/// </remarks>
		[Category("SExec")]
		[DefaultValue(0)]
		[Description("The exit code for the last executed command.")]
		public int ExitStatus {
			get {
				try {
					return obj.g();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  A set of properties related to firewall access.</summary>
		/// <remarks>
/// This property includes several properties related to firewall access.
/// For more information, please see the documentation for the [Firewall] Type.
/// </remarks>
		[Category("SExec")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					iph200f5 val = obj.j3();
					// Each read wraps the engine's current value in a new Firewall object, so two
					// reads give distinct instances. The getter returns null when the engine holds
					// none.
					return (val != null) ? new Firewall(val) : null;
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					// Only the unwrapped inner value is passed to the engine. Null clears the
					// setting.
					this.obj.j4(value != null ? value.Unwrap() : null);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		/// <summary>
		/// Follows the designer's ShouldSerialize naming convention: the property is written to
		/// generated code only while it is non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return Firewall != null;
		}
		
		/// <summary>  The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
		/// <remarks>
/// This may be given as a host name (e.g. "localhost") or as an IP address.
/// This can be used to specify the local network interface to be used.
/// </remarks>
		[Category("SExec")]
		[DefaultValue("")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public string LocalHost {
			get {
				try {
					return obj.d0();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.dy(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  The TCP port in the local host where the component binds.</summary>
		[Category("SExec")]
		[DefaultValue(0)]
		[Description("The TCP port in the local host where the component binds.")]
		public int LocalPort {
			get {
				try {
					return obj.dz();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.dx(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  Instructs the component to accept the server host key that matches the supplied key.</summary>
		/// <remarks>
/// When the server sends its host key, it will be compared against this key to determine if it can be trusted.
/// If this property is not set, the host key will be sent via the SSHServerAuthentication event for further verification.
/// </remarks>
		[Category("SExec")]
		[Description("Instructs the component to accept the server host key that matches the supplied key.")]
		public Certificate SSHAcceptServerHostKey {
			get {
				try {
					iph200fd val = obj.am();
					// Every read returns a new wrapper, so identity comparisons between reads do
					// not hold.
					return (val != null) ? new Certificate(val) : null;
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.a(value != null ? value.Unwrap() : null);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSHAcceptServerHostKey() {
			return SSHAcceptServerHostKey != null;
		}
		
		/// <summary>  The authentication method to be used the component when calling SSHLogon .</summary>
		/// <remarks>
/// The default value of SSHAuthMode is amPassword, meaning that the component expects correct 
/// values to be given for SSHPassword and SSHUser 
/// before calling SSHLogon .
/// 
/// To use public key authentication, set SSHAuthMode to amPublicKey and 
/// provide a value for SSHUser and SSHCert.
/// </remarks>
		[Category("SExec")]
		[Description("The authentication method to be used the component when calling SSHLogon .")]
		[DefaultValue(SexecSSHAuthModes.amPassword)]
		public SexecSSHAuthModes SSHAuthMode {
			get {
				try {
					return (SexecSSHAuthModes) obj.aq();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.f((int) value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  A certificate to be used for authenticating the SSHUser .</summary>
		/// <remarks>
/// The certificate to be used for authenticating the user. This can be any valid certificate (Certificate) that holds a 
/// private key.
/// </remarks>
		[Category("SExec")]
		[Description("A certificate to be used for authenticating the SSHUser .")]
		public Certificate SSHCert {
			get {
				try {
					iph200fd val = obj.ba();
					return (val != null) ? new Certificate(val) : null;
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					((iph200lf) obj).b(value != null ? value.Unwrap() : null);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSHCert() {
			return SSHCert != null;
		}
		
		/// <summary>  A comma-separated list containing all allowable compression algorithms.</summary>
		/// <remarks>
/// In the SSH protocol, the client and server may each specify compression algorithms to be used for data traffic. 
/// This is done in the greeting (key-exchange) packet supplied when negotiating the connection.
/// 
/// The component sends this property as part of the greeting packet. 
/// To use this property, set it to a valid comma-separated list of compression algorithms to be used by the client.
/// The server will eventually respond with the chosen algorithm to use,
/// which will be checked by the component and reconciled against this property. 
/// The list of algorithms shown in this property are known to be valid and supported by the component.
/// 
/// The following compression algorithms are supported by the component:<ul>
/// <li>none (no compression)
/// <li>zlib (ZLIB/RFC-1950)
/// </ul>
/// 
/// Refer to the SSH documentation for more information.
/// </remarks>
		[Category("SExec")]
		[DefaultValue("none,zlib")]
		[Description("A comma-separated list containing all allowable compression algorithms.")]
		public string SSHCompressionAlgorithms {
			get {
				try {
					return obj.a3();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.z(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  A comma-separated list containing all allowable encryption algorithms.</summary>
		/// <remarks>
/// The component in the client and server may each specify the list of encryption algorithms to be used for data traffic.
/// 
/// The component sends this property as part of the greeting packet.
/// To use this property, set it to a valid comma-separated list of encryption algorithms to be used by the client.
/// The server will eventually respond with the chosen algorithm to use, which will be checked by the component and reconciled against this property.
/// The list of algorithms shown in this property are known to be valid and supported by the component.
/// 
/// The following encryption algorithms are supported by the component:
/// <ul>
/// <li>aes256-ctr
/// <li>aes192-ctr
/// <li>aes128-ctr
/// <li>aes256-cbc
/// <li>aes192-cbc
/// <li>aes128-cbc
/// <li>3des-ctr
/// <li>3des-cbc
/// <li>blowfish-cbc
/// <li>arcfour256
/// <li>arcfour128
/// <li>arcfour
/// <li>cast128-cbc
/// <li>aes256-gcm@openssh.com
/// <li>aes128-gcm@openssh.com
/// <li>chacha20-poly1305@openssh.com
/// </ul>
/// 
/// Refer to the SSH documentation for more information.
/// </remarks>
		[Category("SExec")]
		[DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
		[Description("A comma-separated list containing all allowable encryption algorithms.")]
		public string SSHEncryptionAlgorithms {
			get {
				try {
					return obj.a4();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.aa(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  The address of the SSH host.</summary>
		/// <remarks>
/// This is the primary connection endpoint for SSH connections.
/// Calling either SSHLogon or setting Connected to true will establish the SSH connection with the specified host and ports.
/// </remarks>
		[Category("SExec")]
		[DefaultValue("")]
		[Description("The address of the SSH host.")]
		public string SSHHost {
			get {
				try {
					return obj.a0();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.y(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  The password for SSH password-based authentication.</summary>
		/// <remarks>
/// This password is used together with SSHUser when SSHAuthMode is amPassword.
/// </remarks>
		[Category("SExec")]
		[DefaultValue("")]
		[Description("The password for SSH password-based authentication.")]
		public string SSHPassword {
			get {
				try {
					return obj.ap();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.t(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  The port on the SSH server where the SSH service is running; by default, 22.</summary>
		/// <remarks>
/// This is the remote port where the SSH service is running.
/// SSH services will typically run on port 22.
/// </remarks>
		[Category("SExec")]
		[DefaultValue(22)]
		[Description("The port on the SSH server where the SSH service is running; by default, 22.")]
		public int SSHPort {
			get {
				try {
					return obj.a1();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.j(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  The username for SSH authentication.</summary>
		/// <remarks>
/// SSHUser is the username for SSH authentication.
/// This username is used to authenticate with the server according to all the client's authentication settings.
/// 
/// See SSHCert for more information on how to use keys for authentication.
/// </remarks>
		[Category("SExec")]
		[DefaultValue("")]
		[Description("The username for SSH authentication.")]
		public string SSHUser {
			get {
				try {
					return obj.ao();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.s(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		
		/// <summary>  A string of data to be sent to the remote host while connected.</summary>
		/// <remarks>
/// Anything placed in StdinB will be passed to the remote host through the standard input channel.
/// Reading this property always returns an empty array.
/// </remarks>
		[Category("SExec")]
		[Description("A string of data to be sent to the remote host while connected.")]
		public byte[] StdinB {
			get {
				try {
					// Reading never exposes queued input; it always returns a new empty array.
					byte[] retVal = new byte[0];
					return retVal;
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					// The value is cloned before being handed on, so later changes to the caller's
					// array do not alter the data sent.
					this.obj.b(value != null ? (byte[])value.Clone() : null);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}

		/// <summary>  A string of data to be sent to the remote host while connected.</summary>
		/// <remarks>
/// Anything placed in StdinB or Stdin will be passed to the remote host through the standard input channel.
/// Reading this property always returns an empty string.
/// </remarks>
		[DefaultValue("")]
		[Description("A string of data to be sent to the remote host while connected.")]
		[Category("SExec")]
		public string Stdin {
			get {
				try {
					string retVal = "";
					return retVal;
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					// The string is turned into bytes using the engine's current charset, so
					// changing the charset beforehand changes what is sent.
					this.obj.b(iph200n.a(value, this.obj.en()));
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}
		/// <summary>
		/// Sends only the slice of length bytes starting at offset. The whole array is not passed
		/// on.
		/// </summary>
		public void SetStdin(byte[] value, int offset, int length) {
			try {
				this.obj.b(iph200ko.j(value, offset, length));
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
			}
		}
		
		/// <summary>  A timeout for the component.</summary>
		/// <remarks>
/// If the Timeout property is set to a non-zero number, the component will timeout after the specified number of seconds.
/// 
/// Though the Timeout property applies to all methods, it can have different behavior in different methods.
/// For example, if the Timeout property is set to 5, when calling the SSHLogon method, the method will 
/// wait up to five seconds for the connection to be established.
/// </remarks>
		[Category("SExec")]
		[DefaultValue(60)]
		[Description("A timeout for the component.")]
		public int Timeout {
			get {
				try {
					return obj.eb();
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
			set {
				try {
					this.obj.dv(value);
				} catch (iph200kq e) {
					throw new BribeNexSSHSexecException(e);
				}
			}
		}


		// *** Methods *** //
		public string Config(string configurationString) {
			// These three keys are answered before the licence gate, so they work even when no
			// check has run yet.
			if (configurationString == "NodeID") {
				return System.Convert.ToString(iph200ev.a());
			}
			else if (configurationString == "BuildInfo") {
				return "20.0.7928";
			}
			else if (configurationString == "LicenseInfo") {
				return iph200b.a(83, typeof(Sexec), rtk, "");
			}

			// Lazy licence gate shared by every public method: runs the check on first use, then
			// marks it done regardless of the outcome.
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return this.obj.a2(configurationString);
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
}
		}

		public byte[] DecodePacket(string encodedPacket) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return this.obj.ag(encodedPacket);
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
			}
		}

		public System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>> DecodePacketAsync(string encodedPacket) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			// Allows only one background task per instance, across all *Async methods. A second
			// call while any one is running throws InvalidOperationException immediately rather
			// than queuing.
			if (this.asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "DecodePacketAsync";
			
			return System.Threading.Tasks.Task.Run(() => {
				iph200kq ex = null;
				System.Collections.Generic.IList<byte> retVal = null;
				try {
					// The work runs on a thread-pool thread, so event handlers fired during it
					// also run off the caller's thread.
					retVal = this.obj.ag(encodedPacket);
				} catch (iph200kq e) {
					ex = e;
				} finally {
					// Cleared in finally before the completion event fires, so a handler may start
					// the next async call from inside the event. Only iph200kq is caught; other
					// exception types still clear the name and then fault the task.
					asyncMethodName = "";
					if (this.DecodePacketCompleted != null) {
						SexecAsyncCompletedEventArgs errorArgs = new SexecAsyncCompletedEventArgs();
						if (ex != null) {
							errorArgs._ErrorCode = ex.a();
							errorArgs._Description = ex.b();
						}
						this.DecodePacketCompleted(this, errorArgs);
					}
				}
				// An engine failure is reported only through DecodePacketCompleted. The task still
				// completes normally and returns null rather than faulting.
				return retVal;
			});
		}

		/// <summary>  Processes pending events.</summary>
		public void DoEvents() {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				this.obj.jl();
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
			}
		}

		public string EncodePacket(byte[] packet) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return this.obj.d(packet);
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
			}
		}

		public System.Threading.Tasks.Task<string> EncodePacketAsync(byte[] packet) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "EncodePacketAsync";
			
			return System.Threading.Tasks.Task.Run(() => {
				iph200kq ex = null;
				string retVal = null;
				try {
					retVal = this.obj.d(packet);
				} catch (iph200kq e) {
					ex = e;
				} finally {
					// Cleared before the completion event, so the handler can chain another async
					// call.
					asyncMethodName = "";
					if (this.EncodePacketCompleted != null) {
						SexecAsyncCompletedEventArgs errorArgs = new SexecAsyncCompletedEventArgs();
						if (ex != null) {
							errorArgs._ErrorCode = ex.a();
							errorArgs._Description = ex.b();
						}
						this.EncodePacketCompleted(this, errorArgs);
					}
				}
				// Returns null on an engine failure. The error code and description are available
				// only to EncodePacketCompleted handlers.
				return retVal;
			});
		}

		/// <summary> Sends the given command to the remote host in order to execute it.</summary>
		/// <remarks>
/// Once invoked, Execute will send the specified command to the remote host. 
/// The output returned from the remote host will be in the form of fired events.
/// Text sent to stdout will fire the event OnStdout, and text sent to stderr will fire event OnStderr.
/// 
/// If the the developer uses Execute to send the following command to the remote host, the terminal output will be a list of all files in the current directory:
/// 
/// <blockquote>
/// component.Execute("ls");
/// </blockquote>
/// 
/// To execute a remote command:
/// 1. Establish a successful SSH connection through SSHLogon .
/// 2. Call Execute with the required command as a parameter (and the optional desired arguments).
/// </remarks>
		public void Execute(string command) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				this.obj.gv(command);
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
}
		}

		public System.Threading.Tasks.Task ExecuteAsync(string command) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ExecuteAsync";
			
			return System.Threading.Tasks.Task.Run(() => {
				iph200kq ex = null;
				try {
					// Stdout and Stderr events raised while the command runs fire on the
					// thread-pool thread, not on the caller's thread.
					this.obj.gv(command);
				} catch (iph200kq e) {
					ex = e;
				} finally {
					// Cleared before ExecuteCompleted fires. With a handler attached, an engine
					// error appears only in the completion arguments; otherwise it faults the task.
					asyncMethodName = "";
					if (this.ExecuteCompleted != null) {
						SexecAsyncCompletedEventArgs errorArgs = new SexecAsyncCompletedEventArgs();
						if (ex != null) {
							errorArgs._ErrorCode = ex.a();
							errorArgs._Description = ex.b();
						}
						this.ExecuteCompleted(this, errorArgs);
					}
				}
				if (ex != null && this.ExecuteCompleted == null) throw new BribeNexSSHSexecException(ex);
			});
		}

		/// <summary> Returns the requested field from the payload provided.</summary>
		public string GetSSHParam(byte[] payload, string field) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return this.obj.c(payload, field);
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
			}
		}

		public System.Threading.Tasks.Task<string> GetSSHParamAsync(byte[] payload, string field) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetSSHParamAsync";
			
			return System.Threading.Tasks.Task.Run(() => {
				iph200kq ex = null;
				string retVal = null;
				try {
					retVal = this.obj.c(payload, field);
				} catch (iph200kq e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (this.GetSSHParamCompleted != null) {
						SexecAsyncCompletedEventArgs errorArgs = new SexecAsyncCompletedEventArgs();
						if (ex != null) {
							errorArgs._ErrorCode = ex.a();
							errorArgs._Description = ex.b();
						}
						this.GetSSHParamCompleted(this, errorArgs);
					}
				}
				// A null result together with a non-zero ErrorCode in GetSSHParamCompleted signals
				// failure.
				return retVal;
			});
		}

		/// <summary> Returns the requested field from the payload provided.</summary>
		public byte[] GetSSHParamBytes(byte[] payload, string field) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return this.obj.b(payload, field);
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
			}
		}

		public System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>> GetSSHParamBytesAsync(byte[] payload, string field) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetSSHParamBytesAsync";
			
			return System.Threading.Tasks.Task.Run(() => {
				iph200kq ex = null;
				System.Collections.Generic.IList<byte> retVal = null;
				try {
					retVal = this.obj.b(payload, field);
				} catch (iph200kq e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (this.GetSSHParamBytesCompleted != null) {
						SexecAsyncCompletedEventArgs errorArgs = new SexecAsyncCompletedEventArgs();
						if (ex != null) {
							errorArgs._ErrorCode = ex.a();
							errorArgs._Description = ex.b();
						}
						this.GetSSHParamBytesCompleted(this, errorArgs);
					}
				}
				// Returns null on failure. The bytes come back as an IList, not as a copy typed as
				// byte[].
				return retVal;
			});
		}

		/// <summary> Interrupts a command being executed on the remote host.</summary>
		public void Interrupt() {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				this.obj.dw();
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
}
		}

		/// <summary> Resets the component.</summary>
		public void Reset() {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				this.obj.h5();
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
}
		}

		/// <summary> Sends the given text to the remote host.</summary>
		public void Send(byte[] text) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				this.obj.im(text);
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
}
		}

		public System.Threading.Tasks.Task SendAsync(byte[] text) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SendAsync";
			
			return System.Threading.Tasks.Task.Run(() => {
				iph200kq ex = null;
				try {
					this.obj.im(text);
				} catch (iph200kq e) {
					ex = e;
				} finally {
					// Cleared before SendCompleted fires, so the handler may queue the next send.
					asyncMethodName = "";
					if (this.SendCompleted != null) {
						SexecAsyncCompletedEventArgs errorArgs = new SexecAsyncCompletedEventArgs();
						if (ex != null) {
							errorArgs._ErrorCode = ex.a();
							errorArgs._Description = ex.b();
						}
						this.SendCompleted(this, errorArgs);
					}
				}
			});
		}

		/// <summary> Sets or modifies a field in the payload provided.</summary>
		public byte[] SetSSHParam(byte[] payload, string fieldType, string fieldValue) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return this.obj.a(payload, fieldType, fieldValue);
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
			}
		}

		public System.Threading.Tasks.Task<System.Collections.Generic.IList<byte>> SetSSHParamAsync(byte[] payload, string fieldType, string fieldValue) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SetSSHParamAsync";
			
			return System.Threading.Tasks.Task.Run(() => {
				iph200kq ex = null;
				System.Collections.Generic.IList<byte> retVal = null;
				try {
					retVal = this.obj.a(payload, fieldType, fieldValue);
				} catch (iph200kq e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (this.SetSSHParamCompleted != null) {
						SexecAsyncCompletedEventArgs errorArgs = new SexecAsyncCompletedEventArgs();
						if (ex != null) {
							errorArgs._ErrorCode = ex.a();
							errorArgs._Description = ex.b();
						}
						this.SetSSHParamCompleted(this, errorArgs);
					}
				}
				// Null on failure. The error details are passed only to SetSSHParamCompleted.
				return retVal;
			});
		}

		/// <summary> Closes a connection with the remote host.</summary>
		/// <remarks>
/// SSHLogoff closes the current SSH connection with the remote host. After Connected has been set to False or SSHLogoff has been called, new connections can be started with SSHLogon .
/// </remarks>
		public void SSHLogoff() {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				this.obj.gy();
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
}
		}

		public System.Threading.Tasks.Task SSHLogoffAsync() {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SSHLogoffAsync";
			
			return System.Threading.Tasks.Task.Run(() => {
				iph200kq ex = null;
				try {
					this.obj.gy();
				} catch (iph200kq e) {
					ex = e;
				} finally {
					// Cleared before the completion event, so a handler may call SSHLogonAsync
					// again straight away.
					asyncMethodName = "";
					if (this.SSHLogoffCompleted != null) {
						SexecAsyncCompletedEventArgs errorArgs = new SexecAsyncCompletedEventArgs();
						if (ex != null) {
							errorArgs._ErrorCode = ex.a();
							errorArgs._Description = ex.b();
						}
						this.SSHLogoffCompleted(this, errorArgs);
					}
				}
			});
		}

		/// <summary> Starts a secure connection with an SSH server using the supplied credentials.</summary>
		/// <remarks>
/// Calling SSHLogon will establish a connection with an SSH server using the credentials provided.
/// 
/// Once the connection has been established, commands can be executed by calling Execute.
/// </remarks>
		public void SSHLogon(string SSHHost, int SSHPort) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				this.obj.b(SSHHost, SSHPort);
			} catch (iph200kq e) {
				throw new BribeNexSSHSexecException(e);
}
		}

		public System.Threading.Tasks.Task SSHLogonAsync(string SSHHost, int SSHPort) {
			if (!rtk_pass) {
				this.DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
			}
			// The host and port passed here are used for this logon; the SSHHost and SSHPort
			// properties are not read on this path.
			asyncMethodName = "SSHLogonAsync";
			
			return System.Threading.Tasks.Task.Run(() => {
				iph200kq ex = null;
				try {
					this.obj.b(SSHHost, SSHPort);
				} catch (iph200kq e) {
					ex = e;
				} finally {
					// Cleared before SSHLogonCompleted fires. With a handler attached, a failed
					// logon reports only through the event; otherwise it faults the task.
					asyncMethodName = "";
					if (this.SSHLogonCompleted != null) {
						SexecAsyncCompletedEventArgs errorArgs = new SexecAsyncCompletedEventArgs();
						if (ex != null) {
							errorArgs._ErrorCode = ex.a();
							errorArgs._Description = ex.b();
						}
						this.SSHLogonCompleted(this, errorArgs);
					}
				}
				if (ex != null && this.SSHLogonCompleted == null) throw new BribeNexSSHSexecException(ex);
			});
		}

		static Sexec() {
		}

		public delegate void OnConnectedHandler(object sender, SexecConnectedEventArgs e);
		public delegate void OnConnectionStatusHandler(object sender, SexecConnectionStatusEventArgs e);
		public delegate void OnDecodePacketCompletedHandler(object sender, SexecAsyncCompletedEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, SexecDisconnectedEventArgs e);
		public delegate void OnEncodePacketCompletedHandler(object sender, SexecAsyncCompletedEventArgs e);
		public delegate void OnErrorHandler(object sender, SexecErrorEventArgs e);
		public delegate void OnExecuteCompletedHandler(object sender, SexecAsyncCompletedEventArgs e);
		public delegate void OnGetSSHParamBytesCompletedHandler(object sender, SexecAsyncCompletedEventArgs e);
		public delegate void OnGetSSHParamCompletedHandler(object sender, SexecAsyncCompletedEventArgs e);
		public delegate void OnLogHandler(object sender, SexecLogEventArgs e);
		public delegate void OnSSHCustomAuthHandler(object sender, SexecSSHCustomAuthEventArgs e);
		public delegate void OnSSHKeyboardInteractiveHandler(object sender, SexecSSHKeyboardInteractiveEventArgs e);
		public delegate void OnSSHLogoffCompletedHandler(object sender, SexecAsyncCompletedEventArgs e);
		public delegate void OnSSHLogonCompletedHandler(object sender, SexecAsyncCompletedEventArgs e);
		public delegate void OnSSHServerAuthenticationHandler(object sender, SexecSSHServerAuthenticationEventArgs e);
		public delegate void OnSSHStatusHandler(object sender, SexecSSHStatusEventArgs e);
		public delegate void OnSendCompletedHandler(object sender, SexecAsyncCompletedEventArgs e);
		public delegate void OnSetSSHParamCompletedHandler(object sender, SexecAsyncCompletedEventArgs e);
		public delegate void OnStderrHandler(object sender, SexecStderrEventArgs e);
		public delegate void OnStdoutHandler(object sender, SexecStdoutEventArgs e);
	}

}
