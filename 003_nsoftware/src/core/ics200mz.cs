/*
 * Implements a client for the B2 storage REST API (version v2) on top of the ics200m4 base. It
 * covers authorization, buckets, files, large (multipart) uploads, application keys and downloads.
 * Most public operations first make sure an account authorization token is held, calling at() when
 * it isn't. They then build the endpoint URL from the apiUrl that authorization returned, send the
 * request, and parse the JSON reply into the FBuckets, FFiles, FParts, FAppKeys and FMetadata
 * collections, forwarding each item to the parent's IBackblazeb2Events. Every request passes
 * through the hf override, which attaches the account token when FAuthorizationMode is 0 and
 * merges query parameters and extra headers; hs then resets per-request state. Server errors are
 * mapped in hg to ics200ee codes by FAuthorizationMode, so a failed part upload can fetch a new
 * upload URL and retry once. Listing calls keep marker fields, filled from the reply's next*
 * values, so repeated calls page through the results.
 */
namespace nsoftware.core {
using nsoftware.ZenleRix;
using nsoftware.ZenleRixSSL;

using System;
using nsoftware.core.j2cs;

internal class ics200mz : ics200m4, IBackblazeb2Events, ICloudbaseEvents, ISSLEvents {

  /// <summary>
  /// Set through the ListWithMetadata config. When true, file listings and av() also parse each
  /// item's fileInfo or bucketInfo object and fire MetadataList events.
  /// </summary>
  private bool FConfiguredListWithMetadata;
  /// <summary>
  /// -1 means no maxKeyCount parameter is sent; otherwise 1 to 10000, enforced by
  /// SetMaxAppKeyResults.
  /// </summary>
  private int FMaxAppKeyResults;
  /// <summary>
  /// -1 means no maxPartCount parameter is sent to b2_list_parts; otherwise 1 to 1000.
  /// </summary>
  private int FMaxPartResults;
  /// <summary>
  /// -1 means no maxFileCount parameter is sent; otherwise 1 to 10000. Shared by file-name and
  /// file-version listings.
  /// </summary>
  private int FMaxResults;
  /// <summary>
  /// When true, and a content type, client modified time or metadata entry is set, a copy sends
  /// metadataDirective REPLACE with those values instead of COPY.
  /// </summary>
  private bool FSendMetadataOnCopy;
  /// <summary>
  /// SimpleUploadLimit. At -1 the size check in i() is skipped and every upload is a single
  /// request; otherwise a source larger than this goes through UploadLargeFile. Authorization sets
  /// it to twice the recommended part size unless a fragment size was already in effect.
  /// </summary>
  protected internal long don;
  /// <summary>
  /// Number of the next part to send in a large upload; 0 means no large upload is in progress. It
  /// becomes 1 after b2_start_large_file and grows by one after each part succeeds.
  /// </summary>
  private int FPartNumber;
  private IBackblazeb2Events FEvents;
  /// <summary>
  /// Separate helper used only by ComputeContentHash to produce the X-Bz-Content-Sha1 header value.
  /// </summary>
  private ics200lq FCloudbase;
  /// <summary>
  /// Selects which token the current request uses and how hg classifies token errors. 0 means hf
  /// attaches the account token; 1 is a download auth token; 2 is a simple or single-part upload
  /// token; 3 is a large-file part token. at() sets -1 so no account token is attached, and hs puts
  /// it back to 0.
  /// </summary>
  private int FAuthorizationMode;
  /// <summary>
  /// Raised when the application key or key id is replaced after having been set. The next
  /// authorization then recomputes the fragment size and simple upload limit from the new account's
  /// recommended part size.
  /// </summary>
  private bool FResetFragmentSize;
  /// <summary>
  /// True only while hr retries a part. It makes hs clear just the headers and query parameters
  /// instead of calling base.hs, so the large-upload state survives the retry.
  /// </summary>
  private bool FRetryingPart;
  /// <summary>
  /// Which listing ran last: 0 is file names, 1 is unfinished large files, 2 is file versions, -1
  /// is none. ListFiles only continues from a marker when the same kind of listing is repeated.
  /// </summary>
  private int FLastAction;
  private ics200mt FAccount = new ics200mt();
  private nsoftware.core.j2cs.ics200c FAppKeys = new nsoftware.core.j2cs.ics200c();
  private nsoftware.core.j2cs.ics200c FBuckets = new nsoftware.core.j2cs.ics200c();
  private nsoftware.core.j2cs.ics200c FFiles = new nsoftware.core.j2cs.ics200c();
  private nsoftware.core.j2cs.ics200c FMetadata = new nsoftware.core.j2cs.ics200c();
  private nsoftware.core.j2cs.ics200c FParts = new nsoftware.core.j2cs.ics200c();
  private nsoftware.core.j2cs.ics200c FQueryParams = new nsoftware.core.j2cs.ics200c();
  /// <summary>
  /// Filled from the apiUrl field of the authorization reply. It is the prefix of every URL built
  /// by BuildApiUrl.
  /// </summary>
  private ics200d0 FApiUrl = new ics200d0();
  private ics200d0 FAppKeyMarker = new ics200d0();
  private ics200d0 FApplicationKey = new ics200d0();
  private ics200d0 FApplicationKeyId = new ics200d0();
  private ics200d0 FClientModifiedTime = new ics200d0();
  private ics200d0 FContentType = new ics200d0();
  private ics200d0 FDelimiter = new ics200d0();
  /// <summary>
  /// The DownloadAuthToken and DownloadURL configs; authorization also fills the URL from
  /// downloadUrl. f() checks the two for consistency before downloading by name.
  /// </summary>
  private ics200d0 FDownloadAuthToken = new ics200d0();
  private ics200d0 FDownloadUrl = new ics200d0();
  private ics200lk FData = new ics200lk();
  private ics200d0 FFileMarker = new ics200d0();
  private ics200d0 FIfRevision = new ics200d0();
  private ics200d0 FPartMarker = new ics200d0();
  private ics200d0 FPrefix = new ics200d0();
  private ics200d0 FOtherHeaders = new ics200d0();
  private ics200d0 FVersionMarker = new ics200d0();
  /// <summary>
  /// Part upload token, large file id and part upload URL of an in-progress large upload. They are
  /// exposed through ResumableUploadState so an interrupted upload can continue in a later call.
  /// </summary>
  private ics200d0 FUploadPartAuthToken = new ics200d0();
  private ics200d0 FMultipartFileId = new ics200d0();
  private ics200d0 FUploadPartUrl = new ics200d0();
  /// <summary>
  /// Account token from authorization; when empty, EnsureAuthorized authorizes again. hg clears it
  /// on a bad or expired token while mode is 0, so the next call re-authorizes.
  /// </summary>
  private ics200d0 FAuthorizationToken = new ics200d0();

  /// <summary>
  /// Events are forwarded only when the parent implements IBackblazeb2Events; otherwise every Fire*
  /// method below does nothing.
  /// </summary>
  public ics200mz(object parent, object management) : base(parent, management) {
    if (parent is IBackblazeb2Events) {
      FEvents = (IBackblazeb2Events)parent;
    }
    FCloudbase = new ics200lq(parent, management);

    ResetState();
  }

  /// <summary>
  /// Restores defaults, used by the constructor and hq. cuj = -1 marks the fragment size as unset,
  /// so ParseAuthorization fills it from the account's recommended part size.
  /// </summary>
  private void ResetState() {
    FResetFragmentSize = false;
    FAuthorizationMode = 0;
    cuj = -1;
    FLastAction = -1;
    FConfiguredListWithMetadata = false;
    FMaxAppKeyResults = -1;
    FMaxPartResults = -1;
    FMaxResults = -1;
    FPartNumber = 0;
    ((ics200lt)this).ae = true;
    FSendMetadataOnCopy = false;
    don = -1L;
    FRetryingPart = false;
    FAccount.a();
    FApiUrl.c();
    FAppKeyMarker.c();
    FAppKeys.Clear();
    FApplicationKey.c();
    FApplicationKeyId.c();
    FAuthorizationToken.c();
    FUploadPartAuthToken.c();
    FMultipartFileId.c();
    FUploadPartUrl.c();
    FBuckets.Clear();
    FClientModifiedTime.c();
    FContentType.c();
    FDelimiter.c();
    FDownloadAuthToken.c();
    FDownloadUrl.c();
    FData.d();
    FFileMarker.c();
    FFiles.Clear();
    FCloudbase.p();
    FIfRevision.c();
    FMetadata.Clear();
    FPartMarker.c();
    FParts.Clear();
    FPrefix.c();
    FQueryParams.Clear();
    FOtherHeaders.c();
    FVersionMarker.c();
  }

  public ics200mt u() {
    return FAccount;
  }

  public string w() {
    return FAppKeyMarker.a();
  }
  public void g(string value) {
    FAppKeyMarker.e(value);
  }

  public nsoftware.core.j2cs.ics200c y() {
    return FAppKeys;
  }

  public string z() {
    return FApplicationKey.a();
  }
  public void h(string value) {
    // Only an existing key that is being replaced raises the flag. On first use cuj is still -1
    // anyway, and a FragmentSize the caller set before the first authorization is kept.
    if (FApplicationKey.d() > 0 && !FApplicationKey.f(value)) {
      FResetFragmentSize = true;
    }
    FApplicationKey.e(value);
  }

