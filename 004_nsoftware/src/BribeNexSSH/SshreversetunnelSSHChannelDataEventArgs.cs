/*
 * Carries a channel id and the channel's data as raw bytes, plus a string view of that data.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHChannelDataEventArgs : EventArgs
	{
		internal string Charset;

		internal string _ChannelId;
		public string ChannelId { get { return _ChannelId; } }

		internal byte[] _ChannelDataB;
		public byte[] ChannelDataB { get { return _ChannelDataB; } }
		/// <summary>
		/// Computed on every read by passing ChannelDataB and Charset to iph200n.a; nothing is
		/// cached here.
		/// </summary>
		public string ChannelData { get { return iph200n.a(ChannelDataB, Charset); } }
	}
}
