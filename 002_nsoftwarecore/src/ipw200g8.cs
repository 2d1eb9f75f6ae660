/*
 * Builds a MIME mail message around an HTML body. HTML is loaded from a string, stream or file and
 * is either copied as-is or, when parseHtml is set, fed through htmlParser. The parser's callbacks
 * on this object rebuild the HTML into htmlText, derive a whitespace-collapsed plainText version,
 * and rewrite local image, stylesheet and background references to cid: links, collecting them in
 * images and relatedFiles. h() puts the plain and HTML text into a multipart/alternative. When
 * images, attachments or related files exist, that alternative becomes part 0 of an outer
 * multipart, written to a temp file or to memory. DoAction(1) prepares the message if needed,
 * calls i(3) and then cleans up.
 */
using System;
using System.IO;
using nsoftware.core.j2cs;
namespace nsoftware.core {
/// <summary>
/// Also acts as the event sink for htmlParser through IXmlpEvents.
/// </summary>
internal class ipw200g8 : ipw200kb, IXmlpEvents {
  
  /// <summary>
  /// 0 when idle. It is set to the running action inside the lock on base.s, so a second
  /// DoAction(1) fails with error 166 until the first one finishes.
  /// </summary>
  private int currentAction;
  private bool useTempFile = true;
  private bool overrideFilename;
  private bool parseHtml;
  /// <summary>
  /// True between PRE start and end tags; whitespace is then copied into plainText instead of being
  /// collapsed.
  /// </summary>
  private bool inPre;
  /// <summary>
  /// Set between Style tags; together with removeStyleContent it suppresses character data in both
  /// outputs.
  /// </summary>
  private bool inStyle;
  /// <summary>
  /// Set by h(). DoAction skips h() when this is already true and clears it after every run.
  /// </summary>
  private bool messagePrepared;
  /// <summary>
  /// Last BASE HREF seen while parsing. Relative references are combined with it, and a remote base
  /// makes relative references count as remote.
  /// </summary>
  private string baseHref = "";
  private bool convertImgDataToCid;
  private bool removeStyleContent;
  /// <summary>
  /// Entries keyed by file name or data-image id; each becomes an inline part with a Content-ID.
  /// </summary>
  private ipw200g images = new ipw200g();
  private ipw200g relatedFiles = new ipw200g();
  private ipw200g attachments = new ipw200g();
  /// <summary>
  /// Created by h() when g() is true and deleted by DoAction after the action.
  /// </summary>
  protected internal ipw200e tempFile;
  /// <summary>
  /// Also serves as the message text returned by eb() and replaced by ec().
  /// </summary>
  private ipw200q plainText;
  private ipw200q htmlText;
  private ipw200r htmlStream;
  private ipw200lh htmlParser;
  private IHtmlmailerEvents events;
  
  public ipw200g8(Object owner, Object context) : base(owner, context)
  {
    if (owner is IHtmlmailerEvents)
      events = (IHtmlmailerEvents) owner;
    // InitState builds the parser, so it must run before any HTML is loaded.
    InitState();
  }
  
  private void InitState() {
    currentAction = 0;
    useTempFile = true;
    overrideFilename = false;
    parseHtml = false;
    inPre = false;
    inStyle = false;
    messagePrepared = false;
    baseHref = "";
    images = new ipw200g();
    relatedFiles = new ipw200g();
    attachments = new ipw200g();
    tempFile = null;
    plainText = null;
    htmlText = null;
    mimeHeaders = "";
    currentDirectory = "";
    htmlFile = "";
    htmlString = "";
    tempFilePath = "";
    messageTextEncoding = 1;
    removeStyleContent = false;
    outerMimeContentType = "";
    htmlStream = null;
    htmlParser = null;
    plainText = new ipw200q();
    htmlText = new ipw200q();
    // The parser reports back to this instance through the IXmlpEvents callbacks below.
    htmlParser = new ipw200lh(this, base.s);
    htmlParser.b4("HTMLComments=true");
    htmlParser.b4("ValidateLessThanSign=false");
  }
  
  /// <summary>
  /// Resets the whole state, including attachments, image and related-file lists, both text buffers
  /// and the parser.
  /// </summary>
  public override void dl()
  { InitState();
  }
  
  /// <summary>
  /// Disposes the parser before the base class is disposed.
  /// </summary>
  public override void hy(bool disposing) {
    if (htmlParser != null)
      htmlParser.Dispose();
    base.hy(disposing);
  }
  
  /// <summary>
  /// Rebinding the owner also rebinds the event target when the owner implements IHtmlmailerEvents.
  /// </summary>
  public override void eg(Object owner) {
    if (owner is IHtmlmailerEvents)
      events = (IHtmlmailerEvents) owner;
    base.eg(owner);
  }
  
