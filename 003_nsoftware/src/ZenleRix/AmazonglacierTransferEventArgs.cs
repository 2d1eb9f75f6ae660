using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Each event carries one chunk of received data along with running totals.
	/// </summary>
	public class AmazonglacierTransferEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal int _Direction;

		internal long _BytesTransferred;

		internal int _PercentDone;

		/// <summary>
		/// The raw chunk; Text decodes these same bytes with Charset on every read.
		/// </summary>
		internal byte[] _TextB;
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

		/// <summary>
		///How many bytes have been transferred since the transfer was started.
		/// </summary>
		public long BytesTransferred
		{
			get
			{
				return _BytesTransferred;
			}
		}

		/// <summary>
		///Indicates the progress as a percentage of the total bytes to be transferred.
		/// </summary>
		public int PercentDone
		{
			get
			{
				return _PercentDone;
			}
		}

		/// <summary>
		///The bytes received from the service.
		/// </summary>
		public byte[] TextB
		{
			get
			{
				return _TextB;
			}
		}

		/// <summary>
		///The bytes received from the service.
		/// </summary>
		public string Text
		{
			get
			{
				return nsoftware.core.j2cs.ics200k.a(TextB, Charset);
			}
		}
		#endregion
	}
}
