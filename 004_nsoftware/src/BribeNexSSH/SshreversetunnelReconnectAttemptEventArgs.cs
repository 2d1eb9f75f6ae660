/*
 * Describes one reconnect attempt: the target endpoint, the retry counters and settings, and the
 * remote listening port. All of these are read-only and filled through internal fields.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelReconnectAttemptEventArgs : EventArgs
	{
		internal string Charset;

		internal string _Host;
		public string Host { get { return _Host; } }

		internal int _Port;
		public int Port { get { return _Port; } }

		internal int _RetryCount;
		public int RetryCount { get { return _RetryCount; } }

		internal int _RetriesRemaining;
		public int RetriesRemaining { get { return _RetriesRemaining; } }

		internal int _MaxRetryCount;
		public int MaxRetryCount { get { return _MaxRetryCount; } }

		internal int _RetryInterval;
		public int RetryInterval { get { return _RetryInterval; } }

		internal int _RetryType;
		public int RetryType { get { return _RetryType; } }

		internal int _RemoteListeningPort;
		public int RemoteListeningPort { get { return _RemoteListeningPort; } }

		internal bool _Cancel;

		/// <summary>
		/// Cancel is the only property with a setter, so it is the one value a handler can change
		/// in these args.
		/// </summary>
		public bool Cancel { get { return _Cancel; } set { _Cancel = value; } }
	}
}
