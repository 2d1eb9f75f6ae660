namespace nsoftware.ZenleRix {
/// <summary>
///    Shows the progress of the secure connection.
/// </summary>
public class HadoopdfsSSLStatusEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is set internally and is not read by any member shown in this class.
    /// </summary>
    internal string Charset;

    /// <summary>
    ///   Information about the progress of the secure connection.
    /// </summary>
    /// <remarks>
    ///   This is the parameter supplied by the security subsystem.
    /// </remarks>
    internal string _Message;
    /// <summary>
    /// The text comes from the security subsystem and is informational only.
    /// </summary>
    public string Message { get { return _Message; } }

    public HadoopdfsSSLStatusEventArgs() {
    }
}
}
