using System;

namespace ZalneTec.ErrorHandling
{
    /// <summary>
    /// Base for classes that log their failures through an optional GarratroLogger.
    /// </summary>
    public class GarratroErrorHandler
    {
        protected GarratroLogger Logger;

        public GarratroErrorHandler(GarratroLogger logger = null)
        {
            Logger = logger;
        }

        /// <summary>
        /// Logs the exception and returns it, so callers can write "throw LogMsgTrap(e)".
        /// </summary>
        public Exception LogMsgTrap(Exception e)
        {
            Logger?.LogMsgTrap(GetType().Name, e);
            return e;
        }
    }
}
