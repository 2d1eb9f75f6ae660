/*
 * Identifies a closed channel by its ChannelId string, exposed read-only to handlers.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHChannelClosedEventArgs : EventArgs
	{
		internal string Charset;

		internal string _ChannelId;
		public string ChannelId { get { return _ChannelId; } }
	}
}
