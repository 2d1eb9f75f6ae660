/*
 * Carries a channel id, a request type and the raw packet bytes, all read-only.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHChannelRequestedEventArgs : EventArgs
	{
		internal string Charset;

		internal string _ChannelId;
		public string ChannelId { get { return _ChannelId; } }

		internal string _RequestType;
		public string RequestType { get { return _RequestType; } }

		internal byte[] _PacketB;
		public byte[] PacketB { get { return _PacketB; } }
		/// <summary>
		/// Built on each read by passing PacketB and Charset to iph200n.a; the result is not
		/// stored.
		/// </summary>
		public string Packet { get { return iph200n.a(PacketB, Charset); } }
	}
}
