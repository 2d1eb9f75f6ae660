/*
 * Holds the server-side SSH settings, accepts them by name through h6, and copies them into each
 * connection object when h7 creates it. Channels from all connections share one table keyed by
 * channel id. An entry is added when a channel opens or when b(connectionId, channelType) creates
 * one, and removed when it closes or its connection disconnects. Callbacks from connections arrive
 * through the virtual methods near the end and are passed on only when the owner implements
 * ISshdaemonEvents. Listening can only start through h4 once a server certificate with ae() true
 * is set.
 */
namespace nsoftware.core {
    using System;
    using System.Collections;

    using nsoftware.core.j2cs;
    using Stream = System.IO.Stream;


    internal class iph200lm : iph200f6 {


        // SSH Server properties

        private string[] keyExchangeAlgorithms = iph200ll.l;    // Key Exchange Algorithms
        private string[] publicKeyAlgorithms = iph200ll.p;      // Public Key Algorithms
        private string[] encryptionAlgorithms = iph200ll.m;     // Encryption Algorithms
        private string[] macAlgorithms = iph200ll.o;            // MAC Algorithms
        private string[] compressionAlgorithms = iph200ll.n;    // Compression Algorithms

        private iph200fd serverCertificate = null;         // Server Certificate
        /// <summary>
        /// Shared by all connections and keyed by each channel's au() id; a(string, int, byte[])
        /// tells channel ids from connection ids by a ".".
        /// </summary>
        private Hashtable channels = new Hashtable();    // Channels

        private string serverSSHVersion = "";               // Server SSH Version
        private string authMethods = "password,publickey";     // Auth Methods
        private bool shutdownOnEOF = false;              // ShutdownOnEOF
        /// <summary>
        /// 1073741824 is 2^30; each connection receives it through c(w()) in h7.
        /// </summary>
        private long keyRenegotiationThreshold = 1073741824L;        // Key Renegotiation Threshold
        private iph200f kdcList = new iph200f();       // KDC List
        private string gssClientPrincipal = "";               // Gss Client Principal
        private int gssapiMechanisms = 0;                   // GSSAPI Mechanisms
        private string kerberosSPN = "";               // Kerberos SPN
        private bool logDebug = false;              // Log Debugging
        private int maxAuthAttempts = 3;                  // Max Auth Attempts
        private bool utf8Auth = true;               // Utf8
        /// <summary>
        /// 0 turns off the per-connection tick forwarding in df(int); any positive value turns it
        /// on.
        /// </summary>
        private int keepAliveInterval = 0;                  // ServerKeepAliveInterval
        private int keepAliveCountMax = 5;                  // ServerKeepAliveCount
        private int logLevel = 1;                  // Log Level
        /// <summary>
        /// Comma-separated patterns that f(string) checks every version string against. initialize
        /// resets neither this field nor logDebug nor the two keep-alive fields, so all four
        /// survive h5.
        /// </summary>
        private string sshVersionPattern = "*SSH-1.99-*,*SSH-2.0-*";     // Server SSH Version String Pattern


        // Notifications

        private ISshdaemonEvents events = null;

        /// <summary>
        /// events stays null unless owner implements ISshdaemonEvents; the forwarding methods then
        /// do only their own bookkeeping.
        /// </summary>
        public iph200lm(object owner, object context): base(owner, context) {
            if (owner is ISshdaemonEvents)
                events = (ISshdaemonEvents) owner;
            this.initialize();
        }

        /// <summary>
        /// Restores defaults and is also called by h5 after the base reset. dx(22) and jj(60) go to
        /// the base, jj through the override below. f validates the version string against the
        /// current sshVersionPattern, so a pattern set earlier that rejects this string makes the
        /// reset throw code 1002.
        /// </summary>
        private void initialize() {
            channels = new Hashtable();
            keyExchangeAlgorithms = iph200ll.l;    // Key Exchange Algorithms
            publicKeyAlgorithms = iph200ll.p;    // Public Key Algorithms
            encryptionAlgorithms = iph200ll.m;    // Encryption Algorithms
            macAlgorithms = iph200ll.o;    // MAC Algorithms
            compressionAlgorithms = iph200ll.n;    // Compression Algorithms
            serverCertificate = null;          // Server Certificate
            serverSSHVersion = "";               // Server SSH Version
            authMethods = "password,publickey";     // Auth Methods
            shutdownOnEOF = false;              // ShutdownOnEOF
            keyRenegotiationThreshold = 1073741824L;        // Key Renegotiation Threshold
            kdcList = new iph200f();       // KDC List
            gssClientPrincipal = "";               // Gss Client Principal
            gssapiMechanisms = 0;                   // GSSAPI Mechanisms
            kerberosSPN = "";               // Kerberos SPN
            maxAuthAttempts = 3;                  // Max Auth Attempts
            utf8Auth = true;               // Utf8
            logLevel = 1;                  // Log Level
            this.dx(22);
            this.jj(60);
            this.f("SSH-2.0-BribeNex SSH Daemon 2020");
        }

