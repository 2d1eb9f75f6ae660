/*
 * Declares the exception type and the event-argument classes for a Backblazeb2 component's events.
 * Each argument class exposes public read-only properties backed by internal fields, so only code
 * in this assembly can fill in the values before handing an instance to an event handler. Two
 * properties, Interrupt and Accept, also have setters, and they are the only way a handler can
 * pass a value back through these classes. Every class except the async-completed one also holds
 * an internal Charset, which the Text and CertEncoded properties use to turn their byte arrays
 * into strings.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
/// <summary>
/// Derives from ZenleRixException, so a catch on the base type also catches this one.
/// </summary>
public class ZenleRixBackblazeb2Exception : ZenleRixException {
    public ZenleRixBackblazeb2Exception() : base() {}
    public ZenleRixBackblazeb2Exception(String msg) : base(msg) {}
    public ZenleRixBackblazeb2Exception(String msg, Exception e) : base(msg, e) {}
    /// <summary>
    /// Internal, so only code in this assembly can wrap a CoreException in this type; the other
    /// three constructors are public and pass their arguments straight to the base type.
    /// </summary>
    internal ZenleRixBackblazeb2Exception(CoreException e) : base(e) {}
}

// EventArg Definitions

public class Backblazeb2AppKeyListEventArgs : EventArgs {
  
  /// <summary>
  /// Set internally along with the other fields; it is given to each class in this family, whether
  /// or not the class has a byte-array property to decode.
  /// </summary>
  internal String Charset;

  internal String _KeyId;
  public String KeyId { 
    get{
      return _KeyId;
    }
  }

  internal String _KeyName;
  public String KeyName { 
    get{
      return _KeyName;
    }
  }

  internal String _Capabilities;
  public String Capabilities { 
    get{
      return _Capabilities;
    }
  }

  internal String _AllowedBucketId;
  public String AllowedBucketId { 
    get{
      return _AllowedBucketId;
    }
  }

  internal String _AllowedPrefix;
  public String AllowedPrefix { 
    get{
      return _AllowedPrefix;
    }
  }

  internal long _ExpirationTime;
  public long ExpirationTime { 
    get{
      return _ExpirationTime;
    }
  }

  /// <summary>
  /// Leaves every field at its default: strings null, numbers zero, and the Charset null until
  /// assembly code assigns it.
  /// </summary>
  public Backblazeb2AppKeyListEventArgs() {
  }
}

public class Backblazeb2BucketListEventArgs : EventArgs {
  
  internal String Charset;

  internal String _Id;
  public String Id { 
    get{
      return _Id;
    }
  }

  internal String _Name;
  public String Name { 
    get{
      return _Name;
    }
  }

  internal String _Kind;
  public String Kind { 
    get{
      return _Kind;
    }
  }

  internal long _Revision;
  public long Revision { 
    get{
      return _Revision;
    }
  }

  public Backblazeb2BucketListEventArgs() {
  }
}

public class Backblazeb2EndTransferEventArgs : EventArgs {
  
  internal String Charset;

  /// <summary>
  /// A plain int with no named values here, so handlers compare it against codes defined elsewhere.
  /// </summary>
  internal int _Direction;
  public int Direction { 
    get{
      return _Direction;
    }
  }

  public Backblazeb2EndTransferEventArgs() {
  }
}

public class Backblazeb2ErrorEventArgs : EventArgs {
  
  internal String Charset;

  internal int _ErrorCode;
  public int ErrorCode { 
    get{
      return _ErrorCode;
    }
  }

  internal String _Description;
  public String Description { 
    get{
      return _Description;
    }
  }

  public Backblazeb2ErrorEventArgs() {
  }
}

public class Backblazeb2FileListEventArgs : EventArgs {
  
  internal String Charset;

  internal String _Id;
  public String Id { 
    get{
      return _Id;
    }
  }

  internal String _Name;
  public String Name { 
    get{
      return _Name;
    }
  }

  internal String _BucketId;
  public String BucketId { 
    get{
      return _BucketId;
    }
  }

  internal long _Size;
  public long Size { 
    get{
      return _Size;
    }
  }

  internal String _ContentType;
  public String ContentType { 
    get{
      return _ContentType;
    }
  }

  internal long _CreatedTime;
  public long CreatedTime { 
    get{
      return _CreatedTime;
    }
  }

  internal long _ModifiedTime;
  public long ModifiedTime { 
    get{
      return _ModifiedTime;
    }
  }

  internal String _Kind;
  public String Kind { 
    get{
      return _Kind;
    }
  }

  internal String _SHA1Hash;
  public String SHA1Hash { 
    get{
      return _SHA1Hash;
    }
  }

  public Backblazeb2FileListEventArgs() {
  }
}

public class Backblazeb2FragmentCompleteEventArgs : EventArgs {
  
  internal String Charset;

  internal int _FragmentNumber;
  public int FragmentNumber { 
    get{
      return _FragmentNumber;
    }
  }

  internal int _FragmentCount;
  public int FragmentCount { 
    get{
      return _FragmentCount;
    }
  }

  /// <summary>
  /// A bool field starts false, so if no handler sets Interrupt, a reader of this instance sees
  /// false.
  /// </summary>
  internal bool _Interrupt;
  public bool Interrupt {
    get{
      return _Interrupt;
    }
    set{
      _Interrupt = value;
    }
  }

  /// <summary>
  /// The instance that carries FragmentNumber and FragmentCount is also the one whose Interrupt a
  /// handler may set.
  /// </summary>
  public Backblazeb2FragmentCompleteEventArgs() {
  }
}

public class Backblazeb2HeaderEventArgs : EventArgs {
  
  internal String Charset;

  internal String _Field;
  public String Field { 
    get{
      return _Field;
    }
  }

  internal String _Value;
  public String Value { 
    get{
      return _Value;
    }
  }

  public Backblazeb2HeaderEventArgs() {
  }
}

public class Backblazeb2LogEventArgs : EventArgs {
  
  internal String Charset;

  internal int _LogLevel;
  public int LogLevel { 
    get{
      return _LogLevel;
    }
  }

  internal String _Message;
  public String Message { 
    get{
      return _Message;
    }
  }

  internal String _LogType;
  public String LogType { 
    get{
      return _LogType;
    }
  }

  public Backblazeb2LogEventArgs() {
  }
}

public class Backblazeb2MetadataListEventArgs : EventArgs {
  
  internal String Charset;

  internal String _BucketId;
  public String BucketId { 
    get{
      return _BucketId;
    }
  }

  internal String _FileId;
  public String FileId { 
    get{
      return _FileId;
    }
  }

  internal String _Name;
  public String Name { 
    get{
      return _Name;
    }
  }

  internal String _Value;
  public String Value { 
    get{
      return _Value;
    }
  }

  public Backblazeb2MetadataListEventArgs() {
  }
}

public class Backblazeb2PartListEventArgs : EventArgs {
  
  internal String Charset;

  internal int _PartNumber;
  public int PartNumber { 
    get{
      return _PartNumber;
    }
  }

  internal String _MultipartFileId;
  public String MultipartFileId { 
    get{
      return _MultipartFileId;
    }
  }

  internal long _Size;
  public long Size { 
    get{
      return _Size;
    }
  }

  internal long _CreatedTime;
  public long CreatedTime { 
    get{
      return _CreatedTime;
    }
  }

  internal String _SHA1Hash;
  public String SHA1Hash { 
    get{
      return _SHA1Hash;
    }
  }

  public Backblazeb2PartListEventArgs() {
  }
}

public class Backblazeb2ProgressEventArgs : EventArgs {
  
  internal String Charset;

  internal int _Direction;
  public int Direction { 
    get{
      return _Direction;
    }
  }

  internal long _BytesTransferred;
  public long BytesTransferred { 
    get{
      return _BytesTransferred;
    }
  }

  /// <summary>
  /// TotalBytes is a long, like BytesTransferred, so sizes beyond the int range can be reported
  /// even though PercentDone is an int.
  /// </summary>
  internal long _TotalBytes;
  public long TotalBytes { 
    get{
      return _TotalBytes;
    }
  }

  internal int _PercentDone;
  public int PercentDone { 
    get{
      return _PercentDone;
    }
  }

  public Backblazeb2ProgressEventArgs() {
  }
}

public class Backblazeb2SSLServerAuthenticationEventArgs : EventArgs {
  
  internal String Charset;

  /// <summary>
  /// The getter returns the array reference itself rather than a copy, so a caller who changes its
  /// bytes also changes what CertEncoded later yields.
  /// </summary>
  internal byte[] _CertEncodedB;
  public byte[] CertEncodedB { 
    get{
      return _CertEncodedB;
    }
  }
  /// <summary>
  /// Recomputed on every read by decoding CertEncodedB with Charset, so the string always matches
  /// the current bytes and is never cached.
  /// </summary>
  public String CertEncoded { 
    get{
      return CharsetConverter.BytesToString(CertEncodedB, Charset);
    }
  }

  internal String _CertSubject;
  public String CertSubject { 
    get{
      return _CertSubject;
    }
  }

  internal String _CertIssuer;
  public String CertIssuer { 
    get{
      return _CertIssuer;
    }
  }

  internal String _Status;
  public String Status { 
    get{
      return _Status;
    }
  }

  /// <summary>
  /// Starts false unless code in this assembly sets it before the handler runs; whatever value the
  /// handler leaves here is the one read back from this instance.
  /// </summary>
  internal bool _Accept;
  public bool Accept {
    get{
      return _Accept;
    }
    // The setter has no checks, so a later handler on the same event can overwrite an earlier
    // handler's choice.
    set{
      _Accept = value;
    }
  }

  public Backblazeb2SSLServerAuthenticationEventArgs() {
  }
}

public class Backblazeb2SSLStatusEventArgs : EventArgs {
  
  internal String Charset;

  internal String _Message;
  public String Message { 
    get{
      return _Message;
    }
  }

  public Backblazeb2SSLStatusEventArgs() {
  }
}

public class Backblazeb2StartTransferEventArgs : EventArgs {
  
  internal String Charset;

  internal int _Direction;
  public int Direction { 
    get{
      return _Direction;
    }
  }

  public Backblazeb2StartTransferEventArgs() {
  }
}

public class Backblazeb2TransferEventArgs : EventArgs {
  
  internal String Charset;

  internal int _Direction;
  public int Direction { 
    get{
      return _Direction;
    }
  }

  internal long _BytesTransferred;
  public long BytesTransferred { 
    get{
      return _BytesTransferred;
    }
  }

  internal int _PercentDone;
  public int PercentDone { 
    get{
      return _PercentDone;
    }
  }

  /// <summary>
  /// Holds the raw bytes. As with CertEncodedB, the array reference is returned directly, not a
  /// copy.
  /// </summary>
  internal byte[] _TextB;
  public byte[] TextB { 
    get{
      return _TextB;
    }
  }
  /// <summary>
  /// Decodes TextB with Charset on each access, like CertEncoded, so repeated reads redo the
  /// conversion.
  /// </summary>
  public String Text { 
    get{
      return CharsetConverter.BytesToString(TextB, Charset);
    }
  }

  /// <summary>
  /// A fresh instance has null TextB and Charset, so Text depends on how CharsetConverter handles
  /// those until they are filled.
  /// </summary>
  public Backblazeb2TransferEventArgs() {
  }
}

// AsyncCompletedEventArgs Definition
public class Backblazeb2AsyncCompletedEventArgs : EventArgs {

  /// <summary>
  /// An int set internally; as shown, this class gives the code no meaning beyond carrying it
  /// alongside Description.
  /// </summary>
  internal int _ErrorCode;
  public int ErrorCode {
    get{ return _ErrorCode; }
  }

  internal String _Description;
  public String Description {
    get{ return _Description; }
  }

  /// <summary>
  /// Both fields stay at their defaults, zero and null, until code in this assembly assigns them.
  /// </summary>
  public Backblazeb2AsyncCompletedEventArgs() {}
}
}
