using System;
using System.ComponentModel;
#if !MONO
using System.Security.Permissions;
#endif
using nsoftware.core;

namespace  nsoftware.BribeNexSSH {

  public class SshplexConnectedEventArgs : EventArgs {

    public string Charset;
    public int _StatusCode;
    /// <summary>
    /// If a connection could not be established, this will contain a code indicating the error that occurred.
    /// </summary>
    public int StatusCode { get { return _StatusCode; } }
    public string _Description;
    /// <summary>
    /// If a connection could not be established, this will contain a description of the error.
    /// </summary>
    public string Description { get { return _Description; } }

    public SshplexConnectedEventArgs() { }
  }

  public class SshplexConnectionStatusEventArgs : EventArgs {

    public string Charset;
    public string _ConnectionEvent;
    /// <summary>
    /// This field will indicate the status of the connection attempt.
    /// </summary>
    public string ConnectionEvent { get { return _ConnectionEvent; } }
    public int _StatusCode;
    /// <summary>
    /// If ConnectionEvent indicates that the connection could not be established, this will contain an error code.
    /// </summary>
    public int StatusCode { get { return _StatusCode; } }
    public string _Description;
    /// <summary>
    /// If 'ConnectionEvent' indicates the connection could not be established, this will contain a description of the error.
    /// </summary>
    public string Description { get { return _Description; } }

    public SshplexConnectionStatusEventArgs() { }
  }

