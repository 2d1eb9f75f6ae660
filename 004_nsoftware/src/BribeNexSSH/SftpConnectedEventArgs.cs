/*
 * Holds a status code and a description as read-only properties. The internal Charset field has no
 * public property here.
 */
using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpConnectedEventArgs : EventArgs {
		internal string Charset;

		internal int _StatusCode;
		public int StatusCode { get {return _StatusCode;} }

		internal string _Description;
		public string Description { get {return _Description;} }

	}
}
