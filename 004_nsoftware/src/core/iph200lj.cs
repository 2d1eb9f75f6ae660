/*
 * Implements the client side of an SSH session. It holds the connection and authentication
 * settings, runs key exchange (fixed-group Diffie-Hellman, group exchange or elliptic curve),
 * checks the server host key, authenticates the user, and sends terminal, window-change and
 * service requests on channels. It also forwards protocol events to the ISshclientEvents and
 * ISSHEvents objects it was given. A connect runs b(host, port), then ir(true), then gp(); gp()
 * runs the base handshake and then x("ssh-connection"), which works through the server's list of
 * authentication methods. During key exchange, incoming packets reach i7 and are sent by the bsc
 * stage to b(packet) and c(packet). Settings go through h6 by property name, df and au drive
 * automatic reconnection, and connect and disconnect work holds the lock on s.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using nsoftware.async.BribeNexSSH;
using nsoftware.core;

namespace nsoftware.core {
	/// <summary>
	/// Fields used here but not declared here (brw, brx, bsc, bse, bsf, bsg, bsh, bsi, bsj, btc,
	/// btd, a8, bsl, b3) come from the base class. brw is compared against key-exchange names and
	/// brx against host-key algorithm names.
	/// </summary>
	internal class iph200lj : iph200lf {
		static byte[] defaultMarker = new byte[1] { 42 };

		private iph200fd acceptedServerKey;
		private bool acceptAnyServerHostKey;
		private string acceptedFingerprints = "";
		private string acceptedCAKey = "";
		private string signedSSHCert = "";
		private string user = "";
		private string password = "";
		private iph200fd serverHostKey;
		private string passwordPrompt = "";
		/// <summary>
		/// Read through aq(). A value of 6 sends x() into the custom authentication loop, and 5 is
		/// one of the conditions for gssapi-with-mic. The default 2 selects neither, so public key,
		/// password and keyboard-interactive decide.
		/// </summary>
		private int authMode = 2;
		/// <summary>
		/// When true, the first userauth request names the "none" method so that the server's reply
		/// carries its method list. When false, an empty string and a false flag are written in
		/// place of a method name.
		/// </summary>
		private bool useNone = true;
		/// <summary>
		/// When true, each method is marked in loggedAuthType after one attempt, so the
		/// authentication loop never picks it again unless a fallback rule clears the mark.
		/// </summary>
		private bool doNotRepeatAuthMethods = true;
		private string kerberosRealm;
		private bool kerberosDelegation = true;
		private bool allowRejectedSignature = false;
		private int gssapiMechanisms = 0;
		/// <summary>
		/// Any value above 0 lets df() hand a failure to au(). A value of 2 also makes b(host,
		/// port) set reconnectEnabled in its finally block, even when the connect itself threw.
		/// </summary>
		private int autoReconnect = 0;
		/// <summary>
		/// A value of zero or below means unlimited retries: au() keeps trying, and ju() reports
		/// retriesLeft as -1.
		/// </summary>
		private int maxRetryCount = 0;
		/// <summary>
		/// Multiplied by 1000 when au() schedules nextRetryTime from iph200b.a(). The default 5
		/// adds 5000.
		/// </summary>
		private int retryInterval = 5;
		private string fingerprintHashAlgorithm = "SHA256";
		/// <summary>
		/// Non-null only around the j6 call in c(), so the SSHFingerPrintMD5/SHA1/SHA256 properties
		/// return a value only while that handler runs.
		/// </summary>
		private iph200fd fingerprintKey;
		private long nextRetryTime = 0;
		private int retryCount;
		private bool reconnectEnabled = false;
		/// <summary>
		/// Guards au() against re-entry. df() also checks it so that a failure raised during a
		/// reconnect attempt is rethrown instead of starting another attempt.
		/// </summary>
		private bool reconnecting = false;
		private int pageantAuthMode = 0;
		private bool fallbackKeyboardAuth = false;
		private bool waitForChannelClose = true;
		private bool waitForServerDisconnect = false;
		/// <summary>
		/// Set to true only while ir(false) closes channels and disconnects, and reset in that
		/// method's finally block.
		/// </summary>
		protected internal bool ae = false;
		/// <summary>
		/// Order matters: GetSigningAlgorithm returns the first entry that matches the loaded key's
		/// type.
		/// </summary>
		private string pubKeyAuthSigAlgorithms = "ssh-rsa,ssh-dss,ecdsa-sha2-nistp256,ecdsa-sha2-nistp384,ecdsa-sha2-nistp521,ssh-ed25519";
		private bool tryAllAuthMethods = false;
		private ISSHEvents sshEvents;
		private ISshclientEvents clientEvents;

		/// <summary>
		/// Argument a is also the event sink: it is kept as clientEvents and/or sshEvents according
		/// to which interfaces it implements, and a sink that implements neither gets no events.
		/// </summary>
		public iph200lj(object a, object b) : base(a, null, b) {
			if (a is ISshclientEvents)
				this.clientEvents = (ISshclientEvents)a;
			if (a is ISSHEvents)
				this.sshEvents = (ISSHEvents)a;
			AfterConstruct();
		}

		/// <summary>
		/// Called from the constructor and from h5(). Fields not listed here
		/// (fingerprintHashAlgorithm, pageantAuthMode, fallbackKeyboardAuth, waitForChannelClose,
		/// waitForServerDisconnect, tryAllAuthMethods, fingerprintKey) keep their values across
		/// h5().
		/// </summary>
		private void AfterConstruct() {
			acceptedServerKey = null;
			acceptAnyServerHostKey = false;
			acceptedFingerprints = "";
			acceptedCAKey = "";
			signedSSHCert = "";
			user = "";
			password = "";
			serverHostKey = null;
			passwordPrompt = "";
			authMode = 2;
			useNone = true;
			doNotRepeatAuthMethods = true;
			kerberosRealm = null;
			kerberosDelegation = true;
			allowRejectedSignature = false;
			gssapiMechanisms = 0;
			autoReconnect = 0;
			maxRetryCount = 0;
			retryInterval = 5;
			nextRetryTime = 0;
			retryCount = 0;
			reconnectEnabled = false;
			reconnecting = false;
			pubKeyAuthSigAlgorithms = "ssh-rsa,ssh-dss,ecdsa-sha2-nistp256,ecdsa-sha2-nistp384,ecdsa-sha2-nistp521,ssh-ed25519";
			// The client version string is written through base.ae. bsl becomes 1024, the
			// preferred group size that aw() sends.
			base.ae("SSH-2.0-BribeNex SSH Client 2020");
			bsl = 1024;
		}

		/// <summary>
		/// Rebinds the event sinks in the same way as the constructor before passing on to the
		/// base.
		/// </summary>
		public override void go(object sender) {
			if (sender is ISshclientEvents)
				this.clientEvents = (ISshclientEvents)sender;
			if (sender is ISSHEvents)
				this.sshEvents = (ISSHEvents)sender;
			base.go(sender);
		}
		/// <summary>
		/// Returns b3, which x() sets to true at the end of successful authentication and hp()
		/// clears on disconnect.
		/// </summary>
		public bool ai() {
			return b3;
		}

		public int aj() {
			return autoReconnect;
		}

		public int ak() {
			return maxRetryCount;
		}

		public int al() {
			return retryInterval;
		}

		public iph200fd am() {
			return acceptedServerKey;
		}

		public bool an() {
			return acceptAnyServerHostKey;
		}

		public string ao() {
			return user;
		}

		public string ap() {
			return password;
		}

		public int aq() {
			return authMode;
		}

		public int ar() {
			return gssapiMechanisms;
		}

		public string @as() {
			return acceptedCAKey;
		}

		public void e(int a) {
			autoReconnect = a;
		}
		public void a(iph200fd a) {
			acceptedServerKey = a;
		}
		public void d(bool a) {
			acceptAnyServerHostKey = a;
		}
		public void s(string a) {
			user = a;
		}
		public void t(string a) {
			password = a;
		}
		public void f(int a) {
			authMode = a;
		}
		public void g(int a) {
			gssapiMechanisms = a;
		}
		public void u(string a) {
			acceptedCAKey = a;
			string[] algorithms = a9();
			nsoftware.core.j2cs.iph200f list = new nsoftware.core.j2cs.iph200f();
			if (!iph200ko.a(a)) {
				list.Add("ssh-rsa-cert-v01@openssh.com");
			}
			for (int index = 0; index < algorithms.Length; index++) {
				if (!iph200ko.c(algorithms[index], "ssh-rsa-cert-v01@openssh.com")) {
					list.Add(algorithms[index]);
				}
			}
			algorithms = new string[list.a()];
			for (int index = 0; index < list.a(); index++) {
				algorithms[index] = (string)list.b(index);
			}
			f(algorithms);
		}

		public void v(string value) {
			fingerprintHashAlgorithm = value;
		}

		public string at() {
			return fingerprintHashAlgorithm;
		}

		/// <summary>
		/// Resets the base state first, then this class's fields through AfterConstruct.
		/// </summary>
		public override void h5() {
			base.h5();
			AfterConstruct();
		}

		/// <summary>
		/// Empty hook that ju() calls after a reconnect succeeds.
		/// </summary>
		protected internal virtual void jv() {
		}
		/// <summary>
		/// Empty hook that ju() calls with the error code, message, attempt number and retriesLeft
		/// when a reconnect attempt fails.
		/// </summary>
		protected internal virtual void a(int errorCode, string description, int attempt, int retriesLeft) {
		}
		/// <summary>
		/// Makes one reconnect attempt. It returns at once when c2() holds, which ir treats as
		/// already connected.
		/// </summary>
		protected internal virtual void ju() {
			if (c2()) {
				return;
			}
			bool[] cancel = new bool[1];
			// Example: with ak()=3 and retryCount=0, retriesLeft is 2. With ak()=0, it is -1,
			// meaning unlimited.
			int retriesLeft = ak() <= 0 ? -1 : (ak() - retryCount - 1);
			// jw lets a subclass cancel by setting cancel[0]. Cancelling clears reconnectEnabled,
			// which ends reconnection until the next successful connect sets it again.
			jw(a0(), a1(), (retryCount + 1), retriesLeft, ak(), al(), 0, 0, cancel);
			if (cancel[0]) {
				reconnectEnabled = false;
				return;
			}
			lock (((iph200kl)this).s) {
				try {
					ir(true);
					// retryCount is reset and jv() fires only when c2() holds after ir(true). If
					// ir(true) returns without reaching that state, the counter is left unchanged.
					if (c2()) {
						retryCount = 0;
						jv();
					}
					return;
				}
				catch (Exception e) {
					// Failures are reported through gu and the a(...) hook only while c2() is
					// false, and are always rethrown wrapped so that au() can count them.
					if (!c2()) {
						gu(iph200kq.c(e), iph200kq.d(e));
						a(iph200kq.c(e), iph200kq.d(e), (retryCount + 1), retriesLeft);
					}
					throw new iph200kq(e);
				}
			}
		}

		/// <summary>
		/// Called from df() under the lock. It makes at most one attempt per call, and only when
		/// retries remain and the current time has reached nextRetryTime.
		/// </summary>
		protected internal virtual void au() {
			if (reconnecting) {
				return;
			}
			if (ak() <= 0 || retryCount < ak()) {
				if (nsoftware.core.j2cs.iph200b.a() >= nextRetryTime) {
					try {
						reconnecting = true;
						ju();
						retryCount = 0;
					}
					catch (Exception e) {
						retryCount++;
						// Error 301 from an attempt ends reconnection outright and resets the
						// counter instead of counting toward the limit.
						if (e is iph200kq && ((iph200kq)e).a() == 301) {
							reconnectEnabled = false;
							retryCount = 0;
						}
					}
					finally {
						// Example: with ak()=3, the third failed attempt brings retryCount to 3.
						// Reconnection is then switched off and error 1037 is reported unless c2()
						// holds.
						if (reconnectEnabled && ak() > 0 && retryCount >= ak()) {
							reconnectEnabled = false;
							if (!c2()) {
								gu(1037, "Reconnection attempts stopped. MaxRetryCount reached.");
							}
						}
						// Runs after every attempt, whether it succeeded or failed, so the next
						// try waits al() seconds from now.
						nextRetryTime = nsoftware.core.j2cs.iph200b.a() + al() * 1000;
						reconnecting = false;
					}
				}
			}
		}

		/// <summary>
		/// Wraps base.df. When automatic reconnection applies, a failure is reported through gu,
		/// du() is called and au() may reconnect; the exception itself is not rethrown. Otherwise
		/// any failure is rethrown wrapped.
		/// </summary>
		internal override void df(int value) {
			Exception exception = null;
			try {
				base.df(value);
			}
			catch (Exception e) {
				exception = e;
			}
			if (!reconnecting && reconnectEnabled && aj() > 0) {
				if (exception != null) {
					gu(iph200kq.c(exception), iph200kq.d(exception));
					du();
				}
				lock (((iph200kl)this).s) {
					au();
				}
			}
			else if (exception != null)
				throw new iph200kq(exception);
		}

		/// <summary>
		/// A single accessor by property name. Each branch returns the current value when
		/// proptag.c() holds and otherwise stores the new value. Set operations return "". Names
		/// that match no branch go to base.h6.
		/// </summary>
		protected internal override string h6(iph200km proptag) {
			if (proptag.a("UseNone")) {
				if (proptag.c())
					return ((useNone)).ToString() ?? "";
				useNone = proptag.g();
			} else if (proptag.a("AcceptAnyServerCert") || proptag.a("SSHAcceptAnyServerHostKey")) {
				if (proptag.c())
					return an().ToString() ?? "";
				d(proptag.g());
			} else if (proptag.a("SSHAcceptServerHostKeyFingerPrint")) {
				if (proptag.c())
					return acceptedFingerprints;
				acceptedFingerprints = proptag.e();
			} else if (proptag.a("SSHAcceptServerCAKey")) {
				if (proptag.c())
					return @as();
				u(proptag.e());
			} else if (proptag.a("DoNotRepeatAuthMethods")) {
				if (proptag.c())
					return ((doNotRepeatAuthMethods)).ToString() ?? "";
				doNotRepeatAuthMethods = proptag.g();
			} else if (proptag.a("ClientSSHVersion") || proptag.a("ClientSSHVersionString")) {
				if (proptag.c())
					return bb();
				base.ae(proptag.e());
			} else {
				// ServerSSHVersion is read-only. A write matches none of the following names and
				// ends at base.h6 in the final else.
				if (proptag.a("ServerSSHVersion") || proptag.a("ServerSSHVersionString")) {
					if (proptag.c())
						return i1();
				}
				if (proptag.a("KerberosRealm")) {
					if (proptag.c())
						return kerberosRealm;
					kerberosRealm = proptag.f();
				} else if (proptag.a("KerberosDelegation")) {
					if (proptag.c())
						return kerberosDelegation.ToString() ?? "";
					kerberosDelegation = proptag.g();
				} else if (proptag.a("GSSAPIMechanisms")) {
					if (proptag.c())
						return (ar()) + "";
					g(proptag.h());
				} else if (proptag.a("PreferredDHGroupBits")) {
					if (proptag.c())
						return (bsl) + "";
					// The requested group size is passed through iph200ll.a before it is stored.
					// aw() sends it as the preferred size.
					bsl = iph200ll.a(proptag.h());
				} else if (proptag.a("AllowRejectedSignature")) {
					if (proptag.c())
						return (allowRejectedSignature).ToString() ?? "";
					allowRejectedSignature = proptag.g();
				} else if (proptag.a("UpdateTerminalSize") && !proptag.c()) {
					string[] values = iph200ko.d(proptag.e(), ",");
					if (values.Length == 4) {
						a(ak(values[0]), (int)iph200ko.i(values[1]), (int)iph200ko.i(values[2]), f(values[3], "true") == 0);
					}
				} else if (proptag.a("SignedSSHCert")) {
					if (proptag.c())
						return signedSSHCert ?? "";
					signedSSHCert = proptag.e();
				} else if (proptag.a("SSHPubKeyAuthSigAlgorithms")) {
					if (proptag.c())
						return pubKeyAuthSigAlgorithms ?? "";
					pubKeyAuthSigAlgorithms = proptag.f();
				} else if (proptag.a("PasswordPrompt")) {
					if (proptag.c())
						return passwordPrompt;
					passwordPrompt = proptag.e();
				} else if (proptag.a("AutoReconnect")) {
					if (proptag.c())
						return (aj()) + "";
					e(proptag.h());
				} else if (proptag.a("MaxRetryCount")) {
					if (proptag.c())
						return (ak()) + "";
					maxRetryCount = proptag.h();
				} else if (proptag.a("RetryInterval")) {
					if (proptag.c())
						return (al()) + "";
					retryInterval = proptag.h();
				} else if (proptag.a("SSHFingerprintHashAlgorithm")) {
					if (proptag.c())
						return at();
					v(proptag.e());
				} else if (proptag.a("EnablePageantAuth")) {
					if (proptag.c())
						return (pageantAuthMode) + "";
					pageantAuthMode = proptag.h();
				} else if (proptag.a("FallbackKeyboardAuth")) {
					if (proptag.c())
						return (fallbackKeyboardAuth).ToString() ?? "";
					fallbackKeyboardAuth = proptag.g();
				} else if (proptag.a("WaitForServerDisconnect")) {
					if (proptag.c())
						return (waitForServerDisconnect).ToString() ?? "";
					waitForServerDisconnect = proptag.g();
				} else if (proptag.a("WaitForChannelClose")) {
					if (proptag.c())
						return (waitForChannelClose).ToString() ?? "";
					waitForChannelClose = proptag.g();
				} else if (proptag.a("TryAllAvailableAuthMethods")) {
					if (proptag.c())
						return (tryAllAuthMethods).ToString() ?? "";
					tryAllAuthMethods = proptag.g();
				} else if (proptag.a("SSHFingerPrintMD5") && proptag.c()) {
					if (fingerprintKey != null) {
						return fingerprintKey.i("MD5");
					}
				} else if (proptag.a("SSHFingerPrintSHA1") && proptag.c()) {
					if (fingerprintKey != null) {
						return fingerprintKey.i("SHA1");
					}
				} else if (proptag.a("SSHFingerPrintSHA256") && proptag.c()) {
					if (fingerprintKey != null) {
						return fingerprintKey.i("SHA256");
					}
				} else
					return base.h6(proptag);
			}
			return "";
		}

		/// <summary>
		/// Passes b to y and c to j, then connects under the lock. The finally block runs even
		/// after a failed connect, so with aj()==2 reconnectEnabled is set and a later df() can
		/// start retries.
		/// </summary>
		public virtual void b(string b, int c) {
			lock (((iph200kl)this).s) {
				try {
					y(b);
					j(c);
					ir(true);
				}
				finally {
					if (aj() == 2) {
						reconnectEnabled = true;
					}
					dh();
				}
			}
		}

		/// <summary>
		/// With true, it connects through gp(). With false, it closes every channel and
		/// disconnects. Both paths hold the lock on s, which ju() and df() also take.
		/// </summary>
		public override void ir(bool value) {
			{
				lock (((iph200kl)this).s) {
					if (value == true) {
						if (c2()) {
							string msg = "Already connected. If you want to reconnect, close the current connection first.";
							throw new iph200kq(104, msg);
						}
						try {
							gp();
							reconnectEnabled = true;
						}
						catch (Exception e) {
							// The base connection is torn down before the error is examined, so a
							// retry starts clean. Error 1200 leads straight into another ir(true)
							// call. Other library errors are rethrown, and foreign exceptions
							// become error 1036.
							base.ir(false);
							if (e is iph200kq) {
								if (value && ((iph200kq)e).a() == 1200) {
									ir(true);
									return;
								}
								throw new iph200kq(e);
							} else {
								string msg = "SSH connection failed: " + iph200kq.d(e);
								throw new iph200kq(e, 1036, msg);
							}
						}
						return;
					}
					//False
					if (c2()) {
						// Reconnection is disabled before teardown so that the disconnect that
						// follows does not trigger au() through df().
						reconnectEnabled = false;
						this.ae = true;
						try {
							Hashtable _curChannels = bc();
							IEnumerator _channels = iph200kr.b(_curChannels);
							while (_channels.MoveNext()) {
								String _channelId = (String)_channels.Current;
								// Each channel gets a7() in turn. A failure on one channel is
								// ignored so that the rest are still closed.
								try {
									((iph200lh)iph200kr.a(_curChannels, _channelId)).a7();
								}
								catch (Exception) {
								}
							}
							a(11, "logoff");
							try {
								// When waitForChannelClose is set, the code keeps calling eg()
								// while c2() holds and channels remain in the table, so the
								// server's close replies can arrive before the table is cleared.
								if (waitForChannelClose) {
									while (c2() && iph200kr.a(_curChannels) > 0) {
										eg();
									}
								}
								return;
							}
							finally {
								_curChannels.Clear();
								// waitForServerDisconnect loops on eg() until c2() turns false.
								// Otherwise the connection is closed locally through
								// base.ir(false).
								if (waitForServerDisconnect) {
									while (c2()) {
										eg();
									}
								} else {
									base.ir(false);
								}
							}
						}
						finally {
							this.ae = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Order matters. serverHostKey is cleared so that c() treats the next host key as first
		/// seen instead of comparing it with the previous session's key. Authentication through x()
		/// runs only after base.gp() has completed.
		/// </summary>
		protected internal override void gp() {
			du();
			serverHostKey = null;
			h(iph200kl.alb);
			q(true);
			base.a(true, true);
			base.gp();
			x("ssh-connection");
			dh();
		}

		public virtual void gy() {
			ir(false);
		}

		public void av() {
			bt();
		}

		/// <summary>
		/// Returns the new channel's av() number as a string; c(...) below does the same for the
		/// channel created by d.
		/// </summary>
		public string w(string host) {
			return (base.a(host, (object[])null)).av() + "";
		}

		public string c(string value, int number, string host, int b) {
			return (d(value, number, host, b)).av() + "";
		}

		public void a(string channel, string path, int wx, int hy, bool screenmode, string termmode) {
			a(ak(channel), path, wx, hy, screenmode, termmode);
		}

		public void b(string channel, string service, string command) {
			a(ak(channel), service, command);
		}

		protected internal override void @is() {
			o(22);
		}

		protected internal override string it(string[] bytes, string[] tmp) {
			return iph200lf.a(bytes, tmp);
		}

		public override void iu(iph200dr value) {
			bsi = value;
		}

		public override void iv(iph200dr value) {
			bsj = value;
		}

		public override void iw(byte[] value) {
			btd = value;
		}

		public override void ix(byte[] value) {
			a8 = value;
		}

		/// <summary>
		/// For elliptic-curve exchanges, the server's public value a8 is paired with the curve of
		/// the client key btc to derive the shared secret. Otherwise iph200d2.a combines bsj, bsi,
		/// bsg, bse and bsf. The result is stored in bsh in both cases.
		/// </summary>
		private void ComputeDiffieExchange() {
			if (iph200ll.a(brw)) {
				byte[] _shared = null;
				// ECDH implementation
				iph200ap _serverECDSAKey = new iph200ap(btc.t, a8);
				try {
					_shared = iph200ac.a(btc, _serverECDSAKey);
				} catch (Exception e) {
					gu(1038, iph200kq.d(e));
				}
				bsh = new iph200dr(1, _shared);
				return;
			}

			try {
				// bse and bsf are the prime and generator read by b(packet). bsi and bsj are set
				// through iu and iv.
				bsh = new iph200dr(1, iph200d2.a(bsj, bsi, bsg, bse, bsf));
			} catch (Exception e) {
				throw new iph200kq(1038, "Diffie Hellman failed. " + e.Message);
			}
		}

		/// <summary>
		/// The static flag iph200kl.l chooses ComputeDiffieExchange. Without it, elliptic-curve
		/// exchanges are handled inline and the classic case uses bsj.b(bsg, bse).
		/// </summary>
		public override void iy() {
			if (iph200kl.l) {
				ComputeDiffieExchange();
			}
			else if (iph200ll.a(brw)) {
				byte[] _shared = null;
				// ECDH implementation
				iph200ap _serverECDSAKey = new iph200ap(btc.t, a8);
				try {
					_shared = iph200ac.a(btc, _serverECDSAKey);
				} catch (Exception e) {
					gu(1038, iph200kq.d(e));
				}
				bsh = new iph200dr(1, _shared);
				return;
			}

			else {
				bsh = bsj.b(bsg, bse);
			}
		}

		public override void iz(string value) {
			bss = value;
		}

		public override void i0(string value) {
			base.an = value;
		}

		public override string i1() {
			return base.an;
		}

		public override void i2(byte[] value) {
			base.ao = value;
		}

		public override void i3(byte[] value) {
			base.ap = value;
		}

		/// <summary>
		/// After the base processes the key-exchange init, the negotiated brw picks the next
		/// message. iph200ll.b selects group exchange through aw(), and iph200ll.a selects elliptic
		/// curve through ax(). Anything else is fixed-group Diffie-Hellman: bq() runs, then message
		/// 30 carries bn().k().
		/// </summary>
		protected internal override void i4(iph200fy packet) {
			base.i4(packet);
			if (iph200ll.b(brw)) {
				aw();
				return;
			}

			if (iph200ll.a(brw)) {
				ax();
				return;
			}

			bq();
			// Send Diffie-Hellman key exchange initialization packet.
			am("Sending Diffie-Hellman key exchange initialization request.");
			packet = iph200lf.a((byte)30);
			packet.c(bn().k());
			b(packet, true);
		}

		protected internal void aw() {
			// Send Diffie-Hellman key exchange initialization packet.
			am("Sending Diffie-Hellman Group key exchange initialization request.");
			iph200fy _dhGexInitPacket = iph200lf.a((byte)34);
			// The three values are the minimum, preferred and maximum group size. Example: with
			// the default bsl of 1024, the request is 1024/1024/8192. The reply arrives as message
			// 31 in processPacketPostAuth.
			_dhGexInitPacket.l(1024);
			_dhGexInitPacket.l(bsl); //preferred size in bits.
			_dhGexInitPacket.l(8192);
			b(_dhGexInitPacket, true);
		}

		// <summary>
		// Sends the Elliptic Curve Diffie Hellman key exchange method request.
		// </summary>
		protected internal void ax() {
			// The kex name picks the curve index passed to iph200ac.a and the matching hash:
			// SHA256 for nistp256 and curve25519, SHA384 for nistp384, SHA512 for nistp521.
			am("Sending ECDH key exchange initialization request.");
			try {
				// Send Elliptic Curve Diffie Hellman init packet.
				iph200fy _ecdhInitPacket = iph200lf.a((byte)30);
				System.Security.Cryptography.AsymmetricAlgorithm _ecdhProvider = iph200ac.a("ecdh");
				if (brw.Equals("ecdh-sha2-nistp256")) {
					iph200ac.a(_ecdhProvider, 0);
					bsp = iph200ac.d("SHA256");
				} else if (brw.Equals("ecdh-sha2-nistp384")) {
					iph200ac.a(_ecdhProvider, 1);
					bsp = iph200ac.d("SHA384");
				} else if (brw.Equals("ecdh-sha2-nistp521")) {
					iph200ac.a(_ecdhProvider, 2);
					bsp = iph200ac.d("SHA512");
				} else if (brw.Equals("curve25519-sha256") || brw.Equals("curve25519-sha256@libssh.org")) {
					iph200ac.a(_ecdhProvider, 5);
					bsp = iph200ac.d("SHA256");
				}
				// Generate a client public/private key pair
				btc = (iph200ap)iph200ac.a(_ecdhProvider, true);
				byte[] q = iph200kl.akz;
				// curve25519 sends the raw value btc.r, while the NIST curves send btc.a(false).
				// Either way iw stores the value in btd before the packet goes out.
				if (brw.Equals("curve25519-sha256") || brw.Equals("curve25519-sha256@libssh.org")) {
					q = btc.r;
				} else {
					q = btc.a(false);
				}
				iw(q);
				_ecdhInitPacket.c(q);
				b(_ecdhInitPacket, true);
			} catch (iph200ab e) {
				throw new iph200kq(1038, iph200kq.d(e));
			}
		}

		/// <summary>
		/// Handles the group-exchange group message. It reads the prime, then the generator, and
		/// uses the prime's bit length to size the random value. Example: a 2048-bit prime gives
		/// 256 random bytes, and message 32 then carries bsi.k().
		/// </summary>
		protected internal void b(iph200fy value) {
			bse = new iph200dr(1, value.p());
			bsf = new iph200dr(1, value.p());
			int bits = bse.j();
			try {
				// SHA256 is used only when brw equals iph200ll.i; every other group exchange gets
				// SHA1.
				if (brw.Equals(iph200ll.i)) {
					bsp = iph200ac.d("SHA256");
				} else {
					bsp = iph200ac.d("SHA1");
				}
			} catch (iph200ab e) {
				string sMsg = "Cannot set diffie-hellman group: " + iph200kq.d(e);
				throw new iph200kq(1034, sMsg);
			}

			b(new iph200dr(iph200ac.b(bits / 8)));
			am("Sending Diffie-Hellman group exchange init message. Server selected safe prime with order of " +
				bits + " bits.");

			value = iph200lf.a((byte)32);
			value.c(bsi.k());
			b(value, true);
		}

		/// <summary>
		/// Handles the key-exchange reply. It reads three fields in order: host key blob, server
		/// value, signature. The host key is trusted on first sight, checked for a match on
		/// renegotiation, and finally the signature is verified.
		/// </summary>
		protected internal void c(iph200fy value) {
			am("Verifying server's Diffie-Hellman key exchange response.");
			byte[] _hostkey = value.p();
			f(_hostkey);
			byte[] _caKey = iph200kl.akz;
			bool _verified = false;
			string _certSubject = "";
			string _certIssuer = "";
			iph200fd _newKey = null;
			// For RSA certificates, c(byte[]) gives back a plain ssh-rsa key, the CA key and a
			// verification result.
			if (iph200ko.c(brx, "ssh-rsa-cert-v01@openssh.com")) {
				Hashtable _certInfo = c(_hostkey);
				_newKey = new iph200fd(10, (byte[])iph200kr.a(_certInfo, "HostKey"), "", "");
				_caKey = (byte[])iph200kr.a(_certInfo, "CAKey");
				_verified = iph200ko.c("true", (string)iph200kr.a(_certInfo, "Result"));
			} else {
				if (iph200lf.a(brx)) {
					_newKey = new iph200fd(_hostkey);
					_certSubject = _newKey.ab();
					_certIssuer = _newKey.ac();
				} else {
					_newKey = new iph200fd(10, _hostkey, "", "");
				}
			}
			// A null serverHostKey means a first exchange after gp(). The acceptance checks below
			// run only then.
			if (this.serverHostKey == null) {
				this.serverHostKey = _newKey;

				// If an expected host key fingerprint has been set,
				// determine if its value matches the public key its from.
				bool[] _keyAccepted = new bool[] { acceptAnyServerHostKey };
				if (acceptedServerKey != null) {
					iph200d4 _certKey = acceptedServerKey.ax();
					iph200d4 _key = this.serverHostKey.ax();
					if (_certKey != null && _key != null) {
						_keyAccepted[0] = _certKey.Equals(_key);
					}
				}
				string fingerPrint = serverHostKey.i(at());
				if (acceptedFingerprints != null && acceptedFingerprints.Length > 0) {
					// Example: with acceptedFingerprints "fpA,fpB", each entry is first compared
					// with the fingerprint in the hash from at(). If neither matches, the
					// fingerprint is recomputed in SHA256, SHA1 and MD5, skipping the hash already
					// tried, until one matches.
					string[] fingerPrints = iph200ko.a(acceptedFingerprints, ",", true, false);
					if (fingerPrints != null && fingerPrints.Length != 0) {
						for (int fp = 0; !_keyAccepted[0] && fp < fingerPrints.Length; fp++) {
							_keyAccepted[0] |= iph200ko.c(fingerPrint, fingerPrints[fp]);
						}
						if (!_keyAccepted[0]) {
							string[] hashAlgorithms = new string[] { "SHA256", "SHA1", "MD5" };
							for (int fp = 0; fp < hashAlgorithms.Length; fp++) {
								if (!iph200ko.c(hashAlgorithms[fp], at())) {
									string fp0 = serverHostKey.i(hashAlgorithms[fp]);
									for (int fpi = 0; !_keyAccepted[0] && fpi < fingerPrints.Length; fpi++) {
										_keyAccepted[0] |= iph200ko.c(fp0, fingerPrints[fpi]);
									}
									if (_keyAccepted[0]) {
										break;
									}
								}
							}
						}
					}

				}
				// The CA route accepts a certificate host key only when its signature verified, it
				// carried a CA key, a CA key is configured, and iph200ko.b returns true for the
				// certificate's CA bytes against the middle field of acceptedCAKey.
				if (!_keyAccepted[0] & _verified && _caKey.Length != 0 && !iph200ko.a(acceptedCAKey) && iph200ko.b(_caKey, a(acceptedCAKey, (string[])null))) {
					_keyAccepted[0] = true;
				}
				string stat = "";
				if (iph200lf.a(brx)) {
					string[] _fpStr = new string[1];
					string[] _fp = new string[1];
					uint rVal = 0;
					try {
						rVal = iph200fe.a(this.serverHostKey, new nsoftware.core.j2cs.iph200f(), "", "", 0, "", "", _fpStr, _fp);
					} catch (Exception) {
						rVal = uint.MaxValue;
					}
					// For algorithms where iph200lf.a(brx) holds, the result of iph200fe.a
					// replaces every earlier decision: the key is accepted only when that result
					// is 0, and an exception counts as uint.MaxValue. Any text in _fp[0] is passed
					// on as status.
					_keyAccepted[0] = (rVal == 0);
					if (!iph200ko.a(_fp[0])) {
						stat = _fp[0];
					}
				}
				fingerprintKey = this.serverHostKey;
				// The j6 handler receives the current decision in _keyAccepted and can change it.
				// The value it leaves decides between going on and error 1030.
				j6(_hostkey, fingerPrint, brx, _certSubject, _certIssuer, stat, _keyAccepted);
				fingerprintKey = null;
				if (!_keyAccepted[0]) {
					throw new iph200kq(1030,
						"Server's host key has been rejected by user.");
				}
			} else {
				am("Verifying that server's host key matches original.");
				// On renegotiation, the new key must equal the one accepted at first sight. When
				// either side gives no comparable value, match stays false and the exchange fails.
				iph200d4 k1 = _newKey.ax();
				iph200d4 k2 = this.serverHostKey.ax();
				bool match = false;
				if (k1 != null && k2 != null) {
					match = k1.Equals(k2);
				}
				if (!match) {
					throw new iph200kq(1030,
						"Server's host key was different during key renegotiation.");
				}
				am("Verified server's host key matched original.");
			}

			// For elliptic curves, the server value goes to a8 through ix. Otherwise it becomes
			// bsj through iv. ComputeDiffieExchange reads both.
			if (iph200ll.a(brw)) {
				ix(value.p());
			} else {
				iv(new iph200dr(1, value.p()));
			}

			byte[] serverSignature = value.p();

			// Now that we have the Diffie-Hellman generator (g), prime order
			// (p), and the shared secret (k), we may proceed with the
			// encryption process.

			bv();

			// c(byte[]) rebuilt the certificate key as a plain ssh-rsa blob, so the signature is
			// checked under the ssh-rsa name.
			string serverHostKeyAlg = brx.Equals("ssh-rsa-cert-v01@openssh.com") ? "ssh-rsa" : brx;
			if (!a(serverHostKey, serverHostKeyAlg, serverSignature, bw())) {
				throw new iph200kq(1031,
					"Cannot verify server host key.");
			}

			// bv() runs after the reply fields are consumed and before the signature check against
			// bw(). by() runs only once that check passes, so a bad signature throws 1031 before
			// by() is reached.
			am("Diffie-Hellman key exchange complete. Calculating key sets.");
			by();

			// Also if this key renegotiation was not initiated by us,
			// send our own SSH_MSG_KEXINIT to renegotiate.
			if (!base.l) {
				i5();
			}
		}

		/// <summary>
		/// Sends message 21 and then switches the outgoing direction, using the base's au, aw, av
		/// and ax values together with bst and bsw.
		/// </summary>
		protected internal override void i5() {
			am("Sending new key packet to server. Setting client keys.");
			b(iph200lf.a((byte)21), true);//Send Newkeys packet.

			a(base.au, base.aw, base.av, base.ax, bst, bsw);//Update our own outgoing info.
		}

		/// <summary>
		/// Switches the incoming direction with bsx, bsz, bsy, bta, btb and bte once the server's
		/// message 21 has been handled.
		/// </summary>
		protected internal override void i6() {
			am("Received new key packet from server. Setting server keys.");
			b(bsx, bsz, bsy, bta, btb, bte);//Update our own incoming info with received.
		}

		/// <summary>
		/// The trailing comma keeps the split list non-empty even when pubKeyAuthSigAlgorithms is
		/// null. Entries are tried in order. When iph200ko.a(pubKeyAuthSigAlgorithms) holds, the
		/// name test is bypassed for the first five cases and bz() alone decides: 1 gives ssh-rsa,
		/// 2 ssh-dss, 3 the name inside the key blob, and 4 ssh-ed448, because that case is checked
		/// before ssh-ed25519.
		/// </summary>
		private string GetSigningAlgorithm() {
			string cltSigningCompliance = ",";
			if (pubKeyAuthSigAlgorithms != null) {
				cltSigningCompliance = pubKeyAuthSigAlgorithms + cltSigningCompliance;
			}
			string[] sigAlgorithms = iph200ko.a(cltSigningCompliance, ",", true, true);
			for (int s = 0; s < sigAlgorithms.Length; s++) {
				string signAlg = sigAlgorithms[s].Trim();
				if ((iph200ko.a(pubKeyAuthSigAlgorithms) || iph200ko.c(signAlg, "ssh-rsa")) && bz() == 1) {
					return "ssh-rsa";
				}
				if ((iph200ko.a(pubKeyAuthSigAlgorithms) || iph200ko.c(signAlg, "ssh-dss")) && bz() == 2) {
					return "ssh-dss";
				}
				if ((iph200ko.a(pubKeyAuthSigAlgorithms) || iph200ko.c(signAlg, "ecdsa-sha2-nistp256") || iph200ko.c(signAlg, "ecdsa-sha2-nistp384") || iph200ko.c(signAlg, "ecdsa-sha2-nistp521")) && bz() == 3) {
					iph200fy _pubKeyBlob = new iph200fy(base.c(ba()));
					return (_pubKeyBlob.o());
				}
				if ((iph200ko.a(pubKeyAuthSigAlgorithms) || iph200ko.c(signAlg, "ssh-ed448")) && bz() == 4) {
					return "ssh-ed448";
				}
				if ((iph200ko.a(pubKeyAuthSigAlgorithms) || iph200ko.c(signAlg, "ssh-ed25519")) && bz() == 4) {
					return "ssh-ed25519";
				}
				// The x509v3 names are never chosen by key type alone. They need an explicit list
				// entry and a key for which ba().a0() is false.
				if (iph200ko.c(signAlg, "x509v3-sign-rsa") && bz() == 1 && !(ba().a0())) { //requires a key with certificate
					return "x509v3-sign-rsa";
				}
				if (iph200ko.c(signAlg, "x509v3-sign-dss") && bz() == 2 && !(ba().a0())) { //requires a key with certificate
					return "x509v3-sign-dss";
				}
			}
			// Reached when no entry matched the key type. The message reports the configured list
			// when one was given.
			if (iph200ko.a(pubKeyAuthSigAlgorithms)) {
				string msg = "Cannot find a valid client signing algorithm.";
				throw new iph200kq(1032, msg);
			} else {
				string msg = "The client signing algorithm is not available: " + pubKeyAuthSigAlgorithms;
				throw new iph200kq(1032, msg);
			}
		}

		/// <summary>
		/// Authenticates the user for the given service. The first request either names "none" or
		/// writes an empty name and false, depending on useNone; the reply is awaited as 52 or 51.
		/// A 52 reply skips the loop entirely.
		/// </summary>
		protected internal void x(string service) {
			al("ssh-userauth");
			am("Authenticating user for service \"" + service +
				"\".");

			iph200fy _userauthPacket = iph200lf.a((byte)50);

			_userauthPacket.a(user, "UTF-8");//Send username.
			_userauthPacket.a(service, "US-ASCII");//Send service.
			if (useNone) {
				_userauthPacket.a("none", "US-ASCII");//Send "None" method name.
			} else {
				_userauthPacket.b("");
				_userauthPacket.a(false);
			}

			// Get a list of valid authentication methods for this user.
			am("Requesting user's authentication mechanism list from SSH host.");
			iph200fy _authMethods = a(_userauthPacket, new byte[] { (byte)52, (byte)51 });

			string _authMethodList = "";

			// Only a 51 reply carries the comma-separated method list that drives the first loop
			// pass.
			if (iph200lf.a(_authMethods) != 52) {
				_authMethodList = _authMethods.o();//Obtain string of valid authentication methods.
			}

			bool[] loggedAuthType = new bool[7] { true, //[0] unused
				false, //[1] unused
				false, //[2] denotes whether "Password" has been tried
				false, //[3] "Public key"
				false, //[4] "Keyboard-Interactive"
				false, //[5] "GSS-API with MIC"
				false //[6] unused
			};

			// Authentication loop. As long as the server replies with a
			//type 51 (Authentication methods) packet, continue running
			//through the list of remaining authentication methods until
			//one succeeds or we run out.
			//
			// SSH_MSG_USERAUTH_BANNER (53)
			// SSH_MSG_USERAUTH_SUCCESS (52)
			// SSH_MSG_USERAUTH_FAILURE (51)

			// SSH_MSG_USERAUTH_PK_OK (60)  (actually this is passwd change request on userauth
			//        with password though the pkok request is shared with PKA...)
			// Pageant POLLING
			IntPtr hPageantWnd = (pageantAuthMode != 0) ? FindWindow("Pageant", "Pageant") : IntPtr.Zero;
			bool passwordPrompted = false;
			// Each pass starts a fresh request and picks the first eligible method in this order:
			// custom (aq()==6), public key, GSS-API, password, keyboard-interactive. When none is
			// eligible, error 1032 lists what the server offered.
			while (iph200lf.a(_authMethods) != 52) {
				string[] _authMethodArr = iph200ko.d(_authMethodList, ",");

				string _authType = "Anonymous";//Declare this method of authentication.

				_userauthPacket = iph200lf.a((byte)50);
				_userauthPacket.a(user, "UTF-8");//Send username.
				_userauthPacket.a(service, "US-ASCII");//Send service.

				// Try custom authentication if the AuthMode is CustomAuth
				// regardless of the client's decision to disable the
				// "none","publickey","password", and "keyboard-interactive" methods.
				if (aq() == 6) {
					am("Attempting custom authentication.");
					do {
						string[] strs = new string[] {
							d(_authMethods.f())
						};
						j8(strs);
						_userauthPacket = new iph200fy();
						_userauthPacket.l(0);
						_userauthPacket.i(0);
						_userauthPacket.b(ag(strs[0]));
						_authMethods = a(_userauthPacket, iph200kl.akz);
						if (iph200lf.a(_authMethods) == 52) // SSH_MSG_AUTHENTICATION_SUCCESS
						{
							break;
						}
					} while (iph200lf.a(_authMethods) != 51); //SSH_MSG_USERAUTH_FAILURE
				} else if (iph200ko.a(_authMethodArr, "publickey") &&
					(bz() != 0 || pageantAuthMode == 2 || hPageantWnd != IntPtr.Zero) && loggedAuthType[3] == false) {
					//Public Key
					_authType = "Public key";

					am("Attempting public key authentication.");

					// The agent is used when pageantAuthMode is 2, or when no local key is loaded
					// (bz()==0) and the agent window was found. On failure, mode 2 rethrows and
					// mode 1 marks public key as tried and restarts the loop. In mode 0,
					// _authMethods is left unchanged and handled like any other reply.
					if (pageantAuthMode == 2 || (bz() == 0 && hPageantWnd != IntPtr.Zero)) {
						am("PageantAuth is enabled, attempting Pageant authentication.");
						try {
							_authMethods = PageantAuth(service, _authMethods);
							am("Pageant authentication succeeded.");
						} catch (Exception e) {
							am("Pageant authentication falied: " + e.Message);
							if (pageantAuthMode == 2) {
								throw e;
							} else if (pageantAuthMode == 1) {
								loggedAuthType[3] = true;
								continue;
							}
						}
					} else {
						byte[] signature = iph200kl.akz;
						string sigAlg = "";
						int kProvider = 0;
						string hashAlg = "";
						iph200j3 enc = null;
						// When ba().a3() holds, signing goes through an iph200j3 object. The key
						// kind from ba().al() picks the algorithm name, and for ECDSA keys the
						// curve type picks both the name and its hash. Any exception closes the
						// object and sets enc to null, which sends the code down the local path
						// below.
						if (ba() != null && ba().a3()) {
							try {
								enc = new iph200j3(null, ((iph200kl)this).s);
								enc.a(ba());
								kProvider = ba().al();
								if (kProvider == 1) {
									sigAlg = "ssh-rsa";
								} else if (kProvider == 2) {
									sigAlg = "ssh-dss";
								} else if (kProvider == 3) {
									int curveType = ((iph200ap)iph200fe.b(ba())).t;
									if (curveType == 0) {
										hashAlg = "SHA256";
										sigAlg = "ecdsa-sha2-nistp256";
									} else if (curveType == 1) {
										hashAlg = "SHA384";
										sigAlg = "ecdsa-sha2-nistp384";
									} else if (curveType == 2) {
										hashAlg = "SHA512";
										sigAlg = "ecdsa-sha2-nistp521";
									}
								} else if (kProvider == 4) {
									int keyType = ((iph200ap)iph200fe.a(ba())).t;
									if (keyType == 3) {
										sigAlg = "ssh-ed25519";
									} else if (keyType == 4) {
										sigAlg = "ssh-ed448";
									}
								}
								signature = base.c(ba());
							} catch (Exception) {
								if (enc.f()) {
									enc.j();
								}
								enc.i();
								enc = null;
							}
						}
						// Without an iph200j3 signer, a non-empty signedSSHCert provides both the
						// algorithm (first field) and the blob (second field). An unparsable value
						// yields an empty blob, which is logged and still sent. Otherwise the
						// algorithm comes from GetSigningAlgorithm.
						if (enc == null) {
							if (!iph200ko.a(signedSSHCert)) {
								string[] out1 = new string[1];
								signature = a(signedSSHCert, out1);
								sigAlg = out1[0];
								if (signature.Length == 0) {
									am("Failed to parse 'SignedSSHCert': \"" + signedSSHCert + "\".");
								}
							} else {
								sigAlg = GetSigningAlgorithm();
								signature = ai(sigAlg);
							}
						}
						_userauthPacket.a("publickey", "US-ASCII");//Send "Public key" method name.
						_userauthPacket.a(false);//No signature.
						_userauthPacket.b(sigAlg);//key type
						_userauthPacket.c(signature);//key

						// The first request has the signature flag set to false. A reply of 60
						// means the server would accept this key, and only then is a signature
						// computed and a second request sent.
						_authMethods = a(_userauthPacket, new byte[] { (byte)60, (byte)51, (byte)52 });

						if (iph200lf.a(_authMethods) == 60) {
							// Try again with the signature attached.
							_userauthPacket = iph200lf.a((byte)50);
							_userauthPacket.a(user, "UTF-8");//Send username.
							_userauthPacket.a(service, "US-ASCII");//Send service.
							_userauthPacket.a("publickey", "US-ASCII");//Send "Public key" method name.
							_userauthPacket.a(true);//Include signature
							_userauthPacket.b(sigAlg);//key type
							_userauthPacket.c(signature);//key

							// add public key and signature to the SSH_MSG_AUTH... packet
							iph200fy pkblob = new iph200fy();
							pkblob.c(bx());
							pkblob.b(_userauthPacket.g(5));
							if (enc != null) {
								try {
									// For RSA, the iph200j3 signer receives the whole signed data.
									// For ECDSA, it receives only a digest made with the hash
									// chosen from the curve.
									if (kProvider == 1) {
										enc.d(6);
										enc.d(pkblob.f());
									} else if (kProvider == 3) {
										// get signature hash rather than the entire message
										byte[] hash = iph200ac.d(hashAlg).ComputeHash(pkblob.f());
										enc.d(4161);
										enc.d(hash);
									}
									enc.m();
									byte[] sigblob = enc.e();
									if (kProvider == 3) {
										//split into R and S portion of the signature and then combine
										iph200fy ds = new iph200fy();
										// ECDSA output arrives as two equal halves joined
										// together. Example: a 64-byte nistp256 result becomes two
										// 32-byte values, each written separately after conversion
										// by iph200ac.b.
										int halfLen = (sigblob.Length / 2);
										ds.c(iph200ac.b(iph200ko.j(sigblob, 0, halfLen))); //R portion, which is the first half of the blob
										ds.c(iph200ac.b(iph200ko.j(sigblob, halfLen, halfLen))); //S portion
										sigblob = ds.f();
									}
									// The outer length covers the two 4-byte length prefixes plus
									// both payloads. Example: ecdsa-sha2-nistp256 is 19
									// characters, so with a 72-byte signature blob the value is 19
									// + 72 + 8 = 99.
									_userauthPacket.l(sigAlg.Length + sigblob.Length + 8);
									_userauthPacket.b(sigAlg);
									_userauthPacket.c(sigblob);
								} finally {
									if (enc.f()) {
										enc.j();
									}
									enc.i();
									enc = null;
								}
							} else {
								a(_userauthPacket, pkblob.f(), sigAlg);
							}
							_authMethods = a(_userauthPacket,
								new byte[] {
										(byte)52, //SSH_MSG_USERAUTH_SUCCESS
										(byte)51  //SSH_MSG_USERAUTH_FAILURE
								});
							// With allowRejectedSignature set, a failure reply whose last byte is
							// 0 is replaced by a newly built message 52, so the loop treats it as
							// success.
							if (iph200lf.a(_authMethods) == 51 && allowRejectedSignature && _authMethods.a(_authMethods.a() - 1) == 0) { //partial authentication success
								_authMethods = iph200lf.a((byte)52);
							}
						}
					}
					if (doNotRepeatAuthMethods) {
						loggedAuthType[3] = true;
					}
				} else if (iph200kl.k && iph200ko.a(_authMethodArr, "gssapi-with-mic") && aq() == 5 &&
					loggedAuthType[5] == false) {
					// Gssapi
					_authType = "GSS-API with MIC";

					am("Attempting GSS-API with MIC authentication.");
					_userauthPacket.a("gssapi-with-mic", "US-ASCII");//Send "gssapi-with-mic" method name.
					if (doNotRepeatAuthMethods) {
						loggedAuthType[5] = true;
					}
				} else //Password
						if (iph200ko.a(_authMethodArr, "password") &&
						password != null && password.Length > 0 && loggedAuthType[2] == false) {
					_authType = "Password";

					am("Attempting password authentication.");

					// passwordPrompted is set only by the fallback rule after a failed password
					// attempt. The retry then asks j7 for a new password and overwrites the stored
					// one.
					if (passwordPrompted) {
						string[] out1 = new string[] { "" };
						j7("", "Please enter the password.", "Password: ", out1, true);
						password = out1[0] == null ? "" : out1[0];
					}

					_userauthPacket.a("password", "US-ASCII");//Send "password" method name.
					_userauthPacket.a(false);//No change of password.
					_userauthPacket.a(password, "UTF-8");//Send password.

					// Retreive the next packet.
					_authMethods = a(_userauthPacket,
						new byte[] {
										(byte)52, //SSH_MSG_USERAUTH_SUCCESS
										(byte)51, //SSH_MSG_USERAUTH_FAILURE
										(byte)60 //SSH_MSG_USERAUTH_PK_OK
					});

					// If we got a USERAUTH_PK_OK, have to redo the step, asking
					// for a password change.
					if (iph200lf.a(_authMethods) == 60) {
						am("SSHHost has requested that the user change their password.");
						string[] strs = new string[] { "" };
						j7("", "Please enter a new password.", "New password: ", strs, true);
						if (strs[0] == null) {
							strs[0] = "";
						}

						am("Requesting new user password.");
						_userauthPacket = iph200lf.a((byte)50);
						_userauthPacket.a(user, "UTF-8");//Send username.
						_userauthPacket.a(service, "US-ASCII");//Send service.
						_userauthPacket.a("password", "US-ASCII");//Send "password" method name.
						_userauthPacket.a(true);//Yes, change of password.
						_userauthPacket.a(password, "UTF-8");//Send old password.
						_userauthPacket.a(strs[0], "UTF-8");//Send new password.

						// Retreive the next packet.
						_authMethods = a(_userauthPacket,
							new byte[] {
								(byte)52, //SSH_MSG_USERAUTH_SUCCESS
								(byte)51 //SSH_MSG_USERAUTH_FAILURE
						});
						// The new password replaces the stored one only when the change request
						// did not come back as 51.
						if (iph200lf.a(_authMethods) != 51)//We succeeded at changing it.
						{
							password = strs[0];
						}
					}
					if (doNotRepeatAuthMethods) {
						loggedAuthType[2] = true;
					}
				} //Keyboard-Interactive
				else if (iph200ko.a(_authMethodArr, "keyboard-interactive") && loggedAuthType[4] == false) {
					_authType = "Keyboard-Interactive";

					am("Attempting keyboard-interactive authentication.");

					_userauthPacket.a("keyboard-interactive", "US-ASCII");//Send "keyboard-interactive" method name.
					_userauthPacket.b("");//Language blank
					_userauthPacket.b("");//Submethods blank

					// Retreive the next packet.
					_authMethods = a(_userauthPacket,
						new byte[] {
										(byte)52, //SSH_MSG_USERAUTH_SUCCESS
									(byte)60, //SSH_MSG_USERAUTH_INFO_REQUEST
									(byte)51 //SSH_MSG_USERAUTH_FAILURE
					});

					// The server will require several rounds of info requests until
					// satisfied, at which point it will send us a SUCCESS or FAILURE
					// packet.
					while (iph200lf.a(_authMethods) == 60) {
						string _name = _authMethods.o();
						string _instruction = _authMethods.o();
						_authMethods.o();//Language recieved.
						int n = (int)_authMethods.m();
						string[] res = new string[] { "" };
						_userauthPacket = iph200lf.a((byte)61);
						_userauthPacket.l(n);
						if (n == 0) {
							j7(_name, _instruction, "", res, false);
						} else {
							for (int s1 = 0; s1 < n; s1++) {
								string _prompt = _authMethods.o();
								bool _echo = _authMethods.i();
								// When iph200kk.a matches the trimmed, lower-cased prompt against
								// the lower-cased passwordPrompt, res[0] starts as the stored
								// password. The j7 handler may keep or replace it.
								if (iph200kk.a(_prompt.ToLower().Trim(), passwordPrompt.ToLower())) {
									res[0] = password;
								}
								j7(_name, _instruction, _prompt, res, _echo);
								if (res[0] == null) {
									res[0] = "";
								}
								_userauthPacket.b(res[0]);
								res[0] = "";
							}
						}
						_authMethods = a(_userauthPacket,
							new byte[] {
								(byte)52, //SSH_MSG_USERAUTH_SUCCESS
								(byte)60, //SSH_MSG_USERAUTH_INFO_REQUEST
								(byte)51 //SSH_MSG_USERAUTH_FAILURE
						});
					}

					if (doNotRepeatAuthMethods) {
						loggedAuthType[4] = true;
					}
				} else {
					string msg = "Cannot authenticate with provided credentials. The following authentication methods are available for this user: " + _authMethodList +
						".";
					throw new iph200kq(1032, msg); //No valid authentication methods remaining.
				}

				// After a 51 reply, the new list replaces _authMethodList. A partial success (flag
				// true) continues the loop with that list. Otherwise the fallback rules check
				// _authMethodArr, the list this pass was chosen from, not the newly received one.
				if (iph200lf.a(_authMethods) == 51) {
					// Server returned a list of valid authentication mechanisms.
					// If an authentication failed, try again using the list of
					// authentication mechanisms that it returned us.

					_authMethodList = _authMethods.o();
					if (!_authMethods.i())	//not partialSuccess
					{
						if (fallbackKeyboardAuth || tryAllAuthMethods) {
							// A failed password attempt is retried once with prompting. Clearing
							// the mark and setting passwordPrompted lets the password branch run
							// exactly one more time.
							if (iph200ko.a(_authMethodArr, "password") &&
								(loggedAuthType[2] == true) && passwordPrompted == false) {
								loggedAuthType[2] = false;
								passwordPrompted = true;
								continue;
							}
						}
						if (fallbackKeyboardAuth) {
							if (iph200ko.a(_authMethodArr, "keyboard-interactive") &&
								loggedAuthType[4] == false) {
								am(_authType +
									" authentication failed. Attemping keyboard-interactive authentication.");
								continue;
							}
						}
						// tryAllAuthMethods continues while any method in the previous list is
						// still unmarked and eligible under the same conditions that the selection
						// branches above use.
						if (tryAllAuthMethods) {
							if ((iph200ko.a(_authMethodArr, "password") &&
									loggedAuthType[2] == false && password != null && password.Length > 0) ||
								(iph200ko.a(_authMethodArr, "publickey") &&
									loggedAuthType[3] == false && (bz() != 0 || pageantAuthMode == 2 || hPageantWnd != IntPtr.Zero)) ||
								(iph200ko.a(_authMethodArr, "gssapi-with-mic") &&
									loggedAuthType[5] == false && iph200kl.k && aq() == 5) ||
								(iph200ko.a(_authMethodArr, "keyboard-interactive") &&
									loggedAuthType[4] == false)) {
								am(_authType + " authentication failed.");
								continue;
							}
						}
						string msg = _authType +
							" authentication failed. The following authentication methods are available for this user: " +
							_authMethodList + ".";
						//No valid authentication methods remaining.
						throw new iph200kq(1032, msg);
					}
				}

				// Also reached after a partial-success 51 reply, because that case does not throw.
				am(_authType + " authentication succeeded.");
			}

			if (bte.Equals("zlib@openssh.com")) {
				b1();
			}

			am("Successfully authenticated user for service \"" +
				service + "\".");
			b3 = true;
		}

		/// <summary>
		/// Sends a pty-req (message 98) with want-reply true. The four numbers are character
		/// columns, character rows, pixel width and pixel height. Example: wx=80, hy=24 sends
		/// 80,24,0,0 without screenmode and 0,0,80,24 with it. A 100 reply raises 1033.
		/// </summary>
		protected internal void a(iph200lh channel, string type, int wx, int hy, bool screenmode,
			string termmode) {

			int znum = channel.av();
			am("Attempting to open " + type + " terminal for channel [" + znum + "].");

			iph200fy request = iph200lf.a((byte)98);
			request.l(channel.az());
			request.b("pty-req");
			request.a(true);
			request.b(type);
			request.l((screenmode == true) ? 0 : wx);
			request.l((screenmode == true) ? 0 : hy);
			request.l((screenmode == true) ? wx : 0);
			request.l((screenmode == true) ? hy : 0);
			request.c(iph200ko.e(termmode));

			if (iph200lf.a(a(request, new byte[] { 99, 100 })) == 100) {
				string msg = "Could not open " + type + " terminal for channel [" + znum +
					"].";
				throw new iph200kq(1033, msg);
			}
			am("Successfully opened " + type + " terminal for channel [" + znum + "].");
		}

		/// <summary>
		/// Sends window-change with want-reply false, so v(request) sends it without waiting for a
		/// reply. The dimension fields are filled in the same way as the pty-req.
		/// </summary>
		protected internal void a(iph200lh channel, int wx, int hy, bool screenmode) {
			int znum = channel.av();
			am("Attempting to update terminal size for channel [" + znum + "].");

			iph200fy request = iph200lf.a((byte)98);
			request.l(channel.az());
			request.b("window-change");
			request.a(false);
			request.l((screenmode == true) ? 0 : wx);
			request.l((screenmode == true) ? 0 : hy);
			request.l((screenmode == true) ? wx : 0);
			request.l((screenmode == true) ? hy : 0);
			v(request);
			am("Successfully update terminal size for channel [" + znum + "].");
		}

		/// <summary>
		/// Starts a shell, exec or subsystem request. The command is written with the en() encoding
		/// only when it is non-empty. For a subsystem, the logged name puts the command first;
		/// example: type "subsystem" with command "sftp" is logged as "sftp subsystem".
		/// </summary>
		protected internal void a(iph200lh channel, string type, string command) {
			string sstring = "";
			if (iph200ko.c(type, "subsystem") && command != null && command.Length > 0) {
				sstring = sstring + command + " ";
			}
			sstring = sstring + type;
			int cnum = channel.av();
			am("Attempting to start service \"" + sstring + "\" on channel [" + cnum + "].");

			iph200fy request = iph200lf.a((byte)98);
			request.l(channel.az());
			request.b(type);
			request.a(true);
			if (command != null && command.Length > 0) {
				request.a(command, en());
			}
			if (iph200lf.a(a(request, new byte[] { 99, 100 })) == 100) {
				string msg = "Channel request failed: could not start \"" + sstring +
					"\".";
				throw new iph200kq(1033, msg);
			}
			am("Successfully started service \"" + sstring + "\" on channel [" + cnum + "].");
		}

		/// <summary>
		/// When bsc equals 4, authentication-time messages are handled here: banners are logged,
		/// and a disconnect is reported as error 1032 with its two numbers and text. In every other
		/// stage, packets go to processPacketPostAuth.
		/// </summary>
		protected internal override bool i7(iph200fy packet) {
			if (bsc != 4) {
				return processPacketPostAuth(packet);
			} else {
				switch (iph200lf.a(packet)) {
					case 53: // SSH_MSG_USERAUTH_BANNER
						{
							am("Userauth banner: " + packet.c("UTF-8"));
							break;
						}
					case 64: // SSH_MSG_DISCONNECT
						{
							string _msg = "(" + packet.m() + "." +
								packet.m() + ") " + packet.c("UTF-8");
							gu(1032, _msg);
							break;
						}
					default:
						{
							return base.i7(packet);
						}
				}
				return true;
			}
		}

		/// <summary>
		/// Parses a value of the form "algorithm blob comment". Exactly three space-separated
		/// fields are required. The first is returned through out1 and the second is decoded with
		/// iph200ko.l. Any other shape, or any exception, returns iph200kl.akz.
		/// </summary>
		protected internal byte[] a(string serverKeyIdentity, string[] out1) {
			try {
				if (iph200ko.a(serverKeyIdentity)) {
					return iph200kl.akz;
				}
				string[] splitStr = iph200ko.a(serverKeyIdentity, " ",true,false);
				if (splitStr.Length != 3) {
					return iph200kl.akz;
				}
				if (out1 != null && out1.Length != 0) {
					out1[0] = splitStr[0];
				}
				return iph200ko.l(splitStr[1]);
			} catch (Exception) {
				return iph200kl.akz;
			}
		}

		// Page options
		private const int PAGE_READWRITE = 0x00000004;
		// MapViewOfFile constants
		private const uint FILE_MAP_WRITE = (uint)0x0002;
		private const uint FILE_MAP_READ = (uint)0x0004;
		private const int WM_COPYDATA = 74;

		[DllImport("Kernel32")]
		private static extern IntPtr CreateFileMapping(
							  IntPtr hFile, //Handle file to map
							  uint whatIsThis, // This one is null (0)
							  uint flProtect,  // Provides Read Write Access... 0x00000004 is read/write
							  uint whatIsHere,
							  uint something,
							  string windowName// This is the name of the fileshare we want to create
);

		// Close before exit!
		[DllImport("Kernel32")]
		private static extern int CloseHandle(IntPtr hObject);

		// Map the view of the file
		[DllImport("Kernel32")]
		private static extern IntPtr MapViewOfFile(
		  IntPtr hFileMappingObject,  // Mapping Object
		  uint dwAccessToMap,         // Relationship for Access Permission
		  uint dwFileOffsetHigh,      // Offset Bits
		  uint dwFileOffsetLow,      // Offset Bits
		  uint dwNumberOfBytesToMap
		);

		//Unmap the view
		[DllImport("Kernel32")]
		private static extern int UnmapViewOfFile(IntPtr hFile);

		[DllImport("user32")]
		static extern IntPtr FindWindow(string className, string
		 windowName);

		[DllImport("user32")]
		static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr
		 wParam, ref iph200li lParam);
		// get the shared buffer space to utilize
		private iph200fy PageantAuth(string service, iph200fy _authMethods) {
			// Works in two rounds through a named, pagefile-backed shared mapping of 8192 bytes.
			// The first round lists the agent's keys and offers each to the server until one gets
			// reply 60. The second round has the agent sign the request and sends the result. Each
			// round writes the request, sends the mapping name with WM_COPYDATA, then reads the
			// reply from the same mapping.
			string username = "";
			byte[] keyBlob = null;
			byte[] publicBlob = null;
			IntPtr fileMap = IntPtr.Zero;
			IntPtr mem = IntPtr.Zero;
			IntPtr hPageantWnd = FindWindow("Pageant", "Pageant");

			if (hPageantWnd == IntPtr.Zero) {
				throw new iph200kq("Pageant is not running");
			}
			try {
				string fileMapName = System.IO.Path.GetRandomFileName();
				fileMap = CreateFileMapping(new IntPtr(-1), 0,
					PAGE_READWRITE, 0, 8192, fileMapName);
				if (fileMap == IntPtr.Zero) {
					throw new iph200kq("Failed to CreateFileMapping.");
				}
				IntPtr mem2 = IntPtr.Zero;
				try {
					mem2 = MapViewOfFile(fileMap, FILE_MAP_WRITE, 0, 0,
						8192);
					if (mem2 == IntPtr.Zero) {
						throw new iph200kq("Failed to MapViewOfFile for hWrite.");
					}
					// The length field is 8188, the 8192-byte mapping minus its own 4 bytes.
					// NetworkToHostOrder swaps the bytes on a little-endian host, so WriteInt32
					// stores them big-endian.
					Marshal.WriteInt32(mem2, 0, System.Net.IPAddress.NetworkToHostOrder(8188));
					Marshal.WriteByte(mem2, 4, 11); //SSH2_AGENTC_REQUEST_IDENTITIES
				} finally {
					if (mem2 != IntPtr.Zero) {
						UnmapViewOfFile(mem2);
						mem2 = IntPtr.Zero;
					}
				}

				iph200li cds = new iph200li();
				if (IntPtr.Size == 4) {
					cds.a = new IntPtr(unchecked((int)0x804e50ba));
				} else {
					cds.a = new IntPtr(0x804e50baL);
				}
				// The length includes one extra byte for the terminating NUL of the ANSI copy made
				// just below.
				cds.b = fileMapName.Length + 1;
				try {
					cds.c = Marshal.StringToCoTaskMemAnsi(fileMapName);
					// SendMessage returns only after the target window has handled the message, so
					// the reply is already in the mapping when it is read below and the name
					// buffer can be freed.
					SendMessage(hPageantWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
				} finally {
					if (cds.c != IntPtr.Zero) {
						Marshal.FreeCoTaskMem(cds.c);
						cds.c = IntPtr.Zero;
					}
				}

				mem = MapViewOfFile(fileMap, FILE_MAP_READ, 0, 0, 8192);
				if (mem == IntPtr.Zero) {
					throw new iph200kq("Failed to MapViewOfFile for hRead.");
				}
				if (Marshal.ReadByte(mem, 4) != 12) {
					//SSH2_AGENT_IDENTITIES_ANSWER
					throw new iph200kq("No response from Pageant. Verify this application and Pageant are running under the same user account.");
				}
				// The reply holds a big-endian key count at offset 5. Entries start at offset 9,
				// and each is a 4-byte length, the key blob, a 4-byte length and the comment.
				int num_keys = System.Net.IPAddress.HostToNetworkOrder(Marshal.ReadInt32(mem, 5));
				if (num_keys == 0) {
					throw new iph200kq("No keys are available from Pageant.");
				}
				int curPos = 9;
				for (int i = 0; i < num_keys; i++) {
					int alglen = System.Net.IPAddress.HostToNetworkOrder(Marshal.ReadInt32(mem, curPos));
					curPos += 4;
					publicBlob = new byte[alglen];
					for (int i1 = 0; i1 < alglen; i1++) {
						publicBlob[i1] = Marshal.ReadByte(mem, curPos + i1);
					}
					curPos += alglen;
					int commentlen = System.Net.IPAddress.HostToNetworkOrder(Marshal.ReadInt32(mem, curPos));
					curPos += 4;
					byte[] commentblob = new byte[commentlen];
					for (int i1 = 0; i1 < commentlen; i1++) {
						commentblob[i1] = Marshal.ReadByte(mem, curPos + i1);
					}
					curPos += commentlen;

					iph200ko.d(commentblob);
					iph200fy pubBlob = new iph200fy(publicBlob);
					// username holds the first string inside the key blob. It is sent as the key
					// type field of the request.
					username = pubBlob.o();
					iph200fd pubKey = new iph200fd(99, publicBlob, "", "");
					keyBlob = base.c(pubKey);

					_authMethods = iph200lf.a((byte)50);
					_authMethods.a(user, "UTF-8"); //Send username.
					_authMethods.a(service, "US-ASCII"); //Send service.
					_authMethods.a("publickey", "US-ASCII");//Send "Public key" method name.
					_authMethods.a(false); //Will try to authenticate with public key. 
					_authMethods.b(username); //Key type.
					_authMethods.c(keyBlob); //Public key blob.

					// Retreive the next packet.
					_authMethods = a(_authMethods,
						new byte[] {
						(byte)60, //SSH_MSG_USERAUTH_PK_OK
						(byte)51, //SSH_MSG_USERAUTH_FAILURE
						(byte)52  //SSH_MSG_USERAUTH_SUCCESS
						});

					// The loop stops at the first key answered with 60. If none is, publicBlob,
					// keyBlob and _authMethods are left from the last key tried, and the method
					// ends with the "does not contain" error.
					if (iph200lf.a(_authMethods) == 60) {
						break;
					}
				}
			} finally {
				// Unmap the shared memory
				if (mem != IntPtr.Zero) {
					UnmapViewOfFile(mem);
					mem = IntPtr.Zero;
				}
				//Close the shared memory
				if (fileMap != IntPtr.Zero) {
					CloseHandle(fileMap);
					fileMap = IntPtr.Zero;
				}
			}

			if (_authMethods != null && iph200lf.a(_authMethods) == 60) {
				// Try again with the signature attached.
				_authMethods = iph200lf.a((byte)50);
				_authMethods.a(user, "UTF-8"); //Send username.
				_authMethods.a(service, "US-ASCII"); //Send service.
				_authMethods.a("publickey", "US-ASCII");//Send "Public key" method name.
				_authMethods.a(true); //Include signature.
				_authMethods.b(username); //Key type.
				_authMethods.c(keyBlob); //Public key blob.

				// Now compute the signature with the sign payload.
				iph200fy payload = new iph200fy();
				payload.c(bx());//Negotiated session identifier.
				payload.b(_authMethods.g(5));

				byte[] sign = payload.f();
				try {
					string fileMapName = System.IO.Path.GetRandomFileName();
					fileMap = CreateFileMapping(new IntPtr(-1), 0,
						PAGE_READWRITE, 0, 8192, fileMapName);
					if (fileMap == IntPtr.Zero) {
						throw new iph200kq("Failed to CreateFileMapping.");
					}
					IntPtr mem3 = IntPtr.Zero;
					try {
						mem3 = MapViewOfFile(fileMap, FILE_MAP_WRITE, 0, 0,
						8192);
						if (mem3 == IntPtr.Zero) {
							throw new iph200kq("Failed to MapViewOfFile for hWrite.");
						}
						Marshal.WriteInt32(mem3, 0, System.Net.IPAddress.NetworkToHostOrder(8188));
						Marshal.WriteByte(mem3, 4, (byte)13); //SSH2_AGENTC_SIGN_REQUEST
						Marshal.WriteInt32(mem3, 5, System.Net.IPAddress.NetworkToHostOrder(publicBlob.Length));
						for (int i = 0; i < publicBlob.Length; i++) {
							Marshal.WriteByte(mem3, 9 + i, publicBlob[i]);
						}
						Marshal.WriteInt32(mem3, 9 + publicBlob.Length, System.Net.IPAddress.NetworkToHostOrder(sign.Length));
						for (int i = 0; i < sign.Length; i++) {
							// Request layout: length at 0, type at 4, key length at 5, key at 9,
							// data length at 9+L, data at 13+L. Example: a 279-byte key puts the
							// data length at offset 288 and the data at 292.
							Marshal.WriteByte(mem3, 13 + publicBlob.Length + i, sign[i]);
						}
					} finally {
						if (mem3 != IntPtr.Zero) {
							UnmapViewOfFile(mem3);
							mem3 = IntPtr.Zero;
						}
					}
					iph200li cds = new iph200li();
					if (IntPtr.Size == 4) {
						cds.a = new IntPtr(unchecked((int)0x804e50ba));
					} else {
						cds.a = new IntPtr(0x804e50baL);
					}
					cds.b = fileMapName.Length + 1;
					try {
						cds.c = Marshal.StringToCoTaskMemAnsi(fileMapName);
						SendMessage(hPageantWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
					} finally {
						if (cds.c != IntPtr.Zero) {
							Marshal.FreeCoTaskMem(cds.c);
							cds.c = IntPtr.Zero;
						}
					}
					mem = MapViewOfFile(fileMap, FILE_MAP_READ, 0, 0, 8192);
					if (mem == IntPtr.Zero) {
						throw new iph200kq("Failed to MapViewOfFile for hRead.");
					}
					if (Marshal.ReadByte(mem, 4) != 14) {
						//SSH2_AGENT_SIGN_RESPONSE
						throw new iph200kq("No response from Pageant. Verify this application and Pageant are running under the same user account.");
					}
					// The signature reply holds a big-endian length at offset 5 and the signature
					// bytes from offset 9. They are appended to the request that already carries
					// the signature flag.
					int siglen = System.Net.IPAddress.HostToNetworkOrder(Marshal.ReadInt32(mem, 5));
					byte[] sigblob = new byte[siglen];
					for (int i = 0; i < siglen; i++) {
						sigblob[i] = Marshal.ReadByte(mem, 9 + i);
					}

					_authMethods.c(sigblob);
					_authMethods = a(_authMethods,
						new byte[] {
							(byte)52, //SSH_MSG_USERAUTH_SUCCESS
							(byte)51  //SSH_MSG_USERAUTH_FAILURE
						});
					if (iph200lf.a(_authMethods) == 52) { //SSH_MSG_USERAUTH_SUCCESS
						return _authMethods;
					} else {
						throw new iph200kq("Sign get response SSH_MSG_USERAUTH_FAILURE.");
					}
				} finally {
					if (mem != IntPtr.Zero) {
						UnmapViewOfFile(mem);
						mem = IntPtr.Zero;
					}
					if (fileMap != IntPtr.Zero) {
						CloseHandle(fileMap);
						fileMap = IntPtr.Zero;
					}
				}
			}
			throw new iph200kq("Pageant does not contain the required key.");
		}

		/// <summary>
		/// Builds a date from the 1970-01-01 base through iph200fa.a, with d cast to int, and
		/// formats it for the expiry log message.
		/// </summary>
		private string FormatValidityDate(long d) {
			return (new iph200fa("19700101000000+00:00").a((int)d)).c("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>
		/// Parses an RSA certificate host key. The table starts with the raw blob, an empty CA key
		/// and "True", so a parse failure early on leaves the raw blob in place with "False". After
		/// a full parse, HostKey becomes a plain ssh-rsa blob and CAKey the CA blob, even when the
		/// date or signature check failed.
		/// </summary>
		protected internal Hashtable c(byte[] sHostKey) {
			Hashtable returnVal = new Hashtable();
			iph200kr.a(returnVal, "HostKey", sHostKey);
			iph200kr.a(returnVal, "CAKey", iph200kl.akz);
			iph200kr.a(returnVal, "Result", "True");

			try {
				iph200fy buff = new iph200fy(sHostKey);
				buff.o(); //certAlg
				buff.p(); //nonce
				byte[] e = buff.p();
				byte[] n = buff.p();
				buff.o(8); //serial
				buff.m(); //certType
				buff.o(); //keyId
				buff.p(); //principals
				long validAfter = buff.n();
				long validBefore = buff.n();
				//includes CriticalOptions, Extensions, and reserved
				buff.p();
				buff.p();
				buff.p();
				byte[] signKey = buff.p();
				iph200fy caKeyBlob = new iph200fy(signKey);
				caKeyBlob.o();
				byte[] caE = caKeyBlob.p();
				byte[] caN = caKeyBlob.p();
				//Verify validity dates
				long currentDate = iph200ko.c();
				// The current time must lie within validAfter and validBefore, inclusive. Outside
				// that range, the signature check is skipped and Result is set to False.
				if (currentDate < validAfter || currentDate > validBefore) {
					am("The server host key is expired." + "(" + "valid after: " + FormatValidityDate(validAfter) + "  valid before: " + FormatValidityDate(validBefore) + ").");
					iph200kr.a(returnVal, "Result", "False");
				} else {
					//Verify signature
					int sigCertLen = buff.b();
					buff.d();
					byte[] sig = buff.o(sigCertLen);
					iph200fy _sigBlob = new iph200fy(buff.p());
					_sigBlob.o();
					byte[] sig_e = _sigBlob.p();
					System.Security.Cryptography.RSAParameters csp = new System.Security.Cryptography.RSAParameters { Exponent = caE, Modulus = caN };
					if (!iph200ac.b(csp, sig_e, sig, "SHA1")) {
						am("Failed to verify signed host key.");
						iph200kr.a(returnVal, "Result", "False");
					}
				}
				//Generate and save new host key struct
				iph200fy newKeyBuff = new iph200fy();
				newKeyBuff.b("ssh-rsa");
				newKeyBuff.c(e);
				newKeyBuff.c(n);
				iph200kr.a(returnVal, "HostKey", newKeyBuff.f());
				iph200kr.a(returnVal, "CAKey", signKey);
			} catch (Exception e) {
				am("Failed to parse signed host key: " + iph200kq.d(e));
				iph200kr.a(returnVal, "Result", "False");
			}
			return returnVal;
		}

		/// <summary>
		/// Enforces the key-exchange order through bsc. For group exchange, 31 is accepted only at
		/// stage 1 (moving to 2) and 33 only at stage 2 (moving to 3). For the other exchanges, 31
		/// at stage 1 moves straight to 3. An out-of-order message raises 13003, and other types go
		/// to base.i7.
		/// </summary>
		private bool processPacketPostAuth(iph200fy Packet) {
			// hand off to the algo-specific handler if necessary
			if (iph200ll.b(brw)) {
				switch (iph200lf.a(Packet)) {
					case 31: // SSH_MSG_KEX_DH_GEX_GROUP
						{
							if (bsc != 1) {
								string msg = "Received unexpected message " +
									"SSH_MSG_KEX_DH_GEX_GROUP from server.";
								throw new iph200kq(13003, msg);
							}
							b(Packet);
							bsc = 2;//Change key exchange stage.
							break;
						}
					case 33: // SSH_MSG_KEX_DH_GEX_REPLY
						{
							if (bsc != 2) {
								string msg = "Received unexpected message " +
									"SSH_MSG_KEX_DH_GEX_REPLY from server.";
								throw new iph200kq(13003, msg);
							}
							c(Packet);
							bsc = 3;//Change key exchange stage.
							break;
						}
					default:
						{
							return base.i7(Packet);
						}
				}
				return true;
			}

			if (iph200lf.a(Packet) == 31) // SSH_MSG_KEXDH_REPLY
			{
				if (bsc != 1) {
					string msg = "Received unexpected message " +
						"SSH_MSG_KEXDH_REPLY from server.";
					throw new iph200kq(13003, msg);
				}
				c(Packet);
				bsc = 3;//Change key exchange stage.
			} else {
				return base.i7(Packet);
			}
			return true;
		}

		/// <summary>
		/// Empty hook called before each reconnect attempt. Setting cancel[0] stops reconnection.
		/// </summary>
		protected internal virtual void jw(string host, int port, int attempt, int retriesLeft, int maxRetryCount, int retryInterval, int reserved1, int reserved2, bool[] cancel) {
		}

		public override void gs(int statusCode, string Description) {
			base.gs(statusCode, Description);
			if (clientEvents != null)
				clientEvents.FireConnected(statusCode, Description);
		}

		/// <summary>
		/// Does not call the base. eventType is not forwarded to the handler.
		/// </summary>
		public override void gt(string Connectionevent, int statusCode, string Description, string eventType) {
			if (clientEvents != null)
				clientEvents.FireConnectionStatus(Connectionevent, statusCode, Description);
		}

		/// <summary>
		/// After the base handling and the event, b3 is cleared and every entry is removed from the
		/// channel table, so ai() reports false and no stale channels stay behind.
		/// </summary>
		public override void hp(int statusCode, string Reason) {
			base.hp(statusCode, Reason);
			if (clientEvents != null)
				clientEvents.FireDisconnected(statusCode, Reason);
			b3 = false;
			Hashtable _curChannels = bc();
			IEnumerator _channels = iph200kr.b(_curChannels);
			while (_channels.MoveNext()) {
				String _channelId = (String)_channels.Current;
				_curChannels.Remove(_channelId);
			}
		}

		/// <summary>
		/// Only raises the error event; it does not call the base and does not throw.
		/// </summary>
		public override void gu(int errorCode, string message) {
			if (clientEvents != null)
				clientEvents.FireError(errorCode, message);
		}

		protected internal override void i8(iph200lh channel) {
			if (clientEvents != null)
				clientEvents.FireSSHChannelOpened(channel.av() + "");
		}
		protected internal override void hm(iph200lh channel) {
			if (clientEvents != null)
				clientEvents.FireSSHChannelClosed(channel.av() + "");
		}

		protected internal override void gr(iph200lh channel) {
			if (clientEvents != null)
				clientEvents.FireSSHChannelEOF(channel.av() + "");
		}

		protected internal override void hn(iph200lh channel, iph200fy data) {
			if (clientEvents != null)
				clientEvents.FireSSHChannelData(channel.au(), data.p());
		}

		/// <summary>
		/// The retry array is passed through, so the handler's change to it is seen by the caller.
		/// </summary>
		protected internal override void io(iph200lh channel, string type, iph200fy data, bool[] retry) {
			if (clientEvents != null)
				clientEvents.FireSSHChannelRequest(channel.au(), type, data.f(), retry);
		}

		protected internal override void i9(iph200lh channel, string type, iph200fy data) {
			if (clientEvents != null)
				clientEvents.FireSSHChannelRequested(channel.au(), type, data.f());
		}

		protected internal override void ja(iph200lh channel) {
			if (clientEvents != null)
				clientEvents.FireSSHChannelReadyToSend(channel.au());
		}

		protected internal virtual void j8(string[] data) {
			if (sshEvents != null)
				sshEvents.FireSSHCustomAuth(data);
		}

		/// <summary>
		/// The handler's last value in accept[0] is what c() uses to accept or reject the host key.
		/// </summary>
		protected internal virtual void j6(byte[] hostKey, string fingerPrint, string hostKeyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept) {
			if (sshEvents != null)
				sshEvents.FireSSHServerAuthentication(hostKey, fingerPrint, hostKeyAlgorithm, certSubject, certIssuer, status, accept);
		}

		protected internal override void jb(string message) {
			if (sshEvents != null)
				sshEvents.FireSSHStatus(message);
		}

		public override void jc(int logLevel, string message, string logType) {
			if (sshEvents != null)
				sshEvents.FireLog(logLevel, message, logType);
		}

		/// <summary>
		/// Callers read response[0] back after this call, and both password callers and the
		/// keyboard-interactive loop treat null as "".
		/// </summary>
		protected internal virtual void j7(string name, string instructions, string prompt, string[] response, bool echo) {
			if (sshEvents != null)
				sshEvents.FireSSHKeyboardInteractive(name, instructions, prompt, response, echo);
		}

		/// <summary>
		/// The handler accepts or refuses the server's channel-open request through accept[0].
		/// </summary>
		protected internal override void jd(string channeltype, string content, byte[] data, bool[] accept) {
			if (clientEvents != null) {
				clientEvents.FireSSHChannelOpenRequest(channeltype, content, data, accept);
			}
		}
	}
}
