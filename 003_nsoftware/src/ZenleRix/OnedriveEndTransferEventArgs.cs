/*
 * Carries only a numeric transfer direction to handlers. The internal field is filled inside the
 * assembly and exposed read-only.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveEndTransferEventArgs : EventArgs
	{
		internal string Charset;

		internal int _Direction;

		public int Direction { get { 
			return this._Direction;
		 } }

		public OnedriveEndTransferEventArgs() : base()
		{
		}
	}

}
