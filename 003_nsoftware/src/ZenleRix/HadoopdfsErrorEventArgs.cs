namespace nsoftware.ZenleRix {
/// <summary>
///    Information about errors during data delivery.
/// </summary>
/// <remarks>
///    The ErrorCode is the error code as it would have been returned had the code
///    thrown an exception instead of firing this event (see the Exception object for
///    details).
///    
///    The Description contains a description of the error. This corresponds to the
///    text of the exception as it would have been thrown.
/// </remarks>
public class HadoopdfsErrorEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is set internally and is not read by any member shown in this class.
    /// </summary>
    internal string Charset;

    /// <summary>
    ///   The error code.
    /// </summary>
    internal int _ErrorCode;
    /// <summary>
    /// The same code an exception would have carried, so handlers can share logic with catch
    /// blocks.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }

    /// <summary>
    ///   Text description of the error.
    /// </summary>
    internal string _Description;
    /// <summary>
    /// Matches the exception message text for the same error.
    /// </summary>
    public string Description { get { return _Description; } }

    public HadoopdfsErrorEventArgs() {
    }
}
}
