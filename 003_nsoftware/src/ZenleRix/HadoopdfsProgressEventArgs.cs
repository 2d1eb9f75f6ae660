namespace nsoftware.ZenleRix {
/// <summary>
///    Fires during a data transfer to report its progress.
/// </summary>
/// <remarks>
///    This event is fired during file transfers to report the progress of the transfer.
///    It is fired often enough for the application to provide a visual update (such as a
///    progress bar) to the user.
///    The fields provide direction, bytes transferred, bytes remaining and percent done.
///    Direction indicates upload or download, and TotalBytes will be -1 if the total number of
///    bytes is unknown.
/// </remarks>
public class HadoopdfsProgressEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is set internally and is not read by any member shown in this class.
    /// </summary>
    internal string Charset;

    /// <summary>
    ///   Indicates the direction of the transfer.
    /// </summary>
    /// <remarks>
    ///   The possible values are as follows:
    ///   
    ///   <ul>
    ///     <li>0 (dtDownload, default)</li>
    ///     <li>1 (dtUpload)</li>
    ///   </ul>
    /// </remarks>
    internal int _Direction;
    public int Direction { get { return _Direction; } }

    /// <summary>
    ///   The total number of bytes that have been transferred during the transfer.
    /// </summary>
    /// <remarks>
    ///   This value is the total number of bytes transferred at the time the event is fired.
    /// </remarks>
    internal long _BytesTransferred;
    /// <summary>
    /// A cumulative count, not the size of the latest chunk, so it only grows during one transfer.
    /// </summary>
    public long BytesTransferred { get { return _BytesTransferred; } }

    /// <summary>
    ///   The total number of bytes expected to be transferred during the transfer.
    /// </summary>
    /// <remarks>
    ///   This value is -1 when the size of the local file cannot be determined.
    /// </remarks>
    internal long _TotalBytes;
    /// <summary>
    /// -1 means the size is unknown, so check for it before dividing to get a fraction.
    /// </summary>
    public long TotalBytes { get { return _TotalBytes; } }

    /// <summary>
    ///   The approximate percentage of the file transferred.
    /// </summary>
    /// <remarks>
    ///   This value is the percentage of the file transferred at the time the event is fired.
    /// </remarks>
    internal int _PercentDone;
    /// <summary>
    /// Approximate; for example 512 of 1024 bytes gives 50, and handlers should not expect every
    /// value between 0 and 100.
    /// </summary>
    public int PercentDone { get { return _PercentDone; } }

    public HadoopdfsProgressEventArgs() {
    }
}
}
