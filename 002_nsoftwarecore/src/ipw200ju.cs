/*
 * Keeps a running 32-bit table-driven checksum in crc and updates it one byte at a time. Each step
 * indexes the shared 256-entry table with the low byte of the register XOR the input byte, then
 * XORs that entry into the register shifted right by 8 bits. The instance methods a(int) and gp
 * invert the register with dca before and after their work, so between calls crc holds the
 * finished value and calls can be chained over several chunks. The static a does a bare step for
 * callers that hold their own register. go and gq read the result as a number or as four
 * big-endian bytes.
 */
using System;

namespace nsoftware.core
{
	class ipw200ju : ipw200lu
	{
		/// <summary>
		/// XOR mask applied on entry to and exit from each instance update, so the stored crc is
		/// the inverted working register; callers of the static a must apply it themselves.
		/// </summary>
		static internal UInt32 dca = 0xFFFFFFFF;
		/// <summary>
		/// Shared by all instances; an entry is chosen by the low 8 bits of (register XOR input
		/// byte).
		/// </summary>
		static private UInt32[] table = new UInt32[256];
		/// <summary>
		/// Starts at 0, which the first inversion turns into a working register of 0xFFFFFFFF; e.g.
		/// gp with length 0 leaves 0 ^ dca ^ dca = 0.
		/// </summary>
		private UInt32 crc;

