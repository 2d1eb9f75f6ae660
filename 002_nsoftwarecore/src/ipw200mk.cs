/*
 * Writes a set of ipw200mj entries under tag 49 by default and rejects other element types with
 * code 222. ipw200n4 uses it as an optional member under tag 160.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
    internal class ipw200mk : ipw200e9 {
        public ipw200mk() {
            bcy = 49;
        }

        public override void cw(ipw200fb output) {
            ipw200fb content = new ipw200fb();
            for (int i = 0; i < b.ad(); i++) {
                if (!(b.e(i) is ipw200mj)) {
                    throw new ipw200p1(222, "Type validation error in SetOfAttributeValues.");
                }
                ((ipw200mj) b.e(i)).cw(content);
            }
            content.h(bcy);
            output.a(content.ac());
        }

        protected internal override int cx(byte[] data, int offset) {
            // Saves the g bytes that start at offset in bcz before the base class decodes them, so
            // the raw content stays available.
            bcz = ipw200pz.k(data, offset, g);
            int result = base.cx(data, offset);
            return result;
        }

        protected internal override ipw200ey iq() {
            return new ipw200mj();
        }
    }
}
