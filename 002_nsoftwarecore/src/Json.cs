/*
 * Holds the pieces used to describe form-data content and firewall connection settings. ipw200gx
 * is a part whose content comes from a file name, a caller stream or a byte array. Byte arrays are
 * wrapped in an ipw200t that the part owns and closes before replacing it. ipw200gz is a part
 * carrying a name and a plain string value, and both part constructors finish by passing
 * "form-data" to e. ipw200gy stores firewall settings that are locked while its connected flag is
 * set, derives an authorization value from user and password, and compares instances by every
 * setting except that flag.
 */
using System;

using nsoftware.core.j2cs;

namespace nsoftware.core {
    class ipw200gx : ipw200ix {

        /// <summary>
        /// Set only when content came from a byte array; this instance owns it and closes it in
        /// ReleaseBuffer.
        /// </summary>
        private ipw200t bufferStream;
        private string extraValue = "";

        public ipw200gx() : this("", "", null, null) {}

        public ipw200gx(string name, string fileName) : this(name, fileName, null, null) {}

        public ipw200gx(string name, ipw200r stream) : this(name, "", stream, null) {}

        public ipw200gx(string name, byte[] data) : this(name, "", null, data) {}

        /// <summary>
        /// The file name is applied first, then the name, and empty strings skip their step. A
        /// non-empty byte array takes precedence over the stream, so passing both uses the bytes
        /// and ignores the stream.
        /// </summary>
        public ipw200gx(string name, string fileName, ipw200r stream, byte[] data) {
            if (fileName.Length > 0) {
                this.a(fileName);
            }
            if (name.Length > 0) {
                this.d5(name);
            }
            if (data != null && data.Length != 0) {
                this.a(data);
            } else if (stream != null) {
                this.a(stream);
            }
            this.e("form-data");
        }

        protected internal override string ee() {
            return "";
        }

        public string b() {
            return this.r();
        }

        /// <summary>
        /// Returns w() only when content did not come from a byte array; while a wrapped buffer is
        /// held this returns null.
        /// </summary>
        public ipw200r c() {
            if (this.bufferStream == null) {
                return this.w();
            }
            return null;
        }

        public void a(string fileName) {
            this.l(fileName);
            ipw200e file = new ipw200e(fileName);
            this.j(file.c());
            this.e("form-data");
        }

        public void a(nsoftware.core.j2cs.ipw200r stream) {
            this.b(stream);
        }

        public void a(byte[] data) {
            this.a(data, 0, data != null ? data.Length : 0);
        }

        /// <summary>
        /// Any previously wrapped buffer is closed first, so calling with null or a zero length
        /// leaves no buffer held and hands nothing new to b.
        /// </summary>
        public void a(byte[] data, int offset, int length) {
            this.ReleaseBuffer();
            if (data != null && length > 0) {
                this.bufferStream = new ipw200t(data, offset, length);
                this.b(this.bufferStream);
            }
        }

        /// <summary>
        /// Errors from closing are swallowed, and the finally block nulls the field either way, so
        /// a failed close still drops the reference.
        /// </summary>
        private void ReleaseBuffer() {
            if (this.bufferStream != null) {
                try {
                    this.bufferStream.f4();
                    return;
                } catch (Exception ) {
                    return;
                }
                finally {
                    this.bufferStream = null;
                }
            }
        }

        public string d() {
            return this.extraValue;
        }

        /// <summary>
        /// Null is turned into an empty string so d never returns null.
        /// </summary>
        public void b(string value) {
            if (value == null) {
                this.extraValue = "";
                return;
            }
            this.extraValue = value;
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same bufferStream instance with the
        /// original.
        /// </summary>
        public override System.Object Clone() {
            return this.MemberwiseClone();
        }
    }

    class ipw200gy : ipw200pq {

        private string authorization = "";
        private string host = "";
        private string password = "";
        /// <summary>
        /// Changed only through c(bool); while true, each setter that checks it throws error 211
        /// instead of changing the value.
        /// </summary>
        private bool connected;
        private int port;
        private int firewallType;
        private string user = "";
        private bool autoDetect;
        private string firstOption = "";
        private string secondOption = "";
        private bool enabledFlag = true;

        public ipw200gy() {}

        public string b() {
            return this.authorization;
        }

        public string c() {
            return this.host;
        }

        public string d() {
            return this.password;
        }

        public int e() {
            return this.port;
        }

        public int f() {
            return this.firewallType;
        }

        public string g() {
            return this.user;
        }

        public bool h() {
            return this.connected;
        }

        public bool i() {
            return this.autoDetect;
        }

        public string j() {
            return this.firstOption;
        }

        public string k() {
            return this.secondOption;
        }

        /// <summary>
        /// Setting authorization directly leaves user and password untouched; a later change to
        /// either of them recomputes and overwrites this value.
        /// </summary>
        public void a(string value) {
            if (this.connected) {
                throw new ipw200p1(211, "Cannot change Firewall Authorization while connected.");
            }
            this.authorization = value != null ? value : "";
        }

        public void b(string value) {
            if (this.connected) {
                throw new ipw200p1(211, "Cannot change Firewall Host while connected.");
            }
            this.host = value != null ? value : "";
        }

