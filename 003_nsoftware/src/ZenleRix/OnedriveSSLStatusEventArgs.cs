/*
 * Carries a single status message string to handlers. The internal field is filled inside the
 * assembly and exposed read-only.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveSSLStatusEventArgs : EventArgs
	{
		internal string Charset;

		internal string _Message;

		public string Message { get { 
			return this._Message;
		 } }

		public OnedriveSSLStatusEventArgs() : base()
		{
		}
	}

}
