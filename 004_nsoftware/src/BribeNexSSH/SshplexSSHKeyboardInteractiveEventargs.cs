/*
 * Carries one keyboard-interactive prompt with its name, instructions and echo flag; every value
 * is read-only except Response.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexSSHKeyboardInteractiveEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public string Name 
		{
			get { return _Name; }
		}
		internal string _Name;
		
		public string Instructions 
		{
			get { return _Instructions; }
		}
		internal string _Instructions;
		
		public string Prompt 
		{
			get { return _Prompt; }
		}
		internal string _Prompt;
		
		/// <summary>
		/// Response is the one writable property, so a handler's answer is stored back into this
		/// object's _Response field.
		/// </summary>
		public string Response 
		{
			get { return _Response; }
			set { _Response = value; }
		}
		internal string _Response;
		
		public bool EchoResponse 
		{
			get { return _EchoResponse; }
		}
		internal bool _EchoResponse;
		#endregion
	}
}