        public void c(string value) {
            if (this.connected) {
                throw new ipw200p1(211, "Cannot change Firewall Password while connected.");
            }
            this.password = value != null ? value : "";
            this.UpdateAuthorization();
        }

        public void a(int value) {
            if (this.connected) {
                throw new ipw200p1(211, "Cannot change Firewall Port while connected.");
            }
            this.port = value;
        }

        /// <summary>
        /// A default port is picked only when the port is still 0. Type 1 gives 80 and any other
        /// nonzero type gives 1080, so b(2) with port 0 sets port 1080. Type 0 leaves the port at
        /// 0, and a port set earlier is kept.
        /// </summary>
        public void b(int value) {
            if (this.connected) {
                throw new ipw200p1(211, "Cannot change Firewall Type while connected.");
            }
            this.firewallType = value;
            if (this.port == 0 && value != 0) {
                this.port = value == 1 ? 80 : 1080;
            }
        }

        public void d(string value) {
            if (this.connected) {
                throw new ipw200p1(211, "Cannot change Firewall User while connected.");
            }
            this.user = value != null ? value : "";
            this.UpdateAuthorization();
        }

        public void a(bool value) {
            if (this.connected) {
                throw new ipw200p1(211, "Cannot change Firewall AutoDetect while connected.");
            }
            this.autoDetect = value;
        }

        /// <summary>
        /// Unlike the other setters, the two option setters skip the connected check and store the
        /// value as given.
        /// </summary>
        public void e(string value) {
            this.firstOption = value;
        }

        public void f(string value) {
            this.secondOption = value;
        }

        /// <summary>
        /// Runs after user or password changes. When both are empty the value is cleared. Otherwise
        /// the text user + ":" + password is fed to an ipw200i0 configured with 1 and 65535, and
        /// ipw200p1 errors from i(2) are ignored. The output of u(), converted by ipw200pz.f,
        /// becomes the authorization. For user "a" and an empty password the input text is "a:".
        /// </summary>
        private void UpdateAuthorization() {
            if (this.user.Length == 0 && this.password.Length == 0) {
                this.authorization = "";
                return;
            }
            ipw200i0 encoder = new ipw200i0(null, new object());
            encoder.g(1);
            encoder.h(65535);
            encoder.a(ipw200pz.h((this.user + ":") + this.password));
            try {
                encoder.i(2);
            } catch (ipw200p1 ) {
            }
            this.authorization = ipw200pz.f(encoder.u());
        }

        public bool l() {
            return this.enabledFlag;
        }

        public void b(bool value) {
            this.enabledFlag = value;
        }

        public void c(bool value) {
            this.connected = value;
        }

        /// <summary>
        /// Compares every setting except the connected flag, so a connected and a disconnected
        /// instance with the same settings are equal. GetHashCode XORs the same fields so the two
        /// stay consistent.
        /// </summary>
        public override bool Equals(Object obj) {
            if ((object)this == obj) {
                return true;
            }
            if (!(obj is ipw200gy)) {
                return false;
            }
            ipw200gy other = (ipw200gy)obj;
            return this.authorization.Equals(other.authorization) && this.host.Equals(other.host) && this.password.Equals(other.password) && this.user.Equals(other.user) && this.firstOption.Equals(other.firstOption) && this.secondOption.Equals(other.secondOption) && this.autoDetect == other.autoDetect && this.port == other.port && this.firewallType == other.firewallType && this.enabledFlag == other.enabledFlag;
        }

        public override int GetHashCode() {
            return this.authorization.GetHashCode() ^ this.host.GetHashCode() ^ this.password.GetHashCode() ^ this.user.GetHashCode() ^ this.firstOption.GetHashCode() ^ this.secondOption.GetHashCode() ^ this.autoDetect.GetHashCode() ^ this.port.GetHashCode() ^ this.firewallType.GetHashCode() ^ this.enabledFlag.GetHashCode();
        }
    }

    class ipw200gz : ipw200ix {

        private string fieldValue;
        private bool valueFlag;

        public ipw200gz() : this("", "") { }

        public ipw200gz(string name, string value) {
            this.d5(name);
            this.a(value);
            this.e("form-data");
        }

        protected internal override string ee() {
            return "";
        }

        public string a() {
            return this.fieldValue;
        }

        public void a(string value) {
            this.fieldValue = value;
        }

        /// <summary>
        /// Records ipw200pz.c(text) in valueFlag before passing the text to the base, then empties
        /// btv afterwards.
        /// </summary>
        public override void ef(string text) {
            this.valueFlag = ipw200pz.c(text);
            base.ef(text);
            this.btv.Clear();
        }

        /// <summary>
        /// Passes text to the base without updating valueFlag or clearing btv, unlike ef.
        /// </summary>
        public void b(string text) {
            base.ef(text);
        }

        public bool b() {
            return this.valueFlag;
        }

        /// <summary>
        /// Shallow copy; reference fields stay shared with the original.
        /// </summary>
        public override System.Object Clone() {
            return this.MemberwiseClone();
        }
    }
}