  public string ab() {
    return FApplicationKeyId.a();
  }
  public void i(string value) {
    // Same rule as the application key: replacing a key id that was already set forces the
    // fragment size and simple upload limit to be recomputed at the next authorization.
    if (FApplicationKeyId.d() > 0 && !FApplicationKeyId.f(value)) {
      FResetFragmentSize = true;
    }
    FApplicationKeyId.e(value);
  }

  public nsoftware.core.j2cs.ics200c ac() {
    return FBuckets;
  }

  public string ad() {
    return FContentType.a();
  }
  public void j(string value) {
    FContentType.e(value);
  }

  public string ae() {
    return FDelimiter.a();
  }
  public void k(string value) {
    FDelimiter.e(value);
  }

  public byte[] af() {
    return FData.b();
  }
  public void a(byte[] value) {
    FData.b(value);
  }

  public string ag() {
    return FFileMarker.a();
  }
  public void l(string value) {
    FFileMarker.e(value);
  }

  public nsoftware.core.j2cs.ics200c ah() {
    return FFiles;
  }

  public int ai() {
    return cuj;
  }
  public void d(int value) {
    // Accepts 5242880 (5 MiB) up to int.MaxValue. Anything smaller raises error 202.
    if (value < 5242880 || value > int.MaxValue) {
      throw new ics200ee(202, "Valid values for FragmentSize are 5242880 to 2147483647, inclusive.");
    }
    cuj = value;
  }

  private int GetMaxAppKeyResults() {
    return FMaxAppKeyResults;
  }
  private void SetMaxAppKeyResults(int value) {
    // Accepts -1 or 1 to 10000. For example, 0 is rejected because it is not -1 and is below 1,
    // and 10001 is rejected by the upper bound.
    if (value != -1 && value < 1 || value > 10000) {
      throw new ics200ee(202, "Valid values for MaxAppKeyResults are -1 or 1-10000 (inclusive).");
    }
    FMaxAppKeyResults = value;
  }

  private int GetMaxPartResults() {
    return FMaxPartResults;
  }
  private void SetMaxPartResults(int value) {
    // Accepts -1 or 1 to 1000, the same pattern as the other result limits but with a lower
    // ceiling.
    if (value != -1 && value < 1 || value > 1000) {
      throw new ics200ee(202, "Valid values for MaxPartResults are -1 or 1-1000 (inclusive).");
    }
    FMaxPartResults = value;
  }

  private int GetMaxResults() {
    return FMaxResults;
  }
  private void SetMaxResults(int value) {
    if (value != -1 && value < 1 || value > 10000) {
      throw new ics200ee(202, "Valid values for MaxResults are -1 or 1-10000 (inclusive).");
    }
    FMaxResults = value;
  }

  public nsoftware.core.j2cs.ics200c aj() {
    return FMetadata;
  }

  public string ak() {
    return FOtherHeaders.a();
  }
  public void m(string value) {
    FOtherHeaders.e(value);
  }

  public string al() {
    return FPartMarker.a();
  }
  public void n(string value) {
    FPartMarker.e(value);
  }

  public nsoftware.core.j2cs.ics200c am() {
    return FParts;
  }

  public string an() {
    return FPrefix.a();
  }
  public void o(string value) {
    FPrefix.e(value);
  }

  public nsoftware.core.j2cs.ics200c ao() {
    return FQueryParams;
  }

  /// <summary>
  /// Reads and writes the base field o, which a(SrcFileId, ...) copy calls send as the range value.
  /// </summary>
  public string ap() {
    return ((ics200lt)this).o.a();
  }
  public void p(string value) {
    ((ics200lt)this).o.e(value);
  }

  /// <summary>
  /// ResumableUploadState getter. It is empty unless a large upload has a part number and a file
  /// id. Otherwise it carries the file id and the next part number, and also the part upload URL
  /// and token when both are held, joined by the "&lt;#[|]#&gt;" marker. For example, file id X at
  /// part 3 with no URL gives "X&lt;#[|]#&gt;3".
  /// </summary>
  public string aq() {
    if (FPartNumber <= 0 || FMultipartFileId.d() == 0) {
      return "";
    }
    ((ics200lt)this).af.a(FMultipartFileId);
    ((ics200lt)this).af.d("<#[|]#>");
    ((ics200lt)this).af.a(FPartNumber);
    if (FUploadPartUrl.d() > 0 && FUploadPartAuthToken.d() > 0) {
      ((ics200lt)this).af.d("<#[|]#>");
      ((ics200lt)this).af.d(FUploadPartUrl.a());
      ((ics200lt)this).af.d("<#[|]#>");
      ((ics200lt)this).af.d(FUploadPartAuthToken.a());
    }
    return ((ics200lt)this).af.a();

  }
  /// <summary>
  /// ResumableUploadState setter. It accepts exactly two fields (file id and part number) or four
  /// fields (adding the upload URL and token), and the part number must be positive. With two
  /// fields the stored URL and token are left as they are; UploadLargeFile fetches new ones when
  /// either is empty.
  /// </summary>
  public void q(string value) {
    ics200d1 lstResult = new ics200d1();
    b(value, "<#[|]#>", lstResult);

    if (lstResult.a() != 2 && lstResult.a() != 4) {
      throw new ics200ee(202, "Invalid ResumableUploadState value.");
    }

    FMultipartFileId.e(lstResult.a(0));

    FPartNumber = lstResult.c(1);
    if (FPartNumber <= 0) {
      throw new ics200ee(202, "Invalid ResumableUploadState value.");
    }

    if (lstResult.a() == 4) {
      FUploadPartUrl.e(lstResult.a(2));
      FUploadPartAuthToken.e(lstResult.a(3));
    }
  }

  public long ar() {
    return don;
  }
  public void b(long value) {
    // Accepts -1 (no size check) through 5368709120 (5 GiB).
    if (value < -1L || value > 5368709120L) {
      throw new ics200ee(202, "SimpleUploadLimit must be a value in the range -1 to 5368709120, inclusive.");
    }
    don = value;
  }

  public string @as() {
    return FVersionMarker.a();
  }
  public void r(string value) {
    FVersionMarker.e(value);
  }

  /// <summary>
  /// After the base reset, ResetState also drops the account, tokens, markers and the large-upload
  /// state.
  /// </summary>
  public override void hq() {
    base.hq();
    ResetState();
  }

  /// <summary>
  /// Handles the config settings of this class. In each branch, when isArguments.c() is true the
  /// current value is returned; otherwise the value is stored and "" is returned at the end. A
  /// write to APIURL or APIVersion is not handled here and passes to base.ho, as does any unknown
  /// name.
  /// </summary>
  protected internal override string ho(ics200ea isArguments) {
    if ((isArguments.a("APIURL")) && (isArguments.c())) {
       return FApiUrl.a();
    }
    if ((isArguments.a("APIVersion")) && (isArguments.c()))
      return "v2";
    if (isArguments.a("ClientModifiedTime")) {
      if (isArguments.c()) {
        return FClientModifiedTime.a();
      } else {
        FClientModifiedTime.e(isArguments.e());
      }
    } else if (isArguments.a("DownloadAuthToken")) {
      if (isArguments.c()) {
        return FDownloadAuthToken.a();
      } else {
        FDownloadAuthToken.e(isArguments.e());
      }
    } else if (isArguments.a("DownloadURL")) {
      if (isArguments.c()) {
        return FDownloadUrl.a();
      } else {
        FDownloadUrl.e(isArguments.e());
      }
    } else if (isArguments.a("FragmentSize")) {
      if (isArguments.c()) {
        return ai().ToString();
      } else {
        // Goes through d(int), so an out-of-range FragmentSize raises error 202.
        d(isArguments.h());
      }
    } else if (isArguments.a("IfRevision")) {
      if (isArguments.c()) {
        return FIfRevision.a();
      } else {
        FIfRevision.e(isArguments.e());
      }
    } else if (isArguments.a("ListWithMetadata")) {
      if (isArguments.c()) {
        if (!FConfiguredListWithMetadata) {
          return "False";
        }else {
          return "True";
        }
      } else {
        FConfiguredListWithMetadata = isArguments.g();
      }
    } else if (isArguments.a("MaxAppKeyResults")) {
      if (isArguments.c()) {
        return GetMaxAppKeyResults().ToString();
      } else {
        SetMaxAppKeyResults(isArguments.h());
      }
    } else if (isArguments.a("MaxPartResults")) {
      if (isArguments.c()) {
        return GetMaxPartResults().ToString();
      } else {
        SetMaxPartResults(isArguments.h());
      }
    } else if (isArguments.a("MaxResults")) {
      if (isArguments.c()) {
        return GetMaxResults().ToString();
      } else {
        SetMaxResults(isArguments.h());
      }
    } else if (isArguments.a("ResumableUploadState")) {
      if (isArguments.c()) {
        // Resume data is serialized and parsed by aq and q, so its format and validation are
        // defined there.
        return aq();
      } else {
        q(isArguments.e());
      }
    } else if (isArguments.a("SendMetadataOnCopy")) {
      if (isArguments.c()) {
        if (!FSendMetadataOnCopy) {
          return "False";
        }else {
          return "True";
        }
      } else {
        FSendMetadataOnCopy = isArguments.g();
      }
    } else if (isArguments.a("SimpleUploadLimit")) {
      if (isArguments.c()) {
        return ar().ToString();
      } else {
        // Goes through b(long), which enforces the -1 to 5368709120 range.
        b(isArguments.i());
      }
    } else {
      return base.ho(isArguments);

    }
    return "";
  }

