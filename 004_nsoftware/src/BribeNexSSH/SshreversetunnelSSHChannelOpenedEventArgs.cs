/*
 * Identifies the opened channel by its ChannelId string, exposed read-only to handlers.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHChannelOpenedEventArgs : EventArgs
	{
		internal string Charset;

		internal string _ChannelId;
		public string ChannelId { get { return _ChannelId; } }
	}
}