  private string mimeHeaders = "";
  private string currentDirectory = "";
  private string htmlFile = "";
  private string htmlString = "";
  private string tempFilePath = "";
  private int messageTextEncoding = 1;
  private string outerMimeContentType = "";
  
  public override void d6()
  { DoAction(1);
  }
  
  public override void d7()
  { DoAction(0);
  }
  
  /// <summary>
  /// mimeHeaders is filled by h() with the outer part headers, so these headers are only complete
  /// after preparation.
  /// </summary>
  public override string ea() {
    return base.ea() + mimeHeaders;
  }
  
  public string d() {
    return tempFilePath;
  }
  
  public void f(String path) {
    tempFilePath = ipw200pz.t(path);
  }
  
  public string e() {
    return outerMimeContentType;
  }
  
  public void g(String contentType) {
    outerMimeContentType = contentType;
  }
  
  public bool f() {
    return useTempFile;
  }
  
  public void a(bool value) {
    useTempFile = value;
  }
  
  /// <summary>
  /// h() calls this instead of reading useTempFile, so an override changes where the encoded body
  /// goes.
  /// </summary>
  protected internal virtual bool g() {
    return useTempFile;
  }
  
  /// <summary>
  /// Encodes the message body. With a temp file the parts are written to it. Otherwise they go to
  /// an in-memory stream whose content is appended to plainText after the preamble. The output
  /// stream is closed in every case, and errors while closing are ignored.
  /// </summary>
  protected internal void h() {
    ipw200r output = null;
    try {
      if (g()) {
        tempFile = ipw200e.a(tempFilePath);
        try {
          output = ipw200r.a(new ipw200n(ipw200r.a(new ipw200v(tempFile))));
        }
        catch (IOException ) {
          
          throw new ipw200p1(306, "Error creating temporary file.");
        }
      }
      else {
        output = new ipw200s();
      }
      ipw200it alternative = null;
      ipw200it message = new ipw200it(null, base.s);
      // Counts the text body plus one part per image, attachment and related file. For example, 2
      // images, 1 attachment and no related files give 4, with the images at parts 1-2 and the
      // attachment at part 3.
      int partCount = 1 + images.ad() + attachments.ad() + relatedFiles.ad();
      // With no HTML and nothing to attach, the plain text is the whole body and the current
      // headers are passed to ac().
      if (partCount == 1 && htmlText.a() == 0) {
        base.ec(plainText.c());
        ac(ea());
      }
      else {
        message.b4("MaxParts=" + partCount + 3);
        message.w().Clear();
        for (int i = 0; i < partCount; i++)
          message.w().Add(new ipw200ix());
        // Plain text is part 0 and HTML is part 1 of the alternative. Both are converted with
        // base.o and share messageTextEncoding and the charset from base.o.e().
        if (htmlText.a() > 0) {
          alternative = new ipw200it(null, base.s);
          alternative.w().Add(new ipw200ix());
          alternative.w().Add(new ipw200ix());
          alternative.e9(fw());
          alternative.c("multipart/alternative");
          alternative.a(0, base.o.f(plainText.c()));
          alternative.b(0, "text/plain");
          alternative.a(0, messageTextEncoding);
          alternative.a(1, base.o.f(htmlText.c()));
          alternative.a(1, messageTextEncoding);
          alternative.b(1, "text/html");
          String charset = base.o.e();
          if (charset.Length > 0) {
            alternative.c(0, "charset=\"" + charset + "\"");
            alternative.c(1, "charset=\"" + charset + "\"");
          }
          // With other parts present, the alternative is rendered and embedded as part 0 of the
          // outer message. Otherwise it becomes the top-level body and its headers become
          // mimeHeaders.
          if (partCount > 1) {
            alternative.l();
            message.a(0, alternative.r());
            message.a(0, 4);
            message.f(0, alternative.t());
          }
          else {
            alternative.c(output);
            mimeHeaders = alternative.t();
            base.ec("\r\nThis is a message encoded in MIME format.\r\n\r\n");
            if (g()) {
              bl(tempFile.j());
            }
          }
        }
        else if (partCount > 1) {
          if (base.o.e().Length != 0)
            message.c(0, "charset=\"" + base.o.e() + "\"");
          message.a(0, plainText == null ? ipw200pw.bie : base.o.f(plainText.c()));
          message.b(0, "text/plain");
          message.a(0, messageTextEncoding);
        }
        else
          base.ec(plainText.c());
        // outerMimeContentType overrides the default. Otherwise the presence of images selects
        // multipart/related, and anything else gets multipart/mixed.
        if (partCount > 1) {
          if (outerMimeContentType.Length > 0)
            message.c(outerMimeContentType);
          else if (images.ad() > 0)
            message.c("multipart/related");
          else
            message.c("multipart/mixed");
          // Parts after 0 are numbered in order: images first, then attachments, then related
          // files.
          int part = 1;
          for (int i = 0; i < images.ad(); i++) {
            String fileName = g(i).a();
            fileName = ResolvePath(fileName);
            byte[] data = g(i).c();
            // Images from data: URLs carry their bytes. File-based images must exist on disk, else
            // error 303 is raised.
            if (data != null && data.Length != 0) {
              message.a(part, ((ipw200g7) images.d(i)).c());
              String imageType = ((ipw200g9) images.d(i)).f();
              message.b(part, ipw200pz.c(imageType) ? "image/bmp" : imageType);
            }
            else {
              CheckFileExists(fileName);
              message.e(part, fileName);
            }
            String contentId = g(i).e();
            // The Content-ID is wrapped in angle brackets, matching the bare cid: values written
            // into the HTML.
            message.a(part, "<" + contentId + ">");
            message.d(part, "inline");
            part++;
          }
          for (int i = 0; i < j(); i++) {
            ipw200g parts;
            ipw200gv attachment = (ipw200gv) attachments.e(i);
            // With OverrideFilename set, attachment.o() is copied into j() before the attachment
            // is placed at its part index.
            if (overrideFilename)
              attachment.j(attachment.o());
            parts = message.w();
            parts.a(attachment, part);
            part++;
          }
          for (int i = 0; i < relatedFiles.ad(); i++) {
            String fileName = RelatedFileName(i);
            String contentId = RelatedFileContentId(i, fileName);
            fileName = ResolvePath(fileName);
            CheckFileExists(fileName);
            message.e(part, fileName);
            message.a(part, "<" + contentId + ">");
            message.a(part, 2);
            String extension = "";
            // The extension is taken from the last dot and compared case-sensitively. ".css" files
            // get text/css and encoding 1; other files use their recorded content type and
            // encoding 2.
            if (fileName.LastIndexOf(".") >= 0)
              extension = ipw200pz.a(fileName, fileName.LastIndexOf("."));
            if (extension.Equals(".css")) {
              message.a(part, 1);
              message.b(part, "text/css");
            }
            else {
              message.a(part, 2);
              message.b(part, RelatedFileContentType(i));
            }
            part++;
          }
          message.c(output);
          mimeHeaders = message.t();
          base.ec("\r\nThis is a message encoded in MIME format.\r\n\r\n");
          if (g()) {
            bl(tempFile.j());
          }
        }
      }
      // In memory mode, the encoded parts are appended to the preamble already held in plainText.
      if (!g()) {
        base.ec(base.eb() + ipw200pz.g(((ipw200s) output).b()));
      }
      messagePrepared = true;
    }
    finally
    {
      if (output != null) {
        try {
          output.f4();
        }
        catch (IOException ) {
          
        }
      }
    }
  }
  
