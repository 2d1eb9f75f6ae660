/*
 * Declares the exception type that Azureblob throws and the argument classes its events pass to
 * handlers. Each args class has internal fields that Azureblob's Fire and Async methods fill
 * before the handler runs, and public getters that only read those fields. Interrupt and Accept
 * also have setters, because Azureblob copies those two values back after the handler returns.
 * Charset is set by every Fire method and is used by the two string views, CertEncoded and Text,
 * to turn stored bytes into text.
 */
using System;
using System.ComponentModel;
using nsoftware.ZenleRix;

namespace nsoftware.ZenleRix {
	/// <summary>
	/// Azureblob creates it through the internal constructor, which wraps an ics200ee. Code outside
	/// the assembly can use only the three public constructors.
	/// </summary>
	public class ZenleRixAzureblobException : ZenleRixException {
		public ZenleRixAzureblobException() : base() {}
		public ZenleRixAzureblobException(string msg) : base(msg) {}
		public ZenleRixAzureblobException(String msg, Exception e) : base(msg, e) {}
		/// <summary>
		/// Passes the ics200ee to the ZenleRixException base constructor that accepts it.
		/// </summary>
		internal ZenleRixAzureblobException(nsoftware.core.ics200ee e) : base(e) {}
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// FireBlobList fills every field. Times stay the strings it received, and BlobType and
	/// LeaseState keep raw int codes, with no conversion here.
	/// </summary>
	public class AzureblobBlobListEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal string _Name;
		internal string _Container;
		internal int _BlobType;
		internal string _Snapshot;
		internal long _ContentLength;
		internal string _ContentType;
		internal string _CreatedTime;
		internal string _ModifiedTime;
		internal string _ETag;
		internal bool _SoftDeleted;
		internal bool _IsLeased;
		internal int _LeaseState;

		#endregion
		
		// this is the constructor
		public AzureblobBlobListEventArgs() {
		}
	
		#region Public Properties
		public string Name {
			get { return _Name; } 
		}

		public string Container {
			get { return _Container; } 
		}

		public int BlobType {
			get { return _BlobType; } 
		}

		public string Snapshot {
			get { return _Snapshot; } 
		}

		public long ContentLength {
			get { return _ContentLength; } 
		}

		public string ContentType {
			get { return _ContentType; } 
		}

		public string CreatedTime {
			get { return _CreatedTime; } 
		}

		public string ModifiedTime {
			get { return _ModifiedTime; } 
		}

		public string ETag {
			get { return _ETag; } 
		}

		public bool SoftDeleted {
			get { return _SoftDeleted; } 
		}

		public bool IsLeased {
			get { return _IsLeased; } 
		}