        public bool e() {
            return utf8Auth;
        }

        public iph200fd f() {
            return serverCertificate;
        }

        public string[] g() {
            return compressionAlgorithms;
        }

        public string[] h() {
            return encryptionAlgorithms;
        }

        public string[] i() {
            return keyExchangeAlgorithms;
        }

        public string[] j() {
            return macAlgorithms;
        }

        /// <summary>
        /// Picks host key names from the certificate's al() type. Type 1 gives ssh-rsa; 3 gives an
        /// ecdsa name chosen by the key's t of 0, 1 or 2; 4 gives ssh-ed25519 or ssh-ed448 for t of
        /// 3 or 4; any other type gives ssh-dss. For the rsa and dss cases, a0() false also adds
        /// the x509v3 form. The configured list is then filtered down to these names, keeping its
        /// own order.
        /// </summary>
        public string[] k() {
            string[] keyAlgorithms = null;
            if (serverCertificate != null) {
                if (serverCertificate.al() == 1) {
                    if (serverCertificate.a0())
                        keyAlgorithms = new string[] { "ssh-rsa" };
                    else
                        keyAlgorithms = new string[] { "ssh-rsa", "x509v3-sign-rsa" };
                } else if (serverCertificate.al() == 3) {
                    iph200ap ecKey = (iph200ap) iph200lf.a(serverCertificate, false);
                    if (ecKey.t == 0)
                        keyAlgorithms = new string[] { "ecdsa-sha2-nistp256" };
                    else if (ecKey.t == 1)
                        keyAlgorithms = new string[] { "ecdsa-sha2-nistp384" };
                    else if (ecKey.t == 2)
                        keyAlgorithms = new string[] { "ecdsa-sha2-nistp521" };
                }
                else if (serverCertificate.al() == 4) {
                    iph200ap edKey = (iph200ap) iph200lf.a(serverCertificate, false);
                    if (edKey.t == 3)
                        keyAlgorithms = new string[] { "ssh-ed25519" };
                    else if (edKey.t == 4)
                        keyAlgorithms = new string[] { "ssh-ed448" };
                }
                else if (serverCertificate.a0())
                    keyAlgorithms = new string[] { "ssh-dss" };
                else
                    keyAlgorithms = new string[] { "ssh-dss", "x509v3-sign-dss" };
            }
            // With no certificate, or with an ecdsa or ed key whose t matched no case, the
            // candidates stay null and the configured list is returned unfiltered.
            if (keyAlgorithms == null)
                return publicKeyAlgorithms;

            iph200f supported = new iph200f();
            for (int index = 0; index < publicKeyAlgorithms.Length; index++) {
                string algorithm = publicKeyAlgorithms[index];
                object[] candidates = keyAlgorithms;
                if (iph200ko.b(candidates, algorithm) >= 0)
                    supported.Add(algorithm);
            }
            // When the configured list shares no name with the candidates, the candidates
            // themselves are returned. With an al() 1 certificate and a0() false, a configured
            // list of ssh-ed25519, ssh-rsa gives ssh-rsa, while ssh-ed25519 alone gives ssh-rsa,
            // x509v3-sign-rsa.
            if (supported.a() > 0) {
                string[] result = new string[supported.a()];
                for (int position = 0; position < supported.a(); position++) {
                    result[position] = (string) supported.b(position);
                }
                return result;
            }
            return keyAlgorithms;
        }

        /// <summary>
        /// This method and the next four join the algorithm lists with "," so h6 can report them.
        /// </summary>
        public string l() {
            return iph200ko.a(",", this.g());
        }

        public string m() {
            return iph200ko.a(",", this.h());
        }

        public string n() {
            return iph200ko.a(",", this.i());
        }

        public string o() {
            return iph200ko.a(",", this.j());
        }

        public string p() {
            return iph200ko.a(",", this.k());
        }

