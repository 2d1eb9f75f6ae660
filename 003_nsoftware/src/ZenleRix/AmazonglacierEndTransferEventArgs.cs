/*
 * Event data for the end of a transfer: code in this assembly sets the internal fields, and
 * handlers only read Direction.
 */
using System;

namespace nsoftware.ZenleRix
{
	public class AmazonglacierEndTransferEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal int _Direction;
		#endregion

		#region Public Properties
		/// <summary>
		///The direction of the transfer.
		/// </summary>
		public int Direction
		{
			get
			{
				return _Direction;
			}
		}
		#endregion
	}
}
