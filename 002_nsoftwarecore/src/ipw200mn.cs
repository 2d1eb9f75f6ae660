/*
 * Wraps an ipw200mm and keeps the exact bytes it was decoded from, so encoding reproduces them
 * unchanged instead of rebuilding from parsed members. Bytes consumed across several ir calls are
 * joined in order.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core {
    internal class ipw200mn : ipw200ey {
        internal byte[] a;

        public override void cw(ipw200fb output) {
            if (a != null) {
                output.c(a);
                return;
            }
            b.cw(output);
        }

        public override int ir(byte[] data, int offset) {
            // Once decoding is done, further calls consume nothing.
            if (j) {
                return offset;
            }
            int start = offset;
            offset = b.ir(data, offset);
            if (a == null) {
                a = ipw200pz.k(data, start, offset - start);
            } else {
                var combined = new byte[a.Length + (offset - start)];
                ipw200p2.a(a, 0, combined, 0, a.Length);
                ipw200p2.a(data, start, combined, a.Length, offset - start);
                a = combined;
            }
            j = b.j;
            return offset;
        }

        internal ipw200mm b = new ipw200mm();
    }
}