        public int q() {
            return keepAliveInterval;
        }

        public int r() {
            return keepAliveCountMax;
        }

        public string s() {
            return gssClientPrincipal;
        }
        /// <summary>
        /// null is stored as "", so s() never returns null.
        /// </summary>
        public void d(string principal) {
            gssClientPrincipal = principal != null ? principal :"";
        }

        public iph200f t() {
            return kdcList;
        }

        public int u() {
            return gssapiMechanisms;
        }

        public void b(int mechanisms) {
            gssapiMechanisms = mechanisms;
        }

        public override string je() {
            return kerberosSPN;
        }

        public void e(string spn) {
            kerberosSPN = spn;
        }

        public override int ip() {
            return logLevel;
        }

        public override void iq(int level) {
            logLevel = level;
        }

        public bool v() {
            return logDebug;
        }

        public void a(long threshold) {
            keyRenegotiationThreshold = threshold;
        }

        public long w() {
            return keyRenegotiationThreshold;
        }

        /// <summary>
        /// Base reset first, then this class's defaults through initialize.
        /// </summary>
        public override void h5() {
            base.h5();
            this.initialize();
        }

        /// <summary>
        /// Gets or sets one named setting. When setting.c() is true, the current value comes back
        /// as a string; otherwise the value is applied and "" is returned. Names not listed here go
        /// to base.h6. List settings are parsed as comma lists by h(string) through l(string), and
        /// ServerSSHVersion goes through f(string), which can throw.
        /// </summary>
        protected internal override string h6(iph200km setting) {
            if (setting.a("ServerSSHVersion") || setting.a("ServerSSHVersionString")) {
                if (setting.c())
                  return x();
                this.f(setting.e());
            }
            else
            if (setting.a("ShutdownChannelOutputOnEOF") || setting.a("ShutdownChannelOnEOF")) {
                if (setting.c())
                  return shutdownOnEOF + "";
                shutdownOnEOF = setting.g();
            }
            else
            if (setting.a("SSHEncryptionAlgorithms")) {
                if (setting.c())
                  return m();
                i(setting.e());
            }
            else
            if (setting.a("SSHMacAlgorithms")) {
                if (setting.c())
                  return o();
                k(setting.e());
            }
            else
            if (setting.a("SSHCompressionAlgorithms")) {
                if (setting.c())
                  return l();
                h(setting.e());
            }
            else
            if (setting.a("SSHKeyExchangeAlgorithms")) {
                if (setting.c())
                  return n();
                j(setting.e());
            }
            else
            if (setting.a("SSHPublicKeyAlgorithms")) {
                if (setting.c())
                  return p();
                l(setting.e());
            }
            else
            if (setting.a("GSSAPIMechanisms")) {
                if (setting.c())
                  return u() + "";
                b(setting.h());
            }
            else
            if (setting.a("KerberosSPN")) {
                if (setting.c())
                  return je();
                e(setting.e());
            }
            else
            if (setting.a("LogDebug")) {
                if (setting.c())
                  return logDebug + "";
                logDebug = setting.g();
            }
            else
            if (setting.a("LogSSHPackets")) {
                // LogSSHPackets and LogSSHPacketsBytes map onto logLevel. true sets it to 3; false
                // lowers it to at most 1 or 2 and never raises it. Reads report whether the level
                // is above 1 or above 2. For example, level 3 with LogSSHPackets false becomes 1,
                // and level 0 stays 0.
                if (setting.c())
                  return (logLevel > 1) + "";
                if (setting.g())
                    logLevel = 3;
                else
                    logLevel = logLevel < 1 ? logLevel : 1;
            }
            else
            if (setting.a("LogSSHPacketsBytes")) {
                if (setting.c())
                  return (logLevel > 2) + "";
                if (setting.g())
                    logLevel = 3;
                else
                    logLevel = logLevel < 2 ? logLevel : 2;
            }
            else
            if (setting.a("KeyRenegotiationThreshold")) {
                if (setting.c())
                  return w() + "";
                a(setting.i());
            }
            else
            if (setting.a("MaxAuthAttempts")) {
                if (setting.c())
                  return maxAuthAttempts + "";
                maxAuthAttempts = setting.h();
            }
            else
            if (setting.a("UserAuthBanner")) {
                // setting.b() is used as a connection id; if b(id) finds no connection, nothing is
                // read or written and "" is returned.
                string bannerConnectionId = setting.b();
                iph200lk bannerConnection = (iph200lk) b(bannerConnectionId);
                if (bannerConnection != null) {
                    if (setting.c())
                      return bannerConnection.u();
                    bannerConnection.m(setting.e());
                }
            }
            else
            if (setting.a("KeyboardInteractivePrompts")) {
                string promptConnectionId = setting.b();
                iph200lk promptConnection = (iph200lk) b(promptConnectionId);
                if (promptConnection != null) {
                    if (setting.c())
                      return promptConnection.x();
                    promptConnection.n(setting.e());
                }
            }
            else
            if (setting.a("AcceptData") && !iph200ko.a(setting.b())) {
                if (setting.c())
                  return m(setting.b()).a3() + "";
                m(setting.b()).p(setting.g());
            }
            else
            if (setting.a("Utf8Auth")) {
                if (setting.c())
                  return utf8Auth + "";
                utf8Auth = setting.g();
            }
            else
            if (setting.a("SSHKeepAliveInterval")) {
                if (setting.c())
                  return keepAliveInterval + "";
                keepAliveInterval = setting.h();
            }
            else
            if (setting.a("SSHKeepAliveCountMax")) {
                if (setting.c())
                  return keepAliveCountMax + "";
                keepAliveCountMax = setting.h();
            }
            else
            if (setting.a("LogLevel")) {
                if (setting.c())
                  return logLevel + "";
                logLevel = setting.h();
            }
            else
            if (setting.a("SSHVersionPattern")) {
                if (setting.c())
                  return sshVersionPattern;
                sshVersionPattern = setting.f();
            }
            else
              return base.h6(setting);
            return "";
        }

