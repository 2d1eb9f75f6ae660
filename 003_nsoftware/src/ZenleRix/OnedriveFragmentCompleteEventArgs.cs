/*
 * Reports a fragment number and a fragment count to handlers through read-only properties, and
 * holds one flag that the handler may write.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveFragmentCompleteEventArgs : EventArgs
	{
		internal string Charset;

		internal int _FragmentNumber;

		public int FragmentNumber { get { 
			return this._FragmentNumber;
		 } }

		internal int _FragmentCount;

		public int FragmentCount { get { 
			return this._FragmentCount;
		 } }

		internal bool _Interrupt;

		/// <summary>
		/// Interrupt is the only writable property here, so a handler can store a flag on this
		/// object. Any effect comes from code that reads the field after the handler returns.
		/// </summary>
		public bool Interrupt { 
			get { 
				return this._Interrupt;
			 }
			set { 
				this._Interrupt = value;
			 }
		 }

		public OnedriveFragmentCompleteEventArgs() : base()
		{
		}
	}

}
