/*
 * Holds the connection state of a named node in the iph200lh hierarchy, set by hi and cleared by
 * am. hi must run before f, g or the attached flag mean anything, and am returns every field that
 * hi sets to its default. The empty virtual methods are hooks for subclasses to override.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    internal class iph200lq : iph200lh
    {
        protected internal bool bob;

        protected internal bool b;

        protected internal int c;

        protected internal string d = "";

        protected internal int e;

        protected internal iph200lp f;

        protected internal object g;

        protected internal iph200kq h;

        /// <summary>
        /// The single-argument form creates a node with no parent and type "session".
        /// </summary>
        public iph200lq(string name) : base(null, "session", name)
        {
        }

        public iph200lq(iph200lf parent, string type, string name) : base(parent, type, name)
        {
        }

        public void o(bool value)
        {
            this.bob = value;
        }

        public bool aj()
        {
            return this.bob;
        }

        public bool ak()
        {
            return this.b;
        }

        public int al()
        {
            return this.e;
        }

        /// <summary>
        /// Records a code and message as h, replacing any earlier one; am clears it.
        /// </summary>
        public void a(int code, string message)
        {
            this.h = new iph200kq(code, message);
        }

        public virtual void hi(iph200lp connection)
        {
            this.b = true;
            this.f = connection;
            // The connection must also be an iph200kl, or this cast throws InvalidCastException.
            this.g = ((iph200kl) this.f).s;
            this.a((iph200lf) connection);
            this.q(false);
            this.r(false);
            // A null result from au is passed on as an empty string.
            iph200kr.a(connection.bc(), au() ?? "", this);
            // iph200k4 instances skip registering themselves with the connection.
            if (!(this is iph200k4))
            {
                ((iph200lf) connection).a((iph200lh) this, null);
            }
        }

        public void am()
        {
            this.b = false;
            this.bob = false;
            this.c = 0;
            this.e = 0;
            this.f = null;
            this.g = null;
            this.h = null;
            this.a((iph200lf) null);
        }

        public virtual void jm()
        {
        }

        public virtual void jn(iph200lq other)
        {
        }

        public virtual void hh()
        {
        }

        public virtual void jo()
        {
        }

        public virtual void jp(iph200fy packet)
        {
        }

        public virtual void jr(string name, iph200fy packet, bool[] handled)
        {
        }

        public virtual void jq(iph200fy packet)
        {
        }
    }
}
