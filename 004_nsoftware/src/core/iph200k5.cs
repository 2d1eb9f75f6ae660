/*
 * Wraps a byte array given at construction, plus a separately set long.
 */
namespace nsoftware.core
{
    internal class iph200k5
    {
        public byte[] a;

        public long b;

        internal iph200k5(byte[] data)
        {
            this.a = data;
        }
    }
}
