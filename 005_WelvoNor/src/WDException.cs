/*
 * Exception type for this library; each constructor only forwards its arguments to Exception, so
 * it adds no state of its own.
 */
using System;
using System.Runtime.Serialization;

namespace WelvoNor 
{
    [Serializable]
    public class WDException : Exception
    {
        public WDException() : base()
        {

        }

        public WDException(string message) : base(message)
        {

        }

        public WDException(string message, Exception innerException) : base(message, innerException)
        {

        }

        protected WDException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
