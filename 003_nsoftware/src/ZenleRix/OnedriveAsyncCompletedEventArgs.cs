/*
 * Carries an integer error code and a text description to event handlers. Code in the same
 * assembly fills the internal fields, and handlers only read them.
 */
using System;

namespace nsoftware.ZenleRix
{
	public class OnedriveAsyncCompletedEventArgs : EventArgs
	{
		internal int _ErrorCode;

		public int ErrorCode { get { 
			return this._ErrorCode;
		 } }

		internal string _Description;

		public string Description { get { 
			return this._Description;
		 } }

		public OnedriveAsyncCompletedEventArgs() : base()
		{
		}
	}

}
