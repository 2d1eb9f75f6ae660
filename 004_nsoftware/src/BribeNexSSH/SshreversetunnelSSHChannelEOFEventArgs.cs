/*
 * Identifies the channel that reached EOF by its ChannelId string, exposed read-only.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHChannelEOFEventArgs : EventArgs
	{
		internal string Charset;

		internal string _ChannelId;
		public string ChannelId { get { return _ChannelId; } }
	}
}
