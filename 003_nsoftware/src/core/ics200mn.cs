/*
 * Drives a REST client for a cloud file-share service whose hosts take the form account + ".file"
 * + endpoint. Public operations such as copyFile, putRange and listShares follow the same steps:
 * they call verifyShare, check their arguments, build the target with buildURL, add query and
 * header values, then issue a request. Every request ends in hf, which encodes the URL, adds the
 * configured headers, signs the request with signer and sends it. Responses fill the shared state
 * that callers read back: the shares, resources, ranges and metadataItems collections, the copy
 * fields, and the paging markers. Each listed or inspected item is also reported through the Fire*
 * events.
 */
using nsoftware.core.j2cs;
using System;

namespace nsoftware.core {
  using c = nsoftware.core.j2cs.ics200c;

  /// <summary>
  /// Holds the configuration, the request-building helpers and the result collections for one
  /// client. The same fields are reused from call to call, so results from one operation stay until
  /// the next operation that clears them.
  /// </summary>
  internal class ics200mn : ics200ny, IAzurefileEvents, ICloudbaseEvents, ISSLEvents {
    /// <summary>
    /// Stays null unless the listener passed to the constructor implements IAzurefileEvents, and
    /// every Fire* method checks it first. Without such a listener the events do nothing.
    /// </summary>
    private IAzurefileEvents eve = null;

    /// <summary>
    /// Used both ways: writeMetadata sends these items, and readMetadata clears the list and
    /// refills it from the response. An info call therefore replaces any items the caller added.
    /// </summary>
    private c metadataItems = new c();
    private c queryParams = new c();
    private c ranges = new c();
    private c resources = new c();
    private c shares = new c();

    /// <summary>
    /// Zero, the value set by reset, means createShare sends no x-ms-share-quota header; the header
    /// is added only when the value is positive.
    /// </summary>
    private int createShareQuota;
    private bool deleteShareSnapshots;
    private ics200d0 accessKey = new ics200d0();
    private ics200d0 account = new ics200d0();
    private ics200d0 copyId = new ics200d0();
    private ics200d0 copyProgress = new ics200d0();
    private ics200d0 copyStatus = new ics200d0();
    private ics200d0 copyStatusDesc = new ics200d0();
    private ics200d0 endpoint = new ics200d0();
    /// <summary>
    /// -1 means no maxresults parameter: listShares and listShareContents add it only when the
    /// value is greater than zero.
    /// </summary>
    private int maxResults;
    private bool sendMetadata;
    private bool sendMetadataOnCopy;

    private ics200d0 prefix = new ics200d0();

    private bool useHttps;

    private ics200lk readWriteData = new ics200lk();
    private ics200d0 resourceMarker = new ics200d0();
    private ics200d0 share = new ics200d0();
    private ics200d0 sharedAccessSignature = new ics200d0();
    private ics200d0 shareMarker = new ics200d0();
    private ics200d0 otherHeaders = new ics200d0();
    /// <summary>
    /// Set by uploadData before the chunked upload starts, then read by hr for every fragment. The
    /// two methods share the target URL only through this field.
    /// </summary>
    private ics200d0 uploadUrl = new ics200d0();

    /// <summary>
    /// Signs each request in authorizeRequest and also builds the shared-access signature, so it is
    /// given the account and key again before each signing.
    /// </summary>
    private ics200ms signer;

    /// <summary>
    /// The order matters here: signer must exist before reset runs, because reset calls into
    /// signer.
    /// </summary>
    public ics200mn(Object listener, Object proxyListener)
      : base(listener, proxyListener) {
      if (listener is IAzurefileEvents)
        eve = (IAzurefileEvents) listener;

      signer = new ics200ms(proxyListener);

      reset();
    }

    /// <summary>
    /// Returns every option to its default: HTTPS on, the default endpoint, no quota, no metadata
    /// sending and no result limit. It also empties all collections, markers and copy fields. Both
    /// the constructor and hq use it.
    /// </summary>
    private void reset() {
      createShareQuota = 0;
      deleteShareSnapshots = false;
      cuj = 4194304; // 4M
      // -1 is the "no limit" value that setMaxResults accepts next to 1 to 5000.
      maxResults = -1;
      sendMetadata = false;
      sendMetadataOnCopy = false;
      useHttps = true;
      accessKey.c();
      account.c();
      signer.d();
      copyId.c();
      copyProgress.c();
      copyStatus.c();
      copyStatusDesc.c();
      endpoint.e(".core.windows.net");
      metadataItems.Clear();
      prefix.c();
      queryParams.Clear();
      ranges.Clear();
      resources.Clear();
      readWriteData.d();
      resourceMarker.c();
      share.c();
      sharedAccessSignature.c();
      shares.Clear();
      shareMarker.c();
      uploadUrl.c();
      otherHeaders.c();
    }

    public string getAccount() {
      return account.a();
    }

    public void setAccount(string value) {
      account.e(value);
    }

    public string getAccessKey() {
      return accessKey.a();
    }

    public void setAccessKey(string value) {
      accessKey.e(value);
    }

    /// <summary>
    /// Because the setter removes a trailing slash, the value returned here can be joined straight
    /// after ".file" in buildURL.
    /// </summary>
    public string getEndpoint() {
      return endpoint.a();
    }

    /// <summary>
    /// An empty value falls back to the default endpoint. A single trailing slash is removed, so
    /// ".core.windows.net/" is stored as ".core.windows.net". Only one slash is removed, because
    /// the check runs once.
    /// </summary>
    public void setEndpoint(string value) {
      endpoint.e(value);

      endpoint.e();

      if (endpoint.d() == 0) {
        // Endpoint is required; if empty string was specified, revert to default endpoint.
        endpoint.e(".core.windows.net");
        return;
      }

      // Remove any trailing slash.
      if (endpoint.h("/")) {
        endpoint.a(0, endpoint.d() - 1);
      }
    }

    private int getMaxResults() {
      return maxResults;
    }

    private void setMaxResults(int newMaxResults) {
      // && binds tighter than ||, so the test reads (value != -1 && value < 1) || value > 5000.
      // For example, -1 and 1 to 5000 pass, while 0, -2 and 5001 all throw error 202.
      if (newMaxResults != -1 && newMaxResults < 1 || newMaxResults > 5000) {
        throw new ics200ee(202, "Valid values for MaxResults are -1 or 1-5000 (inclusive).");
      }

      maxResults = newMaxResults;
    }

