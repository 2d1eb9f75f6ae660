using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Text-based protocol progress.
	public class Amazons3ProgressEventArgs : EventArgs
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
		internal int _Direction = 0;
		
		// Summary:
		//	The number of bytes transferred so far to/from to Amazon S3.
		public long BytesTransferred
		{
			get { return _BytesTransferred;}
		}
		/// <summary>
		/// Long so byte counts for large files do not overflow.
		/// </summary>
		internal long _BytesTransferred = 0;
		
		// Summary:
		//	The total number of bytes of the file(s).
		public long TotalBytes
		{
			get { return _TotalBytes;}
		}
		/// <summary>
		/// Defaults to zero; guard against it before working out a ratio.
		/// </summary>
		internal long _TotalBytes = 0;
		
		// Summary:
		//	The progress (in percent) of the file(s) that is/are currently being transferred.
		public int PercentDone
		{
			get { return _PercentDone;}
		}
		/// <summary>
		/// Stored as given by the component, not computed here; for example 512 of 2048 bytes would
		/// be 25.
		/// </summary>
		internal int _PercentDone = 0;
	}
}
