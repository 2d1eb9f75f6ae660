/*
 * Holds a prompt with its name, instructions and echo flag, all read-only, plus a Response that
 * handlers may set.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpSSHKeyboardInteractiveEventArgs : EventArgs {
		internal string Charset;

		internal string _Name;
		public string Name { get {return _Name;} }

		internal string _Instructions;
		public string Instructions { get {return _Instructions;} }

		internal string _Prompt;
		public string Prompt { get {return _Prompt;} }

		/// <summary>
		/// Response is the only settable property in this class.
		/// </summary>
		internal string _Response;
		public string Response { get {return _Response;} set {_Response = value;} }

		internal bool _EchoResponse;
		public bool EchoResponse { get {return _EchoResponse;} }

	}
}