		/// <summary>
		/// Writes all 256 entries in index order; running it again rewrites the same values, so
		/// repeated calls do not change the table.
		/// </summary>
		private static void FillTable()
		{
			int index = 0;
			table[index++] = 0;
			table[index++] = 1996959894;
			table[index++] = 3993919788;
			table[index++] = 2567524794;
			table[index++] = 124634137;
			table[index++] = 1886057615;
			table[index++] = 3915621685;
			table[index++] = 2657392035;
			table[index++] = 249268274;
			table[index++] = 2044508324;
			table[index++] = 3772115230;
			table[index++] = 2547177864;
			table[index++] = 162941995;
			table[index++] = 2125561021;
			table[index++] = 3887607047;
			table[index++] = 2428444049;
			table[index++] = 498536548;
			table[index++] = 1789927666;
			table[index++] = 4089016648;
			table[index++] = 2227061214;
			table[index++] = 450548861;
			table[index++] = 1843258603;
			table[index++] = 4107580753;
			table[index++] = 2211677639;
			table[index++] = 325883990;
			table[index++] = 1684777152;
			table[index++] = 4251122042;
			table[index++] = 2321926636;
			table[index++] = 335633487;
			table[index++] = 1661365465;
			table[index++] = 4195302755;
			table[index++] = 2366115317;
			table[index++] = 997073096;
			table[index++] = 1281953886;
			table[index++] = 3579855332;
			table[index++] = 2724688242;
			table[index++] = 1006888145;
			table[index++] = 1258607687;
			table[index++] = 3524101629;
			table[index++] = 2768942443;
			table[index++] = 901097722;
			table[index++] = 1119000684;
			table[index++] = 3686517206;
			table[index++] = 2898065728;
			table[index++] = 853044451;
			table[index++] = 1172266101;
			table[index++] = 3705015759;
			table[index++] = 2882616665;
			table[index++] = 651767980;
			table[index++] = 1373503546;
			table[index++] = 3369554304;
			table[index++] = 3218104598;
			table[index++] = 565507253;
			table[index++] = 1454621731;
			table[index++] = 3485111705;
			table[index++] = 3099436303;
			table[index++] = 671266974;
			table[index++] = 1594198024;
			table[index++] = 3322730930;
			table[index++] = 2970347812;
			table[index++] = 795835527;
			table[index++] = 1483230225;
			table[index++] = 3244367275;
			table[index++] = 3060149565;
			table[index++] = 1994146192;
			table[index++] = 31158534;
			table[index++] = 2563907772;
			table[index++] = 4023717930;
			table[index++] = 1907459465;
			table[index++] = 112637215;
			table[index++] = 2680153253;
			table[index++] = 3904427059;
			table[index++] = 2013776290;
			table[index++] = 251722036;
			table[index++] = 2517215374;
			table[index++] = 3775830040;
			table[index++] = 2137656763;
			table[index++] = 141376813;
			table[index++] = 2439277719;
			table[index++] = 3865271297;
			table[index++] = 1802195444;
			table[index++] = 476864866;
			table[index++] = 2238001368;
			table[index++] = 4066508878;
			table[index++] = 1812370925;
			table[index++] = 453092731;
			table[index++] = 2181625025;
			table[index++] = 4111451223;
			table[index++] = 1706088902;
			table[index++] = 314042704;
			table[index++] = 2344532202;
			table[index++] = 4240017532;
			table[index++] = 1658658271;
			table[index++] = 366619977;
			table[index++] = 2362670323;
			table[index++] = 4224994405;
			table[index++] = 1303535960;
			table[index++] = 984961486;
			table[index++] = 2747007092;
			table[index++] = 3569037538;
			table[index++] = 1256170817;
			table[index++] = 1037604311;
			table[index++] = 2765210733;
			table[index++] = 3554079995;
			table[index++] = 1131014506;
			table[index++] = 879679996;
			table[index++] = 2909243462;
			table[index++] = 3663771856;
			table[index++] = 1141124467;
			table[index++] = 855842277;
			table[index++] = 2852801631;
			table[index++] = 3708648649;
			table[index++] = 1342533948;
			table[index++] = 654459306;
			table[index++] = 3188396048;
			table[index++] = 3373015174;
			table[index++] = 1466479909;
			table[index++] = 544179635;
			table[index++] = 3110523913;
			table[index++] = 3462522015;
			table[index++] = 1591671054;
			table[index++] = 702138776;
			table[index++] = 2966460450;
			table[index++] = 3352799412;
			table[index++] = 1504918807;
			table[index++] = 783551873;
			table[index++] = 3082640443;
			table[index++] = 3233442989;
			table[index++] = 3988292384;
			table[index++] = 2596254646;
			table[index++] = 62317068;
			table[index++] = 1957810842;
			table[index++] = 3939845945;
			table[index++] = 2647816111;
			table[index++] = 81470997;
			table[index++] = 1943803523;
			table[index++] = 3814918930;
			table[index++] = 2489596804;
			table[index++] = 225274430;
			table[index++] = 2053790376;
			table[index++] = 3826175755;
			table[index++] = 2466906013;
			table[index++] = 167816743;
			table[index++] = 2097651377;
			table[index++] = 4027552580;
			table[index++] = 2265490386;
			table[index++] = 503444072;
			table[index++] = 1762050814;
			table[index++] = 4150417245;
			table[index++] = 2154129355;
			table[index++] = 426522225;
			table[index++] = 1852507879;
			table[index++] = 4275313526;
			table[index++] = 2312317920;
			table[index++] = 282753626;
			table[index++] = 1742555852;
			table[index++] = 4189708143;
			table[index++] = 2394877945;
			table[index++] = 397917763;
			table[index++] = 1622183637;
			table[index++] = 3604390888;
			table[index++] = 2714866558;
			table[index++] = 953729732;
			table[index++] = 1340076626;
			table[index++] = 3518719985;
			table[index++] = 2797360999;
			table[index++] = 1068828381;
			table[index++] = 1219638859;
			table[index++] = 3624741850;
			table[index++] = 2936675148;
			table[index++] = 906185462;
			table[index++] = 1090812512;
			table[index++] = 3747672003;
			table[index++] = 2825379669;
			table[index++] = 829329135;
			table[index++] = 1181335161;
			table[index++] = 3412177804;
			table[index++] = 3160834842;
			table[index++] = 628085408;
			table[index++] = 1382605366;
			table[index++] = 3423369109;
			table[index++] = 3138078467;
			table[index++] = 570562233;
			table[index++] = 1426400815;
			table[index++] = 3317316542;
			table[index++] = 2998733608;
			table[index++] = 733239954;
			table[index++] = 1555261956;
			table[index++] = 3268935591;
			table[index++] = 3050360625;
			table[index++] = 752459403;
			table[index++] = 1541320221;
			table[index++] = 2607071920;
			table[index++] = 3965973030;
			table[index++] = 1969922972;
			table[index++] = 40735498;
			table[index++] = 2617837225;
			table[index++] = 3943577151;
			table[index++] = 1913087877;
			table[index++] = 83908371;
			table[index++] = 2512341634;
			table[index++] = 3803740692;
			table[index++] = 2075208622;
			table[index++] = 213261112;
			table[index++] = 2463272603;
			table[index++] = 3855990285;
			table[index++] = 2094854071;
			table[index++] = 198958881;
			table[index++] = 2262029012;
			table[index++] = 4057260610;
			table[index++] = 1759359992;
			table[index++] = 534414190;
			table[index++] = 2176718541;
			table[index++] = 4139329115;
			table[index++] = 1873836001;
			table[index++] = 414664567;
			table[index++] = 2282248934;
			table[index++] = 4279200368;
			table[index++] = 1711684554;
			table[index++] = 285281116;
			table[index++] = 2405801727;
			table[index++] = 4167216745;
			table[index++] = 1634467795;
			table[index++] = 376229701;
			table[index++] = 2685067896;
			table[index++] = 3608007406;
			table[index++] = 1308918612;
			table[index++] = 956543938;
			table[index++] = 2808555105;
			table[index++] = 3495958263;
			table[index++] = 1231636301;
			table[index++] = 1047427035;
			table[index++] = 2932959818;
			table[index++] = 3654703836;
			table[index++] = 1088359270;
			table[index++] = 936918000;
			table[index++] = 2847714899;
			table[index++] = 3736837829;
			table[index++] = 1202900863;
			table[index++] = 817233897;
			table[index++] = 3183342108;
			table[index++] = 3401237130;
			table[index++] = 1404277552;
			table[index++] = 615818150;
			table[index++] = 3134207493;
			table[index++] = 3453421203;
			table[index++] = 1423857449;
			table[index++] = 601450431;
			table[index++] = 3009837614;
			table[index++] = 3294710456;
			table[index++] = 1567103746;
			table[index++] = 711928724;
			table[index++] = 3020668471;
			table[index++] = 3272380065;
			table[index++] = 1510334235;
			table[index++] = 755167117;
		}