  /// <summary>
  /// Action 0 only calls f5(). Action 1 claims currentAction under the lock on base.s, then
  /// releases the lock while the message is prepared and i(3) runs, so concurrent callers see the
  /// busy flag. The finally block always clears messagePrepared and deletes the temp file,
  /// reporting a failure as error 304 through g() instead of throwing. It then resets currentAction
  /// under the lock.
  /// </summary>
  private void DoAction(int action) {
    if (action == 0)
      { f5();
        return;
      }
    if (action != 1)
      return;
    Object lockObject = base.s;
    bool lockTaken = false;
    try {
      System.Threading.Monitor.Enter(lockObject, ref lockTaken);
      if (currentAction != 0)
        throw new ipw200p1(166, "Busy performing current action.");
      e0();
      currentAction = action;
    }
    finally
    {
      if (lockTaken) {
        System.Threading.Monitor.Exit(lockObject);
      }
    }
    try {
      if (!messagePrepared)
        h();
      i(3);
    }
    finally
    {
      messagePrepared = false;
      if (tempFile != null) {
        try {
          tempFile.f();
        }
        catch (Exception ) {
          
          g(new ipw200p1(304, "Could not delete temporary file \"" + tempFile.c() + "\"."));
        }
        tempFile = null;
      }
      lockObject = base.s;
      lockTaken = false;
      try {
        System.Threading.Monitor.Enter(lockObject, ref lockTaken);
        currentAction = 0;
        ff();
        f0();
      }
      finally
      {
        if (lockTaken) {
          System.Threading.Monitor.Exit(lockObject);
        }
      }
    }
  }
  
  protected internal override void d9() {
    if (attachments != null)
      attachments.Clear();
    base.d9();
    mimeHeaders = "";
  }
  