    /// <summary>
    /// Returns the live list, not a copy. Items a caller adds here are the ones writeMetadata sends
    /// on the next create, copy or setMetadata call.
    /// </summary>
    public c getMetadataItems() {
      return metadataItems;
    }

    public string getOtherHeaders() {
      return otherHeaders.a();
    }

    public void setOtherHeaders(string value) {
      otherHeaders.e(value);
    }

    public string getPrefix() {
      return prefix.a();
    }

    public void setPrefix(string value) {
      prefix.e(value);
    }

    public c getQueryParams() {
      return queryParams;
    }

    public c getRanges() {
      return ranges;
    }

    /// <summary>
    /// Holds the bytes for putRange and uploadData, and downloadFile fills it with downloaded
    /// content.
    /// </summary>
    public byte[] getReadWriteData() {
      return readWriteData.b();
    }

    public void setReadWriteData(byte[] value) {
      readWriteData.b(value);
    }

    public string getResourceMarker() {
      return resourceMarker.a();
    }

    public void setResourceMarker(string value) {
      resourceMarker.e(value);
    }

    public c getResources() {
      return resources;
    }

    public string getShare() {
      return share.a();
    }

    /// <summary>
    /// The share name is passed through a step that replaces "/" with an empty string before it is
    /// stored. This keeps buildURL, which places the share right after the host's '/', from
    /// receiving extra separators.
    /// </summary>
    public void setShare(string value) {
      share.e(value);
      share.c("/", "");
      share.h();
    }

    public string getSignature() {
      return sharedAccessSignature.a();
    }

    public string getShareMarker() {
      return shareMarker.a();
    }

    public void setShareMarker(string value) {
      shareMarker.e(value);
    }

    public c getShares() {
      return shares;
    }

    public bool getUseHttps() {
      return useHttps;
    }

    public void setUseHttps(bool value) {
      useHttps = value;
    }

    /// <summary>
    /// Runs the base class reset first and then this class's own reset, so every option, including
    /// the endpoint and the signature, returns to its default.
    /// </summary>
    public override void hq() {
      base.hq();
      reset();
    }

    /// <summary>
    /// Gets or sets a configuration setting by name. In each matched branch, a true pp.c() returns
    /// the current value as a string; otherwise the parsed value is stored and the method falls
    /// through to the final empty return. Boolean settings come back as "True" or "False". The copy
    /// settings, the API version and LastStringToSign match only on the pp.c() branch, so other
    /// requests for those names go on to base.ho. Names not listed here are also handled by the
    /// base class.
    /// </summary>
    protected internal override string ho(ics200ea pp) {
      if (pp.a("APIVersion") && pp.c())
        return "2018-03-28";
      else if (pp.a("CopyId") && pp.c())
        return copyId.a();
      else if (pp.a("CopyProgress") && pp.c())
        return copyProgress.a();
      else if (pp.a("CopyStatus") && pp.c())
        return copyStatus.a();
      else if (pp.a("CopyStatusDesc") && pp.c())
        return copyStatusDesc.a();
      else if (pp.a("CreateShareQuota")) {
        if (pp.c())
          return Convert.ToString(createShareQuota);

        createShareQuota = pp.h();
      }
      else if (pp.a("DeleteShareSnapshots")) {
        if (pp.c()) {
          if (deleteShareSnapshots)
            return "True";
          else
            return "False";
        }

        deleteShareSnapshots = pp.g();
      }
      else if (pp.a("Endpoint")) {
        if (pp.c())
          return getEndpoint();

        setEndpoint(pp.e());
      }
      else if (pp.a("FragmentSize") && !pp.c())
        return "";
      else if (pp.a("LastStringToSign") && pp.c())
        return signer.f();
      else if (pp.a("MaxResults")) {
        if (pp.c())
          return Convert.ToString(getMaxResults());

        // Passes through setMaxResults, so an out-of-range value set this way throws the same 202
        // error.
        setMaxResults(pp.h());
      }
      else if (pp.a("SendMetadata")) {
        if (pp.c()) {
          if (sendMetadata)
            return "True";
          else
            return "False";
        }

        sendMetadata = pp.g();
      }
      else if (pp.a("SendMetadataOnCopy")) {
        if (pp.c()) {
          if (sendMetadataOnCopy)
            return "True";
          else
            return "False";
        }

        sendMetadataOnCopy = pp.g();
      }
      else if (pp.a("SharedAccessSignature")) {
        if (pp.c())
          return sharedAccessSignature.a();

        sharedAccessSignature.e(pp.e());
      }
      else
        return base.ho(pp);

      return "";
    }

