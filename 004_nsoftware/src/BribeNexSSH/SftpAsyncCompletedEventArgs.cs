/*
 * Holds an error code and a description. Outside code can only read them; code inside the assembly
 * fills the backing fields directly.
 */
using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpAsyncCompletedEventArgs : EventArgs {
		internal int _ErrorCode;
		public int ErrorCode { get {return _ErrorCode;} }

		internal string _Description;
		public string Description { get {return _Description;} }

	}
}
