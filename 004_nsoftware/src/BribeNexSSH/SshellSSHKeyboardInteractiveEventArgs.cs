using System;

namespace nsoftware.BribeNexSSH
{

  /// <summary> This event is fired when an SshellSSHKeyboardInteractive packet is sent by the server for authentication. </summary>
	public class SshellSSHKeyboardInteractiveEventArgs : EventArgs
	{
		internal string Charset;

		internal string _Name;
		/// <summary> The human-readable name for this authentication block. </summary>
		public string Name
		{
		   get {
		       return _Name;
		   }
		}

		internal string _Instructions;
		/// <summary> Human-readable instructions for the authentication attempt. </summary>
		public string Instructions
		{
		   get {
		       return _Instructions;
		   }
		}

		internal string _Prompt;
		/// <summary> The information being requested. </summary>
		public string Prompt
		{
		   get {
		       return _Prompt;
		   }
		}

		internal string _Response;
		/// <summary> This is the response back to the server. </summary>
		public string Response
		{
		   get {
		       return _Response;
		   }
		   // Response is the one value a handler writes back; Name, Instructions, Prompt and
		   // EchoResponse are read-only to it.
		   set {
		       _Response = value;
		   }
		}

		/// <summary>
		/// A bool field is false unless the component assigns it before raising the event.
		/// </summary>
		internal bool _EchoResponse;
		/// <summary> Whether or not a character echo should be set locally for our responses. </summary>
		public bool EchoResponse
		{
		   get {
		       return _EchoResponse;
		   }
		}

	}
}
