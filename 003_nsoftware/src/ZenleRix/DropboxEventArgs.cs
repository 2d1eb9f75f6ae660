/*
 * Defines the data objects passed to a Dropbox component's event handlers, along with its
 * exception type and the arguments for asynchronous completion. Each args class keeps its values
 * in internal underscore fields, which only code in the same assembly can assign, and exposes them
 * through get-only properties. Two properties, Interrupt and Accept, also have setters, so a
 * handler can write a value back into the same object. Byte-array fields are paired with string
 * properties that decode the bytes using the instance's Charset field each time they are read.
 */
using System;

using nsoftware.core.j2cs;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	 public class DropboxEndTransferEventArgs : EventArgs {
	
	/// <summary>
	/// Charset is internal and has no default here, so it stays null unless code in the assembly
	/// sets it; this class never reads it.
	/// </summary>
	internal String Charset;
	
internal int _Direction;
public int Direction {
get { return _Direction; }
}

		
		public DropboxEndTransferEventArgs() {
		}
	}
	 public class DropboxErrorEventArgs : EventArgs {
	
	internal String Charset;
	
internal int _ErrorCode;
public int ErrorCode {
get { return _ErrorCode; }
}

internal String _Description;
public String Description {
get { return _Description; }
}

		
		public DropboxErrorEventArgs() {
		}
	}
	 public class DropboxFragmentCompleteEventArgs : EventArgs {
	
	internal String Charset;
	
internal int _FragmentNumber;
public int FragmentNumber {
get { return _FragmentNumber; }
}

internal int _FragmentCount;
public int FragmentCount {
get { return _FragmentCount; }
}

/// <summary>
/// Interrupt is the only settable member of this class, so it is the one value a handler passes
/// back: the setter stores it in _Interrupt, where code holding the same instance can read it after
/// the handler returns.
/// </summary>
internal bool _Interrupt;
public bool Interrupt {
get { return _Interrupt; }
set { _Interrupt = value; }
}

		
		public DropboxFragmentCompleteEventArgs() {
		}
	}
	 public class DropboxHeaderEventArgs : EventArgs {
	
	internal String Charset;
	
internal String _Field;
public String Field {
get { return _Field; }
}

internal String _Value;
public String Value {
get { return _Value; }
}

		
		public DropboxHeaderEventArgs() {
		}
	}
	 public class DropboxLogEventArgs : EventArgs {
	
	internal String Charset;
	
internal int _LogLevel;
public int LogLevel {
get { return _LogLevel; }
}

internal String _Message;
public String Message {
get { return _Message; }
}

internal String _LogType;
public String LogType {
get { return _LogType; }
}

		
		public DropboxLogEventArgs() {
		}
	}
	 public class DropboxProgressEventArgs : EventArgs {
	
	internal String Charset;
	
internal int _Direction;
public int Direction {
get { return _Direction; }
}

internal long _BytesTransferred;
public long BytesTransferred {
get { return _BytesTransferred; }
}

internal long _TotalBytes;
public long TotalBytes {
get { return _TotalBytes; }
}

internal int _PercentDone;
public int PercentDone {
get { return _PercentDone; }
}

		
		public DropboxProgressEventArgs() {
		}
	}
	 public class DropboxResourceListEventArgs : EventArgs {
	
	internal String Charset;
	
internal String _Id;
public String Id {
get { return _Id; }
}

internal String _Name;
public String Name {
get { return _Name; }
}

internal String _Path;
public String Path {
get { return _Path; }
}

internal int _ResourceType;
public int ResourceType {
get { return _ResourceType; }
}

internal String _ModifiedTime;
public String ModifiedTime {
get { return _ModifiedTime; }
}

/// <summary>
/// Size is a long, so sizes above int.MaxValue (2,147,483,647) fit without overflow.
/// </summary>
internal long _Size;
public long Size {
get { return _Size; }
}

internal int _AccessType;
public int AccessType {
get { return _AccessType; }
}

internal String _Revision;
public String Revision {
get { return _Revision; }
}

internal String _Hash;
public String Hash {
get { return _Hash; }
}

internal bool _Deleted;
public bool Deleted {
get { return _Deleted; }
}

		
		public DropboxResourceListEventArgs() {
		}
	}
	 public class DropboxSharedLinkListEventArgs : EventArgs {
	
	internal String Charset;
	
internal String _URL;
public String URL {
get { return _URL; }
}

internal String _Name;
public String Name {
get { return _Name; }
}

internal String _Id;
public String Id {
get { return _Id; }
}

internal String _Path;
public String Path {
get { return _Path; }
}

internal int _ResourceType;
public int ResourceType {
get { return _ResourceType; }
}

internal int _Visibility;
public int Visibility {
get { return _Visibility; }
}

internal String _Expires;
public String Expires {
get { return _Expires; }
}

		
		public DropboxSharedLinkListEventArgs() {
		}
	}
	 public class DropboxSSLServerAuthenticationEventArgs : EventArgs {
	
	internal String Charset;
	
/// <summary>
/// The raw bytes are kept as given, and CertEncoded below decodes them, so a caller can pick either
/// form without losing data in conversion.
/// </summary>
internal byte[] _CertEncodedB;
public byte[] CertEncodedB {
get { return _CertEncodedB; }
}
/// <summary>
/// CertEncoded decodes on every read and caches nothing, so its result follows whatever Charset
/// holds at that moment; two reads with different Charset values can return different strings from
/// the same bytes.
/// </summary>
public String CertEncoded {
get { return CharsetConverter.BytesToString(CertEncodedB, Charset); }
}

internal String _CertSubject;
public String CertSubject {
get { return _CertSubject; }
}

internal String _CertIssuer;
public String CertIssuer {
get { return _CertIssuer; }
}

internal String _Status;
public String Status {
get { return _Status; }
}

/// <summary>
/// Accept starts as false, the default for a bool field, unless code in the assembly assigns
/// _Accept first; a handler's setter writes straight into _Accept on this shared instance.
/// </summary>
internal bool _Accept;
public bool Accept {
get { return _Accept; }
set { _Accept = value; }
}

		
		public DropboxSSLServerAuthenticationEventArgs() {
		}
	}
	 public class DropboxSSLStatusEventArgs : EventArgs {
	
	internal String Charset;
	
internal String _Message;
public String Message {
get { return _Message; }
}

		
		public DropboxSSLStatusEventArgs() {
		}
	}
	 public class DropboxStartTransferEventArgs : EventArgs {
	
	internal String Charset;
	
internal int _Direction;
public int Direction {
get { return _Direction; }
}

		
		public DropboxStartTransferEventArgs() {
		}
	}
	 public class DropboxTransferEventArgs : EventArgs {
	
	internal String Charset;
	
internal int _Direction;
public int Direction {
get { return _Direction; }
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
/// <summary>
/// Text is computed the same way as CertEncoded: TextB is decoded with the current Charset on every
/// access, and the bytes themselves are never modified.
/// </summary>
public String Text {
get { return CharsetConverter.BytesToString(TextB, Charset); }
}

		
		public DropboxTransferEventArgs() {
		}
	}
	
	 public class ZenleRixDropboxException : ZenleRixException {
		
		public ZenleRixDropboxException() {}
		
		public ZenleRixDropboxException(String msg) : base(msg) {}

		public ZenleRixDropboxException(String msg, Exception e) : base(msg, e) {}
		
		/// <summary>
		/// This constructor is internal, so only code in the assembly can build this exception from
		/// a CoreException; outside callers get the three public constructors, which take a message
		/// and an optional inner exception.
		/// </summary>
		internal ZenleRixDropboxException(CoreException e) :base(e) {
		
		}
	}
 /// <summary>
 /// Unlike the other args classes in this file, this class has no Charset field and no byte-array
 /// members, so it needs no decoding.
 /// </summary>
 public class DropboxAsyncCompletedEventArgs : EventArgs {
internal int _ErrorCode;
public int ErrorCode {
  get { return _ErrorCode;}
}

internal String _Description;
public String Description {
  get { return _Description;}
}


public DropboxAsyncCompletedEventArgs() {}

}
}
