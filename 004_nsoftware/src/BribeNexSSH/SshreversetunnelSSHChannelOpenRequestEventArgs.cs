/*
 * Describes an incoming channel open request: its channel id, its service, and the connected and
 * origin address and port pairs, all exposed read-only.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHChannelOpenRequestEventArgs : EventArgs
	{
		internal string Charset;

		internal string _ChannelId;
		public string ChannelId { get { return _ChannelId; } }

		internal string _Service;
		public string Service { get { return _Service; } }

		internal string _ConnectedAddress;
		public string ConnectedAddress { get { return _ConnectedAddress; } }

		internal int _ConnectedPort;
		public int ConnectedPort { get { return _ConnectedPort; } }

		internal string _OriginAddress;
		public string OriginAddress { get { return _OriginAddress; } }

		internal int _OriginPort;
		public int OriginPort { get { return _OriginPort; } }

		internal bool _Accept;

		/// <summary>
		/// Accept is the only settable member, so it is the one value a handler can change for this
		/// request.
		/// </summary>
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
	}
}