  /// <summary>
  /// Reads or writes named configuration settings. When setting.c() is true, the current value is
  /// returned as text; otherwise the value is stored and "" is returned. Unknown names go to the
  /// base class.
  /// </summary>
  protected internal override String d4(ipw200px setting) {
    if (setting.a("CurrentDirectory")) {
      if (setting.c())
        return n();
      j(setting.e());
    }
    else if (setting.a("TempFilePath")) {
      if (setting.c())
        return d();
      f(setting.e());
    }
    else if (setting.a("OuterMimeContentType")) {
      if (setting.c())
        return e();
      g(setting.e());
    }
    else if (setting.a("OverrideFilename")) {
      if (setting.c())
        return "" + k();
      b(setting.g());
    }
    else if (setting.a("AttachmentType")) {
      // Indexed settings use setting.a() as the attachment index, without the range check done in
      // f(int).
      int index = setting.a();
      if (setting.c())
        return ((ipw200gv) attachments.e(index)).j();
      ((ipw200gv) attachments.e(index)).ef(setting.e());
    }
    else if (setting.a("MessageTextEncoding")) {
      if (setting.c())
        return "" + messageTextEncoding;
      messageTextEncoding = setting.h();
    }
    else if (setting.a("HTMLComments")) {
      // HTMLComments is passed straight to the parser for both reading and writing.
      return htmlParser.d4(setting);
    }
    else if (setting.a("UseTempFile")) {
      if (setting.c())
        return "" + f();
      this.a(setting.g());
    }
    else if (setting.a("AttachmentEncoding")) {
      int index = setting.a();
      if (setting.c())
        return "" + ((ipw200gv) attachments.e(index)).l();
      ((ipw200gv) attachments.e(index)).a(setting.h());
    }
    else if (setting.a("ConvertImgData2CID")) {
      if (setting.c())
        return "" + convertImgDataToCid;
      convertImgDataToCid = setting.g();
    }
    else if (setting.a("RemoveStyleContent")) {
      if (setting.c())
        return "" + removeStyleContent;
      removeStyleContent = setting.g();
    }
    else
      return base.d4(setting);
    return "";
  }
  
  public void a(ipw200r stream) {
    htmlStream = stream;
    LoadHtml();
  }
  
  private void CheckFileExists(String fileName) {
    if (!new ipw200e(fileName).e())
      throw new ipw200p1(303, "File '" + fileName + "' does not exist.");
  }
  
  public ipw200g i() {
    return attachments;
  }
  
  /// <summary>
  /// Validates the index and fills an empty slot with a new attachment, so callers never receive
  /// null.
  /// </summary>
  public ipw200gv e(int index) {
    f(index);
    return (ipw200gv) attachments.d(index);
  }
  
  internal void f(int index) {
    if (index < 0 || index >= attachments.ad())
      throw new ipw200p1(202, "Invalid AttachmentIndex.");
    if (attachments.d(index) == null)
      attachments.a(new ipw200gv(), index);
  }
  
  public int j() {
    return attachments.ad();
  }
  
  /// <summary>
  /// Negative counts are ignored.
  /// </summary>
  private void SetAttachmentCount(int count) {
    if (count >= 0)
      attachments.c(count);
  }
  
  public bool k() {
    return overrideFilename;
  }
  
  public void b(bool value) {
    overrideFilename = value;
  }
  
  /// <summary>
  /// Grows the list by one and names the new last entry. For example, with 2 attachments the count
  /// becomes 3 and index 2 receives the file name.
  /// </summary>
  public void h(String fileName) {
    SetAttachmentCount(j() + 1);
    e(j() - 1).a(fileName);
  }
  
  private void ClearParts() {
    images.Clear();
    relatedFiles.Clear();
  }
  
  /// <summary>
  /// Rebuilds plainText, htmlText, images and relatedFiles from scratch on every load. A non-empty
  /// htmlString takes precedence over htmlStream. If htmlFile is set, it is read afterwards and
  /// appended. Chunks of up to 4096 characters go to the parser when parseHtml is set, otherwise
  /// straight into htmlText. Any IOException becomes error 305.
  /// </summary>
  private void LoadHtml() {
    ClearParts();
    plainText.c(0);
    htmlText.c(0);
    inPre = false;
    inStyle = false;
    baseHref = "";
    htmlParser.h9();
    htmlParser.b3(fu());
    TextReader reader;
    int count;
    char[] buffer = new char[4096];
    try {
      if (htmlString.Length > 0 || htmlStream != null) {
        if (htmlString.Length > 0)
          reader = new StringReader(htmlString);
        else
          reader = ipw200p2.a(htmlStream, base.o.e());
        while ((count = reader.Read(buffer, 0, buffer.Length)) > 0) {
          if (parseHtml)
            htmlParser.a(buffer, 0, count);
          else
            htmlText.a(buffer, 0, count);
        }
      }
      if (htmlFile.Length > 0) {
        ipw200r fileStream = null;
        try {
          fileStream = ipw200r.a(new ipw200m(ipw200r.a(new ipw200u(htmlFile))));
          reader = ipw200p2.a(fileStream, base.o.e());
          while ((count = reader.Read(buffer, 0, buffer.Length)) > 0) {
            if (parseHtml)
              htmlParser.a(buffer, 0, count);
            else
              htmlText.a(buffer, 0, count);
          }
        }
        finally
        {
          try {
            if (fileStream != null)
              fileStream.f4();
          }
          catch (Exception ) {
            
          }
        }
      }
    }
    catch (IOException ) {
      
      throw new ipw200p1(305, "Cannot read file.");
    }
    htmlParser.q(false);
  }
  
