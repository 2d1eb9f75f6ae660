/*
 * Carries one header field name and its value to handlers. Both strings are set inside the
 * assembly and are only read publicly.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveHeaderEventArgs : EventArgs
	{
		internal string Charset;

		internal string _Field;

		public string Field { get { 
			return this._Field;
		 } }

		internal string _Value;

		public string Value { get { 
			return this._Value;
		 } }

		public OnedriveHeaderEventArgs() : base()
		{
		}
	}

}
