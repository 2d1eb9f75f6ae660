/*
 * Represents one HTTP cookie, either parsed from a header string or created in code, with
 * userDefined recording which. Parse takes the first parsed name-value pair as the cookie itself
 * and looks up the expires, domain, path and secure attributes among the parsed parts. Equals
 * identifies cookies by name, domain and path.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    class HttpCookie : ics200dz
    {

        private String domain;
        private String expires;
        private String name;
        private String path;
        private Boolean secure;
        private String value;
        private Boolean userDefined;

        /// <summary>
        /// Returns null when the header yields no parts; parsed cookies are marked userDefined
        /// false.
        /// </summary>
        public static HttpCookie Parse(String header)
        {
            ics200c parts = ics200eo.a(header);
            if (parts.a() > 0)
            {
                ics200eo first = (ics200eo)parts.b(0);
                String cookieName = first.b();
                String cookieValue = first.c();
                String cookieExpires = ics200eo.a(parts, "expires");
                String cookieDomain = ics200eo.a(parts, "domain");
                String cookiePath = ics200eo.a(parts, "path");
                Boolean cookieSecure = ics200eo.b(parts, "secure");
                return new HttpCookie(cookieName, cookieValue, cookieExpires, cookieDomain, cookiePath, cookieSecure, false);
            }
            return null;
        }

        /// <summary>
        /// Cookies created in code start with empty strings rather than nulls, so Equals can
        /// compare domain and path directly.
        /// </summary>
        public HttpCookie() : this("", "", "", "", "", false, true)
        {
        }

        public HttpCookie(String name, String value) : this(name, value, "", "", "", false, true)
        {
        }

        public HttpCookie(String name, String value, String expires, String domain, String path, Boolean secure, Boolean userDefined)
        {
            this.name = name;
            this.value = value;
            this.expires = expires;
            this.domain = domain;
            this.path = path;
            this.secure = secure;
            this.userDefined = userDefined;
        }

        public String GetName()
        {
            return name;
        }

        public String GetValue()
        {
            return value;
        }

        public String GetExpires()
        {
            return expires;
        }

        public String GetDomain()
        {
            return domain;
        }

        public String GetPath()
        {
            return path;
        }

        public String GetExpiration() { return GetExpires(); }
        public Boolean GetSecure() { return IsSecure(); }
        public Boolean IsSecure()
        {
            return secure;
        }

        public void SetName(String newName)
        {
            name = newName;
        }

        public void SetValue(String newValue)
        {
            value = newValue;
        }

        public Boolean IsUserDefined()
        {
            return userDefined;
        }

        /// <summary>
        /// A string matches by name alone, while another cookie matches on name, domain and path,
        /// ignoring value, expiry and secure.
        /// </summary>
        public override Boolean Equals(Object o)
        {
            if (o is String)
            {
                return name.Equals(o);
            }
            else if (o is HttpCookie)
            {
                HttpCookie other = (HttpCookie)o;
                return name.Equals(other.name) && domain.Equals(other.domain) && path.Equals(other.path);
            }
            return base.Equals(o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override String ToString()
        {
            return name + "=" + value;
        }

        /// <summary>
        /// Shallow copy; every field is a string or Boolean, so the copies share no mutable state.
        /// </summary>
        public override Object Clone()
        {
            return MemberwiseClone();
        }
    }

}