        public string x() {
            return serverSSHVersion;
        }
        /// <summary>
        /// A version string matching no part of sshVersionPattern is rejected with iph200kq 1002,
        /// and the stored string stays unchanged.
        /// </summary>
        public void f(string version) {
            if (!iph200lf.a(version, sshVersionPattern)) {
                string message = "Unrecognized remote SSH version string format: " + version;
                throw new iph200kq(1002, message);
            }
            serverSSHVersion = version;
        }

        public string y() {
            return authMethods;
        }
        public void g(string methods) {
            authMethods = methods;
        }

        /// <summary>
        /// Only negative values throw code 202; 0 is accepted.
        /// </summary>
        public override void jj(int timeout) {
            if (timeout < 0) {
                throw new iph200kq(202, "DefaultTimeout must be a positive value.");
            }
            base.jj(timeout);
        }
        public void a(iph200fd certificate) {
            serverCertificate = certificate;
        }
        /// <summary>
        /// Each string setter splits on ",": h handles compression, i encryption, j key exchange, k
        /// MAC and l public key. The array setters below pass the list through iph200ll before
        /// storing it.
        /// </summary>
        public void h(string list) {
            a(iph200ko.a(list, ",", true));
        }
        public void i(string list) {
            b(iph200ko.a(list, ",", true));
        }
        public void j(string list) {
            c(iph200ko.a(list, ",", true));
        }
        public void k(string list) {
            d(iph200ko.a(list, ",", true));
        }
        public void l(string list) {
            e(iph200ko.a(list, ",", true));
        }

        public void a(string[] algorithms) {
            compressionAlgorithms = iph200ll.f(algorithms);
        }
        public void b(string[] algorithms) {
            encryptionAlgorithms = iph200ll.e(algorithms);
        }
        public void c(string[] algorithms) {
            keyExchangeAlgorithms = iph200ll.d(algorithms);
        }
        public void d(string[] algorithms) {
            macAlgorithms = iph200ll.b(algorithms);
        }
        public void e(string[] algorithms) {
            publicKeyAlgorithms = iph200ll.a(algorithms);
        }
        public Hashtable z() {
            return channels;
        }
        /// <summary>
        /// Nothing happens when the requested state already equals an(). Turning listening on needs
        /// a certificate with ae() true, otherwise code 1301 is thrown; turning it off is never
        /// checked.
        /// </summary>
        public override void h4(bool listening) {
            if (listening == an())
                return;

            if (listening == true) {
                if (serverCertificate == null || serverCertificate.ae() == false)
                    throw new iph200kq(1301, "No server certificate specified or no private key found.");
            }
            base.h4(listening);
        }

        /// <summary>
        /// An unknown id throws code 1021 instead of returning null, so every caller of m(string)
        /// fails the same way.
        /// </summary>
        public iph200lh m(string channelId) {
            if (channels.ContainsKey(channelId) == false) {
                throw new iph200kq(1021, "Invalid channel id.");
            }
            return (iph200lh) iph200kr.a(channels, channelId);
        }

