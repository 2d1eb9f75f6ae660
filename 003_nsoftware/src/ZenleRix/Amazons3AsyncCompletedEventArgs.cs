using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Unlike the other event-data types it has no Charset field.
	/// </summary>
	public class Amazons3AsyncCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// Zero by default and left at zero when no error is recorded.
		/// </summary>
		internal int _ErrorCode = 0;

		// Summary:
		//	An error code, if an error occurred.
		public int ErrorCode
		{
			get { return _ErrorCode; }
		}

		// Summary:
		//	A description of the error that occurred, if any.
		public String Description
		{
			get { return _Description; }
		}
		internal String _Description = null;


	}

}
