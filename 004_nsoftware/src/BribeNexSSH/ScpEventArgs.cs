/*
 * Defines the exception type the component throws and the event-argument classes that Scp's Fire
 * methods fill in. The Fire methods write the internal underscore fields directly, and handlers
 * read them through getters. Only Packet, Response, Accept and FilePermissions have setters; their
 * values are copied back into the caller's one-element arrays. HostKey and Text decode their byte
 * fields with the internal Charset each time they are read.
 */
namespace nsoftware.BribeNexSSH {
	using System;
	using System.ComponentModel;

		public class BribeNexSSHScpException : BribeNexSSHException {

			public BribeNexSSHScpException() { }
			public BribeNexSSHScpException(String msg) : base(msg) { }
			public BribeNexSSHScpException(String msg, Exception e) : base(msg, e) { }
			/// <summary>
			/// Internal, so only this assembly can turn the engine exception into this type;
			/// outside code uses the message or inner-exception constructors.
			/// </summary>
			internal BribeNexSSHScpException(nsoftware.core.iph200kq e) : base(e) { }
		}
	public class ScpConnectedEventArgs : EventArgs {
		/// <summary>
		/// Set by FireConnected from obj.en(); nothing in this class reads it.
		/// </summary>
		internal string Charset;
		internal int _StatusCode;
		public int StatusCode {
			get { return _StatusCode; }
		}
		internal string _Description;
		public string Description {
			get { return _Description; }
		}
	}

	public class ScpConnectionStatusEventArgs : EventArgs {
		internal string Charset;
		internal string _ConnectionEvent;
		public string ConnectionEvent {
			get { return _ConnectionEvent; }
		}
		internal int _StatusCode;
		public int StatusCode {
			get { return _StatusCode; }
		}
		internal string _Description;
		public string Description {
			get { return _Description; }
		}
	}

	public class ScpDisconnectedEventArgs : EventArgs {
		internal string Charset;
		internal int _StatusCode;
		public int StatusCode {
			get { return _StatusCode; }
		}
		internal string _Description;
		public string Description {
			get { return _Description; }
		}
	}

	public class ScpEndTransferEventArgs : EventArgs {
		internal string Charset;
		internal int _Direction;
		public int Direction {
			get { return _Direction; }
		}
		internal string _LocalFile;
		public string LocalFile {
			get { return _LocalFile; }
		}
		internal string _RemoteFile;
		public string RemoteFile {
			get { return _RemoteFile; }
		}
		internal string _RemotePath;
		public string RemotePath {
			get { return _RemotePath; }
		}
	}

	/// <summary>
	/// When ReportEventError raises OnError, only ErrorCode and Description are filled; the file
	/// fields and Charset stay null.
	/// </summary>
	public class ScpErrorEventArgs : EventArgs {
		internal string Charset;
		internal int _ErrorCode;
		public int ErrorCode {
			get { return _ErrorCode; }
		}
		internal string _Description;
		public string Description {
			get { return _Description; }
		}
		internal string _LocalFile;
		public string LocalFile {
			get { return _LocalFile; }
		}
		internal string _RemoteFile;
		public string RemoteFile {
			get { return _RemoteFile; }
		}
		internal string _RemotePath;
		public string RemotePath {
			get { return _RemotePath; }
		}
	}

	public class ScpLogEventArgs : EventArgs {
		internal string Charset;
		internal int _LogLevel;
		public int LogLevel {
			get { return _LogLevel; }
		}
		internal string _Message;
		public string Message {
			get { return _Message; }
		}
		internal string _LogType;
		public string LogType {
			get { return _LogType; }
		}
	}

	public class ScpSSHCustomAuthEventArgs : EventArgs {
		internal string Charset;
		internal string _Packet;
		public string Packet {
			// Handlers may replace the packet text; FireSSHCustomAuth copies the final value back
			// after the handler runs.
			get { return _Packet; }
			set { _Packet = value; }
		}
	}

