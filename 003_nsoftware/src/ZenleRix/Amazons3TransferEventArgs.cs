using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Fires during a document transfer.
	public class Amazons3TransferEventArgs : EventArgs
	{
		/// <summary>
		/// Used by Text to decode TextB.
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
		//	Indicates the number of bytes transferred so far.
		public long BytesTransferred
		{
			get { return _BytesTransferred;}
		}
		/// <summary>
		/// Long so counts beyond the int range do not overflow.
		/// </summary>
		internal long _BytesTransferred = 0;
		
		// Summary:
		//	Indicates the percent of the total transfer (if known) that has completed.
		public int PercentDone
		{
			get { return _PercentDone;}
		}
		/// <summary>
		/// Passed through from the component and not computed here; it is not reliable when the
		/// total size is unknown.
		/// </summary>
		internal int _PercentDone = 0;
		
		// Summary:
		//	The text being transferred.
		public String Text
		{
			// Decoded with Charset on each read; TextB holds the raw bytes.
			get { return ics200k.a(TextB, Charset); }
		}
		public byte[] TextB
		{
			get { return _TextB;}
		}
		internal byte[] _TextB = null;
	}
}
