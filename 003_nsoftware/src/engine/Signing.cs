using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>Hash of a buffer, file or stream (algorithm 1 SHA-1, 2 SHA-256, 7 MD5).</summary>
	internal class ics200bw
	{
		private int algorithm = 2;
		public void a(int value) { algorithm = value; }
		internal static HashAlgorithm Create(int algorithm)
		{
			switch (algorithm)
			{
				case 1: return SHA1.Create();
				case 2: return SHA256.Create();
				case 3: return SHA384.Create();
				case 4: return SHA512.Create();
				default: return MD5.Create();
			}
		}
		public byte[] c(byte[] data, int offset, int length) { using (HashAlgorithm h = Create(algorithm)) return h.ComputeHash(data, offset, length); }
		public byte[] a(Stream stream) { using (HashAlgorithm h = Create(algorithm)) return h.ComputeHash(stream); }
	}

	/// <summary>Hash calculator: input a(bytes)/a(file)/a(stream), n() computes, h() result (hex text when a(true)).</summary>
	internal class ics200lq
	{
		private int algorithm = 2;
		private bool hex;
		private byte[] data;
		private string file;
		private ics200m stream;
		private byte[] result = new byte[0];
		public ics200lq(object owner, object context) { }
		public void p() { data = null; file = null; stream = null; result = new byte[0]; }
		public void b(bool direct) { }
		public string b0(string setting) { return ""; }
		public void a(int value) { algorithm = value; }
		public void a(bool hexOutput) { hex = hexOutput; }
		public void a(byte[] input) { data = input; file = null; stream = null; }
		public void a(string fileName) { file = fileName; data = null; stream = null; }
		public void a(ics200m input) { stream = input; data = null; file = null; }
		public void n()
		{
			ics200bw hasher = new ics200bw();
			hasher.a(algorithm);
			byte[] hash;
			if (data != null) hash = hasher.c(data, 0, data.Length);
			else if (file != null) using (FileStream f = File.OpenRead(file)) hash = hasher.a(f);
			else if (stream != null) hash = hasher.a(stream.boo);
			else hash = hasher.c(new byte[0], 0, 0);
			result = hex ? Encoding.ASCII.GetBytes(Convert.ToHexString(hash).ToLowerInvariant()) : hash;
		}
		public byte[] h() { return result; }
	}

	/// <summary>
	/// AWS request signer: Signature Version 4 (header or presigned query) and, when V4 is off,
	/// Version 2. Also reads credentials and region from an AWS profile file.
	/// </summary>
	internal class ics200mh
	{
		private string accessKey = "";
		private string secretKey = "";
		private string service = "s3";
		private bool useV4 = true;
		private bool flagB;
		private long signingTime;
		private int expires = 3600;
		private string lastCanonical = "";
		private string lastStringToSign = "";
		private string profileAccess = "", profileSecret = "", profileToken = "", profileRegion = "";

		public ics200mh(object context) { }
		public void f() { d(); expires = 3600; lastCanonical = ""; lastStringToSign = ""; }
		public void d() { accessKey = ""; secretKey = ""; signingTime = 0; }
		public void b(string access, string secret, string serviceName) { accessKey = access ?? ""; secretKey = secret ?? ""; service = serviceName; }
		public void b(bool value) { flagB = value; }
		public void a(bool v4) { useV4 = v4; }
		public void a(long time) { signingTime = time; }
		public void a(int seconds) { expires = seconds; }
		public string h() { return lastCanonical; }
		public string j() { return lastStringToSign; }
		public string l() { return profileAccess; }
		public string p() { return profileSecret; }
		public string r() { return profileToken; }
		public string n() { return profileRegion; }

		/// <summary>Loads a profile from dir/credentials and dir/config (default ~/.aws).</summary>
		public void a(string profile, string dir)
		{
			if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".aws");
			Dictionary<string, string> creds = ReadSection(Path.Combine(dir, "credentials"), profile);
			Dictionary<string, string> config = ReadSection(Path.Combine(dir, "config"), profile == "default" ? "default" : "profile " + profile);
			creds.TryGetValue("aws_access_key_id", out profileAccess);
			creds.TryGetValue("aws_secret_access_key", out profileSecret);
			creds.TryGetValue("aws_session_token", out profileToken);
			config.TryGetValue("region", out profileRegion);
			profileAccess = profileAccess ?? ""; profileSecret = profileSecret ?? ""; profileToken = profileToken ?? ""; profileRegion = profileRegion ?? "";
		}
		private static Dictionary<string, string> ReadSection(string file, string section)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (!File.Exists(file)) return values;
			bool inside = false;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.StartsWith("[")) { inside = line.Trim('[', ']').Trim() == section; continue; }
				int eq = line.IndexOf('=');
				if (inside && eq > 0) values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
			return values;
		}

		/// <summary>SHA-256 hex of the payload text.</summary>
		public static void b(ics200d0 payload, ics200d0 result)
		{
			result.e(Convert.ToHexString(SHA256.HashData(payload.b())).ToLowerInvariant());
		}

		/// <summary>
		/// Signs a request: the x-amz-date (or Date) header is added to headers; result gets the
		/// Authorization value, or for presign the signature parameters go into query.
		/// </summary>
		public void a(bool presign, string method, string region, string url, ics200c query, ics200c headers, string payloadHash, ics200d0 result)
		{
			DateTime now = signingTime > 0 ? DateTimeOffset.FromUnixTimeSeconds(signingTime).UtcDateTime : DateTime.UtcNow;
			Uri uri = new Uri(url);
			string host = uri.IsDefaultPort ? uri.Host : uri.Host + ":" + uri.Port;
			if (!useV4) { SignV2(method, uri, query, headers, now, result); return; }
			string amzDate = now.ToString("yyyyMMdd'T'HHmmss'Z'");
			string day = now.ToString("yyyyMMdd");
			string scope = day + "/" + region + "/" + service + "/aws4_request";
			SortedDictionary<string, string> signed = new SortedDictionary<string, string>(StringComparer.Ordinal);
			signed["host"] = host;
			if (presign)
			{
				AddPair(query, "X-Amz-Algorithm", "AWS4-HMAC-SHA256");
				AddPair(query, "X-Amz-Credential", accessKey + "/" + scope);
				AddPair(query, "X-Amz-Date", amzDate);
				AddPair(query, "X-Amz-Expires", "" + expires);
				AddPair(query, "X-Amz-SignedHeaders", "host");
			}
			else
			{
				SetPair(headers, "x-amz-date", amzDate);
				for (int i = 0; i < headers.a(); i++)
				{
					ics200lu h = (ics200lu)headers.c(i);
					string name = h.a().ToLowerInvariant();
					if (name == "authorization" || name == "content-length") continue;
					string value = string.Join(" ", h.b().Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
					signed[name] = signed.ContainsKey(name) && name != "host" ? signed[name] + "," + value : value;
				}
			}
			string signedHeaders = string.Join(";", signed.Keys);
			StringBuilder canonical = new StringBuilder();
			canonical.Append(method).Append('\n');
			canonical.Append(string.IsNullOrEmpty(uri.AbsolutePath) ? "/" : uri.AbsolutePath).Append('\n');
			canonical.Append(CanonicalQuery(query)).Append('\n');
			foreach (var pair in signed) canonical.Append(pair.Key).Append(':').Append(pair.Value).Append('\n');
			canonical.Append('\n').Append(signedHeaders).Append('\n').Append(presign ? "UNSIGNED-PAYLOAD" : payloadHash);
			lastCanonical = canonical.ToString();
			lastStringToSign = "AWS4-HMAC-SHA256\n" + amzDate + "\n" + scope + "\n" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(lastCanonical))).ToLowerInvariant();
			byte[] key = Hmac(Encoding.UTF8.GetBytes("AWS4" + secretKey), day);
			key = Hmac(key, region);
			key = Hmac(key, service);
			key = Hmac(key, "aws4_request");
			string signature = Convert.ToHexString(Hmac(key, lastStringToSign)).ToLowerInvariant();
			if (presign)
			{
				AddPair(query, "X-Amz-Signature", signature);
				result.c();
			}
			else
			{
				result.e("AWS4-HMAC-SHA256 Credential=" + accessKey + "/" + scope + ", SignedHeaders=" + signedHeaders + ", Signature=" + signature);
			}
		}

		private static readonly string[] SubResources = { "acl", "delete", "lifecycle", "location", "logging", "notification", "partNumber", "policy", "requestPayment", "response-cache-control", "response-content-disposition", "response-content-encoding", "response-content-language", "response-content-type", "response-expires", "restore", "tagging", "torrent", "uploadId", "uploads", "versionId", "versioning", "versions", "website", "accelerate", "cors", "generation" };

		private void SignV2(string method, Uri uri, ics200c query, ics200c headers, DateTime now, ics200d0 result)
		{
			SetPair(headers, "x-amz-date", now.ToString("r"));
			string md5 = "", type = "";
			SortedDictionary<string, string> amz = new SortedDictionary<string, string>(StringComparer.Ordinal);
			for (int i = 0; i < headers.a(); i++)
			{
				ics200lu h = (ics200lu)headers.c(i);
				string name = h.a().ToLowerInvariant();
				if (name == "content-md5") md5 = h.b();
				else if (name == "content-type") type = h.b();
				else if (name.StartsWith("x-amz-") || name.StartsWith("x-goog-")) amz[name] = amz.ContainsKey(name) ? amz[name] + "," + h.b().Trim() : h.b().Trim();
			}
			StringBuilder sts = new StringBuilder();
			// With x-amz-date set, the Date line stays empty.
			sts.Append(method).Append('\n').Append(md5).Append('\n').Append(type).Append('\n').Append('\n');
			foreach (var pair in amz) sts.Append(pair.Key).Append(':').Append(pair.Value).Append('\n');
			string resource = string.IsNullOrEmpty(uri.AbsolutePath) ? "/" : uri.AbsolutePath;
			// The resource names the key, not its spelling: an encoded "/" (%2F) signs as a path separator.
			resource = string.Join("/", Uri.UnescapeDataString(resource).Split('/').Select(segment => ics200ec.UrlEncode(segment, false)));
			// A path-style bucket URL ("/bucket/") names the resource "/bucket".
			if (resource.Length > 2 && resource.EndsWith("/") && resource.IndexOf('/', 1) == resource.Length - 1) resource = resource.Substring(0, resource.Length - 1);
			sts.Append(resource);
			List<string> subs = new List<string>();
			for (int i = 0; i < query.a(); i++)
			{
				ics200lu p = (ics200lu)query.c(i);
				if (Array.IndexOf(SubResources, p.a()) >= 0) subs.Add(p.b().Length > 0 ? p.a() + "=" + p.b() : p.a());
			}
			subs.Sort(StringComparer.Ordinal);
			if (subs.Count > 0) sts.Append('?').Append(string.Join("&", subs));
			lastStringToSign = sts.ToString();
			lastCanonical = "";
			using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(secretKey)))
				result.e("AWS " + accessKey + ":" + Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(lastStringToSign))));
		}

		private static string CanonicalQuery(ics200c query)
		{
			List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
			for (int i = 0; i < query.a(); i++)
			{
				ics200lu p = (ics200lu)query.c(i);
				pairs.Add(new KeyValuePair<string, string>(ics200ec.UrlEncode(p.a(), false), ics200ec.UrlEncode(p.b(), false)));
			}
			return string.Join("&", pairs.OrderBy(p => p.Key, StringComparer.Ordinal).ThenBy(p => p.Value, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
		}

		private static void AddPair(ics200c list, string name, string value) { list.Add(new ics200lu(name, value)); }
		private static void SetPair(ics200c list, string name, string value)
		{
			for (int i = list.a() - 1; i >= 0; i--) if (string.Equals(((ics200lu)list.c(i)).a(), name, StringComparison.OrdinalIgnoreCase)) list.d(i);
			list.Add(new ics200lu(name, value));
		}
		private static byte[] Hmac(byte[] key, string data) { using (HMACSHA256 h = new HMACSHA256(key)) return h.ComputeHash(Encoding.UTF8.GetBytes(data)); }
	}
}