  public ipw200g7 g(int index) {
    h(index);
    return (ipw200g7) images.d(index);
  }
  
  internal void h(int index) {
    if (index < 0 || index >= images.ad())
      throw new ipw200p1(202, "Inavlid ImageIndex.");
    if (images.d(index) == null)
      images.a(new ipw200g7(), index);
  }
  
  public ipw200g l() {
    return images;
  }
  
  public String m() {
    return htmlText.c();
  }
  
  public void i(String html) {
    htmlString = html;
    LoadHtml();
  }
  
  public string n() {
    return currentDirectory;
  }
  
  /// <summary>
  /// An empty directory is stored as ".", so relative paths resolve against the working directory.
  /// </summary>
  public void j(String directory) {
    if (directory.Equals(""))
      directory = ".";
    currentDirectory = directory;
  }
  
  /// <summary>
  /// Rooted paths are used unchanged; other paths are trimmed and joined to currentDirectory.
  /// </summary>
  private String ResolvePath(String path) {
    path = path.Trim();
    if (Path.IsPathRooted(path))
      return path;
    return new ipw200e(currentDirectory, path).j();
  }
  
  public string o() {
    return htmlFile;
  }
  
  /// <summary>
  /// After loading, the current directory becomes the file name up to and including the last
  /// ipw200e.a() occurrence. A name without one gives index -1 + 1 = 0, an empty prefix and
  /// therefore ".".
  /// </summary>
  public void k(String fileName) {
    htmlFile = ipw200pz.t(fileName);
    LoadHtml();
    if (fileName.Length > 0)
      j(ipw200pz.a(fileName, 0, fileName.LastIndexOf(ipw200e.a()) + 1));
  }
  
  /// <summary>
  /// Keeps letters and digits and passes every other character to the appender as its int value.
  /// </summary>
  private String MakeContentId(String name) {
    ipw200q contentId = new ipw200q();
    for (int i = 0; i < name.Length; i++) {
      char ch = name[i];
      if (char.IsLetterOrDigit(ch))
        contentId.a(ch);
      else
        contentId.a((object) (int) ch);
    }
    return contentId.c();
  }
  
  /// <summary>
  /// Linear search by the name from ipw200g9.d(); returns -1 when absent.
  /// </summary>
  private int FindPart(String name, ipw200g parts) {
    for (int i = 0; i < parts.ad(); i++)
      if (((ipw200g9) parts.d(i)).d().Equals(name))
        return i;
    return -1;
  }
  
  /// <summary>
  /// Index -1 or an index past the end means a lookup by the normalized name. A missing entry is
  /// appended with a MIME type chosen from the text after the first dot: "logo.png" gives
  /// image/png, but "logo.v2.png" gives application/binary. Repeated references to the same name
  /// therefore reuse one part and one Content-ID. An entry without an id gets one generated.
  /// </summary>
  private String GetContentId(int index, ipw200g parts, String name) {
    name = ipw200pz.e(3, name);
    if (index == -1 || index >= parts.ad())
      index = FindPart(name, parts);
    if (index == -1) {
      String extension = name.IndexOf(".") >= 0 ? ipw200pz.a(name, name.IndexOf(".")) : "";
      if (ipw200pz.c(extension, ".GIF"))
        parts.Add(new ipw200g7(name, MakeContentId(name), "image/gif"));
      else if (ipw200pz.c(extension, ".JPG") || ipw200pz.c(extension, ".JPEG"))
        parts.Add(new ipw200g7(name, MakeContentId(name), "image/jpeg"));
      else if (ipw200pz.c(extension, ".PNG"))
        parts.Add(new ipw200g7(name, MakeContentId(name), "image/png"));
      else if (ipw200pz.c(extension, ".BMP"))
        parts.Add(new ipw200g7(name, MakeContentId(name), "image/bmp"));
      else
        parts.Add(new ipw200g7(name, MakeContentId(name), "application/binary"));
      index = parts.ad() - 1;
    }
    String contentId = ((ipw200g7) parts.d(index)).e();
    if (contentId == null)
      ((ipw200g7) parts.d(index)).d(contentId = MakeContentId(name));
    return contentId;
  }
  
