/*
 * Carries a channel id, a request type and the raw request packet, along with a writable Success
 * flag.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHChannelRequestEventArgs : EventArgs
	{
		internal string Charset;

		internal string _ChannelId;
		public string ChannelId { get { return _ChannelId; } }

		internal string _RequestType;
		public string RequestType { get { return _RequestType; } }

		internal byte[] _PacketB;
		public byte[] PacketB { get { return _PacketB; } }
		/// <summary>
		/// Recomputed from PacketB and Charset through iph200n.a on each read.
		/// </summary>
		public string Packet { get { return iph200n.a(PacketB, Charset); } }

		internal bool _Success;

		/// <summary>
		/// Success is the only value a handler can set here.
		/// </summary>
		public bool Success { get { return _Success; } set { _Success = value; } }
	}
}
