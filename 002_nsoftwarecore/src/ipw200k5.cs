/*
 * Collects name/value pairs in formVars and sends them as an HTTP request, encoded as a
 * URL-encoded body, a multipart body or a query string appended to the URL. The chosen encoding is
 * set by b(int), which also sets the content type. The request is then handed to base.g1. a(int)
 * runs every action except cancel under a busy flag kept behind the lock on s, so only one submit
 * or reset runs at a time. The event overrides pass base-class callbacks on to the parent when it
 * implements IWebformEvents, and do nothing otherwise.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw200k5 : ipw200hb
	{
		/// <summary>
		/// Nonzero while a(int) is running an action. It is read and written only under the lock on
		/// s, so a second call made meanwhile fails with error 143.
		/// </summary>
		private int busyAction;
		/// <summary>
		/// 0 is URL-encoded body, 1 is multipart body, 2 is query string, matching the switches in
		/// a(int) and b(int).
		/// </summary>
		private int encoding;

		private ipw200g formVars = new ipw200g();
		/// <summary>
		/// Built once in the constructor and reused for every multipart submit; hy disposes it.
		/// </summary>
		private ipw200it multipartEncoder;
		/// <summary>
		/// Null when the parent does not implement IWebformEvents; every forwarding override checks
		/// for this.
		/// </summary>
		private IWebformEvents events;

		public ipw200k5(Object parent, Object context) : base(parent, context)
		{
			if (parent is IWebformEvents)
			{
				events = (IWebformEvents)parent;
			}

			multipartEncoder = new ipw200it(null, context);
			multipartEncoder.b(-1);
		}

		public override void hy(bool disposing)
		{
			if (multipartEncoder != null)
			{
				multipartEncoder.Dispose();
			}
			base.hy(disposing);
		}

		//Form-encoding functions
		public void a(String name, String value)
		{
			formVars.Add(new ipw200gz(name, value));
		}

		public override void d7()
		{
			// Action 0 goes straight to f5, without taking the busy flag.
			a(0);
		}

		public override void dl()
		{
			a(2);
		}

		public void b()
		{
			a(1);
		}

		public void a(String url)
		{
			dj(url);
			a(1);
		}

		/// <summary>
		/// Joins each pair as name=value, encoding both sides with ipw200pz.b(3, ...), and puts
		/// '&amp;' only between pairs. For example, two variables give "n1=v1&amp;n2=v2", and an
		/// empty list gives an empty string.
		/// </summary>
		private String BuildUrlEncodedForm()
		{
			ipw200q builder = new ipw200q();
			for(int index = 0; index < e(); index++)
			{
				ipw200gz formVar = c(index);
				builder.a(ipw200pz.b(3, formVar.o()));
				builder.a('=');
				builder.a(ipw200pz.b(3, formVar.a()));
				if (index < e() - 1)
				{
					builder.a('&');
				}
			}
			return builder.c();
		}

		protected internal override String d4(ipw200px setting)
		{
			// Reading this setting returns "false". Writing it is accepted and ignored, and
			// returns "".
			if (setting.a("usePlatformURLEncoder"))
			{
				if (setting.c())
				{
					return "false";
				}
			}
			else
			{
				return base.d4(setting);
			}
			return "";
		}

		public override void gr(String url)
		{
			dj(url);
			base.g1(1);
		}

		public override void ih(String url)
		{
			dj(url);
			base.g1(3);
		}

		public override void gs(String url)
		{
			dj(url);
			base.g1(2);
		}

		public override void ii(String url)
		{
			dj(url);
			base.g1(6);
		}

		/// <summary>
		/// The busy flag is set only after e0 succeeds, and the outer finally clears it even when
		/// encoding or sending throws. The next action can then start.
		/// </summary>
		public void a(int action)
		{
			if (action == 0)
			{
				f5();
				return;
			}

			Object syncRoot = ((ipw200pw)this).s;
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(syncRoot, ref lockTaken);
				if (busyAction != 0)
				{
					throw new ipw200p1(143, "Busy performing other action.");
				}
				e0();
				busyAction = action;
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(syncRoot);
				}
			}

			try
			{
				// Reset: drops all variables, resets the encoder and calls base.g1(4). It then
				// returns to encoding 0, which also restores the URL-encoded content type.
				if (action == 2)
				{
					formVars.Clear();
					multipartEncoder.g(5);
					base.g1(4);
					b(0);
					return;
				}

				ipw200g parts;
				switch (encoding)
				{
				case 0: 
					d(ipw200pz.h(this.BuildUrlEncodedForm()));
					base.g1(2);
					break;
				case 1: 
					multipartEncoder.g(5);
					parts = multipartEncoder.w();
					for (int index = 0; index < e(); index++)
					{
						ipw200gz formVar = c(index);
						// Each variable's value is replaced in place by its byte form, and the
						// same objects are added to the encoder's part list. This means the form
						// variables themselves carry the part headers afterward.
						formVar.b(ipw200pz.h(formVar.a()));
						formVar.a(0);
						formVar.k("Content-Disposition: form-data; name=\"" + formVar.o() + "\"\r\n");
						parts.Add(formVar);
					}
					multipartEncoder.g(4);
					// Sets the content type again, this time with the boundary that the encoder
					// generated for this body.
					cy("multipart/form-data; boundary=\"" + multipartEncoder.o() + "\"");
					d(multipartEncoder.r());
					base.g1(2);
					break;
				case 2: 
					// The encoded pairs are appended after a "?" to the current URL from dk, and
					// no body is set.
					dj(dk() + "?" + this.BuildUrlEncodedForm());
					base.g1(1);
					break;
				}
			}
			finally
			{
				syncRoot = ((ipw200pw)this).s;
				lockTaken = false;
				try
				{
					System.Threading.Monitor.Enter(syncRoot, ref lockTaken);
					busyAction = 0;
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
		}

		/// <summary>
		/// Any value other than 0 to 2 is still stored but leaves the content type unchanged.
		/// a(int) then matches no case and sends nothing.
		/// </summary>
		public void b(int newEncoding)
		{
			encoding = newEncoding;
			switch (encoding)
			{
			case 0: 
				cy("application/x-www-form-urlencoded");
				break;
			case 1: 
				cy("multipart/form-data");
				break;
			case 2: 
				cy("");
				break;
			}
		}

		public int c()
		{
			return encoding;
		}

		/// <summary>
		/// Never returns null: d(index) first fills an empty slot with a new blank variable.
		/// </summary>
		public ipw200gz c(int index)
		{
			d(index);
			return (ipw200gz) formVars.d(index);
		}

		internal void d(int index)
		{
			// Valid indexes run from 0 to count minus 1. Anything else, including any index on an
			// empty list, throws error 202.
			if (index < 0 || index >= formVars.ad())
			{
				throw new ipw200p1(202, "Invalid FormVarIndex.");
			}

			if (formVars.d(index) == null)
			{
				formVars.a(new ipw200gz(), index);
			}
		}

		public ipw200g d()
		{
			return formVars;
		}

		public int e()
		{
			return formVars.ad();
		}

		public override void da(int statusCode, String description)
		{
			if (events != null)
			{
				events.FireConnected(statusCode, description);
			}
		}

		public override void c9(String connectionEvent, int statusCode, String description, String extra)
		{
			if (events != null)
			{
				events.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		}

		public override void dc(String location, bool[] accept)
		{
			if (events != null)
			{
				events.FireRedirect(location, accept);
			}
		}

		public override void dh(int statusCode, String description)
		{
			// The base handling runs before the Disconnected event is raised.
			base.dh(statusCode, description);
			if (events != null)
			{
				events.FireDisconnected(statusCode, description);
			}
		}

		public override void db(String field, String value)
		{
			// Header and cookie events are forwarded only while the inherited field p is null.
			if (events != null && ((ipw200pw)this).p == null)
			{
				events.FireHeader(field, value);
			}
		}

		public override void dg(String name, String value, String expires, String domain, String path, bool secure)
		{
			if (events != null && ((ipw200pw)this).p == null)
			{
				events.FireSetCookie(name, value, expires, domain, path, secure);
			}
		}

		public override void de(int direction)
		{
			if (events != null)
			{
				events.FireStartTransfer(direction);
			}
		}

		public override void c8(int direction, long bytesTransferred, byte[] text)
		{
			if (events != null)
			{
				// The third argument is derived from the per-direction entry m[direction] and the
				// byte count.
				events.FireTransfer(direction, bytesTransferred, ((ipw200h0)this).m[direction].b(bytesTransferred), text);
			}
		}

		public override void df(int direction)
		{
			if (events != null)
			{
				events.FireEndTransfer(direction);
			}
		}

		public override void FireError(int code, String description)
		{
			if (events != null)
			{
				events.FireError(code, description);
			}
		}

		public override void di(int logLevel, String message, String logType)
		{
			if (events != null)
			{
				events.FireLog(logLevel, message, logType);
			}
		}

		public override void dd(String httpVersion, int statusCode, String description)
		{
			if (events != null)
			{
				events.FireStatus(httpVersion, statusCode, description);
			}
		}
	}
}