  /// <summary>
  /// Accepts only "data:&lt;type&gt;;&lt;encoding&gt;,&lt;payload&gt;" with base64 encoding and
  /// returns "" otherwise, which the caller reports as an error. The id combines the content type
  /// with a digest of the decoded bytes, so identical images are stored once and the existing id is
  /// returned.
  /// </summary>
  private String AddDataImage(String url) {
    if (!url.StartsWith("data:"))
      return "";
    url = ipw200pz.a(url, "data:".Length);
    int pos = url.IndexOf(";");
    if (pos < 0)
      return "";
    String contentType = ipw200pz.a(url, 0, pos);
    url = ipw200pz.a(url, pos + 1).Trim();
    pos = url.IndexOf(",");
    if (pos < 0)
      return "";
    String encoding = ipw200pz.a(url, 0, pos).Trim();
    url = ipw200pz.a(url, pos + 1).Trim();
    if (!ipw200pz.c(encoding, "base64"))
      return "";
    byte[] data = ipw200pz.q(url);
    String contentId = "data-" + MakeContentId(contentType) + "-sha1-" + ipw200pz.i(ipw200lt.a(data));
    int index = FindPart(contentId, images);
    if (index >= 0)
      return ((ipw200g7) images.e(index)).e();
    images.Add(new ipw200g7(data, contentId, contentType));
    return contentId;
  }
  
  private String ImageContentId(int index, String name) {
    return GetContentId(index, images, name);
  }
  
  private String RelatedFileContentId(int index, String name) {
    return GetContentId(index, relatedFiles, name);
  }
  
  private String RelatedFileName(int index) {
    return ((ipw200g9) relatedFiles.d(index)).d();
  }
  
  private String RelatedFileContentType(int index) {
    return ((ipw200g9) relatedFiles.d(index)).f();
  }
  
  public override String eb() {
    return plainText.c();
  }
  
  /// <summary>
  /// Replaces the text; a null argument leaves it empty.
  /// </summary>
  public override void ec(String text) {
    plainText.c(0);
    if (text != null)
      plainText.a(text);
  }
  
  public bool p() {
    return parseHtml;
  }
  
  public void c(bool value) {
    parseHtml = value;
  }
  
  /// <summary>
  /// Joins a base and a relative reference, and returns a url with ':' at index 1, such as "C:x",
  /// unchanged. A url starting with a slash keeps the base only up to its first separator, so
  /// "site/sub/" plus "/a.gif" gives "site/a.gif", while "img" plus "a.gif" gives "img/a.gif".
  /// </summary>
  private static String CombineUrl(String baseUrl, String url) {
    if (ipw200pz.c(baseUrl))
      return url;
    if (ipw200pz.c(url))
      return baseUrl;
    if (url.Length > 1 && url[1] == ':')
      return url;
    if (url.StartsWith("/") || url.StartsWith("\\")) {
      int pos = baseUrl.IndexOf("/");
      if (pos < 0)
        pos = baseUrl.IndexOf("\\");
      if (pos >= 0)
        baseUrl = ipw200pz.a(baseUrl, 0, pos + 1);
      url = ipw200pz.a(url, 1);
    }
    if (!baseUrl.EndsWith("/") && !baseUrl.EndsWith("\\"))
      baseUrl += "/";
    return baseUrl + url;
  }
  
  public override void c9(string connectionEvent, int statusCode, string description, string extra) {
    if (events != null)
      events.FireConnectionStatus(connectionEvent, statusCode, description);
  }
  
  public override void ed(int direction, String message) {
    if (events != null)
      events.FirePITrail(direction, message);
  }
  
  public override void de(int direction) {
    if (events != null)
      events.FireStartTransfer(direction);
  }
  
  /// <summary>
  /// Stores the raw text in bwj before forwarding the event.
  /// </summary>
  public override void c8(int direction, long bytesTransferred, byte[] text) {
    bwj = text;
    if (events != null)
      events.FireTransfer(direction, bytesTransferred, base.m[direction].b(bytesTransferred));
  }
  
  public override void df(int direction) {
    if (events != null)
      events.FireEndTransfer(direction);
  }
  
  public override void FireError(int code, String description) {
    if (events != null)
      events.FireError(code, description);
  }
  
