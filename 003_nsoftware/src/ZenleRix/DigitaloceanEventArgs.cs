using System;
using System.ComponentModel;
using nsoftware.core;
namespace nsoftware.ZenleRix {
	/// <summary>
	///   The exception thrown by the Digitalocean component.
	/// </summary>
	public class ZenleRixDigitaloceanException : ZenleRixException {
		public ZenleRixDigitaloceanException() {}
		public ZenleRixDigitaloceanException(string msg) : base(msg) {}
		public ZenleRixDigitaloceanException(string msg, System.Exception e) : base(msg, e) {}
		/// <summary>
		/// Only code inside the assembly can wrap a core error. Public callers use the
		/// message-based constructors.
		/// </summary>
		internal ZenleRixDigitaloceanException(CoreException e) : base(e) {}
	}

	/// <summary>
	///   The event args object passed to the DigitaloceanBucketList event.
	/// </summary>
	public class DigitaloceanBucketListEventArgs : EventArgs{ 
		/// <summary>
		/// Charset is assigned inside the assembly. Among these classes, only the CertEncoded and
		/// Text getters read it to decode bytes.
		/// </summary>
		internal string Charset;

		/// <summary>
		/// The backing fields are internal and the properties are read-only, so a handler cannot
		/// change listing results.
		/// </summary>
		internal string _BucketName;
		/// <summary>
		///   The name of the bucket.
		/// </summary>
		/// <remarks>  Name of the bucket.  </remarks>
		public string BucketName
		{
			get {
				return _BucketName;
			}
		}
		/// <summary>
		/// CreationDate is passed through as text and is not parsed into a DateTime. Callers must
		/// parse it themselves.
		/// </summary>
		internal string _CreationDate;
		/// <summary>
		///   The time, UTC, the bucket was created.
		/// </summary>
		/// <remarks>  Timestamp of the bucket's creation (UTC).  </remarks>
		public string CreationDate
		{
			get {
				return _CreationDate;
			}
		}
		internal string _OwnerId;
		/// <summary>
		///   The owner's Spaces ID.
		/// </summary>
		/// <remarks>  Unique identifier representing the owner.  </remarks>
		public string OwnerId
		{
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName;
		/// <summary>
		///   The owner's display name.
		/// </summary>
		/// <remarks>  The display name of the owner.  </remarks>
		public string OwnerName
		{
			get {
				return _OwnerName;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanBucketListEventArgs(){}
	}

	/// <summary>
	///   The event args fired exactly one time after the file has been downloaded or uploaded.
	/// </summary>
	public class DigitaloceanEndTransferEventArgs : EventArgs{ 
		internal string Charset;
		/// <summary>
		/// Direction is a plain int, not an enum. Values other than 0 and 1 pass through without a
		/// check.
		/// </summary>
		internal int _Direction;
		/// <summary>
		///   Tells whether a download or an upload was done. Possible values are:  0 (pdDownload, default), and 1 (pdUpload).
		/// </summary>
		/// <remarks>  Direction of the transfer (download or upload).  </remarks>
		public int Direction
		{
			get {
				return _Direction;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanEndTransferEventArgs(){}
	}

	/// <summary>
	///   The event args fired when an exception occurred.
	/// </summary>
	public class DigitaloceanErrorEventArgs : EventArgs{ 
		internal string Charset;
		/// <summary>
		/// ErrorCode and Description are set together by whatever raises the event. This class does
		/// not check that they match.
		/// </summary>
		internal int _ErrorCode;
		/// <summary>
		///   The code associated with this error.
		/// </summary>
		/// <remarks>
		///   A code associated with the error. See the description of ZenleRixException class for a list of codes.
		/// </remarks>
		public int ErrorCode
		{
			get {
				return _ErrorCode;
			}
		}
		internal string _Description;
		/// <summary>
		///   A description of the exception.
		/// </summary>
		/// <remarks>
		///   This is a textual description of the exception.
		/// </remarks>
		public string Description
		{
			get {
				return _Description;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanErrorEventArgs(){}
	}

	/// <summary>
	///   The event args fires after all bytes in a fragment are transferred.
	/// </summary>
	public class DigitaloceanFragmentCompleteEventArgs : EventArgs{ 
		internal string Charset;
		internal int _FragmentNumber;
		/// <summary>
		///   The index of the completed fragment.
		/// </summary>
		/// <remarks>
		///   The index of the completed fragment.
		/// </remarks>
		public int FragmentNumber
		{
			get {
				return _FragmentNumber;
			}
		}
		internal int _FragmentCount;
		/// <summary>
		///   The number of fragments transferred thus far.
		/// </summary>
		/// <remarks>
		///   The number of fragments transferred.
		/// </remarks>
		public int FragmentCount
		{
			get {
				return _FragmentCount;
			}
		}
		/// <summary>
		/// Interrupt defaults to false, so the transfer goes on unless a handler sets it to true.
		/// </summary>
		internal bool _Interrupt;
		/// <summary>
		///   Allows the user to interrupt the transfer.
		/// </summary>
		/// <remarks>
		///   Used to interrupt the transfer.
		/// </remarks>
		public bool Interrupt
		{
			get {
				return _Interrupt;
			}
			set {
				_Interrupt = value;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanFragmentCompleteEventArgs(){}
	}

	/// <summary>
	///   Information about a response header.
	/// </summary>
	public class DigitaloceanHeaderEventArgs : EventArgs{ 
		internal string Charset;
		internal string _Field;
		/// <summary>
		///   The header field.
		/// </summary>
		/// <remarks>
		///   Header field.
		/// </remarks>
		public string Field
		{
			get {
				return _Field;
			}
		}
		internal string _Value;
		/// <summary>
		///   The value.
		/// </summary>
		/// <remarks>
		///   Header value.
		/// </remarks>
		public string Value
		{
			get {
				return _Value;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanHeaderEventArgs(){}
	}

	/// <summary>
	///   The event args fired when the component wants to log an event.
	/// </summary>
	public class DigitaloceanLogEventArgs : EventArgs{ 
		internal string Charset;
		internal int _LogLevel;
		/// <summary>
		///   The log level of the message.
		/// </summary>
		/// <remarks>
		///   A number from 0 to 3 representing the log level of the message being logged.
		/// </remarks>
		public int LogLevel
		{
			get {
				return _LogLevel;
			}
		}
		internal string _Message;
		/// <summary>
		///   The message actually being logged.
		/// </summary>
		/// <remarks>
		///   The message being logged.
		/// </remarks>
		public string Message
		{
			get {
				return _Message;
			}
		}
		internal string _LogType;
		/// <summary>
		///   Identifies the type of the message being logged.
		/// </summary>
		/// <remarks>
		///   Identifies the type of the message being logged.
		/// </remarks>
		public string LogType
		{
			get {
				return _LogType;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanLogEventArgs(){}
	}

	/// <summary>
	///   Custom metadata for object in results from bucket listing operations.
	/// </summary>
	public class DigitaloceanMetadataListEventArgs : EventArgs{ 
		internal string Charset;
		internal string _Name;
		/// <summary>
		///   The name of the metadata.
		/// </summary>
		/// <remarks>  Name of the metadata.  </remarks>
		public string Name
		{
			get {
				return _Name;
			}
		}
		internal string _Value;
		/// <summary>
		///   The value of the metadata.
		/// </summary>
		/// <remarks>  Value of the metadata.  </remarks>
		public string Value
		{
			get {
				return _Value;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanMetadataListEventArgs(){}
	}

	/// <summary>
	///   The event args object passed to the DigitaloceanObjectList event.
	/// </summary>
	public class DigitaloceanObjectListEventArgs : EventArgs{ 
		internal string Charset;
		internal string _ObjectName;
		/// <summary>
		///   The name of the object.
		/// </summary>
		/// <remarks>  Name of the object.  </remarks>
		public string ObjectName
		{
			get {
				return _ObjectName;
			}
		}
		internal string _LastModified;
		/// <summary>
		///   The time, UTC, the object was last modified.
		/// </summary>
		/// <remarks>  Timestamp of when the object was last modified (UTC).  </remarks>
		public string LastModified
		{
			get {
				return _LastModified;
			}
		}
		/// <summary>
		/// Size is long, so objects larger than int.MaxValue bytes are reported correctly.
		/// </summary>
		internal long _Size;
		/// <summary>
		///   The size of the object in bytes.
		/// </summary>
		/// <remarks>  Size of the object in bytes.  </remarks>
		public long Size
		{
			get {
				return _Size;
			}
		}
		internal string _ETag;
		/// <summary>
		///   The entity tag(ETag) is an MD5 digest of the object.  This is the current MD5 digest and not the one provided in the Content-MD5 header during retrieve and upload operations.
		/// </summary>
		/// <remarks>  Identifier string of a particular version of the object.  </remarks>
		public string ETag
		{
			get {
				return _ETag;
			}
		}
		internal string _OwnerId;
		/// <summary>
		///   The object owner's Spaces ID.
		/// </summary>
		/// <remarks>  Unique identifier representing the object owner.  </remarks>
		public string OwnerId
		{
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName;
		/// <summary>
		///   The object owner's display name.
		/// </summary>
		/// <remarks>  The display name of the object owner.  </remarks>
		public string OwnerName
		{
			get {
				return _OwnerName;
			}
		}
		internal string _UploadId;
		/// <summary>
		///   The upload operation identifier.
		/// </summary>
		/// <remarks>  Identifier for a multipart upload.  </remarks>
		public string UploadId
		{
			get {
				return _UploadId;
			}
		}
		internal string _VersionId;
		/// <summary>
		///   String that identifies a specific version for multiple objects with the same name in the bucket.
		/// </summary>
		/// <remarks>  Identifier string of a particular version of the object.  </remarks>
		public string VersionId
		{
			get {
				return _VersionId;
			}
		}
		/// <summary>
		/// LatestVersion and Deleted default to false whenever they are not assigned.
		/// </summary>
		internal bool _LatestVersion;
		/// <summary>
		///   Indicates whether the version ID is the most recent for the object.
		/// </summary>
		/// <remarks>  Indicates whether this object is the latest version.  </remarks>
		public bool LatestVersion
		{
			get {
				return _LatestVersion;
			}
		}
		internal bool _Deleted;
		/// <summary>
		///   Indicates whether the version is deleted.
		/// </summary>
		/// <remarks>  Indicates whether this object is deleted.  </remarks>
		public bool Deleted
		{
			get {
				return _Deleted;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanObjectListEventArgs(){}
	}

	/// <summary>
	///   The event args object passed to the DigitaloceanPartList event.
	/// </summary>
	public class DigitaloceanPartListEventArgs : EventArgs{ 
		internal string Charset;
		/// <summary>
		/// PartNumber is an int and is not checked here for range or for uniqueness.
		/// </summary>
		internal int _PartNumber;
		/// <summary>
		///   The ID of the part.
		/// </summary>
		/// <remarks>  ID of the part.  </remarks>
		public int PartNumber
		{
			get {
				return _PartNumber;
			}
		}
		internal string _ObjectName;
		/// <summary>
		///   The name of the object of the part.
		/// </summary>
		/// <remarks>  Name of the object of the part.  </remarks>
		public string ObjectName
		{
			get {
				return _ObjectName;
			}
		}
		internal string _LastModified;
		/// <summary>
		///   The time, UTC, the part was last modified.
		/// </summary>
		/// <remarks>  Timestamp of when the part was last modified (UTC).  </remarks>
		public string LastModified
		{
			get {
				return _LastModified;
			}
		}
		internal long _Size;
		/// <summary>
		///   The size of the part in bytes.
		/// </summary>
		/// <remarks>  Size of the part in bytes.  </remarks>
		public long Size
		{
			get {
				return _Size;
			}
		}
		internal string _ETag;
		/// <summary>
		///   The entity tag(ETag) is an MD5 digest of the part.  This is the current MD5 digest and not the one provided in the Content-MD5 header during retrieve and upload operations.
		/// </summary>
		/// <remarks>  Identifier string of a particular version of the parts.  </remarks>
		public string ETag
		{
			get {
				return _ETag;
			}
		}
		internal string _OwnerId;
		/// <summary>
		///   The part owner's Spaces ID.
		/// </summary>
		/// <remarks>  Unique identifier representing the part owner.  </remarks>
		public string OwnerId
		{
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName;
		/// <summary>
		///   The part owner's display name.
		/// </summary>
		/// <remarks>  The display name of the part owner.  </remarks>
		public string OwnerName
		{
			get {
				return _OwnerName;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanPartListEventArgs(){}
	}

	/// <summary>
	///   The event args object passed to the DigitaloceanPrefixList event.
	/// </summary>
	public class DigitaloceanPrefixListEventArgs : EventArgs{ 
		internal string Charset;
		internal string _Prefix;
		/// <summary>
		///   The prefix.
		/// </summary>
		/// <remarks>  Prefix.  </remarks>
		public string Prefix
		{
			get {
				return _Prefix;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanPrefixListEventArgs(){}
	}

	/// <summary>
	///   The event args fired while the file is being transferred.
	/// </summary>
	public class DigitaloceanProgressEventArgs : EventArgs{ 
		internal string Charset;
		internal int _Direction;
		/// <summary>
		///   Tells whether a download or an upload is being done. Possible values are:  0 (pdDownload, default), and 1 (pdUpload).
		/// </summary>
		/// <remarks>  Direction of the transfer (download or upload).  </remarks>
		public int Direction
		{
			get {
				return _Direction;
			}
		}
		internal long _BytesTransferred;
		/// <summary>
		///   The file bytes transferred thus far.
		/// </summary>
		/// <remarks>
		///   The file bytes transferred so far.
		/// </remarks>
		public long BytesTransferred
		{
			get {
				return _BytesTransferred;
			}
		}
		/// <summary>
		/// TotalBytes and PercentDone are stored apart from BytesTransferred. Nothing here keeps
		/// them consistent, and no division happens in this class.
		/// </summary>
		internal long _TotalBytes;
		/// <summary>
		///   The total file bytes.
		/// </summary>
		/// <remarks>
		///   The total file bytes to transfer.
		/// </remarks>
		public long TotalBytes
		{
			get {
				return _TotalBytes;
			}
		}
		internal int _PercentDone;
		/// <summary>
		///   The percentage of the file transferred thus far.
		/// </summary>
		/// <remarks>
		///   The percentage of the file transferred thus far.
		/// </remarks>
		public int PercentDone
		{
			get {
				return _PercentDone;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanProgressEventArgs(){}
	}

	/// <summary>
	///   Information about the server SSL certificate.
	/// </summary>
	public class DigitaloceanSSLServerAuthenticationEventArgs : EventArgs{ 
		internal string Charset;
		internal byte[] _CertEncodedB;
		/// <summary>
		///   The text of the certificate in PEM format.
		/// </summary>
		/// <remarks>
		///   If CertEncoded contains non-ASCII characters, set the Charset to the MIME text description of the encoding scheme as defined in the appropriate IETF RFCs. For example, if CertEncoded contains Chinese simplified characters, you may set Charset to "GB2312" or to "UTF-8". If charset is empty, UTF-8 is used.
		/// </remarks>
		public byte[] CertEncodedB
		{
			get {
				return _CertEncodedB;
			}
		}
		/// <summary>
		/// The PEM text is decoded from CertEncodedB on every read. An empty Charset means UTF-8.
		/// An unknown Charset name throws from Encoding.GetEncoding. On .NET Standard, code-page
		/// names outside the built-in encodings need an encoding provider registered first. A null
		/// byte array throws ArgumentNullException.
		/// </summary>
		public string CertEncoded
		{
			get {
				return (string.IsNullOrEmpty(Charset) ? System.Text.Encoding.UTF8 : System.Text.Encoding.GetEncoding(Charset)).GetString(CertEncodedB);
			}
		}
		internal string _CertSubject;
		/// <summary>
		///   The subject of the certificate used for client authentication.
		/// </summary>
		/// <remarks>
		///   The subject of the certificate used for client authentication.
		/// </remarks>
		public string CertSubject
		{
			get {
				return _CertSubject;
			}
		}
		internal string _CertIssuer;
		/// <summary>
		///   The issuer of the certificate used for client authentication.
		/// </summary>
		/// <remarks>
		///   The issuer of the certificate used for client authentication.
		/// </remarks>
		public string CertIssuer
		{
			get {
				return _CertIssuer;
			}
		}
		internal string _Status;
		/// <summary>
		///   The status of the certificate used for client authentication.
		/// </summary>
		/// <remarks>
		///   The status of the certificate used for client authentication.
		/// </remarks>
		public string Status
		{
			get {
				return _Status;
			}
		}
		/// <summary>
		/// Accept defaults to false. Whether the connection proceeds depends on the value left here
		/// after the handler returns.
		/// </summary>
		internal bool _Accept;
		/// <summary>
		///   Instructs the component to either accept or disregard the certificate.
		/// </summary>
		/// <remarks>
		///   Set this parameter to true to accept the certificate, or to false to disregard the certificate and prevent a connection from being established.
		/// </remarks>
		public bool Accept
		{
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanSSLServerAuthenticationEventArgs(){}
	}

	/// <summary>
	///   This event is fired to show the progress of the secure connection.
	/// </summary>
	public class DigitaloceanSSLStatusEventArgs : EventArgs{ 
		internal string Charset;
		internal string _Message;
		/// <summary>
		///   The (non-error) text message.
		/// </summary>
		/// <remarks>  This is the (non-error) text message received.  </remarks>
		public string Message
		{
			get {
				return _Message;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanSSLStatusEventArgs(){}
	}

	/// <summary>
	///   The event args fired once before a file download or an upload is done.
	/// </summary>
	public class DigitaloceanStartTransferEventArgs : EventArgs{ 
		internal string Charset;
		internal int _Direction;
		/// <summary>
		///   Tells whether a download or an upload is being done. Possible values are:  0 (pdDownload, default), and 1 (pdUpload).
		/// </summary>
		/// <remarks>  Direction of the transfer (download or upload).  </remarks>
		public int Direction
		{
			get {
				return _Direction;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanStartTransferEventArgs(){}
	}

	/// <summary>
	///   Reports the percentage of the file that has been transferred.
	/// </summary>
	public class DigitaloceanTransferEventArgs : EventArgs{ 
		internal string Charset;
		internal int _Direction;
		/// <summary>
		///   Direction of the transfer (download or upload).
		/// </summary>
		/// <remarks>  Direction of the transfer (download or upload).  </remarks>
		public int Direction
		{
			get {
				return _Direction;
			}
		}
		internal long _BytesTransferred;
		/// <summary>
		///   The number of bytes transferred thus far.
		/// </summary>
		/// <remarks>  The total amount of data transferred thus far.  </remarks>
		public long BytesTransferred
		{
			get {
				return _BytesTransferred;
			}
		}
		internal int _PercentDone;
		/// <summary>
		///   The percentage of the file that has been transferred.
		/// </summary>
		/// <remarks>
		///   This parameter shows the progress of the upload or download.
		/// </remarks>
		public int PercentDone
		{
			get {
				return _PercentDone;
			}
		}
		internal byte[] _TextB;
		/// <summary>
		///   The bytes that were transferred.
		/// </summary>
		/// <remarks>  The data transferred in this chunk.  Text decodes it using Charset; if Charset is empty, UTF-8 is used.  </remarks>
		public byte[] TextB
		{
			get {
				return _TextB;
			}
		}
		/// <summary>
		/// Text allocates a new string from TextB on each read. Cache it when reading it more than
		/// once per chunk. An empty Charset gives UTF-8, and a null TextB throws instead of
		/// returning null.
		/// </summary>
		public string Text
		{
			get {
				return (string.IsNullOrEmpty(Charset) ? System.Text.Encoding.UTF8 : System.Text.Encoding.GetEncoding(Charset)).GetString(TextB);
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanTransferEventArgs(){}
	}

	/// <summary>
	///   This event type is included for the sake of completeness in the delegate.
	/// </summary>
	public class DigitaloceanAsyncCompletedEventArgs : EventArgs{ 
		/// <summary>
		/// There is no Charset field, since nothing here decodes bytes.
		/// </summary>
		internal int _ErrorCode;
		/// <summary>
		///   This parameter is set to 0.
		/// </summary>
		/// <remarks>  This parameter is unused.  </remarks>
		public int ErrorCode
		{
			get {
				return _ErrorCode;
			}
		}
		internal string _Description;
		/// <summary>
		///   This parameter is set to an empty string.
		/// </summary>
		/// <remarks>  This parameter is unused.  </remarks>
		public string Description
		{
			get {
				return _Description;
			}
		}
		/// <summary>
		///   Note - this constructor is for internal use only.
		/// </summary>
		public DigitaloceanAsyncCompletedEventArgs(){}
	}
}
