namespace nsoftware.ZenleRix {
/// <summary>
///    Fires once for each header line supplied by the server.
/// </summary>
/// <remarks>
///    The HTTPHeader event is fired, potentially multiple times, after a response
///    has been received from the server. The Field and Value parameters contain
///    the HTTP header's name and value respectively for each header received.
/// </remarks>
public class HadoopdfsHeaderEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is set internally and is not read by any member shown in this class.
    /// </summary>
    internal string Charset;

    /// <summary>
    ///   The name of the header.
    /// </summary>
    internal string _Field;
    /// <summary>
    /// The event fires once per header, so a name can arrive more than once for repeated headers.
    /// </summary>
    public string Field { get { return _Field; } }

    /// <summary>
    ///   The value of the header.
    /// </summary>
    internal string _Value;
    /// <summary>
    /// Read-only, so handlers cannot alter the header that was received.
    /// </summary>
    public string Value { get { return _Value; } }

    public HadoopdfsHeaderEventArgs() {
    }
}
}
