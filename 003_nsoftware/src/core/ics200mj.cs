/*
 * Wraps the Azure Blob Storage REST interface. Each public operation checks its arguments and the
 * held state (account, container, lease id, ETag, snapshot), builds an https or http URL through
 * BuildUrl, passes query pairs and headers to base-class helpers, and sends the request. The hf
 * override then merges the query parameters, canonicalizes the URL, appends custom headers and
 * signs the request before sending it. Responses are read from headers or XML into the shared
 * blobs, containers, blocks, metadata, pageRanges and accessPolicies collections, and each parsed
 * entry is also forwarded to the owner's event sink. Large block-blob uploads go through
 * UploadInBlocks, which sends chunks as blocks through the hr override and then commits them with
 * the put-block-list method f. Options such as snapshotId, leaseId or ifMatch persist until hq
 * resets them, so they affect every later operation that reads them.
 */
using System;
namespace nsoftware.core
{
  using nsoftware.core.j2cs;

  /// <summary>
  /// The ZenleRix AzureBlob component provides access to Azure Blob Storage.
  /// </summary>
  internal class ics200mj : ics200ny, IAzureblobEvents, ICloudbaseEvents, ISSLEvents
{
  /// <summary>
  /// Stays -1 until the blob-info call w stores the committed block count from the
  /// x-ms-blob-committed-block-count response header.
  /// </summary>
  private long appendedBlockCount = (long)-1;
  private bool autoAddBlocks = true;
  private bool encodeBlockIds = true;
  private bool includeSnapshots = false;
  private bool includeSoftDeleted = false;
  private bool includeUncommittedBlobs = false;
  /// <summary>
  /// Is -1 except after a break lease action, when it holds the x-ms-lease-time value from the
  /// response.
  /// </summary>
  private int leaseBreakPeriod = (int)-1;
  private bool listWithMetadata = false;
  /// <summary>
  /// A value of -1 means no maxresults pair is passed when listing; otherwise the value is 1 to
  /// 5000, as SetMaxResults enforces.
  /// </summary>
  private int maxResults = (int)-1;
  private bool sendMetadata = false;
  private bool sendMetadataOnCopy = false;
  private bool sendMetadataOnPutBlockList = false;
  private bool sendMetadataOnSnapshot = false;
  /// <summary>
  /// A block-blob upload longer than this many bytes is sent as blocks instead of one request; the
  /// a(long) setter caps the value at 268435456.
  /// </summary>
  private long simpleUploadLimit = (long)268435456;
  private bool storePrefixList = false;
  private bool useSSL = true;
  /// <summary>
  /// Null unless the owner implements IAzureblobEvents; every Fire method checks it before
  /// forwarding.
  /// </summary>
  private IAzureblobEvents events = null;
  private ics200ms signer;
  private j2cs.ics200c accessPolicies = new j2cs.ics200c();
  private j2cs.ics200c blobs = new j2cs.ics200c();
  private j2cs.ics200c blocks = new j2cs.ics200c();
  private j2cs.ics200c containers = new j2cs.ics200c();
  private j2cs.ics200c metadata = new j2cs.ics200c();
  private j2cs.ics200c pageRanges = new j2cs.ics200c();
  private j2cs.ics200c queryParameters = new j2cs.ics200c();
  private ics200d0 accessKey = new ics200d0();
  private ics200d0 account = new ics200d0();
  private ics200lk blobData = new ics200lk();
  private ics200d0 delimiter = new ics200d0();
  private ics200d0 blobMarker = new ics200d0();
  private ics200d0 blockListSeparator = new ics200d0();
  private ics200d0 containerName = new ics200d0();
  private ics200d0 containerMarker = new ics200d0();
  private ics200d0 lastCopyId = new ics200d0();
  private ics200d0 copyProgress = new ics200d0();
  private ics200d0 copySourceUrl = new ics200d0();
  private ics200d0 copyStatus = new ics200d0();
  private ics200d0 copyStatusDesc = new ics200d0();
  private ics200d0 endpoint = new ics200d0();
  private ics200d0 ifMatch = new ics200d0();
  private ics200d0 leaseId = new ics200d0();
  private ics200d0 listPrefix = new ics200d0();
  /// <summary>
  /// Filled from BlobPrefix entries during blob listing only when storePrefixList is set; the
  /// Prefix and PrefixCount config entries read it.
  /// </summary>
  private ics200d1 prefixList = new ics200d1();
  private ics200d0 previousSnapshot = new ics200d0();
  private ics200d0 sharedAccessSignature = new ics200d0();
  private ics200d0 snapshotId = new ics200d0();
  private ics200d0 authorization = new ics200d0();
  private ics200d0 customHeaders = new ics200d0();
  /// <summary>
  /// Holds the blob name only while UploadInBlocks runs, so the hr chunk callback knows which blob
  /// its blocks belong to; UploadInBlocks clears it in its finally block.
  /// </summary>
  private ics200d0 blockUploadBlob = new ics200d0();

  /// <summary>Creates an instance of Azureblob.</summary>
  public ics200mj(object owner,object context):base(owner,context)
  {
    // The cast runs only when the owner implements the interface; otherwise events stays null and
    // no events are raised.
    if (owner is IAzureblobEvents) events = (IAzureblobEvents)owner;
    signer = new ics200ms(context);
    // Reset runs after the signer exists, so a new instance starts from the same defaults that hq
    // restores.
    Reset();
  }

  /// <summary>
  /// Restores every option and collection to its default and also sets cuj. The values repeat the
  /// field initializers so that the constructor and hq agree, which means any new field needs a
  /// matching line here.
  /// </summary>
  private void Reset()
  {
    appendedBlockCount = (long)-1;
    autoAddBlocks = true;
    encodeBlockIds = true;
    cuj = 104857600;
    includeSnapshots = false;
    includeSoftDeleted = false;
    includeUncommittedBlobs = false;
    leaseBreakPeriod = (int)-1;
    listWithMetadata = false;
    maxResults = (int)-1;
    prefixList.b();
    base.ae = true;
    sendMetadata = false;
    sendMetadataOnCopy = false;
    sendMetadataOnPutBlockList = false;
    sendMetadataOnSnapshot = false;
    simpleUploadLimit = (long)268435456;
    storePrefixList = false;
    useSSL = true;
    accessKey.c();
    accessPolicies.Clear();
    account.c();
    blobs.Clear();
    blobData.d();
    delimiter.c();
    blobMarker.c();
    blocks.Clear();
    // Block list strings given to f are split on this separator, so by default items are separated
    // by commas.
    blockListSeparator.e(",");
    containerName.c();
    containers.Clear();
    containerMarker.c();
    lastCopyId.c();
    copyProgress.c();
    copySourceUrl.c();
    copyStatus.c();
    copyStatusDesc.c();
    // Every URL is built as account + ".blob" + this suffix, so the default targets the public
    // Azure cloud.
    endpoint.e(".core.windows.net");
    ifMatch.c();
    leaseId.c();
    metadata.Clear();
    blockUploadBlob.c();
    listPrefix.c();
    previousSnapshot.c();
    pageRanges.Clear();
    queryParameters.Clear();
    sharedAccessSignature.c();
    snapshotId.c();
    authorization.c();
    customHeaders.c();
  }

  /// <summary>
  /// y and g read and write AccessKey, which is used with Account to sign requests and SAS URLs.
  /// </summary>
  public string y()
  {
    return accessKey.a();
  }

  public void g(string value)
  {
    accessKey.e(value);
  }

  /// <summary>
  /// A collection of container SharedAccessPolicies.
  /// </summary>
  public j2cs.ics200c z()
  {
    return accessPolicies;
  }

  public string ab()
  {
    return account.a();
  }

  public void h(string value)
  {
    account.e(value);
  }

  public string ac()
  {
    return authorization.a();
  }

  public void i(string value)
  {
    authorization.e(value);
  }

  /// <summary>
  /// A collection of AzureBlobItem objects.
  /// </summary>
  public j2cs.ics200c ad()
  {
    return blobs;
  }

  public byte[] ae()
  {
    return blobData.b();
  }

  public void a(byte[] value)
  {
    blobData.b(value);
  }

  /// <summary>
  /// A delimiter character used when listing blobs. A delimiter is a character that is used to group blobs by common prefix. The value of this property is used in the ListBlobs method.
  /// </summary>
  public string af()
  {
    return delimiter.a();
  }

  public void j(string value)
  {
    delimiter.e(value);
  }

  /// <summary>
  /// An optional character string that is returned whenever the number of blobs for the requested listing operation is greater than the value specified in MaxResults.
  /// </summary>
  public string ag()
  {
    return blobMarker.a();
  }

  public void k(string value)
  {
    blobMarker.e(value);
  }

  public j2cs.ics200c ah()
  {
    return blocks;
  }

  /// <summary>
  /// The name of an Azure storage container.
  /// </summary>
  public string ai()
  {
    return containerName.a();
  }

  public void l(string value)
  {
    containerName.e(value);
    containerName.c("/","");
    containerName.h();
  }

  public j2cs.ics200c aj()
  {
    return containers;
  }

  public string ak()
  {
    return containerMarker.a();
  }

  public void m(string value)
  {
    containerMarker.e(value);
  }

  /// <summary>
  /// Allows connecting through non-default sovereign clouds. If not set, component's endpoint is set to Azure's public cloud; .core.windows.net.
  /// </summary>
  public string al()
  {
    return endpoint.a();
  }

  /// <summary>
  /// Setter behind the Endpoint config entry. A value left with no length falls back to the
  /// public-cloud suffix, so the host never ends at ".blob". When the check against '/' holds, the
  /// final character is cut, which keeps it from doubling the '/' that BuildUrl adds after the
  /// host.
  /// </summary>
  public void n(string value)
  {
    endpoint.e(value);
    endpoint.e();
    if (endpoint.d() == 0)
    {
      endpoint.e(".core.windows.net");
      return ;
    }
    if (endpoint.h("/")) 
    {
      endpoint.a(0,endpoint.d() - 1);
    }
  }

  public string am()
  {
    return leaseId.a();
  }

  public void o(string value)
  {
    leaseId.e(value);
  }

  private int GetMaxResults()
  {
    return maxResults;
  }

  private void SetMaxResults(int value)
    {
      // Only -1 and 1 through 5000 pass. For example, 0 fails the first test (it is not -1 and is
      // below 1) and 5001 fails the second; both raise error 202.
      if (value != -1 && value < 1 || value > 5000)
      {
        throw new ics200ee((int)202,"Valid values for MaxResults are -1 or 1-5000 (inclusive).");
      }
      maxResults = value;
    }

  public j2cs.ics200c an()
  {
    return metadata;
  }

  public string ao()
  {
    return customHeaders.a();
  }

  public void p(string value)
  {
    customHeaders.e(value);
  }

  /// <summary>
  /// The page ranges that the Range property is describing.
  /// </summary>
  public j2cs.ics200c ap()
  {
    return pageRanges;
  }

  public string aq()
  {
    return listPrefix.a();
  }

  public void q(string value)
  {
    listPrefix.e(value);
  }

  public j2cs.ics200c ar()
  {
    return queryParameters;
  }

  public string @as()
  {
    return base.o.a();
  }

  public void r(string value)
  {
    base.o.e(value);
  }

  public string at()
  {
    return sharedAccessSignature.a();
  }

