/*
 * Splits an address of the form x@y/z into its parts and rebuilds its bare and full forms.
 * Defaults fill in a missing part after '@' or after '/'. Equality compares only the bare form.
 */
using System;

namespace nsoftware.core {
    internal class ipw200ln {
        /// <summary>
        /// dup holds the bare form without the part after '/', and b holds the full form. c, d and
        /// e hold the parts before '@', after '@' and after '/'.
        /// </summary>
        internal string dup = "";
        internal string b = "";
        internal string c = "";
        internal string d = "";
        internal string e = "";

        internal ipw200ln(String jid) {
            a(jid, "", "");
        }

        internal ipw200ln(String jid, String defaultDomain) {
            a(jid, defaultDomain, "");
        }

        internal ipw200ln(String jid, String defaultDomain, String defaultResource) {
            a(jid, defaultDomain, defaultResource);
        }

        public void a() {
            dup = b = c = d = e = "";
        }

        /// <summary>
        /// Splits at the first '/' and then, within what precedes it, at the first '@'. Example:
        /// "u@d/r" gives c "u", d "d", e "r", dup "u@d" and b "u@d/r". Input without '@' counts as
        /// the part before '@', so "h" with default domain "x" gives c "h", d "x" and dup "h@x".
        /// </summary>
        public void a(String jid, String defaultDomain, String defaultResource) {
            a();
            int index = jid.IndexOf("/");
            if (index >= 0) {
                e = ipw200pz.a(jid, index + 1);
                c = ipw200pz.a(jid, 0, index);
            } else {
                e = defaultResource;
                c = jid;
            }
            index = c.IndexOf("@");
            if (index >= 0) {
                d = ipw200pz.a(c, index + 1);
                c = ipw200pz.a(c, 0, index);
            } else {
                d = defaultDomain;
            }
            if (c.Length == 0) {
                dup = d;
            } else {
                if (d.Length == 0) dup = c; else dup = c + "@" + d;
            }
            if (e.Length == 0) b = dup; else b = dup + "/" + e;
        }

        /// <summary>
        /// The part after '/' is ignored, so "u@d/a" equals "u@d/b"; a plain string is compared
        /// against dup.
        /// </summary>
        public override bool Equals(Object item) {
            if (item is ipw200ln) return (ipw200pz.c(dup, ((ipw200ln) item).dup)); else return (item is String && ipw200pz.c(dup, (String) item));
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
