using System;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH
{
  /// <summary> This event is fired when a data is returned from the server on the STDERR channel. </summary>
	public class SshellStderrEventArgs : EventArgs
	{
		internal string Charset;

		internal byte[] _TextB;
		/// <summary> This is the complete block of the received output. </summary>
		public byte[] TextB
		{
		   get {
		       // Returns the stored array itself, so edits to its bytes also show up in Text.
		       return _TextB;
		   }
		}
		///<summary>
		///Value of the TextB property converted to a string with the specified encoding.
		/// 
		///This is the complete block of the received output.
		///</summary>
		public string Text
		{
		   get {
		       // Rebuilt from TextB and Charset on each read, with no caching.
		       return iph200n.a(TextB, Charset);
		   }
		}

	}
}