  /// <summary>
  /// Cancels a large upload by sending b2_cancel_large_file with the fileId parameter. The locally
  /// held resume state is not touched.
  /// </summary>
  public void s(string MultipartFileId) {
    EnsureAuthorized();
    ((ics200lt)this).c(MultipartFileId, "MultipartFileId must be specified when calling this method.", true);
    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_cancel_large_file", oriURL);
    t("fileId", MultipartFileId);
    d(oriURL.a(), 1, "");
  }

  /// <summary>
  /// Adds a metadata pair to FMetadata without checking for duplicate names. The pairs are later
  /// written as fileInfo or bucketInfo JSON, or as X-Bz-Info- headers on a simple upload.
  /// </summary>
  public void b(string Name, string Value) {
    ics200mx metadata = new ics200mx();
    v(Name, "Name must be specified when calling this method.");
    metadata.a(Name);
    metadata.b(Value);
    FMetadata.Add(metadata);
  }

  public void c(string QueryVariable, string QueryValue) {
    a(FQueryParams, QueryVariable, QueryValue, false);
  }

  /// <summary>
  /// Authorizes against the fixed b2_authorize_account endpoint using the key id and key.
  /// FAuthorizationMode is -1 so hf does not attach a stale account token. ParseAuthorization then
  /// stores apiUrl, downloadUrl, the token and the part sizes that later calls rely on.
  /// </summary>
  public void at() {
    v(FApplicationKeyId.a(), "The ApplicationKeyId property must be set before calling this method.");
    v(FApplicationKey.a(), "The ApplicationKey property must be set before calling this method.");

    q(0);

    base.a8(FApplicationKeyId.a());
    base.a9(FApplicationKey.a());

    FAuthorizationMode = -1;
    d("https://api.backblazeb2.com/b2api/v2/b2_authorize_account", 1, "");

    ParseAuthorization();
  }

  /// <summary>
  /// Finishes a large file. It pages through b2_list_parts 1000 parts at a time, using af as the
  /// start-part marker, until no next part number is returned. It then posts b2_finish_large_file
  /// with the partSha1Array taken from the parts in listed order.
  /// </summary>
  public void t(string FileId) {
    EnsureAuthorized();
    ((ics200lt)this).c(FileId, "MultipartFileId must be specified when calling this method.", true);

    try {
      // Held true for the whole request sequence so hf skips its per-request c5 call; c5 runs once
      // up front instead, and finally restores the flag and calls hs.
      base.aa = true;

      c5();

      nsoftware.core.j2cs.ics200c parts = new nsoftware.core.j2cs.ics200c();

      ((ics200lt)this).af.c();
      do {
        ListPartsPage(FileId, 1000, false, parts, ((ics200lt)this).af);
      }
      while (((ics200lt)this).af.d() > 0);

      ics200d0 oriURL = new ics200d0();
      BuildApiUrl("b2_finish_large_file", oriURL);

      a9();
      dpc.ae();
      o("fileId", FileId);

      dpc.d("partSha1Array");
      dpc.ag();
      ics200my part = null;
      for (int i = 0; i < parts.a(); i++) {
        part = (ics200my)parts.c(i);

        dpc.b(part.e(), 2);
      }
      dpc.ah();
      dpc.af();

      d(oriURL.a(), 2, dpc.j());
    }
    finally {
      base.aa = false;
      hs();
    }
  }

  /// <summary>
  /// Server-side copy of a file that returns the new file's id from /json/fileId.
  /// destinationBucketId and range are passed through c with 2, unlike the required fields passed
  /// through o.
  /// </summary>
  public string a(string SrcFileId, string DestBucketId, string DestFileName) {
    EnsureAuthorized();
    ((ics200lt)this).c(SrcFileId, "SrcFileId must be specified when calling this method.", true);
    ((ics200lt)this).c(DestFileName, "DestFileName must be specified when calling this method.", true);

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_copy_file", oriURL);

    a9();
    dpc.ae();
    o("sourceFileId", SrcFileId);
    c("destinationBucketId", DestBucketId, 2);
    o("fileName", DestFileName);
    c("range", ((ics200lt)this).o.a(), 2);


    // REPLACE is sent only when SendMetadataOnCopy is on and there is something to replace.
    // Without a content type, "b2/x-auto" is used.
    if (FSendMetadataOnCopy && (FContentType.d() > 0 || FClientModifiedTime.d() > 0 || FMetadata.a() > 0)) {
      o("metadataDirective", "REPLACE");
      string contentType = (FContentType.d() > 0) ? FContentType.a() : "b2/x-auto";
      o("contentType", contentType);
      WriteFileInfo("fileInfo", false);
    }else {
      o("metadataDirective", "COPY");
    }

    dpc.af();
    d(oriURL.a(), 2, dpc.j());
    ae("/json/fileId");
    return a7();
  }

  /// <summary>
  /// Copies a source file (or the range held in base o) into part PartNumber of an unfinished large
  /// file.
  /// </summary>
  public void a(string SrcFileId, string MultipartFileId, int PartNumber) {
    EnsureAuthorized();
    ((ics200lt)this).c(SrcFileId, "SrcFileId must be specified when calling this method.", true);
    ((ics200lt)this).c(MultipartFileId, "MultipartFileId must be specified when calling this method.", true);

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_copy_part", oriURL);

    a9();
    dpc.ae();
    o("sourceFileId", SrcFileId);
    o("largeFileId", MultipartFileId);
    b("partNumber", PartNumber);
    c("range", ((ics200lt)this).o.a(), 2);

    dpc.af();
    d(oriURL.a(), 2, dpc.j());
  }

  /// <summary>
  /// Creates an application key. AllowedPrefix requires AllowedBucketId. Capabilities are split at
  /// commas into a JSON array, and validDurationInSeconds is sent only when ValidityDuration is
  /// positive. Returns the new key id and the key separated by a newline, e.g. "id\nkey".
  /// </summary>
  public string a(string KeyName, string Capabilities, string AllowedBucketId, string AllowedPrefix, long ValidityDuration) {
    EnsureAuthorized();
    v(KeyName, "KeyName must be specified when calling this method.");
    v(Capabilities, "Capabilities cannot be empty.");
    if (b1(AllowedBucketId) == 0 && b1(AllowedPrefix) > 0) {
      throw new ics200ee(202, "A value must be specified for AllowedBucketId in order to specify a value for AllowedPrefix.");
    }

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_create_key", oriURL);

    ics200d1 capabilities = new ics200d1();
    b(Capabilities, ",", capabilities);

    a9();
    dpc.ae();
    o("accountId", FAccount.b());
    a("capabilities", capabilities, 2);
    o("keyName", KeyName);
    if (ValidityDuration > 0L) {
      b("validDurationInSeconds", ValidityDuration);
    }
    c("bucketId", AllowedBucketId, 2);
    c("namePrefix", AllowedPrefix, 2);
    dpc.af();
    d(oriURL.a(), 2, dpc.j());
    ae("/json/applicationKeyId");
    ((ics200lt)this).af.e(a7());
    ((ics200lt)this).af.a('\n');
    ae("/json/applicationKey");
    ((ics200lt)this).af.d(a7());

    return ((ics200lt)this).af.a();
  }

  /// <summary>
  /// Creates a bucket, defaulting the type to "allPrivate" when BucketType is empty. bucketInfo is
  /// written from FMetadata and the client modified time, and the new bucketId is returned.
  /// </summary>
  public string d(string BucketName, string BucketType) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketName, "BucketName must be specified when calling this method.", true);
    if (b1(BucketType) == 0) {
      BucketType = "allPrivate";
    }

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_create_bucket", oriURL);

    a9();
    dpc.ae();
    o("accountId", FAccount.b());
    o("bucketName", BucketName);
    o("bucketType", BucketType);
    WriteFileInfo("bucketInfo", false);

    dpc.af();
    d(oriURL.a(), 2, dpc.j());
    ae("/json/bucketId");

