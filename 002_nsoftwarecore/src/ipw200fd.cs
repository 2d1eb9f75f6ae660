/*
 * Reads, edits and sends Atom feeds and single entries over HTTP, on top of the request machinery
 * inherited from ipw200hb. Incoming bytes, from a GET response or from a file, are parsed by the
 * beo reader into feedHeader and the entries list. Edits set dirty flags on the header or on
 * entries, and f() rebuilds feedData from them only when one of those flags is set. Posting or
 * putting an entry either uploads entryFile or serializes entry with the feed's namespaces, then
 * rebuilds entry and entries from the server reply held in bep. Events raised by the transport are
 * forwarded to the owner when it implements IAtomEvents.
 */
using System;
using nsoftware.core.j2cs;

#pragma warning disable 0168
#pragma warning disable 0219
#pragma warning disable 0162

namespace nsoftware.core
{
    /// <summary>
    /// A base for AtomFeed and AtomPublishingProtocol. Contains all functionality for the atom feed format.
    /// </summary>
    
	internal class ipw200fd : ipw200hb
	{
        /// <summary>
        /// Leading bytes that b(byte[]) strips from incoming data before decoding it to text.
        /// </summary>
        private static byte[] byteOrderMark = { (byte)0xEF, (byte)0xBB, (byte)0xBF };
        /// <summary>
        /// Prefix that marks the default namespace: a namespace with this prefix is written as a
        /// bare xmlns attribute.
        /// </summary>
        private static String xmlnsPrefix = "xmlns";

		private nsoftware.core.j2cs.ipw200g namespaces = new nsoftware.core.j2cs.ipw200g();
		private ipw200ff feedHeader = new ipw200ff();
		private ipw200fe entries;
		private ipw200fg entry = new ipw200fg();
		/// <summary>
		/// beo holds feeds parsed by a(byte[]), j(String) and the GET methods, and serves property
		/// lookups in e(String); bep holds the server reply to a post or put.
		/// </summary>
		protected internal ipw200lh beo;
		protected internal ipw200lh bep;
		/// <summary>
		/// -1 means no limit on how many entry children parsing keeps; set through the MaxEntries
		/// setting in d4.
		/// </summary>
		private int maxEntries = -1;
		private byte[] feedData = ipw200pw.bie;
		private String entryFile = "";
		private String slug = "";
		private String otherHeaders = "";
		private string contentType = "";
        private IAtomEvents atomEvents;

        /// <summary>
        /// Creates an instance of AtomFeed.
        /// </summary>
		public ipw200fd(Object owner, Object runtimeContext) : base(owner, runtimeContext)
		{
            // atomEvents stays null when the owner does not implement IAtomEvents, and every event
            // override then does nothing.
            if(owner is IAtomEvents)
                atomEvents = (IAtomEvents)owner;
			base.a(0L);
			// beo and bep must exist before dl() runs, because dl() resets and configures both.
			beo = new ipw200lh(this, runtimeContext);
			bep = new ipw200lh(this, runtimeContext);
			((ipw200pw)this).o.b("UTF-8");
			try
			{
				// An ipw200p1 thrown by the initial reset is ignored, so construction always
				// completes.
				this.dl();
			}
			catch (ipw200p1)
			{
				
			}
		}

        /// <summary>
        /// Cleans up resources
        /// </summary>
		public override void hy(bool disposing)
		{
            // Both readers are disposed before the base class cleans up its own resources.
            if (beo != null)
                beo.Dispose();
            if (bep != null)
                bep.Dispose();
			base.hy(disposing);
		}

        /// <summary>
        /// Returns the component to an empty state: a new header, an entries list tied to that
        /// header, an empty entry and no feed data. Both readers are reset and given the Atom
        /// namespace URI.
        /// </summary>
        public override void dl()
        {
			feedHeader = new ipw200ff();
			entries = new ipw200fe(feedHeader.a());
			entry = new ipw200fg();
			feedData = ipw200pw.bie;
			namespaces.Clear();
			beo.ab();
			beo.o(true);
			bep.ab();
			bep.o(true);
			beo.h("http://www.w3.org/2005/Atom");
			bep.h("http://www.w3.org/2005/Atom");
		}

