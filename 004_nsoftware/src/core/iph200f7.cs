using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace nsoftware.core {
	/// <summary>
	/// TCP client base: remote and local address, timeout, firewall settings, charset, the socket
	/// itself, and the connection events.
	/// </summary>
	internal class iph200f7 : iph200kl {
		private string host = "";
		private int port;
		private string localHost = "";
		private int localPort;
		private int timeout = 60;
		private iph200f5 firewall = new iph200f5();
		private string charset = "UTF-8";
		private int logLevel = 1;
		private int connectThread;
		protected TcpClient tcp;
		protected Stream net;
		protected volatile bool interrupted;
		/// <summary>Close streams handed in by the caller once a transfer ends.</summary>
		protected internal bool apd = true;
		/// <summary>Sending is held back (no, never in this client).</summary>
		protected internal bool b2;
		private bool connectedFlag;
		/// <summary>Time of the last packet sent or received, or of the start of the operation.</summary>
		protected DateTime lastActivity = DateTime.UtcNow;

		public iph200f7(object owner, object lockObject) : base(owner, lockObject) {
			@is();
		}

		/// <summary>Sets the default port.</summary>
		protected internal virtual void @is() { }

		public void y(string value) { host = value ?? ""; }
		public string a0() { return host; }
		public void j(int value) { port = value; }
		public int a1() { return port; }
		public void o(int value) { port = value; }
		public void dy(string value) { localHost = value ?? ""; }
		public string d0() { return localHost; }
		public void dx(int value) { localPort = value; }
		public int dz() { return localPort; }
		public void dv(int value) { timeout = value; }
		public int eb() { return timeout; }
		public iph200f5 j3() { return firewall; }
		public void j4(iph200f5 value) { firewall = value ?? new iph200f5(); }
		public string en() { return charset; }
		public void a1(string value) { charset = value; }
		public int ip() { return logLevel; }
		public int d6() { return connectThread; }
		/// <summary>Log file data in packet logs.</summary>
		public bool a2() { return false; }
		public void af(bool value) { }
		public void ae(bool value) { }
		internal virtual void df(int value) { }

		/// <summary>Connected.</summary>
		public bool c2() {
			return connectedFlag && tcp != null;
		}

		/// <summary>Ready to send.</summary>
		protected internal virtual bool gz() {
			return c2();
		}

		/// <summary>Connects (true) or disconnects (false).</summary>
		public virtual void ir(bool value) {
			if (value) {
				gp();
			} else {
				a(false, false);
			}
		}

		/// <summary>With false, closes the socket and reports the disconnection.</summary>
		public void a(bool open, bool graceful) {
			if (open) {
				interrupted = false;
				return;
			}
			bool was = connectedFlag;
			connectedFlag = false;
			try {
				if (net != null) net.Close();
				if (tcp != null) tcp.Close();
			} catch (Exception) {
			}
			net = null;
			tcp = null;
			if (was) hp(0, "Disconnected.");
		}

		/// <summary>Opens the TCP connection, directly or through an HTTP CONNECT tunnel.</summary>
		protected internal virtual void gp() {
			if (host.Length == 0) throw new iph200kq(1036, "No host specified.");
			connectThread = iph200kr.b();
			interrupted = false;
			try {
				tcp = localHost.Length > 0 || localPort > 0 ? new TcpClient(new IPEndPoint(localHost.Length > 0 ? IPAddress.Parse(localHost) : IPAddress.Any, localPort)) : new TcpClient();
				tcp.NoDelay = true;
				bool tunnel = firewall.b == 1 && firewall.c.Length > 0;
				string target = tunnel ? firewall.c : host;
				int targetPort = tunnel ? (firewall.d > 0 ? firewall.d : 8080) : port;
				if (!tcp.ConnectAsync(target, targetPort).Wait(timeout > 0 ? timeout * 1000 : -1)) {
					throw new iph200kq(301, "Timeout while connecting to " + target + ":" + targetPort + ".");
				}
				net = tcp.GetStream();
				tcp.ReceiveTimeout = timeout > 0 ? timeout * 1000 : 0;
				if (tunnel) Tunnel();
			} catch (AggregateException e) {
				Fail(e.InnerException);
			} catch (SocketException e) {
				Fail(e);
			}
			connectedFlag = true;
			gt("Remote host connected", 0, "Connected to " + host + ":" + port + ".", "");
		}

		private void Fail(Exception e) {
			try { if (tcp != null) tcp.Close(); } catch (Exception) { }
			tcp = null;
			net = null;
			throw new iph200kq(e, e is SocketException ? 10000 + (int)((SocketException)e).SocketErrorCode : 301, "Cannot connect to " + host + ":" + port + ": " + e.Message);
		}

		private void Tunnel() {
			StringBuilder request = new StringBuilder();
			request.Append("CONNECT " + host + ":" + port + " HTTP/1.1\r\nHost: " + host + ":" + port + "\r\n");
			if (firewall.e.Length > 0) {
				request.Append("Proxy-Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(firewall.e + ":" + firewall.f)) + "\r\n");
			}
			request.Append("\r\n");
			byte[] r = Encoding.ASCII.GetBytes(request.ToString());
			net.Write(r, 0, r.Length);
			string status = ReadLine();
			while (ReadLine().Length > 0) { }
			string[] parts = status.Split(' ');
			if (parts.Length < 2 || parts[1] != "200") throw new iph200kq(301, "Firewall error: " + status);
		}

		/// <summary>Reads one CRLF-terminated text line from the connection.</summary>
		protected string ReadLine() {
			StringBuilder line = new StringBuilder();
			while (true) {
				int b = net.ReadByte();
				if (b < 0) throw new iph200kq(32000, "Connection closed by the server.");
				if (b == '\n') break;
				if (b != '\r') line.Append((char)b);
				if (line.Length > 8192) throw new iph200kq(1010, "Line too long.");
			}
			return line.ToString();
		}

		/// <summary>Disconnects.</summary>
		public virtual void gy() {
			ir(false);
		}

		/// <summary>Reset: drops the connection; the overrides reset their own state.</summary>
		public override void h5() {
			a(false, false);
			base.h5();
		}

		/// <summary>Interrupts the current operation.</summary>
		public virtual void dw() {
			gq();
		}

		internal virtual void gq() {
			interrupted = true;
		}

		/// <summary>Clears the interrupt flag at the start of an operation.</summary>
		public void du() {
			interrupted = false;
			lastActivity = DateTime.UtcNow;
		}

		/// <summary>Marks the end of an operation.</summary>
		public void dh() { }

		/// <summary>Processes incoming data, waiting for some.</summary>
		public virtual void eg() { }

		/// <summary>Processes incoming data already received, without waiting.</summary>
		public void ep() {
			if (c2() && tcp.Available > 0) eg();
		}

		/// <summary>Processes pending events (the components' DoEvents).</summary>
		public void jl() {
			ep();
		}

		protected internal override string h6(iph200km setting) {
			if (setting.a("LogLevel")) {
				if (setting.c()) return logLevel + "";
				logLevel = setting.h();
			} else if (setting.a("CloseStreamAfterTransfer")) {
				if (setting.c()) return apd.ToString();
				apd = setting.g();
			} else if (setting.a("CodePage") || setting.a("Charset")) {
				if (setting.c()) return charset;
				charset = setting.e();
			}
			return "";
		}

		public virtual void gs(int statusCode, string description) { }
		public virtual void gt(string connectionEvent, int statusCode, string description, string eventType) { }
		public virtual void hp(int statusCode, string reason) { }
		public virtual void gu(int errorCode, string message) { }
		public virtual void jc(int logLevel, string message, string logType) { }

		public override void Dispose() {
			a(false, false);
		}
	}
}
