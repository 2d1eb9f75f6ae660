/*
 * Stores one set of elliptic-curve domain parameters and converts points to and from a
 * one-byte-prefixed encoding. The parameters are the modulus, two coefficients, the generator
 * coordinates, the order and a seed, each a big-endian byte array, together with a field type p, a
 * curve type o, a degree with three exponents, and a numeric curve id. Built-in sets come from
 * a(int), which decodes the hex strings that the static constructor assigns; the static
 * constructor also registers ids 0 to 4 in a shared table. The seven-array constructor resolves a
 * caller's parameters against that table through b(), and a matching registered instance copies
 * its whole state into the new one. For field type 24578 the modulus and the degree/exponent
 * fields are kept in step, so d(int) must be called before either is set.
 */
using System;
using System.Collections;
using nsoftware.core;

namespace nsoftware.core {
	internal class ics200a4
	{
		/// <summary>
		/// Public constant byte sequences, grouped so that each group shares its leading bytes and
		/// differs only in the last one or two.
		/// </summary>
		public static byte[] je =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x01 };
		public static byte[] jf =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x02 };
		public static byte[] jg =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x03 };
		public static byte[] jh =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x04 };
		public static byte[] ji =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x05 };
		public static byte[] jj =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x06 };
		public static byte[] jk =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x07 };
		public static byte[] jl =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x08 };
		public static byte[] jm =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x09 };
		public static byte[] jn =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x0a };
		public static byte[] jo =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x0b };
		public static byte[] jp =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x0c };
		public static byte[] jq =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x0d };
		public static byte[] jr =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x0e };
		public static byte[] js =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x0f };
		public static byte[] jt =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x10 };
		public static byte[] ju =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x11 };
		public static byte[] jv =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x12 };
		public static byte[] jw =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x13 };
		public static byte[] jx =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x00, 0x14 };
		public static byte[] jy =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x01, 0x01 };
		public static byte[] jz =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x01, 0x02 };
		public static byte[] j0 =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x01, 0x03 };
		public static byte[] j1 =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x01, 0x04 };
		public static byte[] j2 =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x01, 0x05 };
		public static byte[] j3 =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x01, 0x06 };
		public static byte[] j4 =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x01, 0x07 };
		public static byte[] j5 =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x06 };
		public static byte[] j6 =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x07 };
		public static byte[] j7 =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x1c };
		public static byte[] j8 =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x1d };
		public static byte[] j9 =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x09 };
		public static byte[] ka =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x08 };
		public static byte[] kb =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x1e };
		public static byte[] kc =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x1f };
		/// <summary>
		/// Holds the same bytes as jy but is a separate array instance, so a reference comparison
		/// between kd and jy is false; the same holds for kh and j4.
		/// </summary>
		public static byte[] kd =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x01, 0x01 };
		public static byte[] ke =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x20 };
		public static byte[] kf =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x21 };
		public static byte[] kg =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x0a };
		public static byte[] kh =
			{ 0x2a, (byte)0x86, 0x48, (byte)0xce, 0x3d, 0x03, 0x01, 0x07 };
		public static byte[] ki =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x22 };
		public static byte[] kj =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x23 };
		public static byte[] kk =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x04 };
		public static byte[] kl =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x05 };
		public static byte[] km =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x16 };
		public static byte[] kn =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x17 };
		public static byte[] ko =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x01 };
		public static byte[] kp =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x02 };
		public static byte[] kq =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x0f };
		public static byte[] kr =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x18 };
		public static byte[] ks =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x19 };
		public static byte[] kt =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x1a };
		public static byte[] ku =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x1b };
		public static byte[] kv =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x03 };
		public static byte[] kw =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x10 };
		public static byte[] kx =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x11 };
		public static byte[] ky =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x24 };
		public static byte[] kz =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x25 };
		public static byte[] k0 =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x26 };
		public static byte[] k1 =
			{ 0x2b, (byte)0x81, 0x04, 0x00, 0x27 };
		public static byte[] k2 =
			{ 0x2a, (byte)0x85, 0x03, 0x02, 0x02, 0x23, 0x00 };
		public static byte[] k3 =
			{ 0x2a, (byte)0x85, 0x03, 0x02, 0x02, 0x23, 0x01 };
		public static byte[] k4 =
			{ 0x2a, (byte)0x85, 0x03, 0x02, 0x02, 0x23, 0x02 };
		public static byte[] k5 =
			{ 0x2a, (byte)0x85, 0x03, 0x02, 0x02, 0x23, 0x03 };
		public static byte[] k6 =
			{ 0x2a, (byte)0x85, 0x03, 0x02, 0x02, 0x24, 0x00 };
		public static byte[] k7 =
			{ 0x2a, (byte)0x85, 0x03, 0x02, 0x02, 0x24, 0x01 };
		public static byte[] k8 =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x01 };
		public static byte[] k9 =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x02 };
		public static byte[] la =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x03 };
		public static byte[] lb =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x04 };
		public static byte[] lc =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x05 };
		public static byte[] ld =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x06 };
		public static byte[] le =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x07 };
		public static byte[] lf =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x08 };
		public static byte[] lg =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x09 };
		public static byte[] lh =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x0a };
		public static byte[] li =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x0b };
		public static byte[] lj =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x0c };
		public static byte[] lk =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x0d };
		public static byte[] ll =
			{ 0x2b, (byte)0x24, 0x03, 0x03, 0x02, 0x08, 0x01, 0x01, 0x0e };
		public static byte[] lm =
			{ 0x1, 0x3, 0x6, 0x1, 0x4, 0x1, 0x1e, 0x1d, 0x1, 0x5, 0x1 };

		public static byte[] ln =
			{ 0x2b, 0x06, 0x01, 0x04, 0x01, 0xda, 0x47, 0x0f, 0x02 };
		public static byte[] lo =
			{ 0x2b, 0x06, 0x01, 0x04, 0x01, 0xda, 0x47, 0x0f, 0x01 };
		public static byte[] lp =
			{ 0x2b, 0x06, 0x01, 0x04, 0x01, 0xda, 0x47, 0x0f, 0x03 };
		public static byte[] lq = { 0x2b, 0x06, 0x01, 0x04, 0x01, 0xda, 0x47, 0x0f, 0x04 };

		public static byte[] lr = { 0x2b, 0x65, 0x64 };
		public static byte[] ls = { 0x2b, 0x65, 0x65 };
		public static byte[] lt = { 0x2b, 0x65, 0x6e };
		public static byte[] lu = { 0x2b, 0x65, 0x6f };
		public static byte[] lv = { 0x2b, 0x65, 0x70 };
		public static byte[] lw = { 0x2b, 0x65, 0x71 };
		public static byte[] lx = { 0x2b, 0x65, 0x72 };
		public static byte[] ly = { 0x2b, 0x65, 0x73 };

		/// <summary>
		/// The seven parameter arrays follow the constructor's argument order: bcz is the modulus,
		/// bda and bdb the two coefficients, bdc and bdd the generator's x and y, bde the order,
		/// and i the seed. All are big-endian, with the most significant byte first.
		/// </summary>
		public byte[] bcz;
		public byte[] bda;
		public byte[] bdb;
		public byte[] bdc;
		public byte[] bdd;
		public byte[] bde;
		/// <summary>
		/// Seed. a(int) leaves it null for built-in sets that have no seed string, and in that case
		/// a(target) leaves the target's seed untouched.
		/// </summary>
		public byte[] i;
		/// <summary>
		/// Defaults to 1. a(int) sets it to 1, 2, 4 or 8 for each built-in set, and a(target)
		/// copies it.
		/// </summary>
		public int j = 1;
		/// <summary>
		/// Degree and up to three exponents that describe the modulus when p is 24578. b(byte[])
		/// derives them from the modulus, and RebuildPolynomial derives the modulus from them.
		/// </summary>
		private int fieldDegree;
		private int exponent1;
		private int exponent2;
		private int exponent3;
		/// <summary>
		/// o is the curve type chosen by c(int), and p is the field type set by d(int). Both start
		/// at 24576, which lies outside the ranges e() accepts (24832 to 24842 for o, 24577 or
		/// 24578 for p), so an instance stays invalid until both are set.
		/// </summary>
		public int o = 24576;
		public int p = 24576;
		/// <summary>
		/// -1 means the id has not been resolved yet. b() replaces it with a registry key, or with
		/// 80 when nothing matches, and a(int) sets it directly.
		/// </summary>
		private int curveId = -1;
		/// <summary>
		/// Shared table of registered instances keyed by int id. The static constructor fills it
		/// once, and b() and b(int) read it.
		/// </summary>
		private static Hashtable registeredCurves;
		/// <summary>
		/// Zero-length array that the decoder places in both outputs for format byte 0, so every
		/// such result refers to this one instance.
		/// </summary>
		private static byte[] emptyBytes;
		/// <summary>
		/// Hex moduli used by c(int)'s named curve types and by a(int). The poly strings are passed
		/// to b(byte[]) only after d(24578) has set the field type.
		/// </summary>
		private static string prime112;
		private static string prime128;
		private static string prime160a;
		private static string prime160b;
		private static string prime192k;
		private static string prime192;
		private static string prime224k;
		private static string prime224;
		private static string prime256k;
		private static string prime256;
		private static string prime384;
		private static string prime521;
		private static string poly163;
		private static string poly233;
		private static string poly283;
		private static string poly409;
		private static string poly571;
		/// <summary>
		/// Hex strings holding the coefficients, orders, generator coordinates, seeds and some
		/// moduli of the built-in sets. The static constructor assigns them and a(int) decodes
		/// them, padding coefficients and coordinates to the modulus length.
		/// </summary>
		public static string ai;
		public static string aj;
		public static string ak;
		public static string al;
		public static string am;
		public static string an;
		public static string ao;
		public static string ap;
		public static string aq;
		public static string ar;
		public static string @as;
		public static string at;
		public static string au;
		public static string av;
		public static string aw;
		public static string ax;
		public static string ay;
		public static string az;
		public static string a0;
		public static string a1;
		public static string a2;
		public static string a3;
		public static string a4;
		public static string a5;
		public static string a6;
		public static string a7;
		public static string a8;
		public static string a9;
		public static string ba;
		public static string bb;
		public static string bc;
		public static string bd;
		public static string be;
		public static string bf;
		public static string bg;
		public static string bh;
		public static string bi;
		public static string bj;
		public static string bk;
		public static string bl;
		public static string bm;
		public static string bn;
		public static string bo;
		public static string bp;
		public static string bq;
		public static string br;
		public static string bs;
		public static string bt;
		public static string bu;
		public static string bv;
		public static string bw;
		public static string bx;
		public static string by;
		public static string bz;
		public static string b0;
		public static string b1;
		public static string b2;
		public static string b3;
		public static string b4;
		public static string b5;
		public static string b6;
		public static string b7;
		public static string b8;
		public static string b9;
		public static string ca;
		public static string cb;
		public static string cc;
		public static string cd;
		public static string ce;
		public static string cf;
		public static string cg;
		public static string ch;
		public static string ci;
		public static string cj;
		public static string ck;
		public static string cl;
		public static string cm;
		public static string cn;
		public static string co;
		public static string cp;
		public static string cq;
		public static string cr;
		public static string cs;
		public static string ct;
		public static string cu;
		public static string cv;
		public static string cw;
		public static string cx;
		public static string cy;
		public static string cz;
		public static string c0;
		public static string c1;
		public static string c2;
		public static string c3;
		public static string c4;
		public static string c5;
		public static string c6;
		public static string c7;
		public static string c8;
		public static string c9;
		public static string da;
		public static string db;
		public static string dc;
		public static string dd;
		public static string de;
		public static string df;
		public static string dg;
		public static string dh;
		public static string di;
		public static string dj;
		public static string dk;
		public static string dl;
		public static string dm;
		public static string dn;
		public static string @do;
		public static string dp;
		public static string dq;
		public static string dr;
		public static string ds;
		public static string dt;
		public static string du;
		public static string dv;
		public static string dw;
		public static string dx;
		public static string dy;
		public static string dz;
		public static string d0;
		public static string d1;
		public static string d2;
		public static string d3;
		public static string d4;
		public static string d5;
		public static string d6;
		public static string d7;
		public static string d8;
		public static string d9;
		public static string ea;
		public static string eb;
		public static string ec;
		public static string ed;
		public static string ee;
		public static string ef;
		public static string eg;
		public static string eh;
		public static string ei;
		public static string ej;
		public static string ek;
		public static string el;
		public static string em;
		public static string en;
		public static string eo;
		public static string ep;
		public static string eq;
		public static string er;
		public static string es;
		public static string et;
		public static string eu;
		public static string ev;
		public static string ew;
		public static string ex;
		public static string ey;
		public static string ez;
		public static string e0;
		public static string e1;
		public static string e2;
		public static string e3;
		public static string e4;
		public static string e5;
		public static string e6;
		public static string e7;
		public static string e8;
		public static string e9;
		public static string fa;
		public static string fb;
		public static string fc;
		public static string fd;
		public static string fe;
		public static string ff;
		public static string fg;
		public static string fh;
		public static string fi;
		public static string fj;
		public static string fk;
		public static string fl;
		public static string fm;
		public static string fn;
		public static string fo;
		public static string fp;
		public static string fq;
		public static string fr;
		public static string fs;
		public static string ft;
		public static string fu;
		public static string fv;
		public static string fw;
		public static string fx;
		public static string fy;
		public static string fz;
		public static string f0;
		public static string f1;
		public static string f2;
		public static string f3;
		public static string f4;
		public static string f5;
		public static string f6;
		public static string f7;
		public static string f8;
		public static string f9;
		public static string ga;
		public static string gb;
		public static string gc;
		public static string gd;
		public static string ge;
		public static string gf;
		public static string gg;
		public static string gh;
		public static string gi;
		public static string gj;
		public static string gk;
		public static string gl;
		public static string gm;
		public static string gn;
		public static string go;
		public static string gp;
		public static string gq;
		public static string gr;
		public static string gs;
		public static string gt;
		public static string gu;
		public static string gv;
		public static string gw;
		public static string gx;
		public static string gy;
		public static string gz;
		public static string g0;
		public static string g1;
		public static string g2;
		public static string g3;
		public static string g4;
		public static string g5;
		public static string g6;
		public static string g7;
		public static string g8;
		public static string g9;
		public static string ha;
		public static string hb;
		public static string hc;
		public static string hd;
		public static string he;
		public static string hf;
		public static string hg;
		public static string hh;
		public static string hi;
		public static string hj;
		public static string hk;
		public static string hl;
		public static string hm;
		public static string hn;
		public static string ho;
		public static string hp;
		public static string hq;
		public static string hr;
		public static string hs;
		public static string ht;
		public static string hu;
		public static string hv;
		public static string hw;
		public static string hx;
		public static string hy;
		public static string hz;
		public static string h0;
		public static string h1;
		public static string h2;
		public static string h3;
		public static string h4;
		public static string h5;
		public static string h6;
		public static string h7;
		public static string h8;
		public static string h9;
		public static string ia;
		public static string ib;
		public static string ic;
		public static string id;
		public static string ie;
		public static string @if;
		public static string ig;
		public static string ih;
		public static string ii;
		public static string ij;
		public static string ik;
		public static string il;
		public static string im;
		public static string @in;
		public static string io;
		public static string ip;
		public static string iq;
		public static string ir;
		public static string @is;
		public static string it;
		public static string iu;
		public static string iv;
		public static string iw;
		public static string ix;
		public static string iy;
		public static string iz;
		public static string i0;
		public static string i1;
		public static string i2;
		public static string i3;
		public static string i4;
		public static string i5;
		public static string i6;
		public static string i7;
		public static string i8;
		public static string i9;
		public static string ja;
		public static string jb;
		public static string jc;
		public static string jd;

		/// <summary>
		/// Leaves every array null and both types at 24576. a(int) starts from this state and fills
		/// the fields through c, d, b and e to h.
		/// </summary>
		public ics200a4()
		{
		}

		/// <summary>
		/// b() runs last, after every array is stored, because the registry match compares those
		/// arrays. On a match, the registered instance's state (p, o, the degree fields and its
		/// seed) overwrites this one's. No field or curve type is set here, so an unmatched set
		/// keeps p and o at 24576 and gets id 80, and e() then reports it invalid.
		/// </summary>
		public ics200a4(byte[] modulus, byte[] coefficientA, byte[] coefficientB, byte[] generatorX, byte[] generatorY, byte[] order, byte[] seed)
		{
			// Each argument is stored as returned by ics200ec.o rather than as passed in.
			bcz = ics200ec.o(modulus);
			bda = ics200ec.o(coefficientA);
			bdb = ics200ec.o(coefficientB);
			bdc = ics200ec.o(generatorX);
			bdd = ics200ec.o(generatorY);
			bde = ics200ec.o(order);
			i = ics200ec.o(seed);
			curveId = b();
		}

		/// <summary>
		/// Copies this instance's full state into target, cloning each non-null array so that later
		/// writes to one instance's buffers do not show in the other. A null array is skipped,
		/// which leaves target's existing array in place rather than clearing it. b() calls this on
		/// the registered instance, with the newly built one as target.
		/// </summary>
		protected void a(ics200a4 target)
		{
			if (bcz != null)
			{
				target.bcz = (byte[])bcz.Clone();
			}
			if (bda != null)
			{
				target.bda = (byte[])bda.Clone();
			}
			if (bdb != null)
			{
				target.bdb = (byte[])bdb.Clone();
			}
			if (bdc != null)
			{
				target.bdc = (byte[])bdc.Clone();
			}
			if (bdd != null)
			{
				target.bdd = (byte[])bdd.Clone();
			}
			if (bde != null)
			{
				target.bde = (byte[])bde.Clone();
			}
			if (i != null)
			{
				target.i = (byte[])i.Clone();
			}
			// Scalars are copied even when they still hold defaults, so target loses any field
			// type, curve type, degree or id it had before.
			target.j = j;
			target.fieldDegree = fieldDegree;
			target.exponent1 = exponent1;
			target.exponent2 = exponent2;
			target.exponent3 = exponent3;
			target.o = o;
			target.p = p;
			target.curveId = curveId;
		}

		/// <summary>
		/// Returns the cached id and resolves it only on the first call. The registry is scanned in
		/// the table's enumeration order, and the first entry SameParameters accepts is copied in
		/// through a(target). Example: if SameParameters accepts the entry stored under key 0, the
		/// result is 0 and this instance takes that entry's p, o and seed. If it accepts none, the
		/// result is 80.
		/// </summary>
		public int b()
		{
			if (curveId == -1)
			{
				IEnumerator enumerator = ics200ef.b(registeredCurves);
				while (enumerator.MoveNext())
				{
					// Each enumerated value is used as an int key and looked up in the same table,
					// so the table must hold int keys with ics200a4 values, as the static
					// constructor stores them.
					int id = (int)enumerator.Current;
					ics200a4 known = (ics200a4)ics200ef.a(registeredCurves, id);
					if (SameParameters(known, this))
					{
						// a(target) already overwrites curveId with the registered instance's own
						// id. The next line then sets the table key, which is the same value for
						// entries the static constructor added.
						known.a(this);
						curveId = id;
						return curveId;
					}
				}
				// 80 marks parameters with no registered match. e() still accepts 80 as an id,
				// since its upper bound is 80.
				curveId = 80;
			}
			return curveId;
		}

		/// <summary>
		/// Looks the id up in the registry that the static constructor fills with ids 0 to 4.
		/// a(int) instead builds a fresh instance for any id it knows.
		/// </summary>
		public static ics200a4 b(int id)
		{
			return (ics200a4)ics200ef.a(registeredCurves, id);
		}

		/// <summary>
		/// Selects a curve type and, for the named types, sets the matching field type and modulus.
		/// 24832 only records the type and leaves field type and modulus to the caller. 24833 to
		/// 24837 set field type 24577 with a prime modulus, and 24838 to 24842 set field type 24578
		/// with a poly modulus, from which b(byte[]) derives the degree and exponents.
		/// </summary>
		public void c(int curveType)
		{
			switch (curveType)
			{
			case 24832:
				break;
			case 24833:
				d(24577);
				b(a(prime192, false, 0));
				break;
			case 24834:
				d(24577);
				b(a(prime224, false, 0));
				break;
			case 24835:
				d(24577);
				b(a(prime256, false, 0));
				break;
			case 24836:
				d(24577);
				b(a(prime384, false, 0));
				break;
			case 24837:
				d(24577);
				b(a(prime521, false, 0));
				break;
			case 24838:
				// d must come before b here: b(byte[]) derives the degree and exponents only when
				// p is already 24578, so swapping the two calls would leave those fields stale and
				// d() would report the wrong coordinate size.
				d(24578);
				b(a(poly163, false, 0));
				break;
			case 24839:
				d(24578);
				b(a(poly233, false, 0));
				break;
			case 24840:
				d(24578);
				b(a(poly283, false, 0));
				break;
			case 24841:
				d(24578);
				b(a(poly409, false, 0));
				break;
			case 24842:
				d(24578);
				b(a(poly571, false, 0));
				break;
			default:
				// Thrown before o is assigned, so an unknown type leaves the previous curve type
				// in place.
				throw new ics200z("Unknown curve");
			}
			// Stored last, so the curve type only changes once the field setup above has
			// succeeded.
			o = curveType;
		}

		/// <summary>
		/// Only stores the type and recomputes nothing. Call it before b(byte[]) or e to h, whose
		/// behaviour depends on p.
		/// </summary>
		public void d(int fieldType)
		{
			p = fieldType;
		}

		/// <summary>
		/// Sets the degree, and when p is 24578 rebuilds the modulus at once from the degree and
		/// the current exponents. Unlike f, g and h, a negative value is not filtered out.
		/// </summary>
		public void e(int value)
		{
			fieldDegree = value;
			if (p == 24578)
			{
				RebuildPolynomial();
			}
		}

		/// <summary>
		/// A negative value is ignored and exponent1 keeps its value. a(int) calls e, f, g and h in
		/// that order after d(24578), so each call rebuilds the modulus and only the last rebuild,
		/// made with all four values set, survives. For example, e(131), f(2), g(3), h(8) ends with
		/// a modulus built from 131, 2, 3 and 8.
		/// </summary>
		public void f(int value)
		{
			if (value < 0)
			{
				return;
			}
			exponent1 = value;
			if (p == 24578)
			{
				RebuildPolynomial();
			}
		}

		/// <summary>
		/// Same rule as f, applied to exponent2: negatives are ignored, and field type 24578
		/// triggers a rebuild. a(int) passes 0 here for its sets that use a single exponent.
		/// </summary>
		public void g(int value)
		{
			if (value < 0)
			{
				return;
			}
			exponent2 = value;
			if (p == 24578)
			{
				RebuildPolynomial();
			}
		}

		/// <summary>
		/// Same rule again for exponent3; with g and h both 0, the final rebuild uses only the
		/// degree and exponent1.
		/// </summary>
		public void h(int value)
		{
			if (value < 0)
			{
				return;
			}
			exponent3 = value;
			if (p == 24578)
			{
				RebuildPolynomial();
			}
		}

		/// <summary>
		/// Stores the modulus and, for field type 24578, derives fieldDegree and the three
		/// exponents from it. For other field types those four fields are left unchanged. An empty
		/// modulus resets all four to zero whatever p is.
		/// </summary>
		public void b(byte[] modulus)
		{
			bcz = ics200ec.o(modulus);
			if (bcz.Length == 0)
			{
				fieldDegree = 0;
				exponent1 = 0;
				exponent2 = 0;
				exponent3 = 0;
			}
			else if (p == 24578)
			{
				ics200bo poly = new ics200bo();
				ics200bo.a(bcz, poly);
				// Single-element arrays act as out parameters for ics200a5.a. They are preloaded
				// with the current values and unpacked into the fields afterwards.
				int[] degreeOut = new int[1] { fieldDegree };
				int[] exponent1Out = new int[1] { exponent1 };
				int[] exponent2Out = new int[1] { exponent2 };
				int[] exponent3Out = new int[1] { exponent3 };
				ics200a5.a(poly, degreeOut, exponent1Out, exponent2Out, exponent3Out);
				fieldDegree = degreeOut[0];
				exponent1 = exponent1Out[0];
				exponent2 = exponent2Out[0];
				exponent3 = exponent3Out[0];
			}
		}

		/// <summary>
		/// Bit size of the field. For field type 24578 it is the stored degree; otherwise it is the
		/// count of significant bits in the modulus, computed by a(byte[]).
		/// </summary>
		public int c()
		{
			if (p == 24578)
			{
				return fieldDegree;
			}
			return a(bcz);
		}

		/// <summary>
		/// Byte size of one coordinate, used by both encoding and decoding. For 24577 it is the
		/// modulus's stored length, leading zero bytes included; otherwise it is the degree rounded
		/// up to whole bytes. Because + binds tighter than &gt;&gt;, the expression is (fieldDegree
		/// + 7) &gt;&gt; 3, so degree 163 gives 170 &gt;&gt; 3 = 21. With p still 24576 and degree
		/// 0 it returns 0, and the encoder then rejects every coordinate.
		/// </summary>
		public int d()
		{
			if (p == 24577)
			{
				return bcz.Length;
			}
			return fieldDegree + 7 >> 3;
		}

		/// <summary>
		/// Checks ranges only: curve id 0 to 80, field type 24577 or 24578, curve type 24832 to
		/// 24842, and a non-empty modulus, coefficients, order and generator. It does not test that
		/// the generator lies on the curve, and it does not require a seed. Every array is read for
		/// its Length, so all six must be non-null before calling.
		/// </summary>
		public bool e()
		{
			if (curveId < 0 || curveId > 80)
			{
				return false;
			}
			if (p != 24577 && p != 24578)
			{
				return false;
			}
			if (o < 24832 || o > 24842)
			{
				return false;
			}
			if (bda.Length == 0 || bdb.Length == 0 || bcz.Length == 0 || bde.Length == 0 || bdc.Length == 0 || bdd.Length == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds the modulus from fieldDegree and the three exponents through ics200a5.a. It then
		/// serialises the modulus to the value returned by ics200bo.a(poly), rounded up to whole
		/// bytes: a value of 164 gives (164 + 7) / 8 = 21 bytes.
		/// </summary>
		private void RebuildPolynomial()
		{
			ics200bo poly = new ics200bo();
			ics200a5.a(poly, fieldDegree, exponent1, exponent2, exponent3);
			int byteCount = (ics200bo.a(poly) + 7) / 8;
			bcz = ics200a5.a(poly, byteCount);
		}

		/// <summary>
		/// Encodes a point as a format byte followed by x, then y as well unless the form is
		/// compressed without hybrid. Each coordinate is right-aligned in a slot of d() bytes, so a
		/// shorter input gets leading zeros. The format byte is 4 for uncompressed, 2 plus a bit
		/// derived from y for compressed, and 6 plus that bit for hybrid.
		/// </summary>
		public static byte[] a(byte[] x, byte[] y, ics200a4 parameters, bool compressed, bool hybrid)
		{
			if (parameters == null)
			{
				throw new ics200z("Invalid domain parameters");
			}
			int size = parameters.d();
			int xLength = x.Length;
			// x and y are checked separately, so they may differ in length and each is padded on
			// its own. Empty coordinates, or ones longer than d(), throw Invalid point.
			int yLength = y.Length;
			if (xLength <= 0 || yLength <= 0 || xLength > size || yLength > size)
			{
				throw new ics200z("Invalid point");
			}
			int outLength;
			// The non-short-circuit | gives the same result as || here. The full length 1 + 2 ×
			// size is used unless compressed is true and hybrid is false; with size 32 that is 65
			// bytes, against 33 for compressed.
			if (!compressed | hybrid)
			{
				outLength = 1 + (size << 1);
			}
			else
			{
				outLength = 1 + size;
			}
			int format;
			if (compressed)
			{
				if (parameters.p == 24577)
				{
					// For field type 24577 the bit is the lowest bit of y's last byte, which is
					// y's parity because the arrays are big-endian.
					format = y[yLength - 1] & 1;
				}
				else
				{
					if (parameters.p != 24578)
					{
						throw new ics200z("Unsupported domain parameters");
					}
					// For field type 24578 the bit comes from ics200a5.a, applied to x, y and the
					// modulus together with the curve type o. Any other field type has already
					// thrown, before any output is built.
					ics200bo xValue = new ics200bo();
					ics200bo yValue = new ics200bo();
					ics200bo modulus = new ics200bo();
					ics200bo.a(x, xValue);
					ics200bo.a(y, yValue);
					ics200bo.a(parameters.bcz, modulus);
					format = ics200a5.a(xValue, yValue, modulus, parameters.o);
				}
			}
			else
			{
				format = 0;
			}
			// When compressed is false, the bit chosen above is discarded and 4 is used even if
			// hybrid is true, so hybrid only matters together with compressed. Example: compressed
			// and hybrid with an odd y on field type 24577 gives 6 + 1 = 7.
			if (!compressed)
			{
				format = 4;
			}
			else if (!hybrid)
			{
				format += 2;
			}
			else
			{
				// Hybrid form carries the same bit as the compressed form while still including y,
				// giving 6 or 7.
				format += 6;
			}
			byte[] array = new byte[outLength];
			array[0] = (byte)format;
			// The output array is new, and .NET zero-initialises new arrays, so the bytes before x
			// are already zero.
			for (int i = 1; i < size - xLength; i++)
			{
				array[i] = 0;
			}
			// x ends at index size. With size 32 and a 31-byte x, the copy starts at 1 + 32 - 31 =
			// 2, leaving index 1 as a zero pad.
			Array.Copy(x, 0, array, 1 + size - xLength, xLength);
			if (!compressed | hybrid)
			{
				for (int index = 1; index <= size - yLength; index++)
				{
					array[size + index] = 0;
				}
				// y is right-aligned at the end of the output. With size 32 and a full 32-byte y,
				// it fills indices 33 to 64 of a 65-byte array.
				Array.Copy(y, 0, array, outLength - yLength, yLength);
			}
			return array;
		}

		/// <summary>
		/// Decodes the encoding produced above, starting at data[offset] and covering length bytes,
		/// and signals bad lengths or format bytes by returning false. Format 0 yields two empty
		/// coordinates. Formats 4, 6 and 7 need exactly 1 + 2 × size bytes and copy both
		/// coordinates into arrays the caller has already placed in xOut[0] and yOut[0], each at
		/// least d() bytes long. Formats 2 and 3 need 1 + size bytes, recover y from x, and
		/// allocate fresh output arrays.
		/// </summary>
		public static bool a(byte[] data, int offset, int length, ics200a4 parameters, byte[][] xOut, byte[][] yOut)
		{
			// size is computed before the length check, so parameters must be non-null even for
			// empty input.
			int size = parameters.d();
			if (length < 1)
			{
				return false;
			}
			byte format = data[offset];
			// This check comes before any length test, so a leading 0 byte succeeds whatever
			// length is given, and the remaining bytes are not examined.
			if (format == 0)
			{
				xOut[0] = emptyBytes;
				yOut[0] = emptyBytes;
				return true;
			}
			switch (format)
			{
			case 4:
			case 6:
			case 7:
				{
					// length must be odd: one format byte plus two equal halves. With size 32, a
					// length of 65 passes because (65 - 1) >> 1 = 32, while 64 (even) and 67
					// (giving 33) fail.
					if ((length & 1) != 1)
					{
						return false;
					}
					int coordLength = length - 1 >> 1;
					if (coordLength != size)
					{
						return false;
					}
					// These copy into existing arrays, so the caller must have allocated xOut[0]
					// and yOut[0]. The format 0 path replaces those arrays instead.
					Array.Copy(data, offset + 1, xOut[0], 0, size);
					Array.Copy(data, offset + size + 1, yOut[0], 0, size);
					return true;
				}
			}
			// The format byte minus 2 is the y bit the encoder stored: 0 for format 2 and 1 for
			// format 3.
			if (format == 2 || format == 3)
			{
				// Compressed input must be exactly one format byte plus size bytes of x; with size
				// 32, a length of 33 passes.
				int coordLength = length - 1;
				if (coordLength != size)
				{
					return false;
				}
				if (parameters.p == 24577)
				{
					ics200bo prime = new ics200bo();
					ics200bo xValue = new ics200bo();
					ics200bo yValue = new ics200bo();
					ics200bo coefficientA = new ics200bo();
					ics200bo coefficientB = new ics200bo();
					// The modulus is loaded with no alignment. The coefficients and x are then
					// loaded with the modulus passed in, so that they take on its bdv before
					// ics200a5.b uses them together.
					a(parameters.bcz, null, ref prime);
					a(parameters.bda, prime, ref coefficientA);
					a(parameters.bdb, prime, ref coefficientB);
					byte[] xBytes = new byte[coordLength];
					Array.Copy(data, offset + 1, xBytes, 0, size);
					a(xBytes, prime, ref xValue);
					// ics200a5.b receives the y bit, x, both coefficients, the modulus and the
					// curve type o, and fills yValue on success. If it returns false, the whole
					// decode fails and the outputs are left untouched.
					if (ics200a5.b(format - 2, xValue, coefficientA, coefficientB, prime, parameters.o, ref yValue))
					{
						// y is serialised to size bytes through ics200a5.a, and x is copied into a
						// new size-byte array, so both outputs have the width d() reports.
						yOut[0] = ics200a5.a(yValue, size);
						xOut[0] = new byte[size];
						Array.Copy(xBytes, 0, xOut[0], 0, size);
						return true;
					}
					return false;
				}
				// Field type 24578 follows the same steps, but recovers y with ics200a5.a instead
				// of ics200a5.b.
				if (parameters.p == 24578)
				{
					ics200bo poly = new ics200bo();
					ics200bo xValue = new ics200bo();
					ics200bo yValue = new ics200bo();
					ics200bo coefficientA = new ics200bo();
					ics200bo coefficientB = new ics200bo();
					a(parameters.bcz, null, ref poly);
					a(parameters.bda, poly, ref coefficientA);
					a(parameters.bdb, poly, ref coefficientB);
					byte[] xBytes = new byte[size];
					Array.Copy(data, offset + 1, xBytes, 0, size);
					a(xBytes, poly, ref xValue);
					if (ics200a5.a(format - 2, xValue, coefficientA, coefficientB, poly, parameters.o, ref yValue))
					{
						yOut[0] = ics200a5.a(yValue, size);
						xOut[0] = new byte[size];
						Array.Copy(xBytes, 0, xOut[0], 0, size);
						return true;
					}
					return false;
				}
			}
			// Reached for format bytes 1, 5 and anything above 7, and for formats 2 or 3 when the
			// field type is neither 24577 nor 24578.
			return false;
		}

		/// <summary>
		/// Loads value into result. When a modulus is given, result is then made to carry
		/// modulus.bdv as its own bdv, and the bdw entries between the two counts are zeroed first.
		/// If result.bdv already exceeds modulus.bdv, nothing is zeroed and bdv is simply lowered.
		/// A null modulus, as used when loading the modulus itself, leaves result exactly as
		/// loaded.
		/// </summary>
		public static void a(byte[] value, ics200bo modulus, ref ics200bo result)
		{
			ics200bo.a(value, 0, value.Length, result);
			if (modulus != null)
			{
				for (int i = result.bdv; i < modulus.bdv; i++)
				{
					result.bdw[i] = 0u;
				}
				result.bdv = modulus.bdv;
			}
		}

		/// <summary>
		/// Builds a fresh instance of a built-in set by id. It does not consult the registry and
		/// assigns the id directly at the end. Three patterns appear: c with a named curve type,
		/// which also sets field type and modulus; c(24832) with d(24577) and an explicit modulus
		/// string; and d(24578) with c(24832) and e to h, which build the modulus from a degree and
		/// exponents. In every case the coefficients and generator are padded to the modulus's byte
		/// length, while order and seed keep their own length.
		/// </summary>
		public static ics200a4 a(int id)
		{
			ics200a4 curve = new ics200a4();
			switch (id)
			{
			// c(24832) runs before d(24577) here, which works because c(24832) changes neither
			// field type nor modulus. b(byte[]) then runs with p already 24577, so no degree or
			// exponents are derived.
			case 78:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime112, false, 0));
				curve.bda = a(ai, false, curve.bcz.Length);
				curve.bdb = a(aj, false, curve.bcz.Length);
				curve.bde = a(ak, false, 0);
				curve.j = 1;
				curve.bdc = a(al, false, curve.bcz.Length);
				curve.bdd = a(am, false, curve.bcz.Length);
				curve.i = a(an, false, 0);
				break;
			case 79:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime112, false, 0));
				curve.bda = a(ao, false, curve.bcz.Length);
				curve.bdb = a(ap, false, curve.bcz.Length);
				curve.bde = a(aq, false, 0);
				curve.j = 4;
				curve.bdc = a(ar, false, curve.bcz.Length);
				curve.bdd = a(@as, false, curve.bcz.Length);
				curve.i = a(at, false, 0);
				break;
			case 5:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime128, false, 0));
				curve.bda = a(au, false, curve.bcz.Length);
				curve.bdb = a(av, false, curve.bcz.Length);
				curve.bde = a(aw, false, 0);
				curve.j = 1;
				curve.bdc = a(ax, false, curve.bcz.Length);
				curve.bdd = a(ay, false, curve.bcz.Length);
				curve.i = a(az, false, 0);
				break;
			case 6:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime128, false, 0));
				curve.bda = a(a0, false, curve.bcz.Length);
				curve.bdb = a(a1, false, curve.bcz.Length);
				curve.bde = a(a2, false, 0);
				curve.j = 4;
				curve.bdc = a(a3, false, curve.bcz.Length);
				curve.bdd = a(a4, false, curve.bcz.Length);
				curve.i = a(a5, false, 0);
				break;
			// This case sets no seed, so i stays null. Several later cases do the same, and e()
			// does not require a seed.
			case 7:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime160a, false, 0));
				curve.bda = a(a6, false, curve.bcz.Length);
				curve.bdb = a(a7, false, curve.bcz.Length);
				curve.bde = a(a8, false, 0);
				curve.j = 1;
				curve.bdc = a(a9, false, curve.bcz.Length);
				curve.bdd = a(ba, false, curve.bcz.Length);
				break;
			case 8:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime160b, false, 0));
				curve.bda = a(bb, false, curve.bcz.Length);
				curve.bdb = a(bc, false, curve.bcz.Length);
				curve.bde = a(bd, false, 0);
				curve.j = 1;
				curve.bdc = a(be, false, curve.bcz.Length);
				curve.bdd = a(bf, false, curve.bcz.Length);
				curve.i = a(bg, false, 0);
				break;
			case 9:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime160a, false, 0));
				curve.bda = a(bh, false, curve.bcz.Length);
				curve.bdb = a(bi, false, curve.bcz.Length);
				curve.bde = a(bj, false, 0);
				curve.j = 1;
				curve.bdc = a(bk, false, curve.bcz.Length);
				curve.bdd = a(bl, false, curve.bcz.Length);
				curve.i = a(bm, false, 0);
				break;
			case 10:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime192k, false, 0));
				curve.bda = a(bn, false, curve.bcz.Length);
				curve.bdb = a(bo, false, curve.bcz.Length);
				curve.bde = a(bp, false, 0);
				curve.j = 1;
				curve.bdc = a(bq, false, curve.bcz.Length);
				curve.bdd = a(br, false, curve.bcz.Length);
				break;
			case 11:
				// The named curve type sets p to 24577 and stores the modulus itself, so no d or b
				// call is needed before the coefficients are padded to curve.bcz.Length.
				curve.c(24833);
				curve.bda = a(bs, false, curve.bcz.Length);
				curve.bdb = a(bt, false, curve.bcz.Length);
				curve.bde = a(bu, false, 0);
				curve.j = 1;
				curve.bdc = a(bv, false, curve.bcz.Length);
				curve.bdd = a(bw, false, curve.bcz.Length);
				curve.i = a(bx, false, 0);
				break;
			case 12:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime224k, false, 0));
				curve.bda = a(by, false, curve.bcz.Length);
				curve.bdb = a(bz, false, curve.bcz.Length);
				curve.bde = a(b0, false, 0);
				curve.j = 1;
				curve.bdc = a(b1, false, curve.bcz.Length);
				curve.bdd = a(b2, false, curve.bcz.Length);
				break;
			case 13:
				curve.c(24834);
				curve.bda = a(b3, false, curve.bcz.Length);
				curve.bdb = a(b4, false, curve.bcz.Length);
				curve.bde = a(b5, false, 0);
				curve.j = 1;
				curve.bdc = a(b6, false, curve.bcz.Length);
				curve.bdd = a(b7, false, curve.bcz.Length);
				curve.i = a(b8, false, 0);
				break;
			case 14:
				curve.c(24832);
				curve.d(24577);
				curve.b(a(prime256k, false, 0));
				curve.bda = a(b9, false, curve.bcz.Length);
				curve.bdb = a(ca, false, curve.bcz.Length);
				curve.bde = a(cb, false, 0);
				curve.j = 1;
				curve.bdc = a(cc, false, curve.bcz.Length);
				curve.bdd = a(cd, false, curve.bcz.Length);
				break;
			case 0:
				curve.c(24835);
				curve.bda = a(ce, false, curve.bcz.Length);
				curve.bdb = a(cf, false, curve.bcz.Length);
				curve.bde = a(cg, false, 0);
				curve.j = 1;
				curve.bdc = a(ch, false, curve.bcz.Length);
				curve.bdd = a(ci, false, curve.bcz.Length);
				curve.i = a(cj, false, 0);
				break;
			case 1:
				curve.c(24836);
				curve.bda = a(ck, false, curve.bcz.Length);
				curve.bdb = a(cl, false, curve.bcz.Length);
				curve.bde = a(cm, false, 0);
				curve.j = 1;
				curve.bdc = a(cn, false, curve.bcz.Length);
				curve.bdd = a(co, false, curve.bcz.Length);
				curve.i = a(cp, false, 0);
				break;
			case 2:
				curve.c(24837);
				curve.bda = a(cq, false, curve.bcz.Length);
				curve.bdb = a(cr, false, curve.bcz.Length);
				curve.bde = a(cs, false, 0);
				curve.j = 1;
				curve.bdc = a(ct, false, curve.bcz.Length);
				curve.bdd = a(cu, false, curve.bcz.Length);
				curve.i = a(cv, false, 0);
				break;
			// d(24578) must come first. Otherwise e, f, g and h store their values without
			// rebuilding, and bcz would still be null when curve.bcz.Length is read for the
			// padding.
			case 15:
				curve.d(24578);
				curve.c(24832);
				curve.e(113);
				curve.f(9);
				// The remaining exponents are set to zero, so the final rebuild uses degree 113,
				// exponent 9 and two zero exponents.
				curve.g(0);
				curve.h(0);
				curve.bda = a(cw, false, curve.bcz.Length);
				curve.bdb = a(cx, false, curve.bcz.Length);
				curve.bde = a(cy, false, 0);
				curve.j = 2;
				curve.bdc = a(cz, false, curve.bcz.Length);
				curve.bdd = a(c0, false, curve.bcz.Length);
				curve.i = a(c1, false, 0);
				break;
			case 16:
				curve.d(24578);
				curve.c(24832);
				curve.e(113);
				curve.f(9);
				curve.g(0);
				curve.h(0);
				curve.bda = a(c2, false, curve.bcz.Length);
				curve.bdb = a(c3, false, curve.bcz.Length);
				curve.bde = a(c4, false, 0);
				curve.j = 2;
				curve.bdc = a(c5, false, curve.bcz.Length);
				curve.bdd = a(c6, false, curve.bcz.Length);
				curve.i = a(c7, false, 0);
				break;
			case 17:
				curve.d(24578);
				curve.c(24832);
				curve.e(131);
				curve.f(2);
				curve.g(3);
				curve.h(8);
				curve.bda = a(c8, false, curve.bcz.Length);
				curve.bdb = a(c9, false, curve.bcz.Length);
				curve.bde = a(da, false, 0);
				curve.j = 2;
				curve.bdc = a(db, false, curve.bcz.Length);
				curve.bdd = a(dc, false, curve.bcz.Length);
				curve.i = a(dd, false, 0);
				break;
			case 18:
				curve.d(24578);
				curve.c(24832);
				curve.e(131);
				curve.f(2);
				curve.g(3);
				curve.h(8);
				curve.bda = a(de, false, curve.bcz.Length);
				curve.bdb = a(df, false, curve.bcz.Length);
				curve.bde = a(dg, false, 0);
				curve.j = 2;
				curve.bdc = a(dh, false, curve.bcz.Length);
				curve.bdd = a(di, false, curve.bcz.Length);
				curve.i = a(dj, false, 0);
				break;
			case 19:
				// The named curve type 24838 sets field type 24578 and the modulus, and b(byte[])
				// derives the degree and exponents from it. d() therefore returns that degree
				// rounded up to bytes.
				curve.c(24838);
				curve.bda = a(dk, false, curve.bcz.Length);
				curve.bdb = a(dl, false, curve.bcz.Length);
				curve.bde = a(dm, false, 0);
				curve.j = 2;
				curve.bdc = a(dn, false, curve.bcz.Length);
				curve.bdd = a(@do, false, curve.bcz.Length);
				break;
			case 20:
				curve.c(24838);
				curve.bda = a(dp, false, curve.bcz.Length);
				curve.bdb = a(dq, false, curve.bcz.Length);
				curve.bde = a(dr, false, 0);
				curve.j = 2;
				curve.bdc = a(ds, false, curve.bcz.Length);
				curve.bdd = a(dt, false, curve.bcz.Length);
				curve.i = a(du, false, 0);
				break;
			case 21:
				curve.c(24838);
				curve.bda = a(dv, false, curve.bcz.Length);
				curve.bdb = a(dw, false, curve.bcz.Length);
				curve.bde = a(dx, false, 0);
				curve.j = 2;
				curve.bdc = a(dy, false, curve.bcz.Length);
				curve.bdd = a(dz, false, curve.bcz.Length);
				curve.i = a(d0, false, 0);
				break;
			case 22:
				curve.d(24578);
				curve.c(24832);
				curve.e(193);
				curve.f(15);
				curve.g(0);
				curve.h(0);
				curve.bda = a(d1, false, curve.bcz.Length);
				curve.bdb = a(d2, false, curve.bcz.Length);
				curve.bde = a(d3, false, 0);
				curve.j = 2;
				curve.bdc = a(d4, false, curve.bcz.Length);
				curve.bdd = a(d5, false, curve.bcz.Length);
				curve.i = a(d6, false, 0);
				break;
			case 23:
				curve.d(24578);
				curve.c(24832);
				curve.e(193);
				curve.f(15);
				curve.g(0);
				curve.h(0);
				curve.bda = a(d7, false, curve.bcz.Length);
				curve.bdb = a(d8, false, curve.bcz.Length);
				curve.bde = a(d9, false, 0);
				curve.j = 2;
				curve.bdc = a(ea, false, curve.bcz.Length);
				curve.bdd = a(eb, false, curve.bcz.Length);
				curve.i = a(ec, false, 0);
				break;
			case 24:
				curve.c(24839);
				curve.bda = a(ed, false, curve.bcz.Length);
				curve.bdb = a(ee, false, curve.bcz.Length);
				curve.bde = a(ef, false, 0);
				curve.j = 4;
				curve.bdc = a(eg, false, curve.bcz.Length);
				curve.bdd = a(eh, false, curve.bcz.Length);
				break;
			case 25:
				curve.c(24839);
				curve.bda = a(ei, false, curve.bcz.Length);
				curve.bdb = a(ej, false, curve.bcz.Length);
				curve.bde = a(ek, false, 0);
				curve.j = 2;
				curve.bdc = a(el, false, curve.bcz.Length);
				curve.bdd = a(em, false, curve.bcz.Length);
				curve.i = a(en, false, 0);
				break;
			case 26:
				curve.d(24578);
				curve.c(24832);
				curve.e(239);
				curve.f(158);
				curve.g(0);
				curve.h(0);
				curve.bda = a(eo, false, curve.bcz.Length);
				curve.bdb = a(ep, false, curve.bcz.Length);
				curve.bde = a(eq, false, 0);
				curve.j = 4;
				curve.bdc = a(er, false, curve.bcz.Length);
				curve.bdd = a(es, false, curve.bcz.Length);
				break;
			case 27:
				curve.c(24840);
				curve.bda = a(et, false, curve.bcz.Length);
				curve.bdb = a(eu, false, curve.bcz.Length);
				curve.bde = a(ev, false, 0);
				curve.j = 4;
				curve.bdc = a(ew, false, curve.bcz.Length);
				curve.bdd = a(ex, false, curve.bcz.Length);
				break;
			case 28:
				curve.c(24840);
				curve.bda = a(ey, false, curve.bcz.Length);
				curve.bdb = a(ez, false, curve.bcz.Length);
				curve.bde = a(e0, false, 0);
				curve.j = 2;
				curve.bdc = a(e1, false, curve.bcz.Length);
				curve.bdd = a(e2, false, curve.bcz.Length);
				curve.i = a(e3, false, 0);
				break;
			case 29:
				curve.c(24841);
				curve.bda = a(e4, false, curve.bcz.Length);
				curve.bdb = a(e5, false, curve.bcz.Length);
				curve.bde = a(e6, false, 0);
				curve.j = 4;
				curve.bdc = a(e7, false, curve.bcz.Length);
				curve.bdd = a(e8, false, curve.bcz.Length);
				break;
			case 30:
				curve.c(24841);
				curve.bda = a(e9, false, curve.bcz.Length);
				curve.bdb = a(fa, false, curve.bcz.Length);
				curve.bde = a(fb, false, 0);
				curve.j = 2;
				curve.bdc = a(fc, false, curve.bcz.Length);
				curve.bdd = a(fd, false, curve.bcz.Length);
				curve.i = a(fe, false, 0);
				break;
			case 31:
				curve.c(24842);
				curve.bda = a(ff, false, curve.bcz.Length);
				curve.bdb = a(fg, false, curve.bcz.Length);
				curve.bde = a(fh, false, 0);
				curve.j = 4;
				curve.bdc = a(fi, false, curve.bcz.Length);
				curve.bdd = a(fj, false, curve.bcz.Length);
				break;
			case 32:
				curve.c(24842);
				curve.bda = a(fk, false, curve.bcz.Length);
				curve.bdb = a(fl, false, curve.bcz.Length);
				curve.bde = a(fm, false, 0);
				curve.j = 2;
				curve.bdc = a(fn, false, curve.bcz.Length);
				curve.bdd = a(fo, false, curve.bcz.Length);
				curve.i = a(fp, false, 0);
				break;
			// From here on, the modulus string is not the first of its group: in this case fs
			// holds the modulus, fq and fr the coefficients, ft the order, and fu and fv the
			// generator. The later cases follow the same layout with their own strings.
			case 58:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(fs, false, 0));
				curve.bda = a(fq, false, curve.bcz.Length);
				curve.bdb = a(fr, false, curve.bcz.Length);
				curve.bde = a(ft, false, 0);
				curve.j = 2;
				curve.bdc = a(fu, false, curve.bcz.Length);
				curve.bdd = a(fv, false, curve.bcz.Length);
				break;
			case 59:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(fy, false, 0));
				curve.bda = a(fw, false, curve.bcz.Length);
				curve.bdb = a(fx, false, curve.bcz.Length);
				curve.bde = a(fz, false, 0);
				curve.j = 2;
				curve.bdc = a(f0, false, curve.bcz.Length);
				curve.bdd = a(f1, false, curve.bcz.Length);
				break;
			case 60:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(f4, false, 0));
				curve.bda = a(f2, false, curve.bcz.Length);
				curve.bdb = a(f3, false, curve.bcz.Length);
				curve.bde = a(f5, false, 0);
				curve.j = 2;
				curve.bdc = a(f6, false, curve.bcz.Length);
				curve.bdd = a(f7, false, curve.bcz.Length);
				break;
			case 61:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(ga, false, 0));
				curve.bda = a(f8, false, curve.bcz.Length);
				curve.bdb = a(f9, false, curve.bcz.Length);
				curve.bde = a(gb, false, 0);
				curve.j = 2;
				curve.bdc = a(gc, false, curve.bcz.Length);
				curve.bdd = a(gd, false, curve.bcz.Length);
				break;
			case 62:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(gg, false, 0));
				curve.bda = a(ge, false, curve.bcz.Length);
				curve.bdb = a(gf, false, curve.bcz.Length);
				curve.bde = a(gh, false, 0);
				curve.j = 2;
				curve.bdc = a(gi, false, curve.bcz.Length);
				curve.bdd = a(gj, false, curve.bcz.Length);
				break;
			case 63:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(gm, false, 0));
				curve.bda = a(gk, false, curve.bcz.Length);
				curve.bdb = a(gl, false, curve.bcz.Length);
				curve.bde = a(gn, false, 0);
				curve.j = 2;
				curve.bdc = a(go, false, curve.bcz.Length);
				curve.bdd = a(gp, false, curve.bcz.Length);
				break;
			case 64:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(gs, false, 0));
				curve.bda = a(gq, false, curve.bcz.Length);
				curve.bdb = a(gr, false, curve.bcz.Length);
				curve.bde = a(gt, false, 0);
				curve.j = 1;
				curve.bdc = a(gu, false, curve.bcz.Length);
				curve.bdd = a(gv, false, curve.bcz.Length);
				break;
			case 65:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(gy, false, 0));
				curve.bda = a(gw, false, curve.bcz.Length);
				curve.bdb = a(gx, false, curve.bcz.Length);
				curve.bde = a(gz, false, 0);
				curve.j = 1;
				curve.bdc = a(g0, false, curve.bcz.Length);
				curve.bdd = a(g1, false, curve.bcz.Length);
				break;
			case 66:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(g4, false, 0));
				curve.bda = a(g2, false, curve.bcz.Length);
				curve.bdb = a(g3, false, curve.bcz.Length);
				curve.bde = a(g5, false, 0);
				curve.j = 1;
				curve.bdc = a(g6, false, curve.bcz.Length);
				curve.bdd = a(g7, false, curve.bcz.Length);
				break;
			case 67:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(ha, false, 0));
				curve.bda = a(g8, false, curve.bcz.Length);
				curve.bdb = a(g9, false, curve.bcz.Length);
				curve.bde = a(hb, false, 0);
				curve.j = 1;
				curve.bdc = a(hc, false, curve.bcz.Length);
				curve.bdd = a(hd, false, curve.bcz.Length);
				break;
			case 68:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(hg, false, 0));
				curve.bda = a(he, false, curve.bcz.Length);
				curve.bdb = a(hf, false, curve.bcz.Length);
				curve.bde = a(hh, false, 0);
				curve.j = 1;
				curve.bdc = a(hi, false, curve.bcz.Length);
				curve.bdd = a(hj, false, curve.bcz.Length);
				break;
			case 69:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(hm, false, 0));
				curve.bda = a(hk, false, curve.bcz.Length);
				curve.bdb = a(hl, false, curve.bcz.Length);
				curve.bde = a(hn, false, 0);
				curve.j = 1;
				curve.bdc = a(ho, false, curve.bcz.Length);
				curve.bdd = a(hp, false, curve.bcz.Length);
				break;
			case 70:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(hs, false, 0));
				curve.bda = a(hq, false, curve.bcz.Length);
				curve.bdb = a(hr, false, curve.bcz.Length);
				curve.bde = a(ht, false, 0);
				curve.j = 1;
				curve.bdc = a(hu, false, curve.bcz.Length);
				curve.bdd = a(hv, false, curve.bcz.Length);
				break;
			case 71:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(hy, false, 0));
				curve.bda = a(hw, false, curve.bcz.Length);
				curve.bdb = a(hx, false, curve.bcz.Length);
				curve.bde = a(hz, false, 0);
				curve.j = 1;
				curve.bdc = a(h0, false, curve.bcz.Length);
				curve.bdd = a(h1, false, curve.bcz.Length);
				break;
			case 72:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(h4, false, 0));
				curve.bda = a(h2, false, curve.bcz.Length);
				curve.bdb = a(h3, false, curve.bcz.Length);
				curve.bde = a(h5, false, 0);
				curve.j = 1;
				curve.bdc = a(h6, false, curve.bcz.Length);
				curve.bdd = a(h7, false, curve.bcz.Length);
				break;
			case 73:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(ia, false, 0));
				curve.bda = a(h8, false, curve.bcz.Length);
				curve.bdb = a(h9, false, curve.bcz.Length);
				curve.bde = a(ib, false, 0);
				curve.j = 1;
				curve.bdc = a(ic, false, curve.bcz.Length);
				// Qualified with the class name because the parameter id hides the static string
				// field of the same name.
				curve.bdd = a(ics200a4.id, false, curve.bcz.Length);
				break;
			case 74:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(ig, false, 0));
				curve.bda = a(ie, false, curve.bcz.Length);
				curve.bdb = a(@if, false, curve.bcz.Length);
				curve.bde = a(ih, false, 0);
				curve.j = 1;
				curve.bdc = a(ii, false, curve.bcz.Length);
				curve.bdd = a(ij, false, curve.bcz.Length);
				break;
			case 75:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(im, false, 0));
				curve.bda = a(ik, false, curve.bcz.Length);
				curve.bdb = a(il, false, curve.bcz.Length);
				curve.bde = a(@in, false, 0);
				curve.j = 1;
				curve.bdc = a(io, false, curve.bcz.Length);
				curve.bdd = a(ip, false, curve.bcz.Length);
				break;
			case 76:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(@is, false, 0));
				curve.bda = a(iq, false, curve.bcz.Length);
				curve.bdb = a(ir, false, curve.bcz.Length);
				curve.bde = a(it, false, 0);
				curve.j = 1;
				curve.bdc = a(iu, false, curve.bcz.Length);
				curve.bdd = a(iv, false, curve.bcz.Length);
				break;
			case 77:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(iy, false, 0));
				curve.bda = a(iw, false, curve.bcz.Length);
				curve.bdb = a(ix, false, curve.bcz.Length);
				curve.bde = a(iz, false, 0);
				curve.j = 1;
				curve.bdc = a(i0, false, curve.bcz.Length);
				curve.bdd = a(i1, false, curve.bcz.Length);
				break;
			// Ids 3 and 4, like 0, 1 and 2, are also built by the static constructor for the
			// registry, so a throw in these cases would leave them unregistered.
			case 3:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(i4, false, 0));
				curve.bda = a(i2, false, curve.bcz.Length);
				curve.bdb = a(i3, false, curve.bcz.Length);
				curve.bde = a(i5, false, 0);
				curve.j = 8;
				curve.bdc = a(i6, false, curve.bcz.Length);
				curve.bdd = a(i7, false, curve.bcz.Length);
				break;
			case 4:
				curve.d(24577);
				curve.c(24832);
				curve.b(a(ja, false, 0));
				curve.bda = a(i8, false, curve.bcz.Length);
				curve.bdb = a(i9, false, curve.bcz.Length);
				curve.bde = a(jb, false, 0);
				curve.j = 4;
				curve.bdc = a(jc, false, curve.bcz.Length);
				curve.bdd = a(jd, false, curve.bcz.Length);
				break;
			default:
				throw new ics200z("Unknown curve");
			}
			// Set directly rather than through b(), so the instance is never compared against the
			// registry.
			curve.curveId = id;
			return curve;
		}

		/// <summary>
		/// Converts a hex string to big-endian bytes. Odd-length input gets a leading 0, the result
		/// is left-padded with zero bytes up to minLength, and longer input is never truncated.
		/// Example: "805A" with minLength 32 gives 32 bytes, the first 30 zero and the last two
		/// taken from the pairs. "7" with minLength 0 becomes "07" and yields a single byte.
		/// </summary>
		public static byte[] a(string hex, bool unused, int minLength)
		{
			if ((hex.Length & 1) != 0)
			{
				hex = "0" + hex;
			}
			int position = 0;
			int index;
			// byteCount is taken after the odd-length fix, so it counts the padded string's pairs.
			int byteCount = hex.Length >> 1;
			byte[] result;
			if (minLength > byteCount)
			{
				result = new byte[minLength];
				position = 0;
				// position ends at the pad length, so the conversion loop continues writing
				// immediately after the zeros.
				while (position < minLength - byteCount)
				{
					result[position] = 0;
					position++;
				}
			}
			else
			{
				result = new byte[byteCount];
			}
			for (index = 0; index < hex.Length; index += 2)
			{
				// Each two-character pair is handed to ics200ec.d, and the result is cast to byte.
				result[position++] = (byte)ics200ec.d(hex.Substring(index, 2));
			}
			return result;
		}

		/// <summary>
		/// Counts the significant bits of a big-endian value. Leading zero bytes are skipped, each
		/// whole byte after the first non-zero one counts 8, and the first non-zero byte adds its
		/// own bit length. Null or empty input gives 0.
		/// </summary>
		public static int a(byte[] value)
		{
			if (value == null || value.Length == 0)
			{
				return 0;
			}
			int length = value.Length;
			int index = 0;
			// The scan stops at the last byte even when it is zero, so an all-zero array leaves
			// top at 0 and returns 0.
			for (; index < length - 1 && value[index] == 0; index++)
			{
			}
			int top = value[index] & 0xFF;
			// Subtraction binds tighter than the shift. For {0x00, 0x01, 0xFF}, one byte is
			// skipped, the count starts at (3 - 1 - 1) << 3 = 8, and the top byte 0x01 adds 1,
			// giving 9.
			int bits = length - index - 1 << 3;
			while (top > 0)
			{
				bits++;
				top >>= 1;
			}
			return bits;
		}

		/// <summary>
		/// Compares the modulus, both coefficients, the generator and the order. The seed, j, field
		/// type, curve type and degree fields are not compared, so two sets that differ only in
		/// those count as the same.
		/// </summary>
		private static bool SameParameters(ics200a4 first, ics200a4 second)
		{
			return SameBytes(first.bcz, second.bcz) && SameBytes(first.bda, second.bda) && SameBytes(first.bdb, second.bdb) && SameBytes(first.bdc, second.bdc) && SameBytes(first.bdd, second.bdd) && SameBytes(first.bde, second.bde);
		}

		/// <summary>
		/// Identical references, including two nulls, match at once, and a single null never
		/// matches. Otherwise the outcome is ics200ei.a on the two arrays after each has passed
		/// through ics200aa.b.
		/// </summary>
		private static bool SameBytes(byte[] first, byte[] second)
		{
			if (first == second)
			{
				return true;
			}
			if (first == null || second == null)
			{
				return false;
			}
			return ics200ei.a(ics200aa.b(first), ics200aa.b(second));
		}

		/// <summary>
		/// Runs once, before the class is first used. It creates the registry and the empty array,
		/// assigns every hex string, then registers ids 0 to 4.
		/// </summary>
		static ics200a4()
		{
			registeredCurves = new Hashtable();
			emptyBytes = new byte[0];
			prime112 = "DB7C2ABF62E35E668076BEAD208B";
			prime128 = "FFFFFFFDFFFFFFFFFFFFFFFFFFFFFFFF";
			prime160a = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFAC73";
			prime160b = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF7FFFFFFF";
			prime192k = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFEE37";
			prime192 = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFFFFFFFFFFFF";
			prime224k = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFE56D";
			prime224 = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF000000000000000000000001";
			prime256k = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFC2F";
			prime256 = "FFFFFFFF00000001000000000000000000000000FFFFFFFFFFFFFFFFFFFFFFFF";
			prime384 = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFFFF0000000000000000FFFFFFFF";
			prime521 = "01FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
			poly163 = "0800000000000000000000000000000000000000C9";
			poly233 = "020000000000000000000000000000000000000004000000000000000001";
			poly283 = "0800000000000000000000000000000000000000000000000000000000000000000010A1";
			poly409 = "02000000000000000000000000000000000000000000000000000000000000000000000000000000008000000000000000000001";
			poly571 = "080000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000425";
			// The per-set strings are consumed by a(int) in groups: coefficient A, coefficient B,
			// order, generator x, generator y and an optional seed. In the later cases the modulus
			// string sits inside the group.
			ai = "DB7C2ABF62E35E668076BEAD2088";
			aj = "659EF8BA043916EEDE8911702B22";
			ak = "DB7C2ABF62E35E7628DFAC6561C5";
			al = "09487239995A5EE76B55F9C2F098";
			am = "A89CE5AF8724C0A23E0E0FF77500";
			an = "00F50B028E4D696E676875615175290472783FB1";
			ao = "6127C24C05F38A0AAAF65C0EF02C";
			ap = "51DEF1815DB5ED74FCC34C85D709";
			aq = "36DF0AAFD8B8D7597CA10520D04B";
			ar = "4BA30AB5E892B4E1649DD0928643";
			@as = "ADCD46F5882E3747DEF36E956E97";
			at = "002757A1114D696E6768756151755316C05E0BD4";
			au = "FFFFFFFDFFFFFFFFFFFFFFFFFFFFFFFC";
			av = "E87579C11079F43DD824993C2CEE5ED3";
			aw = "FFFFFFFE0000000075A30D1B9038A115";
			ax = "161FF7528B899B2D0C28607CA52C5B86";
			ay = "CF5AC8395BAFEB13C02DA292DDED7A83";
			az = "000E0D4D696E6768756151750CC03A4473D03679";
			a0 = "D6031998D1B3BBFEBF59CC9BBFF9AEE1";
			a1 = "5EEEFCA380D02919DC2C6558BB6D8A5D";
			a2 = "3FFFFFFF7FFFFFFFBE0024720613B5A3";
			a3 = "7B6AA5D85E572983E6FB32A7CDEBC140";
			a4 = "27B6916A894D3AEE7106FE805FC34B44";
			a5 = "004D696E67687561517512D8F03431FCE63B88F4";
			a6 = "00";
			a7 = "07";
			a8 = "0100000000000000000001B8FA16DFAB9ACA16B6B3";
			a9 = "3B4C382CE37AA192A4019E763036F4F5DD4D7EBB";
			ba = "938CF935318FDCED6BC28286531733C3F03C4FEE";
			bb = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF7FFFFFFC";
			bc = "1C97BEFC54BD7A8B65ACF89F81D4D4ADC565FA45";
			bd = "0100000000000000000001F4C8F927AED3CA752257";
			be = "4A96B5688EF573284664698968C38BB913CBFC82";
			bf = "23A628553168947D59DCC912042351377AC5FB32";
			bg = "1053CDE42C14D696E67687561517533BF3F83345";
			bh = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFAC70";
			bi = "B4E134D3FB59EB8BAB57274904664D5AF50388BA";
			bj = "0100000000000000000000351EE786A818F3A1A16B";
			bk = "52DCB034293A117E1F4FF11B30F7199D3144CE6D";
			bl = "FEAFFEF2E331F296E071FA0DF9982CFEA7D43F2E";
			bm = "B99B99B099B323E02709A4D696E6768756151751";
			bn = "00";
			bo = "03";
			bp = "FFFFFFFFFFFFFFFFFFFFFFFE26F2FC170F69466A74DEFD8D";
			bq = "DB4FF10EC057E9AE26B07D0280B7F4341DA5D1B1EAE06C7D";
			br = "9B2F2F6D9C5628A7844163D015BE86344082AA88D95E2F9D";
			bs = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFFFFFFFFFFFC";
			bt = "64210519E59C80E70FA7E9AB72243049FEB8DEECC146B9B1";
			bu = "FFFFFFFFFFFFFFFFFFFFFFFF99DEF836146BC9B1B4D22831";
			bv = "188DA80EB03090F67CBF20EB43A18800F4FF0AFD82FF1012";
			bw = "07192B95FFC8DA78631011ED6B24CDD573F977A11E794811";
			bx = "3045AE6FC8422F64ED579528D38120EAE12196D5";
			by = "00";
			bz = "05";
			b0 = "010000000000000000000000000001DCE8D2EC6184CAF0A971769FB1F7";
			b1 = "A1455B334DF099DF30FC28A169A467E9E47075A90F7E650EB6B7A45C";
			b2 = "7E089FED7FBA344282CAFBD6F7E319F7C0B0BD59E2CA4BDB556D61A5";
			b3 = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFFFFFFFFFFFFFFFFFFFE";
			b4 = "B4050A850C04B3ABF54132565044B0B7D7BFD8BA270B39432355FFB4";
			b5 = "FFFFFFFFFFFFFFFFFFFFFFFFFFFF16A2E0B8F03E13DD29455C5C2A3D";
			b6 = "B70E0CBD6BB4BF7F321390B94A03C1D356C21122343280D6115C1D21";
			b7 = "BD376388B5F723FB4C22DFE6CD4375A05A07476444D5819985007E34";
			b8 = "BD71344799D5C7FCDC45B59FA3B9AB8F6A948BC5";
			b9 = "00";
			ca = "07";
			cb = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEBAAEDCE6AF48A03BBFD25E8CD0364141";
			cc = "79BE667EF9DCBBAC55A06295CE870B07029BFCDB2DCE28D959F2815B16F81798";
			cd = "483ADA7726A3C4655DA4FBFC0E1108A8FD17B448A68554199C47D08FFB10D4B8";
			ce = "FFFFFFFF00000001000000000000000000000000FFFFFFFFFFFFFFFFFFFFFFFC";
			cf = "5AC635D8AA3A93E7B3EBBD55769886BC651D06B0CC53B0F63BCE3C3E27D2604B";
			cg = "FFFFFFFF00000000FFFFFFFFFFFFFFFFBCE6FAADA7179E84F3B9CAC2FC632551";
			ch = "6B17D1F2E12C4247F8BCE6E563A440F277037D812DEB33A0F4A13945D898C296";
			ci = "4FE342E2FE1A7F9B8EE7EB4A7C0F9E162BCE33576B315ECECBB6406837BF51F5";
			cj = "C49D360886E704936A6678E1139D26B7819F7E90";
			ck = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFFFF0000000000000000FFFFFFFC";
			cl = "B3312FA7E23EE7E4988E056BE3F82D19181D9C6EFE8141120314088F5013875AC656398D8A2ED19D2A85C8EDD3EC2AEF";
			cm = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFC7634D81F4372DDF581A0DB248B0A77AECEC196ACCC52973";
			cn = "AA87CA22BE8B05378EB1C71EF320AD746E1D3B628BA79B9859F741E082542A385502F25DBF55296C3A545E3872760AB7";
			co = "3617DE4A96262C6F5D9E98BF9292DC29F8F41DBD289A147CE9DA3113B5F0B8C00A60B1CE1D7E819D7A431D7C90EA0E5F";
			cp = "A335926AA319A27A1D00896A6773A4827ACDAC73";
			cq = "01FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFC";
			cr = "0051953EB9618E1C9A1F929A21A0B68540EEA2DA725B99B315F3B8B489918EF109E156193951EC7E937B1652C0BD3BB1BF073573DF883D2C34F1EF451FD46B503F00";
			cs = "01FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFA51868783BF2F966B7FCC0148F709A5D03BB5C9B8899C47AEBB6FB71E91386409";
			ct = "00C6858E06B70404E9CD9E3ECB662395B4429C648139053FB521F828AF606B4D3DBAA14B5E77EFE75928FE1DC127A2FFA8DE3348B3C1856A429BF97E7E31C2E5BD66";
			cu = "011839296A789A3BC0045C8A5FB42C7D1BD998F54449579B446817AFBD17273E662C97EE72995EF42640C550B9013FAD0761353C7086A272C24088BE94769FD16650";
			cv = "D09E8800291CB85396CC6717393284AAA0DA64BA";
			cw = "003088250CA6E7C7FE649CE85820F7";
			cx = "00E8BEE4D3E2260744188BE0E9C723";
			cy = "0100000000000000D9CCEC8A39E56F";
			cz = "009D73616F35F4AB1407D73562C10F";
			c0 = "00A52830277958EE84D1315ED31886";
			c1 = "10E723AB14D696E6768756151756FEBF8FCB49A9";
			c2 = "00689918DBEC7E5A0DD6DFC0AA55C7";
			c3 = "0095E9A9EC9B297BD4BF36E059184F";
			c4 = "010000000000000108789B2496AF93";
			c5 = "01A57A6A7B26CA5EF52FCDB8164797";
			c6 = "00B3ADC94ED1FE674C06E695BABA1D";
			c7 = "10C0FB15760860DEF1EEF4D696E676875615175D";
			c8 = "07A11B09A76B562144418FF3FF8C2570B8";
			c9 = "0217C05610884B63B9C6C7291678F9D341";
			da = "0400000000000000023123953A9464B54D";
			db = "0081BAF91FDF9833C40F9C181343638399";
			dc = "078C6E7EA38C001F73C8134B1B4EF9E150";
			dd = "4D696E676875615175985BD3ADBADA21B43A97E2";
			de = "03E5A88919D7CAFCBF415F07C2176573B2";
			df = "04B8266A46C55657AC734CE38F018F2192";
			dg = "0400000000000000016954A233049BA98F";
			dh = "0356DCD8F2F95031AD652D23951BB366A8";
			di = "0648F06D867940A5366D9E265DE9EB240F";
			dj = "985BD3ADBAD4D696E676875615175A21B43A97E3";
			dk = "01";
			dl = "01";
			dm = "04000000000000000000020108A2E0CC0D99F8A5EF";
			dn = "02FE13C0537BBC11ACAA07D793DE4E6D5E5C94EEE8";
			@do = "0289070FB05D38FF58321F2E800536D538CCDAA3D9";
			dp = "07B6882CAAEFA84F9554FF8428BD88E246D2782AE2";
			dq = "0713612DCDDCB40AAB946BDA29CA91F73AF958AFD9";
			dr = "03FFFFFFFFFFFFFFFFFFFF48AAB689C29CA710279B";
			ds = "0369979697AB43897789566789567F787A7876A654";
			dt = "00435EDB42EFAFB2989D51FEFCE3C80988F41FF883";
			du = "24B7B137C8A14D696E6768756151756FD0DA2E5C";
			dv = "01";
			dw = "020A601907B8C953CA1481EB10512F78744A3205FD";
			dx = "040000000000000000000292FE77E70C12A4234C33";
			dy = "03F0EBA16286A2D57EA0991168D4994637E8343E36";
			dz = "D51FBC6C71A0094FA2CDD545B11C5C0C797324F1";
			d0 = "85E25BFE5C86226CDB12016F7553F9D0E693A268";
			d1 = "0017858FEB7A98975169E171F77B4087DE098AC8A911DF7B01";
			d2 = "00FDFB49BFE6C3A89FACADAA7A1E5BBC7CC1C2E5D831478814";
			d3 = "01000000000000000000000000C7F34A778F443ACC920EBA49";
			d4 = "01F481BC5F0FF84A74AD6CDF6FDEF4BF6179625372D8C0C5E1";
			d5 = "0025E399F2903712CCF3EA9E3A1AD17FB0B3201B6AF7CE1B05";
			d6 = "103FAEC74D696E676875615175777FC5B191EF30";
			d7 = "0163F35A5137C2CE3EA6ED8667190B0BC43ECD69977702709B";
			d8 = "00C9BB9E8927D4D64C377E2AB2856A5B16E3EFB7F61D4316AE";
			d9 = "010000000000000000000000015AAB561B005413CCD4EE99D5";
			ea = "00D9B67D192E0367C803F39E1A7E82CA14A651350AAE617E8F";
			eb = "01CE94335607C304AC29E7DEFBD9CA01F596F927224CDECF6C";
			ec = "10B7B4D696E676875615175137C8A16FD0DA2211";
			ed = "00";
			ee = "01";
			ef = "8000000000000000000000000000069D5BB915BCD46EFB1AD5F173ABDF";
			eg = "017232BA853A7E731AF129F22FF4149563A419C26BF50A4C9D6EEFAD6126";
			eh = "01DB537DECE819B7F70F555A67C427A8CD9BF18AEB9B56E0C11056FAE6A3";
			ei = "01";
			ej = "66647EDE6C332C7F8C0923BB58213B333B20E9CE4281FE115F7D8F90AD";
			ek = "01000000000000000000000000000013E974E72F8A6922031D2603CFE0D7";
			el = "FAC9DFCBAC8313BB2139F1BB755FEF65BC391F8B36F8F8EB7371FD558B";
			em = "01006A08A41903350678E58528BEBF8A0BEFF867A7CA36716F7E01F81052";
			en = "74D59FF07F6B413D0EA14B344B20A2DB049B50C3";
			eo = "00";
			ep = "01";
			eq = "2000000000000000000000000000005A79FEC67CB6E91F1C1DA800E478A5";
			er = "29A0B6A887A983E9730988A68727A8B2D126C44CC2CC7B2A6555193035DC";
			es = "76310804F12E549BDB011C103089E73510ACB275FC312A5DC6B76553F0CA";
			et = "00";
			eu = "01";
			ev = "01FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFE9AE2ED07577265DFF7F94451E061E163C61";
			ew = "0503213F78CA44883F1A3B8162F188E553CD265F23C1567A16876913B0C2AC2458492836";
			ex = "01CCDA380F1C9E318D90F95D07E5426FE87E45C0E8184698E45962364E34116177DD2259";
			ey = "01";
			ez = "027B680AC8B8596DA5A4AF8A19A0303FCA97FD7645309FA2A581485AF6263E313B79A2F5";
			e0 = "03FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEF90399660FC938A90165B042A7CEFADB307";
			e1 = "05F939258DB7DD90E1934F8C70B0DFEC2EED25B8557EAC9C80E2E198F8CDBECD86B12053";
			e2 = "03676854FE24141CB98FE6D4B20D02B4516FF702350EDDB0826779C813F0DF45BE8112F4";
			e3 = "77E2B07370EB0F832A6DD5B62DFC88CD06BB84BE";
			e4 = "00";
			e5 = "01";
			e6 = "007FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFE5F83B2D4EA20400EC4557D5ED3E3E7CA5B4B5C83B8E01E5FCF";
			e7 = "0060F05F658F49C1AD3AB1890F7184210EFD0987E307C84C27ACCFB8F9F67CC2C460189EB5AAAA62EE222EB1B35540CFE9023746";
			e8 = "01E369050B7C4E42ACBA1DACBF04299C3460782F918EA427E6325165E9EA10E3DA5F6C42E9C55215AA9CA27A5863EC48D8E0286B";
			e9 = "01";
			fa = "0021A5C2C8EE9FEB5C4B9A753B7B476B7FD6422EF1F3DD674761FA99D6AC27C8A9A197B272822F6CD57A55AA4F50AE317B13545F";
			fb = "010000000000000000000000000000000000000000000000000001E2AAD6A612F33307BE5FA47C3C9E052F838164CD37D9A21173";
			fc = "015D4860D088DDB3496B0C6064756260441CDE4AF1771D4DB01FFE5B34E59703DC255A868A1180515603AEAB60794E54BB7996A7";
			fd = "0061B1CFAB6BE5F32BBFA78324ED106A7636B9C5A7BD198D0158AA4F5488D08F38514F1FDF4B4F40D2181B3681C364BA0273C706";
			fe = "4099B5A457F9D69F79213D094C4BCD4D4262210B";
			ff = "00";
			fg = "01";
			fh = "020000000000000000000000000000000000000000000000000000000000000000000000131850E1F19A63E4B391A8DB917F4138B630D84BE5D639381E91DEB45CFE778F637C1001";
			fi = "026EB7A859923FBC82189631F8103FE4AC9CA2970012D5D46024804801841CA44370958493B205E647DA304DB4CEB08CBBD1BA39494776FB988B47174DCA88C7E2945283A01C8972";
			fj = "0349DC807F4FBF374F4AEADE3BCA95314DD58CEC9F307A54FFC61EFC006D8A2C9D4979C0AC44AEA74FBEBBB9F772AEDCB620B01A7BA7AF1B320430C8591984F601CD4C143EF1C7A3";
			fk = "01";
			fl = "02F40E7E2221F295DE297117B7F3D62F5C6A97FFCB8CEFF1CD6BA8CE4A9A18AD84FFABBD8EFA59332BE7AD6756A66E294AFD185A78FF12AA520E4DE739BACA0C7FFEFF7F2955727A";
			fm = "03FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFE661CE18FF55987308059B186823851EC7DD9CA1161DE93D5174D66E8382E9BB2FE84E47";
			fn = "0303001D34B856296C16C0D40D3CD7750A93D1D2955FA80AA5F40FC8DB7B2ABDBDE53950F4C0D293CDD711A35B67FB1499AE60038614F1394ABFA3B4C850D927E1E7769C8EEC2D19";
			fo = "037BF27342DA639B6DCCFFFEB73D69D78C6C27A6009CBBCA1980F8533921E8A684423E43BAB08A576291AF8F461BB2A8B3531D2F0485C19B16E2F1516E23DD3C1A4827AF1B8AC15B";
			fp = "2AA058F73A0E33AB486B0F610410C53A7F132310";
			fq = "07";
			fr = "5FBFF498AA938CE739B8E022FBAFEF40563F6E6A3472FC2A514C0CE9DAE23B7E";
			fs = "8000000000000000000000000000000000000000000000000000000000000431";
			ft = "8000000000000000000000000000000150FE8A1892976154C59CFC193ACCF5B3";
			fu = "0000000000000000000000000000000000000000000000000000000000000002";
			fv = "08E2A8A0E65147D4BD6316030E16D19C85C97F0A9CA267122B96ABBCEA7E8FC8";
			fw = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFD94";
			fx = "A6";
			fy = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFD97";
			fz = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF6C611070995AD10045841B09B761B893";
			f0 = "0000000000000000000000000000000000000000000000000000000000000001";
			f1 = "8D91E471E0989CDA27DF505A453F2B7635294F2DDF23E3B122ACC99C9E9F1E14";
			f2 = "8000000000000000000000000000000000000000000000000000000000000C96";
			f3 = "3E1AF419A269A5F866A7D3C25C3DF80AE979259373FF2B182F49D4CE7E1BBC8B";
			f4 = "8000000000000000000000000000000000000000000000000000000000000C99";
			f5 = "800000000000000000000000000000015F700CFFF1A624E5E497161BCC8A198F";
			f6 = "0000000000000000000000000000000000000000000000000000000000000001";
			f7 = "3FA8124359F96680B83D1C3EB2C070E5C545C9858D03ECFB744BF8D717717EFC";
			f8 = "9B9F605F5A858107AB1EC85E6B41C8AACF846E86789051D37998F7B9022D7598";
			f9 = "805A";
			ga = "9B9F605F5A858107AB1EC85E6B41C8AACF846E86789051D37998F7B9022D759B";
			gb = "9B9F605F5A858107AB1EC85E6B41C8AA582CA3511EDDFB74F02F3A6598980BB9";
			gc = "0000000000000000000000000000000000000000000000000000000000000000";
			gd = "41ECE55743711A8C3CBF3783CD08C0EE4D4DC440D4641A8F366E550DFDB3BB67";
			ge = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFD94";
			gf = "A6";
			gg = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFD97";
			gh = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF6C611070995AD10045841B09B761B893";
			gi = "0000000000000000000000000000000000000000000000000000000000000001";
			gj = "8D91E471E0989CDA27DF505A453F2B7635294F2DDF23E3B122ACC99C9E9F1E14";
			gk = "9B9F605F5A858107AB1EC85E6B41C8AACF846E86789051D37998F7B9022D7598";
			gl = "805A";
			gm = "9B9F605F5A858107AB1EC85E6B41C8AACF846E86789051D37998F7B9022D759B";
			gn = "9B9F605F5A858107AB1EC85E6B41C8AA582CA3511EDDFB74F02F3A6598980BB9";
			go = "0000000000000000000000000000000000000000000000000000000000000000";
			gp = "41ECE55743711A8C3CBF3783CD08C0EE4D4DC440D4641A8F366E550DFDB3BB67";
			gq = "340E7BE2A280EB74E2BE61BADA745D97E8F7C300";
			gr = "1E589A8595423412134FAA2DBDEC95C8D8675E58";
			gs = "E95E4A5F737059DC60DFC7AD95B3D8139515620F";
			gt = "E95E4A5F737059DC60DF5991D45029409E60FC09";
			gu = "BED5AF16EA3F6A4F62938C4631EB5AF7BDBCDBC3";
			gv = "1667CB477A1A8EC338F94741669C976316DA6321";
			gw = "E95E4A5F737059DC60DFC7AD95B3D8139515620C";
			gx = "7A556B6DAE535B7B51ED2C4D7DAA7A0B5C55F380";
			gy = "E95E4A5F737059DC60DFC7AD95B3D8139515620F";
			gz = "E95E4A5F737059DC60DF5991D45029409E60FC09";
			g0 = "B199B13B9B34EFC1397E64BAEB05ACC265FF2378";
			g1 = "ADD6718B7C7C1961F0991B842443772152C9E0AD";
			g2 = "6A91174076B1E0E19C39C031FE8685C1CAE040E5C69A28EF";
			g3 = "469A28EF7C28CCA3DC721D044F4496BCCA7EF4146FBF25C9";
			g4 = "C302F41D932A36CDA7A3463093D18DB78FCE476DE1A86297";
			g5 = "C302F41D932A36CDA7A3462F9E9E916B5BE8F1029AC4ACC1";
			g6 = "C0A0647EAAB6A48753B033C56CB0F0900A2F5C4853375FD6";
			g7 = "14B690866ABD5BB88B5F4828C1490002E6773FA2FA299B8F";
			g8 = "C302F41D932A36CDA7A3463093D18DB78FCE476DE1A86294";
			g9 = "13D56FFAEC78681E68F9DEB43B35BEC2FB68542E27897B79";
			ha = "C302F41D932A36CDA7A3463093D18DB78FCE476DE1A86297";
			hb = "C302F41D932A36CDA7A3462F9E9E916B5BE8F1029AC4ACC1";
			hc = "3AE9E58C82F63C30282E1FE7BBF43FA72C446AF6F4618129";
			hd = "097E2C5667C2223A902AB5CA449D0084B7E5B3DE7CCC01C9";
			he = "68A5E62CA9CE6C1C299803A6C1530B514E182AD8B0042A59CAD29F43";
			hf = "2580F63CCFE44138870713B1A92369E33E2135D266DBB372386C400B";
			hg = "D7C134AA264366862A18302575D1D787B09F075797DA89F57EC8C0FF";
			hh = "D7C134AA264366862A18302575D0FB98D116BC4B6DDEBCA3A5A7939F";
			hi = "0D9029AD2C7E5CF4340823B2A87DC68C9E4CE3174C1E6EFDEE12C07D";
			hj = "58AA56F772C0726F24C6B89E4ECDAC24354B9E99CAA3F6D3761402CD";
			hk = "D7C134AA264366862A18302575D1D787B09F075797DA89F57EC8C0FC";
			hl = "4B337D934104CD7BEF271BF60CED1ED20DA14C08B3BB64F18A60888D";
			hm = "D7C134AA264366862A18302575D1D787B09F075797DA89F57EC8C0FF";
			hn = "D7C134AA264366862A18302575D0FB98D116BC4B6DDEBCA3A5A7939F";
			ho = "6AB1E344CE25FF3896424E7FFE14762ECB49F8928AC0C76029B4D580";
			hp = "0374E9F5143E568CD23F3F4D7C0D4B1E41C8CC0D1C6ABD5F1A46DB4C";
			hq = "7D5A0975FC2C3057EEF67530417AFFE7FB8055C126DC5C6CE94A4B44F330B5D9";
			hr = "26DC5C6CE94A4B44F330B5D9BBD77CBF958416295CF7E1CE6BCCDC18FF8C07B6";
			hs = "A9FB57DBA1EEA9BC3E660A909D838D726E3BF623D52620282013481D1F6E5377";
			ht = "A9FB57DBA1EEA9BC3E660A909D838D718C397AA3B561A6F7901E0E82974856A7";
			hu = "8BD2AEB9CB7E57CB2C4B482FFC81B7AFB9DE27E1E3BD23C23A4453BD9ACE3262";
			hv = "547EF835C3DAC4FD97F8461A14611DC9C27745132DED8E545C1D54C72F046997";
			hw = "A9FB57DBA1EEA9BC3E660A909D838D726E3BF623D52620282013481D1F6E5374";
			hx = "662C61C430D84EA4FE66A7733D0B76B7BF93EBC4AF2F49256AE58101FEE92B04";
			hy = "A9FB57DBA1EEA9BC3E660A909D838D726E3BF623D52620282013481D1F6E5377";
			hz = "A9FB57DBA1EEA9BC3E660A909D838D718C397AA3B561A6F7901E0E82974856A7";
			h0 = "A3E8EB3CC1CFE7B7732213B23A656149AFA142C47AAFBC2B79A191562E1305F4";
			h1 = "2D996C823439C56D7F7B22E14644417E69BCB6DE39D027001DABE8F35B25C9BE";
			h2 = "3EE30B568FBAB0F883CCEBD46D3F3BB8A2A73513F5EB79DA66190EB085FFA9F492F375A97D860EB4";
			h3 = "520883949DFDBC42D3AD198640688A6FE13F41349554B49ACC31DCCD884539816F5EB4AC8FB1F1A6";
			h4 = "D35E472036BC4FB7E13C785ED201E065F98FCFA6F6F40DEF4F92B9EC7893EC28FCD412B1F1B32E27";
			h5 = "D35E472036BC4FB7E13C785ED201E065F98FCFA5B68F12A32D482EC7EE8658E98691555B44C59311";
			h6 = "43BD7E9AFB53D8B85289BCC48EE5BFE6F20137D10A087EB6E7871E2A10A599C710AF8D0D39E20611";
			h7 = "14FDD05545EC1CC8AB4093247F77275E0743FFED117182EAA9C77877AAAC6AC7D35245D1692E8EE1";
			h8 = "D35E472036BC4FB7E13C785ED201E065F98FCFA6F6F40DEF4F92B9EC7893EC28FCD412B1F1B32E24";
			h9 = "A7F561E038EB1ED560B3D147DB782013064C19F27ED27C6780AAF77FB8A547CEB5B4FEF422340353";
			ia = "D35E472036BC4FB7E13C785ED201E065F98FCFA6F6F40DEF4F92B9EC7893EC28FCD412B1F1B32E27";
			ib = "D35E472036BC4FB7E13C785ED201E065F98FCFA5B68F12A32D482EC7EE8658E98691555B44C59311";
			ic = "925BE9FB01AFC6FB4D3E7D4990010F813408AB106C4F09CB7EE07868CC136FFF3357F624A21BED52";
			id = "63BA3A7A27483EBF6671DBEF7ABB30EBEE084E58A0B077AD42A5A0989D1EE71B1B9BC0455FB0D2C3";
			ie = "7BC382C63D8C150C3C72080ACE05AFA0C2BEA28E4FB22787139165EFBA91F90F8AA5814A503AD4EB04A8C7DD22CE2826";
			@if = "04A8C7DD22CE28268B39B55416F0447C2FB77DE107DCD2A62E880EA53EEB62D57CB4390295DBC9943AB78696FA504C11";
			ig = "8CB91E82A3386D280F5D6F7E50E641DF152F7109ED5456B412B1DA197FB71123ACD3A729901D1A71874700133107EC53";
			ih = "8CB91E82A3386D280F5D6F7E50E641DF152F7109ED5456B31F166E6CAC0425A7CF3AB6AF6B7FC3103B883202E9046565";
			ii = "1D1C64F068CF45FFA2A63A81B7C13F6B8847A3E77EF14FE3DB7FCAFE0CBD10E8E826E03436D646AAEF87B2E247D4AF1E";
			ij = "8ABE1D7520F9C2A45CB1EB8E95CFD55262B70B29FEEC5864E19C054FF99129280E4646217791811142820341263C5315";
			ik = "8CB91E82A3386D280F5D6F7E50E641DF152F7109ED5456B412B1DA197FB71123ACD3A729901D1A71874700133107EC50";
			il = "7F519EADA7BDA81BD826DBA647910F8C4B9346ED8CCDC64E4B1ABD11756DCE1D2074AA263B88805CED70355A33B471EE";
			im = "8CB91E82A3386D280F5D6F7E50E641DF152F7109ED5456B412B1DA197FB71123ACD3A729901D1A71874700133107EC53";
			@in = "8CB91E82A3386D280F5D6F7E50E641DF152F7109ED5456B31F166E6CAC0425A7CF3AB6AF6B7FC3103B883202E9046565";
			io = "18DE98B02DB9A306F2AFCD7235F72A819B80AB12EBD653172476FECD462AABFFC4FF191B946A5F54D8D0AA2F418808CC";
			ip = "25AB056962D30651A114AFD2755AD336747F93475B7A1FCA3B88F2B6A208CCFE469408584DC2B2912675BF5B9E582928";
			iq = "7830A3318B603B89E2327145AC234CC594CBDD8D3DF91610A83441CAEA9863BC2DED5D5AA8253AA10A2EF1C98B9AC8B57F1117A72BF2C7B9E7C1AC4D77FC94CA";
			ir = "3DF91610A83441CAEA9863BC2DED5D5AA8253AA10A2EF1C98B9AC8B57F1117A72BF2C7B9E7C1AC4D77FC94CADC083E67984050B75EBAE5DD2809BD638016F723";
			@is = "AADD9DB8DBE9C48B3FD4E6AE33C9FC07CB308DB3B3C9D20ED6639CCA703308717D4D9B009BC66842AECDA12AE6A380E62881FF2F2D82C68528AA6056583A48F3";
			it = "AADD9DB8DBE9C48B3FD4E6AE33C9FC07CB308DB3B3C9D20ED6639CCA70330870553E5C414CA92619418661197FAC10471DB1D381085DDADDB58796829CA90069";
			iu = "81AEE4BDD82ED9645A21322E9C4C6A9385ED9F70B5D916C1B43B62EEF4D0098EFF3B1F78E2D0D48D50D1687B93B97D5F7C6D5047406A5E688B352209BCB9F822";
			iv = "7DDE385D566332ECC0EABFA9CF7822FDF209F70024A57B1AA000C55B881F8111B2DCDE494A5F485E5BCA4BD88A2763AED1CA2B2FA8F0540678CD1E0F3AD80892";
			iw = "AADD9DB8DBE9C48B3FD4E6AE33C9FC07CB308DB3B3C9D20ED6639CCA703308717D4D9B009BC66842AECDA12AE6A380E62881FF2F2D82C68528AA6056583A48F0";
			ix = "7CBBBCF9441CFAB76E1890E46884EAE321F70C0BCB4981527897504BEC3E36A62BCDFA2304976540F6450085F2DAE145C22553B465763689180EA2571867423E";
			iy = "AADD9DB8DBE9C48B3FD4E6AE33C9FC07CB308DB3B3C9D20ED6639CCA703308717D4D9B009BC66842AECDA12AE6A380E62881FF2F2D82C68528AA6056583A48F3";
			iz = "AADD9DB8DBE9C48B3FD4E6AE33C9FC07CB308DB3B3C9D20ED6639CCA70330870553E5C414CA92619418661197FAC10471DB1D381085DDADDB58796829CA90069";
			i0 = "640ECE5C12788717B9C1BA06CBC2A6FEBA85842458C56DDE9DB1758D39C0313D82BA51735CDB3EA499AA77A7D6943A64F7A3F25FE26F06B51BAA2696FA9035DA";
			i1 = "5B534BD595F5AF0FA2C892376C84ACE1BB4E3019B71634C01131159CAE03CEE9D9932184BEEF216BD71DF2DADF86A627306ECFF96DBB8BACE198B61E00F8B332";
			i2 = "2AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA984914A144";
			i3 = "7B425ED097B425ED097B425ED097B425ED097B425ED097B4260B5E9C7710C864";
			i4 = "7FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFED";
			i5 = "1000000000000000000000000000000014DEF9DEA2F79CD65812631A5CF5D3ED";
			i6 = "2AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAD245A";
			i7 = "20AE19A1B8A086B4E01EDD2C7748D14C923D4D7E6D7C61B229E9C5A27ECED3D9";
			i8 = "0262A6";
			i9 = "01";
			ja = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
			jb = "3FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF7CCA23E9C44EDB49AED63690216CC2728DC58F552378C292AB5844F3";
			jc = "05";
			jd = "7D235D1295F5B1F66C98AB6E58326FCECBAE5D34F55545D060F75DC28DF3F6EDB8027E2346430D211312C4B150677AF76FD7223D457B5B1A";
			// Registration must come after the string assignments, because a(int) decodes those
			// fields. A null string would fail inside a(string, bool, int) with an exception this
			// catch does not handle.
			try
			{
				// Keys match the ids a(int) stores in curveId, so b() can use the key it finds as
				// the id. An ics200z from any call ends registration: ids after the failing one
				// stay unregistered, while earlier ones remain.
				ics200ef.a(registeredCurves, 0, a(0));
				ics200ef.a(registeredCurves, 1, a(1));
				ics200ef.a(registeredCurves, 2, a(2));
				ics200ef.a(registeredCurves, 3, a(3));
				ics200ef.a(registeredCurves, 4, a(4));
			}
			catch (ics200z)
			{
			}
		}
	}
}