    /// <summary>
    /// Needs both the destination path and the CopyId that copyFile returned. The comp=copy and
    /// copyid pairs, together with the x-ms-copy-action header, go on the destination file's URL.
    /// </summary>
    public void abortCopy(string DestFilePath, string CopyId) {
      verifyShare();
      c(DestFilePath, "DestFilePath must be specified when calling this method.", true);
      v(CopyId, "CopyId must be specified when calling this method.");

      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), DestFilePath, tempVal);
      t("comp", "copy");
      t("copyid", CopyId);
      r("x-ms-copy-action", "abort");
      d(tempVal.a(), 5, "");
    }

    /// <summary>
    /// Stores the name as given. writeMetadata adds the "x-ms-meta-" prefix at send time if the
    /// name lacks it.
    /// </summary>
    public void addMetadataItem(string Name, string Value) {
      ics200mq tempVal = new ics200mq();
      tempVal.a(Name);
      tempVal.b(Value);
      metadataItems.Add(tempVal);
    }

    public void addQueryParam(string Name, string Value) {
      a(queryParams, Name, Value, false);
    }

    /// <summary>
    /// Rejects negative bounds and a Last below First. Both bounds are inclusive: First 0 and Last
    /// 511 give the range "bytes=0-511", which covers 512 bytes. The same code as the other write
    /// operations sends the request.
    /// </summary>
    public void clearRange(string FilePath, long First, long Last) {
      verifyShare();
      c(FilePath, "DestFilePath must be specified when calling this method.", true);

      if (First < 0) {
        throw new ics200ee(202, "First must be greater than or equal to 0.");
      }
      if (Last < 0) {
        throw new ics200ee(202, "Last must be greater than or equal to 0.");
      }
      if (Last < First) {
        throw new ics200ee(202, "Last must be greater than or equal to First.");
      }

      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), FilePath, tempVal);
      t("comp", "range");
      r("x-ms-write", "clear");

      af.c("bytes=%lld-%lld", First, Last);
      r("x-ms-range", af.a());
      d(tempVal.a(), 5, "");
    }

    /// <summary>
    /// The destination uses NewShare when it is non-empty and the current share otherwise. The
    /// source is always taken from the current share. Its full URL comes from buildURL, so it
    /// carries the SharedAccessSignature if one is set.
    /// </summary>
    public string copyFile(string OriginalFilePath, string NewFilePath, string NewShare) {
      verifyShare();
      c(OriginalFilePath, "FromFilePath must be specified when calling this method.", true);
      c(NewFilePath, "ToFilePath must be specified when calling this method.", true);
      ics200d0 tempVal = new ics200d0();

      tempVal.e((b1(NewShare) > 0) ? NewShare : share.a());
      tempVal.h();

      ics200d0 tempVal2 = new ics200d0();
      buildURL(tempVal.a(), NewFilePath, tempVal2);
      buildURL(share.a(), OriginalFilePath, af);
      r("x-ms-copy-source", af.a());

      // Metadata goes out on a copy only when SendMetadataOnCopy is set, which is separate from
      // SendMetadata.
      if (sendMetadataOnCopy)
        writeMetadata();

      d(tempVal2.a(), 5, "");
      // Fills CopyId, CopyProgress, CopyStatus and CopyStatusDesc from the response before the
      // status check below.
      readCopyProperties();

      // A CopyId is returned only while the reported status is pending; for any other status the
      // method returns an empty string.
      if (copyStatus.f("pending")) {
        return copyId.a();
      }

      return "";
    }

    /// <summary>
    /// The path is normalized before use, and that normalized form is returned. For example,
    /// "docs/a.txt/" becomes "/docs/a.txt". A FileLength of 0 is allowed; it is sent as
    /// x-ms-content-length.
    /// </summary>
    public string createFile(string NewFilePath, long FileLength) {
      verifyShare();
      c(NewFilePath, "NewFilePath must be specified when calling this method.", true);

      if (FileLength < 0) {
        throw new ics200ee(202, "FileLength must be greater than or equal to 0.");
      }

      normalizePath(NewFilePath, af);
      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), af.a(), tempVal);
      r("x-ms-type", "file");

      d("x-ms-content-length", FileLength);

      if (sendMetadata)
        writeMetadata();

      d(tempVal.a(), 5, "");

      return af.a();
    }

    /// <summary>
    /// Works like createFile, but uses restype=directory and sends no length. The normalized folder
    /// path is returned.
    /// </summary>
    public string createFolder(string NewFolderPath) {
      verifyShare();
      c(NewFolderPath, "NewFolderPath must be specified when calling this method.", true);

      normalizePath(NewFolderPath, af);
      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), af.a(), tempVal);
      t("restype", "directory");

      if (sendMetadata)
        writeMetadata();

      d(tempVal.a(), 5, "");

      return af.a();
    }

    /// <summary>
    /// Calls buildURL with an empty path, so the URL ends at the share name.
    /// </summary>
    public void createShare() {
      verifyShare();
      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), "", tempVal);
      t("restype", "share");

      if (createShareQuota > 0)
        g("x-ms-share-quota", createShareQuota);

      if (sendMetadata)
        writeMetadata();

      d(tempVal.a(), 5, "");
    }

    /// <summary>
    /// Passes method code 6, the same code used by deleteFolder and deleteShare. Only restype tells
    /// deleteFile and deleteFolder apart.
    /// </summary>
    public void deleteFile(string FilePath) {
      verifyShare();
      c(FilePath, "FilePath must be specified when calling this method.", true);

      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), FilePath, tempVal);
      d(tempVal.a(), 6, "");
    }

    public void deleteFolder(string FilePath) {
      verifyShare();
      c(FilePath, "FilePath must be specified when calling this method.", true);

      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), FilePath, tempVal);
      t("restype", "directory");
      d(tempVal.a(), 6, "");
    }

    /// <summary>
    /// The x-ms-delete-snapshots header is added only when the DeleteShareSnapshots setting is
    /// true.
    /// </summary>
    public void deleteShare() {
      verifyShare();
      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), "", tempVal);
      t("restype", "share");

      if (deleteShareSnapshots)
        r("x-ms-delete-snapshots", "include");

      d(tempVal.a(), 6, "");
    }

    public void downloadFile(string FilePath) {
      verifyShare();
      c(FilePath, "FilePath must be specified when calling this method.", true);
      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), FilePath, tempVal);

      try {
        l(true);

        // Asks for a byte range only when o.d() is zero and cuo is positive. The range is left
        // open at the end, so cuo 1048576 gives "bytes=1048576-".
        if (o.d() == 0 && cuo > 0) {
          //	Build the byte range

          ics200d0 tempVal2 = new ics200d0();
          tempVal2.e("bytes=");
          tempVal2.b(cuo);
          tempVal2.a('-');

          r("x-ms-range", tempVal2.a());
        }
        
        m(true);
        a(tempVal.a(), 1, "", false);
      }
      finally {
        // Sits in finally so that it runs even when the request throws.
        c2();
      }

      a(readWriteData, true);
    }

    public void getFileInfo(string FilePath) {
      verifyShare();
      c(FilePath, "FilePath must be specified when calling this method.", true);

      // A ResourceType of 0 makes readResourceInfo treat the path as a file and also read the copy
      // properties.
      readResourceInfo(FilePath, 0);
    }

    public void getFolderInfo(string FolderPath) {
      verifyShare();
      c(FolderPath, "FilePath must be specified when calling this method.", true);

      readResourceInfo(FolderPath, 1);
    }

    /// <summary>
    /// Builds a URL that carries a shared-access signature made with Account and AccessKey.
    /// FilePath may be empty, which yields a signature for the whole share.
    /// </summary>
    public string getSharedAccessSignature(string FilePath, string Permissions, string StartTime, string ExpiryTime) {
      verifyShare();
      v(account.a(), "The Account property must be set before calling this method.");
      v(accessKey.a(), "The AccessKey property must be set before calling this method.");

      // FilePath is exempt from this check, because the SAS may be meant for the
      // entire share, rather than a specific folder/file.

      // If an si query string parameter is specified for the SAS, it identifies
      // a signed identifier for use with the SAS. If present, the Permissions
      // and ExpiryTime may be blank, as they are to come from the signed
      // identifier instead.

      int tempVal = b(queryParams, "si");

      // A signed identifier counts only if queryParams has an "si" entry with a non-empty value.
      // For example, si set to "policy1" lets Permissions and ExpiryTime be empty.
      if (tempVal < 0 || b1(((ics200lu) queryParams.c(tempVal)).b()) == 0) {
        // The signed identifier is absent or empty; require Permissions/ExpiryTime.

        v(Permissions, "Permissions must be specified when calling this method unless a non-empty \"si\" query parameter is present.");
        v(ExpiryTime, "ExpiryTime must be specified when calling this method unless a non-empty \"si\" query parameter is present.");
      }

      ics200d0 tempVal2 = new ics200d0();
      normalizePath(FilePath, tempVal2);

      // When the normalized path is only "/", it is cleared. The sr value below then becomes "s"
      // for the share instead of "f" for a file.
      if (tempVal2.f("/")) {
        tempVal2.c();
      }

      af.c();

      try {
        ics200d0 tempVal3 = new ics200d0();
        t("sv", "2018-03-28");
        u("sp", Permissions);
        u("st", StartTime);
        u("se", ExpiryTime);
        t("sr", (tempVal2.d() > 0) ? "f" : "s");

        tempVal3.e(share.a());
        // The resource string that gets signed is the share name, followed by the normalized path
        // when one remains.
        if (tempVal2.d() > 0) {
          tempVal3.d(tempVal2.a());
        }

        // Runs with SkipExisting true, so a caller's query parameter cannot replace the sv, sp,
        // st, se or sr values set above.
        applyQueryParams(true);

        signer.a(account.a(), accessKey.a());

        // The signature is computed before "sig" is added, so the sig value is not part of what it
        // covers.
        signer.a("file", tempVal3.a(), z, af);

        t("sig", af.a());

        buildURL(share.a(), tempVal2.a(), tempVal3);

        safeURLEncode(tempVal3.a(), af);
      }
      finally {
        // hs clears the per-request state that this method built up outside hf, and it runs even
        // when signing fails.
        hs();
      }

      return af.a();
    }

    /// <summary>
    /// ranges is cleared only after the request succeeds, so a failed call keeps the previous
    /// ranges. Response entries are read with 1-based indexes.
    /// </summary>
    public void listRanges(string FilePath) {
      verifyShare();
      c(FilePath, "FilePath must be specified when calling this method.", true);

      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), FilePath, tempVal);
      t("comp", "rangelist");
      d(tempVal.a(), 1, "");

      aj("/Ranges");
      ranges.Clear();

      int tempVal2 = bv();
      if (tempVal2 > 0) {
        for (int i = 1; i <= tempVal2; ++i) {
          ics200mr tempVal3 = new ics200mr();

          b("/Ranges", i, "/Start");
          tempVal3.a(b6());

          b("/Ranges", i, "/End");
          tempVal3.b(b6());

          ranges.Add(tempVal3);
        }
      }
    }

    /// <summary>
    /// Makes two requests. The first, with method code 3, reads the share's properties and metadata
    /// from the headers. The second, with comp=stats, reads the usage figure. aa stays set across
    /// both requests so that hf skips its c5 call between them.
    /// </summary>
    public void getShareInfo() {
      verifyShare();
      ics200mp tempVal = new ics200mp();

      try {
        aa = true;

        c5();
        ics200d0 tempVal2 = new ics200d0();

        buildURL(share.a(), "", tempVal2);
        t("restype", "share");

        d(tempVal2.a(), 3, "");

        readShareData(share.a(), tempVal);

        readMetadata();

        t("restype", "share");
        t("comp", "stats");

        d(tempVal2.a(), 1, "");

        aj("/ShareStats/ShareUsage");

        tempVal.b(b5());

        // The share list is replaced by this single entry, and ShareList fires once, after aa has
        // been reset.
        shares.Clear();
        shares.Add(tempVal);
      }
      finally {
        aa = false;
      }

      FireShareList(tempVal.d(), tempVal.c(), tempVal.b(), tempVal.e());
    }

    /// <summary>
    /// Lists one folder. Paging uses resourceMarker: the marker goes out with the request and is
    /// replaced by NextMarker from the response, or cleared when there is none. Repeated calls
    /// therefore step through the pages until the marker is empty.
    /// </summary>
    public void listShareContents(string FolderPath) {
      verifyShare();

      ics200d0 tempVal = new ics200d0();
      ics200d0 tempVal2 = new ics200d0();

      normalizePath(FolderPath, tempVal);

      buildURL(share.a(), tempVal.a(), tempVal2);
      t("restype", "directory");
      t("comp", "list");

      u("marker", resourceMarker.a());
      u("prefix", prefix.a());

      if (maxResults > 0)
        h("maxresults", maxResults);

      d(tempVal2.a(), 1, "");

      // Earlier results are kept, and new entries added after them, only when cub is set and a
      // marker was sent. Otherwise the list starts fresh.
      if (!cub || resourceMarker.d() == 0) {
        resources.Clear();
      }

      readFilesData(share.a(), tempVal.a());

      if (!c("/EnumerationResults/NextMarker", resourceMarker))
        resourceMarker.c();
    }

    /// <summary>
    /// Skips verifyShare: it lists the shares of the whole account, so buildURL gets an empty share
    /// and the URL ends at the host's '/'.
    /// </summary>
    public void listShares() {
      ics200d0 tempVal = new ics200d0();

      buildURL("", "", tempVal);
      t("comp", "list");

      u("marker", shareMarker.a());
      u("prefix", prefix.a());

      if (maxResults > 0)
        h("maxresults", maxResults);

      d(tempVal.a(), 1, "");

      // Uses the same paging and appending rules as listShareContents, but with shareMarker and
      // the shares list.
      if (!cub || shareMarker.d() == 0) {
        shares.Clear();
      }

      readSharesData();

      if (!c("/EnumerationResults/NextMarker", shareMarker))
        shareMarker.c();
    }

    /// <summary>
    /// Writes the current ReadWriteData at WriteOffset. writeFileData works out the end of the byte
    /// range from the data length.
    /// </summary>
    public void putRange(string FilePath, long WriteOffset) {
      verifyShare();
      c(FilePath, "FilePath must be specified when calling this method.", true);

      if (WriteOffset < 0) {
        throw new ics200ee(202, "WriteOffset must be greater than or equal to 0.");
      }

      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), FilePath, tempVal);

      writeFileData(tempVal.a(), WriteOffset, null);
    }

    /// <summary>
    /// Sets the file length through comp=properties and x-ms-content-length. NewSize 0 is allowed;
    /// negative values throw error 202.
    /// </summary>
    public void resizeFile(string FilePath, long NewSize) {
      verifyShare();
      c(FilePath, "FilePath must be specified when calling this method.", true);

      if (NewSize < 0) {
        throw new ics200ee(202, "NewSize must be greater than or equal to 0.");
      }

      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), FilePath, tempVal);
      t("comp", "properties");

      d("x-ms-content-length", NewSize);

      d(tempVal.a(), 5, "");
    }

    /// <summary>
    /// A quota below 1 is rejected; createShare, by contrast, treats a quota of 0 as "send
    /// nothing".
    /// </summary>
    public void resizeShare(int Quota) {
      verifyShare();

      if (Quota < 1) {
        throw new ics200ee(202, "Quota must be greater than or equal to 1.");
      }

      ics200d0 tempVal = new ics200d0();
      buildURL(share.a(), "", tempVal);
      t("restype", "share");
      t("comp", "properties");

      g("x-ms-share-quota", Quota);

      d(tempVal.a(), 5, "");
    }

    /// <summary>
    /// ResourceType 0 is a file, 1 a folder and 2 the share itself. Only type 2 ignores Path, and
    /// buildURL then gets an empty path. A missing path throws 604, while an out-of-range type
    /// throws 202. For example, type 1 with an empty Path gives "...with a ResourceType of 1."
    /// </summary>
    public void setMetadata(string Path, int ResourceType) {
      verifyShare();

      if (ResourceType < 0 || ResourceType > 2) {
        throw new ics200ee(202, "ResourceType must be 0, 1, or 2.");
      }

      if (ResourceType < 2) {
        // A path is needed for any operation besides setting the
        // share's metadata.

        if (Path == null || b1(Path) == 0) {
          ics200d0 tempVal = new ics200d0();
          tempVal.c("Path must be specified when calling this method with a ResourceType of %d.", ResourceType);
          throw new ics200ee(604, tempVal.a());
        }
      }

      ics200d0 tempVal2 = new ics200d0();
      buildURL(share.a(), (ResourceType < 2) ? Path : "", tempVal2);
      writeMetadata();

      t("comp", "metadata");

      if (ResourceType == 1) {
        t("restype", "directory");
      }
      else if (ResourceType == 2) {
        t("restype", "share");
      }

      d(tempVal2.a(), 5, "");
    }

    /// <summary>
    /// Returns the normalized path under which the data was uploaded.
    /// </summary>
    public string uploadFile(string NewFilePath) {
      verifyShare();
      c(NewFilePath, "NewFilePath must be specified when calling this method.", true);

      ics200d0 tempVal = new ics200d0();
      normalizePath(NewFilePath, tempVal);
      uploadData(tempVal.a());

      af.a(tempVal);
      return af.a();
    }

    /// <summary>
    /// Sends each metadata item as a header. Names without the "x-ms-meta-" prefix get it added, so
    /// "owner" goes out as "x-ms-meta-owner", and already prefixed names are kept. This matches
    /// readMetadata, which removes the prefix.
    /// </summary>
    private void writeMetadata() {
      ics200d0 tempVal = new ics200d0();

      ics200mq metaItem;

      for (int i = 0; i < metadataItems.a(); ++i) {
        metaItem = (ics200mq) metadataItems.c(i);

        tempVal.e(metaItem.a());

        if (!tempVal.i("x-ms-meta-")) {
          tempVal.e("x-ms-meta-");
          tempVal.d(metaItem.a());
        }

        r(tempVal.a(), metaItem.b());
      }
    }

    private void buildURL(string Share, string Path, ics200d0 URL) {
      URL.e(useHttps ? "https://" : "http://");
      URL.d(account.a());
      URL.d(".file");
      URL.d(endpoint.a());
      URL.a('/');

      if (b1(Share) > 0) {
        URL.d(Share);

        if (b1(Path) > 0) {
          if (e("/", Path, 1) != 0) {
            URL.a('/');
          }

          ics200ms.a(Path, URL);

          if (URL.h("/")) {
            URL.a(0, URL.d() - 1);
          }
        }
      }

      modifyURL(URL);
    }

    /// <summary>
    /// Produces a path that starts with '/' and, unless it is just "/", has no trailing '/'. For
    /// example, "docs/sub/" becomes "/docs/sub", and "/" stays "/" because of the length check.
    /// </summary>
    private void normalizePath(string Path, ics200d0 Result) {
      Result.c();

      if (e("/", Path, 1) != 0) {
        Result.a('/');
      }

      Result.d(Path);

      if (Result.d() > 1 && Result.h("/")) {
        Result.a(0, Result.d() - 1);
      }
    }

    /// <summary>
    /// Fetches the properties of a single file or folder with method code 3. The result replaces
    /// the resources list and is reported once through ResourceList.
    /// </summary>
    private void readResourceInfo(string Path, int ResourceType) {
      ics200d0 tempVal = new ics200d0();
      normalizePath(Path, af);
      buildURL(share.a(), af.a(), tempVal);

      if (ResourceType == 1) {
        t("restype", "directory");
      }

      // The entry is filled only after the request returns, from the response headers.
      ics200mo tempVal2 = new ics200mo();
      d(tempVal.a(), 3, "");

      readFileData(share.a(), af.a(), ResourceType, tempVal2);
      readMetadata();

      if (ResourceType == 0) {
        readCopyProperties();
      }

      resources.Clear();
      resources.Add(tempVal2);

      FireResourceList(tempVal2.getName(), tempVal2.getPath(), tempVal2.getShare(), tempVal2.getResourceType(), tempVal2.getModifiedTime(), tempVal2.getSize(), tempVal2.getETag());
    }

    /// <summary>
    /// Rebuilds metadataItems from the response headers whose names start with "x-ms-meta-". Ten
    /// characters, the length of that prefix, are removed, so "x-ms-meta-owner" becomes item
    /// "owner". Other headers are skipped.
    /// </summary>
    private void readMetadata() {
      metadataItems.Clear();

      ics200d0 tempVal = new ics200d0();
      nsoftware.core.j2cs.ics200c tempVal2 = d2();

      for (int i = 0; i < tempVal2.a(); ++i) {
        ics200en tempVal3 = (ics200en) tempVal2.c(i);
        tempVal.e(tempVal3.a());

        if (tempVal.i("x-ms-meta-")) {
          tempVal.c(10); // Strip "x-ms-meta-" from name.
          addMetadataItem(tempVal.a(), tempVal3.b());
        }
      }
    }

    /// <summary>
    /// Everything except the name, path and share comes from response headers. The name is the text
    /// after the last '/', so "/docs/a.txt" gives "a.txt". An empty Content-Length gives size 0.
    /// </summary>
    private void readFileData(string Share, string DestPath, int DataType, ics200mo FileData) {
      ics200d0 tempVal = new ics200d0();

      FileData.setContentMD5(at("Content-MD5"));
      FileData.setContentType(at("Content-Type"));
      FileData.setETag(at("ETag"));
      FileData.setModifiedTime(at("Last-Modified"));

      tempVal.e(DestPath);
      tempVal.c(tempVal.c('/') + 1);
      FileData.setName(tempVal.a());
      FileData.setPath(DestPath);
      FileData.setShare(Share);

      tempVal.e(at("Content-Length"));

      FileData.setSize((tempVal.d() > 0) ? tempVal.j() : 0);
      FileData.setResourceType(DataType);
    }

    /// <summary>
    /// An entry whose element name checks equal to "File" gets type 0, and anything else gets type
    /// 1. Only files read a Content-Length, so folders keep size 0. ModifiedTime and ETag stay at
    /// their reset values for listed entries.
    /// </summary>
    private void readFilesData(string Share, string BasePath) {
      aj("/EnumerationResults/Entries");

      int tempVal = bv();

      ics200d0 tempVal2 = new ics200d0();

      for (int i = 1; i <= tempVal; ++i) {
        e("/EnumerationResults/Entries", i);

        int tempVal3 = ab("File", bw()) == 0 ? 0 : 1; // DataType

        // The path is BasePath, then '/', then the entry name, built anew for each entry.
        tempVal2.e(BasePath);
        tempVal2.a('/');

        b("/EnumerationResults/Entries", i, "/Name");
        tempVal2.d(b0());

        ics200mo tempVal4 = new ics200mo();

        tempVal4.setName(b0());
        tempVal4.setPath(tempVal2.a());
        tempVal4.setShare(Share);
        tempVal4.setResourceType(tempVal3);

        if (tempVal3 == 0) {
          b("/EnumerationResults/Entries", i, "/Properties/Content-Length");
          tempVal4.setSize(b6());
        }

        resources.Add(tempVal4);

        FireResourceList(tempVal4.getName(), tempVal4.getPath(), tempVal4.getShare(), tempVal4.getResourceType(), tempVal4.getModifiedTime(), tempVal4.getSize(), tempVal4.getETag());
      }
    }

    /// <summary>
    /// Read after copyFile and getFileInfo. All four fields are overwritten, even with empty values
    /// when the headers are absent.
    /// </summary>
    private void readCopyProperties() {
      copyId.e(at("x-ms-copy-id"));
      copyProgress.e(at("x-ms-copy-progress"));
      copyStatus.e(at("x-ms-copy-status"));
      copyStatusDesc.e(at("x-ms-copy-status-description"));
    }

    /// <summary>
    /// Fills a share entry from the headers of the first request in getShareInfo; the quota is
    /// taken from x-ms-share-quota.
    /// </summary>
    private void readShareData(string Name, ics200mp ShareData) {
      ics200d0 tempVal = new ics200d0();
      ShareData.a(at("ETag"));
      ShareData.b(at("Last-Modified"));
      ShareData.c(Name);

      tempVal.e(at("x-ms-share-quota"));

      ShareData.a(tempVal.i());
    }

    /// <summary>
    /// Adds to shares rather than replacing it: listShares decides beforehand whether to clear.
    /// ShareList fires for each share read.
    /// </summary>
    private void readSharesData() {
      aj("/EnumerationResults/Shares");

      int tempVal = bv();

      for (int i = 1; i <= tempVal; ++i) {
        ics200mp tempVal2 = new ics200mp();

        b("/EnumerationResults/Shares", i, "/Properties/Etag");
        tempVal2.a(b0());

        b("/EnumerationResults/Shares", i, "/Properties/Last-Modified");
        tempVal2.b(b0());

        b("/EnumerationResults/Shares", i, "/Name");
        tempVal2.c(b0());

        b("/EnumerationResults/Shares", i, "/Properties/Quota");
        tempVal2.a(b5());

        shares.Add(tempVal2);

        FireShareList(tempVal2.d(), tempVal2.c(), tempVal2.b(), tempVal2.e());
      }
    }

    /// <summary>
    /// The range end is offset + length - 1, or the offset itself when the length is 0. For
    /// example, 512 bytes at offset 1024 give "bytes=1024-1535". The length comes from PutData when
    /// a fragment is passed, and from ReadWriteData otherwise.
    /// </summary>
    private void writeFileData(string FilePath, long FileWriteOffset, ics200lk PutData) {
      //  Build the byte range

      ics200d0 tempVal = new ics200d0();
      long tempVal2 = (PutData != null) ? PutData.e() : a(readWriteData);
      long tempVal3 = tempVal2;

      if (tempVal3 > 0) {
        --tempVal3;
      }

      tempVal3 += FileWriteOffset;

      t("comp", "range");
      r("x-ms-write", "update");

      tempVal.e("bytes=");
      tempVal.b(FileWriteOffset);
      tempVal.a('-');
      tempVal.b(tempVal3);

      r("x-ms-range", tempVal.a());

      // Send the chunk(s).

      try {
        // The finally block below calls c3 whichever of the three send branches runs.
        f(tempVal2);

        if (PutData != null) {
          hf(FilePath, 5, PutData.b(), PutData.e(), false);
        }
        else if (@as("")) {
          hf(FilePath, 5, readWriteData.b(), readWriteData.e(), false);
        }
        else {
          signer.a(tempVal2);

          d(FilePath, 5, "");
        }
      }
      finally {
        c3();
      }
    }

    /// <summary>
    /// Uploads ReadWriteData, or the data reached through x, in fragments. When cuo is 0 the file
    /// is first created with the full length. With a non-zero cuo the existing file is reused, and
    /// later fragments continue from that offset.
    /// </summary>
    private void uploadData(string FilePath) {
      c0();

      ics200d0 tempVal = new ics200d0();
      bool tempVal2 = false;
      long tempVal3 = a(readWriteData);

      if (tempVal3 > 0 || x != null) {
        if (cv()) {
          f(tempVal);
          a(tempVal.a(), true, readWriteData, x);
          tempVal2 = true;

          // When the prepared data is used, the length is taken from it instead of from
          // ReadWriteData.
          tempVal3 = ar(tempVal.a());
        }
      }

      try {
        aa = true;
        c5();

        if (cuo == 0) {
          createFile(FilePath, tempVal3);
        }

        // Must be set before the fragment transfer starts, because hr reads uploadUrl for every
        // fragment.
        buildURL(share.a(), FilePath, uploadUrl);
        a(tempVal3, readWriteData, tempVal.a());
      }
      finally {
        // aa is reset and hs runs even when a fragment fails; the prepared data is passed to aq
        // only if it was created above.
        aa = false;
        if (tempVal2)
          aq(tempVal.a());

        hs();
      }
    }

    /// <summary>
    /// Called by every operation that touches a share. listShares is the only public request method
    /// here that does not call it.
    /// </summary>
    private void verifyShare() {
      if (share.d() == 0) {
        throw new ics200ee(604, "Share must be set before calling this method.");
      }
    }

    /// <summary>
    /// Writes each fragment at cuo, not at Offset, and then moves cuo forward by the fragment
    /// length. For example, two 4194304-byte fragments are written at 0 and then at 4194304.
    /// </summary>
    protected internal override void hr(ics200lk Data, long Offset) {
      writeFileData(uploadUrl.a(), cuo, Data);

      cuo += Data.e();
    }

    /// <summary>
    /// Removes everything up to and including the first '?' of the signature. It then appends the
    /// rest with '?' if the URL has no query yet, or with '&amp;' if it does. So "?sv=x&amp;sig=y"
    /// on a URL ending in "/share" gives "/share?sv=x&amp;sig=y".
    /// </summary>
    private void modifyURL(ics200d0 tempVal) {
      if (b1(getSignature()) > 0) {
        ics200d0 tempVal2 = new ics200d0();

        tempVal2.e(getSignature());

        int tempVal3 = tempVal2.b('?');

        if (tempVal3 > -1) {
          tempVal2.c(tempVal3 + 1);
        }

        tempVal3 = tempVal.b('?');

        if (tempVal3 == -1) {
          tempVal.d("?");
        }
        else {
          tempVal.d("&");
        }

        tempVal.d(tempVal2.a());
      }
    }

    /// <summary>
    /// With SkipExisting false, every caller parameter is added. With true, names that z already
    /// holds are left as they are.
    /// </summary>
    private void applyQueryParams(bool SkipExisting) {
      for (int i = 0; i < queryParams.a(); ++i) {
        ics200lu tempVal = (ics200lu) queryParams.c(i);

        if (!SkipExisting || !a(z, tempVal.a()))
        {
          t(tempVal.a(), tempVal.b());
        }
      }
    }

    /// <summary>
    /// Splits the query part of Path into name=value pieces. A piece whose '=' is missing or is the
    /// last character gets an empty value, and a piece starting with '=' is skipped. The URL is
    /// then cut back to the part before '?', and z's pairs are appended in order after '?', joined
    /// by '&amp;'.
    /// </summary>
    private void safeURLEncode(string Path, ics200d0 URL) {
      URL.e(Path);
      URL.f();

      for (int i = 0; i < queryParams.a(); ++i) {
        ics200lu tempVal = (ics200lu) queryParams.c(i);
        t(tempVal.a(), tempVal.b());
      }

      int tempVal2 = URL.b('?');
      if (tempVal2 > -1) {
        ics200d1 tempVal3 = new ics200d1();
        b(URL.d(tempVal2 + 1), "&", tempVal3);

        URL.a(0, tempVal2);

        ics200d0 tempVal4 = new ics200d0();
        ics200d0 tempVal5 = new ics200d0();

        for (int i = 0; i < tempVal3.a(); ++i) {
          tempVal4.e(tempVal3.a(i));
          int tempVal6 = tempVal4.b('=');

          // For "a=1", '=' is at index 1 and the value "1" is used. For "a" or "a=", the value is
          // empty. For "=1", the piece is dropped by the next check.
          if (tempVal6 < 0 || tempVal6 >= tempVal4.d() - 1) {
            tempVal5.c();
          }
          else {
            if (tempVal6 <= 0) {
              continue;
            }

            tempVal5.e(tempVal4.d(tempVal6 + 1));
            tempVal5.l();

            tempVal4.a(0, tempVal6);
          }

          t(tempVal4.a(), tempVal5.a());
        }
      }

      for (int i = 0; i < z.a(); ++i) {
        ics200lu tempVal = (ics200lu) z.c(i);
        URL.a((i > 0) ? '&' : '?');
        URL.n(tempVal.a());

        URL.a('=');
        URL.n(tempVal.b());
      }
    }

    /// <summary>
    /// Adds the version header, then splits OtherHeaders into lines at CRLF. A line containing ':'
    /// starts a new header. A line without one is appended, after a space, to the previous header's
    /// value, so "X-A: 1" followed by " more" gives "1 more". Lines before the first header that
    /// have no colon are ignored.
    /// </summary>
    private void buildHeaders() {
      ics200d0 tempVal = new ics200d0();

      // Common headers.

      r("x-ms-version", "2018-03-28");

      // Pass original headers unchanged.

      ics200ll tempVal2 = new ics200ll();
      ics200lu tempVal3 = null;

      tempVal2.a(otherHeaders.a(), "\r\n");

      tempVal2.a(true);

      while (tempVal2.d()) {
        tempVal.e(tempVal2.c());

        int tempVal4 = tempVal.b(':');

        if (tempVal4 >= 0) {
          // New header.

          tempVal3 = new ics200lu();
          tempVal3.a(tempVal.a(), tempVal4);
          tempVal.h(tempVal4 + 1);

          tempVal.e();
          tempVal3.b(tempVal.a());
          y.Add(tempVal3);
        }
        else if (tempVal3 != null) {
          // Append to value.

          tempVal.e();
          tempVal3.c(" ");
          tempVal3.c(tempVal.a());
        }
      }
    }

    /// <summary>
    /// The signer receives z and y as they stand at this point. Any header added to y after this
    /// call is not among those it saw.
    /// </summary>
    private void authorizeRequest(int authType, string url) {
      ics200d0 tempVal = new ics200d0();
      ics200d0 tempVal2 = new ics200d0();

      g(authType, tempVal);

      signer.a(account.a(), accessKey.a());
      signer.a(tempVal.a(), url, z, y, tempVal2);

      ba(tempVal2.a());
    }

    /// <summary>
    /// Turns y into one block of "Name: Value" lines, each ending in CRLF. It runs after signing,
    /// so the block matches the signed headers.
    /// </summary>
    private void buildAuxHeaders() {
      ics200d0 tempVal = new ics200d0();

      ics200lu tempVal2 = null;

      for (int i = 0; i < y.a(); ++i) {
        tempVal2 = (ics200lu) y.c(i);
        tempVal.d(tempVal2.a());

        tempVal.d(": ");

        tempVal.d(tempVal2.b());

        tempVal.d("\r\n");
      }

      bd(tempVal.a());
    }

    /// <summary>
    /// A negative Length means the whole Data array is sent. The order of steps matters:
    /// parameters, then the encoded URL, then the headers, then the signing, which needs the final
    /// URL and headers, and finally the header block.
    /// </summary>
    protected internal override void hf(string Url, int Method, byte[] Data, int Length, bool Flag) {
      if (Length < 0) {
        Length = Data.Length;
      }

      try {
        ics200d0 tempVal = new ics200d0();

        applyQueryParams(false);
        safeURLEncode(Url, tempVal);
        buildHeaders();

        if (Length > 0) {
          signer.a((long) Length);
        }

        authorizeRequest(Method, tempVal.a());

        buildAuxHeaders();

        a6(tempVal.a());

        a(Data, 0, Length);

        a(Method, Flag);
      }
      finally {
        // c5 is skipped while aa is set by getShareInfo or uploadData, which call it themselves
        // around their multi-request work.
        if (!aa) {
          c5();
        }

        c4();

        hs();
      }
    }

    /// <summary>
    /// After the base reset, the values last passed to ba, a7, bd and au are replaced with empty
    /// strings, so the signature and header block from one request do not carry into the next.
    /// </summary>
    protected internal override void hs() {
      base.hs();

      ba("");
      a7("");
      bd("");
      au("");
    }

    /// <summary>
    /// Does nothing when x-ms-error-code is empty. Otherwise it builds "Server Error [code]: "
    /// followed by the text taken from the response body, and ignores any failure while reading
    /// that body.
    /// </summary>
    protected internal override void ht() {
      ics200d0 tempVal = new ics200d0();

      string ErrorCode = at("x-ms-error-code");

      if (b1(ErrorCode) <= 0) {
        return; // No error.
      }

      try {
        tempVal.c("Server Error [%s]: ", ErrorCode);

        tempVal.d(a5(dx()));
      }
      catch (Exception) {
      }

      if (tempVal.d() == 0) {
        return; // No error message returned.
      }

      // An AuthenticationFailed match raises 603; any other server error raises 600.
      if (tempVal.l("AuthenticationFailed")) {
        throw new ics200ee(603, tempVal.a());
      }
      else {
        throw new ics200ee(600, tempVal.a());
      }
    }

    /// <summary>
    /// Always throws. It reads Code from the XML error body, then Message, Reason and HeaderName
    /// where present. For example: "Server Error [X]: msg (Reason: r)". If parsing fails at any
    /// point, the text from ret_val.b() is used instead.
    /// </summary>
    protected internal override void hg(ics200d0 ret_val) {
      ics200d0 tempVal = new ics200d0();

      b3();

      try {
        diw.a(ret_val.a());

        diw.w();

        aj("/Error/Code");

        tempVal.c("Server Error [%s]", b0());

        if (al("/Error/Message")) {
          tempVal.d(": ");
          tempVal.d(b0());
        }

        if (al("/Error/Reason")) {
          tempVal.d(" (Reason: ");
          tempVal.d(b0());
          tempVal.a(')');
        }

        if (al("/Error/HeaderName")) {
          tempVal.d(" (HeaderName: ");
          tempVal.d(b0());
          tempVal.a(')');
        }
      }
      catch (Exception) {
        tempVal.c(ret_val.b());
      }

      if (tempVal.l("AuthenticationFailed")) {
        throw new ics200ee(603, tempVal.a());
      }
      else {
        throw new ics200ee(600, tempVal.a());
      }
    }

    /// <summary>
    /// The events are passed on only when the listener implements IAzurefileEvents.
    /// </summary>
    public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (eve != null) {
        eve.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
      }
    }

    public void FireResourceList(string name, string path, string share, int resourceType, string modifiedTime, long size, string eTag) {
      if (eve != null) {
        eve.FireResourceList(name, path, share, resourceType, modifiedTime, size, eTag);
      }
    }

    public void FireShareList(string name, string modifiedTime, string eTag, int quota) {
      if (eve != null) {
        eve.FireShareList(name, modifiedTime, eTag, quota);
      }
    }
  }

  /// <summary>
  /// Holds one file or folder entry, filled by readFileData and readFilesData. Type 0 means a file,
  /// type 1 a folder, and folders keep size 0. Clone uses MemberwiseClone, so the copy shares the
  /// same ics200d0 objects with the original, and a change made through one shows in the other.
  /// </summary>
  internal class ics200mo : ICloneable {
    // Properties

    private ics200d0 contentMD5 = new ics200d0();
    private ics200d0 contentType = new ics200d0();
    private ics200d0 eTag = new ics200d0();
    private ics200d0 modifiedTime = new ics200d0();
    private ics200d0 name = new ics200d0();
    private ics200d0 path = new ics200d0();
    private ics200d0 share = new ics200d0();
    private long size;
    private int resourceType;

    public ics200mo() {
      reset();
    }

    /// <summary>
    /// Called by the constructor; it empties every text field and sets size and type back to 0.
    /// </summary>
    public void reset() {
      contentMD5.c();
      contentType.c();
      eTag.c();
      modifiedTime.c();
      name.c();
      path.c();
      share.c();
      size = 0;
      resourceType = 0;
    }

    public string getContentMD5() {
      return contentMD5.a();
    }

    public void setContentMD5(string value) {
      contentMD5.e(value);
    }

    public string getContentType() {
      return contentType.a();
    }

    public void setContentType(string value) {
      contentType.e(value);
    }

    public string getETag() {
      return eTag.a();
    }

    public void setETag(string value) {
      eTag.e(value);
    }

    public string getModifiedTime() {
      return modifiedTime.a();
    }

    public void setModifiedTime(string value) {
      modifiedTime.e(value);
    }

    public string getName() {
      return name.a();
    }

    public void setName(string value) {
      name.e(value);
    }

    public string getPath() {
      return path.a();
    }

    public void setPath(string value) {
      path.e(value);
    }

    public string getShare() {
      return share.a();
    }

    public void setShare(string value) {
      share.e(value);
    }

    public long getSize() {
      return size;
    }

    public void setSize(long value) {
      size = value;
    }

    public int getResourceType() {
      return resourceType;
    }

    public void setResourceType(int value) {
      resourceType = value;
    }

    /// <summary>
    /// A shallow copy: only size and resourceType are separate values in the clone.
    /// </summary>
    public virtual object Clone() {
      return this.MemberwiseClone();
    }
  }
}
