using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
/// <summary>
/// The exception that is thrown when an error occurs.
///</summary>
[Serializable] public class ZenleRixWasabiException : ZenleRixException {

    public ZenleRixWasabiException() : base() {
    }

    public ZenleRixWasabiException(String msg):base(msg)  {
    }

    public ZenleRixWasabiException(String msg, Exception e): base(msg, e){
    }

    /// <summary>
    /// This internal constructor lets only the library wrap its own core error type; the public
    /// constructors follow the standard exception pattern.
    /// </summary>
    internal ZenleRixWasabiException(nsoftware.core.ics200ee e):base(e){
    }
  }
}
