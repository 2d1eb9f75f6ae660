/*
 * Defines the exception raised for Digitalocean failures and the argument objects passed with each
 * of its events. Every argument class holds internal fields that code inside this assembly fills
 * in, and exposes them through public getters, so handlers see read-only values. Interrupt and
 * Accept are the only properties with setters, which lets a handler hand a decision back through
 * the same object. CertEncoded and Text decode their byte arrays on each read, using the encoding
 * named by the internal Charset field.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
namespace nsoftware.ZenleRix {
	public class ZenleRixDigitaloceanException : ZenleRixException {
		public ZenleRixDigitaloceanException() {}
		public ZenleRixDigitaloceanException(string msg) : base(msg) {}
		public ZenleRixDigitaloceanException(string msg, System.Exception e) : base(msg, e) {}
		/// <summary>
		/// Internal-only constructor that passes a CoreException straight to the base class, so
		/// turning it into a message and code is left to ZenleRixException.
		/// </summary>
		internal ZenleRixDigitaloceanException(nsoftware.core.CoreException e) : base(e) {}
	}

	public class DigitaloceanBucketListEventArgs : EventArgs{ 
		/// <summary>
		/// Internal charset name carried by each argument object; in this class nothing reads it,
		/// while the SSL and transfer classes use it to choose how bytes are decoded.
		/// </summary>
		internal string Charset;

		internal string _BucketName;
		public string BucketName
		{
			get {
				return _BucketName;
			}
		}
		internal string _CreationDate;
		public string CreationDate
		{
			get {
				return _CreationDate;
			}
		}
		internal string _OwnerId;
		public string OwnerId
		{
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName;
		public string OwnerName
		{
			get {
				return _OwnerName;
			}
		}
		/// <summary>
		/// Parameterless, so every field starts at its C# default (null strings, zero numbers,
		/// false flags) until assembly code assigns it.
		/// </summary>
		public DigitaloceanBucketListEventArgs(){}
	}

	public class DigitaloceanEndTransferEventArgs : EventArgs{ 
		internal string Charset;
		/// <summary>
		/// Stored as a raw int rather than an enum, so handlers compare it against numeric codes.
		/// </summary>
		internal int _Direction;
		public int Direction
		{
			get {
				return _Direction;
			}
		}
		public DigitaloceanEndTransferEventArgs(){}
	}

	public class DigitaloceanErrorEventArgs : EventArgs{ 
		internal string Charset;
		internal int _ErrorCode;
		public int ErrorCode
		{
			get {
				return _ErrorCode;
			}
		}
		internal string _Description;
		public string Description
		{
			get {
				return _Description;
			}
		}
		public DigitaloceanErrorEventArgs(){}
	}

	/// <summary>
	/// Pairs read-only progress counters with one writable flag, so the same object carries data
	/// out to the handler and a reply back.
	/// </summary>
	public class DigitaloceanFragmentCompleteEventArgs : EventArgs{ 
		internal string Charset;
		internal int _FragmentNumber;
		public int FragmentNumber
		{
			get {
				return _FragmentNumber;
			}
		}
		internal int _FragmentCount;
		public int FragmentCount
		{
			get {
				return _FragmentCount;
			}
		}
		/// <summary>
		/// Starts false by C# default; the setter is the only public way to change it, so a handler
		/// sets it to true to signal that the transfer should stop.
		/// </summary>
		internal bool _Interrupt;
		public bool Interrupt
		{
			get {
				return _Interrupt;
			}
			set {
				_Interrupt = value;
			}
		}
		public DigitaloceanFragmentCompleteEventArgs(){}
	}

	public class DigitaloceanHeaderEventArgs : EventArgs{ 
		internal string Charset;
		internal string _Field;
		public string Field
		{
			get {
				return _Field;
			}
		}
		internal string _Value;
		public string Value
		{
			get {
				return _Value;
			}
		}
		public DigitaloceanHeaderEventArgs(){}
	}

	public class DigitaloceanLogEventArgs : EventArgs{ 
		internal string Charset;
		internal int _LogLevel;
		public int LogLevel
		{
			get {
				return _LogLevel;
			}
		}
		internal string _Message;
		public string Message
		{
			get {
				return _Message;
			}
		}
		internal string _LogType;
		public string LogType
		{
			get {
				return _LogType;
			}
		}
		public DigitaloceanLogEventArgs(){}
	}

	public class DigitaloceanMetadataListEventArgs : EventArgs{ 
		internal string Charset;
		internal string _Name;
		public string Name
		{
			get {
				return _Name;
			}
		}
		internal string _Value;
		public string Value
		{
			get {
				return _Value;
			}
		}
		public DigitaloceanMetadataListEventArgs(){}
	}

	/// <summary>
	/// Carries one entry of a listing; values stay exactly as assigned, with dates kept as strings
	/// and no parsing in this class.
	/// </summary>
	public class DigitaloceanObjectListEventArgs : EventArgs{ 
		internal string Charset;
		internal string _ObjectName;
		public string ObjectName
		{
			get {
				return _ObjectName;
			}
		}
		internal string _LastModified;
		public string LastModified
		{
			get {
				return _LastModified;
			}
		}
		/// <summary>
		/// A long, so sizes above int's 2,147,483,647-byte limit (about 2 GB) still fit.
		/// </summary>
		internal long _Size;
		public long Size
		{
			get {
				return _Size;
			}
		}
		internal string _ETag;
		public string ETag
		{
			get {
				return _ETag;
			}
		}
		internal string _OwnerId;
		public string OwnerId
		{
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName;
		public string OwnerName
		{
			get {
				return _OwnerName;
			}
		}
		internal string _UploadId;
		public string UploadId
		{
			get {
				return _UploadId;
			}
		}
		internal string _VersionId;
		public string VersionId
		{
			get {
				return _VersionId;
			}
		}
		/// <summary>
		/// If no version data is assigned, this and Deleted read false, so such an entry looks
		/// not-latest and not-deleted.
		/// </summary>
		internal bool _LatestVersion;
		public bool LatestVersion
		{
			get {
				return _LatestVersion;
			}
		}
		internal bool _Deleted;
		public bool Deleted
		{
			get {
				return _Deleted;
			}
		}
		public DigitaloceanObjectListEventArgs(){}
	}

	public class DigitaloceanPartListEventArgs : EventArgs{ 
		internal string Charset;
		internal int _PartNumber;
		public int PartNumber
		{
			get {
				return _PartNumber;
			}
		}
		internal string _ObjectName;
		public string ObjectName
		{
			get {
				return _ObjectName;
			}
		}
		internal string _LastModified;
		public string LastModified
		{
			get {
				return _LastModified;
			}
		}
		internal long _Size;
		public long Size
		{
			get {
				return _Size;
			}
		}
		internal string _ETag;
		public string ETag
		{
			get {
				return _ETag;
			}
		}
		internal string _OwnerId;
		public string OwnerId
		{
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName;
		public string OwnerName
		{
			get {
				return _OwnerName;
			}
		}
		public DigitaloceanPartListEventArgs(){}
	}

	public class DigitaloceanPrefixListEventArgs : EventArgs{ 
		internal string Charset;
		internal string _Prefix;
		public string Prefix
		{
			get {
				return _Prefix;
			}
		}
		public DigitaloceanPrefixListEventArgs(){}
	}

	public class DigitaloceanProgressEventArgs : EventArgs{ 
		internal string Charset;
		internal int _Direction;
		public int Direction
		{
			get {
				return _Direction;
			}
		}
		internal long _BytesTransferred;
		public long BytesTransferred
		{
			get {
				return _BytesTransferred;
			}
		}
		internal long _TotalBytes;
		public long TotalBytes
		{
			get {
				return _TotalBytes;
			}
		}
		/// <summary>
		/// Stored as given rather than computed from BytesTransferred and TotalBytes, so the getter
		/// never divides and a TotalBytes of zero cannot fail here.
		/// </summary>
		internal int _PercentDone;
		public int PercentDone
		{
			get {
				return _PercentDone;
			}
		}
		public DigitaloceanProgressEventArgs(){}
	}

	/// <summary>
	/// Unlike most classes here, it keeps the certificate as raw bytes and only turns them into
	/// text on demand in CertEncoded.
	/// </summary>
	public class DigitaloceanSSLServerAuthenticationEventArgs : EventArgs{ 
		internal string Charset;
		internal byte[] _CertEncodedB;
		public byte[] CertEncodedB
		{
			get {
				return _CertEncodedB;
			}
		}
		/// <summary>
		/// Decodes again on every read and caches nothing: a null or empty Charset selects UTF-8,
		/// otherwise Encoding.GetEncoding resolves the name and throws ArgumentException for an
		/// unknown one. Example: Charset "" with bytes 0x41 0x42 gives "AB". A null CertEncodedB
		/// makes GetString throw ArgumentNullException.
		/// </summary>
		public string CertEncoded
		{
			get {
				return (string.IsNullOrEmpty(Charset) ? System.Text.Encoding.UTF8 : System.Text.Encoding.GetEncoding(Charset)).GetString(CertEncodedB);
			}
		}
		internal string _CertSubject;
		public string CertSubject
		{
			get {
				return _CertSubject;
			}
		}
		internal string _CertIssuer;
		public string CertIssuer
		{
			get {
				return _CertIssuer;
			}
		}
		internal string _Status;
		public string Status
		{
			get {
				return _Status;
			}
		}
		internal bool _Accept;
		/// <summary>
		/// Settable so the handler's choice is kept on this object; it starts false by C# default
		/// unless assembly code sets it first.
		/// </summary>
		public bool Accept
		{
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}
		public DigitaloceanSSLServerAuthenticationEventArgs(){}
	}

	public class DigitaloceanSSLStatusEventArgs : EventArgs{ 
		internal string Charset;
		internal string _Message;
		public string Message
		{
			get {
				return _Message;
			}
		}
		public DigitaloceanSSLStatusEventArgs(){}
	}

	public class DigitaloceanStartTransferEventArgs : EventArgs{ 
		internal string Charset;
		internal int _Direction;
		public int Direction
		{
			get {
				return _Direction;
			}
		}
		public DigitaloceanStartTransferEventArgs(){}
	}

	/// <summary>
	/// Reports one transferred chunk: byte counts and percent as numbers, plus the chunk's raw
	/// bytes in TextB.
	/// </summary>
	public class DigitaloceanTransferEventArgs : EventArgs{ 
		internal string Charset;
		internal int _Direction;
		public int Direction
		{
			get {
				return _Direction;
			}
		}
		internal long _BytesTransferred;
		public long BytesTransferred
		{
			get {
				return _BytesTransferred;
			}
		}
		internal int _PercentDone;
		public int PercentDone
		{
			get {
				return _PercentDone;
			}
		}
		internal byte[] _TextB;
		public byte[] TextB
		{
			get {
				return _TextB;
			}
		}
		/// <summary>
		/// Same rule as CertEncoded, applied to this chunk alone; a multibyte character split
		/// across two chunks is decoded separately in each, which can produce replacement
		/// characters.
		/// </summary>
		public string Text
		{
			get {
				return (string.IsNullOrEmpty(Charset) ? System.Text.Encoding.UTF8 : System.Text.Encoding.GetEncoding(Charset)).GetString(TextB);
			}
		}
		public DigitaloceanTransferEventArgs(){}
	}

	/// <summary>
	/// Has no Charset field and no byte-array property, so no decoding happens in this class.
	/// </summary>
	public class DigitaloceanAsyncCompletedEventArgs : EventArgs{ 
		internal int _ErrorCode;
		public int ErrorCode
		{
			get {
				return _ErrorCode;
			}
		}
		internal string _Description;
		public string Description
		{
			get {
				return _Description;
			}
		}
		public DigitaloceanAsyncCompletedEventArgs(){}
	}
}