  /// <summary>
  /// Writes character data to both outputs. Marker characters from FireEvalEntity become the
  /// literal character in plainText and the entity again in htmlText. Outside PRE, runs of
  /// whitespace collapse to one space in plainText while htmlText keeps them. The collapsing check
  /// continues from plainText's last character, so "a \n b" gives "a b".
  /// </summary>
  public void FireCharacters(String text) {
    bool lastWasSpace = false;
    if (plainText.a() > 0) {
      char last = ipw200pz.b(plainText, plainText.a() - 1);
      if (last == ' ' || last == '\n')
        lastWasSpace = true;
    }
    if (removeStyleContent && inStyle)
      return;
    String chars = text;
    for (int i = 0; i < chars.Length; i++) {
      char ch = chars[i];
      switch (ch)
      {
        case '\x0001':
          plainText.a('<');
          lastWasSpace = false;
          htmlText.a("&lt;");
          continue;
        case '\x0002':
          plainText.a('>');
          lastWasSpace = false;
          htmlText.a("&gt;");
          continue;
        case '\x0003':
          plainText.a('&');
          lastWasSpace = false;
          htmlText.a("&amp;");
          continue;
        // The non-breaking space always appears in plainText, but whitespace directly after it is
        // dropped.
        case '\x0004':
          plainText.a(' ');
          lastWasSpace = true;
          htmlText.a("&nbsp;");
          continue;
        case '\x0005':
          plainText.a('"');
          lastWasSpace = false;
          htmlText.a("&quot;");
          continue;
        case '\t':
        case '\n':
        case '\r':
        case ' ':
          htmlText.a(ch);
          if (inPre)
            plainText.a(ch);
          else {
            if (lastWasSpace)
              continue;
            plainText.a(' ');
          }
          lastWasSpace = true;
          continue;
        default:
          plainText.a(ch);
          lastWasSpace = false;
          htmlText.a(ch);
          continue;
      }
    }
  }
  
  public void FireStartPrefixMapping(string prefix, string uri) {
  }
  
  public void FireEndPrefixMapping(string prefix) {
  }
  
  /// <summary>
  /// Adds one separating space to plainText unless it is empty or already ends in a space or
  /// newline; htmlText receives the text verbatim.
  /// </summary>
  public void FireIgnorableWhitespace(String text) {
    if (plainText.a() > 0) {
      char last = ipw200pz.b(plainText, plainText.a() - 1);
      if (last != ' ' && last != '\n')
        plainText.a(' ');
    }
    htmlText.a(text);
  }
  
  /// <summary>
  /// Maps the five entities to control-character markers, so FireCharacters and attribute output
  /// can tell an escaped character from a literal one and emit the entity again. Other entities
  /// leave value[0] untouched.
  /// </summary>
  public void FireEvalEntity(String entity, String[] value) {
    if (ipw200pz.c(entity, "lt")) {
      value[0] = "\u0001";
      return;
    }
    if (ipw200pz.c(entity, "gt")) {
      value[0] = "\u0002";
      return;
    }
    if (ipw200pz.c(entity, "amp")) {
      value[0] = "\u0003";
      return;
    }
    if (ipw200pz.c(entity, "nbsp")) {
      value[0] = "\u0004";
      return;
    }
    if (ipw200pz.c(entity, "quot")) {
      value[0] = "\u0005";
      return;
    }
  }
  
