namespace nsoftware.ZenleRix {
/// <summary>
///    Provides data for the EndTransfer event.
/// </summary>
public class HadoopdfsEndTransferEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is set internally and is not read by any member shown here.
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
    /// Read-only to handlers; the value is set internally through _Direction, with 0 for download
    /// and 1 for upload.
    /// </summary>
    public int Direction { get { return _Direction; } }

    public HadoopdfsEndTransferEventArgs() {
    }
}
}
