/*
 * Traces the route to a host hop by hop. For each hop, a(string) sends a 21-byte probe and waits
 * for kb to set that hop's entry in hopStatus. It then records time, address and any error in an
 * ipw200or entry of hops and raises a hop event to an optional ipw200ow owner. Replies are matched
 * to the trace through a 24-bit probeId, which is copied into the probe and, for error replies,
 * read back from the quoted packet. When resolveNames is set, each answering address is looked up
 * with Dns.BeginResolve, and a(string) waits for OnHostResolved to count every lookup before
 * clearing busy.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw200os : ipw200ok
	{
		private int maxHops = 64;

		private int currentHop = 0;

		private int hopTimeout = 10;

		/// <summary>
		/// Multiplier that turns hopTimeout into ticks: 1000 treats it as seconds, 1 as
		/// milliseconds.
		/// </summary>
		private int timeoutUnit = 1000;

		private int probeId = 0;

		/// <summary>
		/// Per-hop result: 0 pending, 1 destination answered, 2 destination unreachable, 3 another
		/// ICMP error such as time exceeded, 4 timed out.
		/// </summary>
		private int[] hopStatus = new int[256];

		private bool resolveNames = false;

		private IAsyncResult[] pendingResolves = new IAsyncResult[256];

		private int completedCount = 0;

		private ipw200g hops = new ipw200g();

		private bool busy = false;

		private ipw200ow owner = null;

		private AsyncCallback resolveCallback = null;

		internal ipw200os(object A_0, object A_1)
			: base((ipw200fj)(object)null, A_1)
		{
			if (A_0 is ipw200ow)
			{
				owner = (ipw200ow)A_0;
			}
			resolveCallback = OnHostResolved;
			dz();
		}

		public override void dz()
		{
			base.dz();
			maxHops = 64;
			currentHop = 0;
			hopTimeout = 10;
			timeoutUnit = 1000;
			probeId = 0;
			hopStatus = new int[256];
			resolveNames = false;
			completedCount = 0;
			hops = new ipw200g();
			busy = false;
			ej(60);
			ao(true);
			if (Environment.OSVersion.Version.Major > 5)
			{
				c(true);
			}
		}

		private long GetTicks()
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				try
				{
					long num = ipw200oy.a();
					if (num > 0)
					{
						return num;
					}
				}
				catch (Exception)
				{
				}
			}
			return Environment.TickCount;
		}

		/// <summary>
		/// HopTimeoutInMilliseconds reads back as the text of timeoutUnit == 1; on write, it picks
		/// 1 for true and 1000 otherwise. Other settings go to the base.
		/// </summary>
		protected internal override string d4(ipw200px A_0)
		{
			if (A_0.a("HopTimeoutInMilliseconds"))
			{
				if (A_0.c())
				{
					return (timeoutUnit == 1).ToString() ?? "";
				}
				timeoutUnit = A_0.g() ? 1 : 1000;
				return "";
			}
			return base.d4(A_0);
		}

		private void ResetHops()
		{
			currentHop = 0;
			for (int i = 0; i < 256; i++)
			{
				hopStatus[i] = 0;
			}
			hops.Clear();
		}

		public ipw200g d()
		{
			return hops;
		}

		public int e()
		{
			return maxHops;
		}

		internal void a(int A_0)
		{
			// Negative values are stored as 0, which the trace loop treats as 255 hops.
			maxHops = ((A_0 >= 0) ? A_0 : 0);
		}

		internal int f()
		{
			return hopTimeout;
		}

		internal void b(int A_0)
		{
			hopTimeout = A_0;
		}

		/// <summary>
		/// h0 is called only when the flag actually changes.
		/// </summary>
		private void SetBusy(bool A_0)
		{
			if (busy != A_0)
			{
				busy = A_0;
				h0(A_0);
			}
		}

		private bool IsBusy()
		{
			return busy;
		}

		public bool g()
		{
			return !busy;
		}

		protected override int kc()
		{
			// The wait is the remaining overall time, capped at one hop timeout; for example,
			// hopTimeout 10 with unit 1000 caps it at 10000. A non-positive result defers to the
			// base.
			int num = (int)(((ipw200fj)this).f + e7() * ((ipw200fj)this).h - ipw200b.a());
			num = Math.Min(num, f() * timeoutUnit);
			if (num <= 0)
			{
				return base.kc();
			}
			return num;
		}

		protected override bool ka()
		{
			return false;
		}

		internal void a(string A_0)
		{
			if (A_0 == null || A_0.Length == 0)
			{
				h0(false);
				return;
			}
			if (IsBusy())
			{
				throw new ipw200p1(17312, "Busy performing current action.");
			}
			e0();
			SetBusy(true);
			ResetHops();
			r(A_0);
			if (dyi || (dyx != null && dyx.AddressFamily == AddressFamily.InterNetworkV6))
			{
				e(128);
			}
			else
			{
				e(8);
			}
			f(0);
			// Only the low 24 bits are kept, because the probe carries the id in three bytes.
			probeId = (int)(GetTicks() & 0xFFFFFF);
			// Layout: byte 0 is the hop index, bytes 1 to 3 hold probeId low byte first, bytes 4
			// to 19 are 42, and byte 20 stays zero.
			byte[] array = new byte[21];
			array[1] = (byte)probeId;
			array[2] = (byte)(probeId >> 8);
			array[3] = (byte)(probeId >> 16);
			for (int i = 4; i < 20; i++)
			{
				array[i] = 42;
			}
			try
			{
				completedCount = 0;
				ipw200or hop = null;
				// The loop also ends as soon as hz() turns false, which kb causes when the
				// destination itself answers.
				for (currentHop = 0; currentHop < ((maxHops != 0) ? maxHops : 255) && hz(); currentHop++)
				{
					hop = new ipw200or();
					hops.b(hop);
					pendingResolves[currentHop] = null;
					array[0] = (byte)currentHop;
					// iz gets currentHop + 1, so the first probe carries 1.
					iz(currentHop + 1);
					hop.ebm = GetTicks();
					while (true)
					{
						try
						{
							b(array, 0, array.Length);
							break;
						}
						catch (ipw200p1 ex)
						{
							// Error 135 is retried after one wait; 201 waits once and then stops
							// sending for this hop, leaving it to time out; any other error aborts
							// the trace.
							if (ex.a() != 135 && ex.a() != 201)
							{
								throw ex;
							}
							lock (((ipw200pw)this).s)
							{
								fk();
							}
							if (ex.a() == 201)
							{
								break;
							}
						}
					}
					lock (((ipw200pw)this).s)
					{
						while (hopStatus[currentHop] == 0 && hz())
						{
							// The timeout counts from hop.ebm, which is stamped just before the
							// first send attempt.
							if (GetTicks() > hop.ebm + hopTimeout * timeoutUnit)
							{
								hop.a("");
								hopStatus[currentHop] = 4;
								break;
							}
							fk();
						}
						string text = "Hop " + currentHop;
						switch (hopStatus[currentHop])
						{
						case 4:
							hop.a(-1);
							text += " timed out.";
							hop.b(17302);
							hop.c(text);
							FireError(17302, text);
							// A timed-out hop has an empty address, so no lookup starts for it;
							// counting it here lets completedCount still reach currentHop.
							completedCount++;
							break;
						case 2:
							text += " destination unreachable.";
							hop.b(17303);
							hop.c(text);
							FireError(17303, text);
							break;
						}
						a(currentHop, hop.a(), hop.c());
					}
				}
				return;
			}
			finally
			{
				try
				{
					if (resolveNames)
					{
						lock (((ipw200pw)this).s)
						{
							// Each hop is counted once, either on timeout above or by
							// OnHostResolved, so this waits until every lookup finishes or busy
							// drops.
							while (completedCount < currentHop && IsBusy())
							{
								fk();
							}
						}
					}
				}
				finally
				{
					// Kept in its own finally so busy is cleared even if the wait throws.
					SetBusy(false);
				}
			}
		}

		internal bool h()
		{
			return resolveNames;
		}

		internal void b(bool A_0)
		{
			resolveNames = A_0;
		}

		internal void b(string A_0)
		{
			a(A_0);
		}

		/// <summary>
		/// Hop events are numbered from 1, while the lookup uses the zero-based index as its state
		/// so the callback can find the matching entry.
		/// </summary>
		internal void a(int A_0, string A_1, int A_2)
		{
			if (resolveNames && A_1.Length > 0 && pendingResolves[A_0] == null)
			{
				pendingResolves[A_0] = Dns.BeginResolve(A_1, resolveCallback, A_0);
			}
			b(A_0 + 1, A_1, A_2);
		}

		private void OnHostResolved(IAsyncResult A_0)
		{
			int num = (int)A_0.AsyncState;
			// Ignores a result that is not the one stored for this index; a failed lookup stores
			// the error text as the host name.
			if (pendingResolves[num] == A_0)
			{
				ipw200or hop = (ipw200or)hops.d(num);
				try
				{
					IPHostEntry iPHostEntry = Dns.EndResolve(A_0);
					hop.b(iPHostEntry.HostName);
				}
				catch (Exception ex)
				{
					hop.b("Address could not be resolved. " + ex.Message);
				}
				a(num + 1, 0, hop.b());
			}
			// Counted even for ignored results.
			lock (((ipw200pw)this).s)
			{
				completedCount++;
			}
		}

		public override void kb(int A_0, int A_1, byte[] A_2, bool A_3, string A_4, long A_5)
		{
			long num = GetTicks();
			int num2 = 0;
			switch (A_0)
			{
			case 8:
				if (!i() && !j())
				{
					return;
				}
				break;
			case 129:
			case 0:
				if (!i() && !j())
				{
					if (A_2.Length < 4)
					{
						return;
					}
					// Unless i() or j() holds, a reply must echo this trace's probeId in bytes 1
					// to 3, and byte 0 then names the hop.
					if ((A_2[1] | (A_2[2] << 8) | (A_2[3] << 16)) != probeId)
					{
						return;
					}
				}
				if (A_2.Length < 1 || A_2[0] > currentHop)
				{
					return;
				}
				num2 = A_2[0];
				hopStatus[num2] = 1;
				break;
			case 11:
			case 1:
			case 3:
			{
				if (!i() && !j())
				{
					if (A_2.Length < 32)
					{
						return;
					}
					// Error replies quote the probe after its IP header and 8-byte ICMP header.
					// With a 20-byte IPv4 header, the hop byte is at 28 and the id at 29 to 31;
					// dyi adds 20, giving 48 and 49.
					int num3 = 29 + (dyi ? 20 : 0);
					if (A_2.Length < num3 + 3)
					{
						return;
					}
					if ((A_2[num3] | (A_2[num3 + 1] << 8) + (A_2[num3 + 2] << 16)) != probeId)
					{
						return;
					}
					num2 = A_2[num3 - 1];
					if (num2 > currentHop)
					{
						return;
					}
				}
				else
				{
					num2 = currentHop;
				}
				// With dyi, type 1 means unreachable and 3 the other error; without it, type 3
				// means unreachable and 1 or 11 the other error.
				if (dyi)
				{
					hopStatus[num2] = ((A_0 == 1) ? 2 : 3);
					break;
				}
				hopStatus[num2] = ((A_0 == 3) ? 2 : 3);
				break;
			}
			default:
				return;
			}
			ipw200or hop = (ipw200or)hops.d(num2);
			// Masking keeps the difference modulo 2^32 before the cast to int.
			int num4 = (int)((num - hop.ebm) & 0xFFFFFFFFu);
			if (A_5 > 0 && (i() || j()))
			{
				num4 = (int)A_5;
			}
			// A reply slower than the hop timeout turns into status 4, and its address and time
			// are not stored.
			if (num4 < hopTimeout * timeoutUnit)
			{
				hop.a(A_4);
				hop.a(num4);
			}
			else
			{
				hopStatus[num2] = 4;
			}
			// Reaching the destination clears h0, which ends the hop loop in a(string).
			if (hopStatus[num2] == 1)
			{
				h0(false);
			}
			ipw200p2.a(((ipw200pw)this).s);
		}

		public override void FireError(int code, string description)
		{
			if (owner != null)
			{
				owner.FireError(code, description);
			}
		}

		public virtual void b(int A_0, string A_1, int A_2)
		{
			if (owner != null && ((ipw200pw)this).p == null)
			{
				owner.FireHop(A_0, A_1, A_2);
			}
		}

		public virtual void a(int A_0, int A_1, string A_2)
		{
			if (owner != null && ((ipw200pw)this).p == null)
			{
				owner.FireHopResolved(A_0, A_1, A_2);
			}
		}
	}
}
