/*
 * Implements an IMAP client on ipw200h0. Public methods set fields such as mailbox, messageSet or
 * searchCriteria and call d(int), which passes an action code to runAction. runAction takes the
 * lock on s, rejects overlapping actions, connects first when needed and sends the command through
 * sendCommand. sendCommand reads replies until the tagged completion and routes untagged lines to
 * the parser chosen by currentAction. The parsers fill message, header, part and mailbox state,
 * store records in collections and fire events through IImapEvents. Asynchronous IDLE runs through
 * q, r, stopIdle and ez, and d4 exposes further settings by name.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {

  internal class ipw200hx : ipw200h0 {
    /// <summary>
    /// Action codes stored in currentAction and dispatched by runAction. SubActionFetchResults and
    /// SubActionSort are stored in subAction instead, where they change how sendCommand routes
    /// untagged replies. ActionNone (0) marks the object as free, so a new action may start.
    /// </summary>
    private const int ActionNone = 0;
    private const int ActionNoop = 1;
    private const int ActionConnect = 2;
    private const int ActionLogout = 3;
    private const int ActionSelect = 4;
    private const int ActionExamine = 5;
    private const int ActionCreate = 6;
    private const int ActionDelete = 7;
    private const int ActionRename = 8;
    private const int ActionSearch = 9;
    private const int ActionAppend = 10;
    private const int ActionCopy = 11;
    private const int ActionCheck = 12;
    private const int ActionExpunge = 13;
    private const int ActionClose = 14;
    private const int ActionList = 15;
    private const int ActionListSubscribed = 16;
    private const int ActionSubscribe = 17;
    private const int ActionUnsubscribe = 18;
    private const int ActionFetchInfo = 19;
    private const int ActionFetchHeaders = 20;
    private const int ActionFetchText = 21;
    private const int ActionFetchPart = 22;
    private const int ActionSetFlags = 23;
    private const int ActionAddFlags = 24;
    private const int ActionRemoveFlags = 25;
    private const int ActionMove = 26;
    private const int ActionMarkDeleted = 27;
    private const int ActionCommand = 28;
    private const int SubActionFetchResults = 29;
    private const int SubActionSort = 30;
    private const int ActionGetAcl = 31;
    private const int ActionDeleteAcl = 32;
    private const int ActionSetAcl = 33;
    private const int ActionFetchPartHeaders = 50;
    private const int ActionFetchMimeHeaders = 51;
    private const int ActionIdleCommand = 52;
    private const int ActionIdling = 53;
    private const int ActionCapability = 54;
    private const int ActionIdleDone = 55;

    /// <summary>
    /// Recipient kinds set on each ipw200is entry taken from the To, Cc and Bcc address lists of an
    /// ENVELOPE.
    /// </summary>
    private const int RecipientTo = 0;
    private const int RecipientCc = 1;
    private const int RecipientBcc = 2;

    private string aclUser = "";
    private string aclRights = "";
    /// <summary>
    /// The running action code, read by sendCommand, fc, parseFetch and writeTextLine to decide how
    /// replies are handled. The finally block of runAction resets it to ActionNone, so a failed
    /// command does not leave the object busy.
    /// </summary>
    private int currentAction = 0;
    private int subAction = 0;
    private string customCommand = "";
    private string mailbox = "Inbox";
    private string mailboxFlags = "";
    private string messageEncoding = "";
    private string messageCharset = "";
    private string messageContentType = "";
    private int messageCount = 0;
    private string messageDate = "";
    private string messageInternalDate = "";
    private string messageFlags = "";
    private string messageFrom = "";
    /// <summary>
    /// A value of -1 means no limit. Otherwise new header entries stop being stored once
    /// messageHeaders holds this many, although the header event still fires for every line.
    /// </summary>
    private int headerLimit = -1;
    private ipw200g messageHeaders = new ipw200g();
    private string messageId = "";
    private string messageInReplyTo = "";
    private string messageNetId = "";
    private string messageReplyTo = "";
    private string messageSender = "";
    private string messageSet = "";
    private string fetchedGmailId = "";
    private string fetchedGmailThreadId = "";
    private string fetchedGmailLabels = "";
    private long messageSize = 0;
    private long messageSizeLong = 0;
    private string messageSubject = "";
    private ipw200p5 messageText = new ipw200p5();
    private string messageTextCharset = "";
    /// <summary>
    /// Alternating name and alias entries, [name0, alias0, name1, alias1, ...], built by
    /// setCharsetAliases and searched by resolveCharsetAlias; null when no aliases are set.
    /// </summary>
    private string[] charsetAliases = null;
    private string newMailboxName = "";
    private string partId = "";
    private string password = "";
    private int recentCount = 0;
    private string mimePartHeaders = "";
    private string searchCriteria = "";
    private string sortCriteria = "";
    private string capabilities = "";
    /// <summary>
    /// Raw text of the last FETCH response passed to parseFetch, returned when the
    /// FetchMessageInfoResp setting is read.
    /// </summary>
    private string lastFetchResponse = "";
    /// <summary>
    /// FETCH items used by FetchInfo and by each per-match fetch after a search. aq replaces it
    /// when the profile changes, and getFetchOption may append UID for FetchInfo.
    /// </summary>
    private string fetchOption = "(FLAGS INTERNALDATE RFC822.SIZE ENVELOPE BODYSTRUCTURE)";
    private bool enableIdle = false;
    /// <summary>
    /// Set by q to the negation of ij() on entry. q and stopIdle read it to decide whether b(false,
    /// false) is called after IDLE ends or fails to start.
    /// </summary>
    private bool idleConnected = false;
    /// <summary>
    /// While true, parsed message info and part records are still stored, but their events are not
    /// fired. parseFetchInfoResponse sets it only for the length of its parse.
    /// </summary>
    private bool suppressEvents = false;
    private bool uidMode = false;
    private bool peekMode = false;
    private string user = "";
    /// <summary>
    /// Raw untagged SEARCH or SORT line captured during ActionSearch. simpleSearch and the search
    /// action read ids from it after its first two tokens.
    /// </summary>
    private string searchResponse = null;
    /// <summary>
    /// Set only after a SELECT or EXAMINE returns normally, and cleared at each new connection. bu
    /// throws 314 while it is false.
    /// </summary>
    private bool mailboxSelected = false;
    private bool overwrite = false;
    private bool foldHeaders = false;
    private long startByte = 0;
    private long endByte = 0;
    private bool ignoreEmptyHeaderFields = false;
    private bool autoDecodeText = false;
    private bool autoDecodeParts = false;
    private bool autoDecodeHeaders = true;
    private bool alwaysReturnUids = false;
    private string uidValidity = "";
    /// <summary>
    /// Stored inverted: the FetchAfterSearch setting returns and takes its negation. When true, a
    /// search reports only the ids instead of fetching each match.
    /// </summary>
    private bool skipFetchAfterSearch = false;
    private string authorizationIdentity = "";
    private string partEncoding = "";
    private string partCharset = "";
    /// <summary>
    /// Counter behind each command tag. sendCommand increments it before building the tag, so the
    /// first command after reset uses the tag for 1.
    /// </summary>
    private int commandTag = 0;
    private IImapEvents events;
    /// <summary>
    /// For these three limits, -1 stores every entry, 0 stores none and a positive n stores only
    /// the first n. The matching events still fire for every entry.
    /// </summary>
    private int messagePartLimit = -1;
    private int messageInfoLimit = -1;
    private int mailboxLimit = -1;
    private ipw200g recipients = new ipw200g();
    private ipw200g messageParts = new ipw200g();
    private ipw200g messageInfos = new ipw200g();
    private ipw200g mailboxList = new ipw200g();
    private bool utf7MailboxNames = true;
    private ipw200i0 codec = new ipw200i0(null, new object());
    private string appendDateTime = "";
    private bool useAttachmentNameParam = false;
    /// <summary>
    /// When chq is non-empty, getStoreArguments sends chq with parenthesized chr instead of FLAGS
    /// with messageFlags. The Gmail label methods set both for one STORE and clear them in finally.
    /// </summary>
    protected internal string chq = "";
    protected internal string chr = "";
    private bool includeHeaders = false;
    private bool fetchTextAndHeaders = false;
    private bool sendIdCommand = false;
    private string profile = "";
    /// <summary>
    /// Tag of the IDLE command sent by q. After DONE, ez matches the server's tagged reply against
    /// it.
    /// </summary>
    private string idleTag = "";
    private string gmailSearchString = "";
    private string gmailSearchId = "";
    private string gmailSearchThreadId = "";
    private string gmailSearchLabels = "";
    private string gmailMessageId = "";
    private string gmailMessageThreadId = "";
    private string gmailMessageLabels = "";

    /// <summary>
    /// Binds events only when A_0 implements IImapEvents; otherwise events stays null and every
    /// Fire wrapper below does nothing. reset then sets all defaults.
    /// </summary>
    public ipw200hx(object A_0, object A_1) : base(A_0, A_1) {
      if(A_0 is IImapEvents) {
        events = (IImapEvents)A_0;
      }
      reset();
    }

    /// <summary>
    /// Restores every default the same way construction does.
    /// </summary>
    public override void dl() {
      reset();
    }

    /// <summary>
    /// Returns every setting and parsed value to its default. The collections and the codec are
    /// replaced with new instances rather than cleared, so collections handed out earlier by au,
    /// av, ax, az or ba keep their old contents.
    /// </summary>
    private void reset() {
      aclUser = "";
      aclRights = "";
      currentAction = 0;
      subAction = 0;
      customCommand = "";
      mailbox = "Inbox";
      mailboxFlags = "";
      messageEncoding = "";
      messageCharset = "";
      messageContentType = "";
      messageCount = 0;
      messageDate = "";
      messageInternalDate = "";
      messageFlags = "";
      messageFrom = "";
      headerLimit = -1;
      messageHeaders = new ipw200g();
      messageId = "";
      messageInReplyTo = "";
      messageNetId = "";
      messageReplyTo = "";
      messageSender = "";
      messageSet = "";
      fetchedGmailId = "";
      fetchedGmailThreadId = "";
      fetchedGmailLabels = "";
      messageSize = 0;
      messageSizeLong = 0;
      messageSubject = "";
      messageText = new ipw200p5();
      messageTextCharset = "";
      newMailboxName = "";
      partId = "";
      password = "";
      recentCount = 0;
      mimePartHeaders = "";
      searchCriteria = "";
      sortCriteria = "";
      capabilities = "";
      lastFetchResponse = "";
      fetchOption = "(FLAGS INTERNALDATE RFC822.SIZE ENVELOPE BODYSTRUCTURE)";
      enableIdle = false;
      uidMode = false;
      peekMode = false;
      user = "";
      searchResponse = null;
      mailboxSelected = false;
      overwrite = false;
      foldHeaders = false;
      suppressEvents = false;
      startByte = 0;
      endByte = 0;
      ignoreEmptyHeaderFields = false;
      autoDecodeParts = false;
      autoDecodeText = false;
      autoDecodeHeaders = true;
      alwaysReturnUids = false;
      uidValidity = "";
      skipFetchAfterSearch = false;
      authorizationIdentity = "";
      partEncoding = "";
      partCharset = "";
      commandTag = 0;
      messagePartLimit = -1;
      messageInfoLimit = -1;
      mailboxLimit = -1;
      recipients = new ipw200g();
      messageParts = new ipw200g();
      messageInfos = new ipw200g();
      mailboxList = new ipw200g();
      utf7MailboxNames = true;
      codec = new ipw200i0(null, new object());
      appendDateTime = "";
      useAttachmentNameParam = false;
      chq = "";
      chr = "";
      includeHeaders = false;
      fetchTextAndHeaders = false;
      sendIdCommand = false;
      i(ipw200pw.f);
      codec.c(true);
      // af(143) may raise ipw200p1, which is ignored, and byx is then set to 143 directly. 143 is
      // the standard IMAP port, which the connect step also checks when it chooses STARTTLS.
      try {
        af(143);
      } catch(ipw200p1) {
      }
      byx = 143;
    }

    /// <summary>
    /// Rebinds events only when the new object implements IImapEvents; otherwise the earlier
    /// binding stays, while the base class still receives A_0.
    /// </summary>
    public override void eg(object A_0) {
      if(A_0 is IImapEvents) {
        events = (IImapEvents)A_0;
      }
      base.eg(A_0);
    }

    public override void e8(int A_0) {
      if(A_0 == 6) {
        bqf = true;
      }
      base.e8(A_0);
    }

    /// <summary>
    /// After the base handling, values 0 and 1 pass null or ISO-2022-JP to o.c; other values change
    /// nothing here.
    /// </summary>
    public override void e9(int A_0) {
      base.e9(A_0);
      if(A_0 == 0) {
        ((ipw200pw)this).o.c((string)null);
      } else if(A_0 == 1) {
        ((ipw200pw)this).o.c("ISO-2022-JP");
      }
    }

    /// <summary>
    /// Handles extra settings by name. In each branch, when A_0.c() is true the current value is
    /// returned as text. Otherwise the value from A_0 is stored and the method falls through to
    /// return an empty string. Names matched by none of the branches go to base.d4.
    /// </summary>
    protected internal override string d4(ipw200px A_0) {
      if(A_0.a("AlwaysReturnUIDs")) {
        if(A_0.c()) {
          return alwaysReturnUids.ToString() ?? "";
        }
        alwaysReturnUids = A_0.g();
      }
      else if(A_0.a("PrivateSimpleSearch")) {
        if(A_0.c()) {
          // Reading PrivateSimpleSearch runs a search immediately and returns its ids; setting it
          // does nothing.
          return simpleSearch();
        }
      }
      else if(A_0.a("FetchOption")) {
        if(A_0.c()) {
          return fetchOption;
        }
        fetchOption = A_0.e();
      }
      else if(A_0.a("EnableIMAPIDLE")) {
        if(A_0.c()) {
          return enableIdle.ToString() ?? "";
        }
        enableIdle = A_0.g();
      }
      else if(A_0.a("MessagePartLimit")) {
        if(A_0.c()) {
          return Convert.ToString(messagePartLimit) ?? "";
        }
        messagePartLimit = A_0.h();
      }
      else if(A_0.a("MessageInfoLimit")) {
        if(A_0.c()) {
          return Convert.ToString(messageInfoLimit) ?? "";
        }
        messageInfoLimit = A_0.h();
      }
      else if(A_0.a("MailboxLimit")) {
        if(A_0.c()) {
          return Convert.ToString(mailboxLimit) ?? "";
        }
        mailboxLimit = A_0.h();
      }
      else if(A_0.a("HeaderLimit")) {
        if(A_0.c()) {
          return Convert.ToString(headerLimit) ?? "";
        }
        headerLimit = A_0.h();
      }
      else if(A_0.a("IgnoreEmptyHeaderFields")) {
        if(A_0.c()) {
          return ignoreEmptyHeaderFields.ToString() ?? "";
        }
        ignoreEmptyHeaderFields = A_0.g();
      }
      else if(A_0.a("AuthorizationIdentity")) {
        if(A_0.c()) {
          return authorizationIdentity ?? "";
        }
        authorizationIdentity = A_0.e();
      }
      else if(A_0.a("AutoDecodeText")) {
        if(A_0.c()) {
          return autoDecodeText.ToString() ?? "";
        }
        autoDecodeText = A_0.g();
      }
      else if(A_0.a("AutoDecodeHeaders")) {
        if(A_0.c()) {
          return bm().ToString() ?? "";
        }
        d(A_0.g());
      }
      else if(A_0.a("FetchAfterSearch")) {
        if(A_0.c()) {
          // Reading True here means each search match is fetched, the opposite of
          // skipFetchAfterSearch.
          return (!skipFetchAfterSearch).ToString() ?? "";
        }
        skipFetchAfterSearch = !A_0.g();
      }
      else if(A_0.a("MessageSizeLong")) {
        if(A_0.c()) {
          return Convert.ToString(messageSizeLong) ?? "";
        }
        messageSizeLong = A_0.i();
      }
      else if(A_0.a("FetchMessageMIMEPartHeaders")) {
        if(A_0.c()) {
          return "";
        }
        // Setting FetchMessageMIMEPartHeaders runs a MIME header fetch for the given part and
        // returns the headers it read, so this setter returns a value. Reading it returns an empty
        // string.
        ad(A_0.f());
        return mimePartHeaders;
      }
      else if(A_0.a("UTF7MailboxNames")) {
        if(A_0.c()) {
          return utf7MailboxNames.ToString() ?? "";
        }
        utf7MailboxNames = A_0.g();
      }
      else if(A_0.a("AppendToMailboxDateTime")) {
        if(A_0.c()) {
          return appendDateTime;
        }
        appendDateTime = A_0.e();
      }
      else if(A_0.a("UseAttachmentNameParam")) {
        if(A_0.c()) {
          return useAttachmentNameParam.ToString() ?? "";
        }
        useAttachmentNameParam = A_0.g();
      }
      else if(A_0.a("AuthMechanism")) {
        if(A_0.c()) {
          return Convert.ToString(cb()) ?? "";
        }
        e8(A_0.h());
      }
      else if(A_0.a("IncludeHeaders")) {
        if(A_0.c()) {
          return includeHeaders.ToString() ?? "";
        }
        includeHeaders = A_0.g();
      }
      else if(A_0.a("FetchTextAndHeaders")) {
        if(A_0.c()) {
          return fetchTextAndHeaders.ToString() ?? "";
        }
        fetchTextAndHeaders = A_0.g();
      }
      else if(A_0.a("SendIDCommand")) {
        if(A_0.c()) {
          return sendIdCommand.ToString() ?? "";
        }
        sendIdCommand = A_0.g();
      }
      else if(A_0.a("CharsetAlias")) {
        if(A_0.c()) {
          return getCharsetAliases();
        }
        setCharsetAliases(A_0.e());
      }
      else if(A_0.a("FetchMessageInfoResp")) {
        if(A_0.c()) {
          return getLastFetchResponse();
        }
        // Setting FetchMessageInfoResp parses the given FETCH text as if the server had sent it,
        // filling the message fields and messageInfos without firing events.
        parseFetchInfoResponse(A_0.e());
      }
      else if(A_0.a("MessageHeadersStringFolded")) {
        if(A_0.c()) {
          if(foldHeaders) {
            return "True";
          } else {
            return "False";
          }
        }
        foldHeaders = A_0.g();
      }
      else if(A_0.a("IsIDLING") && A_0.c()) {
        if(ij()) {
          if(currentAction == ActionIdleCommand || currentAction == ActionIdling) {
            return "True";
          }
        }
        return "False";
      }
      else if(A_0.a("Profile")) {
        if(A_0.c()) {
          return profile;
        }
        // Profile goes through aq, which also rewrites fetchOption and throws 202 for values it
        // does not accept.
        aq(A_0.f());
      }
      else if(A_0.a("GmailMessageLabels")) {
        if(A_0.c()) {
          return gmailMessageLabels;
        }
        gmailMessageLabels = A_0.f();
      }
      else if(A_0.a("GmailMessageId")) {
        if(A_0.c()) {
          return gmailMessageId;
        }
        gmailMessageId = A_0.f();
      }
      else if(A_0.a("GmailMessageThreadId")) {
        if(A_0.c()) {
          return gmailMessageThreadId;
        }
        gmailMessageThreadId = A_0.f();
      }
      else if(A_0.a("GmailSearchCriteriaString")) {
        if(A_0.c()) {
          return gmailSearchString;
        }
        gmailSearchString = A_0.f();
      }
      else if(A_0.a("GmailSearchCriteriaId")) {
        if(A_0.c()) {
          return gmailSearchId;
        }
        gmailSearchId = A_0.f();
      }
      else if(A_0.a("GmailSearchCriteriaThreadId")) {
        if(A_0.c()) {
          return gmailSearchThreadId;
        }
        gmailSearchThreadId = A_0.f();
      }
      else if(A_0.a("GmailSearchCriteriaLabels")) {
        if(A_0.c()) {
          return gmailSearchLabels;
        }
        gmailSearchLabels = A_0.f();
      }
      else if(A_0.a("GmailResetMessageLabels") && A_0.c()) {
        bx();
      }
      else if(A_0.a("GmailAddMessageLabels") && !A_0.c()) {
        ap(A_0.f());
      }
      else if(A_0.a("GmailUnsetMessageLabels") && A_0.c()) {
        by();
      }
      else if(A_0.a("GmailId") && A_0.c()) {
        // GmailId, GmailLabels and GmailThreadId read fields of the messageInfos entry at the
        // index given by A_0.a().
        return ((ipw200iq)messageInfos.e(A_0.a())).g();
      }
      else if(A_0.a("GmailLabels") && A_0.c()) {
        return ((ipw200iq)messageInfos.e(A_0.a())).i();
      }
      else if(A_0.a("GmailThreadId") && A_0.c()) {
        return ((ipw200iq)messageInfos.e(A_0.a())).h();
      }
      else {
        return base.d4(A_0);
      }
      return "";
    }

    /// <summary>
    /// Starts an asynchronous IDLE. After the busy check and the IDLE capability check, which may
    /// itself run CAPABILITY, the current mailbox is selected and IDLE is sent. currentAction then
    /// becomes ActionIdling, and the tag is kept so ez can match the final reply.
    /// </summary>
    public void q() {
      if(currentAction != ActionNone) {
        throw new ipw200p1(312, "Busy performing current action.");
      }
      idleConnected = !ij();
      try {
        if(!hasCapability("IDLE")) {
          throw new ipw200p1(311, "The IMAP server does not support IDLE.");
        }
        d(ActionSelect);
        // The final false sends the command without reading any reply, which leaves the
        // continuation and later untagged lines to ez.
        sendCommand("IDLE", (string)null, (string)null, (string)null, false);
        fs(true);
        currentAction = ActionIdling;
        idleTag = ipw200pz.b(commandTag);
      } finally {
        // When IDLE did not start and ij() was false on entry, b(false, false) is called. Its
        // ipw200p1 errors are ignored, so the original exception still propagates.
        if(currentAction != ActionIdling && ij() && idleConnected) {
          try {
            b(false, false);
          } catch(ipw200p1) {
          }
        }
      }
    }

    /// <summary>
    /// Ends an asynchronous IDLE and waits for it to finish. Does nothing when no action runs, and
    /// throws 311 while any action other than ActionIdling is current, including the IDLE start
    /// itself.
    /// </summary>
    public void r() {
      if(currentAction == ActionNone) {
        return ;
      }
      if(currentAction != ActionIdling) {
        throw new ipw200p1(311, "IDLE has not yet started. Please wait and retry the action.");
      }
      stopIdle(true);
    }

    /// <summary>
    /// This and the similar one-line public methods below set nothing themselves and only run the
    /// named action through d, which calls runAction.
    /// </summary>
    public void s() {
      d(ActionAppend);
    }

    public void t() {
      d(ActionCheck);
    }

    public void u() {
      d(ActionClose);
    }

    /// <summary>
    /// Connects, then, when SendIDCommand is set and the server lists ID, identifies the client
    /// with an ID command sent through ae as a custom command.
    /// </summary>
    public void v() {
      d(ActionConnect);
      if(sendIdCommand && hasCapability("ID")) {
        string idCommand = "ID (\"name\" \"BribeNexIMAP\")";
        ae(idCommand);
      }
      // A Gmail profile requires the X-GM-EXT-1 capability. Without it, the session is logged out
      // through fa and error 635 is thrown.
      if(profile.Contains("gmail") && !hasCapability("X-GM-EXT-1")) {
        fa();
        throw new ipw200p1(635, "Gmail extensions are not supported: Connection aborted.");
      }
    }

    public void w() {
      d(ActionCopy);
    }

    public void x() {
      d(ActionCreate);
    }

    public void y() {
      d(ActionDelete);
    }

    public void z() {
      d(ActionMarkDeleted);
    }

    /// <summary>
    /// Stores the user whose ACL entry DeleteAcl removes from the current mailbox.
    /// </summary>
    public void x(string A_0) {
      aclUser = A_0;
      d(ActionDeleteAcl);
    }

    public void aa() {
      d(ActionGetAcl);
    }

    /// <summary>
    /// SETACL sends aclUser and aclRights joined by one space as a single argument.
    /// </summary>
    public void c(string A_0, string A_1) {
      aclUser = A_0;
      aclRights = A_1;
      d(ActionSetAcl);
    }

    /// <summary>
    /// Runs a search without fetching the matches and returns the id list from the raw untagged
    /// line, which is the text after its second space. For example, "* SEARCH 4 7 9" gives "4 7 9",
    /// and a line with fewer than two spaces gives an empty string. The finally block sets
    /// skipFetchAfterSearch back to false even if the search throws.
    /// </summary>
    private string simpleSearch() {
      skipFetchAfterSearch = true;
      try {
        ab(searchCriteria);
        int position = searchResponse.IndexOf(" ");
        if(position == -1) {
          return "";
        }
        position = searchResponse.IndexOf(" ", position + 1);
        if(position == -1) {
          return "";
        }
        return ipw200pz.a(searchResponse, position + 1);
      } finally {
        skipFetchAfterSearch = false;
      }
    }

    public override void fa() {
      d(ActionLogout);
    }

    public void ab() {
      d(ActionExamine);
    }

    public void ac() {
      d(ActionExpunge);
    }

    public void ad() {
      d(ActionFetchHeaders);
    }

    /// <summary>
    /// Clears both charsets before FetchInfo, so a charset from an earlier message is not carried
    /// into the next text or part fetch.
    /// </summary>
    public void ae() {
      messageCharset = "";
      partCharset = "";
      d(ActionFetchInfo);
    }

    /// <summary>
    /// Fetches one body part into byw or messageText. The Overwrite check runs before anything is
    /// sent. With autoDecodeParts, the part's MIME headers are fetched first so parseMimeHeaders
    /// can set partEncoding and partCharset for writeTextLine. With includeHeaders and ce() true,
    /// the MIME headers are also streamed out ahead of the body. cg() runs in finally on every
    /// path.
    /// </summary>
    public void y(string A_0) {
      if(!overwrite && byw.Length > 0) {
        if(new ipw200e(byw).e()) {
          throw new ipw200p1(318, "LocalFile already exists and Overwrite is False.");
        }
      }
      al(A_0);
      if(autoDecodeParts) {
        partEncoding = "";
        partCharset = "";
        d(ActionFetchPartHeaders);
      }
      try {
        if(ce() && includeHeaders) {
          try {
            // c(0L) is called only when byw is non-empty. Its ipw200p1 error goes to er and g
            // instead of stopping the fetch.
            if(byw.Length != 0) {
              ((ipw200h0)this).c(0L);
            }
          } catch(ipw200p1 ex) {
            er(ex);
            ((ipw200pw)this).g(ex);
          }
          runAction(ActionFetchMimeHeaders, A_0);
        }
        d(ActionFetchPart);
      } finally {
        cg();
      }
    }

    /// <summary>
    /// Fetches the message text. With includeHeaders and ce() true, the headers are first fetched
    /// and streamed through ActionFetchHeaders. When fetchTextAndHeaders is set, that step is
    /// skipped, because the text fetch then requests the whole message, headers included.
    /// </summary>
    public void af() {
      if(!overwrite && byw.Length > 0) {
        if(new ipw200e(byw).e()) {
          throw new ipw200p1(318, "LocalFile already exists and Overwrite is False.");
        }
      }
      try {
        if(ce() && includeHeaders) {
          try {
            if(byw.Length != 0) {
              ((ipw200h0)this).c(0L);
            }
          } catch(ipw200p1 ex) {
            er(ex);
            ((ipw200pw)this).g(ex);
          }
          if(!fetchTextAndHeaders) {
            d(ActionFetchHeaders);
          }
        }
        d(ActionFetchText);
      } finally {
        cg();
      }
    }

    public void ag() {
      d(ActionList);
    }

    public void ah() {
      d(ActionListSubscribed);
    }

    public string z(string A_0) {
      return ipw200fh.a(A_0);
    }

    public void ai() {
      d(ActionMove);
    }

    public void aj() {
      d(ActionNoop);
    }

    /// <summary>
    /// Renames the current mailbox to A_0.
    /// </summary>
    public void aa(string A_0) {
      newMailboxName = A_0;
      d(ActionRename);
    }

    public void ak() {
      d(ActionSetFlags);
    }

    /// <summary>
    /// A null criteria becomes an empty string. The sort branch of the search later replaces an
    /// empty one with ALL.
    /// </summary>
    public void ab(string A_0) {
      searchCriteria = A_0 != null ? A_0 : "";
      d(ActionSearch);
    }

    public void al() {
      d(ActionSelect);
    }

    public void ac(string A_0) {
      messageFlags = A_0;
      d(ActionAddFlags);
    }

    public void am() {
      d(ActionSubscribe);
    }

    public void an() {
      d(ActionRemoveFlags);
    }

    public void ao() {
      d(ActionUnsubscribe);
    }

    public void a(ipw200r A_0) {
      c(A_0);
      if(base.i != null) {
        byw = "";
      }
    }

    public void ad(string A_0) {
      runAction(ActionFetchMimeHeaders, A_0);
    }

    public bool ap() {
      return peekMode;
    }

    public void b(bool A_0) {
      peekMode = A_0;
    }

    public void a(long A_0) {
      startByte = A_0;
    }

    public long aq() {
      return startByte;
    }

    public void b(long A_0) {
      endByte = A_0;
    }

    public long ar() {
      return endByte;
    }

    /// <summary>
    /// Sends a custom command. When EnableIMAPIDLE is on and the command matches IDLE, it runs as
    /// ActionIdleCommand. That action waits for its tagged reply, which arrives after the next
    /// action call sends DONE; any other command runs as ActionCommand.
    /// </summary>
    public void ae(string A_0) {
      customCommand = A_0 != null ? A_0 : "";
      if(enableIdle && ipw200pz.c(A_0, "IDLE")) {
        d(ActionIdleCommand);
      } else {
        d(ActionCommand);
      }
    }

    public string @as() {
      return mailbox;
    }

    public void af(string A_0) {
      mailbox = A_0 != null ? A_0 : "";
    }

    public string at() {
      return mailboxFlags;
    }

    public ipw200g au() {
      return recipients;
    }

    public ipw200g av() {
      return messageInfos;
    }

    public int aw() {
      return messageInfos.ad();
    }

    public ipw200g ax() {
      return messageParts;
    }

    public int ay() {
      return messageParts.ad();
    }

    public ipw200g az() {
      return mailboxList;
    }

    public int a0() {
      return mailboxList.ad();
    }

    public int a1() {
      return d3();
    }

    public void c(int A_0) {
      af(A_0);
    }

    public string a2() {
      return d1();
    }

    public void ag(string A_0) {
      eh(A_0);
    }

    public string a3() {
      return messageEncoding;
    }

    public string a4() {
      return messageContentType;
    }

    public int a5() {
      return messageCount;
    }

    public string a6() {
      return messageDate;
    }

    public string a7() {
      return messageInternalDate;
    }

    public string a8() {
      return messageFlags;
    }

    public void ah(string A_0) {
      messageFlags = A_0 != null ? A_0 : "";
    }

    public string a9() {
      return messageFrom;
    }

    public ipw200g ba() {
      return messageHeaders;
    }

    public string bb() {
      return g(foldHeaders);
    }

    public void ai(string A_0) {
      ipw200jx.c(messageHeaders, A_0);
    }

    public string bc() {
      return messageId;
    }

    public string bd() {
      return messageInReplyTo;
    }

    public string be() {
      return messageNetId;
    }

    public string bf() {
      return messageReplyTo;
    }

    public string bg() {
      return messageSender;
    }

    public string bh() {
      return messageSet;
    }

    /// <summary>
    /// Clears messageEncoding and partEncoding when the set changes or A_0 is null, because those
    /// encodings describe the earlier messages. Setting the same set again keeps them.
    /// </summary>
    public void aj(string A_0) {
      if(A_0 == null || !A_0.Equals(messageSet)) {
        messageEncoding = partEncoding = "";
      }
      messageSet = A_0 != null ? A_0 : "";
    }

    public long bi() {
      return messageSize;
    }

    public string bj() {
      return messageSubject;
    }

    /// <summary>
    /// Converts messageText to a string. When a charset was recorded by the last fetch, it is first
    /// mapped through the CharsetAlias pairs; otherwise o.a converts the bytes. Any exception is
    /// reported through FireError, and the bytes are then converted through ipw200pz.a with a null
    /// charset, so the caller still receives text.
    /// </summary>
    public string bk() {
      try {
        if(messageTextCharset.Length > 0) {
          return ipw200pz.a(messageText.c(), resolveCharsetAlias(messageTextCharset));
        } else {
          return ((ipw200pw)this).o.a(messageText.c());
        }
      } catch(System.Exception ex) {
        ipw200p1 error = new ipw200p1(ex);
        FireError(error.a(), error.b());
        return ipw200pz.a(messageText.c(), (string)null);
      }
    }

    /// <summary>
    /// Clears messageTextCharset, because text set here is stored as bytes from o.f rather than in
    /// a fetched charset.
    /// </summary>
    public void ak(string A_0) {
      string text = A_0 != null ? A_0 : "";
      messageText.a(((ipw200pw)this).o.f(text));
      messageTextCharset = "";
    }

    /// <summary>
    /// Sets part and text decoding together. AutoDecodeText can still be changed alone through d4,
    /// and writeTextLine decodes message text only when both flags are true.
    /// </summary>
    public void c(bool A_0) {
      autoDecodeParts = A_0;
      autoDecodeText = A_0;
    }

    public bool bl() {
      return autoDecodeParts;
    }

    public void d(bool A_0) {
      autoDecodeHeaders = A_0;
    }

    public bool bm() {
      return autoDecodeHeaders;
    }

    public bool bn() {
      return overwrite;
    }

    public void e(bool A_0) {
      overwrite = A_0;
    }

    public void al(string A_0) {
      partId = A_0 != null ? A_0 : "";
    }

    public string bo() {
      return password;
    }

    public void am(string A_0) {
      password = A_0 != null ? A_0 : "";
    }

    public int bp() {
      return recentCount;
    }

    public string bq() {
      return sortCriteria;
    }

    /// <summary>
    /// Removes outer parentheses repeatedly, because the search and applySort add their own.
    /// "(REVERSE DATE)" becomes "REVERSE DATE", and "((ARRIVAL))" takes two passes to become
    /// "ARRIVAL". A leading "(" with no closing one is still removed.
    /// </summary>
    public void an(string A_0) {
      if(A_0 == null) {
        A_0 = "";
      }

      while(A_0.StartsWith("(")) {
        int end = A_0.Length;
        if(A_0[end - 1] == ')') {
          end -= 1;
        }
        A_0 = ipw200pz.a(A_0, 1, end);
      }

      sortCriteria = A_0;
    }

    public bool br() {
      return uidMode;
    }

    public string bs() {
      return uidValidity;
    }

    public void f(bool A_0) {
      uidMode = A_0;
    }

    public string bt() {
      return user;
    }

    public void ao(string A_0) {
      user = A_0 != null ? A_0 : "";
    }

    protected internal override string em(byte[] A_0, int A_1, int A_2) {
      if(((ipw200pw)this).o.d().Length > 0) {
        return ((ipw200pw)this).o.a(A_0, A_1, A_2);
      } else {
        return base.em(A_0, A_1, A_2);
      }
    }

    protected internal override int fb() {
      return 0;
    }

    /// <summary>
    /// Reads one logical IMAP response into byt. For FetchText and FetchPart it returns the base
    /// line unchanged, because parseTextResponse reads those literals line by line. Otherwise,
    /// after each line ending in a {n} marker, exactly n bytes are read from the buffer. The pieces
    /// are joined with CRLF until a line without a marker ends the response, and bqb.ao(false) runs
    /// in finally on every path.
    /// </summary>
    internal override void fc() {
      try {
        bqb.ao(true);
        if(currentAction == ActionFetchText || currentAction == ActionFetchPart) {
          base.fc();
          return ;
        }
        ipw200q response = new ipw200q();
        while(true) {
          base.fc();
          response.a(byt);
          // A trailing "}" marks a literal; for a line ending "BODY[HEADER] {342}" the size parsed
          // is 342.
          if(!byt.EndsWith("}")) {
            break;
          }
          int sizeStart = byt.LastIndexOf("{") + 1;
          int literalSize = Convert.ToInt32(ipw200pz.a(byt, sizeStart, byt.Length - 1));
          response.a("\r\n");
          base.m[1].cir = literalSize;
          if(literalSize > 0) {
            // Transfer events fire for literals in every action except FetchInfo, whose literals
            // are only parsed.
            if(currentAction != ActionFetchInfo) {
              de(1);
            }
            i(ipw200pw.bie);
            lock(((ipw200pw)this).s) {
              // Each pass asks for at most the remaining count, capped by eg(), and takes no more
              // than bys holds. received therefore reaches literalSize exactly, and no byte after
              // the literal is consumed.
              for(int received = 0; received < literalSize; ) {
                int chunk = literalSize - received;
                chunk = Math.Min(chunk, eg());
                bqb.an(chunk);
                fs(true);
                fk();
                if(bys.d() > 0) {
                  int count = Math.Min(chunk, bys.d());
                  received = received + count;
                  string data = bys.c(0, count);
                  bys.a(0, count);
                  if(currentAction != ActionFetchInfo) {
                    a(1, received, data);
                  }
                  response.a(data);
                }
              }
              fs(false);
            }
            if(currentAction != ActionFetchInfo) {
              df(1);
            }
            bqb.an(0);
            i(ipw200pw.f);
          }
        }
        // byt now holds the whole response with every literal inlined, and the parsers tokenize it
        // as one string.
        byt = response.c();
      } finally {
        bqb.ao(false);
      }
    }

    /// <summary>
    /// Returns 0 instead of throwing when the text is not a valid Int32, for example an empty
    /// string or a value beyond the range.
    /// </summary>
    internal static int w(string A_0) {
      try {
        return Convert.ToInt32(A_0);
      } catch(System.Exception) {
        return 0;
      }
    }

    /// <summary>
    /// Int64 form of the same rule, used for sizes; text that cannot be parsed gives 0.
    /// </summary>
    internal static long v(string A_0) {
      try {
        return Convert.ToInt64(A_0);
      } catch(System.Exception) {
        return 0;
      }
    }

    /// <summary>
    /// Reads a parameter list as alternating keys and values and returns the decoded value of the
    /// first key matching A_1. For ("CHARSET" "UTF-8") and the key CHARSET it returns UTF-8. A key
    /// with no value after it, or no match, gives an empty string.
    /// </summary>
    private string getParameter(string A_0, string A_1) {
      ipw200hy tokens = new ipw200hy(A_0, true);
      while(tokens.c()) {
        string key = tokens.a();
        if(!tokens.c()) {
          return "";
        }
        string value = tokens.a();
        if(ipw200pz.c(key, A_1)) {
          return decodeHeaderValue(value);
        }
      }
      return "";
    }

    /// <summary>
    /// Skips the parenthesized nested parts at the start of a multipart BODYSTRUCTURE and copies
    /// the first token not starting with "(" into the result through ipw200hy.a. With no such
    /// token, the result is empty.
    /// </summary>
    private string getMultipartSubtype(string A_0) {
      string token = null;
      ipw200q result = new ipw200q();
      // The loop has no body: its update step reads tokens until one does not start with "(".
      for(
      ipw200hy tokens = new ipw200hy(A_0, true);
      tokens.c() && (token == null || token.StartsWith("("));
      token = tokens.a(false)) {
      }

      if(token != null) {
        ipw200hy.a(token, 0, result);
      }

      return result.c();
    }

    /// <summary>
    /// Interprets untagged replies to SELECT, EXAMINE, NOOP and a custom IDLE. "* FLAGS (...)" sets
    /// mailboxFlags, "* 23 EXISTS" sets messageCount to 23 and "* 2 RECENT" sets recentCount to 2.
    /// An OK line with a UIDVALIDITY code stores the trimmed text up to the closing bracket, so "*
    /// OK [UIDVALIDITY 42]" gives 42. Other lines are ignored.
    /// </summary>
    private void parseStatusResponse() {
      ipw200hy tokens = new ipw200hy(byt);
      tokens.a();
      string first = tokens.a();
      string second = tokens.a();
      if(ipw200pz.c(first, "FLAGS")) {
        mailboxFlags = second;
      } else if(ipw200pz.c(second, "EXISTS")) {
        messageCount = w(first);
      } else if(ipw200pz.c(second, "RECENT")) {
        recentCount = w(first);
      } else if(ipw200pz.c(first, "OK")) {
        // Parse the UIDVALIDITY from status response (OK [UIDVALIDITY ...])
        int start = byt.ToLower().IndexOf("uidvalidity");
        if(start == -1) {
          return ;
        }
        // The keyword was found in a lowered copy, so any letter case matches; the offsets are
        // then used on byt itself.
        start += "uidvalidity".Length;
        int end = byt.IndexOf("]", start);
        if(end == -1) {
          return ;
        }
        uidValidity = ipw200pz.a(byt, start, end).Trim();
      }
    }

    /// <summary>
    /// Handles "* LIST (flags) delimiter name" and LSUB lines. The first two tokens are skipped,
    /// the name is converted back by decodeMailboxName, and the entry goes to d(name, delimiter,
    /// flags). EXISTS, RECENT and EXPUNGE lines that arrive meanwhile are consumed by isUnsolicited
    /// instead.
    /// </summary>
    private void parseListResponse() {
      if(isUnsolicited()) {
        return ;
      }
      ipw200hy tokens = new ipw200hy(byt);
      tokens.a();
      tokens.a();
      string flags = tokens.a();
      string delimiter = tokens.a();
      string name = decodeMailboxName(tokens.a());
      d(name, delimiter, flags);
    }

    /// <summary>
    /// Turns comma-separated name=alias entries into charsetAliases pairs. Input that contains no
    /// "=" clears the list. An entry with only a name maps that name to an empty alias, and entries
    /// of any other shape leave their two slots null.
    /// </summary>
    private void setCharsetAliases(string A_0) {
      if(ipw200pz.c(A_0) || !A_0.Contains("=")) {
        charsetAliases = null;
        return ;
      }
      string[] entries = ipw200pz.a(A_0, ",", true, false);
      charsetAliases = new string[entries.Length * 2];
      for(int index = 0; index < entries.Length; index++) {
        string[] pair = ipw200pz.a(entries[index], "=", true, false);
        if(pair.Length == 2 || (pair.Length == 1 && !ipw200pz.c(pair[0]))) {
          charsetAliases[index * 2] = pair[0];
          charsetAliases[(index * 2) + 1] = pair.Length == 2 ? pair[1] : "";
        }
      }
    }

    /// <summary>
    /// Rebuilds the name=alias list from the pairs, separated by commas. A pair whose name fails
    /// the ipw200pz.c check adds only its comma.
    /// </summary>
    private string getCharsetAliases() {
      if(charsetAliases == null || charsetAliases.Length < 2) {
        return "";
      }
      string result = "";
      for(int index = 0; index < (charsetAliases.Length-1); index = index+2) {
        if(result.Length > 0) {
          result = result + ",";
        }
        if(!ipw200pz.c(charsetAliases[index])) {
          result = result + charsetAliases[index];
          result = result + "=";
          result = result + charsetAliases[index + 1];
        }
      }
      return result;
    }

    /// <summary>
    /// Parses a FETCH response given through a setting, with events suppressed. The finally block
    /// turns them back on even when parsing throws.
    /// </summary>
    private void parseFetchInfoResponse(string A_0) {
      suppressEvents = true;
      try {
        parseFetch(A_0);
      } finally {
        suppressEvents = false;
      }
    }

    private string getLastFetchResponse() {
      return lastFetchResponse;
    }

    /// <summary><para>Return the charset configured as alias of the given
    /// charset name, or the name itself.
    /// </para></summary>
    private string resolveCharsetAlias(string A_0) {
      if(charsetAliases == null || charsetAliases.Length < 2 || A_0 == null) {
        return A_0;
      }
      // The first pair whose name equals A_0 exactly wins; the comparison is the plain string
      // Equals.
      for(int index = 0; index < (charsetAliases.Length-1); index = index+2) {
        if(A_0.Equals(charsetAliases[index])) {
          return charsetAliases[index + 1];
        }
      }
      return A_0;
    }

    /// <summary>
    /// Builds one address from an IMAP address structure of name, route, mailbox and host. The name
    /// is header-decoded, the route is skipped, and the address is mailbox@host; "" and 0 fill the
    /// remaining constructor arguments.
    /// </summary>
    private ipw200is parseAddress(string A_0) {
      ipw200hy tokens = new ipw200hy(A_0, true);
      string rawName = tokens.a();
      string name = decodeHeaderValue(rawName);
      tokens.a();
      string mailboxPart = tokens.a();
      string address = mailboxPart + "@" + tokens.a();
      return new ipw200is(name, address, "", 0);
    }

    /// <summary>
    /// Joins the addresses of a list with ", ". NIL or "()" gives an empty string, and the list is
    /// read one address at a time until an empty token ends it.
    /// </summary>
    private string formatAddressList(string A_0) {
      A_0 = nilToEmpty(A_0);
      if(A_0.Length <= 0 || A_0.Equals("()")) {
        return "";
      }
      ipw200hy tokens = new ipw200hy(A_0, true);
      string token = tokens.a(false);
      ipw200q result = new ipw200q(parseAddress(token).e());
      while((token = tokens.a(false)).Length > 0) {
        result.a(", ").a(parseAddress(token).e());
      }
      return result.c();
    }

    /// <summary>
    /// Same walk as formatAddressList, but it returns the ipw200is entries, so parseEnvelope can
    /// mark them as To, Cc or Bcc.
    /// </summary>
    private ipw200g parseAddressList(string A_0) {
      ipw200g addresses = new ipw200g();
      A_0 = nilToEmpty(A_0);
      if(A_0.Length <= 0 || A_0.Equals("()")) {
        return addresses;
      }
      ipw200hy tokens = new ipw200hy(A_0, true);
      string token = tokens.a(false);
      addresses.b(parseAddress(token));
      while((token = tokens.a(false)).Length > 0) {
        addresses.b(parseAddress(token));
      }
      return addresses;
    }

    /// <summary>
    /// Reads the ENVELOPE fields in their fixed order: date, subject, from, sender, reply-to, to,
    /// cc, bcc, in-reply-to and message-id. NIL fields become empty strings. To, Cc and Bcc entries
    /// are appended to recipients, which clearMessageInfo replaces before each message.
    /// </summary>
    private void parseEnvelope(string A_0) {
      ipw200hy tokens = new ipw200hy(A_0, true);
      messageDate = nilToEmpty(tokens.a());
      messageSubject = decodeHeaderValue(tokens.a());
      messageFrom = formatAddressList(tokens.a(false));
      messageSender = formatAddressList(tokens.a(false));
      messageReplyTo = formatAddressList(tokens.a(false));
      ipw200g toList = parseAddressList(tokens.a(false));
      for(int index = 0; index < toList.ad(); index++) {
        ipw200is recipient = (ipw200is)toList.d(index);
        recipient.a(RecipientTo);
        recipients.Add(recipient);
      }
      ipw200g ccList = parseAddressList(tokens.a(false));
      for(int index = 0; index < ccList.ad(); index++) {
        ipw200is recipient = (ipw200is)ccList.d(index);
        recipient.a(RecipientCc);
        recipients.Add(recipient);
      }
      ipw200g bccList = parseAddressList(tokens.a(false));
      for(int index = 0; index < bccList.ad(); index++) {
        ipw200is recipient = (ipw200is)bccList.d(index);
        recipient.a(RecipientBcc);
        recipients.Add(recipient);
      }
      messageInReplyTo = nilToEmpty(tokens.a());
      messageNetId = nilToEmpty(tokens.a());
    }

    private bool isUnsolicited() {
      return isUnsolicited("");
    }

    /// <summary>
    /// Tests byt for untagged replies that can arrive during any command. EXISTS and RECENT update
    /// messageCount or recentCount and count as unsolicited, and EXPUNGE counts without any update.
    /// When A_0 is given, a keyword found inside it also counts, which lets the search pass "FETCH"
    /// so that flag updates are not taken as its result.
    /// </summary>
    private bool isUnsolicited(string A_0) {
      ipw200hy tokens = new ipw200hy(byt);
      tokens.a();
      string number = tokens.a();
      string keyword = tokens.a();
      if(ipw200pz.c(keyword, "EXISTS")) {
        messageCount = w(number);
        return true;
      }
      if(ipw200pz.c(keyword, "RECENT")) {
        recentCount = w(number);
        return true;
      }
      if(ipw200pz.c(keyword, "EXPUNGE")) {
        return true;
      }
      if(!ipw200pz.c(A_0) && A_0.IndexOf(keyword) >= 0) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Fills messageParts from a BODYSTRUCTURE. A multipart structure sets messageContentType to
    /// multipart/subtype and numbers its top-level parts 1, 2, 3 and so on. A single-part structure
    /// sets content type, charset, encoding and size directly and adds no part entries.
    /// </summary>
    private void parseBodyStructure(string A_0) {
      ipw200hy tokens = new ipw200hy(A_0, true);
      messageParts.Clear();
      string token = tokens.a(false);
      // If the body part is multipart, then recursively call with each nested body.
      if(token.StartsWith("(")) {
        string subtype = getMultipartSubtype(A_0);
        messageContentType = "multipart/" + subtype;
        int partNumber = 1;
        while(token.StartsWith("(")) {
          parseBodyPart(token, (Convert.ToString(partNumber++)) ?? "", subtype);
          token = tokens.a(false);
        }
        return ;
      }
      messageContentType = token + "/" + tokens.a();
      messageCharset = getParameter(tokens.a(), "CHARSET");
      // The body id and description fields are skipped to reach the encoding and the size.
      tokens.a();
      tokens.a();
      messageEncoding = tokens.a();
      token = tokens.a();
      messageSize = messageSizeLong = v(token);
    }

    /// <summary>
    /// Reports one part and recurses into nested multiparts. A child id is the parent id, a dot and
    /// a counter, so the second child of part 2 is 2.2; at top level, where A_1 is empty, children
    /// are numbered plainly. A_2 is the subtype of the enclosing multipart.
    /// </summary>
    private void parseBodyPart(string A_0, string A_1, string A_2) {
      ipw200hy tokens = new ipw200hy(A_0, true);
      string token = tokens.a(false);
      string childId;
      if(token.StartsWith("(")) {
        string subtype = getMultipartSubtype(A_0);
        int partNumber = 1;
        while(token.StartsWith("(")) {
          childId = A_1.Length != 0 ? A_1 + "." : A_1;
          parseBodyPart(token, childId + partNumber++, subtype);
          token = tokens.a(false);
        }
        return ;
      }
      string contentType = token.ToLower() + "/" + tokens.a().ToLower();
      string parameters = tokens.a();
      string contentId = nilToEmpty(tokens.a());
      tokens.a();
      string encoding = tokens.a();
      long size = v(tokens.a());
      string disposition = "";
      // A message/rfc822 part carries an envelope, a body and a line count. The part itself is
      // reported first. Its nested body is then parsed under id.1 when that body is single-part,
      // or under the same id when it is multipart, so the children become id.1, id.2 and so on.
      if(ipw200pz.c(contentType, "message/rfc822")) {
        string body;
        tokens.a();
        body = tokens.a(false);
        tokens.a();
        if(tokens.c()) {
          tokens.a();
        }
        if(tokens.c()) {
          disposition = nilToEmpty(tokens.a());
        }

        this.a(A_1, size, contentType, "", encoding, parameters, A_2, contentId, disposition);
        if(body.Length == 0) {
          return ;
        }
        if(body.Length > 1 && body[1] != '(') {
          childId = A_1 + ".1";
        } else {
          childId = A_1;
        }
        parseBodyPart(body, childId, "");
        return ;
      }
      string parameterList = "";
      try {
        // The parentheses around the parameter list are removed; a string too short to trim
        // throws, and parameterList stays empty.
        parameterList = ipw200pz.a(parameters, 1, parameters.Length - 1);
      } catch(System.Exception) {
      }
      // Text parts carry an extra line-count field before the optional MD5 and disposition fields.
      if(contentType.StartsWith("text/")) {
        tokens.a();
      }
      if(tokens.c()) {
        tokens.a();
      }
      if(tokens.c()) {
        disposition = nilToEmpty(tokens.a());
      }
      string filename = getParameter(parameterList, "NAME");
      // The disposition filename is looked up whenever useAttachmentNameParam is false, and
      // otherwise only when there is no NAME parameter. FILENAME is tried before the extended
      // FILENAME* form, and a name found there replaces the NAME value.
      if((!useAttachmentNameParam) || (filename.Length == 0 && disposition.Length > 0)) {
        string dispositionName = "";
        bool extended = false;
        while(true) {
          ipw200hy dispositionTokens = new ipw200hy(disposition, true);
          while(dispositionTokens.c() && dispositionName.Length == 0) {
            dispositionName = getParameter((dispositionTokens.a()), "FILENAME" + ((extended) ? "*" : ""));
          }

          if(dispositionName.Length > 0) {
            // Only the extended form is percent-decoded, and only when autoDecodeHeaders is set.
            if(extended && autoDecodeHeaders) {
              dispositionName = decodeExtendedValue(dispositionName);
            }
            break;
          }
          if(extended) {
            break;
          }
          extended = true;
        }

        if(dispositionName.Length > 0) {
          filename = dispositionName;
        }
      }

      this.a(A_1, size, contentType, filename, encoding, parameters, A_2, contentId, disposition);
    }

    /// <summary>
    /// Decodes an extended parameter value of the form charset'language'text. The charset is the
    /// text before the first quote, and the value is the text after the last one. For UTF-8''a%20b
    /// the charset is UTF-8 and a%20b is processed. Each % followed by two characters becomes one
    /// byte from ipw200pz.e of those characters, masked to eight bits. With fewer than two quotes,
    /// the charset stays empty.
    /// </summary>
    private string decodeExtendedValue(string A_0) {
      if(ipw200pz.c(A_0)) {
        return A_0;
      }
      int first = A_0.IndexOf("'");
      int last = A_0.LastIndexOf("'");
      string charset = "";
      if(first != last && first != -1 && last != -1) {
        charset = ipw200pz.a(A_0, 0, first);
        A_0 = ipw200pz.a(A_0, last + 1);
      }

      if(ipw200pz.c(A_0)) {
        return A_0;
      }
      byte[] encoded = ipw200pz.a(A_0, ((ipw200pw)this).o.d());
      ipw200p5 decoded = new ipw200p5();
      for(int index = 0; index < encoded.Length; index++) {
        byte current = encoded[index];
        // A % too close to the end to hold two more characters is copied as a plain byte.
        if((current == '%') && ((index + 2) < encoded.Length)) {
          decoded.a((byte)(ipw200pz.e(((ipw200pw)this).o.a(encoded, index + 1, 2)) & 255));
          index = index + 2;
        } else {
          decoded.a(current);
        }
      }

      return ipw200pz.a(decoded.c(), charset);
    }

    // For RFC822 responses.
    private void parseFetchResponse() {
      parseFetch(byt);
    }

    // For internally parsing responses from the RFC822 fetch format.
    private void parseFetch(string A_0) {
      // Parses "* n FETCH (items)". n becomes the default message id. The item list goes to
      // parseMimeHeaders during FetchPartHeaders and to parseMessageInfo otherwise.
      if(isUnsolicited()) {
        return ;
      }
      lastFetchResponse = A_0;
      ipw200hy tokens = new ipw200hy(A_0);
      tokens.a();
      string number = tokens.a();
      tokens.a();
      ipw200hy items = new ipw200hy(tokens.a(false), true);
      if(currentAction != ActionFetchPartHeaders) {
        // When the fetch items ask for BODY or BODYSTRUCTURE, a FETCH line without BODY, such as a
        // flag change the server reports on its own, is ignored rather than reported as a message.
        if(fetchOption.Contains("BODY") && !A_0.Contains("BODY")) {
          return ;
        }
        this.parseMessageInfo(number, items);
      } else {
        parseMimeHeaders(items);
      }
    }

    /// <summary>
    /// Walks item and value pairs. Only with autoDecodeParts, it takes Content-Transfer-Encoding
    /// and the charset parameter of Content-Type from the BODY[partId.MIME] item into partEncoding
    /// and partCharset for the part fetch that follows.
    /// </summary>
    private void parseMimeHeaders(ipw200hy A_0) {
      while(true) {
        string item = A_0.a();
        if(item.Length <= 0) {
          break;
        }
        string value = A_0.a(false);
        if(autoDecodeParts && ipw200pz.c(item, "BODY[" + partId + ".MIME]")) {
          ipw200jx headers = new ipw200jx(value);
          for(int index = 0; index < headers.a(); index++) {
            string field = headers.a(index);
            if(ipw200pz.c(field, "Content-Transfer-Encoding")) {
              partEncoding = headers.b(index);
            } else if(ipw200pz.c(field, "Content-Type")) {
              ipw200g contentTypeParameters = ipw200g6.a(headers.b(index));
              for(int parameterIndex = 0; parameterIndex < contentTypeParameters.ad(); parameterIndex++) {
                ipw200g6 parameter = (ipw200g6)contentTypeParameters.d(parameterIndex);
                if(parameter.d("charset")) {
                  partCharset = parameter.c();
                }
              }
            }
          }
        }
      }
    }

    // For MIME part header responses.
    private void parseMimeHeadersResponse() {
      // Clears messageHeaders, then stores the trimmed value of the first BODY item in
      // mimePartHeaders and parses it into headers; items after it are not read.
      messageHeaders.Clear();
      ipw200hy response = new ipw200hy(byt);
      response.a(); // *
      response.a(); // <seq#>
      response.a(); // FETCH
      string item, value;
      ipw200hy items = new ipw200hy(response.a(false), true);
      while((item = items.a()).Length > 0) {
        if(item.StartsWith("BODY")) {
          value = items.a(false);
          mimePartHeaders = value.Trim();
          parseHeaders(mimePartHeaders);
          return ;
        }
      }
    }

    /// <summary>
    /// Empties per-message state before each FETCH record. recipients and messageText get new
    /// instances, while messageHeaders and messageParts are cleared in place.
    /// </summary>
    private void clearMessageInfo() {
      messageId = "";
      messageSubject = "";
      messageContentType = "";
      messageEncoding = "";
      messageInReplyTo = "";
      messageNetId = "";
      messageFlags = "";
      messageFrom = "";
      messageSender = "";
      messageReplyTo = "";
      messageDate = "";
      messageInternalDate = "";
      messageText = new ipw200p5();
      messageTextCharset = "";
      fetchedGmailId = "";
      fetchedGmailThreadId = "";
      fetchedGmailLabels = "";
      messageHeaders.Clear();
      messageSize = 0;
      recipients = new ipw200g();
      messageParts.Clear();
    }

    /// <summary>
    /// Fills the message fields from one FETCH item list and reports them through the nine-argument
    /// a, which stores a messageInfos entry and fires MessageInfo. The sequence number is the id
    /// unless a UID item replaces it. Gmail labels go through decodeMailboxName, like mailbox
    /// names.
    /// </summary>
    private void parseMessageInfo(string A_0, ipw200hy A_1) {
      clearMessageInfo();
      messageId = A_0;
      while(true) {
        string item = A_1.a();
        if(item.Length <= 0) {
          break;
        }
        string value = A_1.a(false);
        if(ipw200pz.c(item, "UID")) {
          messageId = value;
        } else if(ipw200pz.c(item, "FLAGS")) {
          messageFlags = nilToEmpty(value);
        } else if(ipw200pz.c(item, "INTERNALDATE")) {
          messageInternalDate = nilToEmpty(value);
        } else if(ipw200pz.c(item, "RFC822.SIZE")) {
          messageSize = v(value);
          messageSizeLong = v(value);
        } else if(ipw200pz.c(item, "ENVELOPE")) {
          parseEnvelope(value);
        } else if(ipw200pz.c(item, "BODY") || ipw200pz.c(item, "BODYSTRUCTURE")) {
          parseBodyStructure(value);
        } else if(ipw200pz.c(item, "X-GM-THRID")) {
          fetchedGmailThreadId = nilToEmpty(value);
        } else if(ipw200pz.c(item, "X-GM-MSGID")) {
          fetchedGmailId = nilToEmpty(value);
        } else if(ipw200pz.c(item, "X-GM-LABELS")) {
          fetchedGmailLabels = decodeMailboxName(nilToEmpty(value));
        }
      }
      this.a(messageId, messageSubject, messageDate, messageFrom, messageFlags, messageSize, fetchedGmailId, fetchedGmailThreadId, fetchedGmailLabels);
    }

    // For HEADERS responses.
    private void parseHeadersResponse() {
      // Handles header FETCH replies. Item names are upper-cased, UID replaces messageId, and any
      // BODY... or RFC822... value is parsed as header text. messageHeaders is cleared first, so
      // each reply replaces the previous headers.
      if(isUnsolicited()) {
        return ;
      }
      messageHeaders.Clear();
      ipw200hy tokens = new ipw200hy(byt);
      tokens.a();
      tokens.a();
      tokens.a();
      tokens = new ipw200hy(tokens.a(false), true);
      string item;
      while((item = tokens.a().ToUpper()).Length > 0) {
        string value = tokens.a(false);
        if(item.Equals("UID")) {
          messageId = value;
        } else {
          if(item.StartsWith("BODY") || item.StartsWith("RFC822")) {
            parseHeaders(value.Trim());
          }
        }
      }
    }

    /// <summary>
    /// Splits header text into CRLF lines, decodes each value, and adds it through addHeader. When
    /// includeHeaders and ce() are true, each line is also written out and reported as a transfer,
    /// a blank line follows the last one, and start and end events surround them. Blank,
    /// whitespace-only or NIL input does nothing.
    /// </summary>
    private void parseHeaders(string A_0) {
      if(A_0 == null || A_0.Trim().Length == 0 || A_0.Trim().Equals("NIL")) {
        return ;
      }
      int transferred = 0;
      if(includeHeaders && ce()) {
        // The announced transfer size is the text length plus four; for 100 characters of headers
        // it is 104.
        base.m[1].cir = A_0.Length + 4;
        de(1);
      }
      string[] lines = ipw200pz.d(ipw200pz.r(A_0), "\r\n");
      for(int index = 0; index < lines.Length; index++) {
        if(includeHeaders && ce()) {
          try {
            a(ipw200pz.a(lines[index], ((ipw200pw)this).o.d()), ipw200pw.f);
          } catch(ipw200p1 ex) {
            er(ex);
            ((ipw200pw)this).g(ex);
          }
          // The running count adds two bytes per line for the CRLF written with it.
          transferred = transferred + lines[index].Length + 2;
          a(1, transferred, lines[index] + "\r\n");
        }
        string field = "";
        string value = lines[index];
        // Check the first char for space, if exists then this is folded header with no field name, 
        // so set field name to empty string and value to the next part of the header.
        // http://tools.ietf.org/html/rfc2822#section-2.2.3
        if(!char.IsWhiteSpace(lines[index][0])) {
          // A line with no colon keeps an empty field, as a continuation does. A colon at position
          // 0 gives a field only with ignoreEmptyHeaderFields; otherwise that line is also treated
          // as a continuation.
          int colon = lines[index].IndexOf(":");
          if(colon > 0) {
            field = ipw200pz.a(value, 0, colon);
            value = ipw200pz.a(value, colon + 1);
          }
          else if(colon == 0 && ignoreEmptyHeaderFields) {
            // With ignoreEmptyHeaderFields, the text after the leading colon becomes the field
            // name and the value is empty.
            field = ipw200pz.a(value, colon + 1);
            field = field.Trim();
            value = "";
          }
        }
        // RFC2047 decode.
        string decoded = decodeHeaderValue(value);
        // The last argument tells addHeader whether decoding left the trimmed value unchanged.
        addHeader(field, decoded, decoded.Equals(value.Trim()));
      }
      if(includeHeaders && ce()) {
        try {
          a(ipw200pw.bie, ipw200pw.f);
        } catch(ipw200p1 ex) {
          er(ex);
          ((ipw200pw)this).g(ex);
        }
        transferred = transferred + 2;
        a(1, transferred, "\r\n");
        df(1);
      }
    }

    /// <summary>
    /// Mode 1 decodes through ipw200pz.q, which writeTextLine uses for base64 lines. Any other mode
    /// configures codec with that mode and the line's bytes from o.f, and returns ipw200pw.bie if
    /// the codec raises ipw200p1.
    /// </summary>
    private byte[] decodeBytes(int A_0, string A_1) {
      if(A_0 == 1) {
        return ipw200pz.q(A_1);
      }
      codec.a(false);
      codec.b(((ipw200pw)this).o.f(A_1));
      codec.g(A_0);
      try {
        codec.p();
      } catch(ipw200p1) {
        return ipw200pw.bie;
      }
      return codec.t();
    }

    /// <summary>
    /// Writes one received body line, decoding it first when automatic decoding applies. FetchText
    /// uses messageEncoding, and only when autoDecodeText is also set; part fetches use
    /// partEncoding. The bytes then go to the output when ce() is true, or are appended to
    /// messageText otherwise, and a transfer event reports A_1 with the line text.
    /// </summary>
    private void writeTextLine(string A_0, int A_1) {
      byte[] data = null;
      bool appendLineBreak = true;
      try {
        string encoding = "";
        if(autoDecodeParts) {
          if(currentAction == ActionFetchText) {
            if(autoDecodeText) {
              encoding = messageEncoding;
            }
          } else {
            encoding = partEncoding;
          }
        }

        if(encoding != null && encoding.Length > 0) {
          if(ipw200pz.c(encoding, "quoted-printable")) {
            data = decodeBytes(2, A_0);
            // A quoted-printable line ending in "=" is a soft break, so no CRLF follows its bytes.
            // Base64 output never gets one, because the line breaks are not part of the decoded
            // data.
            appendLineBreak = !A_0.EndsWith("=");
          } else if(ipw200pz.c(encoding, "base64")) {
            data = decodeBytes(1, A_0);
            appendLineBreak = false;
          } else if(!ipw200pz.c(encoding, "7bit") && !ipw200pz.c(encoding, "8bit") && !ipw200pz.c(encoding, "binary")) {
            // An unknown encoding is reported through FireError. When that returns, the line is
            // written undecoded, because data is still null.
            FireError(317, "Unknown content encoding \"" + encoding + "\".");
          }
        }
      } catch(ipw200p1 ex) {
        ((ipw200pw)this).g(ex);
        er(ex);
        return ;
      }

      if(data == null) {
        data = ((ipw200pw)this).o.f(A_0);
      }

      if(appendLineBreak) {
        byte[] withLineBreak = new byte[data.Length + 2];
        ipw200b.a(data, 0, withLineBreak, 0, data.Length);
        ipw200b.a(ipw200pw.f, 0, withLineBreak, data.Length, 2);
        data = withLineBreak;
        A_0 = A_0 + "\r\n";
      }

      if(ce()) {
        try {
          a(data, ipw200pw.bie);
        } catch(ipw200p1 ex) {
          er(ex);
          ((ipw200pw)this).g(ex);
        }
      } else {
        messageText.b(data);
      }
      a(1, A_1, A_0);
    }

    /// <summary>
    /// Receives body text for FetchText and FetchPart. A line ending in {n} announces n bytes,
    /// which are then read line by line through fc. Otherwise the text is inline. With balanced
    /// parentheses, the last token is used when a quote comes right before it; when the token is
    /// empty or has no quote before it, as with NIL, the method returns.
    /// </summary>
    private void parseTextResponse() {
      if(isUnsolicited()) {
        return ;
      }
      int size = -1;
      int transferred = 0;
      if(byt.EndsWith("}")) {
        int sizeStart = byt.LastIndexOf("{");
        size = Convert.ToInt32(ipw200pz.a(byt, sizeStart + 1, byt.Length - 1));
      }
      else {
        // Parentheses are counted only outside quoted strings, and backslash escapes inside quotes
        // are skipped, to tell whether the line closes the FETCH item list.
        int depth = 0;
        bool quoted = false;
        for(int index = 0; index < byt.Length; index++) {
          char current = byt[index];
          if(current == '"') {
            quoted = !quoted;
          }
          else if(quoted && current == '\\') {
            index++;
          }
          else if(current == '(') {
            depth++;
          }
          else if(current == ')') {
            depth--;
          }
        }
        ipw200hy tokens = new ipw200hy(byt);
        string lastToken = tokens.b();
        if(depth == 0) {
          if(ipw200pz.c(lastToken)) {
            return ;
          }
          int position = byt.LastIndexOf(lastToken);
          if(position > 0 && byt[position - 1] == '"') {
            byt = lastToken;
          }
          else {
            return ;
          }
        }
      }
      messageText = new ipw200p5();
      if(ce() && !includeHeaders) {
        try {
          if(byw.Length != 0) {
            ((ipw200h0)this).c(0L);
          }
        } catch(ipw200p1 ex) {
          er(ex);
          ((ipw200pw)this).g(ex);
        }
      }
      // The announced size, or -1 for inline text, is set before the start-transfer event.
      base.m[1].cir = size;
      de(1);
      // When the whole message is fetched but headers are not streamed separately, the header
      // block is cut at the first blank line and parsed into messageHeaders. Only the rest is
      // treated as text.
      bool splitHeaders = fetchTextAndHeaders && !includeHeaders;
      if(size < 0) {
        if(splitHeaders && byt.Contains("\r\n\r\n")) {
          int headerEnd = byt.IndexOf("\r\n\r\n");
          parseHeaders(ipw200pz.a(byt, 0, headerEnd));
          byt = ipw200pz.a(byt, headerEnd + 4);
        }
        writeTextLine(byt, transferred);
      }
      else {
        System.Text.StringBuilder headerBuffer = null;
        if(splitHeaders) {
          headerBuffer = new System.Text.StringBuilder();
        }
        while(transferred < size) {
          fc();
          // Each line counts its length plus two bytes of CRLF. A line that would pass the
          // announced size is cut: with size 10, 8 already counted and a line "abcdef", only "ab"
          // is kept.
          if(transferred + byt.Length > size) {
            byt = ipw200pz.a(byt, 0, size - transferred);
          }
          transferred = transferred + byt.Length + 2;
          if(splitHeaders) {
            headerBuffer.Append(byt + "\r\n");
            int headerEnd = headerBuffer.ToString().IndexOf("\r\n\r\n");
            if(headerEnd < 0) {
              continue;
            }
            byt = headerBuffer.ToString();
            parseHeaders(ipw200pz.a(byt, 0, headerEnd));
            byt = ipw200pz.a(byt, headerEnd + 4);
            splitHeaders = false;

            // When the blank line ends the buffer, no text is written until the next line.
            if(byt.Length <= 0) {
              continue;
            }
          }
          writeTextLine(byt, transferred);
        }
      }
      df(1);
      // For FetchText the text charset comes from the BODYSTRUCTURE. When part decoding is on, it
      // comes from the part's MIME headers. Otherwise it is cleared, and bk then falls back to
      // o.a.
      if(currentAction == ActionFetchText && messageCharset.Length > 0) {
        messageTextCharset = messageCharset;
      }
      else if (autoDecodeParts && partCharset.Length > 0) {
        messageTextCharset = partCharset;
      }
      else {
        messageTextCharset = "";
      }
    }

    /// <summary>
    /// Handles "* ACL mailbox user rights ...": after the mailbox name, each user and rights pair
    /// fires one MailboxACL event.
    /// </summary>
    private void parseAclResponse() {
      if(isUnsolicited()) {
        return ;
      }
      ipw200hy tokens = new ipw200hy(byt);
      tokens.a();
      tokens.a();
      string name = decodeMailboxName(tokens.a());
      string aclEntryUser = "";
      string aclEntryRights = "";
      while(tokens.c()) {
        aclEntryUser = tokens.a();
        aclEntryRights = tokens.a();
        c(name, aclEntryUser, aclEntryRights);
      }
    }

    /// <summary>
    /// Sends one line in an exchange that sendCommand has already started and passes the reply in
    /// byt to ed. When A_1 is set, it throws 311 unless that reply starts with the current counter
    /// followed by OK.
    /// </summary>
    private void sendLine(string A_0, bool A_1) {
      ed(0, A_0);
      o(A_0, "\r\n");
      ed(1, byt);
      if(A_1 && !byt.StartsWith(Convert.ToString(commandTag) + " OK ")) {
        throw new ipw200p1(311, "IMAP protocol error. " + byt + ".");
      }
    }

    /// <summary>
    /// Builds "tag command arg1 arg2" with the next tag and sends it. When A_4 is true, it reads
    /// replies until the tagged completion: OK returns, anything else throws 311, and untagged
    /// lines go to the parser for currentAction. An empty argument is sent as two double quotes.
    /// A_3, when given, is sent as a literal announced by its size.
    /// </summary>
    private void sendCommand(string A_0, string A_1, string A_2, string A_3, bool A_4) {
      ipw200q command = new ipw200q();
      ipw200q maskedCommand = new ipw200q();
      commandTag = commandTag + 1;
      string tag = ipw200pz.b(commandTag);
      command.a(tag).a(' ');
      command.a(A_0);
      if(A_1 != null) {
        command.a(" ").a(A_1.Length > 0 ? A_1 : "\"\"");
      }

      if(A_2 != null) {
        command.a(" ");
        // For LOGIN with c4() true, the trace gets a copy of the line with the password replaced
        // by the same number of asterisks, or two for an empty password, while the real line is
        // sent.
        if(A_0.Equals("LOGIN") && c4()) {
          maskedCommand.a(command.c());
          int maskLength = A_2.Length > 0 ? A_2.Length : 2;
          for(int index = 0; index < maskLength; index++) {
            maskedCommand.a('*');
          }
        }
        command.a(A_2.Length > 0 ? A_2 : "\"\"");
      }

      if(A_3 != null) {
        int literalLength = ((ipw200pw)this).o.f(A_3).Length;
        // The literal size is the byte count after o.f encoding, not the character count.
        command.a(" {").a((object)literalLength).a("}");
      }

      string line = command.c();
      if(A_0.Equals("LOGIN") && c4()) {
        ed(0, maskedCommand.c());
      } else {
        ed(0, line);
      }
      bm(line + "\r\n");
      if(A_4) {
        fc();
      }
      // The first reply, read above, is expected to be the server's continuation request; the
      // literal is then sent, followed by e with ipw200pw.f.
      if(A_3 != null) {
        ed(1, byt);
        ed(0, A_3);
        bm(A_3);
        e(ipw200pw.f);
      }
      while(A_4) {
        ed(1, byt);
        if(byt.StartsWith("*")) {
          // Untagged SORT replies during applySort replace messageSet with the ids joined by
          // commas, so "* SORT 5 3 9" gives 5,3,9. During ActionSearch they are kept in
          // searchResponse instead.
          if(subAction == SubActionSort) {
            if(currentAction == ActionSearch) {
              searchResponse = byt;
            } else {
              aj(byt.StartsWith("* SORT ") ? ipw200pz.a(byt, "* SORT ".Length).Replace(' ', ',') : "");
            }
          } else {
            switch(currentAction) {
              case ActionNoop:
              case ActionSelect:
              case ActionExamine:
              case ActionIdleCommand:
                parseStatusResponse();
                break;
              case ActionSearch:
                if(subAction == SubActionFetchResults) {
                  parseFetchResponse();
                } else if(!isUnsolicited("FETCH")) {
                  searchResponse = byt;
                }
                break;
              case ActionList:
              case ActionListSubscribed:
                parseListResponse();
                break;
              case ActionFetchInfo:
              case ActionFetchPartHeaders:
                parseFetchResponse();
                break;
              case ActionFetchHeaders:
                parseHeadersResponse();
                break;
              case ActionFetchText:
              case ActionFetchPart:
                parseTextResponse();
                break;
              case ActionGetAcl:
                parseAclResponse();
                break;
              case ActionFetchMimeHeaders:
                parseMimeHeadersResponse();
                break;
              case ActionCapability:
                capabilities = byt;
                break;
            }
          }
        } else if(byt.StartsWith("+")) {
          // Waiting for literal data.
          if(currentAction == ActionConnect) {
            // A continuation request ends the loop only while connecting, where the authentication
            // code sends the next line itself through sendLine. In other actions it is skipped and
            // reading goes on.
            return ;
          }
        } else if(byt.StartsWith(tag)) {
          // Command complete.
          if(byt.StartsWith(tag + " OK ")) {
            return ;
          }
          throw new ipw200p1(311, "IMAP protocol error. " + byt + ".");
        }

        fc();
      }
    }

    /// <summary>
    /// The shorter overloads pass null for missing arguments and always wait for the tagged reply.
    /// </summary>
    private void sendCommand(string A_0) {
      sendCommand(A_0, (string)null, (string)null, (string)null);
    }

    private void sendCommand(string A_0, string A_1) {
      sendCommand(A_0, A_1, (string)null, (string)null);
    }

    private void sendCommand(string A_0, string A_1, string A_2) {
      sendCommand(A_0, A_1, A_2, (string)null);
    }

    private void sendCommand(string A_0, string A_1, string A_2, string A_3) {
      sendCommand(A_0, A_1, A_2, A_3, true);
    }

    /// <summary>
    /// Ends an asynchronous IDLE by switching to ActionIdleDone and sending DONE, after which ez
    /// waits for the reply with idleTag and sets ActionNone. With A_0 true, it calls fk() until
    /// that happens and then calls b(false, false) when idleConnected is set. With A_0 false, as
    /// when ez calls it, it returns at once.
    /// </summary>
    private void stopIdle(bool A_0) {
      fs(false);
      currentAction = ActionIdleDone;
      bm("DONE\r\n");
      ed(0, "DONE");
      fs(true);

      while((currentAction != ActionNone) && A_0) {
        fk();
      }

      if(idleConnected && A_0) {
        try {
          b(false, false);
        } catch(ipw200p1) {
        }
      }
    }

    /// <summary>
    /// Throws 314 until a SELECT or EXAMINE has returned normally on the current connection.
    /// </summary>
    internal void bu() {
      if(!mailboxSelected) {
        throw new ipw200p1(314, "Please select a mailbox first.");
      }
    }

    /// <summary>
    /// Runs any pending sort first, because applySort may replace messageSet, then rejects an empty
    /// set with error 315.
    /// </summary>
    private void checkMessageSet() {
      applySort();
      if(messageSet.Length == 0) {
        throw new ipw200p1(315, "MessageSet cannot be empty for this" + " Action.");
      }
    }

    /// <summary>
    /// Joins messageHeaders into "Name: value" lines, each ending in CRLF. With A_0 true, each
    /// header goes through o.a with 72 as the width argument.
    /// </summary>
    internal string g(bool A_0) {
      string result = "";
      for(int index = 0; index < messageHeaders.ad(); index++) {
        ipw200g5 header = (ipw200g5)messageHeaders.d(index);
        if(A_0) {
          result = result + ((ipw200pw)this).o.a(header.a() + ": ", header.b(), 72) + "\r\n";
        } else {
          result = result + header.a() + ": " + header.b() + "\r\n";
        }
      }

      return result;
    }

    /// <summary>
    /// Wraps text in parentheses unless it already starts with one: \Seen becomes (\Seen).
    /// </summary>
    private string parenthesize(string A_0) {
      if(A_0.StartsWith("(")) {
        return A_0;
      }
      return "(" + A_0 + ")";
    }

    /// <summary>
    /// Adds UID to fetchOption when AlwaysReturnUIDs is set and the text does not already contain
    /// UID. "(FLAGS ENVELOPE)" becomes "(FLAGS ENVELOPE UID)", and an option without a closing
    /// parenthesis gets " UID)" appended.
    /// </summary>
    private string getFetchOption() {
      if(!alwaysReturnUids) {
        return fetchOption;
      }

      if(fetchOption.IndexOf("UID") != -1) {
        return fetchOption;
      }

      string result = fetchOption;
      if(result.EndsWith(")")) {
        result = ipw200pz.a(result, 0, result.Length - 1);
      }

      result = result + " UID)";
      return result;
    }

    /// <summary>
    /// NIL and null give an empty string. Other values are decoded through o.e and ipw200jx.a only
    /// when autoDecodeHeaders is set, and are returned unchanged otherwise.
    /// </summary>
    private string decodeHeaderValue(string A_0) {
      A_0 = nilToEmpty(A_0);
      if(A_0.Length <= 0) {
        return "";
      }
      if(autoDecodeHeaders) {
        return ipw200jx.a(((ipw200pw)this).o.e(A_0));
      }
      return A_0;
    }

    /// <summary>
    /// True only when no action is running.
    /// </summary>
    public bool bv() {
      return currentAction == ActionNone;
    }

    public void d(int A_0) {
      runAction(A_0);
    }

    internal override void eo() {
      bqz = 3;
    }

    private void runAction(int A_0) {
      runAction(A_0, "");
    }

    /// <summary>
    /// Runs one action. Under the lock on s, a second action is rejected with 312. While a custom
    /// IDLE command runs, a new action instead sends DONE and returns, so the waiting IDLE command
    /// receives its tagged reply, and the requested action itself is not run. If ij() is false, a
    /// connect runs first. The command is sent outside the lock, and the finally block always
    /// resets currentAction and subAction.
    /// </summary>
    private void runAction(int A_0, string A_1) {
      if(A_0 == ActionNone) {
        // Action code 0 calls f5() without taking the lock.
        f5();
        return ;
      }
      lock(((ipw200pw)this).s) {
        if(currentAction != ActionNone && A_0 != ActionNone && currentAction != ActionIdleCommand) {
          throw new ipw200p1(312, "Busy performing current action.");
        }

        if(currentAction == ActionIdleCommand) {
          bm("DONE\r\n");
          ed(0, "DONE");
          return ;
        }

        e0();
        if(!ij() && A_0 != ActionConnect && A_0 != ActionLogout) {
          // The nested connect takes the same lock again, which C# allows for the thread that
          // holds it. Its own finally resets currentAction before the requested action is
          // recorded.
          runAction(ActionConnect);
        }

        currentAction = A_0;
        subAction = ActionNone;
      }

      try {
        switch(A_0) {
          case ActionNoop: {
              sendCommand("NOOP");
              break;
            }
          case ActionIdleCommand: {
              // The value from e7() is saved, and ej(0) applies while the IDLE command waits,
              // because its reply arrives only after another call sends DONE. The saved value and
              // the thread k are restored in finally, even if the command fails.
              int timeout = e7();
              ej(0);
              System.Threading.Thread thread = ((ipw200fj)this).k;
              ff();
              try {
                sendCommand("IDLE");
              } finally {
                ej(timeout);
                ((ipw200fj)this).a(thread);
              }

              break;
            }
          case ActionConnect: {
              if(!ij()) {
                ed(2, "Connecting to IMAP server.");
                capabilities = "";
                mailboxSelected = false;
                ft();
                bool greetingRead = false;
                int sslStartMode = de();
                // Mode 0 on port 143 is treated as mode 2, which reads the greeting, sends
                // STARTTLS and then calls @do(). Modes 0 and 1 call @do() before the greeting is
                // read, and mode 3 skips it.
                if(sslStartMode == 0 && d3() == 143) {
                  sslStartMode = 2;
                }
                switch(sslStartMode) {
                  case 0: {
                      @do();
                    }
                  break;
                  case 2: {
                      fc();
                      greetingRead = true;
                      ed(1, byt);
                      sendCommand("STARTTLS");
                      @do();
                    }
                  break;
                  case 1: {
                      @do();
                    }
                  break;
                  case 3:
                  break;
                }
                // The greeting is read here unless the STARTTLS branch has already consumed it.
                if(!greetingRead) {
                  fc();
                  ed(1, byt);
                }
              }

              // The branch follows base.k, and each case is named by the mechanism it sends. LOGIN
              // sends user and password as arguments prepared by ipw200hy.a.
              switch(base.k) {
                case 0: {
                    sendCommand("LOGIN", ipw200hy.a(user, true), ipw200hy.a(password, false));
                  }
                break;
                case 1: {
                    sendCommand("AUTHENTICATE CRAM-MD5");
                    // The challenge is the text after the first space of the "+ challenge"
                    // continuation left in byt.
                    string challenge = ipw200pz.a(byt, byt.IndexOf(" ") + 1);
                    string response = ipw200pz.f(this.a(ipw200pz.h(challenge), user, password));
                    sendLine(response, true);
                  }
                break;
                case 2: {
                    sendCommand("AUTHENTICATE NTLM");
                    // NTLM takes two lines: the first message, then a reply built from the
                    // server's challenge, and only the second is checked for OK.
                    sendLine(this.b("NTLM", user, password, d1(), ""), false);
                    sendLine(this.b("NTLM", user, password, d1(), ipw200pz.a(byt, byt.IndexOf(" "))), true);
                  }
                break;
                case 3:
                case 4: {
                    sendCommand("AUTHENTICATE PLAIN");
                    ipw200j4 plain = new ipw200j4();
                    plain.a(1);
                    sendLine(plain.gw(user, password, authorizationIdentity), true);
                  }
                break;
                case 7: {
                    ipw200j5 oauth = new ipw200j5();
                    oauth.a(1);
                    sendCommand("AUTHENTICATE XOAUTH2", oauth.gw(user, password, authorizationIdentity));
                    // A "+ " reply here carries error details. They are decoded the way base64
                    // lines are, an empty line is sent to end the exchange, and 311 is thrown with
                    // the details.
                    if(byt.StartsWith("+ ")) {
                      string details = ipw200pz.a(byt, 2);
                      details = details.Trim();
                      details = ipw200pz.f(ipw200pz.q(details));
                      sendLine("\r\n", false);
                      throw new ipw200p1(311, "IMAP protocol error.  Invalid SASL XOAUTH2 " + "credentials. " + details + ".");
                    }
                  }
                break;
                case 5: {
                    ipw200j6 digest = new ipw200j6();
                    ((ipw200j3)digest).a(1);
                    // DIGEST-MD5 passes "imap/" plus a2() to digest.b and reads the server
                    // challenge. It sends the response with its line breaks removed, then sends an
                    // empty line checked for OK.
                    digest.b("imap/" + a2());
                    sendCommand("AUTHENTICATE DIGEST-MD5");
                    digest.c(ipw200pz.a(byt, byt.IndexOf(" ") + 1));
                    string response = digest.gw(user, password, authorizationIdentity);
                    sendLine(response.Replace("\r\n", ""), false);
                    sendLine("", true);
                  }
                break;
                case 6: {
                    sendCommand("AUTHENTICATE GSSAPI");
                    string servicePrincipal = db();
                    // GSSAPI falls back to IMAP4/ plus d1() when db() gives no principal.
                    if(servicePrincipal == null || servicePrincipal.Length == 0) {
                      servicePrincipal = "IMAP4/" + d1();
                    }

                    sendLine(this.b("Kerberos", user, password, servicePrincipal, ""), false);
                    sendLine(this.p(ipw200pz.a(byt, byt.IndexOf(" ") + 1), user), true);
                  }
                break;
              }
              break;
            }
          case ActionLogout: {
              // LOGOUT is sent only when ij() is true; a forced-disconnect trace line follows,
              // then ep(false).
              if(ij()) {
                sendCommand("LOGOUT");
                ed(2, "Forcing disconnection from IMAP server.");
                ep(false);
              }

              break;
            }
          // Counts, flags and UIDVALIDITY are cleared before SELECT, so values from the previous
          // mailbox do not survive. mailboxSelected is set only when the command returns normally.
          case ActionSelect: {
              mailboxFlags = "";
              recentCount = messageCount = 0;
              uidValidity = "";
              sendCommand("SELECT", encodeMailboxName(mailbox));
              mailboxSelected = true;
              break;
            }
          case ActionExamine: {
              mailboxFlags = "";
              recentCount = messageCount = 0;
              sendCommand("EXAMINE", encodeMailboxName(mailbox));
              mailboxSelected = true;
              break;
            }
          case ActionCreate: {
              sendCommand("CREATE", encodeMailboxName(mailbox));
              break;
            }
          case ActionDelete: {
              sendCommand("DELETE", encodeMailboxName(mailbox));
              break;
            }
          case ActionRename: {
              sendCommand("RENAME", encodeMailboxName(mailbox), encodeMailboxName(newMailboxName));
              break;
            }
          // Builds SORT when sortCriteria is set, with the charset from fu() or UTF-8 and ALL as
          // the default criteria. Otherwise it builds SEARCH with any Gmail criteria appended. UID
          // is prefixed when uidMode or alwaysReturnUids is set.
          case ActionSearch: {
              bu();
              searchResponse = "";
              messageInfos.Clear();
              string command = "";
              string criteria = searchCriteria;
              if(sortCriteria.Length > 0) {
                string charset = fu();
                if(charset.Length == 0) {
                  charset = "UTF-8";
                }
                command = "SORT (" + sortCriteria + ") " + charset;
                if(criteria.Length == 0) {
                  criteria = "ALL";
                }
              } else {
                command = "SEARCH";
                criteria = this.appendGmailCriteria(criteria);
              }

              if(uidMode || alwaysReturnUids) {
                command = "UID " + command;
              }

              sendCommand(command, criteria);
              string id;
              // With fetching skipped, every message field is cleared. Each id in searchResponse
              // after its "*" and keyword is then reported as a message info record with only the
              // id filled.
              if(skipFetchAfterSearch) {
                messageSubject = messageContentType = messageEncoding = messageId = messageInReplyTo = messageNetId = messageFlags = "";
                messageFrom = messageSender = messageReplyTo = messageDate = messageInternalDate = fetchedGmailId = fetchedGmailThreadId = fetchedGmailLabels = "";
                ak("");
                messageSize = 0;
                messageHeaders.Clear();
                recipients.Clear();
                ipw200hy results = new ipw200hy(searchResponse);
                results.a();
                results.a();
                while((id = results.a()).Length > 0) {
                  messageId = id;
                  a(messageId, "", "", "", "", 0L, "", "", "");
                }

                messageId = "";
              } else {
                // Otherwise each id gets its own FETCH with fetchOption. SubActionFetchResults
                // makes sendCommand pass the untagged FETCH replies to parseFetchResponse instead
                // of storing them in searchResponse.
                ipw200hy results = new ipw200hy(searchResponse);
                results.a();
                results.a();
                subAction = SubActionFetchResults;
                string fetchCommand = (uidMode || alwaysReturnUids) ? "UID FETCH" : "FETCH";
                while((id = results.a()).Length > 0) {
                  sendCommand(fetchCommand, id, fetchOption);
                }
              }

              break;
            }
          case ActionAppend: {
              bu();
              // The appended message is the folded headers, a blank line and the text from bk;
              // with no headers, only the text is sent as the literal.
              string message = ((messageHeaders.ad() > 0) ?
              g(true) + "\r\n" : "") + this.bk();
              string options = null;
              if(messageFlags != null && messageFlags.Length > 0) {
                options = parenthesize(messageFlags);
              }
              // The date goes after the flags, wrapped in double quotes unless it already starts
              // or ends with them.
              if(appendDateTime != null && appendDateTime.Length > 0) {
                if(options != null && options.Length > 0) {
                  options = options + " ";
                } else {
                  options = "";
                }
                if(!appendDateTime.StartsWith("\"")) {
                  options = options + "\"";
                }
                options = options + appendDateTime;
                if(!appendDateTime.EndsWith("\"")) {
                  options = options + "\"";
                }
              }
              sendCommand("APPEND", encodeMailboxName(mailbox), options, message);
              break;
            }
          case ActionCopy: {
              bu();
              checkMessageSet();
              sendCommand(uidMode ? "UID COPY" : "COPY", messageSet, encodeMailboxName(mailbox));
              break;
            }
          case ActionMove: {
              bu();
              checkMessageSet();
              // A Gmail profile in sequence-number mode uses MOVE. Otherwise the move is a COPY
              // followed by a STORE of the Deleted flag, and the originals remain until an
              // expunge.
              if(profile.Contains("gmail") && !uidMode) {
                sendCommand("MOVE", messageSet, encodeMailboxName(mailbox));
                break;
              }
              sendCommand(uidMode ? "UID COPY" : "COPY", messageSet, encodeMailboxName(mailbox));
              sendCommand(uidMode ? "UID STORE" : "STORE", messageSet, "+FLAGS (\\Deleted)");
              break;
            }
          case ActionMarkDeleted: {
              bu();
              checkMessageSet();
              sendCommand(uidMode ? "UID STORE" : "STORE", messageSet, "+FLAGS (\\Deleted)");
              break;
            }
          case ActionCheck: {
              bu();
              sendCommand("CHECK");
              break;
            }
          case ActionExpunge: {
              bu();
              sendCommand("EXPUNGE");
              break;
            }
          case ActionClose: {
              bu();
              sendCommand("CLOSE");
              break;
            }
          case ActionList: {
              mailboxList.Clear();
              // LIST is for retrieving all folders
              sendCommand("LIST \"\"", encodeMailboxName(mailbox));
              break;
            }
          case ActionListSubscribed: {
              sendCommand("LSUB \"\"", encodeMailboxName(mailbox));
              break;
            }
          case ActionSubscribe: {
              sendCommand("SUBSCRIBE", encodeMailboxName(mailbox));
              break;
            }
          case ActionUnsubscribe: {
              sendCommand("UNSUBSCRIBE", encodeMailboxName(mailbox));
              break;
            }
          case ActionFetchInfo: {
              messageInfos.Clear();
              clearMessageInfo();
              bu();
              checkMessageSet();
              string items = this.getFetchOption();
              sendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
              break;
            }
          case ActionFetchHeaders: {
              bu();
              checkMessageSet();
              // PeekMode chooses BODY.PEEK[HEADER]; alwaysReturnUids wraps the item with UID in
              // parentheses.
              string items = peekMode ? "BODY.PEEK[HEADER]" : "RFC822.HEADER";
              if(alwaysReturnUids) {
                items = "(" + items + " UID)";
              }
              sendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
              break;
            }
          case ActionFetchText: {
              bu();
              checkMessageSet();
              string items;
              // A byte range becomes a partial fetch with a zero-based start: StartByte 11 and
              // EndByte 20 give <10.10>, and StartByte 5 with no EndByte gives <4.0>.
              if(startByte > 0 || endByte > 0) {
                items = "BODY.PEEK[]<" + (startByte == 0 ? 0 : startByte - 1) + ".";
                items = items + ((endByte > 0) ? (endByte - startByte + 1) : 0) + ">";
              } else if(fetchTextAndHeaders) {
                items = peekMode ? "BODY.PEEK[]" : "RFC822";
              } else {
                items = peekMode ? "BODY.PEEK[TEXT]" : "RFC822.TEXT";
              }
              if(alwaysReturnUids) {
                items = "(" + items + " UID)";
              }
              sendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
              break;
            }
          case ActionFetchPartHeaders: {
              bu();
              // Part actions need a PartId and are rejected when endByte is below startByte.
              if(partId.Length == 0 || endByte < startByte) {
                throw new ipw200p1(315,
                "A valid PartId is required for this Action.");
              }
              string items = "BODY" + ((peekMode) ? ".PEEK" : "") + "[" + partId + ".MIME]";
              sendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
              break;
            }
          case ActionFetchPart: {
              bu();
              if(partId.Length == 0 || endByte < startByte) {
                throw new ipw200p1(315,
                "A valid PartId is required for this Action.");
              }
              string items = "BODY" + ((peekMode) ? ".PEEK" : "") + "[" + partId + "]";
              if(startByte > 0 || endByte > 0) {
                items = items + "<" + (startByte == 0 ? 0 : startByte - 1) + ".";
                items = items + ((endByte > 0) ?
                (endByte - startByte + 1) : 0) + ">";
              }
              sendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
              break;
            }
          case ActionSetFlags: {
              bu();
              checkMessageSet();
              sendCommand(uidMode ? "UID STORE" : "STORE", messageSet, this.getStoreArguments(ActionSetFlags));
              break;
            }
          case ActionAddFlags: {
              bu();
              checkMessageSet();
              sendCommand(uidMode ? "UID STORE" : "STORE", messageSet, this.getStoreArguments(ActionAddFlags));
              break;
            }
          case ActionRemoveFlags: {
              bu();
              checkMessageSet();
              sendCommand(uidMode ? "UID STORE" : "STORE", messageSet, this.getStoreArguments(ActionRemoveFlags));
              break;
            }
          case ActionGetAcl: {
              sendCommand("GETACL", encodeMailboxName(mailbox));
              break;
            }
          case ActionDeleteAcl: {
              sendCommand("DELETEACL", encodeMailboxName(mailbox), aclUser);
              break;
            }
          case ActionSetAcl: {
              sendCommand("SETACL", encodeMailboxName(mailbox), aclUser + " " + aclRights);
              break;
            }
          case ActionFetchMimeHeaders: {
              bu();
              checkMessageSet();
              mimePartHeaders = "";
              // The part id comes from A_1 here, not from partId.
              string items = "BODY" + ((peekMode) ? ".PEEK" : "") + "[" + A_1 + ".MIME]";
              sendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
              break;
            }
          case ActionCommand: {
              sendCommand(customCommand);
              break;
            }
          case ActionCapability: {
              sendCommand("CAPABILITY");
              break;
            }
        }
      } finally {
        lock(((ipw200pw)this).s) {
          currentAction = ActionNone;
          ff();
          subAction = ActionNone;
          if(((ipw200pw)this).p != null) {
            if(((ipw200pw)this).p.a() == 201) {
              try {
                b(false, false);
              } catch(ipw200p1) {
              }
            }

            f0();
          }

          if(A_0 == ActionFetchText || A_0 == ActionFetchPart) {
            cg();
          }
        }
      }
    }

    /// <summary>
    /// Builds the STORE data item: + to add, - to remove, nothing to replace, then FLAGS with
    /// parenthesized messageFlags, so adding \Seen gives +FLAGS (\Seen). With chq set, chq and
    /// parenthesized chr are used instead.
    /// </summary>
    private string getStoreArguments(int A_0) {
      string result = "";
      if(A_0 == ActionAddFlags) {
        result = result + "+";
      } else if(A_0 == ActionRemoveFlags) {
        result = result + "-";
      }
      if(chq.Length == 0) {
        result = result + "FLAGS " + parenthesize(messageFlags);
      } else {
        result = result + chq + " " + parenthesize(chr);
      }

      return result;
    }

    /// <summary>
    /// Prepares the name through ipw200hy.a, then converts it with codec.n when utf7MailboxNames is
    /// set; an IOException from the codec is rethrown as ipw200p1.
    /// </summary>
    private string encodeMailboxName(string A_0) {
      A_0 = ipw200hy.a(A_0, true);
      if(utf7MailboxNames) {
        try {
          A_0 = codec.n(A_0);
        } catch(System.IO.IOException ex) {
          throw new ipw200p1(ex);
        }
      }

      return A_0;
    }

    /// <summary>
    /// Reverse conversion with codec.m, applied to names from LIST and ACL replies and to Gmail
    /// labels.
    /// </summary>
    private string decodeMailboxName(string A_0) {
      if(utf7MailboxNames) {
        try {
          A_0 = codec.m(A_0);
        } catch(System.IO.IOException ex) {
          throw new ipw200p1(ex);
        }
      }

      return A_0;
    }

    /// <summary>
    /// When sortCriteria is set, sends SORT over messageSet, or else searchCriteria, or else ALL,
    /// with the charset from fu() or UTF-8. sendCommand then replaces messageSet with the sorted
    /// ids. Parentheses are added only where sortCriteria lacks them.
    /// </summary>
    private void applySort() {
      if(sortCriteria.Length > 0) {
        bu();
        searchResponse = "";
        string criteria = (bq().StartsWith("(") ? "" : "(") + sortCriteria + (bq().EndsWith(")") ? "" : ")");
        string charset = fu().Length > 0 ? fu() : "UTF-8";
        string messages = bh().Length > 0 ? messageSet : searchCriteria.Length > 0 ? searchCriteria : "ALL";
        subAction = SubActionSort;
        sendCommand(uidMode ? "UID SORT" : "SORT", criteria + " " + charset + " " + messages);
        subAction = ActionNone;
      }
    }

    /// <summary>
    /// NIL and null become an empty string; any other value is returned as it is.
    /// </summary>
    private string nilToEmpty(string A_0) {
      if(A_0 != null && !ipw200pz.c(A_0, "NIL")) {
        return A_0;
      }
      return "";
    }

    public void a(byte[] A_0) {
      a(A_0, true);
    }

    /// <summary>
    /// With A_1 false, the charset recorded for the earlier text is kept.
    /// </summary>
    public void a(byte[] A_0, bool A_1) {
      messageText.a(A_0);
      if(A_1) {
        messageTextCharset = "";
      }
    }

    public byte[] bw() {
      return messageText.c();
    }

    /// <summary>
    /// Handles received data outside the command loop. While an asynchronous IDLE runs, each line
    /// in byt goes to the IdleInfo handler and byt is cleared, and a handler that sets stop[0] ends
    /// IDLE through stopIdle(false). After DONE, the reply carrying idleTag ends IDLE, and a non-OK
    /// reply is passed to er. Other lines still reach the handler.
    /// </summary>
    public override void ez(byte[] A_0, bool A_1) {
      base.ez(A_0, A_1);
      if(currentAction == ActionIdling) {
        if(byt != null) {
          bool[] stop = new bool[1];
          try {
            a(byt, stop);
          } finally {
            byt = null;
            if(stop[0]) {
              stopIdle(false);
            } else {
              fs(true);
            }
          }
        }
      } else if(currentAction == ActionIdleDone && byt != null) {
        if(byt.StartsWith(idleTag + " ")) {
          ed(1, byt);
          if(!byt.StartsWith(idleTag + " OK ")) {
            er(new ipw200p1(311, "IMAP protocol error. " + byt + "."));
          }
          idleTag = "";
          currentAction = ActionNone;
        } else {
          bool[] stop = new bool[1];
          a(byt, stop);
          fs(true);
        }
        byt = null;
      }
      // bqb.am() is reduced by the received length, and fs(false) is called when it reaches zero.
      if(bqb.am() > 0) {
        bqb.an(bqb.am() - A_0.Length);
        if(bqb.am() == 0) {
          fs(false);
        }
      }
    }

    public virtual void a(string A_0, bool[] A_1) {
      if(events != null) {
        events.FireIdleInfo(A_0, A_1);
      }
    }

    public override void c9(string A_0, int A_1, string A_2, string A_3) {
      if(events != null) {
        events.FireConnectionStatus(A_0, A_1, A_2);
      }
    }

    public override void de(int A_0) {
      if(events != null) {
        events.FireStartTransfer(A_0);
      }
    }

    public override void df(int A_0) {
      if(events != null) {
        events.FireEndTransfer(A_0);
      }
    }

    public virtual void d(string A_0, string A_1) {
      if(events != null) {
        events.FireHeader(A_0, A_1);
      }
    }

    /// <summary>
    /// An empty field name marks a continuation, which is added to the last header through its a
    /// method. It is kept while the count is within headerLimit, while a new header needs the count
    /// below it. With a limit of 2, a third header is dropped, but continuations of the second are
    /// kept. The header event fires for every line.
    /// </summary>
    private void addHeader(string A_0, string A_1, bool A_2) {
      if(A_0.Length == 0 && messageHeaders.ad() > 0 && (headerLimit == -1 || messageHeaders.ad() <= headerLimit)) {
        ((ipw200g5)messageHeaders.ae()).a(A_1, A_2);
      } else if(A_0.Length > 0 && (headerLimit == -1 || messageHeaders.ad() < headerLimit)) {
        messageHeaders.b(new ipw200g5(A_0, A_1));
      }
      d(A_0, A_1);
    }

    /// <summary>
    /// eu(0) runs before every trace line, even when no handler is bound.
    /// </summary>
    public override void ed(int A_0, string A_1) {
      eu(0);
      if(events != null) {
        events.FirePITrail(A_0, A_1);
      }
    }

    public void c(string A_0, string A_1, string A_2) {
      if(events != null) {
        events.FireMailboxACL(A_0, A_1, A_2);
      }
    }

    /// <summary>
    /// Stores the entry under mailboxLimit, where -1 stores all entries and 0 stores none, and
    /// always fires MailboxList when events is bound.
    /// </summary>
    public virtual void d(string A_0, string A_1, string A_2) {
      if(mailboxLimit == -1 || mailboxLimit > 0 && a0() < mailboxLimit) {
        ipw200ip entry = new ipw200ip(A_0, A_1, A_2);
        mailboxList.b(entry);
      }
      if(events != null) {
        events.FireMailboxList(A_0, A_1, A_2);
      }
    }

    /// <summary>
    /// Also records the Gmail fields of the latest message, which the label commands read through
    /// gmailMessageLabels unless it is set again. The entry is stored under messageInfoLimit, and
    /// the event is skipped while suppressEvents is set.
    /// </summary>
    public virtual void a(string A_0, string A_1, string A_2, string A_3, string A_4, long A_5, string A_6, string A_7, string A_8) {
      gmailMessageId = A_6;
      gmailMessageThreadId = A_7;
      gmailMessageLabels = A_8;
      if(messageInfoLimit == -1 || messageInfoLimit > 0 && aw() < messageInfoLimit) {
        ipw200iq info = new ipw200iq(A_0, A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8);
        messageInfos.b(info);
      }
      if(events != null && !suppressEvents) {
        events.FireMessageInfo(A_0, A_1, A_2, A_3, A_4, A_5);
      }
    }

    /// <summary>
    /// Stores the part under messagePartLimit with the same -1 and 0 rules, and skips the event
    /// while suppressEvents is set.
    /// </summary>
    public virtual void a(string A_0, long A_1, string A_2, string A_3, string A_4, string A_5, string A_6, string A_7, string A_8) {
      if(messagePartLimit == -1 || messagePartLimit > 0 && ay() < messagePartLimit) {
        ipw200ir part = new ipw200ir(A_0, A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8);
        messageParts.b(part);
      }
      if(events != null && !suppressEvents) {
        events.FireMessagePart(A_0, A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8);
      }
    }

    public virtual void a(int A_0, int A_1, string A_2) {
      if(events != null) {
        events.FireTransfer(A_0, A_1, base.m[A_0].b(A_1), A_2);
      }
    }

    /// <summary>
    /// Runs CAPABILITY on first use after a connect and matches the name as a whole word in the raw
    /// untagged line. IDLE matches "* CAPABILITY IMAP4rev1 IDLE" at the end or between spaces, but
    /// IDLEX does not match.
    /// </summary>
    private bool hasCapability(string A_0) {
      if(capabilities.Length == 0) {
        d(ActionCapability);
      }
      return capabilities.Contains(" " + A_0 + " ") || capabilities.EndsWith(" " + A_0);
    }

    /// <summary>
    /// Adds Gmail labels to messageSet. The labels are stored, and chq and chr redirect one
    /// add-flags STORE to X-GM-LABELS; the finally block then restores normal flag stores. Throws
    /// 630 when b5 returns 0.
    /// </summary>
    public void ap(string A_0) {
      if(b5(A_0) == 0) {
        throw new ipw200p1(630, "Labels should not be empty.");
      }
      gmailMessageLabels = A_0;
      chq = "X-GM-LABELS";
      chr = gmailMessageLabels;
      try {
        this.ac(a8());
      } finally {
        chq = "";
        chr = "";
      }
    }

    /// <summary>
    /// Same pattern with a plain STORE, replacing the labels with gmailMessageLabels.
    /// </summary>
    public void bx() {
      chq = "X-GM-LABELS";
      chr = gmailMessageLabels;
      try {
        this.ak();
      } finally {
        chq = "";
        chr = "";
      }
    }

    /// <summary>
    /// Same pattern with a remove STORE, taking gmailMessageLabels off.
    /// </summary>
    public void by() {
      chq = "X-GM-LABELS";
      chr = gmailMessageLabels;
      try {
        this.an();
      } finally {
        chq = "";
        chr = "";
      }
    }

    /// <summary>
    /// A profile containing "gmail" adds the X-GM items to fetchOption. When ipw200pz.c(profile) is
    /// true, the default items are restored, and any other value throws 202 after profile is
    /// already stored.
    /// </summary>
    public void aq(string A_0) {
      profile = A_0;
      if(profile.Contains("gmail")) {
        fetchOption = "(FLAGS INTERNALDATE RFC822.SIZE ENVELOPE BODYSTRUCTURE X-GM-MSGID X-GM-THRID X-GM-LABELS)";
      }
      else if(ipw200pz.c(profile)) {
        fetchOption = "(FLAGS INTERNALDATE RFC822.SIZE ENVELOPE BODYSTRUCTURE)";
      }
      else {
        throw new ipw200p1(202, "Invalid Profile value: " + A_0);
      }
    }

    /// <summary>
    /// With a Gmail profile, appends X-GM-RAW, X-GM-MSGID, X-GM-THRID and X-GM-LABELS terms, each
    /// separated by one space: criteria UNSEEN with id 123 become "UNSEEN X-GM-MSGID 123". The raw
    /// search text is quoted with backslashes and quotes escaped, and one outer pair of parentheses
    /// is removed from the labels.
    /// </summary>
    private string appendGmailCriteria(string A_0) {
      if(profile.Contains("gmail")) {
        if(gmailSearchString.Length > 0) {
          string quotedSearch = gmailSearchString.Replace("\\", "\\\\").Replace("\"", "\\\"");
          A_0 = A_0 + (A_0.Length > 0 && !A_0.EndsWith(" ") ? " " : "") + "X-GM-RAW \"" + quotedSearch + "\"";
        }
        if(gmailSearchId.Length > 0) {
          A_0 = A_0 + (A_0.Length > 0 && !A_0.EndsWith(" ") ? " " : "") + "X-GM-MSGID " + gmailSearchId;
        }
        if(gmailSearchThreadId.Length > 0) {
          A_0 = A_0 + (A_0.Length > 0 && !A_0.EndsWith(" ") ? " " : "") + "X-GM-THRID " + gmailSearchThreadId;
        }
        string labels = gmailSearchLabels;
        if(labels.StartsWith("(")) {
          labels = ipw200pz.a(labels, 1);
        }
        if(labels.EndsWith(")")) {
          labels = ipw200pz.a(labels, 0, labels.Length - 1);
        }
        if(labels.Length > 0) {
          A_0 = A_0 + (A_0.Length > 0 && !A_0.EndsWith(" ") ? " " : "") + "X-GM-LABELS " + labels;
        }
      }
      return A_0;
    }
  }
}
