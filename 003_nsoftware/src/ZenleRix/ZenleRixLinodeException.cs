/*
 * Defines an exception type that adds no members and passes each constructor's arguments straight
 * to ZenleRixException.
 */
using System;

namespace nsoftware.ZenleRix {
    public class ZenleRixLinodeException : ZenleRixException {
        public ZenleRixLinodeException() : base() { }
        public ZenleRixLinodeException(string msg) : base(msg) { }
        public ZenleRixLinodeException(string msg, Exception e) : base(msg, e) { }
        /// <summary>
        /// This constructor is internal, so only code in the same assembly can wrap an ics200ee
        /// this way.
        /// </summary>
        internal ZenleRixLinodeException(nsoftware.core.ics200ee e) : base(e) { }
    }
}
