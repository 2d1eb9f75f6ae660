/*
 * Exception type for this component; every constructor forwards to ZenleRixException, which
 * unwraps ics200ee inner exceptions and keeps their code.
 */
using System;
using nsoftware.core;

namespace nsoftware.ZenleRix
{
	public class ZenleRixAmazonglacierException : ZenleRixException
	{
		public ZenleRixAmazonglacierException() : base() {  }
		public ZenleRixAmazonglacierException(string msg) : base(msg) {}
		public ZenleRixAmazonglacierException(string msg, Exception e) : base(msg, e) {}
		internal ZenleRixAmazonglacierException(ics200ee e) : base(e) {}
	}
}
