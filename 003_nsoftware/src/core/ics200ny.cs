/*
 * Wraps two ics200mc objects for ics200lt: div, which k feeds name/value pairs, and diw, which hh
 * loads with content and which answers the three XChild requests and the XElement, XParent, XPath,
 * XSubTree and XText requests in ho. bt resets both objects plus the shared scratch holder, both
 * in the constructor and again after the base hq. The helpers build indexed paths, move diw's
 * current path and read text or attributes from it.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal abstract class ics200ny : ics200lt
	{
		protected internal ics200mc div;
		protected internal ics200mc diw;
		private ics200d0 scratch = new ics200d0();
		public ics200ny(Object host, Object options) : base(host, options)
		{
			div = new ics200mc(host, options);
			diw = new ics200mc(host, options);
			bt();
		}

		protected internal void bt()
		{
			b2();
			b3();
			scratch.c();
		}

		public ics200c bu()
		{
			return diw.j();
		}

		public int bv()
		{
			return diw.h();
		}

		public String bw()
		{
			return diw.l();
		}

		public String bx()
		{
			return diw.n();
		}

		public String by()
		{
			return diw.p();
		}

		public void aj(String xpath)
		{
			diw.b(xpath);
		}

		public String bz()
		{
			return diw.r();
		}

		public String b0()
		{
			return diw.s();
		}

		public override void hq()
		{
			base.hq();
			bt();
		}

		/// <summary>
		/// Only XPath accepts a write: when request.c() is false, its value goes to aj. Every other
		/// recognized name ignores writes and returns an empty string, as do child requests whose
		/// index lies outside 0 to bv()-1, for example index 3 when bv() is 3.
		/// </summary>
		protected internal override String ho(ics200ea request)
		{
			if (request.a("XChildCount"))
			{
				if (request.c())
				{
					return "" + bv();
				}
			}
			else if (request.a("XChildName"))
			{
				if (request.c())
				{
					int childIndex = request.a();
					if (childIndex >= 0 && childIndex < bv())
					{
						return ((ics200k0)bu().c(childIndex)).d();
					}
				}
			}
			else if (request.a("XChildXText"))
			{
				if (request.c())
				{
					int childIndex = request.a();
					if (childIndex >= 0 && childIndex < bv())
					{
						return ((ics200k0)bu().c(childIndex)).l();
					}
				}
			}
			else if (request.a("XElement"))
			{
				if (request.c())
				{
					return bw();
				}
			}
			else if (request.a("XParent"))
			{
				if (request.c())
				{
					return bx();
				}
			}
			else if (request.a("XPath"))
			{
				if (request.c())
				{
					return by();
				}
				aj(request.e());
			}
			else if (request.a("XSubTree"))
			{
				if (request.c())
				{
					return bz();
				}
			}
			else if (request.a("XText"))
			{
				if (request.c())
				{
					return b0();
				}
			}
			else
			{
				return base.ho(request);
			}
			return "";
		}

		protected internal bool b1()
		{
			scratch.e(dk());
			return scratch.l("application/xml");
		}

		protected internal override void hh(ics200d0 content)
		{
			// diw is reset before the length check, so it is reset even when content is empty and
			// nothing new is passed to it.
			b3();
			if (content.d() == 0)
			{
				return;
			}
			diw.a(content.a());
			diw.w();
		}

		internal void b2()
		{
			div.u();
			div.a(bool.Parse("true"));
		}

		internal void k(String name, String value)
		{
			div.a(name, "", value);
		}

		internal void b3()
		{
			diw.u();
			diw.a(bool.Parse("true"));
			diw.b0("StringProcessingOptions=1");
			diw.b0("ResolveXPathOnSet=False");
		}

		internal bool b4()
		{
			return ac("true", b0()) == 0;
		}

		internal int b5()
		{
			scratch.e(b0());
			return scratch.i();
		}

		internal long b6()
		{
			scratch.e(b0());
			return scratch.j();
		}

		internal void e(String path, int index)
		{
			b(path, index, "");
		}

		/// <summary>
		/// Builds path + "/[" + index + "]" + suffix, so b("/a", 2, "/c") passes "/a/[2]/c" to aj;
		/// c(path, index, suffix) builds the same string for al.
		/// </summary>
		internal void b(String path, int index, String suffix)
		{
			aj(path + "/[" + index + "]" + suffix);
		}

		internal bool ak(String path)
		{
			return diw.c(path);
		}

		internal bool l(String path, String suffix)
		{
			return ak(path + suffix);
		}

		/// <summary>
		/// Saves the current path from diw.p(), the same one by() reports, and puts it back after
		/// reading the attribute. If al fails, it returns false and leaves result untouched. It
		/// returns true only when the read value is non-empty, whereas c(path, result) returns true
		/// even for empty text.
		/// </summary>
		internal bool b(String path, String attribute, ics200d0 result)
		{
			String savedPath = diw.p();
			if (!al(path))
			{
				return false;
			}
			result.e(diw.e(attribute));
			diw.b(savedPath);
			return (result.d() > 0 ? true : false);
		}

		internal bool c(String path, ics200d0 result)
		{
			String savedPath = diw.p();
			if (!al(path))
			{
				return false;
			}
			result.e(diw.s());
			diw.b(savedPath);
			return true;
		}

		internal bool al(String path)
		{
			return diw.d(path);
		}

		internal bool m(String path, String suffix)
		{
			return al(path + suffix);
		}

		internal bool c(String path, int index, String suffix)
		{
			return al(path + "/[" + index + "]" + suffix);
		}
	}
}