		/// <summary>
		/// Parses an Atom feed to extract the entries.
		/// </summary>
		public void a(byte[] data)
		{
			this.b(ipw200pz.q(data));
		}

		/// <summary>
		/// The data of the feed.
		/// </summary>
		public byte[] f()
		{
			// The XML is rebuilt only after an edit. After a parse or a build the dirty flags are
			// cleared, so the stored bytes are returned unchanged.
			if (this.isDirty())
			{
				try
				{
					this.buildFeed();
				}
				catch (ipw200p1 e)
				{
					// A failed build is not rethrown; feedData is filled from the exception
					// through o.f instead.
					feedData = ((ipw200pw)this).o.f(e.b());
				}
			}
			return feedData;
		}

		
		/// <summary>
		/// The feed counts as changed if its header is flagged or if any one entry is flagged; the
		/// scan stops at the first flagged entry.
		/// </summary>
		private bool isDirty()
		{
			if (feedHeader.bhm)
			{
				return true;
			}
			for (int i = 0; i < entries.ad(); i++)
			{
				if (((ipw200fg)entries.d(i)).bht)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Sets or clears the header flag and every entry's flag together, so that isDirty()
		/// reports the same state afterwards.
		/// </summary>
		private void setDirty(bool dirty)
		{
			feedHeader.bhm = dirty;
			for (int i = 0; i < entries.ad(); i++)
			{
				((ipw200fg)entries.d(i)).bht = dirty;
			}
		}

		/// <summary>
		/// Namespaces of the feed.
		/// </summary>
        public nsoftware.core.j2cs.ipw200g g()
		{
			return namespaces;
		}

		/// <summary>
		/// Feed level properties.
		/// </summary>
        public ipw200ff h()
		{
			return feedHeader;
		}

		/// <summary>
		/// Feed level properties.
		/// </summary>
		/// <param name="header"></param>
        public void a(ipw200ff header)
		{
			feedHeader = header;
			// Replacing the header marks it dirty, so the next call to f() rebuilds feedData.
			feedHeader.bhm = true;
		}

        public override void cy(string s)
		{
			// The value is kept here and only passed to the base class when a request is made: by
			// setContentType() for posts and puts, and directly for GETs.
			contentType = s;
		}
        public override string cz()
		{
			return contentType;
		}

        /// <summary>
        /// Entries of the feed.
        /// </summary>
        public nsoftware.core.j2cs.ipw200g i()
		{
			return entries;
		}
        public override void c0(string s)
		{
			// Custom headers are stored locally; setRequestHeaders() merges them with the Slug
			// header before each request.
			otherHeaders = ipw200pz.r(s);
		}
        public override string c1()
		{
			return otherHeaders;
		}

        /// <summary>
        /// Slug to be sent along with the client's entry.
        /// </summary>
        public String j()
		{
			return slug;
		}

        /// <summary>
        /// Slug to be sent along with the client's entry.
        /// </summary>
        public void b(String s)
		{
			slug = s;
		}

        /// <summary>
        /// The entry to be inserted by the server.
        /// </summary>
		public ipw200fg k()
		{
			return entry;
		}

        /// <summary>
        /// The entry to be inserted by the server.
        /// </summary>
        /// <param name="entryParam"></param>
        public void a(ipw200fg entryParam)
		{
			entry = entryParam;
		}

        /// <summary>
        /// Path to file containing new entry.
        /// </summary>
        public String l()
		{
			return entryFile;
		}

		/// <summary>
		/// Path to file containing new entry.
		/// </summary>
		public void c(String s)
		{
			entryFile = s;
		}

        
		protected internal override String d4(ipw200px setting)
		{
			// Only MaxEntries is handled here. For example, when setting.c() is true and
			// maxEntries is -1, the text "-1" is returned. Otherwise setting.h() is stored and ""
			// is returned. Any other setting name goes to the base class.
			if (setting.a("MaxEntries"))
			{
				if (setting.c())
				{
					return (maxEntries)+"";
				}
				else
				{
					maxEntries = setting.h();
				}
			}
			else
			{
				return base.d4(setting);
			}
			return "";
		}

		/// <summary>
		/// Appends an extension namespace to your entry or feed document.
		/// </summary>
        public void a(String prefix, String uri)
		{
			namespaces.Add(new ipw200lg(uri, prefix));
		}

		/// <summary>
		/// Retrieves the feed.
		/// </summary>
        public void d(String uri)
		{
			// Headers and content type are pushed to the base class before ii runs, because the
			// overrides of c0 and cy only store their values locally.
			this.setRequestHeaders();
			base.cy(contentType);
			d(ipw200pw.bie);
			ii(uri);
		}
		
		private void setRequestHeaders()
		{
			// For example, with slug "first post" the line "Slug: first post\r\n" is added to the
			// stored headers; with an empty slug only the stored headers are sent.
			nsoftware.core.j2cs.ipw200q headers = new nsoftware.core.j2cs.ipw200q(otherHeaders);
			if (slug.Length > 0)
			{
				headers.a("Slug: " + slug + "\r\n");
			}
			base.c0(headers.c());
		}

        /// <summary>
        /// Get a property from the feed.
        /// </summary>
        public String e(String path)
		{
			// beo is filled from feedHeader only when it has nothing loaded yet.
			if (beo.dny == null)
			{
				beo.a(feedHeader.a());
			}
			// Absolute paths must start with /feed/ or /entry/, or the lookup fails with 501.
			// Relative paths are passed on unchanged.
			if (path.StartsWith("/") && !path.StartsWith("/feed/") && !path.StartsWith("/entry/"))
			{
				throw new ipw200p1(501, "Invalid property name");
			}
			String attribute = "", value;
			// An @ at position 0 is not treated as an attribute marker. For "/feed/link@href",
			// attribute becomes "href" and path becomes "/feed/link".
			if (path.IndexOf("@") > 0)
			{
				int atidx = path.IndexOf("@");
				// When the check before the first @ matches "[", that @ belongs to a predicate.
				// Only a later @ then splits off the attribute; without one, the whole path is
				// kept.
				if (ipw200pz.a(path, atidx - 1, atidx) == "[")
				{
					if (path.IndexOf("@", atidx + 1) > atidx)
					{
						atidx = path.IndexOf("@", atidx + 1);
						attribute = ipw200pz.a(path, atidx + 1);
						path = ipw200pz.a(path, 0, atidx);
					}
				}
				else
				{
					attribute = ipw200pz.a(path, atidx + 1);
					path = ipw200pz.a(path, 0, atidx);
				}
			}
			try
			{
				beo.u(path);
			}
            catch (System.Exception)
			{
				throw new ipw200p1(501, "Invalid property name");
			}
			if (attribute.Length > 0)
			{
				ipw200lb attr = this.findAttribute(beo.dnx, attribute);
				if (attr == null)
				{
					// A missing attribute throws before beo.u("/") runs below.
					throw new ipw200p1(501, "Invalid property name");
				}
				value = attr.d();
			}
			else
			{
				value = beo.aw();
			}
			beo.u("/");
			return value;
		}
		
		/// <summary>
		/// Linear search; when several attributes share a name, the first one wins, and null is
		/// returned if none matches.
		/// </summary>
		private ipw200lb findAttribute(nsoftware.core.j2cs.ipw200g attributes, String name)
		{
			for (int i = 0; i < attributes.ad(); i++)
			{
				if (((ipw200lb)attributes.d(i)).a().Equals(name))
				{
					return (ipw200lb)attributes.d(i);
				}
			}
			return null;
		}

		/// <summary>
		/// Retrieves an HTTP resource.
		/// </summary>
		/// <param name="uri">The URI or path of the HTTP resource.</param>  
        public void f(String uri)
		{
			this.setRequestHeaders();
			base.cy(contentType);
			gr(uri);
            feedData = b8();
			// Each response header whose pair matches content-type and application/atom+xml under
			// ipw200pz.c causes the body to be parsed by b(byte[]). Otherwise feedData keeps the
			// raw body and no parsing happens.
			for (int i = 0; i < bgp.ad(); i++)
			{
                ipw200g5 header = (ipw200g5)bgp.d(i);
				if (header != null && ipw200pz.c(header.a(), "content-type") && ipw200pz.c(header.b(), "application/atom+xml"))
				{
					b(b8());
				}
			}
		} //GetURL

		private void setContentType()
		{
			// An explicit contentType wins. Next comes a type chosen from the extension of an
			// existing entryFile, for example "photo.PNG" gives "png" and so "image/png". With no
			// entryFile, the Atom type is used.
			if (contentType.Length > 0)
			{
				base.cy(contentType);
			}
			else if (entryFile.Length > 0 && (new nsoftware.core.j2cs.ipw200e(entryFile)).e())
			{
				String extension = ipw200pz.a(entryFile, entryFile.LastIndexOf('.') + 1).ToLower();
				if (extension.Equals("htm"))
				{
					base.cy("text/html");
				}
				else if (extension.Equals("txt"))
				{
					base.cy("text/plain");
				}
				else if (extension.Equals("jpg"))
				{
					base.cy("image/jpg");
				}
				else if (extension.Equals("gif"))
				{
					base.cy("image/gif");
				}
				else if (extension.Equals("bmp"))
				{
					base.cy("image/bmp");
				}
				else if (extension.Equals("png"))
				{
					base.cy("image/png");
				}
				else if (extension.Equals("exe"))
				{
					base.cy("application/stream");
				}
			}
			else if (entryFile.Length > 0)
			{
				base.cy(contentType);
			}
			else
			{
				base.cy("application/atom+xml");
			}
		}

		/// <summary>
		/// Posts an entry to an HTTP resource.
		/// </summary>
		/// <param name="uri">The URI or path of the HTTP resource.</param>  
        public void g(String uri)
		{
			this.setRequestHeaders();
			this.setContentType();
			if (entryFile.Length > 0)
			{
				// The file must exist before the upload; otherwise error 303 names the path.
				if (!(new nsoftware.core.j2cs.ipw200e(entryFile)).e())
				{
					throw new ipw200p1(303, "Cannot find file \"" + entryFile + "\".");
				}
				bl(entryFile);
				d(ipw200pw.bie);
				gs(uri);
				// bl is cleared after the request so a later call does not pick up the same file.
				bl("");
			}
			else
			{
				// Before serializing, entry receives the namespace list, which now includes the
				// Atom default namespace if it was missing.
				this.ensureAtomNamespace();
				entry.b((nsoftware.core.j2cs.ipw200g)namespaces.Clone());
				ipw200p5 sb = new ipw200p5();
				entry.a(sb);
				d(sb.c());
				gs(uri);
				// The reply body is decoded and loaded into bep. entry and the single item in
				// entries are then rebuilt from it as two separate ipw200fg objects.
				bep.k(((ipw200pw)this).o.a(b8()));
				entry = new ipw200fg(bep.dny, bep.dny.i(), -1, bep.ap());
				entries.Clear();
				entries.Add(new ipw200fg(bep.dny, bep.dny.i(), -1, bep.ap()));
			}
			feedData = b8();
		}

		/// <summary>
		/// Update an atom entry on an HTTP resource.
		/// </summary>
		/// <param name="uri">The URI or path of the HTTP resource.</param>  
        public void h(String uri)
		{
			this.setRequestHeaders();
			this.setContentType();
			if (entryFile.Length > 0)
			{
				if (!(new nsoftware.core.j2cs.ipw200e(entryFile)).e())
				{
					throw new ipw200p1(303, "Cannot find file \"" + entryFile + "\".");
				}
				bl(entryFile);
				d(ipw200pw.bie);
				gt(uri);
				bl("");
			}
			else
			{
				this.ensureAtomNamespace();
				entry.b((nsoftware.core.j2cs.ipw200g)namespaces.Clone());
				ipw200p5 sb = new ipw200p5();
				entry.a(sb);
				d(sb.c());
				gt(uri);
				bep.k(((ipw200pw)this).o.a(b8()));
				entry = new ipw200fg(bep.dny, bep.dny.i(), -1, bep.ap());
				entries.Clear();
				entries.Add(new ipw200fg(bep.dny, bep.dny.i(), -1, bep.ap()));
			}
			feedData = b8();
		}

        /// <summary>
        /// Alter feed level properties.
        /// </summary>
        public void b(String name, String value)
		{
			// For example, "/feed/title" is stored as "title" and "title" is stored as given,
			// while "/entry/title" throws 501.
			if (name.StartsWith("/"))
			{
				if (!name.StartsWith("/feed/"))
				{
					throw new ipw200p1(501, "Invalid property name");
				}
				name = ipw200pz.a(name, "/feed/".Length);
			}
			feedHeader.a(name, value);
		} //Set

		/// <summary>
		/// Sends the feed to a disk file.
		/// </summary>
		/// <param name="localFile">The full file path where the feed will be saved.</param>
        public void i(String localFile)
		{
			// Because buildFeed clears the dirty flags, the later call to f() returns these
			// freshly built bytes without building again.
			this.buildFeed();
			try
			{
                nsoftware.core.j2cs.ipw200r t = nsoftware.core.j2cs.ipw200r.a((System.IO.Stream)new nsoftware.core.j2cs.ipw200n(nsoftware.core.j2cs.ipw200r.a((nsoftware.core.j2cs.ipw200r)new nsoftware.core.j2cs.ipw200v(localFile))));
				t.f8(this.f());
				t.f4();
			}
			catch (System.IO.IOException)
			{
				// Only IOException is mapped to error 304; other exceptions propagate unchanged.
				throw new ipw200p1(304, "Can't write to file \"" + localFile + "\".");
			}
		}

		/// <summary>
		/// Parses an Atom feed to extract the entries.
		/// </summary>
		/// <param name="entryFile">The local path of the feed.</param>
        public void j(String entryFile)
		{
			// State is reset and flags are cleared before loading, so edits left over from a
			// previous feed cannot mark the new one dirty.
			this.dl();
			this.setDirty(false);
			
			beo.l(entryFile);
			beo.u("/");
			namespaces = beo.af();
            beo.u("/feed");
			feedHeader.a(beo.dny);
			entries = new ipw200fe(beo.dny);
			
			ipw200lf ch = beo.dny.g();
			// idx counts every child of the feed element, not just entries. For children title,
			// entry, link, entry, the entries get idx 1 and 3.
			int idx = 0;
			while (ch != null)
			{
				if (ipw200pz.c("entry", ch.a()))
				{
					// Once maxEntries entries are kept, later entry children are skipped, but idx
					// still advances.
					if (maxEntries == -1 || entries.ad() < maxEntries)
					{
						entries.a((new ipw200fg(ch, beo.dny, idx, "")));
					}
				}
				idx = idx + 1;
				ch = ch.h();
			}
			this.setDirty(false);
		}

		/// <summary>
		/// Retrieves a feed from an HTTP resource and parses it.
		/// </summary>
		/// <param name="uri">The URI or path of the HTTP resource.</param>  
        public void k(String uri)
		{
			this.setRequestHeaders();
			base.cy(contentType);
			gr(uri);
			feedData = b8();
			// An empty or null reply leaves the current parsed state untouched and only replaces
			// feedData.
			if (feedData != null && feedData.Length != 0)
			{
				this.b(feedData);
			}
		}

        protected internal void b(byte[] data)
		{
			// dl() clears feedData, so the raw input is stored after the reset.
			dl();
			feedData = data;
			if (ipw200p5.e(data, byteOrderMark))
			{
				// Only the bytes after the leading mark are decoded.
				this.parseFeed(((ipw200pw)this).o.a(data, byteOrderMark.Length, (data.Length - byteOrderMark.Length)));
			}
			else
			{
				this.parseFeed(((ipw200pw)this).o.a(data));
			}
		}
		
        private void parseFeed(String s)
		{
			this.setDirty(false);
			beo.k(s);
			beo.u("/");
			namespaces = beo.af();
			
			// A document whose root is an entry yields one entry with index 0, and the header
			// stays empty from dl().
			if (beo.aq().Equals("entry"))
			{
				beo.u("/entry");
				entries = new ipw200fe(beo.dny);
				entries.a(new ipw200fg(beo.dny, beo.dny, 0, ""));
			}
			else
			{
				try {
					beo.u("/feed");
				} catch (System.Exception) {
					// A document with neither an entry root nor a feed element fails with this
					// error instead of the reader's exception.
					throw new ipw200p1("Invalid feed: feed element not found.");
				}
				feedHeader.a(beo.dny);
				entries = new ipw200fe(beo.dny);
				ipw200lf ch = beo.dny.g();
				int idx = 0;
				while (ch != null)
				{
					if (ipw200pz.c("entry", ch.a()))
					{
						if (maxEntries == -1 || entries.ad() < maxEntries)
						{
							entries.a((new ipw200fg(ch, beo.dny, idx, "")));
						}
					}
					idx = idx + 1;
					ch = ch.h();
				}
			}
			this.setDirty(false);
		}
		
		private void ensureAtomNamespace()
		{
			for (int i = 0; i < namespaces.ad(); i++)
			{
				ipw200lg ns = (ipw200lg)namespaces.e(i);
				// Either the Atom URI under any prefix or any default-namespace declaration counts
				// as present, so a different default namespace also stops the Atom one from being
				// added.
				if ("http://www.w3.org/2005/Atom".Equals(ns.a()) || xmlnsPrefix.Equals(ns.b()))
				{
					return;
				}
			}
			// Adding the Atom URI under the xmlns prefix makes buildFeed write it as the feed's
			// default namespace.
			namespaces.Add((new ipw200lg("http://www.w3.org/2005/Atom", xmlnsPrefix)));
		}
		
		private void buildFeed()
		{
			ipw200p5 sb = new ipw200p5();
            sb.b("" + "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + "<feed");
			this.ensureAtomNamespace();
			for (int i = 0; i < namespaces.ad(); i++)
			{
				ipw200lg ns = (ipw200lg)namespaces.e(i);
                // For a namespace with prefix "dc" and URI U this writes  xmlns:dc="U"; for prefix
                // "xmlns" it writes xmlns="U".
                sb.c(" xmlns");
				if (!ns.b().Equals(xmlnsPrefix))
				{
					sb.c(":");
					sb.c(ns.b());
				}
				sb.c("=\"");
				sb.c(ns.a());
				sb.c("\"");
			}
			sb.c(">");
			// sb is passed to feedHeader.a after the opening tag is closed and before the closing
			// tag is appended.
			feedHeader.a(sb);
			sb.c("\r\n</feed>");
			feedData = sb.c();
			// Clearing the flags after the build makes f() return these bytes until the next edit.
			this.setDirty(false);
		}
        public override void da(int statusCode, String description)
		{
			if (atomEvents != null)
			{
				atomEvents.FireConnected(statusCode, description);
			}
		} //Connected

		public override void c9(String connectionEvent, int statusCode, String description, String extra)
		{
            if (atomEvents != null)
			{
                atomEvents.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		} //ConnectionStatus

		public override void dh(int statusCode, String description)
		{
			// The base class handles the disconnect before the owner is notified.
			base.dh(statusCode, description);
            if (atomEvents != null)
			{
                atomEvents.FireDisconnected(statusCode, description);
			}
		} //Disconnected

		public override void de(int direction)
		{
            if (atomEvents != null)
			{
                atomEvents.FireStartTransfer(direction);
			}
		}

		public override void c8(int direction, long bytesTransferred, byte[] text)
		{
            if (atomEvents != null)
			{
				// The value from the transfer counter for this direction is passed alongside the
				// raw byte count.
				atomEvents.FireTransfer(direction, bytesTransferred, ((ipw200h0)this).m[direction].b(bytesTransferred), text);
			}
		}

		public override void df(int direction)
		{
            if (atomEvents != null)
			{
                atomEvents.FireEndTransfer(direction);
			}
		}

		public override void FireError(int code, String description)
		{
            if (atomEvents != null)
			{
				atomEvents.FireError(code, description);
			}
		}

		public override void db(String field, String value)
		{
            if (atomEvents != null)
			{
                atomEvents.FireHeader(field, value);
			}
		}

		public override void dc(String location, bool[] accept)
		{
            if (atomEvents != null)
			{
                atomEvents.FireRedirect(location, accept);
			}
		}

		public override void dg(String name, String value, String expires, String domain, String path, bool secure)
		{
            if (atomEvents != null)
			{
                atomEvents.FireSetCookie(name, value, expires, domain, path, secure);
			}
		}

		public override void dd(String httpVersion, int statusCode, String description)
		{
            if (atomEvents != null)
			{
                atomEvents.FireStatus(httpVersion, statusCode, description);
			}
		} //Status

        public override void di(int logLevel, String message, String logType)
		{
            if (atomEvents != null)
			{
                atomEvents.FireLog(logLevel, message, logType);
			}
		}

	}
}
