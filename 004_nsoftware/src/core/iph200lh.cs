using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	/// <summary> An SSH channel. It keeps the local and remote channel ids, data window sizes and packet sizes,
	/// buffers channel data and sends data, EOF and close messages through the connection it belongs to. </summary>
	internal class iph200lh : iph200kh {
		private iph200lf connection;

		private String channelName = "";

		private String channelType;

		private int localChannelId;

		private int localWindowSize;

		private int localMaxPacketSize;

		private int remoteChannelId;

		private long remoteWindowSize;

		private int remoteMaxPacketSize;

		private byte[] pendingData = iph200kl.akz;

		private Boolean receiving = true;

		private Boolean eofSent;

		private Boolean closeSent;

		private int state;

		private int extraId;

		public Boolean u;


		private iph200ku receiveBuffer = new iph200ku();


		private Boolean delivering;
		private int intOption;
		private long longOption;
		private int chunkSize;

		public long an() {
			return this.longOption;
		}

		public void c(long value) {
			this.longOption = value;
		}



		public int ao() {
			return this.intOption;
		}

		public void i(int value) {
			this.intOption = value;
		}



		/// <summary>
		/// Appends the data and then hands buffered data to the connection. When chunkSize is above
		/// 0, it sends only full chunks of that size and keeps the remainder. When chunkSize is 0
		/// or less, it flushes everything at once. The delivering flag stops j(int) from starting a
		/// nested flush while this loop runs.
		/// </summary>
		public void i(byte[] data) {
			this.delivering = true;
			try {
				if (data != null && data.Length != 0) {
					this.receiveBuffer.c(data);
				}
				iph200fy message = new iph200fy();
				// The "> 0" check stops an empty buffer from being sent endlessly when chunkSize
				// is 0 or less.
				while (this.receiveBuffer.c() >= this.chunkSize && this.receiveBuffer.c() > 0) {
					if (this.chunkSize > 0) {
						data = this.receiveBuffer.b(0, this.chunkSize);
						this.receiveBuffer = this.receiveBuffer.a(0, this.chunkSize);
					} else {
						data = this.receiveBuffer.b();
						this.receiveBuffer.a();
					}
					message.c();
					message.c(data);
					message.d();
					if (this.connection != null) {
						this.connection.hn(this, message);
					}
				}
			}
			finally {
				this.delivering = false;
			}
		}

		public int ap() {
			return this.chunkSize;
		}

		/// <summary>
		/// Changing the chunk size straight away flushes any data that now qualifies, unless a
		/// flush is already running.
		/// </summary>
		public void j(int size) {
			this.chunkSize = size;
			if (!this.delivering) {
				this.i(null);
			}
		}



		internal iph200lh(iph200lf owner, String type, String name) {
			this.connection = owner;
			this.channelType = type;
			this.channelName = name;
		}


		/// <summary>
		/// Sets the local side: the id, window and max packet size we advertise.
		/// </summary>
		public void a(int channelId, int windowSize, int maxPacketSize) {
			this.localChannelId = channelId;
			this.localMaxPacketSize = maxPacketSize;
			this.localWindowSize = windowSize;
		}


		/// <summary>
		/// Sets the remote side as the peer reported it. The window is a long so it can hold the
		/// full unsigned 32-bit SSH range.
		/// </summary>
		public void a(int channelId, long windowSize, int maxPacketSize) {
			this.remoteChannelId = channelId;
			this.remoteMaxPacketSize = maxPacketSize;
			this.remoteWindowSize = windowSize;
		}

		public byte[] aq() {
			return this.pendingData;
		}

		public byte[] ar() {
			byte[] data = this.pendingData;
			this.pendingData = iph200kl.akz;
			return data;
		}

		public Boolean a3() {
			return this.receiving;
		}


		public void j(byte[] data) {
			this.c(data, 0, data.Length);
		}

		/// <summary>
		/// When connection.eb() is positive, sending goes through ji. Otherwise it goes through b.
		/// </summary>
		public void c(byte[] data, int offset, int length) {
			if (this.connection != null) {
				if (this.connection.eb() > 0) {
					this.connection.ji(this, data, offset, length);
				} else {
					this.connection.b(this, data, offset, length);
				}
			}
		}

		public void d(byte[] data, int offset, int length) {
			if (this.connection != null) {
				this.connection.ji(this, data, offset, length);
			}
		}

		public Boolean @as() {
			return this.pendingData.Length != 0;
		}


		public void a(byte[] data, int offset, int length) {
			this.pendingData = iph200ko.j(data, offset, length);
		}

		/// <summary>
		/// Appends to the pending data. When nothing is pending, it copies just the given range
		/// instead of concatenating.
		/// </summary>
		public void b(byte[] data, int offset, int length) {
			if (this.pendingData.Length != 0) {
				byte[] combined = new byte[this.pendingData.Length + length];
				global::nsoftware.core.j2cs.iph200b.a(this.pendingData, 0, combined, 0, this.pendingData.Length);
				global::nsoftware.core.j2cs.iph200b.a(data, offset, combined, this.pendingData.Length, length);
				this.pendingData = combined;
			} else {
				this.pendingData = iph200ko.j(data, offset, length);
			}
		}

		/// <summary> Use this method to get SSH channel type associated with this channel  </summary>
		/// <returns> SSH channel type associated with this channel </returns>
		public String at() {
			return channelType;
		}

		/// <summary> Use this method to get name of the SSH channel  </summary>
		/// <returns>  name of the SSH channel </returns>
		public String au() {
			return this.channelName;
		}

		/// <summary> Use this method to get local channel id  </summary>
		/// <returns> local channel id </returns>
		public int av() {
			return localChannelId;
		}

		/// <summary> Use this method to get local data window size, i.e. amount of data remote end is allowed to send</summary>
		/// <returns> local data window size </returns>
		public int aw() {
			return localWindowSize;
		}

		/// <summary> Use this method to get local window max packet size  </summary>
		/// <returns> local window max packet size </returns>
		public int ax() {
			return this.localMaxPacketSize;
		}

		public int ay() {
			return this.extraId;
		}

		/// <summary> Use this method to get the remote channel id </summary>
		/// <returns> remote channel id </returns>
		public int az() {
			return this.remoteChannelId;
		}

		/// <summary> Use this method to get the remote data window size, i.e. amount of data we are allowed to send before receiving SSH_MESSAGE_CHANNEL_WINDOW_ADJUST message </summary>
		/// <returns> remote data window size </returns>
		public long a0() {
			return this.remoteWindowSize;
		}

		/// <summary> Use this method to get the remote window max packet  size </summary>
		/// <returns> remote window max packet size </returns>
		public int a1() {
			return this.remoteMaxPacketSize;
		}

		/// <summary> Use this method to decrease local data window size.</summary>
		/// <param name="size">int window adjustment
		/// </param>
		public void k(int size) {
			this.localWindowSize -= size;
		}

		/// <summary> Use this method to decrease the remote data window size </summary>
		/// <param name="size">windowSize
		/// </param>
		public void l(int size) {
			this.remoteWindowSize -= size;
		}

		public void m(int size) {
			this.localWindowSize += size;
		}

		public void n(int size) {
			this.remoteWindowSize += size;
		}

		public void a2() {
			this.connection.c(this);
		}

		/// <summary>
		/// The receiving flag changes only when the connection's gz() allows it. Turning receiving
		/// back on with the local window at or below 0 straight away triggers a2.
		/// </summary>
		public void p(Boolean value) {
			if (this.receiving == value) {
				return;
			}
			if (this.connection == null) {
				return;
			}
			if (this.connection.gz()) {
				this.receiving = value;
				if (this.receiving && this.aw() <= 0) {
					this.a2();
				}
			}
		}

		public Boolean a4() {
			return this.state == 0;
		}

		public void o(int value) {
			this.extraId = value;
		}

		public int a5() {
			return this.state;
		}

		public void p(int value) {
			this.state = value;
		}

		public Boolean a6() {
			return this.closeSent;
		}

		public void q(Boolean value) {
			this.closeSent = value;
		}

		/// <summary>
		/// Detaches the connection before sending message 97 (channel close). This makes repeat
		/// calls do nothing, and the channel is not used with a dead owner. The message is sent
		/// only while owner.c2() is true, yet closeSent is set either way.
		/// </summary>
		public void a7() {
			if (!this.closeSent && this.connection != null) {
				iph200lf owner = this.connection;
				this.connection = null;
				this.closeSent = true;
				iph200fy message = iph200lo.a((byte)97);
				message.l(this.remoteChannelId);
				if (owner.c2()) {
					owner.v(message);
				}
			}
		}

		public void r(Boolean value) {
			this.eofSent = value;
		}

		/// <summary>
		/// Sends message 96 (channel EOF) at most once. eofSent is set even when nothing was sent
		/// because there is no connection or c2() was false.
		/// </summary>
		public void a8() {
			if (!this.eofSent && this.connection != null) {
				iph200fy message = iph200lo.a((byte)96);
				message.l(this.remoteChannelId);
				if (this.connection.c2()) {
					this.connection.v(message);
				}
			}
			this.eofSent = true;
		}


		public void s(iph200fy message) {
			this.connection.v(message);
		}

		public void a(iph200fy message, Boolean flag1, Boolean flag2) {
			this.connection.b(message, flag1, flag2);
		}

		public override System.Object Clone() {
			throw new iph200kq(702, "Clone is not supported by SSHChannel.");
		}

		public String a9() {
			return this.channelType;
		}

		/// <summary>
		/// Returns the next data chunk size: the smallest of the requested size, the remote max
		/// packet minus 48 bytes of overhead, and the remote window. When the remote max packet is
		/// below 48, defaultPacketSize is used instead. Example: requested 32768, remote max 32768
		/// and window 1000 give 1000.
		/// </summary>
		public int b(int requested, int defaultPacketSize) {
			long size = 0L;
			int maxData = this.a1() - 48;
			if (maxData < 0) {
				maxData = defaultPacketSize - 48;
			}
			size = (requested < maxData ? requested : maxData);
			size = (size < this.a0() ? size : this.a0());
			return (int) size;
		}

		public void a(iph200lf owner) {
			this.connection = owner;
		}

		public iph200lf ba() {
			return this.connection;
		}

		protected internal virtual void hg(iph200fy message) {
		}

	}
}
