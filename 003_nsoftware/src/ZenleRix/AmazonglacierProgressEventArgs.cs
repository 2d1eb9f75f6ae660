using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// PercentDone is stored as given and not worked out from BytesTransferred and TotalBytes, so
	/// the three may disagree.
	/// </summary>
	public class AmazonglacierProgressEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal int _Direction;

		internal long _BytesTransferred;

		/// <summary>
		/// The total may come from detection, so it can differ from the bytes actually moved.
		/// </summary>
		internal long _TotalBytes;

		internal int _PercentDone;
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
		///The size of the (detected) resource or size of the request data.
		/// </summary>
		public long TotalBytes
		{
			get
			{
				return _TotalBytes;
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
		#endregion
	}
}
