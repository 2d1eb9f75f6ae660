using System;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH
{
  /// <summary> This event is fired when there is text returned from the server. </summary>
	public class SshellStdoutEventArgs : EventArgs
	{
		internal string Charset;

		internal byte[] _TextB;
		/// <summary> This is the complete block of standard output received from the server. </summary>
		public byte[] TextB
		{
		   get {
		       // Hands out the stored array, not a copy; changing its bytes changes what Text
		       // yields.
		       return _TextB;
		   }
		}
		///<summary>
		///Value of the TextB property converted to a string with the specified encoding.
		/// 
		///This is the complete block of standard output received from the server.
		///</summary>
		public string Text
		{
		   get {
		       // Not cached: derived again from TextB and Charset on every access.
		       return iph200n.a(TextB, Charset);
		   }
		}

	}
}
