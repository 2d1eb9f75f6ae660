/*
 * Carries an integer error code and its description to handlers. The fields are written inside the
 * assembly and exposed through read-only properties.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveErrorEventArgs : EventArgs
	{
		internal string Charset;

		internal int _ErrorCode;

		public int ErrorCode { get { 
			return this._ErrorCode;
		 } }

		internal string _Description;

		public string Description { get { 
			return this._Description;
		 } }

		public OnedriveErrorEventArgs() : base()
		{
		}
	}

}
