namespace nsoftware.ZenleRix {
/// <summary>
///     The exception that is thrown when an ZenleRix error condition occurs.
/// </summary>
/// <remarks>
///     The ZenleRixHadoopdfsException inherits from ZenleRixException. It can be caught and handled
///     or allowed to propagate to the outermost application for handling.
/// </remarks>
public class ZenleRixHadoopdfsException : ZenleRixException {
  /// <summary>
  /// Each constructor forwards its arguments unchanged to the ZenleRixException base, so
  /// message and inner exception behave exactly as in the base type.
  /// </summary>
  public ZenleRixHadoopdfsException() { }
  public ZenleRixHadoopdfsException(string msg) : base(msg) { }
  public ZenleRixHadoopdfsException(string msg, System.Exception e) : base(msg, e) { }
  /// <summary>
  /// Internal only, so code outside the assembly cannot wrap core exceptions directly.
  /// </summary>
  internal ZenleRixHadoopdfsException(CoreException e) : base(e) { }
}
}
