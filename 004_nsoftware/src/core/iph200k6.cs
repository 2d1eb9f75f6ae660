/*
 * Keeps per-instance state as public fields plus two private queues, one of int values and one of
 * iph200fy packets. Changes to either queue run under lock(this), while the peeks, counts and
 * membership check read without taking the lock. g() releases the ak and al objects, with field n
 * deciding whether d6 is called on them before both references are dropped.
 */
using System;
using System.IO;

namespace nsoftware.core
{
    internal class iph200k6
    {
        public int boc;

        public int bod;

        public string boe = "";

        public string bof = "";

        public byte[] bog;

        public int boh;

        public long boi;

        public long h;

        public long i;

        public long j;

        public int k;

        public int l;

        public byte[] m;

        /// <summary>
        /// Defaults to true; g() calls d6 on ak and al only while this stays true.
        /// </summary>
        public bool n = true;

        public bool o;

        public bool p;

        public bool q = true;

        public bool r;

        public bool s;

        public bool t;

        public bool u;

        public bool v;

        public int w = 3;

        public int x;

        public int y = 8;

        public int z;

        public int aa;

        public int ab;

        public long ac;

        public long ad;

        public string ae = "";

        public string af = "";

        public string ag = "";

        public string ah = "";

        public string ai = "";

        public string aj = "";

        public nsoftware.core.j2cs.iph200p ak;

        public nsoftware.core.j2cs.iph200p al;

        public byte[] am;

        public byte[] an;

        public byte[] ao;

        public iph200fa ap;

        public iph200k9 aq;

        public nsoftware.core.j2cs.iph200f ar = new nsoftware.core.j2cs.iph200f();

        private nsoftware.core.j2cs.iph200f pendingNumbers = new nsoftware.core.j2cs.iph200f();

        private nsoftware.core.j2cs.iph200f pendingPackets = new nsoftware.core.j2cs.iph200f();

        public iph200kq @as;

        /// <summary>
        /// Membership test on the number queue; it takes no lock, unlike b(int) and e().
        /// </summary>
        public bool a(int value)
        {
            return this.pendingNumbers.Contains(value);
        }

        /// <summary>
        /// Packets are added through iph200lc.a rather than directly, under the same lock that b()
        /// uses for removal.
        /// </summary>
        public void a(iph200fy packet)
        {
            lock (this)
            {
                iph200lc.a(packet, this.pendingPackets);
            }
        }

        /// <summary>
        /// Reads entry 0 of the packet queue without taking the lock, casting it back to iph200fy.
        /// </summary>
        public iph200fy a()
        {
            return (iph200fy) this.pendingPackets.a(0);
        }

        public void b()
        {
            lock (this)
            {
                this.pendingPackets.c(0);
            }
        }

        public int c()
        {
            return this.pendingPackets.a();
        }

        /// <summary>
        /// The int is boxed to object for storage; d() unboxes it with a cast.
        /// </summary>
        public void b(int value)
        {
            lock (this)
            {
                this.pendingNumbers.a((object) value);
            }
        }

        /// <summary>
        /// Unlocked read of entry 0, unboxed back to int as b(int) stored it.
        /// </summary>
        public int d()
        {
            return (int) this.pendingNumbers.a(0);
        }

        public void e()
        {
            lock (this)
            {
                this.pendingNumbers.c(0);
            }
        }

        public int f()
        {
            return this.pendingNumbers.a();
        }

        /// <summary>
        /// For ak, d5 runs before d6, and an IOException from d5 is swallowed so that d6 and the
        /// reset to null still happen.
        /// </summary>
        public void g()
        {
            if (this.ak != null)
            {
                try
                {
                    this.ak.d5();
                }
                catch (IOException)
                {
                }
                if (this.n)
                {
                    try
                    {
                        this.ak.d6();
                    }
                    catch (IOException)
                    {
                    }
                }
                this.ak = null;
            }
            // al gets only the d6 step; both fields become null whether or not n allowed d6.
            if (this.al != null)
            {
                if (this.n)
                {
                    try
                    {
                        this.al.d6();
                    }
                    catch (IOException)
                    {
                    }
                }
                this.al = null;
            }
        }
    }
}