  /// <summary>
  /// The largest Content-Length that is allowed when uploading in non-chunked mode.
  /// </summary>
  public long au()
  {
    return simpleUploadLimit;
  }

public void a(long value)
    {
      // Both ends are inclusive: 0 and 268435456 are accepted, while -1 or 268435457 raise error
      // 202.
      if (value < (long)0 || value > 268435456L)
      {
        throw new ics200ee((int)202,"Invalid SimpleUploadLimit value.");
      }
      simpleUploadLimit = value;
    }

  public string av()
  {
    return snapshotId.a();
  }

  public void s(string value)
  {
    snapshotId.e(value);
  }

  public bool aw()
  {
    return storePrefixList;
  }

  public void b(bool value)
  {
    storePrefixList = value;
  }

  public bool ax()
  {
    return useSSL;
  }

  public void c(bool value)
  {
    useSSL = value;
  }

  public override void hq()
  {
    // The base class resets its state first, then this class resets its own fields.
    base.hq();
    Reset();
  }

  protected internal override string ho(ics200ea config)
  {
    // Each entry tests the name and config.c(). When config.c() holds, the entry answers with its
    // current value; otherwise a writable entry assigns from config and ends at the empty-string
    // return at the bottom. Entries whose condition itself requires config.c() are read-only here,
    // so an assignment to them drops through to later branches or to base.ho.
    if (config.a("APIVersion") && config.c())
    {
      return "2019-02-02";
    }
    if (config.a("AppendedBlockCount") && config.c())
    {
      return (System.Convert.ToString(appendedBlockCount));
    }
    if (config.a("AutoAddBlocks")) 
    {
      if (config.c())
      {
        return ((autoAddBlocks) ? "True" : "False");
      }
      autoAddBlocks = config.g();
    }
    else if (config.a("BlobAccessTier") && config.c())
    {
      // Per-blob entries take their index from config.a() and check it against the blobs count.
      // For example, with two listed blobs index 2 raises error 605.
      int index = config.a();
      if (index < 0 || index >= blobs.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      return ((ics200mk)blobs.c(index)).b();
    }    else if (config.a("BlobAccessTierChanged") && config.c())
    {
      int index = config.a();
      if (index < 0 || index >= blobs.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      return ((ics200mk)blobs.c(index)).c();
    }    else if (config.a("BlobAccessTierInferred") && config.c())
    {
      int index = config.a();
      if (index < 0 || index >= blobs.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      return ((((ics200mk)blobs.c(index)).d()) ? "True" : "False");
    }    else if (config.a("BlobArchiveStatus") && config.c())
    {
      int index = config.a();
      if (index < 0 || index >= blobs.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      return ((ics200mk)blobs.c(index)).e();
    }
    else if (config.a("BlobCacheControl"))
    {
      int index = config.a();
      if (index < 0 || index >= blobs.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      ics200mk item = (ics200mk)blobs.c(index);
      if (config.c())
      {
        return item.f();
      }
      // Unlike the other Blob entries, cache control and content language can be assigned; this
      // changes the stored item that a later z (set properties) call sends.
      item.d(config.e());
    }
    else if (config.a("BlobContentLanguage"))
    {
      int index = config.a();
      if (index < 0 || index >= blobs.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      ics200mk item = (ics200mk)blobs.c(index);
      if (config.c())
      {
        return item.j();
      }
      item.h(config.e());
    }    else if (config.a("BlobRetentionDaysLeft") && config.c())
    {
      int index = config.a();
      if (index < 0 || index >= blobs.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      return (System.Convert.ToString(((ics200mk)blobs.c(index)).s()));
    }    else if (config.a("BlobSoftDeleteTime") && config.c())
    {
      int index = config.a();
      if (index < 0 || index >= blobs.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      return ((ics200mk)blobs.c(index)).y();
    }    else if (config.a("BlockListStringSeparator")) 
    {
      if (config.c())
      {
        return blockListSeparator.a();
      }
      blockListSeparator.e(config.e());
    }    else if (config.a("CopyId") && config.c())
    {
      return lastCopyId.a();
    }    else if (config.a("CopyProgress") && config.c())
    {
      return copyProgress.a();
    }    else if (config.a("CopyStatus") && config.c())
    {
      return copyStatus.a();
    }    else if (config.a("CopySourceURL")) 
    {
      if (config.c())
      {
        return copySourceUrl.a();
      }
      copySourceUrl.e(config.e());
    }    else if (config.a("CopyStatusDesc") && config.c())
    {
      return copyStatusDesc.a();
    }
    else if (config.a("EncodeBlockIds")) 
    {
      if (config.c())
      {
        return ((encodeBlockIds) ? "True" : "False");
      }
      encodeBlockIds = config.g();
    }
    else if (config.a("Endpoint")) 
    {
      if (config.c())
      {
        return al();
      }
      n(config.e());
    }    else if (config.a("IfMatch")) 
    {
      if (config.c())
      {
        return ifMatch.a();
      }
      ifMatch.e(config.e());
    }    else if (config.a("IncludeSnapshots")) 
    {
      if (config.c())
      {
        return ((includeSnapshots) ? "True" : "False");
      }
      includeSnapshots = config.g();
    }    else if (config.a("IncludeSoftDeleted")) 
    {
      if (config.c())
      {
        return ((includeSoftDeleted) ? "True" : "False");
      }
      includeSoftDeleted = config.g();
    }    else if (config.a("IncludeUncommittedBlobs")) 
    {
      if (config.c())
      {
        return ((includeUncommittedBlobs) ? "True" : "False");
      }
      includeUncommittedBlobs = config.g();
    }    else if (config.a("LastStringToSign") && config.c())
    {
      return signer.f();
    }
    else if (config.a("LeaseBreakPeriod") && config.c())
    {
      return (System.Convert.ToString(leaseBreakPeriod));
    }
    else if (config.a("ListWithMetadata")) 
    {
      if (config.c())
      {
        return ((listWithMetadata) ? "True" : "False");
      }
      listWithMetadata = config.g();
    }    else if (config.a("MaxResults")) 
    {
      if (config.c())
      {
        return (System.Convert.ToString(GetMaxResults()));
      }
      // SetMaxResults validates before storing, so an out-of-range assignment raises error 202 and
      // keeps the old value.
      SetMaxResults(config.h());
    }    else if (config.a("PageRangeCleared") && config.c())
    {
      int index = config.a();
      if (index < 0 || index >= pageRanges.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      return ((((ics200mr)pageRanges.c(index)).b()) ? "True" : "False");
    }    else if (config.a("Prefix") && config.c())
    {
      int index = config.a();
      if (index < 0 || index >= prefixList.a())
      {
        throw new ics200ee((int)605,"Invalid index.");
      }
      return prefixList.a(index);
    }    else if (config.a("PrefixCount") && config.c())
    {
      return (System.Convert.ToString(prefixList.a()));
    }    else if (config.a("PreviousSnapshot")) 
    {
      if (config.c())
      {
        return previousSnapshot.a();
      }
      previousSnapshot.e(config.e());
    }    else if (config.a("SendMetadata")) 
    {
      if (config.c())
      {
        return ((sendMetadata) ? "True" : "False");
      }
      sendMetadata = config.g();
    }    else if (config.a("SendMetadataOnCopy")) 
    {
      if (config.c())
      {
        return ((sendMetadataOnCopy) ? "True" : "False");
      }
      sendMetadataOnCopy = config.g();
    }    else if (config.a("SendMetadataOnPutBlockList")) 
    {
      if (config.c())
      {
        return ((sendMetadataOnPutBlockList) ? "True" : "False");
      }
      sendMetadataOnPutBlockList = config.g();
    }    else if (config.a("SendMetadataOnSnapshot")) 
    {
      if (config.c())
      {
        return ((sendMetadataOnSnapshot) ? "True" : "False");
      }
      sendMetadataOnSnapshot = config.g();
    }    else if (config.a("SharedAccessSignature")) 
    {
      if (config.c())
      {
        return sharedAccessSignature.a();
      }
      sharedAccessSignature.e(config.e());
    }    else if (config.a("SimpleUploadLimit")) 
    {
      if (config.c())
      {
        return (System.Convert.ToString(au()));
      }
      // Goes through the a(long) setter, so config assignments get the same 0 to 268435456 range
      // check.
      a(config.i());
    }
    else if (config.a("StorePrefixList")) 
    {
      if (config.c())
      {
        return ((aw()) ? "True" : "False");
      }
      b(config.g());
    }
    else
    {
      // Names not handled here are passed on to the base class.
      return base.ho(config);
    }
    return (string) "";
  }

  /// <summary>
  /// Aborts a pending operation on a blob. A pending copy will be aborted, leaving the destination blob with zero length and full metadata.
  /// </summary>
  /// <param name="destBlob">DestBlob</param>
  /// <param name="copyId">CopyId</param>
  public void a(string destBlob,string copyId)
  {
    CheckContainer();
    c(destBlob, "DestBlob must be specified when calling this method.", true);
    v(copyId, "CopyId must be specified when calling this method.");
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),destBlob,url);
    
    t("comp","copy");
    t("copyid",copyId);
    r("x-ms-copy-action","abort");
    
    s("x-ms-lease-id",leaseId.a());
    
    d(url.a(),5,"");
  }

  /// <summary>
  /// Adds a block specifying an ID, and a block list type.
  /// </summary>
  /// <param name="id">Id</param>
  /// <param name="blockListType">BlockListType</param>
  public void b(string id,int blockListType)
  {
    // The type follows FormatBlockListType: 0 committed, 1 uncommitted, 2 latest. Any other value
    // raises error 202 before blocks changes.
    v(id,"Id must be specified when calling this method.");
    if (blockListType < 0 || blockListType > 2)
    {
      throw new ics200ee((int)202,"BlockListType must be 0, 1, or 2.");
    }
    ics200ml block = new ics200ml();
    block.a(id);
    block.b(blockListType);
    blocks.Add(block);
  }

  /// <summary>
  /// Adds metadata information for an operation.
  /// </summary>
  /// <param name="name">Name</param>
  /// <param name="value">Value</param>
  public void b(string name,string value)
  {
    // Entries are appended without checking for an existing name, so adding the same name twice
    // keeps both entries.
    ics200mq entry = new ics200mq();
    entry.a(name);
    entry.b(value);
    metadata.Add(entry);
  }

  public void c(string name,string value)
  {
    // Stored pairs are merged into every request by AddQueryParameters, and into the SAS built by
    // a(blob, permissions, startTime, expiryTime).
    a(queryParameters, name, value, false);
  }

  /// <summary>
  /// Appends a block to an append blob.
  /// </summary>
  /// <param name="appendBlob">AppendBlob</param>
  public void t(string appendBlob)
  {
    // Sends blobData as an append block through UploadData without a temporary file, along with
    // the lease id and the IfMatch condition.
    CheckContainer();
    c(appendBlob, "AppendBlob must be specified when calling this method.", true);
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),appendBlob,url);
    
    t("comp","appendblock");
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    UploadData(url.a(),false);
  }

  /// <summary>
  /// Clears one or more pages from a page blob.
  /// </summary>
  /// <param name="pageBlob">PageBlob</param>
  /// <param name="byteOffset">ByteOffset</param>
  /// <param name="pageCount">PageCount</param>
  public void a(string pageBlob,long byteOffset,long pageCount)
  {
    CheckContainer();
    c(pageBlob, "PageBlob must be specified when calling this method.", true);
    // Page operations must start on a 512-byte page boundary.
    if (byteOffset < (long)0 || byteOffset % (long)512 != (long)0)
    {
      throw new ics200ee((int)202,"ByteOffset must be greater than or equal to 0, and a multiple of 512.");
    }
    if (pageCount < (long)1)
    {
      throw new ics200ee((int)202,"PageCount must be greater than or equal to 1.");
    }
    ics200d0 url = new ics200d0();
    // Computes the inclusive last byte of the cleared span. For example, byteOffset 1024 and
    // pageCount 2 give 1024 + 2*512 - 1 = 2047, so the range reads bytes=1024-2047.
    long lastByte = byteOffset + ((long)pageCount * (long)512) - (long)1;

    BuildUrl(containerName.a(),pageBlob,url);
    
    t("comp","page");
    r("x-ms-page-write","clear");
    base.af.c("bytes=%lld-%lld",new object[]{byteOffset,lastByte});
    r("x-ms-range",base.af.a());
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    d(url.a(),5,"");
  }

  /// <summary>
  /// Copies a blob or snapshot to a destination.
  /// </summary>
  /// <param name="srcBlob">SrcBlob</param>
  /// <param name="destBlob">DestBlob</param>
  /// <param name="destContainer">DestContainer</param>
  public string a(string srcBlob, string destBlob, string destContainer)
  {
    // Without CopySourceURL, the source is a blob in the current container, so Container and
    // SrcBlob are required. With CopySourceURL set, only a destination container is needed, taken
    // from either the Container property or destContainer.
    if (copySourceUrl.d() == 0) 
    {
      CheckContainer();
      c(srcBlob, "SrcBlob must be specified when calling this method.", true);
    }
    else if (containerName.d() == 0 && b1(destContainer) == 0) 
    {
      throw new ics200ee((int)202,"The destination container must be specified using the Container property or DestContainer when CopySourceURL is set.");
    }
    c(destBlob, "DestBlob must be specified when calling this method.", true);
    ics200d0 url = new ics200d0();
    
    if (copySourceUrl.d() > 0)
    {
      r("x-ms-copy-source",copySourceUrl.a());
    }
    else
    {
      // The source URL is always built with https whatever UseSSL says; the finally block restores
      // the old setting even when BuildUrl throws.
      bool oldUseSSL = useSSL;
      useSSL = true;
      try
      {
        BuildUrl(containerName.a(),srcBlob,url);
              
      }
      finally
      {
        useSSL = oldUseSSL;
      }
      // The snapshot is appended with "?snapshot=", or with "&snapshot=" when a shared access
      // signature already added a '?'.
      if (snapshotId.d() > 0)
      {
        url.d((url.b('?') == -1) ? "?snapshot=" : "&snapshot=");
        url.n(snapshotId.a());
      }
      r("x-ms-copy-source",url.a());
    }
    // The destination is destContainer when non-empty, else the current container. The same url
    // buffer is rebuilt, now for the destination.
    base.af.e((b1(destContainer) > 0) ? destContainer : containerName.a());
    base.af.h();
    BuildUrl(base.af.a(),destBlob,url);
    
    s("x-ms-lease-id",leaseId.a());
    if (sendMetadataOnCopy)
    {
      AddMetadataHeaders(metadata);
    }
    // When cul is false, If-None-Match: * asks the service to refuse the copy if the destination
    // already exists; otherwise any IfMatch ETag is sent instead.
    if (!(cul))
    {
      r("If-None-Match","*");
    }
    else
    {
      s("If-Match",ifMatch.a());
    }
    
    d(url.a(),5,"");
    // Stores the copy state from the response headers for the CopyId, CopyProgress, CopyStatus and
    // CopyStatusDesc config entries.
    ReadCopyStatus();
    // A copy that is not pending returns an empty string. Only a pending copy returns its id,
    // which the abort method a(destBlob, copyId) can then use.
    if (!(copyStatus.f("pending")))
    {
      return "";
    }
    return lastCopyId.a();
  }

  /// <summary>
  /// Creates a new blob, page blob, or append blob, or replaces an existing blob.
  /// </summary>
  /// <param name="blob">Blob</param>
  /// <param name="blobType">BlobType</param>
  /// <param name="pageBlobSize">PageBlobSize</param>
  public void a(string blob,int blobType,long pageBlobSize)
  {
    CheckContainer();
    c(blob, "Blob must be specified when calling this method.", true);
    // BlobType 0 is a block blob, 1 a page blob and 2 an append blob, as FormatBlobType maps them.
    if (blobType < 0 || blobType > 2)
    {
      throw new ics200ee((int)202,"BlobType must be 0, 1, or 2.");
    }
    // Only a page blob takes a size, and the size must be a multiple of 512; for example, 1536
    // passes and 1000 fails.
    if (blobType == 1 && (pageBlobSize < (long)0 || pageBlobSize % (long)512 != (long)0))
    {
      throw new ics200ee((int)202,"When creating a page blob, PageBlobSize must be greater than or equal to 0, and a multiple of 512.");
    }
    
    long dataLength = (long)0;
    if (blobType == 0)
    {
      c0();
      dataLength = base.a(blobData);
      // A non-zero cuo means bytes of an earlier block upload were already sent, so the call
      // resumes that upload through UploadInBlocks and skips the single-request path.
      if (cuo > (long)0)
      {
        UploadInBlocks(blob, dataLength);
        return ;
      }
    }

    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),blob,url);
    
    FormatBlobType(blobType, base.af);
    r("x-ms-blob-type",base.af.a());
    s("x-ms-lease-id",leaseId.a());
    
    if (blobType == 1)
    {
      base.d("x-ms-blob-content-length",pageBlobSize);
    }
    if (sendMetadata)
    {
      AddMetadataHeaders(metadata);
    }
    if (!(cul))
    {
      r("If-None-Match","*");
    }
    else
    {
      s("If-Match",ifMatch.a());
    }
    
    // Block blobs up to simpleUploadLimit go up in one request body. Larger ones first send an
    // empty request with the headers built above, then upload the data in blocks. Page and append
    // blobs are created with no body.
    if (blobType == 0)
    {
      if (dataLength > simpleUploadLimit)
      {
        d(url.a(),5,"");        
        UploadInBlocks(blob,dataLength);        
      }
      else
      {
        UploadData(url.a(),true);
      }
    }
    else
    {
      d(url.a(),5,"");
    }
  }

  /// <summary>
  /// Creates a container in the Azure Blob Service
  /// </summary>
  public void ay()
  {
    CheckContainer();
    ics200d0 url = new ics200d0();
    
    
    BuildUrl(containerName.a(),"",url);
    t("restype","container");
    
    if (sendMetadata)
    {
      AddMetadataHeaders(metadata);
    }
    
    d(url.a(),5,"");
  }

  /// <summary>
  /// Creates a read-only copy of a blob.
  /// </summary>
  /// <param name="blob">Blob</param>
  public string u(string blob)
  {
    CheckContainer();
    c(blob, "Blob must be specified when calling this method.", true);
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),blob,url);
    
    t("comp","snapshot");
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    if (sendMetadataOnSnapshot) AddMetadataHeaders(metadata);
    d(url.a(),5,"");
    return at("x-ms-snapshot");
  }

  /// <summary>
  /// Deletes a blob.
  /// </summary>
  /// <param name="blob">Blob</param>
  /// <param name="deleteAction">DeleteAction</param>
  public void c(string blob,int deleteAction)
  {
    CheckContainer();
    c(blob, "Blob must be specified when calling this method.", true);
    // DeleteAction is only checked when no snapshot is set, because with a snapshot only the
    // snapshot pair is sent and the action is ignored.
    if (snapshotId.d() == 0)
    {
      if (deleteAction < 0 || deleteAction > 2)
      {
        throw new ics200ee((int)202,"DeleteAction must be 0, 1, or 2.");
      }
    }
    
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),blob,url);
    
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    if (snapshotId.d() > 0)
    {
      t("snapshot",snapshotId.a());
    }
    else if (deleteAction >= 1)
    {
      // Action 1 sends "only" and action 2 sends "include"; action 0 sends no
      // x-ms-delete-snapshots value.
      r("x-ms-delete-snapshots",((deleteAction == 1) ? "only" : "include"));
    }
    d(url.a(),6,"");
  }