    return a7();
  }

  public void u(string KeyId) {
    EnsureAuthorized();
    ((ics200lt)this).c(KeyId, "KeyId must be specified when calling this method.", true);

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_delete_key", oriURL);

    t("applicationKeyId", KeyId);

    d(oriURL.a(), 1, "");
  }

  /// <summary>
  /// Deletes a bucket by sending the account id and bucket id to b2_delete_bucket.
  /// </summary>
  public void v(string BucketId) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_delete_bucket", oriURL);

    t("accountId", FAccount.b());
    t("bucketId", BucketId);

    d(oriURL.a(), 1, "");
  }

  /// <summary>
  /// Deletes every version of FileName in the bucket. Version ids come from FindFileVersionIds, and
  /// each is deleted with its own b2_delete_file_version call, starting from the last id collected.
  /// </summary>
  public void e(string BucketId, string FileName) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);
    ((ics200lt)this).c(FileName, "FileName must be specified when calling this method.", true);

    try {
      base.aa = true;
      c5();

      ics200d1 ariIDs = new ics200d1();
      ics200d0 oriURL = new ics200d0();

      FindFileVersionIds(BucketId, FileName, ariIDs);
      BuildApiUrl("b2_delete_file_version", oriURL);

      for (int i = ariIDs.a() - 1; i >= 0; i--) {
        t("fileName", FileName);
        t("fileId", ariIDs.a(i));

        d(oriURL.a(), 1, "");
      }
    }
    finally {
      base.aa = false;
      hs();
    }
  }

  /// <summary>
  /// Deletes one file version. b2_delete_file_version needs the file name as well as the id, so the
  /// name is first fetched with b2_get_file_info.
  /// </summary>
  public void w(string FileId) {
    EnsureAuthorized();

    ((ics200lt)this).c(FileId, "FileId must be specified when calling this method.", true);

    try {
      base.aa = true;
      c5();

      ics200mw fileInfo = new ics200mw();
      ics200d0 oriURL = new ics200d0();

      GetFileInfo(FileId, fileInfo);
      BuildApiUrl("b2_delete_file_version", oriURL);

      t("fileName", fileInfo.i());
      t("fileId", FileId);

      d(oriURL.a(), 1, "");
    }
    finally {
      base.aa = false;
      hs();
    }
  }

  public void f(string BucketName, string FileName) {
    // Token selection for download by name. Without an account token: a DownloadAuthToken with no
    // DownloadURL is an error; a URL with no token authorizes if a key id or key is set, else
    // errors; neither set authorizes. When both are set no authorization happens. With an account
    // token, DownloadURL must already be set.
    if (FAuthorizationToken.d() == 0) {
      if (FDownloadAuthToken.d() > 0 && FDownloadUrl.d() == 0) {
        throw new ics200ee(202, "The DownloadURL config must be set if the DownloadAuthToken config is set.");
      }else if (FDownloadAuthToken.d() == 0 && FDownloadUrl.d() > 0) {
        if (FApplicationKeyId.d() == 0 && FApplicationKey.d() == 0) {
          throw new ics200ee(202, "The DownloadAuthToken config must be set if the DownloadURL config is set.");
        }

        at();
      }else if (FDownloadAuthToken.d() == 0 && FDownloadUrl.d() == 0) {
        at();
      }
    }else if (FDownloadUrl.d() == 0) {
        throw new ics200ee(202, "The DownloadURL config cannot be empty; call Authorize() or set it manually.");
    }

    ((ics200lt)this).c(BucketName, "BucketName must be specified when calling this method.", true);
    ((ics200lt)this).c(FileName, "FileName must be specified when calling this method.", true);

    // The URL is DownloadURL + "/file/" + bucket name + "/" + file name; the names are appended
    // through n rather than d.
    ics200d0 fileDownloadURL = new ics200d0();
    fileDownloadURL.e(FDownloadUrl.a());
    fileDownloadURL.d("/file/");
    fileDownloadURL.n(BucketName);
    fileDownloadURL.a('/');
    fileDownloadURL.n(FileName);

    if (FDownloadAuthToken.d() > 0) {
      // Mode 1 makes hg report an expired or bad download token as 701 instead of clearing the
      // account token.
      FAuthorizationMode = 1;
    }

    DownloadFile(fileDownloadURL.a(), (FDownloadAuthToken.d() > 0) ? FDownloadAuthToken.a() : FAuthorizationToken.a());
  }

  /// <summary>
  /// Downloads by file id through b2_download_file_by_id, always using the account token.
  /// </summary>
  public void x(string FileId) {
    EnsureAuthorized();
    ((ics200lt)this).c(FileId, "FileId must be specified when calling this method.", true);

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_download_file_by_id", oriURL);

    t("fileId", FileId);

    DownloadFile(oriURL.a(), FAuthorizationToken.a());
  }

  /// <summary>
  /// Fetches one bucket by id through b2_list_buckets and raises error 600 when the reply's buckets
  /// array is empty. ParseBuckets(true, true) parses its bucketInfo and stores the pairs in
  /// FMetadata, which is cleared first.
  /// </summary>
  public void y(string BucketId) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_list_buckets", oriURL);

    t("accountId", FAccount.b());
    t("bucketId", BucketId);

    d(oriURL.a(), 1, "");

    ae("/json/buckets");
    if (a2() == 0) {
      throw new ics200ee(600, "Server Error [not_found]: Bucket not found.");
    }

    FMetadata.Clear();
    FBuckets.Clear();
    ParseBuckets(true, true);
  }

  /// <summary>
  /// Returns a download authorization token for a bucket and file-name prefix. ValidityDuration
  /// must be 1 to 604800 seconds (seven days).
  /// </summary>
  public string b(string AllowedBucketId, string AllowedPrefix, int ValidityDuration) {
    EnsureAuthorized();
    v(AllowedBucketId, "AllowedBucketId must be specified when calling this method.");
    v(AllowedPrefix, "AllowedPrefix must be specified when calling this method.");
    if (ValidityDuration < 1 || ValidityDuration > 604800) {
      throw new ics200ee(202, "ValidityDuration must be a value in the range 1 to 604800, inclusive");
    }

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_get_download_authorization", oriURL);

    t("bucketId", AllowedBucketId);
    t("fileNamePrefix", AllowedPrefix);
    h("validDurationInSeconds", ValidityDuration);

    d(oriURL.a(), 1, "");

    ae("/json/authorizationToken");
    return a7();
  }

  /// <summary>
  /// Fetches one file's info. FFiles is replaced with that single entry and a FileList event fires.
  /// FMetadata is then refilled from its fileInfo, with MetadataList events because the bucket id
  /// is set.
  /// </summary>
  public void z(string FileId) {
    EnsureAuthorized();
    ((ics200lt)this).c(FileId, "FileId must be specified when calling this method.", true);

    ics200mw fileInfo = new ics200mw();
    GetFileInfo(FileId, fileInfo);

    FFiles.Clear();
    FFiles.Add(fileInfo);

    FMetadata.Clear();

    FireFileList(fileInfo.e(), fileInfo.i(), fileInfo.b(), fileInfo.k(), fileInfo.c(), fileInfo.d(), fileInfo.h(), fileInfo.f(), fileInfo.j());

    ParseMetadata("/json/fileInfo", fileInfo.b(), fileInfo.e(), FMetadata);
  }

  /// <summary>
  /// Hides a file by name through b2_hide_file and returns the fileId from the reply.
  /// </summary>
  public string g(string BucketId, string FileName) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);
    ((ics200lt)this).c(FileName, "FileName must be specified when calling this method.", true);

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_hide_file", oriURL);

    t("bucketId", BucketId);
    t("fileName", FileName);

    d(oriURL.a(), 1, "");

    ae("/json/fileId");
    return a7();
  }

  /// <summary>
  /// Lists one page of application keys, starting from FAppKeyMarker. FAppKeys is cleared unless
  /// cub is true and a marker is held, so with cub set, successive pages accumulate. The marker
  /// becomes nextApplicationKeyId, or is cleared when the reply has none.
  /// </summary>
  public void au() {
    EnsureAuthorized();

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_list_keys", oriURL);

    t("accountId", FAccount.b());
    a((FMaxAppKeyResults != -1), "maxKeyCount", FMaxAppKeyResults);
    u("startApplicationKeyId", FAppKeyMarker.a());

    d(oriURL.a(), 1, "");

    if  ( !cub || FAppKeyMarker.d() == 0 ) {
      FAppKeys.Clear();
    }

    ParseAppKeys();

    if (!a("/json/nextApplicationKeyId", true, FAppKeyMarker)) {
      FAppKeyMarker.c();
    }
  }

  /// <summary>
  /// Lists buckets for the account, passing FAccount.c() as the bucketId filter when it is set.
  /// FBuckets is replaced, and metadata is parsed only when ListWithMetadata is on; it goes to
  /// events, not FMetadata.
  /// </summary>
  public void av() {
    EnsureAuthorized();

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_list_buckets", oriURL);

    t("accountId", FAccount.b());
    u("bucketId", FAccount.c());

    d(oriURL.a(), 1, "");

    FBuckets.Clear();
    ParseBuckets(FConfiguredListWithMetadata, false);
  }

  public void aa(string BucketId) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);
    // Mode 0 is b2_list_file_names.
    ListFiles(0, BucketId);
  }

  public void ab(string BucketId) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);
    // Mode 2 is b2_list_file_versions.
    ListFiles(2, BucketId);
  }

  public void ac(string BucketId) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);
    // Mode 1 is b2_list_unfinished_large_files.
    ListFiles(1, BucketId);
  }

  /// <summary>
  /// Lists one page of parts into FParts, firing PartList events. FPartMarker is the start part
  /// number and FMaxPartResults the page size.
  /// </summary>
  public void ad(string FileId) {
    EnsureAuthorized();
    ((ics200lt)this).c(FileId, "MultipartFileId must be specified when calling this method.", true);

    ListPartsPage(FileId, FMaxPartResults, true, FParts, FPartMarker);
  }

  /// <summary>
  /// Sends an arbitrary API operation. f(HttpMethod, 1) must yield 1, 2 or 3, else error 202. It
  /// does not call EnsureAuthorized, so a prior authorization is expected for hf to attach a token.
  /// The reply body goes to FData.
  /// </summary>
  public void b(string HttpMethod, string Operation, string Body) {
    int requestMethod = f(HttpMethod, 1);

    switch (requestMethod) {
      case 1 :
        break;
      case 2 :
        break;
      case 3 :
        break;
      default :
        throw new ics200ee(202, "HttpMethod must be GET, HEAD, or POST.");
    }

    v(Operation, "Operation must be specified when calling this method.");

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl(Operation, oriURL);

    a(false, -1L, false);
    a(oriURL.a(), requestMethod, Body, false);

    a(FData, false);

    if (a8()) {
      ics200d0 redirectURL = new ics200d0();
      h(redirectURL);
      hh(redirectURL);
    }
  }

  /// <summary>
  /// Starts a large file and returns its fileId. Content type defaults to "b2/x-auto", and fileInfo
  /// comes from FMetadata and the client modified time.
  /// </summary>
  public string h(string BucketId, string FileName) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);
    ((ics200lt)this).c(FileName, "FileName must be specified when calling this method.", true);

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_start_large_file", oriURL);

    a9();
    dpc.ae();
    o("bucketId", BucketId);
    o("fileName", FileName);
    string contentType = (FContentType.d() > 0) ? FContentType.a() : "b2/x-auto";
    o("contentType", contentType);
    WriteFileInfo("fileInfo", false);
    dpc.af();

    d(oriURL.a(), 2, dpc.j());
    ae("/json/fileId");
    return a7();
  }

  public void b(string BucketId, string BucketType, bool ConfigureBucketInfo) {
    // Nothing is sent when there is neither a new bucket type nor bucket info to write.
    if (b1(BucketType) == 0 && !ConfigureBucketInfo) {
      return;
    }
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_update_bucket", oriURL);

    a9();
    dpc.ae();
    o("accountId", FAccount.b());
    o("bucketId", BucketId);
    c("bucketType", BucketType, 2);
    if (ConfigureBucketInfo) {
      // Force is true here so an empty bucketInfo object is still sent when ConfigureBucketInfo is
      // requested.
      WriteFileInfo("bucketInfo", true);
    }
    if ( FIfRevision.d() > 0 ) {
      b("ifRevisionIs", FIfRevision.j());
    }
    dpc.af();

    d(oriURL.a(), 2, dpc.j());
  }

  /// <summary>
  /// Uploads a file and returns its fileId. When SimpleUploadLimit is not -1 the source is measured
  /// first. For example, a limit of 200000000 with a 250000000-byte source goes to UploadLargeFile,
  /// whose multipart id is returned instead of a reply's fileId.
  /// </summary>
  public string i(string BucketId, string FileName) {
    EnsureAuthorized();
    ((ics200lt)this).c(BucketId, "BucketId must be specified when calling this method.", true);
    ((ics200lt)this).c(FileName, "FileName must be specified when calling this method.", true);

    if (don != -1L) {
      c0();
      long sourceFileSize = base.a(FData);

      if (sourceFileSize  > don) {
        return UploadLargeFile(BucketId, FileName, sourceFileSize);
      }
    }

    try {
      base.aa = true;

      c5();

      ics200d0 oriURL = new ics200d0();
      ics200d0 uploadUrl = new ics200d0();
      ics200d0 authUrl = new ics200d0();

      // oriURL receives the upload URL and uploadUrl the upload authorization token, matching
      // GetUploadUrl's Url and AuthToken parameters.
      GetUploadUrl(BucketId, false, oriURL, uploadUrl);
      authUrl.n(FileName);
      r("X-Bz-File-Name", authUrl.a());
      base.a7(FContentType.d() > 0 ? FContentType.a() : "b2/x-auto");
      s("X-Bz-Info-src_last_modified_millis", FClientModifiedTime.a());

      ics200mx metadata = null;
      // Each metadata pair becomes a header named "X-Bz-Info-" plus the pair's name, with the
      // value appended through n.
      for (int i = 0; i < FMetadata.a(); i++) {
        metadata = (ics200mx)FMetadata.c(i);
        ((ics200lt)this).af.e("X-Bz-Info-");
        ((ics200lt)this).af.d(metadata.a());
        authUrl.c();
        authUrl.n(metadata.b());
        r(((ics200lt)this).af.a(), authUrl.a());
      }
      // Mode 2 makes a bad or expired upload token surface as error 702 rather than clearing the
      // account token.
      FAuthorizationMode = 2;

      SendUpload(oriURL.a(), uploadUrl.a(), true);
    }
    finally {
      base.aa = false;
      hs();
    }
    ae("/json/fileId");
    return a7();
  }

  /// <summary>
  /// Uploads the current data source as part PartNumber of an existing large file, using a freshly
  /// obtained part upload URL each time.
  /// </summary>
  public void a(string MultipartFileId, int PartNumber) {
    EnsureAuthorized();
    ((ics200lt)this).c(MultipartFileId, "MultipartFileId must be specified when calling this method.", true);

    try {
      base.aa = true;

      c5();

      ics200d0 oriURL = new ics200d0();
      ics200d0 uploadUrl = new ics200d0();

      GetUploadUrl(MultipartFileId, true, oriURL, uploadUrl);
      g("X-Bz-Part-Number", PartNumber);
      FAuthorizationMode = 2;

      SendUpload(oriURL.a(), uploadUrl.a(), false);
    }
    finally {
      base.aa = false;
      hs();
    }
  }

  /// <summary>
  /// Writes a JSON object named Name from the metadata pairs. src_last_modified_millis is included
  /// only for the "fileInfo" object (ab returning 0) when a client modified time is set. Without
  /// Force the object is omitted when neither metadata nor that time would go in it.
  /// </summary>
  private void WriteFileInfo(string Name, bool Force) {
    bool fileInfoConfigured = ab("fileInfo", Name) == 0 && FClientModifiedTime.d() > 0;

    if (!Force && FMetadata.a() == 0 && !fileInfoConfigured) {
      return;
    }

    dpc.d(Name);
    dpc.ae();
    if (fileInfoConfigured) {
      o("src_last_modified_millis", FClientModifiedTime.a());
    }

    ics200mx metadata = null;
    for (int i = 0; i < FMetadata.a(); i++) {
      metadata = (ics200mx)FMetadata.c(i);

      o(metadata.a(), metadata.b());
    }
    dpc.af();
  }

  /// <summary>
  /// Authorizes only when no account token is held. A token later cleared by hg on expiry triggers
  /// re-authorization here.
  /// </summary>
  private void EnsureAuthorized() {
    if (FAuthorizationToken.d() == 0) {
      at();
    }
  }

  /// <summary>
  /// Example: with apiUrl A and operation b2_list_buckets the result is
  /// "A/b2api/v2/b2_list_buckets". Before authorization FApiUrl is empty, so every caller runs
  /// EnsureAuthorized first, except b(HttpMethod, ...).
  /// </summary>
  private void BuildApiUrl(string Operation, ics200d0 Url) {
    Url.e(FApiUrl.a());
    Url.d("/b2api/");
    Url.d("v2");
    Url.a('/');
    Url.d(Operation);
  }

  /// <summary>
  /// Sends the download with the given token and a Range header taken from g. c2 runs even when the
  /// request fails, and the body is only handed to FData afterwards.
  /// </summary>
  private void DownloadFile(string Url, string AuthToken) {
    g(((ics200lt)this).af);
    s("Range", ((ics200lt)this).af.a());

    try {
      l(true);
      m(true);
      ba(AuthToken);

      a(Url, 1,  "", false);
    }
    finally {
      c2();
    }
    a(FData, true);
  }

  /// <summary>
  /// Requests the by-name download URL with method code 3 and reports whether it succeeded. Any
  /// ics200ee, including auth errors, yields false.
  /// </summary>
  protected internal bool j(string BucketName, string FileName) {
    ics200d0 oriURL = new ics200d0();
    oriURL.e(FDownloadUrl.a());
    oriURL.d("/file/");
    oriURL.n(BucketName);
    oriURL.a('/');
    oriURL.n(FileName);

    try {
      d(oriURL.a(), 3, "");
      return true;
    }catch(ics200ee) {
    }

    return  false;
  }

  /// <summary>
  /// Hashes the upload source with FCloudbase. The source is chosen in order: the given part data,
  /// then FilePath, the base stream x, cuk content and finally FData.
  /// CloseInputStreamAfterProcessing=False keeps a stream open so it can still be sent after
  /// hashing; contentLength stays -1 unless a stream is used.
  /// </summary>
  private void ComputeContentHash(string FilePath, ics200lk RequestData, ics200d0 Hash) {
    FCloudbase.p();
    FCloudbase.b(cuq);
    FCloudbase.a(0);
    FCloudbase.b0("CloseInputStreamAfterProcessing=False");

    long contentLength = -1L;

    if (RequestData != null) {
      FCloudbase.a(RequestData.b());
    }else if (b1(FilePath) > 0) {
      FCloudbase.a(FilePath);
    }else if (base.x != null) {
      contentLength = ct();
      FCloudbase.a(base.x);
    }else if (cuk.a() > 0) {
      FCloudbase.a(cd());
    }else {
      FCloudbase.a(FData.b());
    }

    FCloudbase.n();
    base.d(contentLength);
    Hash.c(FCloudbase.h());
    Hash.h();
  }

  /// <summary>
  /// Calls b2_get_file_info and parses the reply's root object into FileInfo.
  /// </summary>
  private void GetFileInfo(string FileId, ics200mw FileInfo) {

    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_get_file_info", oriURL);

    t("fileId", FileId);

    d(oriURL.a(), 1, "");

    ParseFileInfo("/json", FileInfo);
  }

  /// <summary>
  /// Shared by the three file listings. The start marker is used only when the previous listing was
  /// of the same kind and a marker is held; for versions that is FVersionMarker, otherwise
  /// FFileMarker. FPrefix is filled from FAccount.e() when FPrefix is empty.
  /// </summary>
  private void ListFiles(int CallLastAction, string BucketId) {
    ics200d0 oriURL = new ics200d0();

    bool configureStartX = (FLastAction == CallLastAction && ((CallLastAction == 2 && FVersionMarker.d() > 0) || FFileMarker.d() > 0));
    if (b1(FAccount.e()) > 0 && FPrefix.d() == 0) {
      FPrefix.e(FAccount.e());
    }

    t("bucketId", BucketId);
    u(CallLastAction == 1 ? "namePrefix" : "prefix", FPrefix.a());

    switch (CallLastAction) {
      case 0 :
        BuildApiUrl("b2_list_file_names", oriURL);
        u("delimiter", FDelimiter.a());
        a((FMaxResults != -1), "maxFileCount", FMaxResults);

        if (configureStartX) {
          t("startFileName", FFileMarker.a());
        }
        break;
      case 1 :
        BuildApiUrl("b2_list_unfinished_large_files", oriURL);
        if (configureStartX) {
          t("startFileId", FFileMarker.a());
        }
        break;
      case 2 :
        BuildApiUrl("b2_list_file_versions", oriURL);
        u("delimiter", FDelimiter.a());
        a((FMaxResults != -1), "maxFileCount", FMaxResults);
        if (configureStartX) {
          ics200d1 startAfterLastFileProcessed = new ics200d1();
          // FVersionMarker holds "name" or "name<#[|]#>id". startFileId is added only when both
          // parts are present.
          b(FVersionMarker.a(), "<#[|]#>", startAfterLastFileProcessed);

          t("startFileName", startAfterLastFileProcessed.a(0));
          a((startAfterLastFileProcessed.a() == 2), "startFileId", startAfterLastFileProcessed.a(1));
        }
        break;
    }

    d(oriURL.a(), 1, "");


    // Results accumulate only when cub is true and this call continues the same listing from a
    // marker; otherwise FFiles starts fresh.
    if (!cub || CallLastAction != FLastAction || !configureStartX) {
      FFiles.Clear();
    }

    ParseFiles();

    switch (CallLastAction) {
      case 0 :
        if (!a("/json/nextFileName", true, FFileMarker)) {
          FFileMarker.c();
        }
        break;
      case 1 :
        if (!a("/json/nextFileId", true, FFileMarker)) {
          FFileMarker.c();
        }
      break;
      case 2 :
        // Example: nextFileName "a.txt" and nextFileId X give the marker "a.txt<#[|]#>X". A null
        // nextFileId leaves just the name.
        if (a("/json/nextFileName", true, FVersionMarker)) {
          if (ah("/json/nextFileId") && !be()) {
            FVersionMarker.d("<#[|]#>");
            FVersionMarker.d(a7());
          }
        }else {
          FVersionMarker.c();
        }
        break;
    }
    FLastAction = CallLastAction;
  }

  /// <summary>
  /// Collects the ids of every version whose name equals FileName exactly. The prefix query can
  /// also return longer names that start with FileName, which the ab check drops. Pages of 10000
  /// are requested until both next markers come back empty.
  /// </summary>
  private void FindFileVersionIds(string BucketId, string FileName, ics200d1 FileIds) {
    ics200d0 oriURL = new ics200d0();
    ics200d0 nextFileName = new ics200d0();
    ics200d0 nextFileId = new ics200d0();

    BuildApiUrl("b2_list_file_versions", oriURL);

    do {
      t("bucketId", BucketId);
      h("maxFileCount", 10000);
      t("prefix", FileName);
      u("startFileName", nextFileName.a());
      u("startFileId", nextFileId.a());

      d(oriURL.a(), 1, "");
      ae("/json/files");

      for (int count = a2(), i = 1; i <= count; i++) {
        a("/json/files", i, "/fileName");
        if (ab(FileName, a7()) == 0) {
          a("/json/files", i, "/fileId");
          FileIds.a(a7());
        }
      }

      if (!a("/json/nextFileName", true, nextFileName)) {
        nextFileName.c();
      }
      if (!a("/json/nextFileId", true, nextFileId)) {
        nextFileId.c();
      }
    }
    while  (nextFileName.d() > 0 || nextFileId.d() > 0);
  }

  /// <summary>
  /// Requests one page of parts and updates StartPartNumber from nextPartNumber, clearing it on the
  /// last page. Parts is cleared when no start marker is held, or when listing for FParts and cub
  /// is false. Events fire only when ListUploadParts is true.
  /// </summary>
  private void ListPartsPage(string FileId, int MaxPartResults, bool ListUploadParts, nsoftware.core.j2cs.ics200c Parts, ics200d0 StartPartNumber) {
    ics200d0 oriURL = new ics200d0();
    BuildApiUrl("b2_list_parts", oriURL);

    t("fileId", FileId);
    a((StartPartNumber.d() > 0), "startPartNumber", StartPartNumber.i());
    a( (MaxPartResults != -1), "maxPartCount", MaxPartResults);

    d(oriURL.a(), 1, "");

    if (ListUploadParts && !cub || StartPartNumber.d() == 0) {
      Parts.Clear();
    }

    ParseParts(ListUploadParts, Parts);

    if (!a("/json/nextPartNumber", true, StartPartNumber)) {
      StartPartNumber.c();
    }
  }

   private void ParseAuthorization() {
     // Both apiUrl and downloadUrl are required; without either, error 600 is raised and nothing
     // else is stored.
     if (!c("/json/apiUrl", FApiUrl) || !c("/json/downloadUrl", FDownloadUrl)) {
       throw new ics200ee(600, "The server's response did not include the required information.");
     }
     if (ah("/json/accountId")) {
       FAccount.a(a7());
     }
     if (ah("/json/allowed/bucketId") && !be()) {
       FAccount.b(a7());
     }
     if (ah("/json/allowed/bucketName") && !be()) {
       FAccount.c(a7());
     }
     if (ah("/json/allowed/namePrefix") && !be()) {
       FAccount.d(a7());
     }
     if (ah("/json/authorizationToken")) {
       FAccount.e(a7());
       FAuthorizationToken.e(a7());
     }
     if (ah("/json/allowed/capabilities")) {
       ics200d1 capabilities = new ics200d1();
       // The capability list is joined with commas into one string, the same form create-key
       // accepts.
       base.a(capabilities);
       a(capabilities, ",", ((ics200lt)this).af);

       FAccount.f(((ics200lt)this).af.a());
     }
     if (ah("/json/absoluteMinimumPartSize")) {
       FAccount.a(bd());
     }
     if (ah("/json/recommendedPartSize")) {
       long recommendedMinimumPartSize = bd();
       FAccount.b(recommendedMinimumPartSize);

       // Example: recommendedPartSize 100000000 gives cuj 100000000 and SimpleUploadLimit
       // 200000000. A value above int.MaxValue is clamped for cuj, but don is always twice the
       // unclamped size.
       if (cuj == -1 || FResetFragmentSize) {
         cuj = recommendedMinimumPartSize > 2147483647L ? int.MaxValue : (int)recommendedMinimumPartSize;
         don = 2L * recommendedMinimumPartSize;
         FResetFragmentSize = false;
       }
     }
  }

  /// <summary>
  /// Builds one entry per element of /json/keys, reading only the fields present, then adds it to
  /// FAppKeys and fires AppKeyList.
  /// </summary>
  private void ParseAppKeys() {
    ics200d1 capabilities = new ics200d1();

    ae("/json/keys");

    ics200d0 oriURL = new ics200d0();
    for (int count = a2(), i = 1; i <= count; i++) {
      c("/json/keys", i);

      oriURL.e(a5());

      ics200mu application = new ics200mu();

      if (q(oriURL.a() , "/bucketId")) {
        application.a(a7());
      }
      if (q(oriURL.a() , "/namePrefix")) {
        application.b(a7());
      }
      if (q(oriURL.a() , "/capabilities")) {
        base.a(capabilities);
        a(capabilities, ",", ((ics200lt)this).af);

        application.c(((ics200lt)this).af.a());
      }
      if (q(oriURL.a() , "/expirationTimestamp")) {
        application.a(bd());
      }
      if (q(oriURL.a() , "/applicationKeyId")) {
        application.d(a7());
      }
      if (q(oriURL.a() , "/keyName")) {
        application.e(a7());
      }

      FAppKeys.Add(application);
      FireAppKeyList(application.f(), application.g(), application.d(), application.b(), application.c(), application.e());
    }
  }

  /// <summary>
  /// Adds each bucket to FBuckets and fires BucketList. bucketInfo metadata is read only when
  /// requested and non-empty, and is stored in FMetadata only when the second flag is true (as from
  /// y); otherwise it produces events only.
  /// </summary>
  private void ParseBuckets(bool ListWithMetadata, bool ListUploadParts) {
    ae("/json/buckets");

    ics200d0 oriURL = new ics200d0();
    for (int count = a2(), i = 1; i <= count; i++) {
      c("/json/buckets", i);

      oriURL.e(a5());

      ics200mv bucket = new ics200mv();

      if (q(oriURL.a() , "/bucketId")) {
        bucket.a(a7());
      }
      if (q(oriURL.a() , "/bucketType")) {
        bucket.b(a7());
      }
      if (q(oriURL.a() , "/bucketName")) {
        bucket.c(a7());
      }
      if (q(oriURL.a() , "/revision")) {
        bucket.a(bd());
      }
      FBuckets.Add(bucket);
      FireBucketList(bucket.b(), bucket.d(), bucket.c(), bucket.e());


      if (ListWithMetadata && q(oriURL.a() , "/bucketInfo") && a2() > 0) {
        oriURL.e(a5());
        ParseMetadata(oriURL.a(), bucket.b(), "", (ListUploadParts) ? FMetadata : null);
      }
    }
  }

  /// <summary>
  /// Adds every element of /json/files to FFiles with a FileList event. Its fileInfo metadata is
  /// reported through events only when ListWithMetadata is on.
  /// </summary>
  private void ParseFiles() {
    ae("/json/files");
    ics200d0 oriURL = new ics200d0();

    for (int count = a2(), i = 1; i <= count; i++) {
      c("/json/files", i);

      oriURL.e(a5());

      ics200mw fileInfo = new ics200mw();

      ParseFileInfo(oriURL.a(), fileInfo);

      FFiles.Add(fileInfo);
      FireFileList(fileInfo.e(), fileInfo.i(), fileInfo.b(), fileInfo.k(), fileInfo.c(), fileInfo.d(), fileInfo.h(), fileInfo.f(), fileInfo.j());

      if ((FConfiguredListWithMetadata) && q(oriURL.a() , "/fileInfo") && a2() > 0) {
        oriURL.e(a5());
        ParseMetadata(oriURL.a(), fileInfo.b(), fileInfo.e(), null);
      }
    }
  }

  /// <summary>
  /// JSON nulls are skipped for the nullable fields. A contentSha1 of "none" is also skipped,
  /// leaving the hash unset.
  /// </summary>
  private void ParseFileInfo(string RootPath, ics200mw FileInfo) {
    if (q(RootPath,"/bucketId")) {
      FileInfo.a(a7());
    }
    if (q(RootPath,"/contentType") && !be()) {
      FileInfo.b(a7());
    }
    if (q(RootPath,"/uploadTimestamp")) {
      FileInfo.a(bd());
    }
    if (q(RootPath,"/fileId") && !be()) {
      FileInfo.c(a7());
    }
    if (q(RootPath,"/action")) {
      FileInfo.d(a7());
    }
    if (q(RootPath,"/contentMd5") && !be()) {
      FileInfo.e(a7());
    }
    if (q(RootPath,"/fileInfo/src_last_modified_millis") && !be()) {
      FileInfo.b(bd());
    }
    if (q(RootPath,"/fileName")) {
      FileInfo.f(a7());
    }
    if (q(RootPath,"/contentSha1") && !be() && ac("none", a7()) != 0) {
        FileInfo.g(a7());
    }
    if (q(RootPath,"/contentLength")) {
      FileInfo.c(bd());
    }
  }

  /// <summary>
  /// MetadataList events fire only when BucketId is non-empty. Passing a null list reports the
  /// pairs without storing them.
  /// </summary>
  private void ParseMetadata(string JSONNode, string BucketId, string FileId, nsoftware.core.j2cs.ics200c Metadata) {
    bool fireEvents = b1(BucketId) > 0;

    ae(JSONNode);

    for (int count = a2(), i = 1; i <= count; i++) {
      c(JSONNode, i);

      if (Metadata != null) {
        ics200mx fileInfoMetadata = new ics200mx();
        fileInfoMetadata.a(a3());
        fileInfoMetadata.b(a7());

        Metadata.Add(fileInfoMetadata);
      }

      if (fireEvents) {
        FireMetadataList(BucketId, FileId, a3(), a7());
      }
    }
  }

  /// <summary>
  /// Reads each part's timestamp, MD5, number, SHA-1 and length. The finish-large-file call relies
  /// on the SHA-1 values collected here.
  /// </summary>
  private void ParseParts(bool ListUploadParts, nsoftware.core.j2cs.ics200c Parts) {
    ae("/json/parts");

    ics200d0 oriURL = new ics200d0();
    for (int count = a2(), i = 1; i <= count; i++) {
      c("/json/parts", i);

      oriURL.e(a5());

      ics200my part = new ics200my();

      if (q(oriURL.a() , "/uploadTimestamp")) {
        part.a(bd());
      }
      if (q(oriURL.a() , "/contentMd5") && !be()) {
        part.a(a7());
      }
      if (q(oriURL.a() , "/partNumber")) {
        part.a(bc());
      }
      if (q(oriURL.a() , "/contentSha1")) {
        part.b(a7());
      }
      if (q(oriURL.a() , "/contentLength")) {
        part.a(bd());
      }

      Parts.Add(part);
      if  (ListUploadParts) {
        FirePartList(part.d(), part.c(), part.f(), part.b(), part.e());
      }
    }
  }

  /// <summary>
  /// Part uploads use b2_get_upload_part_url with fileId, and simple uploads use b2_get_upload_url
  /// with bucketId. Url is overwritten with the returned uploadUrl and AuthToken receives the
  /// returned authorizationToken.
  /// </summary>
  private void GetUploadUrl(string Id, bool IsFileId, ics200d0 Url, ics200d0 AuthToken) {
    BuildApiUrl(IsFileId ? "b2_get_upload_part_url" : "b2_get_upload_url", Url);

    t(IsFileId ? "fileId" : "bucketId", Id);

    d(Url.a(), 1, "");

    ae("/json/uploadUrl");
    Url.e(a7());

    ae("/json/authorizationToken");
    AuthToken.e(a7());
  }

  /// <summary>
  /// Runs a large upload end to end and returns the large file's id. A new large file is started
  /// only when no multipart id is held from ResumableUploadState. Parts are sent only while cuo,
  /// the byte count already uploaded, is below FileSize; the file is then finished and all resume
  /// state is reset.
  /// </summary>
  private string UploadLargeFile(string BucketId, string FileName, long FileSize) {
    ics200d0 tempFilePath = new ics200d0();
    bool deleteTempFile = false;

    try {
      base.aa = true;

      c5();

      if (!(FMultipartFileId.d() > 0)) {
        FMultipartFileId.e(h(BucketId, FileName));
        FPartNumber = 1;
      }

      if (cuo < FileSize) {
        if (FileSize > 0L || base.x != null) {
          if (cv()) {
            f(tempFilePath);
            a(tempFilePath.a(), true, FData, base.x);

            deleteTempFile = true;
            FileSize = ar(tempFilePath.a());
          }
        }

        if (FUploadPartUrl.d() == 0 || FUploadPartAuthToken.d() == 0) {
          // A resumed upload with a stored URL and token reuses them; otherwise a new part upload
          // URL is requested.
          GetUploadUrl(FMultipartFileId.a(), true, FUploadPartUrl, FUploadPartAuthToken);
        }

        a(FileSize, FData, tempFilePath.a());
      }

      t(FMultipartFileId.a());

      ((ics200lt)this).af.e(FMultipartFileId.a());

      cuo = 0L;
      FPartNumber = 0;
      FUploadPartUrl.c();
      FUploadPartAuthToken.c();
      FMultipartFileId.c();

      return ((ics200lt)this).af.a();
    }
    finally {
      base.aa = false;
      if (deleteTempFile) {
        aq(tempFilePath.a());
     }
      hs();
    }
  }

  /// <summary>
  /// Sends a single-request upload. The source may be copied to a temporary file first when cv() is
  /// true, and the temporary file is deleted in finally. Its SHA-1 goes in X-Bz-Content-Sha1, and
  /// the given token is set before sending.
  /// </summary>
  private void SendUpload(string Url, string AuthToken, bool UploadFile) {
    c0();
    ics200d0 tempFilePath = new ics200d0();
    bool deleteTempFile = false;

    long sourceFileSize = base.a(FData);
    if (UploadFile) {
      if (sourceFileSize > 0L || base.x != null) {
        if (cv()) {
          f(tempFilePath);
          a(tempFilePath.a(), true, FData, base.x);

          deleteTempFile = true;
          sourceFileSize = ar(tempFilePath.a());
        }
      }
    }

    try {
      f(sourceFileSize);
      ComputeContentHash(tempFilePath.a(), null, ((ics200lt)this).af);

      r("X-Bz-Content-Sha1", ((ics200lt)this).af.a());

      ba(AuthToken);

      if  (@as(tempFilePath.a())) {
        hf(Url, 2, FData.b(), FData.e(), true);
      }else {
        d(Url, 2, "");
      }
    }
    finally {
      c3();
      if (deleteTempFile) {
        aq(tempFilePath.a());
      }
    }
  }

  /// <summary>
  /// Called by the base for each part of a large upload. Error 702 (an expired part token or a busy
  /// service) triggers one retry with a fresh part upload URL; any other error, or a second
  /// failure, propagates.
  /// </summary>
  protected internal override void hr(ics200lk AttachmentPart, long ChunkSize) {
    ics200d0 sha1Hash = new ics200d0();

    try {
      ComputeContentHash("", AttachmentPart, sha1Hash);

      UploadPart(AttachmentPart, sha1Hash.a());

    }catch(ics200ee ex) {
      if (ex.a() == 702) {
        FRetryingPart = true;
        hs();
        GetUploadUrl(FMultipartFileId.a(), true, FUploadPartUrl, FUploadPartAuthToken);
        UploadPart(AttachmentPart, sha1Hash.a());
      }else {
        throw;
      }
    }finally {
      FRetryingPart = false;
      hs();
    }


  }

  /// <summary>
  /// cuo and FPartNumber advance only after hf returns. A failed part therefore keeps its number
  /// for the retry or for ResumableUploadState.
  /// </summary>
  private void UploadPart(ics200lk AttachmentPart, string SHA1Hash) {
    FAuthorizationMode = 3;

    ba(FUploadPartAuthToken.a());
    g("X-Bz-Part-Number", FPartNumber);
    r("X-Bz-Content-Sha1", SHA1Hash);

    hf(FUploadPartUrl.a(), 2, AttachmentPart.b(), AttachmentPart.e(), true);

    cuo += AttachmentPart.e();
    FPartNumber++;
  }

  /// <summary>
  /// Builds the final URL. FQueryParams are added first, then any query already in Href is split
  /// off and re-added, then every collected parameter is appended as ?name=value&amp;.... For
  /// example, "a=1" becomes a with value 1, "b" becomes b with an empty value, and a pair starting
  /// with "=" is dropped.
  /// </summary>
  private void BuildRequestUrl(string Href, ics200d0 Url) {
    Url.e(Href);
    Url.f();

    for (int i = 0; i < FQueryParams.a(); i++) {
      ics200lu queryParam = (ics200lu)FQueryParams.c(i);
      t(queryParam.a(), queryParam.b());
    }

    int queryStart = Url.b('?');
    if (queryStart > -1) {
      ics200d1 pairs = new ics200d1();
      b(Url.d(queryStart + 1), "&", pairs);

      Url.a(0, queryStart);

      ics200d0 pair = new ics200d0();
      ics200d0 pairValue = new ics200d0();

      for (int i = 0; i < pairs.a(); i++) {
        pair.e(pairs.a(i));

        int equalsIndex = pair.b('=');

        if (equalsIndex < 0 || equalsIndex >= pair.d() - 1) {
          pairValue.c();
        } else {
          if (equalsIndex <= 0) {
            continue;
          }
          pairValue.e(pair.d(equalsIndex + 1));
          pair.a(0, equalsIndex);
        }
        t(pair.a(), pairValue.a());
      }
    }

    for (int i = 0; i < base.z.a(); i++) {
      ics200lu param = (ics200lu)base.z.c(i);
      Url.a((i > 0) ? '&' : '?');
      Url.n(param.a());
      Url.a('=');
      Url.n(param.b());
    }
  }

  /// <summary>
  /// Parses the OtherHeaders config, split at CRLF, into base headers. A line with a colon starts a
  /// header; a line without one is appended to the previous header after a space. Lines before the
  /// first header are ignored.
  /// </summary>
  protected internal void aw() {
    ics200d0 line = new ics200d0();
    ics200ll Headers = new ics200ll();
    ics200lu header = null;

    Headers.a(FOtherHeaders.a(), "\r\n");
    Headers.a(true);

    while (Headers.d()) {
      line.e(Headers.c());
      int colon = line.b(':');
      if (colon >= 0) {
        header = new ics200lu();
        header.a(line.a(), colon);
        line.h(colon+1);
        line.e();
        header.b(line.a());
        base.y.Add(header);
      }else if (header != null) {
        line.e();
        header.c(" ");
        header.c(line.a());
      }
    }
  }

  /// <summary>
  /// Serializes every base header as "Name: value\r\n" and hands the block to base.bd.
  /// </summary>
  private void ApplyHeaders() {
    ics200d0 TempHeaders = new ics200d0();
    ics200lu header = null;
    for (int i = 0; i < base.y.a(); i++) {
      header = (ics200lu)base.y.c(i);
      TempHeaders.d(header.a());
      TempHeaders.d(": ");
      TempHeaders.d(header.b());
      TempHeaders.d("\r\n");
    }
    base.bd(TempHeaders.a());
  }

  /// <summary>
  /// A negative Length means the whole body array is sent. The account token is attached only in
  /// mode 0. In finally, c5 runs only outside a multi-request sequence (aa false), and hs always
  /// resets the per-request state.
  /// </summary>
  protected internal override void hf(string Href, int Method, byte[] BodyEntity, int Length, bool DoDownload) {
    if (Length < 0) {
      Length = BodyEntity.Length;
    }
    ics200d0 oriURL = new ics200d0();

    try {
      if (FAuthorizationMode == 0) {
        ba(FAuthorizationToken.a());
      }

      BuildRequestUrl(Href, oriURL);

      aw();
      ApplyHeaders();

      a6(oriURL.a());

      a(BodyEntity, 0, Length);
      base.a(Method, DoDownload);

    }finally {
      if (!base.aa) {
        c5();
      }
      c4();
      hs();
    }
  }

  /// <summary>
  /// Per-request reset. Besides clearing the mode, credentials and headers, it skips base.hs during
  /// a part retry.
  /// </summary>
  protected internal override void hs() {
    FAuthorizationMode = 0;

    if (FRetryingPart) {
      base.y.Clear();
      FQueryParams.Clear();
    }else {
      base.hs();
    }

    base.a8("");
    base.a9("");
    ba("");
    base.a7("");
    base.bd("");
    au("");
  }

  /// <summary>
  /// Turns an error reply into an ics200ee. The message is "Server Error [code]: message", or the
  /// raw buffer text when the JSON cannot be read. The error code is chosen from the message text
  /// and FAuthorizationMode.
  /// </summary>
  protected internal override void hg(ics200d0 Buffer) {
    ics200d0 message = new ics200d0();

    ba();

    try {
      dpd.b(Buffer.a());
      dpd.ad();
      dpd.c("/json/code");

      message.c("Server Error [%s]", new object[] { a7() });

      if (ah("/json/message") && !be()) {
        message.b(": %s", new object[] { a7() });
      }
    }catch (Exception) {
      message.c(Buffer.b());
    }

    // Token errors: mode 0 clears the account token so the next call re-authorizes (700); mode 1
    // gives 701; mode 3 drops the part URL and token (702) so hr can fetch new ones; mode 2 gives
    // 702; mode -1 keeps 700.
    if (message.l("bad_auth_token") || message.l("expired_auth_token")) {
      int errorCode = 700;

      switch (FAuthorizationMode) {
        case 0 :
          FAuthorizationToken.c();
          break;
        case 1 :
          errorCode = 701;
          break;
        case 3 :
          FUploadPartAuthToken.c();
          FUploadPartUrl.c();
          errorCode = 702;
          break;
        case 2 :
          errorCode = 702;
          break;
      }

      throw new ics200ee(errorCode, message.a());
    }
    // A busy service is reported as 702, the code that hr retries on.
    if (message.l("service_unavailable") && message.l("busy")) {
      throw new ics200ee(702, message.a());
    }
    if (message.l("unauthorized") || message.l("unsupported")) {
      throw new ics200ee(603, message.a());
    }
    throw new ics200ee(600, message.a());
  }

  /// <summary>
  /// Each Fire* method forwards to the parent only when it implements IBackblazeb2Events; otherwise
  /// the event is dropped.
  /// </summary>
  public void FireAppKeyList(string keyId, string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long expirationTime) {
    if (FEvents != null) {
      FEvents.FireAppKeyList(keyId, keyName, capabilities, allowedBucketId, allowedPrefix, expirationTime);
    }
  }

  public void FireBucketList(string id, string name, string kind, long revision) {
    if (FEvents != null) {
      FEvents.FireBucketList(id, name, kind, revision);
    }
  }

  public void FireFileList(string id, string name, string bucketId, long size, string contentType, long createdTime, long modifiedTime, string kind, string sha1Hash) {
    if (FEvents != null) {
      FEvents.FireFileList(id, name, bucketId, size, contentType, createdTime, modifiedTime, kind, sha1Hash);
    }
  }

  public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
    if (FEvents != null) {
      FEvents.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
    }
  }

  public void FireMetadataList(string bucketId, string fileId, string name, string value) {
    if (FEvents != null) {
      FEvents.FireMetadataList(bucketId, fileId, name, value);
    }
  }

  public void FirePartList(int partNumber, string fileId, long size, long createdTime, string sha1Hash) {
    if (FEvents != null) {
      FEvents.FirePartList(partNumber, fileId, size, createdTime, sha1Hash);
    }
  }

}
}