  public class SshplexCreateFileCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// This is the operation ID. It will match the operation ID that was returned by the method which started this operation.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public string _RemoteFile;
    /// <summary>
    /// The name of the file created on the remote path.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path for which this create operation took place.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexCreateFileCompleteEventArgs() { }
  }

  public class SshplexDeleteFileCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// This is the operation ID. It will match the operation ID that was returned by the method which started this operation.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public string _RemoteFile;
    /// <summary>
    /// The name of the file deleted from the remote path.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path for which this delete operation took place.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexDeleteFileCompleteEventArgs() { }
  }

  public class SshplexDirListEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// This is the operation ID for the directory listing operation caused by this event.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public string _DirEntry;
    /// <summary>
    /// The directory entry (a line from the directory listing).
    /// </summary>
    public string DirEntry { get { return _DirEntry; } }
    public string _FileName;
    /// <summary>
    /// The name of the file.
    /// </summary>
    public string FileName { get { return _FileName; } }
    public bool _IsDir;
    /// <summary>
    /// Whether or not the entry is a directory.
    /// </summary>
    public bool IsDir { get { return _IsDir; } }
    public long _FileSize;
    /// <summary>
    /// The size of the file or directory in bytes.
    /// </summary>
    public long FileSize { get { return _FileSize; } }
    public string _FileTime;
    /// <summary>
    /// The date and time at which this file was last modified on the server.
    /// </summary>
    public string FileTime { get { return _FileTime; } }
    public bool _IsSymlink;
    /// <summary>
    /// Whether or not the entry is a symbolic link.
    /// </summary>
    public bool IsSymlink { get { return _IsSymlink; } }

    public SshplexDirListEventArgs() { }
  }

  public class SshplexDisconnectedEventArgs : EventArgs {

    public string Charset;
    public int _StatusCode;
    /// <summary>
    /// This code indicates the status or reason for the disconnection. For more information on the error, refer to the Description.
    /// </summary>
    public int StatusCode { get { return _StatusCode; } }
    public string _Description;
    /// <summary>
    /// The description for the disconnection. This may include more details on why the disconnection occurred.
    /// </summary>
    public string Description { get { return _Description; } }

    public SshplexDisconnectedEventArgs() { }
  }

  public class SshplexDownloadCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// The Download's operation ID. It will match the operation ID that was returned by Download().
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public string _LocalFile;
    /// <summary>
    /// The local file being written to.
    /// </summary>
    public string LocalFile { get { return _LocalFile; } }
    public string _RemoteFile;
    /// <summary>
    /// The remote file being read from.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path in which the RemoteFile was read. 
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexDownloadCompleteEventArgs() { }
  }

  public class SshplexEndTransferEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// The operation ID for the Download() or Upload() operation which this event is firing for.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _Direction;
    /// <summary>
    /// Signifies whether the file is uploading (0) or downloading (1).
    /// </summary>
    public int Direction { get { return _Direction; } }
    public string _LocalFile;
    /// <summary>
    /// The path to the local file.
    /// </summary>
    public string LocalFile { get { return _LocalFile; } }
    public string _RemoteFile;
    /// <summary>
    /// The path to the remote file.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path in which the file was located.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexEndTransferEventArgs() { }
  }

  public class SshplexErrorEventArgs : EventArgs {

    public string Charset;
    public string _operationId;
    /// <summary>
    /// The operation ID associated with the error.
    /// </summary>
    public string operationId { get { return _operationId; } }
    public int _ErrorCode;
    /// <summary>
    /// The code associated with this error.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _Description;
    /// <summary>
    /// Explanation of the error.
    /// </summary>
    public string Description { get { return _Description; } }
    public string _LocalFile;
    /// <summary>
    /// The local file associated with the operation, if any.
    /// </summary>
    public string LocalFile { get { return _LocalFile; } }
    public string _RemoteFile;
    /// <summary>
    /// The remote file associated with the operation, if any.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }

    public SshplexErrorEventArgs() { }
  }

  public class SshplexExecuteCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// This is the operation ID. It will match the operation ID that was returned by the method which started this operation.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public int _ExitStatus;
    /// <summary>
    /// The exit status received from the remote host after the secure command completes.
    /// </summary>
    public int ExitStatus { get { return _ExitStatus; } }

    public SshplexExecuteCompleteEventArgs() { }
  }

  public class SshplexListDirectoryCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// This is the operation ID. It will match the operation ID that was returned by the method which started this operation.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path for which the directory listing was performed.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexListDirectoryCompleteEventArgs() { }
  }

  public class SshplexLogEventArgs : EventArgs {

    public string Charset;
    public int _LogLevel;
    /// <summary>
    /// The verbosity level of the message.
    /// </summary>
    public int LogLevel { get { return _LogLevel; } }
    public string _Message;
    /// <summary>
    /// A log message from the component.
    /// </summary>
    public string Message { get { return _Message; } }
    public string _LogType;
    /// <summary>
    /// The type of log message sent from the component.
    /// </summary>
    public string LogType { get { return _LogType; } }

    public SshplexLogEventArgs() { }
  }

  public class SshplexMakeDirectoryCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// This is the operation ID. It will match the operation ID that was returned by the method which started this operation.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public string _RemotePath;
    /// <summary>
    /// The name of the server path in which a new directory was created.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexMakeDirectoryCompleteEventArgs() { }
  }

  public class SshplexRemoveDirectoryCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// This is the operation ID. It will match the operation ID that was returned by the method which started this operation.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public string _DirectoryName;
    /// <summary>
    /// The name of the directory deleted from the remote path.
    /// </summary>
    public string DirectoryName { get { return _DirectoryName; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path for which this remove operation took place.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexRemoveDirectoryCompleteEventArgs() { }
  }

  public class SshplexRenameFileCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// This is the operation ID. It will match the operation ID that was returned by the method which started this operation.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public string _RemoteFile;
    /// <summary>
    /// The remote file that was renamed to the file indicated by NewFileName.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path for which this rename operation took place.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }
    public string _NewFileName;
    /// <summary>
    /// The new file name for the file indicated by RemoteFile.
    /// </summary>
    public string NewFileName { get { return _NewFileName; } }

    public SshplexRenameFileCompleteEventArgs() { }
  }

  public class SshplexSSHCustomAuthEventArgs : EventArgs {

    public string Charset;
    public string _Packet;
    /// <summary>
    /// The authentication packet exchanged during custom authentication; it may be modified by the handler.
    /// </summary>
    public string Packet { get { return _Packet; } set { _Packet = value; } }

    public SshplexSSHCustomAuthEventArgs() { }
  }

  public class SshplexSSHKeyboardInteractiveEventArgs : EventArgs {

    public string Charset;
    public string _Name;
    /// <summary>
    /// The name of the request.
    /// </summary>
    public string Name { get { return _Name; } }
    public string _Instructions;
    /// <summary>
    /// Instructions to be passed on to the user to instruct them on how to respond to the request.
    /// </summary>
    public string Instructions { get { return _Instructions; } }
    public string _Prompt;
    /// <summary>
    /// This is the question that is being prompted to the user.
    /// </summary>
    public string Prompt { get { return _Prompt; } }
    public string _Response;
    /// <summary>
    /// The response that is going to be sent to the server.
    /// </summary>
    public string Response { get { return _Response; } set { _Response = value; } }
    public bool _EchoResponse;
    /// <summary>
    /// Indicates whether the response is to be echoed.
    /// </summary>
    public bool EchoResponse { get { return _EchoResponse; } }

    public SshplexSSHKeyboardInteractiveEventArgs() { }
  }

  public class SshplexSSHServerAuthenticationEventArgs : EventArgs {

    public string Charset;
    public byte[] _HostKeyB;
    /// <summary>
    /// The host key presented by the server.
    /// </summary>
    public byte[] HostKeyB { get { return _HostKeyB; } }
    public string _Fingerprint;
    /// <summary>
    /// A fingerprint of the public key presented by the server.
    /// </summary>
    public string Fingerprint { get { return _Fingerprint; } }
    public string _KeyAlgorithm;
    /// <summary>
    /// The type of key. Usually a string such as "ssh-rsa".
    /// </summary>
    public string KeyAlgorithm { get { return _KeyAlgorithm; } }
    public string _CertSubject;
    /// <summary>
    /// This is the subject name of the certificate.
    /// </summary>
    public string CertSubject { get { return _CertSubject; } }
    public string _CertIssuer;
    /// <summary>
    /// The name of the certificate issuer of the certificate.
    /// </summary>
    public string CertIssuer { get { return _CertIssuer; } }
    public string _Status;
    /// <summary>
    /// This is the status of the server certificate as selected by the component.
    /// </summary>
    public string Status { get { return _Status; } }
    public bool _Accept;
    /// <summary>
    /// Instructs the component to accept or to reject the certificate.
    /// </summary>
    public bool Accept { get { return _Accept; } set { _Accept = value; } }

    public SshplexSSHServerAuthenticationEventArgs() { }
  }

  public class SshplexSSHStatusEventArgs : EventArgs {

    public string Charset;
    public string _Message;
    /// <summary>
    /// Message describes the status of the component.
    /// </summary>
    public string Message { get { return _Message; } }

    public SshplexSSHStatusEventArgs() { }
  }

  public class SshplexStartTransferEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// The operation ID for the Download() or Upload() operation which this event is firing for.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _Direction;
    /// <summary>
    /// This is 0 for upload and 1 for download.
    /// </summary>
    public int Direction { get { return _Direction; } }
    public string _LocalFile;
    /// <summary>
    /// The path to the local file on the local machine, either the source for the upload or the destination for the download.
    /// </summary>
    public string LocalFile { get { return _LocalFile; } }
    public string _RemoteFile;
    /// <summary>
    /// The path to the remote file on the server, either the destination for the upload or the source for the download.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path in which the file is located.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }
    public string _FilePermissions;
    /// <summary>
    /// The file permissions to be applied to the file after the operation is complete.
    /// The value is initially set to the component's FilePermissions property; modify it to change the permissions.
    /// </summary>
    public string FilePermissions { get { return _FilePermissions; } set { _FilePermissions = value; } }

    public SshplexStartTransferEventArgs() { }
  }

  public class SshplexStderrEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// The operation ID of the Stderr event that is being reported.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public byte[] _TextB;
    /// <summary>
    /// Line of data sent by the host via stderr, returned as a byte array.
    /// </summary>
    public byte[] TextB { get { return _TextB; } }
    /// <summary>
    /// Line of data sent by the host via stderr, returned as a string.
    /// </summary>
    public string Text {
      get {
        string s = nsoftware.core.j2cs.GetInternalString(_TextB, Charset);
        return s != null ? s : "";
      }
      set {
        _TextB = nsoftware.core.j2cs.GetInternalBytes(value, Charset);
      }
    }

    public SshplexStderrEventArgs() { }
  }

  public class SshplexStdoutEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// The operation ID of the Stdout event that is being reported.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public byte[] _TextB;
    /// <summary>
    /// Line of data sent by the host via stdout, returned as a byte array.
    /// </summary>
    public byte[] TextB { get { return _TextB; } }
    /// <summary>
    /// Line of data sent by the host via stdout, returned as a string.
    /// </summary>
    public string Text {
      get {
        string s = nsoftware.core.j2cs.GetInternalString(_TextB, Charset);
        return s != null ? s : "";
      }
      set {
        _TextB = nsoftware.core.j2cs.GetInternalBytes(value, Charset);
      }
    }

    public SshplexStdoutEventArgs() { }
  }

  public class SshplexTransferEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// The operation ID for the Download() or Upload() operation which this event is firing for.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _Direction;
    /// <summary>
    /// The direction of the transfer: upload (0) or download (1).
    /// </summary>
    public int Direction { get { return _Direction; } }
    public string _LocalFile;
    /// <summary>
    /// The path to the local file on the local machine, either the source for the upload or the destination for the download.
    /// </summary>
    public string LocalFile { get { return _LocalFile; } }
    public string _RemoteFile;
    /// <summary>
    /// The path to the remote file on the server, either the destination for the upload or the source for the download.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path in which the file is located.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }
    public long _BytesTransferred;
    /// <summary>
    /// The total number of bytes that have been transferred so far since the beginning of the upload or download.
    /// </summary>
    public long BytesTransferred { get { return _BytesTransferred; } }
    public int _PercentDone;
    /// <summary>
    /// Same as bytesTransferred, but as a percentage.
    /// </summary>
    public int PercentDone { get { return _PercentDone; } }
    public byte[] _TextB;
    /// <summary>
    /// A line of data sent as part of the data transfer, parsed into a Byte array.
    /// </summary>
    public byte[] TextB { get { return _TextB; } }
    /// <summary>
    /// A line of data sent as part of the upload or download process, parsed into a string.
    /// </summary>
    public string Text {
      get {
        string s = nsoftware.core.j2cs.GetInternalString(_TextB, Charset);
        return s != null ? s : "";
      }
      set {
        _TextB = nsoftware.core.j2cs.GetInternalBytes(value, Charset);
      }
    }
    public bool _Cancel;
    /// <summary>
    /// Set this parameter to true to halt the upload or download.
    /// </summary>
    public bool Cancel { get { return _Cancel; } set { _Cancel = value; } }

    public SshplexTransferEventArgs() { }
  }

  public class SshplexUpdateFileAttributesCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// This is the operation ID. It will match the operation ID that was returned by the method which started this operation.
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public string _RemoteFile;
    /// <summary>
    /// The name of the remote file whose attributes were updated.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path for which this update operation took place.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexUpdateFileAttributesCompleteEventArgs() { }
  }

  public class SshplexUploadCompleteEventArgs : EventArgs {

    public string Charset;
    public string _OperationId;
    /// <summary>
    /// The Upload operation's operation ID. It will match the operation ID that was returned by Upload().
    /// </summary>
    public string OperationId { get { return _OperationId; } }
    public int _ErrorCode;
    /// <summary>
    /// This will contain a non-zero error code if the operation failed.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    public string _ErrorDescription;
    /// <summary>
    /// If this event has a non-zero error code, this will contain a detailed error description.
    /// </summary>
    public string ErrorDescription { get { return _ErrorDescription; } }
    public string _LocalFile;
    /// <summary>
    /// The local file being read from.
    /// </summary>
    public string LocalFile { get { return _LocalFile; } }
    public string _RemoteFile;
    /// <summary>
    /// The remote file to which this operation wrote.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path for which this upload operation took place.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexUploadCompleteEventArgs() { }
  }

}
