/*
 * Identifies the channel that is ready to send by its ChannelId string, exposed read-only.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHChannelReadyToSendEventArgs : EventArgs
	{
		internal string Charset;

		internal string _ChannelId;
		public string ChannelId { get { return _ChannelId; } }
	}
}