		/// <summary>
		/// Runs before the first use of any static member, so the static a never sees an empty
		/// table.
		/// </summary>
		static ipw200ju()
		{
			FillTable();
		}

		/// <summary>
		/// Fills the table again and leaves crc at 0, the starting value for a new checksum.
		/// </summary>
		public ipw200ju()
		{
			FillTable();
		}

		/// <summary>
		/// Widening the unsigned crc to long keeps the result in 0..4294967295, never negative.
		/// </summary>
		public long go()
		{
			return crc;
		}

		/// <summary>
		/// Only the low 8 bits of value count, because the index is masked with 0xff; e.g. value -1
		/// and value 255 select the same entry.
		/// </summary>
		public void a(int value)
		{
			// Undo the stored inversion to recover the working register.
			crc ^= dca;
			crc = table[(int)(((long)crc ^ value) & 0xff)] ^ (crc >> 8);
			// Re-invert so crc again holds the finished value and the next call can continue from
			// it.
			crc ^= dca;
		}

		/// <summary>
		/// Same single step on a raw register with no inversion; a caller starts from dca and XORs
		/// the final value with dca. E.g. current 0xFFFFFFFF, value 0 gives index 255 and result
		/// table[255] ^ 0x00FFFFFF.
		/// </summary>
		public static UInt32 a(UInt32 current, byte value)
		{
			current = table[((int)current ^ value) & 0xff] ^ (current >> 8 & 0xffffff);
			return current;
		}

		/// <summary>
		/// Feeds data[offset] through data[offset+length-1] into the checksum; because of the
		/// inversion at both ends, feeding a buffer in two calls gives the same crc as one call
		/// over the whole buffer.
		/// </summary>
		public void gp(byte[] data, int offset, int length)
		{
			crc ^= dca;
			// Decrementing before the test runs the body exactly length times for positive length
			// and not at all for zero or negative length.
			while ((length = length - 1) >= 0)
			{
				crc = (table[(int)(crc ^ data[offset++]) & 0xff] ^ (crc >> 8 & 0xffffff));
			}
			crc ^= dca;
		}

		/// <summary>
		/// Most significant byte first; e.g. a checksum of 0x12345678 yields bytes 0x12, 0x34,
		/// 0x56, 0x78.
		/// </summary>
		public byte[] gq()
		{
			long value = go();
			byte[] bytes = new byte[4];
			for (int i = 0; i < 4; i++)
			{
				// Subtraction binds before the shift and the shift before &, so this shifts by 24,
				// 16, 8 and 0 and then keeps the low byte.
				bytes[i] = (byte)(value >> 24 - 8 * i & 255L);
			}
			return bytes;
		}
	}
}
