/*
 * Encodes and parses CIMD packets: STX (byte 2), a two-digit operation code, ':', a three-digit
 * packet number and a tab, then parameters each written as a three-digit code, ':', the value and
 * a tab, closed by a checksum and ETX (byte 3). The (op, packet) constructor writes the header;
 * parameters are appended with a(int, ...) or b(int, int), and o() must come last to add checksum
 * and ETX. The byte[] constructor validates the header, scans the parameters once to capture codes
 * 900 and 901, then rewinds for the caller's own pass with i(), j() and k/l/m/n.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200j9 : ipw200gh
	{
		#region CIMD members

		private int operationCode;
		private int packetNumber;
		private string errorText;
		/// <summary>
		/// Stays -1 unless a 900 parameter is parsed, or written through b(int, int).
		/// </summary>
		private int errorCode = -1;

		public ipw200j9(int op, int packet)
		#region function body
		{
		operationCode = op;
		packetNumber = packet;
		base.a((byte)2);
		WriteNumber(op, 2);
		base.a((byte)58);
		WriteNumber(packet, 3);
		base.a((byte)9);
		}
		#endregion function body

		public ipw200j9(byte[] data)
		#region function body
			: base(data)
		{
		// Each separator is checked with Expect, which throws ipw200p1 627 on a mismatch.
		Expect(y(), (byte)2);
		operationCode = ParseNumber(p(2));
		Expect(y(), (byte)58);
		packetNumber = ParseNumber(p(3));
		Expect(y(), (byte)9);
		// Remembers where the parameters begin; it is restored at the end so this scan does not
		// consume them for the caller.
		int sp = bro;
		while (i())
		{
		int pname;
		pname = j();
		// Values of any other parameter are read and dropped only to move past them.
		if (pname == 900)
		#region code block
		{
		errorCode = k();
		}
		#endregion code block
		else if (pname == 901)
		#region code block
		{
		errorText = l();
		}
		#endregion code block
		else
		#region code block
		{
		ReadParameterValue();
		}
		#endregion code block

		}
		bro = sp;
		}
		#endregion function body


		public int b()
		#region function body
		{
			return operationCode;
		}
		#endregion function body


		public string c()
		#region function body
		{
		// Codes above 50 are responses: 53 maps to GetOperationName(3) and becomes "Submit message
		// Response".
		if (operationCode > 50)
		#region code block
		{
		return GetOperationName(operationCode - 50) + " Response";
		}
		#endregion code block
		else
		#region code block
		{
		return GetOperationName(operationCode);
		}
		#endregion code block

		}
		#endregion function body


		public int d()
		#region function body
		{
			return packetNumber;
		}
		#endregion function body


		public int e()
		#region function body
		{
			return errorCode;
		}
		#endregion function body


		public string f()
		#region function body
		{
		// Explicit error text wins; otherwise the code is looked up, and the default -1 yields the
		// empty string.
		if (errorText != null && errorText.Length > 0)
		return errorText;
		else
		return b(errorCode);
		}
		#endregion function body


		public static string b(int code)
		#region function body
		{
			// Codes missing from the table, including -1, return an empty string rather than
			// throwing.
			switch (code)
			{
				case 0:
					return "No error";
	
				case 1:
					return "Unexpected operation";
	
				case 2:
					return "Syntax error";
	
				case 3:
					return "Unsupported parameter error";
	
				case 4:
					return "Connection to SMS Center lost";
	
				case 5:
					return "No response from SMS Center";
	
				case 6:
					return "General system error";
	
				case 7:
					return "Cannot find information";
	
				case 8:
					return "Parameter formatting error";
	
				case 9:
					return "Requested operation failed";
	
				case 10:
					return "Temporary congestion error";
	
				case 100:
					return "Invalid login";
	
				case 101:
					return "Incorrect access type";
	
				case 102:
					return "Too many users with this login ID";
	
				case 103:
					return "Login refused by SMS Center";
	
				case 104:
					return "Invalid window size";
	
				case 105:
					return "Windowing disabled";
	
				case 106:
					return "Virtual SMS Center-based barring";
	
				case 107:
					return "Invalid subaddr";
	
				case 108:
					return "Alias account, login refused";
	
				case 300:
					return "Incorrect destination address";
	
				case 301:
					return "Incorrect number of destination addresses";
	
				case 302:
					return "Syntax error in user data parameter";
	
				case 303:
					return "Incorrect bin/head/normal user data parameter combination";
	
				case 304:
					return "Incorrect dcs parameter usage";
	
				case 305:
					return "Incorrect validity period parameters usage";
	
				case 306:
					return "Incorrect originator address usage";
	
				case 307:
					return "Incorrect PID parameter usage";
	
				case 308:
					return "Incorrect first delivery parameter usage";
	
				case 309:
					return "Incorrect reply path usage";
	
				case 310:
					return "Incorrect status report request parameter usage";
	
				case 311:
					return "Incorrect cancel enabled parameter usage";
	
				case 312:
					return "Incorrect priority parameter usage";
	
				case 313:
					return "Incorrect tariff class parameter usage";
	
				case 314:
					return "Incorrect service description parameter usage";
	
				case 315:
					return "Incorrect transport type parameter usage";
	
				case 316:
					return "Incorrect message type parameter usage";
	
				case 318:
					return "Incorrect MMs parameter usage";
	
				case 319:
					return "Incorrect operation timer parameter usage";
	
				case 320:
					return "Incorrect dialogue ID parameter usage";
	
				case 321:
					return "Incorrect alpha originator address usage";
	
				case 322:
					return "Invalid data for alpha numeric originator";
	
				case 400:
					return "Incorrect address parameter usage";
	
				case 401:
					return "Incorrect scts parameter usage";
	
				case 500:
					return "Incorrect scts parameter usage";
	
				case 501:
					return "Incorrect mode parameter usage";
	
				case 502:
					return "Incorrect parameter combination";
	
				case 600:
					return "Incorrect scts parameter usage";
	
				case 601:
					return "Incorrect address parameter usage";
	
				case 602:
					return "Incorrect mode parameter usage";
	
				case 603:
					return "Incorrect parameter combination";
	
				case 800:
					return "Changing password failed";
	
				case 801:
					return "Changing password not allowed";
	
				case 900:
					return "Unsupported item requested";
	
				default:
					return "";
			}
		}
		#endregion function body


		public bool g()
		#region function body
		{
			// Only positive codes count as errors; 0 is the no-error code and -1 means none was
			// given.
			return errorCode > 0;
		}
		#endregion function body


		public bool a(ipw200j9 other)
		#region function body
		{
			// Example: a request with operation 03 and packet 5 is answered by operation 53 with
			// packet 5; null never matches.
			return other != null && other.b() == this.b() + 50 && other.d() == this.d();
		}
		#endregion function body


		public ipw200j9 h()
		#region function body
		{
			// Builds only the response header; parameters, checksum and ETX still have to be
			// added.
			return new ipw200j9(this.b() + 50, this.d());
		}
		#endregion function body


		public bool i()
		#region function body
		{
		// Stops at an ETX byte at the current position p().
		if (c(this.p()) == 3)
		return false;
		
		// Also stops when p() is three short of gx() and the byte two further on is ETX, which
		// leaves the two trailing checksum characters unread as parameters.
		if (this.p() == this.gx() - 3 && c(this.p() + 2) == 3)
		return false;
		
		return true;
		}
		#endregion function body


		public int j()
		#region function body
		{
			// Reads the next three-digit parameter code; the ':' after it is left for
			// ReadParameterValue.
			return ParseNumber(this.p(3));
		}
		#endregion function body


		private byte[] ReadParameterValue()
		#region function body
		{
		ipw200p5 arr = new ipw200p5();
		// A leading ':' left behind by j() is dropped, then bytes are collected up to the next
		// tab, which is consumed but not returned.
		byte ch = y();
		if (ch != ':' && ch != 9)
		arr.a(ch);
		while ((ch = y()) != 9)
		{
		arr.a(ch);
		}
		return arr.c();
		}
		#endregion function body


		public int k()
		#region function body
		{
			// An empty value parses as 0 through ParseNumber.
			return ParseNumber(ReadParameterValue());
		}
		#endregion function body


		public string l()
		#region function body
		{
			return ipw200pz.f(ReadParameterValue());
		}
		#endregion function body


		public byte[] m()
		#region function body
		{
			return ipw200pz.b(8, ReadParameterValue());
		}
		#endregion function body


		public void n()
		#region function body
		{
			ReadParameterValue();
		}
		#endregion function body


		private void WriteNumber(int number, int width)
		#region function body
		{
		ipw200pr spr = new ipw200pr();
		spr.a(number);
		
		// pad is the width minus the length spr.d() reports: WriteNumber(3, 2) gives pad 1 and is
		// rebuilt as "03"; a number wider than width passes the excess count to spr.h.
		int pad = width - spr.d();
		if (pad > 0)
		#region code block
		{
		spr.c();
		spr.a(pad, '0');
		spr.a(number);
		}
		#endregion code block
		else if (pad < 0)
		#region code block
		{
		spr.h(-pad);
		}
		#endregion code block
		
		d(spr.b());
		}
		#endregion function body


		public void b(byte[] data)
		#region function body
		{
			d(data);
		}
		#endregion function body


		public void a(int parameter, byte[] value)
		#region function body
		{
		// For parameter 21 this writes "021:", the value and a tab.
		WriteNumber(parameter, 3);
		base.a((byte)58);
		d(value);
		base.a((byte)9);
		}
		#endregion function body


		public void a(int parameter, string value)
		#region function body
		{
		// Keeps error text written into an outgoing message so f() reports it too.
		if (parameter == 901)
		#region code block
		{
		errorText = value;
		}
		#endregion code block
		
		a(parameter, ipw200pz.g(value));
		}
		#endregion function body


		public void b(int parameter, int value)
		#region function body
		{
		// Mirrors 900 into errorCode so e() and g() reflect outgoing errors as well.
		if (parameter == 900)
		#region code block
		{
		errorCode = value;
		}
		#endregion code block
		
		a(parameter, "" + value);
		}
		#endregion function body


		public void o()
		#region function body
		{
		// The checksum is the sum of all bytes from t() modulo 256; byte addition already wraps,
		// so the & 255 changes nothing.
		byte[] dat = t();
		byte chk = 0;
		for (int i = 0; i < dat.Length; i++)
		{
		chk += dat[i];
		chk = (byte)(chk & 255);
		}
		String sh;
		// Sums below 16 get a leading '0' so small sums keep the width of larger ones; ETX is
		// written after the checksum text.
		if (chk < 16)
		sh = "0";
		else
		sh = "";
		sh += ipw200pz.b((int)chk);
		d(ipw200pz.g(sh));
		base.a((byte)3);
		}
		#endregion function body


		private static String GetOperationName(int operation)
		#region function body
		{
			switch (operation)
			{
				case 1:
					return "Login";
	
				case 2:
					return "Logout";
	
				case 3:
					return "Submit message";
	
				case 4:
					return "Enquire message status";
	
				case 5:
					return "Delivery request";
	
				case 6:
					return "Cancel message";
	
				case 20:
					return "Deliver message";
	
				case 23:
					return "Deliver status report";
	
				case 8:
					return "Set";
	
				case 9:
					return "Get";
	
				case 40:
					return "Alive";
	
				case 98:
					return "General error response";
	
				case 99:
					return "Nack";
	
				default:
					return "Unknown";
			}
		}
		#endregion function body


		private void Expect(byte actual, byte expected)
		#region function body
		{
		if (actual != expected)
		throw new ipw200p1(627, "Invalid CIMD message.");
		}
		#endregion function body


		private int ParseNumber(byte[] digits)
		#region function body
		{
		// Missing or empty digits read as 0 instead of failing.
		if (digits == null || digits.Length == 0)
		return 0;
		
		return ipw200pz.l(ipw200pz.f(digits));
		}
		#endregion function body


		#endregion
	}
}
