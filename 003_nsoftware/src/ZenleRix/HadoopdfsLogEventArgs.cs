namespace nsoftware.ZenleRix {
/// <summary>
///    Fires once for each log message.
/// </summary>
/// <remarks>
///    This event fires when debugging is enabled and the library generates log information. The type of
///    log message being logged is indicated in the LogType parameter. This information is useful for
///    troubleshooting connections.
/// </remarks>
public class HadoopdfsLogEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is set internally and is not read by any member shown in this class.
    /// </summary>
    internal string Charset;

    /// <summary>
    ///   A log level indicating the importance of this message.
    /// </summary>
    internal int _LogLevel;
    /// <summary>
    /// Log messages only arrive when debugging is enabled, so a handler may never see this event.
    /// </summary>
    public int LogLevel { get { return _LogLevel; } }

    /// <summary>
    ///   The text of the log message.
    /// </summary>
    internal string _Message;
    public string Message { get { return _Message; } }

    /// <summary>
    ///   The type of log entry.
    /// </summary>
    /// <remarks>
    ///   This parameter indicates the type of log entry. For
    ///   most client components, the possible values are "Info", "Error", "RecvHeader",
    ///   "SendHeader", "RecvStart", "RecvEnd", "SendStart", and "SendEnd".
    /// </remarks>
    internal string _LogType;
    /// <summary>
    /// A free-form string rather than an enum, so comparisons should be by exact text such as
    /// "RecvHeader".
    /// </summary>
    public string LogType { get { return _LogType; } }

    public HadoopdfsLogEventArgs() {
    }
}
}