        /// <summary>
        /// Calls a8() and then a7() on the channel, in that order; ia uses this when shutdownOnEOF
        /// is set.
        /// </summary>
        public void n(string channelId) {
            iph200lh channel = this.m(channelId);
            channel.a8();
            channel.a7();
        }

        /// <summary>
        /// This method and the next two pass their arguments straight to iph200lo.
        /// </summary>
        public byte[] a(byte[] data, string format) {
            return iph200lo.b(data, format);
        }

        public string b(byte[] data, string format) {
            return iph200lo.a(data, format);
        }

        public byte[] a(byte[] data, string format, string value) {
            return iph200lo.a(data, format, value);
        }

        /// <summary>
        /// Hands data to the channel's j(); an unknown channel id throws code 1021 from m(string).
        /// </summary>
        public void a(string channelId, byte[] data) {
            m(channelId).j(data);
        }

        /// <summary>
        /// An id without "." is treated as a connection id, and the packet carries only payload. An
        /// id with a "." is treated as a channel id, and channel.az() is written before payload.
        /// Both paths pass eb() == 0 as the third argument.
        /// </summary>
        public void a(string id, int messageType, byte[] payload) {
            iph200fy packet = iph200lf.a((byte) messageType);
            if (id.IndexOf('.') == -1) {
                iph200lk connection = (iph200lk) b(id);
                packet.b(payload);
                connection.b(packet, false, eb() == 0);
            } else {
                iph200lh channel = m(id);
                packet.l(channel.az());
                packet.b(payload);
                channel.a(packet, false, eb() == 0);
            }
        }

        /// <summary>
        /// An unknown connection id is ignored.
        /// </summary>
        public void o(string connectionId) {
            iph200lk connection = (iph200lk) b(connectionId);
            if (connection != null) {
                connection.bt();
            }
        }

        /// <summary>
        /// Opens a channel from the server side on an existing connection, registers it under its
        /// au() id and returns that id; an unknown connection throws code 1021.
        /// </summary>
        public string b(string connectionId, string channelType) {
            iph200lk connection = (iph200lk) b(connectionId);
            if (connection != null) {
                iph200lh channel = connection.jf(channelType);
                ((iph200lf) connection).a(channel, (object[]) null);
                iph200kr.a(channels, channel.au(), channel);
                return channel.au();
            } else {
                throw new iph200kq(1021, "Invalid connection id.");
            }
        }

        /// <summary>
        /// Called for each accepted socket. It builds the connection and copies into it the
        /// certificate, all five algorithm lists, the version string, GSSAPI and Kerberos settings,
        /// logging, auth methods, renegotiation threshold, auth attempts and keep-alive values.
        /// When ea() is non-empty the connection also gets ea() + "_" + connectionId, so "log" and
        /// "7" give "log_7".
        /// </summary>
        protected internal override iph200f7 h7(System.Net.Sockets.Socket socket, string connectionId) {
            iph200lk connection = new iph200lk(this, socket, connectionId);
            connection.b(serverCertificate);
            connection.b(this.g());
            connection.c(this.h());
            connection.d(this.i());
            connection.e(this.j());
            connection.f(this.k());
            connection.ae(serverSSHVersion);
            connection.c(u());
            connection.l(je());
            connection.a2("LogDebug=" + v());
            connection.iq(ip());
            connection.k(y());
            ((iph200lf) connection).c(w());
            connection.d(maxAuthAttempts);
            connection.h(q());
            connection.i(r());

            if (this.ea().Length > 0)
                connection.a0(ea() + "_" + connectionId);

            return connection;
        }

        /// <summary>
        /// Runs base.df first. It then iterates over a clone of arf, so connections added or
        /// removed during a df call cannot invalidate the enumerator. Only connections whose ay()
        /// is above 0 receive the tick.
        /// </summary>
        internal override void df(int tick) {
            base.df(tick);

            if (keepAliveInterval > 0) {
                Hashtable hashtable = (Hashtable)arf.Clone();
                IEnumerator enumerator = iph200kr.b(hashtable);

                while (enumerator.MoveNext()) {
                    object key = enumerator.Current;
                    iph200lk connection = (iph200lk)iph200kr.a(hashtable, key);
                    if (connection != null && connection.ay() > 0)
                        connection.df(tick);
                }
            }
        }
        protected internal override void jk(object connection) {
            ((iph200lk) connection).gp();
        }

