/*
 * Gives a handler one prompt's name, instructions, prompt text and an EchoResponse flag. Response
 * is the only settable property, and it carries the handler's answer back to the raiser.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshtunnelSSHKeyboardInteractiveEventArgs : EventArgs {
		internal string Charset;
		
		internal string _Name;
		public string Name { get { return _Name; } }
		
		internal string _Instructions;
		public string Instructions { get { return _Instructions; } }
		
		internal string _Prompt;
		public string Prompt { get { return _Prompt; } }
		
		/// <summary>
		/// Null by default, since the field is a string, until the raiser or a handler assigns it.
		/// </summary>
		internal string _Response;
		public string Response { get { return _Response; } set { _Response = value; } }
		
		internal bool _EchoResponse;
		public bool EchoResponse { get { return _EchoResponse; } }

	}
}
