/*
 * Holds a connection event string, a status code and a description as read-only properties. Values
 * are assigned only through the internal fields, from within the assembly.
 */
using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpConnectionStatusEventArgs : EventArgs {
		internal string Charset;

		internal string _ConnectionEvent;
		public string ConnectionEvent { get {return _ConnectionEvent;} }

		internal int _StatusCode;
		public int StatusCode { get {return _StatusCode;} }

		internal string _Description;
		public string Description { get {return _Description;} }

	}
}
