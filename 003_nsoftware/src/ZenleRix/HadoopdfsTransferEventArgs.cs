using nsoftware.core.j2cs;
namespace nsoftware.ZenleRix {
/// <summary>
///    Fires when data is transferred through the component.
/// </summary>
/// <remarks>
///    This event fires during data transfer as information is written or read.
///    Information about the transfer, including the Text read or written, is given.
///    
///    Inputs
///    
///    The Direction field indicates the direction of this transfer - either reading
///    or writing. 
///    
///    The PercentDone field indicates approximately how much data has been transmitted
///    or received. This value will be between 0 and 100, inclusive. 
///    
///    Text indicates the data which has just been transmitted or received. 
///    
///    The BytesTransferred parameter holds the total number of bytes transfered at this 
///    point.
/// </remarks>
public class HadoopdfsTransferEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is the text encoding used to decode TextB into Text.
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
    ///   A running total of the number of bytes transmitted or received so far in the transfer.
    /// </summary>
    internal long _BytesTransferred;
    /// <summary>
    /// A running total, so the size of the current chunk is the length of TextB, not this value.
    /// </summary>
    public long BytesTransferred { get { return _BytesTransferred; } }

    /// <summary>
    ///   The approximate percentage of the file transferred.
    /// </summary>
    /// <remarks>
    ///   This value is the percentage of the file transferred at the time the event is fired.
    /// </remarks>
    internal int _PercentDone;
    /// <summary>
    /// The value lies between 0 and 100 inclusive.
    /// </summary>
    public int PercentDone { get { return _PercentDone; } }

    /// <summary>
    ///   The raw bytes that were transmitted or received.
    /// </summary>
    internal byte[] _TextB;
    /// <summary>
    /// Holds only the bytes of this one firing, not the whole transfer.
    /// </summary>
    public byte[] TextB { get { return _TextB; } }

    /// <summary>
    ///   The raw bytes that were transmitted or received.
    /// </summary>
    /// <remarks>
    ///   This is the transfer data, as it was sent or received.
    /// </remarks>
    public string Text { get { return TextCodec.Decode(TextB, Charset); } }

    public HadoopdfsTransferEventArgs() {
    }
}
}