  /// <summary>
  /// Re-emits the start tag into htmlText, rewriting local references, and adds line breaks or
  /// indentation to plainText.
  /// </summary>
  public void FireStartElement(string namespc, string sansPrefix, String element, bool isEmpty) {
    htmlText.a("<").a(element);
    bool isImg = ipw200pz.c(element, "IMG");
    bool isLink = ipw200pz.c(element, "LINK");
    bool isBody = ipw200pz.c(element, "BODY");
    bool isBase = ipw200pz.c(element, "BASE");
    if (ipw200pz.c(element, "PRE"))
      inPre = true;
    if (ipw200pz.c(element, "Style"))
      inStyle = true;
    for (int i = 0; i < htmlParser.dnx.ad(); i++) {
      ipw200lb attribute = (ipw200lb) htmlParser.dnx.d(i);
      String attrName = attribute.a();
      String attrValue = attribute.d();
      if (attrValue.ToLower().StartsWith("file:///"))
        attrValue = ipw200pz.a(attrValue, 8);
      htmlText.a(" " + attrName);
      // An empty value leaves just the attribute name.
      if (attrValue.Length > 0) {
        // A value counts as remote if it contains "://". A relative value that is not a data: URL
        // also counts as remote when the current BASE HREF contains "://".
        bool isRemote = attrValue.IndexOf("://") >= 0;
        if (!isRemote && !ipw200pz.c(baseHref) && !attrValue.StartsWith("data:"))
          isRemote = baseHref.IndexOf("://") >= 0;
        // Values containing a double quote after position 0 are wrapped in single quotes.
        char quote = attrValue.IndexOf("\"") > 0 ? '\'' : '"';
        htmlText.a("=" + quote);
        // Local IMG SRC values become cid: references to an image part. data: URLs are kept as
        // they are unless ConvertImgData2CID is set. A failed conversion raises an error event and
        // leaves the attribute value empty.
        if (isImg && !isRemote && ipw200pz.c(attrName, "SRC")) {
          if (attrValue.StartsWith("data:")) {
            if (convertImgDataToCid) {
              String contentId = AddDataImage(attrValue);
              if (ipw200pz.c(contentId))
                FireError(0, "Failed to convert IMG data to CID: " + attrValue);
              else
                htmlText.a("cid:" + contentId);
            }
            else
              htmlText.a(attrValue);
          }
          else
            htmlText.a("cid:" + ImageContentId(-1, CombineUrl(baseHref, attrValue)));
        }
        else if (isLink && !isRemote && ipw200pz.c(attrName, "HREF") && attrValue[0] != '/')
          htmlText.a("cid:" + RelatedFileContentId(-1, CombineUrl(baseHref, attrValue)));
        else if (isBody && !isRemote && ipw200pz.c(attrName, "BACKGROUND")) {
          // BODY BACKGROUND goes to images or relatedFiles depending on its extension.
          if (IsImageFile(attrValue))
            htmlText.a("cid:" + ImageContentId(-1, CombineUrl(baseHref, attrValue)));
          else
            htmlText.a("cid:" + RelatedFileContentId(-1, CombineUrl(baseHref, attrValue)));
        }
        else if (isBase && ipw200pz.c(attrName, "HREF")) {
          // BASE HREF is written unchanged and applies to the attributes that follow it.
          baseHref = attrValue;
          htmlText.a(attrValue);
        }
        else {
          // Other values are copied with marker characters turned back into entities.
          char[] valueChars = attrValue.ToCharArray();
          for (int j = 0; j < valueChars.Length; j++) {
            switch (valueChars[j])
            {
              case '\x0001':
                htmlText.a("&lt;");
                continue;
              case '\x0002':
                htmlText.a("&gt;");
                continue;
              case '\x0003':
                htmlText.a("&amp;");
                continue;
              case '\x0004':
                htmlText.a("&nbsp;");
                continue;
              case '\x0005':
                htmlText.a("&quot;");
                continue;
            }
            htmlText.a(valueChars[j]);
          }
        }
        htmlText.a(quote);
      }
    }
    htmlText.a(">");
    // P adds a blank line, and the listed block elements add one line break. TD, TH, LI, DT and DD
    // also indent by two spaces, so LI gives a line break followed by two spaces.
    if (ipw200pz.c(element, "P"))
      plainText.a("\r\n\r\n");
    else if (ipw200pz.c(element, "BR") || ipw200pz.c(element, "LI") || ipw200pz.c(element, "DT") || ipw200pz.c(element, "DD") || ipw200pz.c(element, "UL") || ipw200pz.c(element, "H1") || ipw200pz.c(element, "H2") || ipw200pz.c(element, "H3") || ipw200pz.c(element, "H4") || ipw200pz.c(element, "H5") || ipw200pz.c(element, "H6") || ipw200pz.c(element, "H7") || ipw200pz.c(element, "H8") || ipw200pz.c(element, "H9") || ipw200pz.c(element, "DIV") || ipw200pz.c(element, "OL") || ipw200pz.c(element, "TR"))
      plainText.a("\r\n");
    if (ipw200pz.c(element, "TD") || ipw200pz.c(element, "TH") || ipw200pz.c(element, "LI") || ipw200pz.c(element, "DT") || ipw200pz.c(element, "DD"))
      plainText.a("  ");
  }
  
  public void FireEndElement(string namespc, string sansPrefix, String element, bool isEmpty) {
    if (ipw200pz.c(element, "PRE"))
      inPre = false;
    if (ipw200pz.c(element, "Style"))
      inStyle = false;
    // Empty elements get no end tag.
    if (!isEmpty)
      htmlText.a("</" + element + ">");
  }
  
  public void FirePI(String text) {
    htmlText.a("<?" + text + ">");
  }
  
  public void FireComment(String text) {
    htmlText.a("<!--" + text + "-->");
  }
  
  public void FireSpecialSection(string sectionID, String text) {
    // Conditional sections ("if..." or "endif") are written as <![...]> markers without content;
    // other sections are written as <![ id [text]]>.
    if (sectionID.ToLower().StartsWith("if") || ipw200pz.c(sectionID, "endif"))
      htmlText.a("<![" + sectionID + "]>");
    else
      htmlText.a("<![ " + sectionID + " [" + text + "]]>");
  }
  
  public void FireMeta(String text) {
    htmlText.a("<!" + text + ">");
  }
  
  private bool IsImageFile(string fileName) {
    // Case-insensitive suffix check after trimming.
    fileName = fileName.ToLower().Trim();
    if (fileName.EndsWith(".jpg") || fileName.EndsWith(".bmp") || fileName.EndsWith(".png") || fileName.EndsWith(".gif") || fileName.EndsWith(".jpeg"))
      return true;
    return false;
  }
  
}

}
