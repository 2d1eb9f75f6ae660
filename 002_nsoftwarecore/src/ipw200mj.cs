/*
 * Pairs an ipw200mg member with an ipw200mi set of values. Decoding reads the two in order and
 * returns the offset reached if either reports j false. Encoding writes both and, like ipw200mh,
 * closes the buffer with z() rather than h(bcy).
 */
using nsoftware.core.j2cs;
namespace nsoftware.core {
    internal class ipw200mj : ipw200ey {
        internal ipw200mg a = new ipw200mg();
        internal ipw200mi b = new ipw200mi();

        public ipw200mj() {
            bcy = 48;
        }

        public override void cw(ipw200fb output) {
            ipw200fb content = new ipw200fb();
            a.cw(content);
            b.cw(content);
            content.z();
            output.a(content.ac());
        }

        protected internal override int cx(byte[] data, int offset) {
            offset = a.ir(data, offset);
            if (!a.j) {
                return offset;
            }
            offset = b.ir(data, offset);
            if (!b.j) {
                return offset;
            }
            offset = f(data, offset);
            return offset;
        }
    }
}
