/*
 * Carries transfer progress to handlers: the direction, the bytes transferred so far, the total
 * bytes and a percentage. The byte counts are longs, so sizes beyond the int range fit.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveProgressEventArgs : EventArgs
	{
		internal string Charset;

		internal int _Direction;

		public int Direction { get { 
			return this._Direction;
		 } }

		internal long _BytesTransferred;

		public long BytesTransferred { get { 
			return this._BytesTransferred;
		 } }

		internal long _TotalBytes;

		public long TotalBytes { get { 
			return this._TotalBytes;
		 } }

		/// <summary>
		/// PercentDone is returned as stored. This class does not compute it from BytesTransferred
		/// and TotalBytes.
		/// </summary>
		internal int _PercentDone;

		public int PercentDone { get { 
			return this._PercentDone;
		 } }

		public OnedriveProgressEventArgs() : base()
		{
		}
	}

}