		public int LeaseState {
			get { return _LeaseState; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// FireBlockList fills these fields; Size is an int as received.
	/// </summary>
	public class AzureblobBlockListEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal string _Id;
		internal int _BlockType;
		internal int _Size;

		#endregion
		
		// this is the constructor
		public AzureblobBlockListEventArgs() {
		}
	
		#region Public Properties
		public string Id {
			get { return _Id; } 
		}

		public int BlockType {
			get { return _BlockType; } 
		}

		public int Size {
			get { return _Size; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// FireContainerList fills these fields; ModifiedTime stays a string and LeaseState an int.
	/// </summary>
	public class AzureblobContainerListEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal string _Name;
		internal string _ModifiedTime;
		internal string _ETag;
		internal bool _IsLeased;
		internal int _LeaseState;

		#endregion
		
		// this is the constructor
		public AzureblobContainerListEventArgs() {
		}
	
		#region Public Properties
		public string Name {
			get { return _Name; } 
		}

		public string ModifiedTime {
			get { return _ModifiedTime; } 
		}

		public string ETag {
			get { return _ETag; } 
		}

		public bool IsLeased {
			get { return _IsLeased; } 
		}

		public int LeaseState {
			get { return _LeaseState; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// Direction is the int passed to FireEndTransfer, copied unchanged.
	/// </summary>
	public class AzureblobEndTransferEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal int _Direction;

		#endregion
		
		// this is the constructor
		public AzureblobEndTransferEventArgs() {
		}
	
		#region Public Properties
		public int Direction {
			get { return _Direction; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// Filled in two places. FireError sets Charset, ErrorCode and Description. ReportEventError
	/// sets only the code and description, leaving Charset null.
	/// </summary>
	public class AzureblobErrorEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal int _ErrorCode;
		internal string _Description;

		#endregion
		
		// this is the constructor
		public AzureblobErrorEventArgs() {
		}
	
		#region Public Properties
		public int ErrorCode {
			get { return _ErrorCode; } 
		}

		public string Description {
			get { return _Description; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// FragmentNumber and FragmentCount are read-only copies of the values passed to
	/// FireFragmentComplete.
	/// </summary>
	public class AzureblobFragmentCompleteEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal int _FragmentNumber;
		internal int _FragmentCount;
		internal bool _Interrupt;

		#endregion
		
		// this is the constructor
		public AzureblobFragmentCompleteEventArgs() {
		}
	
		#region Public Properties
		public int FragmentNumber {
			get { return _FragmentNumber; } 
		}

		public int FragmentCount {
			get { return _FragmentCount; } 
		}

		/// <summary>
		/// Settable so the handler can ask for an interrupt; FireFragmentComplete copies this value
		/// into interrupt[0] after the handler has run.
		/// </summary>
		public bool Interrupt {
			get { return _Interrupt; } 
			set { _Interrupt = value; } 
		}
		#endregion
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// Each instance carries one header field and value from FireHeader.
	/// </summary>
	public class AzureblobHeaderEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal string _Field;
		internal string _Value;

		#endregion
		
		// this is the constructor
		public AzureblobHeaderEventArgs() {
		}
	
		#region Public Properties
		public string Field {
			get { return _Field; } 
		}

		public string Value {
			get { return _Value; } 
		}
		#endregion
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// LogLevel and LogType are copied from FireLog's arguments without being checked.
	/// </summary>
	public class AzureblobLogEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal int _LogLevel;
		internal string _Message;
		internal string _LogType;

		#endregion
		
		// this is the constructor
		public AzureblobLogEventArgs() {
		}
	
		#region Public Properties
		public int LogLevel {
			get { return _LogLevel; } 
		}

		public string Message {
			get { return _Message; } 
		}

		public string LogType {
			get { return _LogType; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// Each instance carries one metadata name/value pair together with the container, blob and
	/// snapshot it came with.
	/// </summary>
	public class AzureblobMetadataListEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal string _Container;
		internal string _Blob;
		internal string _Snapshot;
		internal string _Name;
		internal string _Value;

		#endregion
		
		// this is the constructor
		public AzureblobMetadataListEventArgs() {
		}
	
		#region Public Properties
		public string Container {
			get { return _Container; } 
		}

		public string Blob {
			get { return _Blob; } 
		}

		public string Snapshot {
			get { return _Snapshot; } 
		}

		public string Name {
			get { return _Name; } 
		}

		public string Value {
			get { return _Value; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// One common prefix per FirePrefixList call.
	/// </summary>
	public class AzureblobPrefixListEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal string _Prefix;

		#endregion
		
		// this is the constructor
		public AzureblobPrefixListEventArgs() {
		}
	
		#region Public Properties
		public string Prefix {
			get { return _Prefix; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// All four values are copied as received; PercentDone is not derived here from the byte
	/// counts.
	/// </summary>
	public class AzureblobProgressEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal int _Direction;
		internal long _BytesTransferred;
		internal long _TotalBytes;
		internal int _PercentDone;

		#endregion
		
		// this is the constructor
		public AzureblobProgressEventArgs() {
		}
	
		#region Public Properties
		public int Direction {
			get { return _Direction; } 
		}

		public long BytesTransferred {
			get { return _BytesTransferred; } 
		}

		public long TotalBytes {
			get { return _TotalBytes; } 
		}

		public int PercentDone {
			get { return _PercentDone; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	public class AzureblobSSLServerAuthenticationEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal byte[] _CertEncodedB;
		internal string _CertSubject;
		internal string _CertIssuer;
		internal string _Status;
		internal bool _Accept;

		#endregion
		
		// this is the constructor
		public AzureblobSSLServerAuthenticationEventArgs() {
		}
	
		#region Public Properties
		/// <summary>
		/// The array FireSSLServerAuthentication received, not a copy, so a handler that changes it
		/// changes that array.
		/// </summary>
		public byte[] CertEncodedB {
			get { return _CertEncodedB; } 
		}

		/// <summary>
		/// Calls ics200k.a with CertEncodedB and Charset on each read instead of storing the
		/// result.
		/// </summary>
		public string CertEncoded {
			get { return nsoftware.core.j2cs.ics200k.a(CertEncodedB, Charset);}
		}

		public string CertSubject {
			get { return _CertSubject; } 
		}

		public string CertIssuer {
			get { return _CertIssuer; } 
		}

		public string Status {
			get { return _Status; } 
		}

		/// <summary>
		/// Settable so the handler can decide; FireSSLServerAuthentication writes the final value
		/// back into accept[0].
		/// </summary>
		public bool Accept {
			get { return _Accept; } 
			set { _Accept = value; } 
		}
		#endregion
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// One SSL status message per FireSSLStatus call.
	/// </summary>
	public class AzureblobSSLStatusEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal string _Message;

		#endregion
		
		// this is the constructor
		public AzureblobSSLStatusEventArgs() {
		}
	
		#region Public Properties
		public string Message {
			get { return _Message; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	public class AzureblobStartTransferEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal int _Direction;

		#endregion
		
		// this is the constructor
		public AzureblobStartTransferEventArgs() {
		}
	
		#region Public Properties
		public int Direction {
			get { return _Direction; } 
		}

		#endregion
	
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// TextB holds the raw chunk and Text decodes it, in the same way as CertEncodedB and
	/// CertEncoded.
	/// </summary>
	public class AzureblobTransferEventArgs : EventArgs {
		
		#region Private Fields
		internal string Charset;
		internal int _Direction;
		internal long _BytesTransferred;
		internal int _PercentDone;
		internal byte[] _TextB;

		#endregion
		
		// this is the constructor
		public AzureblobTransferEventArgs() {
		}
	
		#region Public Properties
		public int Direction {
			get { return _Direction; } 
		}

		public long BytesTransferred {
			get { return _BytesTransferred; } 
		}

		public int PercentDone {
			get { return _PercentDone; } 
		}

		public byte[] TextB {
			get { return _TextB; } 
		}

		/// <summary>
		/// Decoded on each read from TextB with Charset through ics200k.a.
		/// </summary>
		public string Text {
			get { return nsoftware.core.j2cs.ics200k.a(TextB, Charset);}
		}
		#endregion
	}
}
namespace nsoftware.ZenleRix {
	/// <summary>
	/// Has no Charset. The Async methods set these fields only when a failure was recorded, so on
	/// success ErrorCode is 0 and Description is null. It carries no result of the operation
	/// itself.
	/// </summary>
	public class AzureblobAsyncCompletedEventArgs : EventArgs {
		
		#region Private Fields
		internal int _ErrorCode;
		internal string _Description;

		#endregion
		
		// this is the constructor
		public AzureblobAsyncCompletedEventArgs() {
		}
	
		#region Public Properties
		public int ErrorCode {
			get { return _ErrorCode; } 
		}

		public string Description {
			get { return _Description; } 
		}

		#endregion
	
	}
}
