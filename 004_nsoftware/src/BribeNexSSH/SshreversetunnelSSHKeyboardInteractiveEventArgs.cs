/*
 * Presents one keyboard-interactive prompt with its name and instructions, plus whether the
 * response is echoed. All of these are read-only except Response.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHKeyboardInteractiveEventArgs : EventArgs
	{
		internal string Charset;

		internal string _Name;
		public string Name { get { return _Name; } }

		internal string _Instructions;
		public string Instructions { get { return _Instructions; } }

		internal string _Prompt;
		public string Prompt { get { return _Prompt; } }

		internal string _Response;

		/// <summary>
		/// Response is the one writable member, so the handler's reply goes here.
		/// </summary>
		public string Response { get { return _Response; } set { _Response = value; } }

		internal bool _EchoResponse;
		public bool EchoResponse { get { return _EchoResponse; } }
	}
}
