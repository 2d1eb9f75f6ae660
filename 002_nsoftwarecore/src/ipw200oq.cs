/*
 * Sends ICMP echo requests and matches replies to them, reporting round-trip time, responder
 * address and destination-unreachable errors to an optional ipw200ov owner. a(string) writes a
 * sequence id and send time into the first eight bytes of the outgoing payload. When e7() is
 * nonzero, it then waits under the lock on s until hz() turns false. kb receives incoming ICMP
 * messages, checks them against the stored sequenceId, and records the outcome in elapsed,
 * responder and unreachableCode, which a(string) and the getters then read.
 */
using nsoftware.core.j2cs;
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace nsoftware.core
{
	internal class ipw200oq : ipw200ok
	{
		private byte[] payload = new byte[64];
		private int unreachableCode = -1;
		private int sequenceId = 0;
		private long sendTime = 0;
		private long elapsed = 0;
		private string responder = "";
		private ipw200ov owner = null;

		/// <summary>
		/// Owner stays null unless A_0 is an ipw200ov, and a null owner makes FireError and a(int,
		/// string, string, int) drop their events.
		/// </summary>
		internal ipw200oq(object A_0, object A_1)
			: base((ipw200fj)(object)null, A_1)
		{
			if (A_0 is ipw200ov)
			{
				owner = (ipw200ov)A_0;
			}
			dz();
		}

		public override void dz()
		{
			// Restores defaults: a 64-byte payload filled with 42, echo type 8 (the ICMP IPv4 echo
			// request), and unreachableCode -1, meaning no error has been seen.
			payload = new byte[64];
			unreachableCode = -1;
			sequenceId = 0;
			sendTime = 0L;
			elapsed = 0L;
			responder = "";
			for (int i = 0; i < payload.Length; i++)
			{
				payload[i] = 42;
			}
			c(8);
			e(true);
		}

		/// <summary>
		/// On Windows, uses ipw200oy.a() when it returns a positive value, and otherwise falls back
		/// to Environment.TickCount; send and reply times both come from here, so they stay
		/// comparable.
		/// </summary>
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

		protected internal override string d4(ipw200px A_0)
		{
			return base.d4(A_0);
		}

		internal int b()
		{
			return payload.Length;
		}

		/// <summary>
		/// Never sizes the payload below 12 bytes, so the 8-byte sequence and time stamp always
		/// fit; for example b(5) gives a 12-byte payload. When payload plus 4 exceeds m(), the
		/// limit is raised.
		/// </summary>
		internal void b(int A_0)
		{
			A_0 = Math.Max(A_0, 12);
			int num = Math.Min(A_0, payload.Length);
			byte[] array = new byte[A_0];
			int num2 = 0;
			while (num2 < A_0)
			{
				Array.Copy(payload, 0, array, 0, Math.Min(num, A_0 - num2));
				num2 += num;
			}
			payload = array;
			if (A_0 + 4 > m())
			{
				g(A_0 + 4);
			}
		}

		protected override bool ka()
		{
			return true;
		}

		internal void c(int A_0)
		{
			e(A_0);
		}

		internal int c()
		{
			return l();
		}

		internal int d()
		{
			return sequenceId;
		}

		internal string e()
		{
			return responder;
		}

		internal int f()
		{
			return (int)elapsed;
		}

		/// <summary>
		/// False only while hz() is true and the e field is positive.
		/// </summary>
		internal bool g()
		{
			return !(hz() && ((ipw200fj)this).e > 0);
		}

		/// <summary>
		/// The packet is six 0xFF bytes followed by sixteen copies of the bytes derived from A_1;
		/// with a six-byte value this fills exactly the 102 bytes.
		/// </summary>
		internal void a(string A_0, string A_1)
		{
			ipw200ot obj = new ipw200ot(null, ((ipw200pw)this).s);
			byte[] array = new byte[102];
			byte[] bytes = ipw200pz.h(ipw200pz.e(8, A_1));
			for (int i = 0; i < 6; i++)
			{
				array[i] = byte.MaxValue;
			}
			for (int j = 0; j < 16; j++)
			{
				bytes.CopyTo(array, 6 + j * bytes.Length);
			}
			obj.r(A_0);
			obj.p(9);
			obj.h0(true);
			obj.c(array);
		}

		internal void a(string A_0)
		{
			try
			{
				responder = "";
				if (A_0 == null || A_0.Length == 0)
				{
					h0(false);
					return;
				}
				if (e7() != 0)
				{
					h0(false);
					e(true);
				}
				r(A_0);
				// IPv6 targets need echo type 128, so the IPv4 default of 8 is switched; any other
				// explicitly chosen type is left alone.
				if (dyi || (dyx != null && dyx.AddressFamily == AddressFamily.InterNetworkV6))
				{
					if (c() == 8)
					{
						c(128);
					}
				}
				if (!hz() && (e7() == 0 || af()))
				{
					e(false);
				}
				unreachableCode = -1;
				byte[] array = ipw200pz.q(payload);
				sendTime = GetTicks();
				// Addition binds before XOR, so the id is (sendTime + previous id) XOR this
				// object's hash code.
				sequenceId = (int)(sendTime + sequenceId ^ GetHashCode());
				byte[] array2 = ipw200pz.a(sequenceId, 4);
				Array.Copy(array2, 0, array, 0, array2.Length);
				array2 = ipw200pz.b(sendTime, 4);
				Array.Copy(array2, 0, array, 4, array2.Length);
				if (!hz())
				{
					h0(true);
				}
				e0();
				b(array, 0, array.Length);
				// Without e7() set, or when af() holds, the call returns right after sending, and
				// replies arrive later through kb.
				if (e7() == 0 || af())
				{
					return;
				}
				lock (((ipw200pw)this).s)
				{
					while (hz())
					{
						fk();
					}
				}
				// kb sets unreachableCode when a matching error reply arrives; here, after the
				// wait, it becomes an exception.
				if (unreachableCode != -1)
				{
					string text = GetUnreachableMessage(unreachableCode);
					er(new ipw200p1(127, text));
				}
			}
			catch (Exception ex)
			{
				// Zeroing both times keeps f() from reporting a stale round trip after a failed
				// send.
				elapsed = (sendTime = 0L);
				throw ex;
			}
			finally
			{
				if (e7() != 0 && hz() && !af())
				{
					h0(false);
				}
				// Runs even on failure, pairing with the e0() call made before sending.
				f0();
			}
		}

		private string GetUnreachableMessage(int A_0)
		{
			switch (A_0)
			{
			case 0:
				return "Network unreachable.";
			case 1:
				return "Host unreachable.";
			case 2:
				return "Protocol unreachable.";
			case 3:
				return "Port unreachable.";
			case 4:
				return "Fragmentation needed and DF is set.";
			case 5:
				return "Source route failed.";
			case 6:
				return "Destination network down.";
			case 7:
				return "Destination host unknown.";
			case 8:
				return "Source host isolated.";
			case 9:
				return "Communication with destination network administratively prohibited.";
			case 10:
				return "Communication with destination host administratively prohibited.";
			case 11:
				return "Network unreachable for this type of service.";
			case 12:
				return "Host unreachable for this type of service.";
			default:
				return $"Destination unreachable: {A_0}.";
			}
		}

		public override void kb(int A_0, int A_1, byte[] A_2, bool A_3, string A_4, long A_5)
		{
			int num = 0;
			int num2 = 0;
			string text = "";
			switch (A_0)
			{
			case 8:
			case 0:
			case 129:
				// Echo requests (type 8) are accepted only when i() or j() holds, and every
				// accepted reply must carry at least the 8-byte id and time header.
				if (A_0 == 8 && !i() && !j())
				{
					return;
				}
				if (A_2.Length < 8)
				{
					return;
				}
				num = ipw200pz.a(A_2, 0);
				// When e7() is nonzero, replies to other requests are ignored by comparing their
				// first word with sequenceId.
				if (e7() != 0 && num != sequenceId)
				{
					return;
				}
				num2 = ipw200pz.a(A_2, 4);
				text = "OK";
				break;
			case 1:
			case 3:
				// Error replies quote the original packet; the sequence id read at offset 28 (48 for
				// IPv6) is the first payload word after the quoted IP header and 8-byte ICMP header.
				int num3 = (A_0 == 1) ? 48 : 28;
				if (A_2.Length < num3 + 4)
				{
					return;
				}
				num = ipw200pz.a(A_2, num3);
				if (e7() != 0 && num != sequenceId)
				{
					return;
				}
				unreachableCode = A_1;
				text = GetUnreachableMessage(unreachableCode);
				break;
			default:
				return;
			}
			elapsed = (int)(GetTicks() - sendTime);
			responder = A_4;
			// num2 is the send tick echoed back in bytes 4 to 7, so subtracting it from now gives
			// the round trip; a zero stamp leaves it 0.
			if (num2 != 0)
			{
				num2 = (int)(GetTicks() - num2);
			}
			// When i() or j() holds, a positive A_5 replaces the computed time.
			if (A_5 > 0 && (i() || j()))
			{
				num2 = (int)A_5;
			}
			a(num, A_4, text, num2);
			if (e7() != 0 && !af())
			{
				h0(false);
			}
		}

		public override void FireError(int code, string description)
		{
			if (owner != null)
			{
				owner.FireError(code, description);
			}
		}

		/// <summary>
		/// Forwards only when an owner exists and p is null.
		/// </summary>
		public void a(int A_0, string A_1, string A_2, int A_3)
		{
			if (owner != null && ((ipw200pw)this).p == null)
			{
				owner.FireResponse(A_0, A_1, A_2, A_3);
			}
		}
	}
}
