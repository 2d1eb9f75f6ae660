using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Fires when a document finishes transferring from the Service provider.
	public class Amazons3EndTransferEventArgs : EventArgs
	{
		/// <summary>
		/// Not read by any member here; kept alongside the other event-data types.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	Shows the direction of the transfer (upload or download).
		public int Direction
		{
			get { return _Direction;}
		}
		/// <summary>
		/// Zero until the component sets it, so zero alone does not show which direction was meant.
		/// </summary>
		internal int _Direction = 0;
	}
}
