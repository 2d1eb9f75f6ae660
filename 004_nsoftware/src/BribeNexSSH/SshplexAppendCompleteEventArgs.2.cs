using System;
#if !MONO
using System.Security.Permissions;
#endif
using nsoftware.core;

namespace  nsoftware.BribeNexSSH {

  public class SshplexAppendCompleteEventArgs : EventArgs {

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
    public string _LocalFile;
    /// <summary>
    /// The local file that was appended to the file indicated by RemoteFile.
    /// </summary>
    public string LocalFile { get { return _LocalFile; } }
    public string _RemoteFile;
    /// <summary>
    /// The file on the server containing the data from LocalFile.
    /// </summary>
    public string RemoteFile { get { return _RemoteFile; } }
    public string _RemotePath;
    /// <summary>
    /// The remote path for which this append operation is taking place.
    /// </summary>
    public string RemotePath { get { return _RemotePath; } }

    public SshplexAppendCompleteEventArgs() { }
  }

}
