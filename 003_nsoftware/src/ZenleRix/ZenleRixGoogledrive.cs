/*
 * Defines the exception type and the event-argument classes that a Google Drive component in the
 * ZenleRix namespace passes to its handlers. Each args class keeps its data in internal fields,
 * which code inside the same assembly fills in, and exposes them through public read-only
 * properties, so handlers can read most values but not change them. Two classes, FragmentComplete
 * and SSLServerAuthentication, also have a writable property (Interrupt and Accept) through which
 * a handler hands a decision back to the code that raised the event. Every args class except
 * AsyncCompleted carries an internal Charset string, and the two that hold raw bytes use it to
 * produce text on demand.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
  /// <exclude/>
  public class ZenleRixGoogledriveException : ZenleRixException {

    /// <summary>
    /// Wraps failures raised by the Google Drive component so callers can catch them separately
    /// from other ZenleRix errors, while still catching them as ZenleRixException.
    /// </summary>
    public ZenleRixGoogledriveException() {}
    /// <summary>
    /// Passes the message to ZenleRixException, so catch blocks for either type see the same text.
    /// </summary>
    public ZenleRixGoogledriveException(string msg) : base (msg) {}
    public ZenleRixGoogledriveException(string msg, Exception e) : base(msg, e) {}
    /// <summary>
    /// Internal, so only code in this assembly can wrap a CoreException; outside callers can only
    /// build the exception from a message, optionally with an inner exception.
    /// </summary>
    internal ZenleRixGoogledriveException(CoreException e) : base(e) {}
  }
  /// <exclude/>
  public class GoogledriveChangeListEventArgs : EventArgs {
    /// <summary>
    /// Charset has no public accessor, so handlers cannot see which encoding the component used.
    /// </summary>
    internal String Charset;
    internal String _ResourceId;
    public String ResourceId { get { return _ResourceId; } }
    internal String _SharedDriveId;
    public String SharedDriveId { get { return _SharedDriveId; } }
    /// <summary>
    /// ResourceId and SharedDriveId are plain strings, Removed is a flag, and Time is kept as an
    /// unparsed string.
    /// </summary>
    internal Boolean _Removed;
    public Boolean Removed { get { return _Removed; } }
    internal String _Time;
    public String Time { get { return _Time; } }
    internal Int32 _ChangeType;
    public Int32 ChangeType { get { return _ChangeType; } }

    public GoogledriveChangeListEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveEndTransferEventArgs : EventArgs {
    internal String Charset;
    /// <summary>
    /// Direction is a raw Int32 with no named constants here; StartTransfer, Progress and Transfer
    /// args carry a field of the same shape, so a handler can compare it across those events.
    /// </summary>
    internal Int32 _Direction;
    public Int32 Direction { get { return _Direction; } }

    public GoogledriveEndTransferEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveErrorEventArgs : EventArgs {
    internal String Charset;
    /// <summary>
    /// Pairs a numeric error code with its text; the same two members make up AsyncCompleted args.
    /// </summary>
    internal Int32 _ErrorCode;
    public Int32 ErrorCode { get { return _ErrorCode; } }
    internal String _Description;
    public String Description { get { return _Description; } }

    public GoogledriveErrorEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveFragmentCompleteEventArgs : EventArgs {
    internal String Charset;
    internal Int32 _FragmentNumber;
    public Int32 FragmentNumber { get { return _FragmentNumber; } }
    internal Int32 _FragmentCount;
    public Int32 FragmentCount { get { return _FragmentCount; } }
    /// <summary>
    /// The only writable member of this class, backed by an internal field, so the value a handler
    /// leaves here stays on the args object for the raising code to read once the handler returns.
    /// </summary>
    internal Boolean _Interrupt;
    public Boolean Interrupt {
      get { return _Interrupt; }
      set { _Interrupt = value; }
    }

    public GoogledriveFragmentCompleteEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveHeaderEventArgs : EventArgs {
    internal String Charset;
    internal String _Field;
    public String Field { get { return _Field; } }
    internal String _Value;
    public String Value { get { return _Value; } }

    public GoogledriveHeaderEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveLogEventArgs : EventArgs {
    internal String Charset;
    internal Int32 _LogLevel;
    public Int32 LogLevel { get { return _LogLevel; } }
    internal String _Message;
    public String Message { get { return _Message; } }
    internal String _LogType;
    public String LogType { get { return _LogType; } }

    public GoogledriveLogEventArgs() {}
  }

  /// <exclude/>
  public class GoogledrivePermissionListEventArgs : EventArgs {
    internal String Charset;
    internal String _Id;
    public String Id { get { return _Id; } }
    /// <summary>
    /// Role and PermissionType come as raw integer codes, while Email and Domain are strings.
    /// </summary>
    internal Int32 _Role;
    public Int32 Role { get { return _Role; } }
    internal Int32 _PermissionType;
    public Int32 PermissionType { get { return _PermissionType; } }
    internal String _Email;
    public String Email { get { return _Email; } }
    internal String _Domain;
    public String Domain { get { return _Domain; } }
    internal Boolean _AllowFileDiscovery;
    public Boolean AllowFileDiscovery { get { return _AllowFileDiscovery; } }

    public GoogledrivePermissionListEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveProgressEventArgs : EventArgs {
    internal String Charset;
    internal Int32 _Direction;
    public Int32 Direction { get { return _Direction; } }
    /// <summary>
    /// Both byte counts are Int64, so totals above Int32's limit of 2,147,483,647 bytes, such as a
    /// 3 GB file, fit without overflow; PercentDone stays an Int32.
    /// </summary>
    internal Int64 _BytesTransferred;
    public Int64 BytesTransferred { get { return _BytesTransferred; } }
    internal Int64 _TotalBytes;
    public Int64 TotalBytes { get { return _TotalBytes; } }
    internal Int32 _PercentDone;
    public Int32 PercentDone { get { return _PercentDone; } }

    public GoogledriveProgressEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveResourceListEventArgs : EventArgs {
    internal String Charset;
    internal String _Id;
    public String Id { get { return _Id; } }
    internal String _Name;
    public String Name { get { return _Name; } }
    internal String _Extension;
    public String Extension { get { return _Extension; } }
    internal String _Description;
    public String Description { get { return _Description; } }
    internal Int32 _ResourceType;
    public Int32 ResourceType { get { return _ResourceType; } }
    internal String _SharedDriveId;
    public String SharedDriveId { get { return _SharedDriveId; } }
    /// <summary>
    /// Both timestamps are stored as strings, not DateTime, so handlers parse them if they need to.
    /// </summary>
    internal String _CreatedTime;
    public String CreatedTime { get { return _CreatedTime; } }
    internal String _ModifiedTime;
    public String ModifiedTime { get { return _ModifiedTime; } }
    /// <summary>
    /// Size is Int64 for the same reason as the Progress counts.
    /// </summary>
    internal Int64 _Size;
    public Int64 Size { get { return _Size; } }
    internal Boolean _Trashed;
    public Boolean Trashed { get { return _Trashed; } }

    public GoogledriveResourceListEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveSharedDriveListEventArgs : EventArgs {
    internal String Charset;
    internal String _Id;
    public String Id { get { return _Id; } }
    internal String _Name;
    public String Name { get { return _Name; } }
    internal String _CreatedTime;
    public String CreatedTime { get { return _CreatedTime; } }
    internal Boolean _Hidden;
    public Boolean Hidden { get { return _Hidden; } }
    /// <summary>
    /// Capabilities and Restrictions are each one Int32 value.
    /// </summary>
    internal Int32 _Capabilities;
    public Int32 Capabilities { get { return _Capabilities; } }
    internal Int32 _Restrictions;
    public Int32 Restrictions { get { return _Restrictions; } }

    public GoogledriveSharedDriveListEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveSSLServerAuthenticationEventArgs : EventArgs {
    internal String Charset;
    internal Byte[] _CertEncodedB;
    public Byte[] CertEncodedB { get { return _CertEncodedB; } }
    /// <summary>
    /// Runs TextEncoding.Decode with this object's Charset on every read and caches nothing, so
    /// reading it twice decodes twice.
    /// </summary>
    public String CertEncoded { get { return TextEncoding.Decode(CertEncodedB, Charset); } }
    internal String _CertSubject;
    public String CertSubject { get { return _CertSubject; } }
    internal String _CertIssuer;
    public String CertIssuer { get { return _CertIssuer; } }
    internal String _Status;
    public String Status { get { return _Status; } }
    /// <summary>
    /// A bool field starts as false, so the certificate counts as not accepted unless the raising
    /// code or a handler sets it to true.
    /// </summary>
    internal Boolean _Accept;
    public Boolean Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }

    public GoogledriveSSLServerAuthenticationEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveSSLStatusEventArgs : EventArgs {
    internal String Charset;
    internal String _Message;
    public String Message { get { return _Message; } }

    public GoogledriveSSLStatusEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveStartTransferEventArgs : EventArgs {
    internal String Charset;
    internal Int32 _Direction;
    public Int32 Direction { get { return _Direction; } }

    public GoogledriveStartTransferEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveTransferEventArgs : EventArgs {
    internal String Charset;
    internal Int32 _Direction;
    public Int32 Direction { get { return _Direction; } }
    internal Int64 _BytesTransferred;
    public Int64 BytesTransferred { get { return _BytesTransferred; } }
    internal Int32 _PercentDone;
    public Int32 PercentDone { get { return _PercentDone; } }
    internal Byte[] _TextB;
    public Byte[] TextB { get { return _TextB; } }
    /// <summary>
    /// TextB returns the array held in the field, not a copy, so a handler that edits that array
    /// also changes what Text decodes afterwards.
    /// </summary>
    public String Text { get { return TextEncoding.Decode(TextB, Charset); } }

    public GoogledriveTransferEventArgs() {}
  }

  /// <exclude/>
  public class GoogledriveAsyncCompletedEventArgs : EventArgs {
    /// <summary>
    /// This class, unlike the others, has no Charset field.
    /// </summary>
    internal Int32 _ErrorCode;
    public Int32 ErrorCode { get { return _ErrorCode; } }
    internal String _Description;
    public String Description { get { return _Description; } }

    public GoogledriveAsyncCompletedEventArgs() {}
  }

}