  /// <summary>
  /// Deletes a container in the Azure Blob Service.
  /// </summary>
  public void az()
  {
    CheckContainer();
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),"",url);
    t("restype","container");
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    d(url.a(),6,"");
  }

  /// <summary>
  /// Reads a blob or snapshot into blobData. The snapshot, lease id, If-Match and the range string
  /// produced by g(range) go with the request, and c2 runs in finally whether or not the request
  /// succeeds.
  /// </summary>
  public void v(string blob)
  {
    CheckContainer();
    c(blob, "Blob must be specified when calling this method.", true);
    
    ics200d0 url = new ics200d0();
    ics200d0 range = new ics200d0();
    
    BuildUrl(containerName.a(),blob,url);
    
    u("snapshot",snapshotId.a());
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    g(range);
    s("x-ms-range",range.a());
    
    try
    {
      
      l(true);
      m(true);
      base.a(url.a(),1,"",false);
              
    }
    finally
    {
      c2();
    }
    
    a(blobData,true);
  }

  /// <summary>
  /// Retrieves information about a blob.
  /// </summary>
  /// <param name="blob">Blob</param>
  public void w(string blob)
  {
    CheckContainer();
    c(blob, "Blob must be specified when calling this method.", true);
    
    s("If-Match",ifMatch.a());
    // The lease id is attached only when no snapshot is requested.
    if (snapshotId.d() == 0)
    {
      s("x-ms-lease-id",leaseId.a());
    }
    
    ics200mk item = new ics200mk();
    
    b(blob,snapshotId.a(),item);
    
    ReadCopyStatus();
    // The parsed committed block count is what the AppendedBlockCount config entry later returns.
    appendedBlockCount = b3(at("x-ms-blob-committed-block-count"));
    // blobs and metadata are replaced rather than appended, so afterwards they describe only this
    // blob.
    blobs.Clear();
    blobs.Add(item);
    
    metadata.Clear();
    ReadResponseMetadata(metadata);
    
    FireBlobList(item.u(),item.g(),item.z(),item.w(),item.k(),item.m(),item.n(),item.t(),item.o(),item.x(),item.p(),item.r());
    ics200mq entry = null;
    for (int index = 0; index < metadata.a(); index++)
    {
      entry = (ics200mq) metadata.c(index);
      
      FireMetadataList(containerName.a(),item.u(),item.w(),entry.a(),entry.b());      
    }
  }

  /// <summary>
  /// Gets the permissions for the container.
  /// </summary>
  public int a0()
  {
    CheckContainer();
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),"",url);
    t("restype","container");
    t("comp","acl");
    s("x-ms-lease-id",leaseId.a());
    
    d(url.a(),1,"");
    // Policies are cleared before parsing so the collection holds only what this response lists.
    // The return value is 0, 1 or 2 from ParsePublicAccess.
    accessPolicies.Clear();
    ParseAccessPolicies();
    return ParsePublicAccess(at("x-ms-blob-public-access"));
  }

  /// <summary>
  /// Reads container properties from the response headers into a single-entry containers collection
  /// and its x-ms-meta- values into metadata, then fires ContainerList and one MetadataList per
  /// entry.
  /// </summary>
  public void a1()
  {
    CheckContainer();
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),"",url);
    t("restype","container");
    s("x-ms-lease-id",leaseId.a());
    
    d(url.a(),3,"");
    ics200mm item = new ics200mm();
    
    ReadContainerProperties(containerName.a(),item);
    
    containers.Clear();
    metadata.Clear();
    containers.Add(item);
    
    ReadResponseMetadata(metadata);
    
    FireContainerList(item.i(),item.h(),item.b(),item.e(),item.g());
    ics200mq entry = null;
    for (int index = 0; index < metadata.a(); index++)
    {
      entry = (ics200mq) metadata.c(index);
      
      FireMetadataList(item.i(),"","",entry.a(),entry.b());      
    }
  }

  /// <summary>
  /// Builds a signed URL for the container (empty blob) or for a blob without sending a request.
  /// Account and AccessKey are required because the signer computes the signature locally.
  /// </summary>
  public string a(string blob, string permissions, string startTime, string expiryTime)
  {
    CheckContainer();
    v(account.a(), "The Account property must be set before calling this method.");
    v(accessKey.a(), "The AccessKey property must be set before calling this method.");
    
    // A non-empty "si" query parameter lets the permissions and expiry be omitted. Without one,
    // both arguments must be given.
    int index = b(queryParameters,"si");
    if (index < 0 || b1(((ics200lu)queryParameters.c(index)).b()) == 0)
    {
      v(permissions, "Permissions must be specified when calling this method unless a non-empty \"si\" query parameter is present.");
      v(expiryTime, "ExpiryTime must be specified when calling this method unless a non-empty \"si\" query parameter is present.");
    }
    
    base.af.c();
    try
    {
      ics200d0 resource = new ics200d0();
    
      t("sv","2019-02-02");
      u("sp",permissions);
      u("st",startTime);
      u("se",expiryTime);
    
      // The sr value is "bs" for a blob snapshot, "b" for a blob and "c" for the container.
      if (b1(blob) > 0)
      {
        if (snapshotId.d() > 0)
        {
          t("snapshot",snapshotId.a());
          t("sr","bs");
        }
        else
        {
          t("sr","b");
        }
      }
      else
      {
        t("sr","c");
      }
    
      // The signed resource is the container name, or container/blob; for example, container docs
      // and blob a.txt give docs/a.txt.
      resource.e(containerName.a());
      if (b1(blob) > 0)
      {
        resource.a('/');
        resource.d(blob);
      }
    
      // With skipExisting true, stored query parameters whose names were already added above, such
      // as sv or sr, are not added a second time.
      AddQueryParameters(true);
      
      signer.a(account.a(),accessKey.a());
      signer.a("blob",resource.a(),base.z,base.af);
      // The signature is added as sig only after signing, so it is not part of the signed input.
      t("sig",base.af.a());
    
      BuildUrl(containerName.a(),blob,resource);

      // NormalizeUrl writes the final URL with all collected pairs into base.af, which is
      // returned. hs in finally clears the per-request state even on error.
      NormalizeUrl(resource.a(),base.af);
    }
    finally
    {
      hs();
    }
    return base.af.a();
  }

  /// <summary>
  /// Always throws error 601.
  /// </summary>
  public void d(string blob,string newSnapshot)
  {
    throw new ics200ee((int)601,"This method is not implemented; it is reserved for future use.");
  }

  /// <summary>
  /// Performs a lease action on a blob.
  /// </summary>
  /// <param name="blob">Blob</param>
  /// <param name="leaseAction">LeaseAction</param>
  /// <param name="newLeaseId">NewLeaseId</param>
  /// <param name="duration">Duration</param>
  public void a(string blob,int leaseAction,string newLeaseId,int duration)
  {
    // LeaseAction values follow FormatLeaseAction: 0 acquire, 1 renew, 2 change, 3 release, 4
    // break.
    if (leaseAction < 0 || leaseAction > 4)
    {
      throw new ics200ee((int)202,"LeaseAction must be 0, 1, 2, 3, or 4.");
    }
    // Renew, change and release act on an existing lease, so the LeaseId property must already
    // hold its id.
    if (leaseAction >= 1 && leaseAction <= 3 && leaseId.d() == 0) 
    {
      throw new ics200ee((int)202,"The LeaseId property must be set before calling this method with a LeaseAction of 1, 2, or 3.");
    }
    if (leaseAction == 2 && b1(newLeaseId) == 0) 
    {
      throw new ics200ee((int)202,"When LeaseAction is 2, NewLeaseId must be specified.");
    }
    // For acquire, -1 means an infinite lease and any other value must be 15 to 60 seconds; for
    // example, 10 raises error 202.
    if (leaseAction == 0 && duration != -1)
    {
      if (duration < 15 || duration > 60)
      {
        throw new ics200ee((int)202,"When LeaseAction is 0, Duration must be -1 (infinite), or a number of seconds in the range 15 to 60.");
      }
    }
    // For break, 0 to 60 seconds sets the break period, and -1 sends no period.
    if (leaseAction == 4 && duration != -1)
    {
      if (duration < 0 || duration > 60)
      {
        throw new ics200ee((int)202,"When LeaseAction is 4, Duration must be -1 (unspecified), or a number of seconds in the range 0 to 60.");
      }
    }

    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),blob,url);
    
    t("comp","lease");
    FormatLeaseAction(leaseAction,base.af);
    r("x-ms-lease-action",base.af.a());
    // An empty blob name targets the container's lease through restype=container; If-Match is sent
    // only for blobs.
    if (b1(blob) == 0)
    {
      t("restype","container");
    }
    else
    {
      s("If-Match",ifMatch.a());
    }
    
    if (leaseAction >= 1 && leaseAction <= 3)
    {
      r("x-ms-lease-id",leaseId.a());
    }
    
    if ((leaseAction == 0 || leaseAction == 2))
    {
      s("x-ms-proposed-lease-id",newLeaseId);
    }
    if (leaseAction == 0)
    {
      g("x-ms-lease-duration",duration);
    }
    if (leaseAction == 4 && duration != -1)
    {
      g("x-ms-lease-break-period",duration);
    }
    
    d(url.a(),5,"");
    
    // After success, leaseId follows the lease. Acquire and renew take x-ms-lease-id from the
    // response, change takes newLeaseId, release clears it, and break leaves it as it was.
    if (leaseAction <= 1)
    {
      leaseId.e(at("x-ms-lease-id"));
    }
    else if ((leaseAction == 2))
    {
      leaseId.e(newLeaseId);
    }
    else if (leaseAction == 3)
    {
      leaseId.c();
    }
    // leaseBreakPeriod is reset to -1 after every action except break.
    leaseBreakPeriod = (leaseAction == 4) ? b2(at("x-ms-lease-time")) : (int) -1;
  }

  /// <summary>
  /// Lists the blobs in the container, one page per call; blobMarker carries the continuation
  /// marker from one call to the next.
  /// </summary>
  public void a2()
  {
    CheckContainer();
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),"",url);
    t("restype","container");
    t("comp","list");
    u("marker",blobMarker.a());
    u("prefix",listPrefix.a());
    u("delimiter",delimiter.a());

    // maxresults is passed only when MaxResults holds a positive value.
    a((maxResults > 0), "maxresults", maxResults);
    
    // Include values are joined in a fixed order. For example, includeSnapshots and
    // listWithMetadata together give "metadata,snapshots".
    ics200d1 include = new ics200d1();
    if (includeSoftDeleted) include.a("deleted");
    if (listWithMetadata) include.a("metadata");
    if (includeSnapshots) include.a("snapshots");
    if (includeUncommittedBlobs) include.a("uncommittedblobs");
    a(include,",",base.af);
    u("include",base.af.a());
    
    d(url.a(),1,"");
    
    // The marker is tested before ParseBlobList and the NextMarker read change anything. With cub
    // set, a continued listing appends to blobs, while a listing with an empty marker starts over.
    // prefixList follows the same rule using storePrefixList.
    if (!cub || blobMarker.d() == 0)
    {
      blobs.Clear();      
    }
    if (!storePrefixList || blobMarker.d() == 0)
    {
      prefixList.b();      
    }
    ParseBlobList();

    // When reading /EnumerationResults/NextMarker into blobMarker fails, the marker is cleared, so
    // an empty marker after a call means the last page was read.
    if (!c(("/EnumerationResults/NextMarker"),blobMarker))
    {
      blobMarker.c();      
    }
  }

  /// <summary>
  /// Reads a block blob's block list into blocks. With a snapshot set, the snapshot's list is
  /// requested and blockListType is neither checked nor sent.
  /// </summary>
  public void d(string blockBlob,int blockListType)
  {
    CheckContainer();
    c(blockBlob, "BlockBlob must be specified when calling this method.", true);
    if (snapshotId.d() == 0)
    {
      if (blockListType < 0 || blockListType > 2)
      {
        throw new ics200ee((int)202,"BlockListType must be 0, 1, or 2.");
      }
    }
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),blockBlob,url);
    
    t("comp","blocklist");
    s("x-ms-lease-id",leaseId.a());
    if (snapshotId.d() > 0)
    {
      t("snapshot",snapshotId.a());
    }
    else
    {
      // In the query, type 0 becomes committed, 1 uncommitted and 2 all.
      FormatBlockListType(blockListType,true,base.af);
      t("blocklisttype",base.af.a());
    }
    
    d(url.a(),1,"");
    
    ParseBlockListResponse();
  }

  /// <summary>
  /// Lists the account's containers, paging with containerMarker the same way a2 pages blobs;
  /// metadata is the only include value offered here.
  /// </summary>
  public void a3()
  {
    ics200d0 url = new ics200d0();
    
    // An empty container and blob give the account root URL.
    BuildUrl("","",url);
    t("comp","list");
    u("marker",containerMarker.a());
    u("prefix",listPrefix.a());
    
    a((maxResults > 0), "maxresults", maxResults);
    a(listWithMetadata, "include", "metadata");
    
    d(url.a(),1,"");
    
    if (!cub || containerMarker.d() == 0)
    {
      containers.Clear();      
    }
    ParseContainerList();

    if (!c(("/EnumerationResults/NextMarker"),containerMarker))
    {
      containerMarker.c();      
    }
  }

  /// <summary>
  /// Returns the list of page ranges that are active in a blob or blob snapshot.
  /// </summary>
  /// <param name="pageBlob">PageBlob</param>
  public void x(string pageBlob)
  {
    CheckContainer();
    c(pageBlob, "PageBlob must be specified when calling this method.", true);
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),pageBlob,url);
    
    t("comp","pagelist");
    u("snapshot",snapshotId.a());
    u("prevsnapshot",previousSnapshot.a());
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    // base.o holds the range string behind @as and r(string). "bytes=" is put in front, so a value
    // of 0-511 becomes bytes=0-511.
    if (base.o.d() > 0)
    {
      base.af.e("bytes=");
      base.af.d(base.o.a());
      s("x-ms-range",base.af.a());
    }
    
    d(url.a(),1,"");
    
    ParsePageList();
  }

  /// <summary>
  /// Uploads blobData as one block of blockBlob and returns the id in the form it was sent, encoded
  /// when encodeBlockIds is set. With autoAddBlocks set, the raw id is also added to blocks as
  /// uncommitted.
  /// </summary>
  public string e(string blockBlob,string blockId)
  {
    CheckContainer();
    c(blockBlob, "BlockBlob must be specified when calling this method.", true);
    v(blockId, "BlockId must be specified when calling this method.");
    
    PutBlock(blockBlob,blockId,base.af,(ics200lk)null);
    return base.af.a();
  }

  /// <summary>
  /// Commits a block list to blockBlob. The list comes from blockList when that string is
  /// non-empty, else from blocks as it stands, and the existing blob's properties and metadata are
  /// carried over unless overridden.
  /// </summary>
  public void f(string blockBlob,string blockList)
  {
    CheckContainer();
    c(blockBlob, "BlockBlob must be specified when calling this method.", true);
    try
    {
      // When base.aa is already set, as it is inside UploadInBlocks, c5 is not called again here.
      if (!base.aa)
      {
        base.aa=true;
        c5();
      }
      
      ics200d0 savedHeaders = new ics200d0();
      ics200mk item = new ics200mk();
      j2cs.ics200c existingMetadata = new j2cs.ics200c();
    
      s("If-Match",ifMatch.a());
      // Custom headers are set aside while the existing blob is read, so they stay out of that
      // request. Any failure there, such as the blob not existing yet, is swallowed and item stays
      // empty.
      savedHeaders.a(customHeaders);
      customHeaders.c();
      try
      {
        b(blockBlob,"",item);
        ReadResponseMetadata(existingMetadata);
      }
      catch (Exception)
      {
        // do nothing here
      }
    
      customHeaders.a(savedHeaders);
      // A blob that exists (non-empty name) but whose type is not 0 cannot take a block list, so
      // error 604 is raised.
      if (b1(item.u()) > 0 && item.z() != 0)
      {
        throw new ics200ee((int)604,"The specified blob is not a block blob.");
      }
    
      LoadBlockListString(blockList);
      ics200d0 url = new ics200d0();
      
      BuildUrl(containerName.a(),blockBlob,url);
      
      t("comp","blocklist");
      // item.o() is the value FireBlobList reports as eTag. When the read found one, it is sent as
      // If-Match in place of IfMatch, so the commit fails if the blob changed after it was read.
      s("If-Match",(b1(item.o()) > 0 ? item.o() : ifMatch.a()));
      // Unless sendMetadataOnPutBlockList is set, the metadata read from the existing blob is sent
      // again, so committing keeps it.
      AddMetadataHeaders((sendMetadataOnPutBlockList) ? metadata : existingMetadata);
      
      // item.p() is the value reported as isLeased; the lease id is sent only for a leased blob.
      if (item.p())
      {
        s("x-ms-lease-id",leaseId.a());
      }
      // Content headers from the existing blob are copied unless the customHeaders check for
      // x-ms-blob- holds, which keeps the caller's own x-ms-blob- headers from being doubled.
      if (!(customHeaders.l("x-ms-blob-")))
      {
        s("x-ms-blob-cache-control",item.f());
        s("x-ms-blob-content-disposition",item.h());
        s("x-ms-blob-content-encoding",item.i());
        s("x-ms-blob-content-language",item.j());
        s("x-ms-blob-content-md5",item.l());
        s("x-ms-blob-content-type",item.m());
      }
      
      b2();
      div.a("BlockList","");
      ics200ml block;
      ics200d0 typeName = new ics200d0();
      // Each block becomes an element named Committed, Uncommitted or Latest for type 0, 1 or 2.
      // With encodeBlockIds the id is written as block.a(base.af) leaves it in base.af; otherwise
      // it is written as stored.
      for (int index = 0; index < blocks.a(); index++)
      {
        block = (ics200ml) blocks.c(index);
        FormatBlockListType(block.d(),false,typeName);
        if (encodeBlockIds)
        {
          block.a(base.af);
          k(typeName.a(),base.af.a());
        }
        else
        {
          k(typeName.a(),block.b());
        }
      }
      div.z();
      div.y();      
      d(url.a(),5,div.f());      
    }
    finally
    {
      // The flag is cleared and the per-request state reset even when the commit fails.
      base.aa=false;
      hs();
    }
  }

  /// <summary>
  /// Uploads a page and places it in the specified page blob.
  /// </summary>
  /// <param name="pageBlob">PageBlob</param>
  /// <param name="writeOffset">WriteOffset</param>
  public void b(string pageBlob,long writeOffset)
  {
    CheckContainer();
    c(pageBlob, "PageBlob must be specified when calling this method.", true);
    if (writeOffset < (long)0 || writeOffset % (long)512 != (long)0)
    {
      throw new ics200ee((int)202,"WriteOffset must be greater than or equal to 0, and a multiple of 512.");
    }
    c0();
    long dataLength = base.a(blobData);
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),pageBlob,url);
    
    t("comp","page");
    r("x-ms-page-write","update");
    // The range end is inclusive: offset 512 with 1024 bytes of data gives bytes=512-1535.
    base.af.c("bytes=%lld-%lld",new object[]{writeOffset,writeOffset + dataLength - (long)1});
    r("x-ms-range",base.af.a());
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    UploadData(url.a(),false);
  }

  /// <summary>
  /// Performs a generic Blob Service operation.
  /// </summary>
  /// <param name="httpMethod">HttpMethod</param>
  /// <param name="blob">Blob</param>
  /// <param name="requestBody">RequestStream</param>
  public void b(string httpMethod,string blob,string requestBody)
  {
    // A blob needs a container, while an empty container and an empty blob address the account
    // root.
    if (containerName.d() == 0 && b1(blob) > 0)
    {
      throw new ics200ee((int)202,"The Container property must be set if Blob is non-empty.");
    }
    // f(httpMethod,1) yields a method code. Codes 1, 3, 5 and 6 pass the switch, 2 passes the
    // default branch, and any other code raises error 202.
    int method = f(httpMethod,1);
    switch (method)
    {
      
      case 1:
      case 3:
      case 5:
      case 6:
        
        break;
      default:
      {
        if (method != 2)
        {
          throw new ics200ee((int)202,"HttpMethod must be GET, HEAD, POST, PUT, or DELETE.");
        }
        break;
            
      }
    }    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),blob,url);
    
    if (b1(blob) > 0)
    {
      u("snapshot",snapshotId.a());
    }
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    a(false,-1L,false);
    base.a(url.a(),method,requestBody,false);
    
    a(blobData,false);

    if (b1())
    {
      ics200d0 response = new ics200d0();
      
      h(response);
      hh(response);
    }        
  }

  /// <summary>
  /// Sets the AccessPolicyIdentifier objects for the container.
  /// </summary>
  /// <param name="publicAccess">PublicAccess</param>
  public void b(int publicAccess)
  {
    CheckContainer();
    if (publicAccess < 0 || publicAccess > 2)
    {
      throw new ics200ee((int)202,"PublicAccess must be 0, 1, or 2.");
    }
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),"",url);
    t("restype","container");
    t("comp","acl");
    s("x-ms-lease-id",leaseId.a());
    // PublicAccess 0 sends no x-ms-blob-public-access value, 1 sends "blob" and 2 sends
    // "container", the reverse of ParsePublicAccess.
    if (publicAccess > 0)
    {
      r("x-ms-blob-public-access",(publicAccess == 1) ? "blob" : "container");
    }
    
    b2();
    div.a("SignedIdentifiers", "");
    // Each policy in accessPolicies is written with its Id and its Start, Expiry and Permission;
    // the whole current collection goes into every call, and nothing else is written.
    for (int index = 0; index < accessPolicies.a(); index++)
    {
      
      ics200mi policy = (ics200mi) accessPolicies.c(index);
      div.a("SignedIdentifier", "");
      k("Id", policy.c());
      div.a("AccessPolicy", "");
      k("Start", policy.e());
      k("Expiry", policy.b());
      k("Permission", policy.d());
      div.z();   
      div.z(); 
      
    }
    div.z();
    div.y();
    d(url.a(),5,div.f());
  }

  /// <summary>
  /// Restores a blob or snapshot that was previously deleted via DeleteBlob within soft delete retention period (if enabled). Any blob snapshots related to this operation will also be restored.
  /// </summary>
  /// <param name="blob">Blob</param>
  public void y(string blob)
  {
    CheckContainer();
    c(blob, "Blob must be specified when calling this method.", true);
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),blob,url);
    t("comp","undelete");
    
    d(url.a(),5,"");
  }

  /// <summary>
  /// Sets the properties on a blob or snapshot.
  /// </summary>
  /// <param name="blob">Blob</param>
  public void z(string blob)
  {
    CheckContainer();
    c(blob, "Blob must be specified when calling this method.", true);
    
    // Properties come from the matching non-snapshot entry in blobs, so a listing or w must have
    // filled blobs first. Edits made through BlobCacheControl or BlobContentLanguage are what get
    // sent.
    ics200mk item = FindBlob(blob);
    if (item == null)
    {
      ics200d0 message = new ics200d0();
      
      message.e("Could not find an item in the Blob");
      message.d("s collection property");
      message.d(" with the specified blob name.");
      throw new ics200ee((int)604,message.a());
    }

    ics200d0 url = new ics200d0();
    
    
    BuildUrl(containerName.a(),blob,url);

    t("comp","properties");
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    s("x-ms-blob-cache-control",item.f());
    s("x-ms-blob-content-disposition",item.h());
    s("x-ms-blob-content-encoding",item.i());
    s("x-ms-blob-content-language",item.j());
    s("x-ms-blob-content-md5",item.l());
    s("x-ms-blob-content-type",item.m());
    
    d(url.a(),5,"");
  }

  /// <summary>
  /// Sets one or more name/value pairs on a blob, blob snapshot, or container.
  /// </summary>
  /// <param name="blob">Blob</param>
  public void aa(string blob)
  {
    CheckContainer();
    
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),blob,url);

    // An empty blob name sets the container's metadata through restype=container; otherwise the
    // blob's metadata is set.
    a(b1(blob) == 0, "restype", "container");

    t("comp","metadata");
    s("x-ms-lease-id",leaseId.a());
    AddMetadataHeaders(metadata);
    
    d(url.a(),5,"");
  }

  /// <summary>
  /// Resizes the specified page blob.
  /// </summary>
  /// <param name="pageBlob">BlobName</param>
  /// <param name="newSize">NewSize</param>
  /// <param name="sequenceNumAction">SequenceNumAction</param>
  /// <param name="newSequenceNum">NewSequenceNum</param>
  public void a(string pageBlob, long newSize, int sequenceNumAction, long newSequenceNum)
  {
    CheckContainer();
    c(pageBlob, "PageBlob must be specified when calling this method.", true);
    // NewSize -1 leaves the size unchanged; any other value must be a non-negative multiple of
    // 512.
    if (newSize != -1 && (newSize < 0 || newSize % (long)512 != (long)0))
    {
      throw new ics200ee((int)202,"NewSize must be -1, or a value that is greater than or equal to 0 and a multiple of 512.");
    }
    if (sequenceNumAction < 0 || sequenceNumAction > 3)
    {
      throw new ics200ee((int)202,"SequenceNumAction must be 0, 1, 2, or 3.");
    }
    // SequenceNumAction 0 sends nothing, 1 sends increment, 2 update and 3 max; only 2 and 3 carry
    // newSequenceNum.
    if (sequenceNumAction >= 2 && newSequenceNum < (long)0)
    {
      throw new ics200ee((int)202,"When SequenceNumAction is 2 or 3, NewSequenceNum must be a value in the range 0 to 2^63 - 1.");
    }
    ics200d0 url = new ics200d0();
    
    BuildUrl(containerName.a(),pageBlob,url);
    t("comp","properties");
    s("x-ms-lease-id",leaseId.a());
    s("If-Match",ifMatch.a());
    
    if (newSize != -1)
    {
      base.d("x-ms-blob-content-length",newSize);
    }
    if (sequenceNumAction != 0)
    {
      FormatSequenceNumberAction(sequenceNumAction,base.af);
      r("x-ms-sequence-number-action",base.af.a());
      if (sequenceNumAction >= 2)
      {
        base.d("x-ms-blob-sequence-number",newSequenceNum);
      }
    }
    
    d(url.a(),5,"");
  }

