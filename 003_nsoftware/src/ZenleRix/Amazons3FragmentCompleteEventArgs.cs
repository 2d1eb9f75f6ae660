using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Fired after each fragment is completely transferred.
	public class Amazons3FragmentCompleteEventArgs : EventArgs
	{
		internal String Charset;
		
		
		// Summary:
		//	An identifier for the newly completed fragment.
		public int FragmentNumber
		{
			get { return _FragmentNumber;}
		}
		/// <summary>
		/// Both counts default to zero; check FragmentCount before dividing by it.
		/// </summary>
		internal int _FragmentNumber = 0;
		
		// Summary:
		//	The total number of fragments.
		public int FragmentCount
		{
			get { return _FragmentCount;}
		}
		internal int _FragmentCount = 0;
		
		// Summary:
		//	This parameter is available for future use.
		public bool Interrupt
		{
			get { return _Interrupt;}
			// The only settable member; changing it has no effect in this class, and any effect
			// depends on the component reading it back after the handler returns.
			set { _Interrupt = value;}
		}
		internal bool _Interrupt = false;
	}
}
