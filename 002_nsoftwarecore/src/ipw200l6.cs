/*
 * Handles one entry made of an identifier member, a content member under ipw200m3(160) and an
 * optional attribute set under tag 49. The decoded type of the content depends on the identifier
 * string, so decoding reads the identifier first, then picks ipw200mb, ipw200md or ipw200ma. It
 * looks for the attribute set only while bytes remain.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
    internal class ipw200l6 : ipw200ey {
        private volatile bool optionalChecked;
        internal ipw200l7 dvv = new ipw200l7();
        internal ipw200m3 b = new ipw200m3(160);
        internal ipw200l9 c = new ipw200l9();

        public ipw200l6() {
            bcy = 48;
        }

        public override void cw(ipw200fb output) {
            ipw200fb content = new ipw200fb();
            dvv.cw(content);
            b.cw(content);
            if (c.b()) {
                // Passes 49, the same value c's constructor puts in bcy, just before c is written.
                c.b(49);
                c.cw(content);
            }
            content.h(bcy);
            output.a(content.ac());
        }

        protected internal override int cx(byte[] data, int offset) {
            offset = dvv.ir(data, offset);
            if (!dvv.j) {
                return offset;
            }
            // The identifier's bde string selects the content class, and each of the three strings
            // maps to exactly one class.
            if (dvv.bde.Equals("1.2.840.113549.1.12.10.1.2")) {
                offset = b.a(data, offset, new ipw200mb());
                if (!dvv.j) {
                    return offset;
                }
            } else if (dvv.bde.Equals("1.2.840.113549.1.12.10.1.3")) {
                offset = b.a(data, offset, new ipw200md());
                if (!dvv.j) {
                    return offset;
                }
            } else if (dvv.bde.Equals("1.2.840.113549.1.12.10.1.1")) {
                offset = b.a(data, offset, new ipw200ma());
                if (!dvv.j) {
                    return offset;
                }
            } else {
                new ipw200p1(224, "Unrecognized Content-Type object identifier " + dvv.bde);
            }
            // When the content runs to the end of the input, checkOptional is skipped and c keeps
            // its previous presence setting.
            if (offset < data.Length) {
                if (!optionalChecked) {
                    checkOptional(data, offset);
                }
                if (c.b()) {
                    offset = c.ir(data, offset);
                }
            }
            offset = f(data, offset);
            return offset;
        }

        /// <summary>
        /// Presence is set both ways: tag byte 49 means the set follows and any other byte means it
        /// does not. The decision is made once per instance.
        /// </summary>
        private void checkOptional(byte[] data, int offset) {
            if (e(data, offset) == 49) {
                c.b(true);
            } else {
                c.b(false);
            }
            optionalChecked = true;
        }
    }
}