	public class ScpSSHKeyboardInteractiveEventArgs : EventArgs {
		internal string Charset;
		internal string _Name;
		public string Name {
			get { return _Name; }
		}
		internal string _Instructions;
		public string Instructions {
			get { return _Instructions; }
		}
		internal string _Prompt;
		public string Prompt {
			get { return _Prompt; }
		}
		internal string _Response;
		public string Response {
			get { return _Response; }
			// The handler's answer; FireSSHKeyboardInteractive copies it into the response array
			// afterwards.
			set { _Response = value; }
		}
		internal bool _EchoResponse;
		public bool EchoResponse {
			get { return _EchoResponse; }
		}
	}

	public class ScpSSHServerAuthenticationEventArgs : EventArgs {
		/// <summary>
		/// Filled from obj.en() before the handler runs; HostKey needs it to decode HostKeyB.
		/// </summary>
		internal string Charset;
		internal byte[] _HostKeyB;
		public byte[] HostKeyB {
			get { return _HostKeyB; }
		}
		public string HostKey {
			// Decoded anew on every read from the raw bytes; use HostKeyB when the exact bytes
			// matter.
			get { return nsoftware.core.j2cs.iph200n.a(HostKeyB, Charset); }
		}
		internal string _Fingerprint;
		public string Fingerprint {
			get { return _Fingerprint; }
		}
		internal string _KeyAlgorithm;
		public string KeyAlgorithm {
			get { return _KeyAlgorithm; }
		}
		internal string _CertSubject;
		public string CertSubject {
			get { return _CertSubject; }
		}
		internal string _CertIssuer;
		public string CertIssuer {
			get { return _CertIssuer; }
		}
		internal string _Status;
		public string Status {
			get { return _Status; }
		}
		internal bool _Accept;
		public bool Accept {
			get { return _Accept; }
			// Starts as the engine's initial decision; the value left here after the handler is
			// copied back.
			set { _Accept = value; }
		}
	}

	public class ScpSSHStatusEventArgs : EventArgs {
		internal string Charset;
		internal string _Message;
		public string Message {
			get { return _Message; }
		}
	}

	public class ScpStartTransferEventArgs : EventArgs {
		internal string Charset;
		internal int _Direction;
		public int Direction {
			get { return _Direction; }
		}
		internal string _LocalFile;
		public string LocalFile {
			get { return _LocalFile; }
		}
		internal string _RemoteFile;
		public string RemoteFile {
			get { return _RemoteFile; }
		}
		internal string _RemotePath;
		public string RemotePath {
			get { return _RemotePath; }
		}
		internal string _FilePermissions;
		public string FilePermissions {
			get { return _FilePermissions; }
			// A handler can replace the permission string for this file; the Fire method copies it
			// back.
			set { _FilePermissions = value; }
		}
	}

	public class ScpTransferEventArgs : EventArgs {
		internal string Charset;
		internal int _Direction;
		public int Direction {
			get { return _Direction; }
		}
		internal string _LocalFile;
		public string LocalFile {
			get { return _LocalFile; }
		}
		internal string _RemoteFile;
		public string RemoteFile {
			get { return _RemoteFile; }
		}
		internal string _RemotePath;
		public string RemotePath {
			get { return _RemotePath; }
		}
		internal long _BytesTransferred;
		public long BytesTransferred {
			get { return _BytesTransferred; }
		}
		internal int _PercentDone;
		public int PercentDone {
			get { return _PercentDone; }
		}
		internal byte[] _TextB;
		public byte[] TextB {
			get { return _TextB; }
		}
		public string Text {
			// Decodes TextB with Charset on each read, so repeated reads repeat the conversion.
			get { return nsoftware.core.j2cs.iph200n.a(TextB, Charset); }
		}
	}

	/// <summary>
	/// Has no Charset and no setters; ErrorCode stays 0 and Description null when the async call
	/// succeeded.
	/// </summary>
	public class ScpAsyncCompletedEventArgs : EventArgs {
		internal int _ErrorCode;
		public int ErrorCode {
			get { return _ErrorCode; }
		}
		internal string _Description;
		public string Description {
			get { return _Description; }
		}
	}
}
