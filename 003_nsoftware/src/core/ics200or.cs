/*
 * Implements the shared request engine for an S3-style object storage client whose behaviour
 * varies by a numeric provider code. It holds configuration and per-request state: credentials,
 * bucket, region, headers, markers and resumable-upload counters. Public operations build a bucket
 * or object URL through BuildBucketUrl and attach query values and headers. Every send then runs
 * through hf, which rebuilds the query string, hashes the payload, adds headers and signs before
 * sending. XML responses are parsed into TBucket, TObject and TPart entries held in the hl, hm and
 * hn collections, and each entry is reported through IS3baseEvents when the owner implements it.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
	abstract partial class ics200or<TBucket,TObject,TPart>:ics200ny where TBucket:ics200os where TObject:ics200ou where TPart:ics200ov
	{
		/// <summary>
		/// Canned ACL index read by AddAclHeader: 1 to 5 select a named ACL, 0 sends "private", and
		/// any value outside 0..5 sends no ACL header at all.
		/// </summary>
		private int cannedAcl = 0;
		/// <summary>
		/// When false and a region is set, DetectRegion uses the Region value directly instead of
		/// parsing it out of the request host.
		/// </summary>
		private bool autoDetectSigningRegion = true;
		/// <summary>
		/// Factories for fresh bucket, object and part entries, which ParseBuckets, ParseObjects,
		/// ae and ParseParts fill and add to the collections returned by hl, hm and hn.
		/// </summary>
		protected internal abstract TBucket hi();
		protected internal abstract TObject hj();
		protected internal abstract TPart hk();
		/// <summary>
		/// hl holds listed buckets, hm listed or composed objects, and hn listed parts; Reset
		/// clears all three.
		/// </summary>
		protected internal abstract ics200c hl();
		protected internal abstract ics200c hm();
		protected internal abstract ics200c hn();
		/// <summary>
		/// Part callback that ParseParts invokes for each parsed part only when the caller asks for
		/// events, as the public part listing does.
		/// </summary>
		public abstract void hp(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerDisplayName);
		/// <summary>
		/// Name/value entries added by e(name, value) or read back by ReadMetadataHeaders;
		/// AddMetadataHeaders sends each one as an "x-amz-meta-" header.
		/// </summary>
		private ics200c metadata = new ics200c();
		/// <summary>
		/// Extra query parameters added through f(name, value); AddQueryParams copies them into
		/// every request in hf and into presigned URLs.
		/// </summary>
		private ics200c queryParams = new ics200c();
		private ics200d0 accessKey = new ics200d0();
		private ics200d0 awsProfile = new ics200d0();
		private ics200d0 awsProfileDir = new ics200d0();
		/// <summary>
		/// Current bucket name, set through i(); bs() refuses bucket operations while it is empty.
		/// </summary>
		protected internal ics200d0 dcw = new ics200d0();
		private ics200d0 contentDisposition = new ics200d0();
		private ics200d0 contentRange = new ics200d0();
		private ics200d0 contentType = new ics200d0();
		private ics200d0 copyPartRange = new ics200d0();
		/// <summary>
		/// Custom HTTP method text stored and returned through the CustomHTTPMethod setting.
		/// </summary>
		protected internal ics200d0 ddb = new ics200d0();
		/// <summary>
		/// URL configuration template, which may contain the %region% placeholder; UpdateUrl
		/// expands it into the base URL held by dfm.
		/// </summary>
		protected internal ics200d0 ddc = new ics200d0();
		private bool enforceBucketNameRestrictions = false;
		private ics200d0 eTag = new ics200d0();
		/// <summary>
		/// Force-delete flag; bl adds force_delete=true only for provider 3 while this is set.
		/// </summary>
		protected internal bool ddf = true;
		private ics200d0 authorization = new ics200d0();
		private ics200d0 ifMatch = new ics200d0();
		private bool includeContentMD5 = false;
		/// <summary>
		/// When set, an MD5 Content-MD5 header is computed for whole-object uploads in ab and for
		/// every chunk sent by hr.
		/// </summary>
		protected internal bool ddj = false;
		private bool includePartMD5 = false;
		/// <summary>
		/// In-memory data buffer: it is the upload source when no file or stream is given, and
		/// downloads are written into it.
		/// </summary>
		protected internal ics200lk ddn = new ics200lk();
		private ics200d0 delimiter = new ics200d0();
		private ics200d0 listMarker = new ics200d0();
		private ics200d0 prefix = new ics200d0();
		private ics200d0 oracleNamespace = new ics200d0();
		private ics200d0 partMarker = new ics200d0();
		/// <summary>
		/// -1 means no limit; listing passes maxObjects &gt; 0 as the condition for the max-keys or
		/// max-uploads value, so zero and negatives behave the same.
		/// </summary>
		private int maxObjects = -1;
		private int maxParts = -1;
		private ics200d1 prefixList = new ics200d1();
		private ics200d0 productToken = new ics200d0();
		private ics200d0 projectId = new ics200d0();
		/// <summary>
		/// Current region; u() falls back to DefaultRegion() for an empty value, and UpdateUrl and
		/// DetectRegion both read it.
		/// </summary>
		protected internal ics200d0 ddw = new ics200d0();
		private ics200d0 responseCacheControl = new ics200d0();
		private ics200d0 responseContentDisposition = new ics200d0();
		private ics200d0 responseContentEncoding = new ics200d0();
		private ics200d0 responseContentLanguage = new ics200d0();
		private ics200d0 responseContentType = new ics200d0();
		private ics200d0 responseExpires = new ics200d0();
		private bool sendObjectAcls = true;
		private ics200d0 secretKey = new ics200d0();
		private ics200d0 sessionToken = new ics200d0();
		/// <summary>
		/// SignCustomRequest flag: when false, the custom request b(...) sets skipSigning so
		/// SignRequest returns without adding a signature.
		/// </summary>
		protected internal bool deg = true;
		/// <summary>
		/// Passed to the signer by ConfigureSigner before every signature; the default 0 is handed
		/// on unchanged.
		/// </summary>
		private long signingTime = 0;
		/// <summary>
		/// Storage class sent as x-amz-storage-class on uploads and copies (except provider 7,
		/// which instead folds it into the bucket location constraint in bk).
		/// </summary>
		protected internal ics200d0 dej = new ics200d0();
		private bool storePrefixList = false;
		private ics200d0 uploadId = new ics200d0();
		private bool useEC2RoleCreds = false;
		private bool useFirewallForEC2Creds = false;
		/// <summary>
		/// Simple upload limit in bytes: ab switches to MultipartUpload when the source is larger.
		/// 104857600 is 100 × 1048576; -1 turns the switch off.
		/// </summary>
		protected internal long dei = 104857600;
		/// <summary>
		/// Selects the legacy object listing: "marker" paging and NextMarker instead of list-type=2
		/// with continuation tokens.
		/// </summary>
		protected internal bool deq;
		private bool useServerSideEncryption = false;
		private ics200d0 otherHeaders = new ics200d0();
		private ics200d0 userToken = new ics200d0();
		protected internal bool des = true;
		private bool useTransferAcceleration = false;
		/// <summary>
		/// Virtual-host flag; UseVirtualHostStyle combines it with provider rules to place the
		/// bucket in the host name or in the path.
		/// </summary>
		protected internal bool deu;
		private ics200d0 versionId = new ics200d0();
		private ics200d0 versionMarker = new ics200d0();
		/// <summary>
		/// Upload id and next part number of a multipart upload that is still in progress; a7 and
		/// v(state) export and import them as ResumableUploadState.
		/// </summary>
		private ics200d0 resumableUploadId = new ics200d0();
		private int resumablePartNumber = 0;
		private bool encodeSlashInObjectName = true;
		/// <summary>
		/// Digest used as the x-amz-content-sha256 header and as the payload hash given to the
		/// signer; hs clears it after each request.
		/// </summary>
		protected internal ics200d0 dfe = new ics200d0();
		private IS3baseEvents events = null;
		/// <summary>
		/// Query names written without "=value" by BuildRequestUrl; InitValuelessParams fills this
		/// list per provider.
		/// </summary>
		protected internal ics200d1 dfi = new ics200d1();
		private ics200bw hashProvider = null;
		private ics200mh signer = null;
		private ics200lq hashCalculator = null;
		private ics200d0 resumableObjectName = new ics200d0();
		/// <summary>
		/// Set only for one custom request in b(...) and cleared by hs; makes AddPayloadHashHeaders
		/// add Content-MD5.
		/// </summary>
		private bool computeContentMD5 = false;
		/// <summary>
		/// When true, the URL config may only be set for provider 255, UpdateUrl rewrites its
		/// scheme from the SSL flag, and VirtualHostingDefault returns true.
		/// </summary>
		protected internal bool dfg = false;
		/// <summary>
		/// List type of the last ListItems call; a marker only continues a listing of the same
		/// type.
		/// </summary>
		private int lastListType = -1;
		private bool profileCredsLoaded = false;
		/// <summary>
		/// Numeric service provider code fixed by the constructor; d(int) maps codes to display
		/// names for messages, and most URL, header and signing choices branch on it.
		/// </summary>
		private int provider = 0;
		protected internal ics200d0 dfm = new ics200d0();
		/// <summary>
		/// Set by the custom request when signing is disabled so SignRequest returns early;
		/// restored to false in that request's finally block.
		/// </summary>
		private bool skipSigning = false;

		/// <summary>
		/// The signer and hash calculator must exist and the provider must be stored before Reset
		/// runs, because Reset calls into both objects and derives its region, listing and hosting
		/// defaults from the provider.
		/// </summary>
		public ics200or(object owner, object context, int serviceProvider)
			: base(owner, context)
		{
			// Events go to the owner only when it implements IS3baseEvents; otherwise the event
			// methods at the end of the class do nothing.
			if (owner is IS3baseEvents)
			{
				events = (IS3baseEvents)owner;
			}
			signer = new ics200mh(context);
			hashCalculator = new ics200lq(owner, context);
			provider = serviceProvider;
			// Cleared before Reset so VirtualHostingDefault depends only on the provider at
			// construction time.
			dfg = false;
			Reset();
		}
		/// <summary>
		/// Restores every setting to its provider-specific default. The region is reset through
		/// u(), which also rebuilds the base URL. InitValuelessParams and ConfigureSigner run last,
		/// so the signer sees the cleared access and secret keys.
		/// </summary>
		private void Reset()
		{
			cannedAcl = 0;
			autoDetectSigningRegion = true;
			computeContentMD5 = false;
			enforceBucketNameRestrictions = false;
			ddf = true;
			// Default fragment size: 134217728 / 128 = 1048576, times 25 gives 26214400.
			cuj = 134217728 / 128 * 25;
			includeContentMD5 = false;
			ddj = false;
			includePartMD5 = false;
			lastListType = -1;
			maxObjects = -1;
			maxParts = -1;
			resumablePartNumber = 0;
			prefixList.b();
			profileCredsLoaded = false;
			base.ae = true;
			sendObjectAcls = true;
			deg = true;
			signingTime = 0;
			dei = 104857600;
			skipSigning = false;
			storePrefixList = false;
			useEC2RoleCreds = false;
			useFirewallForEC2Creds = false;
			// Providers 1, 2, 5, 6 and 10 start on the legacy listing API.
			deq = UsesLegacyListApiByDefault();
			useServerSideEncryption = false;
			des = true;
			useTransferAcceleration = false;
			// Virtual hosting starts off for providers 1, 2 and 3 unless dfg is set.
			deu = VirtualHostingDefault();
			encodeSlashInObjectName = true;
			bi();
			hl().Clear();
			hm().Clear();
			hn().Clear();
			u(DefaultRegion());
			accessKey.c();
			resumableUploadId.c();
			awsProfile.c();
			awsProfileDir.c();
			signer.f();
			dfe.c();
			dcw.c();
			contentDisposition.c();
			contentRange.c();
			contentType.c();
			copyPartRange.c();
			ddb.c();
			eTag.c();
			authorization.c();
			hashCalculator.p();
			ifMatch.c();
			ddn.d();
			delimiter.c();
			listMarker.c();
			prefix.c();
			oracleNamespace.c();
			partMarker.c();
			resumableObjectName.c();
			productToken.c();
			projectId.c();
			base.o.c();
			responseCacheControl.c();
			responseContentDisposition.c();
			responseContentEncoding.c();
			responseContentLanguage.c();
			responseContentType.c();
			responseExpires.c();
			secretKey.c();
			sessionToken.c();
			dej.c();
			uploadId.c();
			userToken.c();
			versionId.c();
			versionMarker.c();
			InitValuelessParams();
			ConfigureSigner();
		}
		/// <summary>
		/// Access key getter; f(string) stores a new key, and ConfigureSigner passes it to the
		/// signer before each signature.
		/// </summary>
		public string ai()
		{
			return accessKey.a();
		}
		public void f(string value)
		{
			accessKey.e(value);
			accessKey.e();
		}
		/// <summary>
		/// Canned ACL getter and setter; e(int) stores any value, and AddAclHeader later ignores
		/// values outside 0..5.
		/// </summary>
		public int aj()
		{
			return cannedAcl;
		}
		public void e(int value)
		{
			cannedAcl = value;
		}
		public string ak()
		{
			return authorization.a();
		}
		public void g(string value)
		{
			authorization.e(value);
		}
		/// <summary>
		/// Profile getter; h(string) runs LoadProfile before storing the name, so the profile's
		/// keys, session token and region replace the current ones at once.
		/// </summary>
		public string al()
		{
			return awsProfile.a();
		}
		public void h(string value)
		{
			LoadProfile(value);
			awsProfile.e(value);
		}
		public string am()
		{
			return dcw.a();
		}
		/// <summary>
		/// Stores the bucket name. Null or empty clears it. Every other name is checked only when
		/// EnforceBucketNameRestrictions is on, and each failed rule throws error 604, except
		/// underscores, which are reported through FireError and then accepted.
		/// </summary>
		public void i(string bucket)
		{
			if (bucket == null || b1(bucket) == 0)
			{
				dcw.e("");
			}
			else if (enforceBucketNameRestrictions)
			{
				ics200d0 name = new ics200d0();
				name.e(bucket);
				if (name.j(".-") >= 0 || name.j("-.") >= 0)
				{
					throw new ics200ee(604, "Bucket names cannot contain dashes next to periods.");
				}
				if (name.h("-"))
				{
					throw new ics200ee(604, "Bucket names should not end with a dash.");
				}
				// Length rule: "ab" (2 characters) and any name over 63 characters are rejected.
				if (name.d() > 63 || name.d() < 3)
				{
					throw new ics200ee(604, "Bucket names should be between 3 and 63 characters long.");
				}
				if (name.b('_') >= 0)
				{
					FireError(604, "Bucket names should not contain underscores.");
				}
				if (name.j("..") >= 0)
				{
					throw new ics200ee(604, "Bucket names should not contain two adjacent periods.");
				}
				if (name.b(' ') >= 0)
				{
					throw new ics200ee(604, "Bucket names should not contain spaces.");
				}
				char ch;
				for (int index = 0; index < name.d(); index++)
				{
					ch = name.f(index);
					if (ch >= 'A' && ch <= 'Z')
					{
						throw new ics200ee(604, "Bucket names should not contain upper-case characters.");
					}
					// Rejects characters below '-', those between '9' and '_' exclusive, the
					// backquote and anything above 'z'; so ':' or '@' fail here, while upper-case
					// letters were already caught on the line above.
					if (ch >= 0 && ch < '-' || ch > '9' && ch < '_' || ch == '`' || ch > 'z')
					{
						throw new ics200ee(604, "Bucket names may contain only lower-case characters, numbers, periods, underscores, and dashes.");
					}
				}
				// The first-character check is safe here because the length rule already
				// guarantees at least 3 characters.
				ch = name.f(0);
				if (ch == '_' || ch == '-' || ch == '.')
				{
					throw new ics200ee(604, "Bucket names must start with a letter or number.");
				}
				if (IsIpAddress(name.a()))
				{
					throw new ics200ee(604, "Bucket names must not be formatted as an IP address (eg: 192.168.5.4).");
				}
				// Extra naming rules apply only to provider 2.
				if (provider == 2)
				{
					if (name.i("goog"))
					{
						throw new ics200ee(604, "Bucket names must not begin with the \"goog\" prefix.");
					}
					if (name.l("google"))
					{
						throw new ics200ee(604, "Bucket names must not contain \"google\" or close misspellings (eg: \"g00gle\").");
					}
				}
			}
			dcw.e(bucket);
		}
		public ics200c an()
		{
			return hl();
		}
		public string ao()
		{
			return contentDisposition.a();
		}
		public void j(string value)
		{
			contentDisposition.e(value);
		}
		public string ap()
		{
			return contentType.a();
		}
		public void k(string value)
		{
			contentType.e(value);
		}
		/// <summary>
		/// Returns the resolved base URL, except that when dfg is set with provider 255 it returns
		/// the raw template.
		/// </summary>
		public string aq()
		{
			if (!dfg || provider != 255)
			{
				return a8();
			}
			return ddc.a();
		}
		/// <summary>
		/// Stores the URL template. When dfg is set, only provider 255 may change it.
		/// </summary>
		public void l(string value)
		{
			if (dfg && provider != 255)
			{
				throw new ics200ee(601, "The URL config can only be set when the custom service provider is selected.");
			}
			// The placeholder position is found after the h() step, the original value is
			// restored, and the text at that position is rewritten as "%region%" with the text
			// before and after kept, so the token has one fixed spelling for UpdateUrl and
			// DetectRegion.
			ddc.e(value);
			ddc.h();
			int regionIndex = ddc.j("%region%");
			ddc.e(value);
			if (regionIndex >= 0)
			{
				ics200d0 rest = new ics200d0();
				rest.e(value);
				rest.c(regionIndex + b1("%region%"));
				ddc.a(0, regionIndex);
				ddc.d("%region%");
				ddc.d(rest.a());
			}
			// A trailing slash is removed so later code can append "/bucket" or "/object" without
			// doubling it.
			ddc.f();
			if (ddc.h("/"))
			{
				ddc.a(0, ddc.d() - 1);
			}
			UpdateUrl();
		}
		/// <summary>
		/// Reads the bucket's acceleration status; only provider 0 supports it, and other providers
		/// return false without a request. The flag is cleared first and set again, together with
		/// virtual hosting, only when the response Status is "Enabled".
		/// </summary>
		public bool ar()
		{
			if (provider != 0)
			{
				return false;
			}
			useTransferAcceleration = false;
			bs();
			ics200d0 url = new ics200d0();
			BuildBucketUrl(dcw.a(), "", false, url);
			t("accelerate", "");
			this.d(url.a(), 1, "");
			if (al("/AccelerateConfiguration/Status") && ab("Enabled", b0()) == 0)
			{
				useTransferAcceleration = deu = true;
			}
			return useTransferAcceleration;
		}
		/// <summary>
		/// Sends an AccelerateConfiguration body with Status "Enabled" or "Suspended"; does nothing
		/// for providers other than 0. Enabling also forces virtual hosting, because the
		/// acceleration host in BuildBucketUrl needs the bucket in the host name.
		/// </summary>
		public void b(bool enable)
		{
			if (provider != 0)
			{
				return;
			}
			bs();
			ics200d0 url = new ics200d0();
			ics200d0 body = new ics200d0();
			BuildBucketUrl(dcw.a(), "", false, url);
			t("accelerate", "");
			body.c("<AccelerateConfiguration xmlns=\"http://s3.amazonaws.com/doc/2006-03-01/\"><Status>%s</Status></AccelerateConfiguration>", new object[]{(enable?"Enabled":"Suspended")});
			this.d(url.a(), 5, body.a());
			useTransferAcceleration = enable;
			if (useTransferAcceleration)
			{
				deu = true;
			}
		}
		public int @as()
		{
			return cuj;
		}
		/// <summary>
		/// The lower bound is 134217728 × 5 / 128 = 5242880; smaller values throw error 202 and
		/// leave the fragment size unchanged.
		/// </summary>
		public void f(int value)
		{
			if (value < 134217728 * 5 / 128 || value > int.MaxValue)
			{
				throw new ics200ee(202, "Valid values for FragmentSize are " + (134217728 * 5 / 128) + " to " + (int.MaxValue) + ", inclusive");
			}
			else
			{
				cuj = value;
			}
		}
		public ics200c at()
		{
			return metadata;
		}
		public ics200c au()
		{
			return hm();
		}
		public byte[] av()
		{
			return ddn.b();
		}
		public void a(byte[] value)
		{
			ddn.b(value);
		}
		public string aw()
		{
			return delimiter.a();
		}
		public void m(string value)
		{
			delimiter.e(value);
		}
		public string ax()
		{
			return listMarker.a();
		}
		public void n(string value)
		{
			listMarker.e(value);
		}
		public string ay()
		{
			return prefix.a();
		}
		public void o(string value)
		{
			prefix.e(value);
		}
		public string az()
		{
			return oracleNamespace.a();
		}
		public void p(string value)
		{
			oracleNamespace.e(value);
			oracleNamespace.f();
			UpdateUrl();
		}
		public string a0()
		{
			return otherHeaders.a();
		}
		public void q(string value)
		{
			otherHeaders.e(value);
		}
		public ics200c a1()
		{
			return hn();
		}
		public string a2()
		{
			return partMarker.a();
		}
		public void r(string value)
		{
			partMarker.e(value);
		}
		public string a3()
		{
			return projectId.a();
		}
		public void s(string value)
		{
			projectId.e(value);
		}
		public ics200c a4()
		{
			return queryParams;
		}
		public string a5()
		{
			return base.o.a();
		}
		public void t(string value)
		{
			base.o.e(value);
		}
		public string a6()
		{
			return ddw.a();
		}
		/// <summary>
		/// Sets the region and rebuilds the base URL. An empty value falls back to DefaultRegion();
		/// for provider 0, a value that passes ddw.f("eu") becomes "eu-west-1".
		/// </summary>
		public virtual void u(string region)
		{
			ddw.e(region);
			ddw.h();
			if (ddw.d() == 0)
			{
				ddw.e(DefaultRegion());
			}
			else if (provider == 0 && ddw.f("eu"))
			{
				ddw.e("eu-west-1");
			}
			UpdateUrl();
		}
		/// <summary>
		/// Serialises resumable state as upload id, the separator "&lt;#[|]#&gt;" and the next part
		/// number, for example "abc&lt;#[|]#&gt;3". Returns empty when no upload is pending or the
		/// part number is not positive.
		/// </summary>
		public string a7()
		{
			if (resumablePartNumber <= 0 || resumableUploadId.d() == 0)
			{
				return "";
			}
			base.af.a(resumableUploadId);
			base.af.d("<#[|]#>");
			base.af.a(resumablePartNumber);
			return base.af.a();
		}
		/// <summary>
		/// Parses the format written by a7. Anything other than exactly two pieces throws error
		/// 202. The upload id is stored before the part number is checked, so a non-positive number
		/// throws while the id stays set.
		/// </summary>
		public void v(string state)
		{
			ics200d1 parts = new ics200d1();
			b(state, "<#[|]#>", parts);
			if (parts.a() != 2)
			{
				throw new ics200ee(202, "Invalid ResumableUploadState value.");
			}
			resumableUploadId.e(parts.a(0));
			resumablePartNumber = parts.c(1);
			if (resumablePartNumber <= 0)
			{
				throw new ics200ee(202, "Invalid ResumableUploadState value.");
			}
		}
		public string a8()
		{
			return dfm.a();
		}
		/// <summary>
		/// Stores the resolved base URL with any trailing slash removed; UpdateUrl is the usual
		/// caller.
		/// </summary>
		public void w(string url)
		{
			dfm.e(url);
			dfm.f();
			if (dfm.h("/"))
			{
				dfm.a(0, dfm.d() - 1);
			}
		}
		public string a9()
		{
			return secretKey.a();
		}
		public void x(string value)
		{
			secretKey.e(value);
			secretKey.e();
		}
		public long ba()
		{
			return dei;
		}
		/// <summary>
		/// Accepts -1 (never switch to multipart) up to 134217728 × 40 = 5368709120 bytes.
		/// </summary>
		public void a(long value)
		{
			if (value < -1 || value > (long)134217728 * (long)40)
			{
				throw new ics200ee(202, "SimpleUploadLimit must be a value in the range -1 to " + ((long)134217728 * (long)40) + ", inclusive.");
			}
			dei = value;
		}
		public bool bb()
		{
			return storePrefixList;
		}
		public void c(bool value)
		{
			storePrefixList = value;
		}
		public bool bc()
		{
			return useServerSideEncryption;
		}
		public void d(bool value)
		{
			useServerSideEncryption = value;
		}
		public bool bd()
		{
			return des;
		}
		/// <summary>
		/// Providers 1, 4 and 8 keep their SSL setting, so the call returns without touching the
		/// URL.
		/// </summary>
		public void e(bool value)
		{
			if (IsSslFixed())
			{
				return;
			}
			des = value;
			UpdateUrl();
		}
		public bool be()
		{
			return deu;
		}
		public void f(bool value)
		{
			deu = value;
		}
		/// <summary>
		/// Enabling acceleration forces virtual hosting; disabling it leaves virtual hosting as it
		/// was.
		/// </summary>
		public void g(bool value)
		{
			useTransferAcceleration = value;
			if (useTransferAcceleration)
			{
				deu = true;
			}
		}
		public string bf()
		{
			return versionId.a();
		}
		public void y(string value)
		{
			versionId.e(value);
		}
		public string bg()
		{
			return versionMarker.a();
		}
		public void z(string value)
		{
			versionMarker.e(value);
		}
		/// <summary>
		/// Reports whether bucket versioning is enabled. Without a bucket the answer is false, and
		/// provider 4 always answers true. Any failure of the request or the parse is swallowed and
		/// reported as false.
		/// </summary>
		public bool bh()
		{
			if (dcw.d() == 0)
			{
				return false;
			}
			if (provider == 4)
			{
				return true;
			}
			try
			{
				ics200d0 url = new ics200d0();
				BuildBucketUrl(dcw.a(), "", false, url);
				t("versioning", "");
				this.d(url.a(), 1, "");
				return al("/VersioningConfiguration/Status") && ab("Enabled", b0()) == 0;
			}
			catch (System.Exception)
			{}
			return false;
		}
		/// <summary>
		/// Sends a VersioningConfiguration body with Status "Enabled" or "Suspended" to the bucket
		/// URL.
		/// </summary>
		public void h(bool enable)
		{
			bs();
			ics200d0 url = new ics200d0();
			ics200d0 body = new ics200d0();
			BuildBucketUrl(dcw.a(), "", false, url);
			t("versioning", "");
			body.c("<VersioningConfiguration xmlns=\"http://s3.amazonaws.com/doc/2006-03-01/\"><Status>%s</Status></VersioningConfiguration>", new object[]{(enable?"Enabled":"Suspended")});
			this.d(url.a(), 5, body.a());
		}
		/// <summary>
		/// Runs the base reset first, then restores this class's own defaults.
		/// </summary>
		public override void hq()
		{
			base.hq();
			Reset();
		}
		/// <summary>
		/// Clears per-object request input (metadata, extra query parameters and other headers)
		/// without touching credentials or bucket settings.
		/// </summary>
		public void bi()
		{
			cuk.b();
			metadata.Clear();
			queryParams.Clear();
			otherHeaders.c();
			c9();
		}
		/// <summary>
		/// Dispatches a named configuration setting. In every branch, when setting.c() holds the
		/// current value is returned as text; otherwise the new value is applied and "" is
		/// returned. Read-only names such as ETag, ContentRange or PrefixCount only match on reads,
		/// so writes to them fall through to base.ho.
		/// </summary>
		protected internal override string ho(ics200ea setting)
		{
			if (setting.a("AWSProfile"))
			{
				if (setting.c())
				{
					return al();
				}
				h(setting.e());
			}
			else if (setting.a("AWSProfileDir"))
			{
				if (setting.c())
				{
					return awsProfileDir.a();
				}
				awsProfileDir.e(setting.e());
			}
			else if (setting.a("AutoDetectSigningRegion"))
			{
				if (setting.c())
				{
					if (!autoDetectSigningRegion)
					{
						return "False";
					}
					return "True";
				}
				autoDetectSigningRegion = setting.g();
			}
			else if (setting.a("ContentDisposition"))
			{
				if (setting.c())
				{
					return ao();
				}
				j(setting.e());
			}
			else if (setting.a("ContentRange") && setting.c())
			{
				return contentRange.a();
			}
			else if (setting.a("ContentType"))
			{
				if (setting.c())
				{
					return ap();
				}
				k(setting.e());
			}
			else if (setting.a("CopyPartRange"))
			{
				if (setting.c())
				{
					return copyPartRange.a() ?? "";
				}
				copyPartRange.e(setting.e());
			}
			else if (setting.a("CustomHTTPMethod"))
			{
				if (setting.c())
				{
					return ddb.a();
				}
				ddb.e(setting.e());
			}
			else if (setting.a("EnableTransferAcceleration"))
			{
				// Reading this setting is not free: ar() sends a request to the bucket.
				if (setting.c())
				{
					if (!ar())
					{
						return "False";
					}
					return "True";
				}
				b(setting.g());
			}
			else if (setting.a("EnforceBucketNameRestrictions"))
			{
				if (setting.c())
				{
					if (!enforceBucketNameRestrictions)
					{
						return "False";
					}
					return "True";
				}
				enforceBucketNameRestrictions = setting.g();
			}
			else if (setting.a("ETag") && setting.c())
			{
				return eTag.a();
			}
			else if (setting.a("ForceDeleteNonEmptyBuckets"))
			{
				if (setting.c())
				{
					// bool.ToString() yields "True" or "False", the same spelling the other flag
					// branches return.
					return ddf.ToString() ?? "";
				}
				ddf = setting.g();
			}
			else if (setting.a("FragmentSize"))
			{
				if (setting.c())
				{
					return "" + @as();
				}
				f(setting.h());
			}
			else if (setting.a("IfMatch"))
			{
				if (setting.c())
				{
					return ifMatch.a();
				}
				ifMatch.e(setting.e());
			}
			else if (setting.a("IncludeContentMD5"))
			{
				if (setting.c())
				{
					if (!includeContentMD5)
					{
						return "False";
					}
					return "True";
				}
				includeContentMD5 = setting.g();
			}
			else if (setting.a("IncludeObjectMD5"))
			{
				if (setting.c())
				{
					if (!ddj)
					{
						return "False";
					}
					return "True";
				}
				ddj = setting.g();
			}
			else if (setting.a("IncludePartMD5"))
			{
				if (setting.c())
				{
					if (!includePartMD5)
					{
						return "False";
					}
					return "True";
				}
				includePartMD5 = setting.g();
			}
			else if (setting.a("LastCanonicalRequest") && setting.c())
			{
				return signer.h();
			}
			else if (setting.a("LastStringToSign") && setting.c())
			{
				return signer.j();
			}
			else if (setting.a("MaxObjects"))
			{
				if (setting.c())
				{
					return "" + maxObjects;
				}
				maxObjects = setting.h();
			}
			else if (setting.a("MaxParts"))
			{
				if (setting.c())
				{
					return "" + maxParts;
				}
				maxParts = setting.h();
			}
			else if (setting.a("OracleNamespace"))
			{
				if (setting.c())
				{
					return az();
				}
				p(setting.e());
			}
			else if (setting.a("PrefixCount") && setting.c())
			{
				return "" + prefixList.a();
			}
			else if (setting.a("Prefix") && setting.c())
			{
				// An index outside 0..count-1 falls out of the chain and the method returns "".
				int index = setting.a();
				if (index >= 0 && index < prefixList.a())
				{
					return prefixList.a(index);
				}
			}
			else if (setting.a("ProductToken"))
			{
				if (setting.c())
				{
					return productToken.a();
				}
				productToken.e(setting.e());
			}
			else if (setting.a("Region"))
			{
				if (setting.c())
				{
					return a6();
				}
				u(setting.e());
			}
			else if (setting.a("ResponseCacheControl"))
			{
				if (setting.c())
				{
					return responseCacheControl.a();
				}
				responseCacheControl.e(setting.e());
			}
			else if (setting.a("ResponseContentDisposition"))
			{
				if (setting.c())
				{
					return responseContentDisposition.a();
				}
				responseContentDisposition.e(setting.e());
			}
			else if (setting.a("ResponseContentEncoding"))
			{
				if (setting.c())
				{
					return responseContentEncoding.a();
				}
				responseContentEncoding.e(setting.e());
			}
			else if (setting.a("ResponseContentLanguage"))
			{
				if (setting.c())
				{
					return responseContentLanguage.a();
				}
				responseContentLanguage.e(setting.e());
			}
			else if (setting.a("ResponseContentType"))
			{
				if (setting.c())
				{
					return responseContentType.a();
				}
				responseContentType.e(setting.e());
			}
			else if (setting.a("ResponseExpires"))
			{
				if (setting.c())
				{
					return responseExpires.a();
				}
				responseExpires.e(setting.e());
			}
			else if (setting.a("ResumableUploadState"))
			{
				if (setting.c())
				{
					return a7();
				}
				v(setting.e());
			}
			else if (setting.a("SendObjectACLs"))
			{
				if (setting.c())
				{
					if (!sendObjectAcls)
					{
						return "False";
					}
					return "True";
				}
				sendObjectAcls = setting.g();
			}
			else if (setting.a("SessionToken"))
			{
				if (setting.c())
				{
					return sessionToken.a();
				}
				sessionToken.e(setting.e());
			}
			else if (setting.a("SignCustomRequest"))
			{
				if (setting.c())
				{
					if (!deg)
					{
						return "False";
					}
					return "True";
				}
				deg = setting.g();
			}
			else if (setting.a("SigningTime"))
			{
				if (setting.c())
				{
					return "" + signingTime;
				}
				// Takes effect on the next ConfigureSigner call, which happens before each
				// signature.
				signingTime = setting.i();
			}
			else if (setting.a("SimpleUploadLimit"))
			{
				if (setting.c())
				{
					return "" + ba();
				}
				a(setting.i());
			}
			else if (setting.a("StorageClass"))
			{
				if (setting.c())
				{
					return dej.a();
				}
				dej.e(setting.e());
			}
			else if (setting.a("StorePrefixList"))
			{
				if (setting.c())
				{
					if (!bb())
					{
						return "False";
					}
					return "True";
				}
				c(setting.g());
			}
			else if (setting.a("URL"))
			{
				if (setting.c())
				{
					return aq();
				}
				l(setting.e());
			}
			else if (setting.a("UseEC2RoleCreds") || setting.a("UseEC2RoleCredentials"))
			{
				if (setting.c())
				{
					if (!useEC2RoleCreds)
					{
						return "False";
					}
					return "True";
				}
				useEC2RoleCreds = setting.g();
			}
			else if (setting.a("UseFirewallForEC2CredsRetrieval"))
			{
				if (setting.c())
				{
					if (!useFirewallForEC2Creds)
					{
						return "False";
					}
					return "True";
				}
				useFirewallForEC2Creds = setting.g();
			}
			else if (setting.a("UseLegacyListObjectsAPI"))
			{
				if (setting.c())
				{
					if (!deq)
					{
						return "False";
					}
					return "True";
				}
				deq = setting.g();
			}
			else if (setting.a("UseServerSideEncryption"))
			{
				if (setting.c())
				{
					if (!bc())
					{
						return "False";
					}
					return "True";
				}
				d(setting.g());
			}
			else if (setting.a("UserToken"))
			{
				if (setting.c())
				{
					return userToken.a();
				}
				userToken.e(setting.e());
			}
			else if (setting.a("UseTransferAcceleration"))
			{
				if (setting.c())
				{
					if (!useTransferAcceleration)
					{
						return "False";
					}
					return "True";
				}
				g(setting.g());
			}
			else if (setting.a("UseVirtualHosting"))
			{
				if (setting.c())
				{
					if (!be())
					{
						return "False";
					}
					return "True";
				}
				f(setting.g());
			}
			else if (setting.a("EncodeSlashInObjectName"))
			{
				if (setting.c())
				{
					if (!encodeSlashInObjectName)
					{
						return "False";
					}
					return "True";
				}
				encodeSlashInObjectName = setting.g();
			}
			else
			{
				return base.ho(setting);
			}
			return "";
		}
		/// <summary>
		/// Aborts a multipart upload; not available for provider 2. The id is required and the
		/// request goes to the object URL with uploadId attached.
		/// </summary>
		public void d(string objectName, string multipartUploadId)
		{
			ThrowIfProvider(2);
			bs();
			v(multipartUploadId, "UploadId must be specified when calling this method.");
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			t("uploadId", multipartUploadId);
			this.d(url.a(), 6, "");
		}
		/// <summary>
		/// Adds one metadata entry; the name is required, and the value is later sent as an
		/// "x-amz-meta-" header on uploads and copies.
		/// </summary>
		public void e(string name, string value)
		{
			v(name, "Name must be specified when calling this method.");
			ics200ot entry = new ics200ot();
			entry.a(name);
			entry.b(value);
			metadata.Add(entry);
		}
		public void f(string name, string value)
		{
			a(queryParams, name, value, false);
		}
		/// <summary>
		/// Checks the bucket URL with method code 3 and reports true only for status 200. A thrown
		/// failure is rethrown only when b1(dx()) is 0; otherwise the status is read from a4(dx()).
		/// </summary>
		public bool bj()
		{
			bs();
			ics200d0 url = new ics200d0();
			BuildBucketUrl(dcw.a(), "", false, url);
			try
			{
				this.d(url.a(), 3, "");
			}
			catch (ics200ee ex)
			{
				if (b1(dx()) == 0)
				{
					throw (ex);
				}
			}
			return b2(a4(dx())) == 200;
		}
		/// <summary>
		/// Completes a multipart upload. All parts are gathered through every page of
		/// ListPartsPage, then a CompleteMultipartUpload body listing each part number with its
		/// ETag is sent. base.aa stays set for the whole run so hf keeps state between the listing
		/// and completion requests.
		/// </summary>
		public void g(string objectName, string multipartUploadId)
		{
			ThrowIfProvider(2);
			bs();
			v(objectName, "ObjectName must be specified when calling this method.");
			v(multipartUploadId, "UploadId must be specified when calling this method.");
			try
			{
				base.aa = true;
				c5();
				ics200c parts = new ics200c();
				base.af.c();
				// The marker passed in starts empty, so the first page clears the part list; later
				// pages append, and the loop ends once ListPartsPage leaves the marker empty.
				do
				{
					ListPartsPage(objectName, multipartUploadId, -1, false, parts, base.af);
				}
				while (base.af.d() > 0);
				ics200d0 url = new ics200d0();
				ics200d0 body = new ics200d0();
				a(dcw.a(), objectName, url);
				t("uploadId", multipartUploadId);
				body.e("<CompleteMultipartUpload>");
				for (int index = 0; index < parts.a(); index++)
				{
					TPart part = (TPart)(parts.c(index));
					body.b("<Part><PartNumber>%d</PartNumber><ETag>%s</ETag></Part>", new object[]{part.f(), part.a()});
				}
				body.d("</CompleteMultipartUpload>");
				this.d(url.a(), 2, body.a());
				// The response body is checked for an /Error/Code element, because an error can
				// come back inside a response that did not throw.
				CheckErrorResponse();
			}
			finally
			{
				base.aa = false;
				hs();
			}
		}
		/// <summary>
		/// Combines the objects currently held in hm into one object. Providers other than 2 and 3
		/// always throw, because ThrowIfProvider is given the current provider. Provider 2 also
		/// sends metadata, ACL and object headers and writes components as Name, while provider 3
		/// writes Key.
		/// </summary>
		public void aa(string objectName)
		{
			if (provider != 2 && provider != 3)
			{
				ThrowIfProvider(provider);
			}
			bs();
			if (hm().a() == 0)
			{
				throw new ics200ee(700, "You must supply the names of the Objects to compose together when calling this method.");
			}
			ics200d0 url = new ics200d0();
			ics200d0 body = new ics200ln();
			a(dcw.a(), objectName, url);
			t("compose", "");
			if (provider == 2)
			{
				if (metadata.a() > 0)
				{
					r("x-amz-metadata-directive", "REPLACE");
				}
				if (sendObjectAcls)
				{
					AddAclHeader();
				}
				AddObjectHeaders();
			}
			body.e("<ComposeRequest>");
			for (int index = 0; index < hm().a(); index++)
			{
				TObject item = (TObject)(hm().c(index));
				if (provider == 2)
				{
					body.b("<Component><Name>%s</Name></Component>", new object[]{item.f()});
				}
				else
				{
					body.b("<Component><Key>%s</Key></Component>", new object[]{item.f()});
				}
			}
			body.d("</ComposeRequest>");
			this.d(url.a(), 5, body.a());
		}
		/// <summary>
		/// Server-side copy of srcObjectName in the current bucket to destObjectName, in destBucket
		/// or in the current bucket when destBucket is empty. The copy source is "/bucket/object".
		/// When a version is set it is appended as "?versionId=", or sent as a generation header
		/// for provider 2. Metadata, when present, replaces the source's metadata.
		/// </summary>
		public void a(string srcObjectName, string destBucket, string destObjectName)
		{
			bs();
			c(destObjectName, "DestObjectName must be specified when calling this method.", true);
			if (b1(destBucket) == 0)
			{
				destBucket = dcw.a();
			}
			ics200d0 url = new ics200d0();
			ics200d0 source = new ics200d0();
			a(destBucket, destObjectName, url);
			source.e("/");
			source.n(dcw.a());
			source.a('/');
			source.n(srcObjectName);
			if (versionId.d() > 0)
			{
				if (provider != 2)
				{
					source.d("?versionId=");
					source.n(versionId.a());
				}
				else
				{
					r("x-goog-copy-source-generation", versionId.a());
				}
			}
			if (sendObjectAcls && !(provider == 4))
			{
				AddAclHeader();
			}
			r("x-amz-copy-source", source.a());
			if (dej.d() > 0 && provider != 7)
			{
				r("x-amz-storage-class", dej.a());
			}
			if (metadata.a() > 0)
			{
				r("x-amz-metadata-directive", "REPLACE");
				AddMetadataHeaders();
			}
			if (useServerSideEncryption && provider == 0)
			{
				r("x-amz-server-side-encryption", "AES256");
			}
			this.d(url.a(), 5, "");
			CheckErrorResponse();
		}
		/// <summary>
		/// Copies the source object into one part of a pending multipart upload on destBucket; not
		/// available for provider 2.
		/// </summary>
		public void a(string srcObjectName, string destBucket, string destObjectName, int partNumber, string destUploadId)
		{
			ThrowIfProvider(2);
			bs();
			c(srcObjectName, "SrcObjectName must be specified when calling this method.", true);
			c(destBucket, "DestBucket must be specified when calling this method.", true);
			c(destObjectName, "DestObjectName must be specified when calling this method.", true);
			v(destUploadId, "DestUploadId must be specified when calling this method.");
			ics200d0 url = new ics200d0();
			ics200d0 source = new ics200d0();
			a(destBucket, destObjectName, url);
			h("partNumber", partNumber);
			t("uploadId", destUploadId);
			source.e("/");
			source.n(dcw.a());
			source.a('/');
			source.n(srcObjectName);
			r("x-amz-copy-source", source.a());
			// The source buffer is reused for the range header, for example a range of "0-1023" is
			// sent as "bytes=0-1023".
			if (copyPartRange.d() > 0)
			{
				source.e("bytes=");
				source.d(copyPartRange.a());
				r("x-amz-copy-source-range", source.a());
			}
			if (metadata.a() > 0)
			{
				r("x-amz-metadata-directive", "REPLACE");
			}
			this.d(url.a(), 5, "");
		}
		/// <summary>
		/// Creates the current bucket with its ACL. A location constraint body is sent only when
		/// the region differs from the provider default (never for provider 1). Provider 7 instead
		/// sends one only when a storage class is set, built from the region (cut after its first
		/// dot, if any), a dash and the storage class.
		/// </summary>
		public void bk()
		{
			bs();
			ics200d0 url = new ics200d0();
			ics200d0 body = new ics200d0();
			BuildBucketUrl(dcw.a(), "", false, url);
			AddAclHeader();
			if (provider == 7)
			{
				if (dej.d() > 0)
				{
					base.af.e(ddw.a());
					int dot = -1;
					if ((dot = base.af.c('.')) >= 0)
					{
						base.af.c(dot + 1);
					}
					base.af.a('-');
					base.af.d(dej.a());
					body.c("<CreateBucketConfiguration><LocationConstraint>%s</LocationConstraint></CreateBucketConfiguration>", new object[]{base.af.a()});
				}
			}
			else if (provider != 1 && ddw.d() > 0 && !ddw.f(DefaultRegion()))
			{
				body.c("<CreateBucketConfiguration><LocationConstraint>%s</LocationConstraint></CreateBucketConfiguration>", new object[]{ddw.a()});
			}
			this.d(url.a(), 5, body.a());
		}
		/// <summary>
		/// Uploads one object. Unless the limit is -1 or the provider is 2, the source size is
		/// measured first, and a source larger than dei is handed to MultipartUpload. For example,
		/// 150000000 bytes against the default 104857600 goes multipart.
		/// </summary>
		public void ab(string objectName)
		{
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			if (dei != -1 && provider != 2)
			{
				c0();
				long size = base.a(ddn);
				if (size > dei)
				{
					MultipartUpload(objectName, size);
					return;
				}
			}
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			base.a7(contentType.a());
			AddObjectHeaders();
			if (sendObjectAcls && !(provider == 4))
			{
				AddAclHeader();
			}
			if (dej.d() > 0 && provider != 7)
			{
				r("x-amz-storage-class", dej.a());
			}
			// The final flag decides whether a Content-MD5 header is computed for the whole body.
			a(url.a(), 5, ddj);
		}
		/// <summary>
		/// Deletes the current bucket; for provider 3 with ForceDeleteNonEmptyBuckets set,
		/// force_delete=true is added to the request.
		/// </summary>
		public void bl()
		{
			bs();
			ics200d0 url = new ics200d0();
			BuildBucketUrl(dcw.a(), "", false, url);
			if (provider == 3 && ddf)
			{
				t("force_delete", "true");
			}
			this.d(url.a(), 6, "");
		}
		/// <summary>
		/// Deletes an object, or one version of it when VersionId is set; the parameter name comes
		/// from VersionParamName.
		/// </summary>
		public void ac(string objectName)
		{
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			u(VersionParamName(), versionId.a());
			this.d(url.a(), 6, "");
		}
		/// <summary>
		/// Returns the bucket's location. Most providers use the ?location response, and provider 5
		/// reads it under CreateBucketConfiguration. For provider 9 an empty answer means the
		/// bucket does not exist, and otherwise the configured region is returned.
		/// </summary>
		public string bm()
		{
			bs();
			if (provider != 7)
			{
				ics200d0 url = new ics200d0();
				a(dcw.a(), "", url);
				t("location", "");
				this.d(url.a(), 1, "");
				aj((provider != 5?"/LocationConstraint":"/CreateBucketConfiguration/LocationConstraint"));
				base.af.e(b0());
				base.af.h();
				if (provider == 9)
				{
					if (base.af.d() == 0)
					{
						throw new ics200ee(600, "NoSuchBucket: The specified bucket does not exist.");
					}
					base.af.e(ddw.a());
				}
				return base.af.a();
			}
			// Provider 7 lists all buckets with "extended" and returns the matching bucket's
			// LocationConstraint up to its first '-'; with no match it throws a NoSuchBucket
			// error.
			t("extended", "");
			this.d(a8(), 1, "");
			aj("/ListAllMyBucketsResult/Buckets");
			for (int count = bv(), index = 1; index <= count; index++)
			{
				b("/ListAllMyBucketsResult/Buckets", index, "/Name");
				if (dcw.f(b0()))
				{
					b("/ListAllMyBucketsResult/Buckets", index, "/LocationConstraint");
					base.af.e(b0());
					base.af.a(0, base.af.c('-'));
					return base.af.a();
				}
			}
			throw new ics200ee(600, "NoSuchBucket: The specified bucket does not exist.");
		}
		/// <summary>
		/// Builds a presigned GET URL valid for expiresIn; not available for providers 2 and 8.
		/// Version and response-* override values are added, then extra query parameters not
		/// already present. The payload is signed as "UNSIGNED-PAYLOAD", so no body hash is needed.
		/// </summary>
		public string a(string objectName, int expiresIn)
		{
			ThrowIfProvider(2);
			ThrowIfProvider(8);
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			base.af.c();
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			try
			{
				ics200d0 region = new ics200d0();
				u(VersionParamName(), versionId.a());
				u("response-cache-control", responseCacheControl.a());
				u("response-content-disposition", responseContentDisposition.a());
				u("response-content-encoding", responseContentEncoding.a());
				u("response-content-language", responseContentLanguage.a());
				u("response-content-type", responseContentType.a());
				u("response-expires", responseExpires.a());
				AddQueryParams(true);
				DetectRegion(url.a(), region);
				ConfigureSigner();
				signer.a(expiresIn);
				signer.a(true, "GET", region.a(), url.a(), base.z, base.y, "UNSIGNED-PAYLOAD", base.af);
				BuildRequestUrl(url.a(), base.af);
			}
			finally
			{
				hs();
			}
			return base.af.a();
		}
		/// <summary>
		/// Downloads an object, optionally one version, with If-Match and Range headers, into ddn
		/// or the configured output. Afterwards it records ETag and Content-Range, stripping the
		/// "bytes " prefix so "bytes 0-99/1000" becomes "0-99/1000".
		/// </summary>
		public void ad(string objectName)
		{
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			ics200d0 url = new ics200d0();
			ics200d0 range = new ics200d0();
			a(dcw.a(), objectName, url);
			u(VersionParamName(), versionId.a());
			s("If-Match", ifMatch.a());
			g(range);
			s("Range", range.a());
			try
			{
				l(true);
				m(true);
				a(url.a(), 1, "", false);
			}
			finally
			{
				c2();
			}
			base.a(ddn, true);
			eTag.e(at("ETag"));
			contentRange.e(at("Content-Range"));
			if (contentRange.d() > 0)
			{
				int bytesIndex = contentRange.j("bytes ");
				if (bytesIndex >= 0)
				{
					contentRange.c(bytesIndex + 6);
				}
			}
		}
		/// <summary>
		/// Reads an object's headers. The object collection is replaced by this single entry and
		/// the metadata collection is rebuilt from the response headers. The object event and one
		/// metadata event per header are then fired.
		/// </summary>
		public void ae(string objectName)
		{
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			TObject info = hj();
			GetObjectInfo(objectName, versionId.a(), info);
			hm().Clear();
			hm().Add(info);
			metadata.Clear();
			ReadMetadataHeaders();
			a(dcw.a(), info.f(), info.d(), info.i(), info.c(), info.h(), info.g(), info.k(), info.l(), info.e(), info.b());
			{
				ics200ot entry;
				int index = 0;
				for (; index < metadata.a(); index++)
				{
					entry = (ics200ot)(metadata.c(index));
					i(entry.a(), entry.b());
				}
			}
		}
		/// <summary>
		/// Requests the object with the torrent parameter; the body is handed to b(ddn) only when
		/// cuk is empty and base.w is null.
		/// </summary>
		public void af(string objectName)
		{
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			try
			{
				t("torrent", "");
				m(false);
				this.d(url.a(), 1, "");
			}
			finally
			{
				c2();
			}
			if (cuk.a() == 0 && base.w == null)
			{
				b(ddn);
			}
		}
		/// <summary>
		/// Lists all buckets from the base URL; provider 10 uses a fixed service host instead. Both
		/// checks repeat those in BuildBucketUrl, because this request does not go through it.
		/// </summary>
		public void bn()
		{
			if (provider == 255 && ddc.d() == 0)
			{
				throw new ics200ee(202, "The URL config must be set when the custom service provider is selected.");
			}
			if (provider == 8 && oracleNamespace.d() == 0)
			{
				throw new ics200ee(202, "OracleNamespace must be set before any requests can be made.");
			}
			ics200d0 url = new ics200d0();
			if (provider == 10)
			{
				url.e("service.cos.myqcloud.com");
			}
			else
			{
				url.e(a8());
			}
			this.d(url.a(), 1, "");
			hl().Clear();
			ParseBuckets();
		}
		/// <summary>
		/// Lists in-progress multipart uploads (list type 1); not available for provider 2.
		/// </summary>
		public void bo()
		{
			ThrowIfProvider(2);
			bs();
			ListItems(1);
		}
		/// <summary>
		/// Lists objects (list type 0), continuing from the stored marker when the previous call
		/// was the same type.
		/// </summary>
		public void bp()
		{
			bs();
			ListItems(0);
		}
		/// <summary>
		/// Lists one page of parts into hn, honouring MaxParts and advancing PartMarker; part
		/// events are fired.
		/// </summary>
		public void h(string objectName, string multipartUploadId)
		{
			ThrowIfProvider(2);
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			v(multipartUploadId, "UploadId must be specified when calling this method");
			ListPartsPage(objectName, multipartUploadId, maxParts, true, hn(), partMarker);
		}
		/// <summary>
		/// Lists object versions (list type 2), continuing from VersionMarker.
		/// </summary>
		public void bq()
		{
			bs();
			ListItems(2);
		}
		/// <summary>
		/// Sends a custom request. It goes to the base URL when no bucket is set, and an object
		/// name without a bucket is refused. The method text is converted to a code, and only codes
		/// 1, 2, 3, 5 and 6 pass. After the response, the same ETag and Content-Range handling as
		/// the download runs.
		/// </summary>
		public void b(string httpMethod, string objectName, string body)
		{
			if (dcw.d() == 0 && b1(objectName) > 0)
			{
				throw new ics200ee(202, "The Bucket property must be set if ObjectName is non-empty.");
			}
			int method = f(httpMethod, 1);
			switch (method)
			{
				default:
				{
					if (method != 6)
					{
						throw new ics200ee(202, "HttpMethod must be GET, HEAD, POST, PUT, or DELETE.");
					}
					break;
				}
				case 1:
				case 3:
				case 2:
				case 5:
				{
					break;
				}
			}
			ics200d0 url = new ics200d0();
			try
			{
				if (dcw.d() == 0)
				{
					url.e(a8());
				}
				else
				{
					a(dcw.a(), objectName, url);
				}
				if (b1(objectName) > 0)
				{
					u(VersionParamName(), versionId.a());
				}
				s("Content-Disposition", contentDisposition.a());
				base.a7(contentType.a());
				// Signing on: Content-MD5 is added only if IncludeContentMD5 is set. Signing off:
				// skipSigning makes SignRequest add no authorization.
				if (deg)
				{
					if (includeContentMD5)
					{
						computeContentMD5 = true;
					}
				}
				else
				{
					skipSigning = true;
				}
				a(true, -1, false);
				this.d(url.a(), method, body);
			}
			finally
			{
				skipSigning = false;
				hs();
			}
			base.a(ddn, true);
			eTag.e(at("ETag"));
			contentRange.e(at("Content-Range"));
			if (contentRange.d() > 0)
			{
				int bytesIndex = contentRange.j("bytes ");
				if (bytesIndex >= 0)
				{
					contentRange.c(bytesIndex + 6);
				}
			}
			// When b1() holds, the response text is collected into a buffer and passed to hh.
			if (b1())
			{
				ics200d0 response = new ics200d0();
				h(response);
				hh(response);
			}
		}
		/// <summary>
		/// Starts a multipart upload with the object headers, ACL and storage class, and returns
		/// the UploadId read from the response, also kept in uploadId.
		/// </summary>
		public string ag(string objectName)
		{
			ThrowIfProvider(2);
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			t("uploads", "");
			base.a7(contentType.a());
			AddObjectHeaders();
			if (sendObjectAcls && !(provider == 4))
			{
				AddAclHeader();
			}
			if (dej.d() > 0 && provider != 7)
			{
				r("x-amz-storage-class", dej.a());
			}
			this.d(url.a(), 2, "");
			aj("/InitiateMultipartUploadResult/UploadId");
			uploadId.e(b0());
			return uploadId.a();
		}
		/// <summary>
		/// Applies the canned ACL to the bucket through the acl parameter.
		/// </summary>
		public void br()
		{
			bs();
			ics200d0 url = new ics200d0();
			a(dcw.a(), "", url);
			t("acl", "");
			AddAclHeader();
			this.d(url.a(), 5, "");
		}
		/// <summary>
		/// Applies the canned ACL to an object, or to one version when VersionId is set.
		/// </summary>
		public void ah(string objectName)
		{
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			u(VersionParamName(), versionId.a());
			t("acl", "");
			AddAclHeader();
			this.d(url.a(), 5, "");
		}
		/// <summary>
		/// Uploads one part of an existing multipart upload. It is refused while cv() holds,
		/// because the encrypted temp file used for single uploads is not split into parts.
		/// </summary>
		public void a(string objectName, int partNumber, string multipartUploadId)
		{
			ThrowIfProvider(2);
			bs();
			c(objectName, "ObjectName must be specified when calling this method", true);
			v(multipartUploadId, "UploadId must be specified when calling this method");
			if (cv())
			{
				throw new ics200ee(601, "Encryption is not supported for multipart uploads.");
			}
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			h("partNumber", partNumber);
			t("uploadId", multipartUploadId);
			a(url.a(), 5, includePartMD5);
		}
		/// <summary>
		/// Per-provider default region. Provider 255 has none, so DetectRegion throws unless a
		/// region is set or can be read from the host.
		/// </summary>
		private string DefaultRegion()
		{
			switch (provider)
			{
				default:
					return "us-east-1";
				case 6:
					return "oss-cn-beijing";
				case 4:
					return "us-west-000";
				case 1:
					return "nyc3";
				case 2:
				case 7:
					return "us";
				case 5:
					return "cn-north-1";
				case 8:
					return "us-ashburn-1";
				case 10:
					return "ap-beijing";
				case 255:
					return "";
			}
		}
		/// <summary>
		/// Display names used in "not supported" messages.
		/// </summary>
		public static string d(int serviceProvider)
		{
			switch (serviceProvider)
			{
				default:
					return "AmazonS3";
				case 6:
					return "Alibaba";
				case 4:
					return "BackblazeB2";
				case 1:
					return "DigitalOcean";
				case 2:
					return "GoogleStorage";
				case 5:
					return "Huawei";
				case 7:
					return "IBM";
				case 9:
					return "Linode";
				case 8:
					return "Oracle";
				case 10:
					return "Tencent";
				case 255:
					return "Custom";
			}
		}
		/// <summary>
		/// Domain suffix appended by UpdateUrl and searched for by DetectRegion. Provider 2's value
		/// has no leading dot, because UpdateUrl puts no region in front of it.
		/// </summary>
		private string ServiceDomain(int serviceProvider)
		{
			switch (serviceProvider)
			{
				default:
					return ".amazonaws.com";
				case 6:
					return ".aliyuncs.com";
				case 4:
					return ".backblazeb2.com";
				case 1:
					return ".digitaloceanspaces.com";
				case 2:
					return "storage.googleapis.com";
				case 5:
					return ".myhuaweicloud.com";
				case 7:
					return ".cloud-object-storage.appdomain.cloud";
				case 9:
					return ".linodeobjects.com";
				case 8:
					return ".oraclecloud.com";
				case 3:
					return ".wasabisys.com";
				case 10:
					return ".myqcloud.com";
				case 255:
					return "";
			}
		}
		/// <summary>
		/// Host prefix placed before the region. For provider 8 it sits after the namespace, which
		/// UpdateUrl inserts first.
		/// </summary>
		private string ServiceHostPrefix()
		{
			switch (provider)
			{
				case 0:
				case 3:
				case 4:
				case 7:
					return "s3.";
				case 5:
					return "obs.";
				case 8:
					return ".compat.objectstorage.";
				case 10:
					return "cos.";
				default:
					return "";
			}
		}
		private bool IsSslFixed()
		{
			return (provider == 1 || provider == 4 || provider == 8);
		}
		private bool UsesLegacyListApiByDefault()
		{
			return (provider == 6 || provider == 1 || provider == 2 || provider == 5 || provider == 10);
		}
		/// <summary>
		/// Throws error 601 naming the provider when the current provider matches the given code.
		/// </summary>
		private void ThrowIfProvider(int unsupported)
		{
			if (provider == unsupported)
			{
				base.af.c("This method is not supported by the %s provider.", new object[]{d(unsupported)});
				throw new ics200ee(601, base.af.a());
			}
		}
		/// <summary>
		/// Provider 6 always uses virtual hosting and provider 8 never does; the rest follow the
		/// UseVirtualHosting flag.
		/// </summary>
		private bool UseVirtualHostStyle()
		{
			return ((deu || provider == 6) && !(provider == 8));
		}
		private bool VirtualHostingDefault()
		{
			return (dfg || (provider != 1 && provider != 2 && !(provider == 3)));
		}
		/// <summary>
		/// Value 0 is handled by the default branch and sends "private".
		/// </summary>
		private void AddAclHeader()
		{
			if (cannedAcl < 0 || cannedAcl >= 6)
			{
				return;
			}
			switch (cannedAcl)
			{
				case 1:
				{
					r("x-amz-acl", "public-read");
					break;
				}
				case 2:
				{
					r("x-amz-acl", "public-read-write");
					break;
				}
				case 3:
				{
					r("x-amz-acl", "authenticated-read");
					break;
				}
				case 4:
				{
					r("x-amz-acl", "bucket-owner-read");
					break;
				}
				case 5:
				{
					r("x-amz-acl", "bucket-owner-full-control");
					break;
				}
				default:
				{
					r("x-amz-acl", "private");
					break;
				}
			}
		}
		private void AddObjectHeaders()
		{
			if (contentDisposition.d() > 0)
			{
				r("Content-Disposition", contentDisposition.a());
			}
			AddMetadataHeaders();
			if (useServerSideEncryption && provider == 0)
			{
				r("x-amz-server-side-encryption", "AES256");
			}
		}
		/// <summary>
		/// Each entry becomes "x-amz-meta-" plus its name, for example "color" becomes
		/// "x-amz-meta-color".
		/// </summary>
		private void AddMetadataHeaders()
		{
			ics200d0 headerName = new ics200d0();
			{
				ics200ot entry;
				int index = 0;
				for (; index < metadata.a(); index++)
				{
					entry = (ics200ot)(metadata.c(index));
					headerName.e("x-amz-meta-");
					headerName.d(entry.a());
					r(headerName.a(), entry.b());
				}
			}
		}
		/// <summary>
		/// Object URLs honour transfer acceleration; bucket-level calls go to BuildBucketUrl
		/// directly with acceleration off.
		/// </summary>
		protected internal void a(string bucket, string objectName, ics200d0 url)
		{
			BuildBucketUrl(bucket, objectName, useTransferAcceleration, url);
		}
		private void BuildBucketUrl(string bucket, string objectName, bool accelerate, ics200d0 result)
		{
			if (provider == 255 && ddc.d() == 0)
			{
				throw new ics200ee(202, "The URL config must be set when the custom service provider is selected.");
			}
			if (provider == 8 && oracleNamespace.d() == 0)
			{
				throw new ics200ee(202, "OracleNamespace must be set before any requests can be made.");
			}
			if (b1(bucket) == 0)
			{
				throw new ics200ee(508, "Virtual hosting is enabled, but no bucket name provided!");
			}
			ics200d0 url = new ics200d0();
			url.e(a8());
			if (UseVirtualHostStyle())
			{
				ics200d0 host = new ics200d0();
				int hostStart = url.j("://") + 3;
				host.d(bucket);
				host.a('.');
				// The acceleration host is used only for provider 0 and only when the bucket is
				// the current bucket, so copies into other buckets keep the normal host.
				if (provider == 0 & accelerate && dcw.d() > 0 && dcw.f(bucket))
				{
					host.h();
					host.d("s3-accelerate.amazonaws.com");
				}
				else
				{
					host.d(url.d(hostStart));
				}
				url.a(0, hostStart);
				url.d(host.a());
			}
			else
			{
				if (!url.h("/"))
				{
					url.a('/');
				}
				url.n(bucket);
			}
			if (!url.h("/"))
			{
				url.a('/');
			}
			result.e(url.a());
			if (b1(objectName) > 0)
			{
				// For providers 1, 5 and 10, or when EncodeSlashInObjectName is off, encoded
				// slashes are turned back into '/', so "a/b.txt" becomes a path rather than one
				// segment.
				if (provider == 5 || provider == 10 || provider == 1 || !encodeSlashInObjectName)
				{
					ics200d0 encoded = new ics200d0();
					encoded.n(objectName);
					encoded.c("%2F", "/");
					result.b(encoded.b());
				}
				else
				{
					result.n(objectName);
				}
			}
		}
		private void UpdateUrl()
		{
			ics200d0 url = new ics200d0();
			if (ddc.d() > 0)
			{
				if (!dfg || provider == 255)
				{
					int start = (dfg ? ddc.j("://") : 0);
					if (dfg)
					{
						if (start >= 0)
						{
							start += 3;
						}
						url.e((des?"https://":"http://"));
					}
					url.d(ddc.d(start));
					url.c("%region%", ddw.a());
					w(url.a());
					return;
				}
			}
			url.c("http%s://%s%s%s%s", new object[]{(des?"s":""), (provider == 8?oracleNamespace.a():""), ServiceHostPrefix(), (provider != 2?(ddw.d() > 0?ddw.a():DefaultRegion()):""), ServiceDomain(provider)});
			// Provider 0 regions starting with "cn-" get ".cn" added to the host.
			if (provider == 0 && ddw.i("cn-"))
			{
				url.d(".cn");
			}
			w(url.a());
		}
		/// <summary>
		/// Sends the method-3 request for the object, optionally for one version, and fills info
		/// from the response headers.
		/// </summary>
		private void GetObjectInfo(string objectName, string version, TObject info)
		{
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			u(VersionParamName(), version);
			this.d(url.a(), 3, "");
			ParseObjectHeaders(objectName, version, info);
		}
		/// <summary>
		/// Hashes the upload source with the given algorithm: 2 yields the raw digest kept in dfe,
		/// and 7 the encoded Content-MD5 value. The source is chosen in this order: the given
		/// chunk, a named file, the input stream (its position saved and restored), cd() when cuk
		/// is set, else the ddn buffer.
		/// </summary>
		private void ComputeHash(int algorithm, string fileName, ics200lk data, bool encode, ics200d0 result)
		{
			// When cuq is set, hashing goes through ComputeHashDirect instead of the hash
			// calculator component.
			if (cuq)
			{
				ComputeHashDirect(algorithm, fileName, data, encode, result);
				return;
			}
			hashCalculator.p();
			hashCalculator.b(cuq);
			hashCalculator.a(algorithm);
			hashCalculator.a(!encode);
			hashCalculator.b0("CloseInputStreamAfterProcessing=False");
			long position = -1;
			if (data != null)
			{
				hashCalculator.a(data.b());
			}
			else if (b1(fileName) > 0)
			{
				hashCalculator.a(fileName);
			}
			else if (base.x != null)
			{
				position = ct();
				hashCalculator.a(base.x);
			}
			else if (cuk.a() > 0)
			{
				hashCalculator.a(cd());
			}
			else
			{
				hashCalculator.a(ddn.b());
			}
			hashCalculator.n();
			base.d(position);
			if (encode)
			{
				// encode yields text from ics200ec; without it the raw digest bytes are written
				// into result.
				result.e(ics200ec.e(ics200ec.a(hashCalculator.h(), false)));
			}
			else
			{
				result.c(hashCalculator.h());
				result.h();
			}
			hashCalculator.p();
		}
		/// <summary>
		/// Same source order as ComputeHash, using a lazily created hash provider. Any failure is
		/// wrapped in ics200ee, and files opened here are closed in finally, with errors from
		/// closing ignored.
		/// </summary>
		private void ComputeHashDirect(int algorithm, string fileName, ics200lk data, bool encode, ics200d0 result)
		{
			if (hashProvider == null)
			{
				hashProvider = new ics200bw();
			}
			hashProvider.a(algorithm);
			byte[] hash = null;
			ics200m stream = null;
			try
			{
				if (data != null)
				{
					hash = hashProvider.c(data.c(), 0, data.e());
				}
				else if (fileName.Length > 0)
				{
					stream = new ics200p(fileName);
					hash = hashProvider.a(ics200m.a(stream));
				}
				else if (base.x != null)
				{
					long position = ct();
					hash = hashProvider.a(ics200m.a(base.x));
					base.d(position);
				}
				else if (cuk.a() > 0)
				{
					stream = new ics200p(cd());
					hash = hashProvider.a(ics200m.a(stream));
				}
				else
				{
					hash = hashProvider.c(ddn.c(), 0, ddn.e());
				}
			}
			catch (System.Exception ex)
			{
				throw new ics200ee(ex);
			}
			finally
			{
				if (stream != null)
				{
					try
					{
						stream.c4();
					}
					catch (System.Exception)
					{}
				}
			}
			if (encode)
			{
				result.e(ics200ec.e(ics200ec.a(hash, false)));
			}
			else
			{
				result.c();
				result.f(hash);
				result.h();
			}
		}
		/// <summary>
		/// Recreates the signer settings before every signature, so changes to the keys, provider
		/// or SigningTime made between requests take effect.
		/// </summary>
		private void ConfigureSigner()
		{
			signer.d();
			signer.b(ai(), a9(), "s3");
			signer.b(provider == 1 || provider == 2);
			signer.a(!(provider == 2));
			signer.a(signingTime);
		}
		/// <summary>
		/// acl, versions and versioning are always valueless; providers 3, 5, 6, 7, 8 and 10 add
		/// their own names.
		/// </summary>
		private void InitValuelessParams()
		{
			dfi.b();
			dfi.a("acl");
			dfi.a("versions");
			dfi.a("versioning");
			switch (provider)
			{
				default:
					return;
				case 7:
					dfi.a("extended");
					return;
				case 8:
					dfi.a("delete");
					dfi.a("location");
					dfi.a("restore");
					dfi.a("tagging");
					dfi.a("uploads");
					return;
				case 3:
					dfi.a("append");
					dfi.a("compliance");
					dfi.a("compose");
					return;
				case 5:
				case 6:
				case 10:
					dfi.a("location");
					return;
			}
		}
		private bool IsIpAddress(string host)
		{
			ics200ll tokens = new ics200ll();
			tokens.a(false);
			tokens.a(host, ".");
			if (!(tokens.d()))
			{
				return false;
			}
			string part = tokens.e();
			if (!(IsDigits(part)) || b1(part) > 3)
			{
				return false;
			}
			if (!(tokens.d()))
			{
				return false;
			}
			part = tokens.e();
			if (!(IsDigits(part)) || b1(part) > 3)
			{
				return false;
			}
			if (!(tokens.d()))
			{
				return false;
			}
			part = tokens.e();
			if (!(IsDigits(part)) || b1(part) > 3)
			{
				return false;
			}
			if (!(tokens.d()))
			{
				return false;
			}
			part = tokens.e();
			if (!(IsDigits(part)) || b1(part) > 3)
			{
				return false;
			}
			if ((tokens.d()))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Empty text is not digits, so "1..2.3" fails on its empty group.
		/// </summary>
		private bool IsDigits(string text)
		{
			if (b1(text) == 0)
			{
				return false;
			}
			for (int index = 0; index < b1(text); index++)
			{
				char ch = text[index];
				if (ch < '0' || ch > '9')
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Sends one page of a listing: 0 objects, 1 multipart uploads, 2 versions. The next-page
		/// marker is stored for the following call of the same type.
		/// </summary>
		private void ListItems(int listType)
		{
			ics200d0 url = new ics200d0();
			// Continuation needs the same list type as last time and a stored marker: ListMarker
			// for types 0 and 1, VersionMarker or ListMarker for type 2.
			bool continuing = (lastListType == listType && (listType == 2 && versionMarker.d() > 0 || listMarker.d() > 0) ? true : false);
			a(dcw.a(), "", url);
			u("delimiter", delimiter.a());
			u("prefix", prefix.a());
			switch (listType)
			{
				case 0:
				{
					if (continuing)
					{
						// The legacy API pages with "marker"; the newer one uses
						// "continuation-token" plus list-type=2 and fetch-owner=true.
						t((deq?"marker":"continuation-token"), listMarker.a());
					}
					if (!(deq))
					{
						t("fetch-owner", "true");
						h("list-type", 2);
					}
					a((maxObjects > 0), "max-keys", maxObjects);
					break;
				}
				case 1:
				{
					if (continuing)
					{
						ics200d1 markers = new ics200d1();
						// Upload markers are stored as "key<#[|]#>uploadId"; a marker without the
						// separator is sent as the key marker alone.
						b(listMarker.a(), "<#[|]#>", markers);
						if (markers.a() > 1)
						{
							t("key-marker", markers.a(0));
							t("upload-id-marker", markers.a(1));
						}
						else
						{
							t("key-marker", listMarker.a());
						}
					}
					a((maxObjects > 0), "max-uploads", maxObjects);
					t("uploads", "");
					break;
				}
				case 2:
				{
					if (continuing)
					{
						ics200d1 markers = new ics200d1();
						b(versionMarker.a(), "<#[|]#>", markers);
						if (markers.a() > 1)
						{
							t((provider != 2?"key-marker":"marker"), markers.a(0));
							t((provider != 2?"version-id-marker":"generation-marker"), markers.a(1));
						}
						else
						{
							t((provider != 2?"key-marker":"marker"), versionMarker.a());
						}
					}
					a((maxObjects > 0), "max-keys", maxObjects);
					t("versions", "");
					break;
				}
			}
			this.d(url.a(), 1, "");
			// Results accumulate across pages only while cub holds and the call continues the same
			// listing; otherwise the object collection starts empty.
			if (!(cub) || lastListType != listType || !(continuing))
			{
				hm().Clear();
			}
			switch (listType)
			{
				case 0:
				{
					if (storePrefixList)
					{
						prefixList.b();
					}
					ParseObjects("/ListBucketResult", true);
					if (al("/ListBucketResult/IsTruncated") && b4())
					{
						// Legacy paging uses NextMarker when present, else the key of the last
						// collected object. With no objects at all the marker is cleared and
						// paging stops.
						if (deq)
						{
							if (al("/ListBucketResult/NextMarker"))
							{
								listMarker.e(b0());
							}
							else if (hm().a() > 0)
							{
								TObject last = (TObject)(hm().c(hm().a() - 1));
								listMarker.e(last.f());
							}
							else
							{
								listMarker.c();
							}
						}
						else
						{
							aj("/ListBucketResult/NextContinuationToken");
							listMarker.e(b0());
						}
					}
					else
					{
						listMarker.c();
					}
					break;
				}
				case 1:
				{
					ParseObjects("/ListMultipartUploadsResult", false);
					if (al("/ListMultipartUploadsResult/IsTruncated") && b4())
					{
						aj("/ListMultipartUploadsResult/NextKeyMarker");
						listMarker.e(b0());
						listMarker.d("<#[|]#>");
						aj("/ListMultipartUploadsResult/NextUploadIdMarker");
						listMarker.d(b0());
					}
					else
					{
						listMarker.c();
					}
					break;
				}
				case 2:
				{
					ParseObjects((provider != 2?"/ListVersionsResult":"/ListBucketResult"), true);
					if (al((provider != 2?"/ListVersionsResult/IsTruncated":"/ListBucketResult/IsTruncated")) && b4())
					{
						aj((provider != 2?"/ListVersionsResult/NextKeyMarker":"/ListBucketResult/NextMarker"));
						versionMarker.e(b0());
						versionMarker.d("<#[|]#>");
						aj((provider != 2?"/ListVersionsResult/NextVersionIdMarker":"/ListBucketResult/NextGenerationMarker"));
						versionMarker.d(b0());
					}
					else
					{
						versionMarker.c();
					}
					break;
				}
			}
			// Recorded only after a successful parse, so a failed page does not count as the
			// previous listing.
			lastListType = listType;
		}
		/// <summary>
		/// Fetches one page of parts. The marker is both input and output: an empty marker clears
		/// the part list first, and afterwards it holds NextPartNumberMarker while the result is
		/// truncated, or is cleared so callers can stop looping.
		/// </summary>
		private void ListPartsPage(string objectName, string multipartUploadId, int maxCount, bool fireEvents, ics200c parts, ics200d0 marker)
		{
			ics200d0 url = new ics200d0();
			a(dcw.a(), objectName, url);
			t("uploadId", multipartUploadId);
			a((maxCount > 0), "max-parts", maxCount);
			u("part-number-marker", marker.a());
			this.d(url.a(), 1, "");
			if (marker.d() == 0)
			{
				parts.Clear();
			}
			ParseParts(parts, fireEvents);
			if (!(al("/ListPartsResult/IsTruncated")) || !(b4()) || !(c("/ListPartsResult/NextPartNumberMarker", marker)))
			{
				marker.c();
			}
		}
		/// <summary>
		/// Loads credentials and region from the named profile via the signer. Keys replace the
		/// current ones only when the profile supplies an access key, and the session token and
		/// region only when present.
		/// </summary>
		private void LoadProfile(string profile)
		{
			signer.a(profile, awsProfileDir.a());
			profileCredsLoaded = (b1(signer.l()) > 0);
			if (profileCredsLoaded)
			{
				f(signer.l());
				x(signer.p());
				if (b1(signer.r()) > 0)
				{
					sessionToken.e(signer.r());
				}
			}
			if (b1(signer.n()) > 0)
			{
				u(signer.n());
			}
		}
		/// <summary>
		/// Fetches temporary credentials from the instance metadata service in two GETs. The first
		/// returns the role name, which is appended to the URL; the second returns JSON whose
		/// AccessKeyId, SecretAccessKey and Token are stored. Firewall settings are copied when
		/// UseFirewallForEC2CredsRetrieval is on, and any failure becomes error 202.
		/// </summary>
		private void LoadEC2RoleCredentials()
		{
			ics200d0 url = new ics200d0();
			ics200j9 http = new ics200j9(null, this);
			ics200k1 json = new ics200k1(null, this);
			if (useFirewallForEC2Creds)
			{
				((ics200ep)http).a(fb());
				http.a(dh());
			}
			try
			{
				json.a(true);
				json.d(3);
				url.e("http://169.254.169.254/latest/meta-data/iam/security-credentials/");
				http.ax(url.a());
				url.b(http.d3());
				http.ax(url.a());
				url.c(http.d3());
				json.j(url.a());
				json.h("/json/AccessKeyId");
				f(json.aq());
				json.h("/json/SecretAccessKey");
				x(json.aq());
				json.h("/json/Token");
				sessionToken.e(json.aq());
			}
			catch (System.Exception)
			{
				throw new ics200ee(202, "Failed to retrieve temporary security credentials from EC2 instance.");
			}
		}
		/// <summary>
		/// The owner is read once and shared by every bucket; each bucket is added to hl and
		/// reported through the bucket event.
		/// </summary>
		private void ParseBuckets()
		{
			string ownerId = (al("/ListAllMyBucketsResult/Owner/ID")?b0():"");
			string ownerName = (al("/ListAllMyBucketsResult/Owner/DisplayName")?b0():"");
			ics200d0 path = new ics200d0();
			aj("/ListAllMyBucketsResult/Buckets");
			for (int count = bv(), index = 1; index <= count; index++)
			{
				TBucket bucket = hi();
				path.c("/ListAllMyBucketsResult/Buckets/[%d]", new object[]{index});
				ParseBucket(path.a(), ownerId, ownerName, bucket);
				hl().Add(bucket);
				a(bucket.a(), bucket.b(), bucket.c(), bucket.d());
				cp();
			}
		}
		private void ParseBucket(string path, string ownerId, string ownerName, TBucket bucket)
		{
			if (m(path, "/CreationDate"))
			{
				bucket.b(b0());
			}
			if (m(path, "/Name"))
			{
				bucket.a(b0());
			}
			bucket.d(ownerName);
			bucket.c(ownerId);
		}
		/// <summary>
		/// Header names are compared over 11 and 12 characters, the lengths of "x-amz-meta-" and
		/// "x-goog-meta-". Matching headers are stored with their full name, prefix included.
		/// </summary>
		private void ReadMetadataHeaders()
		{
			ics200c headers = d2();
			for (int index = 0; index < headers.a(); index++)
			{
				ics200en header = (ics200en)(headers.c(index));
				string name = header.a();
				if (e("x-amz-meta-", name, 11) == 0 || e("x-goog-meta-", name, 12) == 0)
				{
					e(name, header.b());
				}
			}
		}
		/// <summary>
		/// Children with a Key become objects added to hm with an object event. CommonPrefixes
		/// children, when allowed, fire a prefix event per entry and are also kept in the prefix
		/// list when StorePrefixList is on.
		/// </summary>
		private void ParseObjects(string path, bool includePrefixes)
		{
			ics200d0 itemPath = new ics200d0();
			aj(path);
			for (int count = bv(), index = 1; index <= count; index++)
			{
				itemPath.c("%s/[%d]", new object[]{path, index});
				aj(itemPath.a());
				if (l(itemPath.a(), "/Key"))
				{
					TObject item = hj();
					ParseObject(itemPath.a(), item);
					hm().Add(item);
					a(dcw.a(), item.f(), item.d(), item.i(), item.c(), item.h(), item.g(), item.k(), item.l(), item.e(), item.b());
					cp();
				}
				else if (includePrefixes && ab("CommonPrefixes", bw()) == 0)
				{
					for (int prefixCount = bv(), prefixIndex = 1; prefixIndex <= prefixCount; prefixIndex++)
					{
						e(itemPath.a(), prefixIndex);
						j(dcw.a(), b0());
						if (storePrefixList)
						{
							prefixList.a(b0());
						}
					}
				}
			}
		}
		/// <summary>
		/// An entry counts as a version when its element is named Version or the response has an
		/// x-amz-version-id header. It is a delete marker when it is a DeleteMarker element, or a
		/// version with a non-empty DeletedTime. Delete markers are flagged as deleted and treated
		/// as versions.
		/// </summary>
		private void ParseObject(string path, TObject item)
		{
			aj(path);
			bool isVersion = ab("Version", bw()) == 0;
			string headerVersionId = "";
			if (!(isVersion))
			{
				headerVersionId = at("x-amz-version-id");
				if (b1(headerVersionId) != 0)
				{
					isVersion = true;
				}
			}
			if ((!(isVersion) && ab("DeleteMarker", bw()) == 0) || isVersion && m(path, "/DeletedTime") && b1(b0()) > 0)
			{
				item.a(isVersion = true);
			}
			if (m(path, "/ETag"))
			{
				item.a(b0());
			}
			if (m(path, "/LastModified"))
			{
				item.b(b0());
			}
			if (m(path, "/Key"))
			{
				item.c(b0());
			}
			if (m(path, "/Owner/DisplayName"))
			{
				item.d(b0());
			}
			if (m(path, "/Owner/ID"))
			{
				item.e(b0());
			}
			if (m(path, "/Size"))
			{
				item.a(b6());
			}
			if (m(path, "/StorageClass"))
			{
				item.f(b0());
			}
			if (m(path, "/UploadId"))
			{
				item.g(b0());
			}
			if (isVersion)
			{
				if (m(path, "/IsLatest"))
				{
					item.b(b4());
				}
				if (m(path, (provider != 2?"/VersionId":"/Generation")))
				{
					item.h(b0());
				}
				// When the entry has no version id of its own, the response header value is used.
				if (b1(item.l()) == 0)
				{
					item.h(headerVersionId);
				}
			}
		}
		/// <summary>
		/// Fills an object entry from HEAD-style headers. A missing storage class becomes
		/// "STANDARD", and the version comes from the header unless one was requested.
		/// </summary>
		private void ParseObjectHeaders(string objectName, string version, TObject item)
		{
			item.a((ac("true", at("x-amz-delete-marker")) == 0));
			item.a(at("ETag"));
			item.b(at("Last-Modified"));
			item.c(objectName);
			item.a(b3(at("Content-Length")));
			item.f(at((provider != 2?"x-amz-storage-class":"x-goog-storage-class")));
			item.h((b1(version) == 0?at("x-amz-version-id"):version));
			if (b1(item.j()) == 0)
			{
				item.f("STANDARD");
			}
		}
		/// <summary>
		/// Key and owner apply to every part of the page; only children named Part are parsed and
		/// added.
		/// </summary>
		private void ParseParts(ics200c parts, bool fireEvents)
		{
			string objectName = (al("/ListPartsResult/Key")?b0():"");
			string ownerId = (al("/ListPartsResult/Owner/ID")?b0():"");
			string ownerName = (al("/ListPartsResult/Owner/DisplayName")?b0():"");
			ics200d0 path = new ics200d0();
			aj("/ListPartsResult");
			for (int count = bv(), index = 1; index <= count; index++)
			{
				path.c("/ListPartsResult/[%d]", new object[]{index});
				aj(path.a());
				if (ab("Part", bw()) == 0)
				{
					TPart part = hk();
					ParsePart(path.a(), objectName, ownerId, ownerName, part);
					parts.Add(part);
					if (fireEvents)
					{
						hp(part.f(), part.b(), part.c(), part.g(), part.a(), part.e(), part.d());
					}
				}
			}
		}
		private void ParsePart(string path, string objectName, string ownerId, string ownerName, TPart part)
		{
			if (m(path, "/ETag"))
			{
				part.a(b0());
			}
			if (m(path, "/LastModified"))
			{
				part.c(b0());
			}
			part.b(objectName);
			part.d(ownerName);
			part.e(ownerId);
			if (m(path, "/PartNumber"))
			{
				part.a(b5());
			}
			if (m(path, "/Size"))
			{
				part.a(b6());
			}
		}
		/// <summary>
		/// Multipart path of ab. A new upload starts at part 1 unless a resumable upload id is
		/// already stored, in which case it continues from the saved part number. Remaining bytes
		/// are sent only while cuo is below the size. Counters are reset only after completion
		/// succeeds, so a failure leaves the state a7 exports for a later resume.
		/// </summary>
		private void MultipartUpload(string objectName, long size)
		{
			ics200d0 tempFile = new ics200d0();
			bool encrypted = false;
			try
			{
				base.aa = true;
				c5();
				if (!(resumableUploadId.d() > 0))
				{
					resumableUploadId.e(ag(objectName));
					resumablePartNumber = 1;
				}
				if (cuo < size)
				{
					if (size > 0 || base.x != null)
					{
						// When cv() holds, the data is first encrypted into a temp file and its
						// size re-measured; the file is deleted in finally.
						if (cv())
						{
							f(tempFile);
							a(tempFile.a(), true, ddn, base.x);
							encrypted = true;
							size = ar(tempFile.a());
						}
					}
					resumableObjectName.e(objectName);
					a(size, ddn, tempFile.a());
				}
				g(objectName, resumableUploadId.a());
				cuo = 0;
				resumablePartNumber = 0;
				resumableUploadId.c();
			}
			finally
			{
				base.aa = false;
				resumableObjectName.c();
				if (encrypted)
				{
					aq(tempFile.a());
				}
				hs();
			}
		}
		/// <summary>
		/// Single-request upload: encrypts to a temp file if needed and sets the length. It adds
		/// Content-MD5 when asked, computes the payload digest, then sends either the buffer or the
		/// configured source. The finally block deletes the temp file and clears base.aa and
		/// per-request state.
		/// </summary>
		protected internal void a(string url, int method, bool includeMD5)
		{
			c0();
			ics200d0 tempFile = new ics200d0();
			bool encrypted = false;
			long size = base.a(ddn);
			if (size > 0 || base.x != null)
			{
				if (cv())
				{
					f(tempFile);
					a(tempFile.a(), true, ddn, base.x);
					encrypted = true;
					size = ar(tempFile.a());
				}
			}
			try
			{
				base.f(size);
				if (includeMD5)
				{
					ics200d0 md5 = new ics200d0();
					ComputeHash(7, tempFile.a(), (ics200lk)null, true, md5);
					r("Content-MD5", md5.a());
				}
				ComputeHash(2, tempFile.a(), (ics200lk)null, false, dfe);
				if (@as(tempFile.a()))
				{
					hf(url, method, ddn.c(), ddn.e(), true);
				}
				else
				{
					this.d(url, method, "");
				}
			}
			finally
			{
				c3();
				if (encrypted)
				{
					aq(tempFile.a());
				}
				base.aa = false;
				hs();
			}
		}
		protected internal void bs()
		{
			if (dcw.d() == 0)
			{
				throw new ics200ee(604, "Bucket must be set before attempting this action.");
			}
		}
		/// <summary>
		/// Uploads one chunk as part resumablePartNumber of the stored upload. The byte counter and
		/// part number advance only after the send returns, so a failed chunk is retried at the
		/// same part. For example, a 26214400-byte part 3 moves cuo from 52428800 to 78643200 and
		/// the part number to 4.
		/// </summary>
		protected internal override void hr(ics200lk chunk, long position)
		{
			try
			{
				ics200d0 url = new ics200d0();
				a(dcw.a(), resumableObjectName.a(), url);
				h("partNumber", resumablePartNumber);
				t("uploadId", resumableUploadId.a());
				if (ddj)
				{
					ics200d0 md5 = new ics200d0();
					ComputeHash(7, "", chunk, true, md5);
					r("Content-MD5", md5.a());
				}
				ComputeHash(2, "", chunk, false, dfe);
				hf(url.a(), 5, chunk.b(), chunk.e(), true);
				cuo = cuo + chunk.e();
				resumablePartNumber = resumablePartNumber + 1;
			}
			finally
			{
				hs();
			}
		}
		/// <summary>
		/// Provider 2 names object versions "generation"; the rest use "versionId".
		/// </summary>
		private string VersionParamName()
		{
			if (provider == 2)
			{
				return "generation";
			}
			return "versionId";
		}
		/// <summary>
		/// With skipExisting, parameters already present on the request are not added twice;
		/// presigned URLs use this, while hf adds them all.
		/// </summary>
		private void AddQueryParams(bool skipExisting)
		{
			for (int index = 0; index < queryParams.a(); index++)
			{
				ics200lu param = (ics200lu)(queryParams.c(index));
				if (!(skipExisting) || !(a(base.z, param.a())))
				{
					t(param.a(), param.b());
				}
			}
		}
		/// <summary>
		/// Rebuilds the request URL from the query parameter list. A query already in the URL is
		/// split on '&amp;' and re-added: "a=b" gives a and b, while "a" or "a=" keeps its text as
		/// the name with an empty value, and "=b" is dropped. Valueless names are written without
		/// "=value".
		/// </summary>
		private void BuildRequestUrl(string url, ics200d0 result)
		{
			result.e(url);
			result.f();
			int queryStart = result.b('?');
			if (queryStart > -1)
			{
				ics200d1 pairs = new ics200d1();
				b(result.d(queryStart + 1), "&", pairs);
				result.a(0, queryStart);
				ics200d0 name = new ics200d0();
				ics200d0 value = new ics200d0();
				for (int index = 0; index < pairs.a(); index++)
				{
					name.e(pairs.a(index));
					int equals = name.b('=');
					if (equals < 0 || equals >= name.d() - 1)
					{
						value.c();
					}
					else
					{
						if (equals <= 0)
						{
							continue;
						}
						value.e(name.d(equals + 1));
						name.a(0, equals);
					}
					t(name.a(), value.a());
				}
			}
			// Provider 1 gets "%7E" in the uploadId value turned back into '~' before the query
			// string is rebuilt.
			if (provider == 1)
			{
				int uploadIdIndex = b(base.z, "uploadId");
				if (uploadIdIndex > -1)
				{
					ics200lu param = (ics200lu)(base.z.c(uploadIdIndex));
					ics200d0 decoded = new ics200d0();
					decoded.e(param.b());
					decoded.c("%7E", "~");
					param.b(decoded.a());
				}
			}
			for (int index = 0; index < base.z.a(); index++)
			{
				ics200lu param = (ics200lu)(base.z.c(index));
				result.a(index > 0?'&':'?');
				result.n(param.a());
				if (dfi.b(param.a()) < 0)
				{
					result.a('=');
					result.n(param.b());
				}
			}
		}
		/// <summary>
		/// Adds Content-MD5 only for custom requests that asked for it. The payload digest is
		/// computed from the bytes here only when no earlier step set it; the content-sha256 header
		/// is always added.
		/// </summary>
		private void AddPayloadHashHeaders(byte[] data, int length)
		{
			if (computeContentMD5)
			{
				ics200lk payload = new ics200lk();
				payload.b(data, length);
				ComputeHash(7, "", payload, true, base.af);
				r("Content-MD5", base.af.a());
			}
			if (dfe.d() == 0)
			{
				ics200d0 payload = new ics200d0();
				payload.b(data, length);
				ics200mh.b(payload, dfe);
			}
			r("x-amz-content-sha256", dfe.a());
		}
		/// <summary>
		/// Adds credential, token and user headers. The profile is reloaded on every request, and
		/// instance-role credentials are fetched only for provider 0 when no profile keys were
		/// loaded. OtherHeaders lines are split on CRLF: "Name: value" starts a header, and a line
		/// without a colon is appended to the previous header after a space.
		/// </summary>
		private void AddRequestHeaders()
		{
			ics200d0 value = new ics200d0();
			if (awsProfile.d() > 0)
			{
				LoadProfile(awsProfile.a());
			}
			if (useEC2RoleCreds && provider == 0 && !(profileCredsLoaded))
			{
				LoadEC2RoleCredentials();
			}
			r("x-amz-s3-version", "2009-02-01");
			if (userToken.d() > 0 && provider == 0)
			{
				value.c("{UserToken}%s", new object[]{userToken.a()});
				r("x-amz-security-token", value.a());
			}
			if (productToken.d() > 0 && provider == 0)
			{
				value.c("{ProductToken}%s", new object[]{productToken.a()});
				r("x-amz-security-token", value.a());
			}
			if (sessionToken.d() > 0 && provider != 2)
			{
				r("x-amz-security-token", sessionToken.a());
			}
			ics200ll lines = new ics200ll();
			ics200lu header = null;
			lines.a(otherHeaders.a(), "\r\n");
			lines.a(true);
			while (lines.d())
			{
				value.e(lines.c());
				int colon = value.b(':');
				if (colon >= 0)
				{
					header = new ics200lu();
					header.a(value.a(), colon);
					value.h(colon + 1);
					value.e();
					header.b(value.a());
					base.y.Add(header);
				}
				else if (header != null)
				{
					value.e();
					header.c(" ");
					header.c(value.a());
				}
			}
			// Provider 2 with a fixed authorization and project id gets every x-amz- header
			// renamed to x-goog-.
			if (provider == 2 && authorization.d() > 0 && projectId.d() > 0)
			{
				for (int index = 0; index < base.y.a(); index++)
				{
					header = (ics200lu)(base.y.c(index));
					header.a("x-amz-", "x-goog-");
				}
			}
		}
		private void DetectRegion(string url, ics200d0 region)
		{
			if (!(autoDetectSigningRegion) && ddw.d() > 0)
			{
				region.e(ddw.a());
				return;
			}
			ics200d0 host = new ics200d0();
			if (provider == 2 || (provider == 255 && ddc.l("%region%")))
			{
				region.e(ddw.a());
				return;
			}
			host.e(url);
			host.h();
			int index = host.j("://");
			if (index >= 0)
			{
				host.c(index + 3);
			}
			region.c();
			// Accelerated and global hosts carry no region, so the configured region or provider
			// default is used.
			if (host.l("s3-accelerate.amazonaws.com"))
			{
				region.e(ddw.d() > 0 ? ddw.a() : "us-east-1");
				return;
			}
			if (host.l("s3.amazonaws.com") || host.l("s3.wasabisys.com"))
			{
				region.e(DefaultRegion());
				return;
			}
			if (UseVirtualHostStyle() && dcw.d() > 0)
			{
				int bucketIndex = host.j(dcw.a());
				index = bucketIndex;
				if (bucketIndex >= 0 && host.f(index + dcw.d()) == '.')
				{
					host.c(index + dcw.d() + 1);
				}
			}
			if (provider == 0)
			{
				if ((index = host.j("s3.dualstack.")) >= 0)
				{
					host.c(index + 13);
				}
				else if ((index = host.j("s3-accesspoint.")) >= 0)
				{
					host.c(index + 15);
				}
				else if ((index = host.j("s3-website-")) >= 0)
				{
					host.c(index + 11);
				}
				else if ((index = host.j("s3-website.")) >= 0)
				{
					host.c(index + 11);
				}
				else if ((index = host.j("s3-fips-")) >= 0)
				{
					host.c(index + 8);
				}
				else if ((index = host.j("s3-")) >= 0)
				{
					host.c(index + 3);
				}
			}
			if (b1(ServiceHostPrefix()) > 0)
			{
				if ((index = host.j(ServiceHostPrefix())) >= 0)
				{
					host.c(index + b1(ServiceHostPrefix()));
				}
			}
			if (b1(ServiceDomain(provider)) > 0 && (index = host.j(ServiceDomain(provider))) > 0)
			{
				host.a(0, index);
				region.e(host.a());
				// Provider 0 maps the parsed value "external-1" to "us-east-1".
				if (provider == 0 && region.f("external-1"))
				{
					region.e("us-east-1");
				}
			}
			else
			{
				if ((index = host.j("s3.")) >= 0)
				{
					host.c(index + 3);
				}
				int dot = host.b('.');
				index = dot;
				if (dot >= 0 && index != host.c('.'))
				{
					host.a(0, index);
					region.e(host.a());
				}
			}
			// Falls back to the configured region, then the provider default; provider 255 with
			// neither throws error 202.
			if (region.d() == 0)
			{
				region.e(ddw.d() > 0?ddw.a():DefaultRegion());
			}
			if (region.d() == 0)
			{
				throw new ics200ee(202, "Unable to detect region string to use for signature calculation; please set the Region property.");
			}
		}
		/// <summary>
		/// Adds the Authorization value. Provider 2 with a fixed authorization and project id sends
		/// those as given, and skipSigning sends none. Otherwise the signer works over the final
		/// URL, query parameters, headers and payload digest, which is why hf calls this after
		/// every header and parameter is in place.
		/// </summary>
		private void SignRequest(int method, string url)
		{
			if (provider == 2 && authorization.d() > 0 && projectId.d() > 0)
			{
				r("x-goog-project-id", projectId.a());
				ba(authorization.a());
				return;
			}
			if (skipSigning)
			{
				return;
			}
			ics200d0 methodName = new ics200d0();
			ics200d0 region = new ics200d0();
			ics200d0 signature = new ics200d0();
			g(method, methodName);
			DetectRegion(url, region);
			ConfigureSigner();
			signer.a(false, methodName.a(), region.a(), url, base.z, base.y, dfe.a(), signature);
			ba(signature.a());
		}
		/// <summary>
		/// Joins every header as "Name: value" followed by CRLF into one block handed to the base
		/// transport.
		/// </summary>
		private void ApplyHeaders()
		{
			ics200d0 headers = new ics200d0();
			ics200lu header = null;
			for (int index = 0; index < base.y.a(); index++)
			{
				header = (ics200lu)(base.y.c(index));
				headers.d(header.a());
				headers.d(": ");
				headers.d(header.b());
				headers.d("\r\n");
			}
			base.bd(headers.a());
		}
		/// <summary>
		/// Send pipeline shared by all requests. The order matters: query parameters and URL first,
		/// then the payload digest (which needs the data), headers, signing over all of them,
		/// header application and the send. A negative length means the whole array.
		/// </summary>
		protected internal override void hf(string url, int method, byte[] data, int length, bool flag)
		{
			if (length < 0)
			{
				length = data.Length;
			}
			try
			{
				ics200d0 requestUrl = new ics200d0();
				AddQueryParams(false);
				BuildRequestUrl(url, requestUrl);
				AddPayloadHashHeaders(data, length);
				AddRequestHeaders();
				SignRequest(method, requestUrl.a());
				ApplyHeaders();
				base.a6(requestUrl.a());
				if (length > 0)
				{
					g(new ics200o(data, 0, length));
				}
				else
				{
					this.d(ics200d9.bim);
				}
				base.a(method, flag);
			}
			finally
			{
				// State is kept while base.aa is set, so MultipartUpload and g(...) keep it
				// between their requests.
				if (!(base.aa))
				{
					c5();
				}
				c4();
				hs();
			}
		}
		/// <summary>
		/// Clears per-request state (payload digest, MD5 flag, authorization, content type and
		/// header block) after each send.
		/// </summary>
		protected internal override void hs()
		{
			base.hs();
			dfe.c();
			computeContentMD5 = false;
			ba("");
			base.a7("");
			base.bd("");
			au("");
		}
		/// <summary>
		/// Builds the error text from the response XML: Code, then ": Message", " (Details: ...)"
		/// and " (Endpoint: ...)" when present. Unparsable bodies use the raw response instead. It
		/// always throws error 600.
		/// </summary>
		protected internal override void hg(ics200d0 response)
		{
			ics200d0 message = new ics200d0();
			b3();
			try
			{
				diw.a(response.a());
				diw.w();
				aj("/Error/Code");
				message.e(b0());
				if (al("/Error/Message"))
				{
					message.d(": ");
					message.d(b0());
				}
				if (al("/Error/Details"))
				{
					message.d(" (Details: ");
					message.d(b0());
					message.a(')');
				}
				if (al("/Error/Endpoint"))
				{
					message.b(" (Endpoint: %s)", new object[]{b0()});
				}
			}
			catch (System.Exception)
			{
				message.c(response.b());
			}
			throw new ics200ee(600, message.a());
		}
		/// <summary>
		/// Some responses return an Error document despite a successful status; when one is found
		/// its text is passed to hg, which throws.
		/// </summary>
		private void CheckErrorResponse()
		{
			if (ak("/Error/Code"))
			{
				base.af.c();
				h(base.af);
				base.af.e();
				hg(base.af);
			}
		}
		/// <summary>
		/// Bucket event; raised once per bucket by ParseBuckets.
		/// </summary>
		public virtual void a(string bucketName, string creationDate, string ownerId, string ownerName)
		{
			if (events != null)
			{
				events.FireBucketList(bucketName, creationDate, ownerId, ownerName);
			}
		}
		public virtual void i(string name, string value)
		{
			if (events != null)
			{
				events.FireMetadataList(name, value);
			}
		}
		/// <summary>
		/// The bucket name is dropped; only the object details are forwarded.
		/// </summary>
		public virtual void a(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted)
		{
			a(objectName, lastModified, size, eTag, ownerId, ownerName, uploadId, versionId, latestVersion, deleted);
		}
		public virtual void a(string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted)
		{
			if (events != null)
			{
				events.FireObjectList(objectName, lastModified, size, eTag, ownerId, ownerName, uploadId, versionId, latestVersion, deleted);
			}
		}
		/// <summary>
		/// Prefix event; the bucket name is dropped and only the prefix is forwarded.
		/// </summary>
		public virtual void j(string bucketName, string prefixValue)
		{
			ai(prefixValue);
		}
		public virtual void ai(string prefixValue)
		{
			if (events != null)
			{
				events.FirePrefixList(prefixValue);
			}
		}
	}
}
