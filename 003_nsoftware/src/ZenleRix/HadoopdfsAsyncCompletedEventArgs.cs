namespace nsoftware.ZenleRix {
/// <summary>
///    Information about the outcome of event processing.
/// </summary>
/// <remarks>
///    This event is fired when the component has completed processing delegated to
///    another action, including asynchronous processing.
/// </remarks>
public class HadoopdfsAsyncCompletedEventArgs : System.EventArgs {

    /// <summary>
    ///   The error code.
    /// </summary>
    internal int _ErrorCode;
    /// <summary>
    /// Has no Charset field, unlike the other event data types shown.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }

    /// <summary>
    ///   Text description of the error.
    /// </summary>
    internal string _Description;
    /// <summary>
    /// Carries the error text for a completed operation, paired with ErrorCode.
    /// </summary>
    public string Description { get { return _Description; } }

    public HadoopdfsAsyncCompletedEventArgs() {
    }
}
}
