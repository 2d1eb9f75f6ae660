/*
 * Delivers bytes received on a connection, together with its connection id, an EOL flag and a Text
 * string derived from those bytes and Charset.
 */
using System;

namespace nsoftware.BribeNexSSH {
	using nsoftware.core.j2cs;
	public class SshtunnelDataInEventArgs : EventArgs {
		internal string Charset;
		
		internal string _ConnectionId;
		public string ConnectionId { get { return _ConnectionId; } }
		
		internal byte[] _TextB;
		public byte[] TextB { get { return _TextB; } }
		
		/// <summary>
		/// Calls iph200n.a with TextB and Charset on every read and caches nothing, so each access
		/// repeats the work.
		/// </summary>
		public string Text { get { return iph200n.a(TextB, Charset); } }
		
		internal bool _EOL;
		public bool EOL { get { return _EOL; } }

	}
}
