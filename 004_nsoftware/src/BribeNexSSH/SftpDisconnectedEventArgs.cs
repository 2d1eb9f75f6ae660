/*
 * Holds a status code and a description for outside readers. Code in the assembly sets the backing
 * fields directly.
 */
using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpDisconnectedEventArgs : EventArgs {
		internal string Charset;

		internal int _StatusCode;
		public int StatusCode { get {return _StatusCode;} }

		internal string _Description;
		public string Description { get {return _Description;} }

	}
}
