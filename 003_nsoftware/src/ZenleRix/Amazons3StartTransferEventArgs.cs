using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Fires when a document starts transferring from the provider.
	public class Amazons3StartTransferEventArgs : EventArgs
	{
		/// <summary>
		/// Not read by any member here.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	Shows the direction of the transfer (upload or download).
		public int Direction
		{
			get { return _Direction;}
		}
		/// <summary>
		/// Zero until the component sets it.
		/// </summary>
		internal int _Direction = 0;
	}
}