/// <summary>
/// Sends each entry under an x-ms-meta- name, keeping a name that already has the prefix; so
/// "owner" and "x-ms-meta-owner" both go out as x-ms-meta-owner.
/// </summary>
private void AddMetadataHeaders(j2cs.ics200c entries)
    {
      ics200mq entry;
      ics200d0 name = new ics200d0();
      for (int index = 0; index < entries.a(); index++)
      {
            
        entry = (ics200mq) entries.c(index);
        name.e(entry.a());
        if (!(name.i("x-ms-meta-")))
        {
          name.e("x-ms-meta-");
          name.d(entry.a());
        }
        r(name.a(),entry.b());
      }
    }

    private void BuildUrl(string container, string blob, ics200d0 url)
    {
      if (account.d() == 0)
      {
        throw new ics200ee((int)603,"Account must be set.");
      }
      
      url.e((useSSL) ? "https://" : "http://");
      url.d(account.a());
      url.d(".blob");
      url.d(endpoint.a());
      url.a('/');
      if (b1(container) > 0)
      {
        url.d(container);
        // A blob is added only under a container, and its name goes through ics200ms.a on its way
        // into url.
        if (b1(blob) > 0)
        {
          url.a('/');
          ics200ms.a(blob,url);
        }
      }
      // The shared access signature comes last, after the path.
      AppendSharedAccessSignature(url);
    }

    /// <summary>
    /// Parses a list such as "C:id1,U:id2,L:id3" into blocks of types 0, 1 and 2. An empty string
    /// leaves blocks unchanged; otherwise blocks is cleared and rebuilt.
    /// </summary>
    private void LoadBlockListString(string blockList)
    {
      if (b1(blockList) == 0)
      {
        return ;
      }
      ics200d1 items = new ics200d1();
      a(blockList,blockListSeparator.a(),items,false,false,true);
      if (items.a() == 0)
      {
        throw new ics200ee((int)202,"Malformed block list string.");
      }
      blocks.Clear();
      for (int index = 0; index < items.a(); index++)
      {
        string item = items.a(index);
        int blockType;
        if (e(("C:"),item,2) == 0)
        {
          blockType = 0;
        }
        else if (e(("U:"),item,2) == 0)
        {
          blockType = 1;
        }
        else if (e(("L:"),item,2) == 0)
        {
          blockType = 2;
        }
        else
        {
          throw new ics200ee((int)202,"Malformed block list string; each item must begin with \"C:\", \"U:\", or \"L:\".");
        }
        // An item that is only "C:" carries no id and is rejected.
        if (b1(item) <= 2)
        {
          throw new ics200ee((int)202,"Malformed block string; each item must include a block Id.");
        }
        b(item.Substring(2),blockType);
      }
    }

    /// <summary>
    /// Returns the first entry that has no snapshot and whose name matches, or null.
    /// </summary>
    private ics200mk FindBlob(string name)
    {
      for (int index = 0; index < blobs.a(); index++)
      {        
        ics200mk item = (ics200mk)blobs.c(index);
        if (b1(item.w()) == 0 && ab(name, item.u()) == 0)
        {
          return item;
        }
      }
      return null;
    }

    /// <summary>
    /// Fetches the properties of a blob or snapshot and fills item from the response headers; both
    /// w and the existence read in f use it.
    /// </summary>
    protected internal void b(string blob, string snapshot, ics200mk item)
    {
      ics200d0 url = new ics200d0();
      BuildUrl(containerName.a(),blob,url);
      u("snapshot",snapshot);
      d(url.a(),3,"");
      ReadBlobProperties(blob,snapshot,item);
    }

    /// <summary>
    /// Any value other than AppendBlob or PageBlob, including an empty one, maps to 0, the
    /// block-blob type.
    /// </summary>
    private int ParseBlobType(string value)
    {
      if (ab(value,"AppendBlob") == 0)
      {
        return 2;
      }
      else if (ab(value,"PageBlob") == 0)
      {
        return 1;
      }
      return 0;
    }

    private void FormatBlobType(int blobType,ics200d0 result)
    {
      if (blobType == 1)
      {
        result.e("PageBlob");
      }
      else if (blobType == 2)
      {
        
        result.e("AppendBlob");
      }
      else
      {
        result.e("BlockBlob");
      }
    }

    /// <summary>
    /// Only type 2 has different wording in the two forms: "all" in the query and "Latest" in a
    /// commit body.
    /// </summary>
    private void FormatBlockListType(int blockListType,bool forQuery,ics200d0 result)
    {
      if (blockListType == 1) 
      {
        result.e((forQuery) ? "uncommitted" : "Uncommitted");
      }
      else if (blockListType == 2)
      {
        result.e((forQuery) ? "all" : "Latest");
      }
      else
      {
        result.e((forQuery) ? "committed" : "Committed");
      }
    }

    private void FormatLeaseAction(int leaseAction,ics200d0 result)
    {
      switch (leaseAction) {
        case 4:
          result.e("break");
          break;
        case 3:
          result.e("release");
          break;
        case 2:
          result.e("change");
          break;
        case 1:
          result.e("renew");
          break;
        default:
          result.e("acquire");
          break;
      }
    }

    /// <summary>
    /// Lease states map to 1 leased, 2 expired, 3 breaking and 4 broken; anything else maps to 0.
    /// </summary>
    private int ParseLeaseState(string value)
    {
      if (ab(value,"broken") == 0)
      {
        return 4;
      }
      else if (ab(value,"breaking") == 0)
      {
        return 3;
      }
      else if (ab(value,"expired") == 0)
      {
        return 2;
      }
      else if (ab(value,"leased") == 0)
      {
        return 1;
      }
      return 0;
    }

    /// <summary>
    /// "container" maps to 2 and "blob" to 1; any other value, including an empty one, maps to 0.
    /// </summary>
    private int ParsePublicAccess(string value)
    {
      if (ab(value,"container") == 0)
      {
        return 2;
      }
      else if (ab(value,"blob") == 0)
      {
        return 1;
      }
      return 0;
    }

    /// <summary>
    /// Action 0 empties result; r is only called with it for non-zero actions.
    /// </summary>
    private void FormatSequenceNumberAction(int action,ics200d0 result)
    {
      switch(action)
      {
        case 3:result.e("max");break;
        case 2:result.e("update");break;
        case 1:result.e("increment");break;
        default:
          result.c();
          break;
      }
    }

    /// <summary>
    /// Positions are 1-based. Id is read for every identifier, while Expiry, Permission and Start
    /// are set only when present.
    /// </summary>
    private void ParseAccessPolicies()
    {
      if (al("/SignedIdentifiers"))
      {
        int count = bv();
        for (int position = 1; position <= count; position++)
        {
          ics200mi policy = new ics200mi();
          b("/SignedIdentifiers", position, "/Id");
          policy.b(b0());
          if (c("/SignedIdentifiers", position, "/AccessPolicy/Expiry"))
          {
            policy.a(b0());
          }
          if (c("/SignedIdentifiers", position, "/AccessPolicy/Permission"))
          {
            policy.c(b0());
          }
          if (c("/SignedIdentifiers", position, "/AccessPolicy/Start"))
          {
            policy.d(b0());
          }
          accessPolicies.Add(policy);
        }
      }
    }

    /// <summary>
    /// Fills item from the response headers; the blob name and snapshot come from the arguments,
    /// and the container from the current Container property.
    /// </summary>
    private void ReadBlobProperties(string blob, string snapshot, ics200mk item)
    {
      item.a();
      item.a(at("x-ms-access-tier"));
      item.b(at("x-ms-access-tier-change-time"));
      item.a((ac("true",at("x-ms-access-tier-inferred")) == 0));
      item.c(at("x-ms-archive-status"));
      item.d(at("Cache-Control"));
      item.e(containerName.a());
      item.f(at("Content-Disposition"));
      item.g(at("Content-Encoding"));
      item.h(at("Content-Language"));
      item.a(b3(at("Content-Length")));
      item.i(at("Content-MD5"));
      item.j(at("Content-Type"));
      item.k(at("x-ms-creation-time"));
      item.l(at("ETag"));
      item.b((ac("locked",at("x-ms-lease-status")) == 0));
      item.c((ac("infinite",at("x-ms-lease-duration")) == 0));
      item.a(ParseLeaseState(at("x-ms-lease-state")));
      item.m(at("Last-Modified"));
      item.n(blob);
      item.o(snapshot);
      item.c(ParseBlobType(at("x-ms-blob-type")));
      // The sequence number is read only for page blobs (type 1).
      if (item.z() == 1)
      {
        item.b(b3(at("x-ms-blob-sequence-number")));
      }
    }

    /// <summary>
    /// Walks the children of /EnumerationResults/Blobs. Blob entries become items and fire
    /// BlobList, while BlobPrefix entries, which appear when a delimiter groups names, fire
    /// PrefixList.
    /// </summary>
    private void ParseBlobList()
    {
      ics200d0 listContainer = new ics200d0();
      // The container name from the response is used when present; otherwise the current Container
      // property is used.
      if (!b("/EnumerationResults", "ContainerName", listContainer))
      {
        listContainer.a(containerName);
      }
      
      aj("/EnumerationResults/Blobs");
      int count = bv();
      ics200d0 path = new ics200d0();
      for (int position = 1; position <= count; position++)
      {
        e("/EnumerationResults/Blobs", position);
        if (ab("Blob",bw()) == 0)
        {
          path.e(by());
          ics200mk item = new ics200mk();
          item.e(listContainer.a());
          if (m(path.a(), "/Properties/AccessTier"))
          {
            item.a(b0());
          }
          if (m(path.a(), "/Properties/AccessTierChangeTime"))
          {
            item.b(b0());
          }
          if (m(path.a(), "/Properties/AccessTierInferred"))
          {
            item.a(b4());
          }
          if (m(path.a(), "/Properties/ArchiveStatus"))
          {
            item.c(b0());
          }
          if (m(path.a(), "/Properties/Cache-Control"))
          {
            item.d(b0());
          }
          if (m(path.a(), "/Properties/Content-Disposition"))
          {
            item.f(b0());
          }
          if (m(path.a(), "/Properties/Content-Encoding"))
          {
            item.g(b0());
          }
          if (m(path.a(), "/Properties/Content-Language"))
          {
            item.h(b0());
          }
          if (m(path.a(), "/Properties/Content-Length"))
          {
            item.a(b6());
          }
          if (m(path.a(), "/Properties/Content-MD5"))
          {
            item.i(b0());
          }
          if (m(path.a(), "/Properties/Content-Type"))
          {
            item.j(b0());
          }
          if (m(path.a(), "/Properties/Creation-Time"))
          {
            item.k(b0());
          }
          if (m(path.a(), "/Properties/Etag"))
          {
            item.l(b0());
          }
          if (m(path.a(), "/Properties/LeaseStatus"))
          {
            item.b((ab("locked",b0()) == 0));
          }
          if (m(path.a(), "/Properties/LeaseDuration"))
          {
            item.c((ab("infinite",b0()) == 0));
          }
          if (m(path.a(), "/Properties/LeaseState"))
          {
            item.a(ParseLeaseState(b0()));
          }
          if (m(path.a(), "/Properties/RemainingRetentionDays"))
          {
            item.b(b5());
          }
          if (m(path.a(), "/Properties/Last-Modified"))
          {
            item.m(b0());
          }
          if (m(path.a(), "/Name"))
          {
            item.n(b0());
          }
          if (m(path.a(), "/Properties/x-ms-blob-sequence-number"))
          {
            item.b(b6());
          }
          if (m(path.a(), "/Snapshot"))
          {
            item.o(b0());
          }
          if (m(path.a(), "/Deleted"))
          {
            item.d(b4());
          }
          if (m(path.a(), "/Properties/DeletedTime"))
          {
            item.p(b0());
          }
          if (m(path.a(), "/Properties/BlobType"))
          {
            item.c(ParseBlobType(b0()));
          }
          blobs.Add(item);
          FireBlobList(item.u(),item.g(),item.z(),item.w(),item.k(),item.m(),item.n(),item.t(),item.o(),item.x(),item.p(),item.r());
          // Metadata entries are read only when listWithMetadata requested them, and entries named
          // x-ms-invalid-name are skipped.
          if (listWithMetadata)
          {
            if (m(path.a(), "/Metadata"))
            {
              if (bv() > 0)
              {
                path.e(by());
                for (int entryCount = bv(), entry = 1; entry <= entryCount; entry++)
                {
                  e(path.a(), entry);
                  if (!(ab("x-ms-invalid-name",bw()) == 0))
                  {
                    FireMetadataList(item.g(), item.u(), item.w(), bw(), b0());
                  }
                }
              }
            }
          }
        }
        else if (ab("BlobPrefix",bw()) == 0)
        {
          b("/EnumerationResults/Blobs", position, "/Name");
          if (storePrefixList)
          {
            prefixList.a(b0());
          }
          FirePrefixList(b0());
        }
      }
    }

    /// <summary>
    /// Committed entries get type 0 and uncommitted entries type 1; blocks is cleared first so it
    /// reflects only this response.
    /// </summary>
    private void ParseBlockListResponse()
    {
      blocks.Clear();
      ParseBlocks("/BlockList/CommittedBlocks", 0);
      ParseBlocks("/BlockList/UncommittedBlocks", 1);
    }

    private void ParseBlocks(string path, int blockType)
    {
      if (al(path))
      {
        for (int count = bv(), position = 1; position <= count; position++)
        {
          ics200ml block = new ics200ml();
          b(path, position, "/Name");
          // With encodeBlockIds, each Name passes through base.af.k() before it is stored, the
          // counterpart of the encoding applied when blocks are sent.
          if (encodeBlockIds)
          {
            base.af.e(b0());
            base.af.k();
            block.a(base.af.a());
          }
          else
          {
            block.a(b0());
          }
          b(path, position, "/Size");
          block.a(b5());
          block.b(blockType);
          blocks.Add(block);
          FireBlockList(block.b(), block.d(), block.c());
        }
      }
    }

    /// <summary>
    /// Reads the same kind of lease and ETag headers as ReadBlobProperties, plus the immutability,
    /// legal-hold and public-access values of a container.
    /// </summary>
    private void ReadContainerProperties(string name, ics200mm item)
    {
      item.a();
      item.a(at("ETag"));
      item.a((ac("true",at("x-ms-has-immutability-policy")) == 0));
      item.b((ac("true",at("x-ms-has-legal-hold")) == 0));
      item.c((ac("locked",at("x-ms-lease-status")) == 0));
      item.d((ac("infinite",at("x-ms-lease-duration")) == 0));
      item.a(ParseLeaseState(at("x-ms-lease-state")));
      item.b(at("Last-Modified"));
      item.c(name);
      item.b(ParsePublicAccess(at("x-ms-blob-public-access")));
    }

    /// <summary>
    /// Mirrors ParseBlobList for containers. It only adds to containers, and a3 decides whether the
    /// collection is cleared first.
    /// </summary>
    private void ParseContainerList()
    {
      aj("/EnumerationResults/Containers");
      int count = bv();
      ics200d0 path = new ics200d0();
      for (int position = 1; position <= count; position++)
      {
        e("/EnumerationResults/Containers", position);
        path.e(by());
        ics200mm item = new ics200mm();
        if (m(path.a(), "/Properties/Etag"))
        {
          item.a(b0());
        }
        if (m(path.a(), "/Properties/HasImmutabilityPolicy"))
        {
          item.a(b4());
        }
        if (m(path.a(), "/Properties/HasLegalHold"))
        {
          item.b(b4());
        }
        if (m(path.a(), "/Properties/LeaseStatus"))
        {
          item.c((ab("locked",b0()) == 0));
        }
        if (m(path.a(), "/Properties/LeaseDuration"))
        {
          item.d((ab("infinite",b0()) == 0));
        }
        if (m(path.a(), "/Properties/LeaseState"))
        {
          item.a(ParseLeaseState(b0()));
        }
        if (m(path.a(), "/Properties/Last-Modified"))
        {
          item.b(b0());
        }
        if (m(path.a(), "/Name"))
        {
          item.c(b0());
        }
        if (m(path.a(), "/Properties/PublicAccess"))
        {
          item.b(ParsePublicAccess(b0()));
        }
        containers.Add(item);
        FireContainerList(item.i(),item.h(),item.b(),item.e(),item.g());
        if (listWithMetadata)
        {
          if (m(path.a(), "/Metadata"))
          {
            if (bv() > 0)
            {
              path.e(by());
              for (int entryCount = bv(), entry = 1; entry <= entryCount; entry++)
              {
                e(path.a(), entry);
                if (!(ab("x-ms-invalid-name",bw()) == 0))
                {
                  FireMetadataList(item.i(),"","",bw(),b0());
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Stores the copy state from the last response's headers; copies and w call it.
    /// </summary>
    private void ReadCopyStatus()
    {
      lastCopyId.e(at("x-ms-copy-id"));
      copyProgress.e(at("x-ms-copy-progress"));
      copyStatus.e(at("x-ms-copy-status"));
      copyStatusDesc.e(at("x-ms-copy-status-description"));
    }

    /// <summary>
    /// Collects every x-ms-meta- header into result, dropping the 10-character prefix, so
    /// x-ms-meta-owner is stored as owner.
    /// </summary>
    private void ReadResponseMetadata(j2cs.ics200c result)
    {
      ics200d0 name = new ics200d0();
      j2cs.ics200c headers = d2();
      for (int index = 0; index < headers.a(); index++)
      {
        ics200en header = (ics200en)headers.c(index);
        name.e(header.a());
        if (name.i("x-ms-meta-"))
        {
          name.c(10);
          ics200mq entry = new ics200mq();
          entry.a(name.a());
          entry.b(header.b());
          result.Add(entry);
        }
      }
    }

    /// <summary>
    /// Each PageList child is a page range or a cleared range. The element name sets the cleared
    /// flag, and Start and End give the byte bounds.
    /// </summary>
    private void ParsePageList()
    {
      pageRanges.Clear();
      aj("/PageList");
      for (int count = bv(), position = 1; position <= count; position++)
      {
        ics200mr range = new ics200mr();
        e("/PageList", position);
        range.a(ab("ClearRange",bw()) == 0);
        b("/PageList", position, "/Start");
        range.a(b6());
        b("/PageList", position, "/End");
        range.b(b6());
        pageRanges.Add(range);
      }
    }

    /// <summary>
    /// Sends one block of blob. With encodeBlockIds the id is written into encodedId through
    /// d(blockId, length) instead of being copied as is. That value becomes the blockid query
    /// value, and callers read it back from encodedId.
    /// </summary>
    private void PutBlock(string blob, string blockId, ics200d0 encodedId, ics200lk data)
    {
      ics200d0 url = new ics200d0();
      BuildUrl(containerName.a(),blob,url);
      
      t("comp","block");
      encodedId.c();
      if (encodeBlockIds)
      {
        encodedId.d(blockId,b1(blockId));
      }
      else
      {
        encodedId.e(blockId);
      }
      t("blockid",encodedId.a());
      s("x-ms-lease-id",leaseId.a());

      // Chunk data from hr is sent directly; without chunk data, blobData is uploaded.
      if (data != null)
      {
        hf(url.a(),5,data.b(),data.e(),false);
      }
      else
      {
        UploadData(url.a(),false);
      }

      // The raw id, not encodedId, is added to blocks as uncommitted (type 1), so a later f can
      // encode it again.
      if (autoAddBlocks)
      {
        b(blockId,1);
      }
    }

    /// <summary>
    /// Sends blobData in one request. With useTempFile and data to send, the data may first be
    /// staged in a temporary file, and its length is then taken from that file. The file is deleted
    /// in finally.
    /// </summary>
    private void UploadData(string url, bool useTempFile)
    {
      c0();
      ics200d0 tempFile = new ics200d0();
      bool tempCreated = false;
      long length = base.a(blobData);
      if (useTempFile)
      {
        if (length > (long)0 || base.x != null)
        {
          if (cv())
          {
            f(tempFile);
            a(tempFile.a(),true,blobData,base.x);
            tempCreated = true;
            length = ar(tempFile.a());
          }
        }
      }
      
      bool fromMemory = @as(tempFile.a());
      
      try
      {
        f(length);
        // In-memory data goes straight through hf; otherwise the signer is given the length and
        // the request goes through d.
        if (fromMemory)
        {
          hf(url,5,blobData.b(),blobData.e(),false);
          return ;
        }
        signer.a(length);
        d(url,5,"");
      }
      finally
      {
        c3();
        
        if (tempCreated)
        {
          aq(tempFile.a());
        }
      }
    }

    /// <summary>
    /// Uploads blobData to blob in blocks and commits them. cuo counts bytes already sent (hr adds
    /// each chunk), so a call after an interruption resumes, while cuo 0 means a fresh start that
    /// clears blocks.
    /// </summary>
    private void UploadInBlocks(string blob, long length)
    {
      ics200d0 tempFile = new ics200d0();
      bool tempCreated = false;
      bool oldSendMetadata = sendMetadataOnPutBlockList;
      bool oldEncodeBlockIds = encodeBlockIds;
      try
      {
        base.aa=true;
        c5();
        // When cuo is not below length, nothing is left to send and only the commit runs.
        if (cuo < length)
        {
          if (cuo == (long)0)
          {
            blocks.Clear();
          }
          if (length > (long)0 || base.x != null)
          {
            if (cv())
            {
              f(tempFile);
              a(tempFile.a(),true,blobData,base.x);
              tempCreated = true;
              length = ar(tempFile.a());
            }
          }
          // Tells hr which blob the chunks belong to.
          blockUploadBlob.e(blob);
          a(length,blobData,tempFile.a());
        }
        // For the commit, metadata follows sendMetadata and ids are encoded, because hr always
        // sends encoded ids; finally restores both settings.
        sendMetadataOnPutBlockList = sendMetadata;
        encodeBlockIds = true;
        // An empty list string makes f commit the blocks gathered during the chunk uploads.
        f(blob,"");
        // Reset only after a successful commit, so a failure leaves cuo in place for a later
        // resume.
        cuo = (long)0;
      }
      finally
      {
        sendMetadataOnPutBlockList = oldSendMetadata;
        encodeBlockIds = oldEncodeBlockIds;
        base.aa=false;
        blockUploadBlob.c();
        if (tempCreated)
        {
          aq(tempFile.a());
        }
        hs();
      }
    }

    /// <summary>
    /// Most operations call this first; it raises error 604 when Container is empty.
    /// </summary>
    private void CheckContainer()
    {
      if (containerName.d() == 0)
      {
        throw new ics200ee((int)604,"The Container property must be set before calling this method.");
      }
    }

    /// <summary>
    /// Runs for each chunk during UploadInBlocks. It makes a block id with i(blockId), sends the
    /// chunk as a block with auto-add and encoding forced on, and adds the chunk length to cuo.
    /// Both flags are restored even if the upload throws.
    /// </summary>
    protected internal override void hr(ics200lk data,long offset)
    {
      bool oldAutoAddBlocks = autoAddBlocks;
      bool oldEncodeBlockIds = encodeBlockIds;
      autoAddBlocks = encodeBlockIds = true;
      try
      {
        ics200d0 blockId = new ics200d0();
        i(blockId);
        PutBlock(blockUploadBlob.a(),blockId.a(),base.af,data);
        cuo += data.e();        
      }
      finally
      {
        autoAddBlocks = oldAutoAddBlocks;
        encodeBlockIds = oldEncodeBlockIds;
      }
    }

    /// <summary>
    /// With skipExisting false every stored pair is added; with true, names already present in
    /// base.z are left out.
    /// </summary>
    private void AddQueryParameters(bool skipExisting)
    {
      for (int index = 0; index < queryParameters.a(); index++)
      {
        ics200lu parameter = (ics200lu)queryParameters.c(index);
        if (!skipExisting || !a(base.z,parameter.a()))
        {
          t(parameter.a(),parameter.b());
        }
      }
    }

    /// <summary>
    /// Adds SharedAccessSignature to url when it is set. Only the part after any '?' in the
    /// signature is used, so values with or without a leading '?' both work. The joiner is '?' or
    /// '&amp;' depending on whether url already has one.
    /// </summary>
    private void AppendSharedAccessSignature(ics200d0 url)
    {
      if (b1(at()) > 0)
      {
        ics200d0 signature = new ics200d0();
        
        signature.e(at());
        int position = signature.b('?');
        if (position > -1)
        {
          signature.c(position + 1);
        }
        position = url.b('?');
        if (position == -1)
        {
          url.d("?");
        }
        else
        {
          url.d("&");
        }
        url.d(signature.a());
      }
    }

    private void NormalizeUrl(string url, ics200d0 result)
    {
      result.e(url);
      result.f();
      int queryStart = result.b('?');
      if (queryStart > -1)
      {
        ics200d1 pairs = new ics200d1();
        b(result.d(queryStart + 1),"&",pairs);
        result.a(0, queryStart);
        ics200d0 name = new ics200d0();
        ics200d0 value = new ics200d0();
        for (int index = 0; index < pairs.a(); index++)
        {
          name.e(pairs.a(index));
          int separator = name.b('=');
          // A piece with no '=', or with '=' as its last character, is kept whole as the name with
          // an empty value.
          if (separator < 0 || separator >= name.d() - 1)
          {
            value.c();
          }
          else
          {
            // A piece that starts with '=' has no name and is dropped.
            if (separator <= 0) 
            {
              continue;
            }
            value.e(name.d(separator + 1));
            value.l();
            name.a(0, separator);
          }
          
          t(name.a(),value.a());
        }
      }
      // All pairs, including those from AddQueryParameters, follow the base URL; the first is
      // joined with '?' and the rest with '&'.
      ics200lu parameter;
      for (int index = 0; index < base.z.a(); index++)
      {
        parameter = (ics200lu) base.z.c(index);
        
        result.a((index > 0) ? '&' : '?');
        result.n(parameter.a());
        result.a('=');
        result.n(parameter.b());
      }
    }

    /// <summary>
    /// Adds x-ms-version, then the CustomHeaders text, one header per CRLF-separated line. A line
    /// with a colon starts a header, and a following line without one is joined to it with a space,
    /// so "X-A: 1\r\n 2" gives X-A the value 1 2. Lines without a colon before any header are
    /// ignored.
    /// </summary>
    private void AddRequestHeaders()
    {
      ics200d0 line = new ics200d0();

      r("x-ms-version","2019-02-02");
            
      ics200ll lines = new ics200ll();
      ics200lu header = null;
      lines.a(customHeaders.a(),"\r\n");
      lines.a(true);
      
      while (lines.d())
      {
        line.e(lines.c());
        int colon = line.b(':');
        if (colon >= 0)
        {
          header = new ics200lu();
          header.a(line.a(),colon);
          line.h(colon + 1);
          line.e();
          header.b(line.a());
          base.y.Add(header);
        }
        else if (header != null)
        {
          line.e();
          header.c(" ");
          header.c(line.a());
        }
      }
    }

    /// <summary>
    /// An explicit Authorization value is used as is. Otherwise the signer builds the signature
    /// from the method, URL, query pairs and headers, so all of them must be in place before this
    /// runs.
    /// </summary>
    private void SetAuthorization(int method,string url)
    {
      if (authorization.d() == 0)
      {
        ics200d0 methodName = new ics200d0();
        ics200d0 signature = new ics200d0();
        
        g(method,methodName);
        signer.a(account.a(),accessKey.a());
        signer.a(methodName.a(),url,base.z,base.y,signature);
        ba(signature.a());
      }
      else
      {
        ba(authorization.a());
      }
    }

    /// <summary>
    /// Joins the collected headers as "Name: value" lines, each ending in CRLF.
    /// </summary>
    private void SetHeaderString()
    {
      ics200d0 headers = new ics200d0();
      ics200lu header = null;
      for (int index = 0; index < base.y.a(); index++)
      {
        header = (ics200lu)base.y.c(index);
        headers.d(header.a());
        headers.d(": ");
        headers.d(header.b());
        headers.d("\r\n");
      }
      base.bd(headers.a());
    }

    /// <summary>
    /// Sends one request, and the order of steps matters: first the query pairs and URL, then the
    /// headers, then the length for the signer, then the authorization that covers all of them.
    /// Only after that are the header string, URL and body handed to the base class.
    /// </summary>
    protected internal override void hf(string url,int method,byte[] data,int length,bool flag)
    {
      // A negative length means the whole array is sent.
      if (length < 0)
      {
        length = data.Length;
      }
      try
      {
        ics200d0 fullUrl = new ics200d0();
        
        AddQueryParameters(false);
        NormalizeUrl(url,fullUrl);
        
        AddRequestHeaders();
        if (length > 0)
        {
          signer.a((long)length);
        }
        SetAuthorization(method,fullUrl.a());
        
        SetHeaderString();
        base.a6(fullUrl.a());
        a(data,0,length);
        a(method,flag);
      }
      finally
      {
        // c5 is skipped while base.aa is set, so a chunked upload keeps its state until
        // UploadInBlocks finishes; c4 and hs always run.
        if (!base.aa)
        {
          c5();
        }
        c4();
        hs();        
      }
    }

    /// <summary>
    /// Clears the authorization and the other per-request strings after the base reset, so nothing
    /// carries over into the next request.
    /// </summary>
    protected internal override void hs()
    {
      base.hs();
      ba("");
      base.a7("");
      base.bd("");
      au("");
    }

    /// <summary>
    /// Builds an error from the x-ms-error-code header and returns without throwing when there is
    /// no code. Failures while reading the message are ignored. AuthenticationFailed maps to error
    /// 603 and other codes to 600.
    /// </summary>
    protected internal override void ht()
    {
      string errorCode = at("x-ms-error-code");
      if (b1(errorCode) <= 0)
      {
        return ;
      }
      ics200d0 message = new ics200d0();
      try
      {
        message.c("Server Error [%s]: ",new object[]{errorCode});
        message.d(a5(dx()));
      }
      catch (Exception)
      {
      }
      if (message.d() > 0)
      {
        if (message.l("AuthenticationFailed")) throw new ics200ee((int)603,message.a());
        throw new ics200ee((int)600,message.a());
      }
    }

    /// <summary>
    /// Builds an error from an XML error body: the Code, then the Message, Reason, HeaderName and
    /// QueryParameterName when present. If parsing fails, the message falls back to response.b().
    /// It always throws: error 603 for AuthenticationFailed, 600 otherwise.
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
        message.c("Server Error [%s]",new object[]{b0()});
        if (al("/Error/Message"))
        {
          message.d(": ");
          message.d(b0());
        }
        if (al("/Error/Reason"))
        {
          message.d(" (Reason: ");
          message.d(b0());
          message.a(')');
        }
        if (al("/Error/HeaderName"))
        {
          message.d(" (HeaderName: ");
          message.d(b0());
          message.a(')');
        }
        if (al("/Error/QueryParameterName"))
        {
          message.d(" (QueryParameterName: ");
          message.d(b0());
          message.a(')');
        }
      }
      catch (Exception)
      {
        message.c(response.b());
      }
      if (message.l("AuthenticationFailed")) throw new ics200ee((int)603,message.a());
      throw new ics200ee((int)600,message.a());
    }

  /// <summary>
  /// Fired for each blob during a listing of blobs and snapshots or when GetBlob completes.
  /// </summary>
  /// <param name="name">The name of the blob.</param>
  /// <param name="container">The name of the container.</param>
  /// <param name="blobType">The type of the blob.</param>
  /// <param name="snapshot">The blob snapshot.</param>
  /// <param name="contentLength">The length of the content.</param>
  /// <param name="contentType">The type of the content.</param>
  /// <param name="createdTime">The time the blob was created.</param>
  /// <param name="modifiedTime">The time the blob was modified.</param>
  /// <param name="eTag">The HTTP ETag.</param>
  /// <param name="softDeleted">Whether the blob has been soft-deleted.</param>
  /// <param name="isLeased">Whether the blob is leased.</param>
  public void FireBlobList(string name,string container,int blobType,string snapshot,long contentLength,string contentType,string createdTime,string modifiedTime,string eTag,bool softDeleted,bool isLeased,int leaseState)
  {
    // Events reach the owner only when it implemented IAzureblobEvents at construction.
    if (events != null) events.FireBlobList(name,container,blobType,snapshot,contentLength,contentType,createdTime,modifiedTime,eTag,softDeleted,isLeased,leaseState);
  }

  /// <summary>
  /// Fired for blocks during listing of a blob's blocks.
  /// </summary>
  /// <param name="id">The ID of block.</param>
  /// <param name="blockType">The type of the block.</param>
  /// <param name="size">The size of the block.</param>
  public void FireBlockList(string id,int blockType,int size)
  {
    if (events != null) events.FireBlockList(id,blockType,size);
  }

  /// <summary>
  /// Fired for each container during a listing of containers.
  /// </summary>
  /// <param name="name">The name of the container.</param>
  /// <param name="eTag">The ETag.</param>
  /// <param name="isLeased">Whether the container is leased.</param>
  public void FireContainerList(string name,string modifiedTime,string eTag,bool isLeased,int leaseState)
  {
    if (events != null) events.FireContainerList(name,modifiedTime,eTag,isLeased,leaseState);
  }

  public override void FireFragmentComplete(int fragmentNumber,int fragmentCount,bool[] interrupt)
  {
    if (events != null) events.FireFragmentComplete(fragmentNumber,fragmentCount,interrupt);
  }

  /// <summary>
  /// Fired for each blob metadata with which it was obtained during listing.
  /// </summary>
  /// <param name="container">The name of the container.</param>
  /// <param name="blob">The name of the blob.</param>
  /// <param name="snapshot">The blob snapshot.</param>
  /// <param name="name">The name of the metadata attribute.</param>
  /// <param name="value">The value of the metadata attribute.</param>
  public void FireMetadataList(string container,string blob,string snapshot,string name,string value)
  {
    if (events != null) events.FireMetadataList(container,blob,snapshot,name,value);
  }

  /// <summary>
  /// Fired for each prefix in a listing of blobs using a delimiter.
  /// </summary>
  /// <param name="prefix">Blob prefix</param>
  public void FirePrefixList(string prefix)
  {
    if (events != null) events.FirePrefixList(prefix);
  }


}

}