        /// <summary>
        /// Without events, accept keeps whatever the caller put in it.
        /// </summary>
        protected internal override void h8(string remoteHost, int remotePort, bool[] accept) {
            if (events != null)
                events.FireConnectionRequest(remoteHost, remotePort, accept);
        }

        /// <summary>
        /// When shutdownOnEOF is set, n(channelId) runs before the event fires.
        /// </summary>
        public virtual void ia(string connectionId, string channelId) {
            if (shutdownOnEOF)
                n(channelId);

            if (events != null)
                events.FireSSHChannelEOF(connectionId, channelId);
        }

        /// <summary>
        /// The handler fills accept, partialSuccess and availableMethods; without events they stay
        /// as the caller set them.
        /// </summary>
        public virtual void ib(string connectionId, string user, string service, string authMethod, string authParam, bool[] accept, bool[] partialSuccess, string[] availableMethods, string keyAlgorithm) {
            if (events != null)
                events.FireSSHUserAuthRequest(connectionId, user, service, authMethod, authParam, accept, partialSuccess, availableMethods, keyAlgorithm);
        }

        public virtual void ic(string connectionId, string channelId, string service, byte[] parameters, bool[] accept) {
            if (events != null)
                events.FireSSHChannelOpenRequest(connectionId, channelId, service, parameters, accept);
        }

        public virtual void id(string connectionId, string channelId, byte[] data) {
            if (events != null)
                events.FireSSHChannelDataIn(connectionId, channelId, data);
        }

        /// <summary>
        /// success is filled by the handler; without events it keeps the caller's value.
        /// </summary>
        public virtual void ie(string connectionId, string channelId, string requestType, byte[] packet, bool[] success) {
            if (events != null)
                events.FireSSHChannelRequest(connectionId, channelId, requestType, packet, success);
        }

        public virtual void @if(string connectionId, string channelId, string requestType, byte[] packet) {
            if (events != null)
                events.FireSSHChannelRequested(connectionId, channelId, requestType, packet);
        }

        public virtual void ig(string connectionId, string service, bool[] accept) {
            if (events != null)
                events.FireSSHServiceRequest(connectionId, service, accept);
        }

        public virtual void c(string connectionId, string channelId) {
            if (events != null)
                events.FireSSHChannelReadyToSend(connectionId, channelId);
        }

        public virtual void ih(string connectionId, string message) {
            if (events != null)
                events.FireSSHStatus(connectionId, message);
        }

        public virtual void ii(string connectionId, int level, string message, string logType) {
            if (events != null)
                events.FireLog(connectionId, level, message, logType);
        }

        /// <summary>
        /// Removes the channel from the shared table before firing, so the handler can no longer
        /// find it through m(string).
        /// </summary>
        public virtual void ij(string connectionId, iph200lh channel) {
            channels.Remove(channel.au());
            if (events != null)
                events.FireSSHChannelClosed(connectionId, channel.au());
        }

        /// <summary>
        /// Registers the channel before firing, so the handler can already look it up with
        /// m(string).
        /// </summary>
        public virtual void a(string connectionId, iph200lh channel) {
            iph200kr.a(channels, channel.au(), channel);
            if (events != null)
                events.FireSSHChannelOpened(connectionId, channel.au());
        }

        protected internal override void ik(string connectionId, int statusCode, string description) {
            if (events != null)
                events.FireConnected(connectionId, statusCode, description);
        }

        /// <summary>
        /// Removes every channel in the connection's bc() table from the shared table before
        /// FireDisconnected. b(connectionId) must still return the connection, because its result
        /// is used without a null check.
        /// </summary>
        protected internal override void il(string connectionId, int statusCode, string description) {
            IEnumerator enumerator = iph200kr.a(((iph200lk) b(connectionId)).bc().Values);
            while (enumerator.MoveNext()) {
                iph200lh channel = (iph200lh) enumerator.Current;
                if (channel != null) {
                    channels.Remove(channel.au());
                }
            }
            if (events != null)
                events.FireDisconnected(connectionId, statusCode, description);
        }

        /// <summary>
        /// Empty virtual hooks that do nothing unless overridden.
        /// </summary>
        public virtual void a(string connectionId, string channelId, int[] values, bool[] accept) {
        }

        public virtual void a(string connectionId, string channelId, int value) {
        }
    }
}
