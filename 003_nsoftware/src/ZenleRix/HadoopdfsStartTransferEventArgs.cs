namespace nsoftware.ZenleRix {
/// <summary>
///    Fires after a transfer has begun.
/// </summary>
/// <remarks>
///    This event is fired just before a transfer is started. The Direction parameter indicates
///    the direction of the transfer.
/// </remarks>
public class HadoopdfsStartTransferEventArgs : System.EventArgs {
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
    /// <summary>
    /// Read-only to handlers; 0 means download and 1 means upload, the same values as in the other
    /// transfer events.
    /// </summary>
    public int Direction { get { return _Direction; } }

    public HadoopdfsStartTransferEventArgs() {
    }
}
}
