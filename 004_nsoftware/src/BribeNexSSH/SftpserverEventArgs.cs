/*
 * Defines the exception type and the event-argument classes used for SFTP server events. Each
 * class is a plain holder: its internal fields are filled by code in this assembly, and handlers
 * read them through public properties. Most properties are get-only. The few with setters (Accept,
 * StatusCode, Handle, RealPath, the attribute properties of the get-attributes arguments, and the
 * authentication replies) are the only way a handler can write a result back into the object it
 * receives. Every class has only a parameterless constructor, so all state comes from field
 * assignment after construction. Any field left unassigned keeps its C# default: null for strings,
 * 0 for numbers and false for bools.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security;
namespace nsoftware.BribeNexSSH {
    using nsoftware.core;
    using nsoftware.async;
	/// <summary>
	/// Exception type for this server's errors. The three public constructors mirror the usual
	/// Exception set, so callers can throw it with no message, with a message, or with a message
	/// and an inner exception.
	/// </summary>
	public class BribeNexSSHSftpserverException : BribeNexSSHException
	{
		public BribeNexSSHSftpserverException() : base() {}
		public BribeNexSSHSftpserverException(string msg) : base(msg) {}
		public BribeNexSSHSftpserverException(string msg, Exception e) : base(msg, e) {}
		/// <summary>
		/// Internal, so only code in this assembly can build the exception from an iph200kq. The
		/// value goes unchanged to the base constructor.
		/// </summary>
		internal BribeNexSSHSftpserverException(iph200kq e) : base(e) {}
	}
	/// <summary>
	/// Reports the result of a connection. All three properties are get-only, so a handler can read
	/// ConnectionId, StatusCode and Description but cannot change anything in this object.
	/// </summary>
	public class SftpserverConnectedEventArgs : EventArgs
	{
		/// <summary>
		/// Has no public property, so handlers never see it. Like every internal field here, it
		/// stays null until code in this assembly assigns it.
		/// </summary>
		internal String Charset;
		internal string _ConnectionId;
		internal int _StatusCode;
		internal string _Description;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public int StatusCode { get {
			return _StatusCode; } }
		public string Description { get {
			return _Description; } }
		public SftpserverConnectedEventArgs() {}
	}
	/// <summary>
	/// Unlike most classes here, this one carries no ConnectionId, only the remote Address and
	/// Port. Both are read-only, and with the parameterless constructor Port is 0 until assigned.
	/// </summary>
	public class SftpserverConnectionRequestEventArgs : EventArgs
	{
		internal String Charset;
		internal string _Address;
		internal int _Port;
		/// <summary>
		/// Starts as false by field default. A handler that never touches Accept therefore leaves
		/// false, unless this assembly set the field before raising the event.
		/// </summary>
		internal bool _Accept;
		public string Address { get {
			return _Address; } }
		public int Port { get {
			return _Port; } }
		public bool Accept { get {
			return _Accept; }
			// The setter is the handler's only way to answer the request; the address and port
			// cannot be altered.
			set { _Accept = value; }
		}
		public SftpserverConnectionRequestEventArgs() {}
	}
	/// <summary>
	/// Describes a directory creation with the full attribute set: type, size, owner, group,
	/// permissions, three timestamps, attribute bits and other attributes. All of these are
	/// read-only; StatusCode is the one value a handler can change.
	/// </summary>
	public class SftpserverDirCreateEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Path;
		internal int _FileType;
		internal long _FileSize;
		internal string _FileOwner;
		internal string _FileGroup;
		internal int _FilePermissions;
		internal long _FileATime;
		internal long _FileCreateTime;
		internal long _FileMTime;
		internal int _FileAttribBits;
		internal int _FileAttribBitsValid;
		internal string _OtherAttributes;
		internal bool _BeforeExec;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Path { get {
			return _Path; } }
		public int FileType { get {
			return _FileType; } }
		public long FileSize { get {
			return _FileSize; } }
		public string FileOwner { get {
			return _FileOwner; } }
		public string FileGroup { get {
			return _FileGroup; } }
		public int FilePermissions { get {
			return _FilePermissions; } }
		public long FileATime { get {
			return _FileATime; } }
		public long FileCreateTime { get {
			return _FileCreateTime; } }
		public long FileMTime { get {
			return _FileMTime; } }
		public int FileAttribBits { get {
			return _FileAttribBits; } }
		public int FileAttribBitsValid { get {
			return _FileAttribBitsValid; } }
		public string OtherAttributes { get {
			return _OtherAttributes; } }
		public bool BeforeExec { get {
			return _BeforeExec; } }
		public int StatusCode { get {
			return _StatusCode; }
			// Writable so the handler can hand back a status. It reads 0 unless the field was
			// assigned before the event was raised.
			set { _StatusCode = value; }
		}
		public SftpserverDirCreateEventArgs() {}
	}
	/// <summary>
	/// Same shape as the directory-remove and file-remove arguments: connection, user, path, a
	/// read-only BeforeExec flag and a writable StatusCode.
	/// </summary>
	public class SftpserverDirListEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Path;
		internal bool _BeforeExec;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Path { get {
			return _Path; } }
		public bool BeforeExec { get {
			return _BeforeExec; } }
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverDirListEventArgs() {}
	}
	/// <summary>
	/// Field for field identical to the directory-list arguments, so only the type tells the two
	/// events apart.
	/// </summary>
	public class SftpserverDirRemoveEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Path;
		internal bool _BeforeExec;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Path { get {
			return _Path; } }
		public bool BeforeExec { get {
			return _BeforeExec; } }
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverDirRemoveEventArgs() {}
	}
	/// <summary>
	/// Has the same three read-only members as the connected arguments, so one piece of handler
	/// code can read either object.
	/// </summary>
	public class SftpserverDisconnectedEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal int _StatusCode;
		internal string _Description;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public int StatusCode { get {
			return _StatusCode; } }
		public string Description { get {
			return _Description; } }
		public SftpserverDisconnectedEventArgs() {}
	}
	/// <summary>
	/// Reports a problem through ErrorCode and Description instead of a StatusCode, and offers no
	/// setter, so a handler can only observe it.
	/// </summary>
	public class SftpserverErrorEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal int _ErrorCode;
		internal string _Description;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public int ErrorCode { get {
			return _ErrorCode; } }
		public string Description { get {
			return _Description; } }
		public SftpserverErrorEventArgs() {}
	}
	/// <summary>
	/// Names the file both by Path and by a string Handle, both read-only. There is no BeforeExec
	/// flag here, and StatusCode is the only writable member.
	/// </summary>
	public class SftpserverFileCloseEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Path;
		internal string _Handle;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Path { get {
			return _Path; } }
		public string Handle { get {
			return _Handle; } }
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverFileCloseEventArgs() {}
	}
	/// <summary>
	/// The widest request in this file. DesiredAccess and Flags are plain ints whose bits this
	/// class does not interpret, and they are followed by the full read-only attribute set. Only
	/// Handle and StatusCode can be written.
	/// </summary>
	public class SftpserverFileOpenEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Path;
		internal int _DesiredAccess;
		internal int _Flags;
		internal int _FileType;
		internal long _FileSize;
		internal string _FileOwner;
		internal string _FileGroup;
		internal int _FilePermissions;
		internal long _FileATime;
		internal long _FileCreateTime;
		internal long _FileMTime;
		internal int _FileAttribBits;
		internal int _FileAttribBitsValid;
		internal string _OtherAttributes;
		internal string _Handle;
		internal bool _BeforeExec;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Path { get {
			return _Path; } }
		public int DesiredAccess { get {
			return _DesiredAccess; } }
		public int Flags { get {
			return _Flags; } }
		public int FileType { get {
			return _FileType; } }
		public long FileSize { get {
			return _FileSize; } }
		public string FileOwner { get {
			return _FileOwner; } }
		public string FileGroup { get {
			return _FileGroup; } }
		public int FilePermissions { get {
			return _FilePermissions; } }
		public long FileATime { get {
			return _FileATime; } }
		public long FileCreateTime { get {
			return _FileCreateTime; } }
		public long FileMTime { get {
			return _FileMTime; } }
		public int FileAttribBits { get {
			return _FileAttribBits; } }
		public int FileAttribBitsValid { get {
			return _FileAttribBitsValid; } }
		public string OtherAttributes { get {
			return _OtherAttributes; } }
		public string Handle { get {
			return _Handle; }
			// Writable here, while the Handle of the read, write and close arguments is read-only.
			// It stays null if neither this assembly nor the handler assigns it.
			set { _Handle = value; }
		}
		public bool BeforeExec { get {
			return _BeforeExec; } }
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverFileOpenEventArgs() {}
	}
	/// <summary>
	/// Locates data by Handle, a 64-bit FileOffset and a 32-bit Length, with no Path. The offset
	/// can therefore exceed int range, for example 5,000,000,000, while Length is capped at
	/// 2,147,483,647. Unlike the write arguments, there is no BeforeExec flag.
	/// </summary>
	public class SftpserverFileReadEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Handle;
		internal long _FileOffset;
		internal int _Length;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Handle { get {
			return _Handle; } }
		public long FileOffset { get {
			return _FileOffset; } }
		public int Length { get {
			return _Length; } }
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverFileReadEventArgs() {}
	}
	/// <summary>
	/// Identical in members to the directory-list and directory-remove arguments; only the type
	/// distinguishes a file removal.
	/// </summary>
	public class SftpserverFileRemoveEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Path;
		internal bool _BeforeExec;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Path { get {
			return _Path; } }
		public bool BeforeExec { get {
			return _BeforeExec; } }
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverFileRemoveEventArgs() {}
	}
	/// <summary>
	/// Holds the old Path, the NewPath and an int Flags whose bits this class leaves uninterpreted.
	/// All three are read-only, and only StatusCode is writable.
	/// </summary>
	public class SftpserverFileRenameEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Path;
		internal string _NewPath;
		internal int _Flags;
		internal bool _BeforeExec;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Path { get {
			return _Path; } }
		public string NewPath { get {
			return _NewPath; } }
		public int Flags { get {
			return _Flags; } }
		public bool BeforeExec { get {
			return _BeforeExec; } }
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverFileRenameEventArgs() {}
	}
	/// <summary>
	/// Carries Handle and FileOffset but no Length, so the amount of data written is not part of
	/// this object. A handler can only change StatusCode.
	/// </summary>
	public class SftpserverFileWriteEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Handle;
		internal long _FileOffset;
		internal bool _BeforeExec;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Handle { get {
			return _Handle; } }
		public long FileOffset { get {
			return _FileOffset; } }
		public bool BeforeExec { get {
			return _BeforeExec; } }
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverFileWriteEventArgs() {}
	}
	/// <summary>
	/// Runs opposite to the set-attributes arguments. Apart from ConnectionId, User, Path and
	/// Flags, every attribute property has a setter, so the handler fills in the answer. Any
	/// attribute it skips keeps its default: 0 for numbers and null for FileOwner, FileGroup and
	/// OtherAttributes. There is no BeforeExec flag.
	/// </summary>
	public class SftpserverGetAttributesEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Path;
		internal int _Flags;
		internal int _FileType;
		internal long _FileSize;
		internal string _FileOwner;
		internal string _FileGroup;
		internal int _FilePermissions;
		internal long _FileATime;
		internal long _FileCreateTime;
		internal long _FileMTime;
		internal int _FileAttribBits;
		internal int _FileAttribBitsValid;
		internal string _OtherAttributes;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Path { get {
			return _Path; } }
		public int Flags { get {
			return _Flags; } }
		public int FileType { get {
			return _FileType; }
			set { _FileType = value; }
		}
		public long FileSize { get {
			return _FileSize; }
			set { _FileSize = value; }
		}
		public string FileOwner { get {
			return _FileOwner; }
			set { _FileOwner = value; }
		}
		public string FileGroup { get {
			return _FileGroup; }
			set { _FileGroup = value; }
		}
		public int FilePermissions { get {
			return _FilePermissions; }
			set { _FilePermissions = value; }
		}
		public long FileATime { get {
			return _FileATime; }
			set { _FileATime = value; }
		}
		public long FileCreateTime { get {
			return _FileCreateTime; }
			set { _FileCreateTime = value; }
		}
		public long FileMTime { get {
			return _FileMTime; }
			set { _FileMTime = value; }
		}
		public int FileAttribBits { get {
			return _FileAttribBits; }
			set { _FileAttribBits = value; }
		}
		public int FileAttribBitsValid { get {
			return _FileAttribBitsValid; }
			set { _FileAttribBitsValid = value; }
		}
		public string OtherAttributes { get {
			return _OtherAttributes; }
			set { _OtherAttributes = value; }
		}
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverGetAttributesEventArgs() {}
	}
	/// <summary>
	/// LogLevel is an int and LogType a free-form string. Neither is range-checked or validated
	/// here, and nothing is writable.
	/// </summary>
	public class SftpserverLogEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal int _LogLevel;
		internal string _Message;
		internal string _LogType;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public int LogLevel { get {
			return _LogLevel; } }
		public string Message { get {
			return _Message; } }
		public string LogType { get {
			return _LogType; } }
		public SftpserverLogEventArgs() {}
	}
	/// <summary>
	/// Takes OriginalPath and ControlFlags as read-only input and gives the handler RealPath and
	/// StatusCode to fill. If no one assigns RealPath, it stays null.
	/// </summary>
	public class SftpserverResolvePathEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _OriginalPath;
		internal int _ControlFlags;
		internal string _RealPath;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string OriginalPath { get {
			return _OriginalPath; } }
		public int ControlFlags { get {
			return _ControlFlags; } }
		/// <summary>
		/// The only writable path value in this class; OriginalPath itself cannot be changed by the
		/// handler.
		/// </summary>
		public string RealPath { get {
			return _RealPath; }
			set { _RealPath = value; }
		}
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverResolvePathEventArgs() {}
	}
	/// <summary>
	/// Has the same attribute members as the directory-create arguments, all read-only here, so a
	/// handler sees the requested values but can answer only through StatusCode.
	/// </summary>
	public class SftpserverSetAttributesEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Path;
		internal int _FileType;
		internal long _FileSize;
		internal string _FileOwner;
		internal string _FileGroup;
		internal int _FilePermissions;
		internal long _FileATime;
		internal long _FileCreateTime;
		internal long _FileMTime;
		internal int _FileAttribBits;
		internal int _FileAttribBitsValid;
		internal string _OtherAttributes;
		internal bool _BeforeExec;
		internal int _StatusCode;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Path { get {
			return _Path; } }
		public int FileType { get {
			return _FileType; } }
		public long FileSize { get {
			return _FileSize; } }
		public string FileOwner { get {
			return _FileOwner; } }
		public string FileGroup { get {
			return _FileGroup; } }
		public int FilePermissions { get {
			return _FilePermissions; } }
		public long FileATime { get {
			return _FileATime; } }
		public long FileCreateTime { get {
			return _FileCreateTime; } }
		public long FileMTime { get {
			return _FileMTime; } }
		public int FileAttribBits { get {
			return _FileAttribBits; } }
		public int FileAttribBitsValid { get {
			return _FileAttribBitsValid; } }
		public string OtherAttributes { get {
			return _OtherAttributes; } }
		public bool BeforeExec { get {
			return _BeforeExec; } }
		public int StatusCode { get {
			return _StatusCode; }
			set { _StatusCode = value; }
		}
		public SftpserverSetAttributesEventArgs() {}
	}
	/// <summary>
	/// Carries only a connection id and a text message, both read-only, so handlers can only
	/// observe it.
	/// </summary>
	public class SftpserverSSHStatusEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _Message;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string Message { get {
			return _Message; } }
		public SftpserverSSHStatusEventArgs() {}
	}
	/// <summary>
	/// The inputs are User, Service, AuthMethod, AuthParam and KeyAlgorithm, all read-only. The
	/// handler answers through Accept, PartialSuccess, AvailableMethods and HomeDir. If not
	/// assigned before raising, both bools start false and both strings start null.
	/// </summary>
	public class SftpserverSSHUserAuthRequestEventArgs : EventArgs
	{
		internal String Charset;
		internal string _ConnectionId;
		internal string _User;
		internal string _Service;
		internal string _AuthMethod;
		internal string _AuthParam;
		internal bool _Accept;
		internal bool _PartialSuccess;
		internal string _AvailableMethods;
		internal string _HomeDir;
		internal string _KeyAlgorithm;
		public string ConnectionId { get {
			return _ConnectionId; } }
		public string User { get {
			return _User; } }
		public string Service { get {
			return _Service; } }
		public string AuthMethod { get {
			return _AuthMethod; } }
		public string AuthParam { get {
			return _AuthParam; } }
		public bool Accept { get {
			return _Accept; }
			set { _Accept = value; }
		}
		public bool PartialSuccess { get {
			return _PartialSuccess; }
			set { _PartialSuccess = value; }
		}
		public string AvailableMethods { get {
			return _AvailableMethods; }
			set { _AvailableMethods = value; }
		}
		public string HomeDir { get {
			return _HomeDir; }
			set { _HomeDir = value; }
		}
		/// <summary>
		/// Read-only, unlike the four reply properties just above it, so a handler can inspect the
		/// key algorithm but not replace it.
		/// </summary>
		public string KeyAlgorithm { get {
			return _KeyAlgorithm; } }
		public SftpserverSSHUserAuthRequestEventArgs() {}
	}
	/// <summary>
	/// The only class here with neither a Charset field nor a ConnectionId. It reports just an
	/// ErrorCode and Description, both read-only, which default to 0 and null when unassigned.
	/// </summary>
	public class SftpserverAsyncCompletedEventArgs : EventArgs
	{
		internal int _ErrorCode;
		internal string _Description;
		public int ErrorCode { get {
			return _ErrorCode; } }
		public string Description { get {
			return _Description; } }
		public SftpserverAsyncCompletedEventArgs() {}
	}
}
