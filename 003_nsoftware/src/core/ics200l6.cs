/*
 * Obtains an OAuth access token over an inherited HTTP client and returns it as a "Bearer " header
 * value from a1. a1 picks a flow from clientProfile and grantType: a browser redirect caught by a
 * local web server, device-code polling, password, client credentials, a signed JWT assertion, or
 * a refresh-token request. Every token request goes through PostForm, which parses the JSON reply
 * into paramList and copies access_token, refresh_token, token_type and expires_in into fields.
 * paramList is shared state: it holds both the query parameters that a2 writes into the
 * authorization URL and the fields of the last reply. Browser callbacks reach e(ip, message),
 * which records the code or token, answers the browser and ends the wait loop in the flow that
 * launched it. Settings without a dedicated accessor are read and written by name through ho.
 */
using System;
using System.Text;

using nsoftware.core.j2cs;

namespace nsoftware.core {
  /// <summary>
  /// Each event override forwards to the IOauthEvents owner and is skipped when the constructing
  /// object does not implement that interface.
  /// </summary>
  internal class ics200l6 : ics200j9 {
    private IOauthEvents events;

    // Data members
    private System.String accessToken;
    private System.String authorizationCode;
    private System.String authorizationScope;
    private System.String authorizationUrl;
    /// <summary>
    /// When true, the next flow regenerates authorizationUrl with a2. Writing a non-empty
    /// AuthorizationURL through ho clears it, so a caller-supplied URL is used for one flow; each
    /// flow then sets it back to true.
    /// </summary>
    private bool rebuildAuthorizationUrl = true;
    private System.String clientId;
    private System.Int32 clientProfile;
    private System.String clientSecret;
    private System.Int32 grantType;
    /// <summary>
    /// Holds ics200l9 entries of two kinds, told apart by c(): entries that FindParam finds with
    /// header=true are query parameters for a2, and entries added with a false third argument are
    /// reply fields. PostForm clears and refills this list, and e(...) appends callback values to
    /// it.
    /// </summary>
    private nsoftware.core.j2cs.ics200c paramList = new nsoftware.core.j2cs.ics200c();
    private System.String refreshToken;
    private System.String returnUrl;
    private System.String failedResponse;

    private System.String serverAuthUrl;
    private System.String serverTokenUrl;
    /// <summary>
    /// When false, a4 is called after each browser wait so the listener is not kept between flows.
    /// </summary>
    private bool reuseWebServer = true;
    private ics200l7 webServer;
    private ics200l8 requestMarshaler;
    /// <summary>
    /// Host part of the returnUrl that is generated when none is set.
    /// </summary>
    private System.String webServerHost = "localhost";
    private ics200k1 json;
    private System.Int32 tokenType;

    private System.String successResponse;
    /// <summary>
    /// Delay between device-token polls. It is also subtracted from accessTokenExp on each poll, so
    /// it shares that field's units; the device-code reply's "interval" field overwrites it.
    /// </summary>
    private System.Int32 pollingInterval = 5;
    /// <summary>
    /// Parallel lists filled by a5: entry i of tokenInfoNames names entry i of tokenInfoValues.
    /// </summary>
    nsoftware.core.j2cs.ics200c tokenInfoNames = new nsoftware.core.j2cs.ics200c();
    nsoftware.core.j2cs.ics200c tokenInfoValues = new nsoftware.core.j2cs.ics200c();
    /// <summary>
    /// Zero means the browser flows wait without limit; a positive value is scaled by the base
    /// field g and added to ics200a.a() to give browserDeadline.
    /// </summary>
    private System.Int32 browserResponseTimeout;
    private System.Int64 browserDeadline;
    /// <summary>
    /// Set by cy() and cleared at the start of a1 and in Reset. Wait, the device polling loop and
    /// both browser wait loops stop when it is set.
    /// </summary>
    private bool interrupted;
    /// <summary>
    /// Updated from any expires_in reply field. The device polling loop uses it as a budget: with
    /// expires_in 600 and pollingInterval 5, at most 120 polls run before the loop ends.
    /// </summary>
    private System.Int32 accessTokenExp = 1000;

    System.String state = "";
    System.String responseType = "";
    System.String tokenInfoUrl = "";
    private System.String jwtAssertion;
    private System.Int32 jwtCertStoreType;
    private System.String jwtCertStore = "";
    private System.String jwtCertStorePassword = "";
    private System.String jwtCertSubject = "*";
    private System.String jwtSubject = "";
    private System.String jwtIssuer = "";
    private System.String jwtAudience = "";
    private System.String jwtAlgorithm = "";
    private System.Int32 jwtValidityTime = 3600;
    private System.String serviceAccountKey = "";
    /// <summary>
    /// Parallel lists of extra form fields that the token, password and client-credentials requests
    /// append as "&amp;name=value". SetResource keeps a "resource" entry among them.
    /// </summary>
    private ics200d1 formVarNames = new ics200d1();
    private ics200d1 formVarValues = new ics200d1();
    private System.String office365Capability = "";
    private System.String office365ApiVersion = "";
    private System.String office365Endpoint = "";
    /// <summary>
    /// When true, the code-grant token request sends redirect_uri even if returnUrl is empty.
    /// </summary>
    private bool includeEmptyRedirectUri = true;
    /// <summary>
    /// When true under grant type 1, e(...) first answers the browser with a script page that sends
    /// the URL fragment back as a query string.
    /// </summary>
    private bool useUrlFragment;
    private bool requireAccessToken = true;
    /// <summary>
    /// When 1, RequestToken passes clientId and clientSecret to a8 and a9 instead of adding them to
    /// the form body.
    /// </summary>
    private System.Int32 authMethod;
    /// <summary>
    /// 0 adds no code challenge. 1 sends the verifier itself as code_challenge. 2 sends its SHA-256
    /// form and adds code_challenge_method=S256. The challenge is only sent for grant type 0.
    /// </summary>
    private System.Int32 codeChallengeMethod;
    /// <summary>
    /// Created by CreateCodeChallenge while a2 builds the URL and sent back by RequestToken. a2
    /// must therefore run on the same object before the token request, or the verifier will not
    /// match the challenge the server saw.
    /// </summary>
    private System.String codeVerifier = "";

  /// <summary>
  /// Creates the web server, request marshaler and JSON helpers on the shared lock and sets the
  /// default browser reply pages. Reset then puts all per-flow state to its defaults.
  /// </summary>
  public ics200l6(Object obj, Object lck) : base(obj, lck) {
    if (obj is IOauthEvents) {
      events = (IOauthEvents) obj;
    }
    
    webServer = new ics200l7(this, lck);
    requestMarshaler = new ics200l8(this, lck);
    json = new ics200k1(this, lck);
    successResponse = "<html><body><h3 style='color:green;margin:30px'>OAuth Get Authorization Successful!</h3></body></html>";
    failedResponse = "<html><body><h3 style='color:red;margin:30px'>OAuth Get Authorization Failed!</h3></body></html>";
    r(1);
    Reset();
    return;
  }

  
  public System.String af() {
    return accessToken;
  }

    public void h(System.String value) {
    accessToken = value;
  }


  
  public System.String ag() {
    return authorizationCode;
  }

    public void i(System.String value) {
    authorizationCode = value;
  }


  
  public System.String ah() {
    return authorizationScope;
  }

    public void j(System.String value) {
    authorizationScope = value;
  }


  
  public System.String ai() {
    return clientId;
  }

    public void k(System.String value) {
    clientId = value;
  }


  
  public System.Int32 aj() {
    return clientProfile;
  }

    public void c(System.Int32 value) {
    clientProfile = value;
  }


  
  public System.String ak() {
    return clientSecret;
  }

    public void l(System.String value) {
    clientSecret = value;
  }


  
  public System.Int32 al() {
    return grantType;
  }

    /// <summary>
    /// Values outside 0..3 are stored as 0. For example, d(7) leaves grantType 0, which a1 handles
    /// with the code-grant flow in its default case.
    /// </summary>
    public void d(System.Int32 value) {
    grantType = value;
    if (grantType < 0 || grantType > 3) {
      grantType = 0;
    }
  }


  
  public nsoftware.core.j2cs.ics200c am() {
    return paramList;
  }

  
  public System.String an() {
    return refreshToken;
  }

    public void m(System.String value) {
    refreshToken = value;
  }


  public System.String ao() {
    return returnUrl;
  }

    public void n(System.String value) {
    returnUrl = value;
  }


  
  public System.String ap() {
    return serverAuthUrl;
  }

    public void o(System.String value) {
    serverAuthUrl = value;
  }


  
  public System.String aq() {
    return serverTokenUrl;
  }

    public void p(System.String value) {
    serverTokenUrl = value;
  }


  /// <summary>
  /// Matching ignores case, so "BEARER" gives 0. Any other string leaves tokenType unchanged, and
  /// a1 rejects every value except 0.
  /// </summary>
  public void q(System.String value) {
    value = value.ToLower();
    if (value.Equals("bearer")) {
      tokenType = 0;
    }
    else if (value.Equals("mac")) {
      tokenType = 1;
    }
  }


  public System.String ar() {
    switch (tokenType) {
      case 0: {
        return "Bearer";
      }
      case 1: {
        return "MAC";
      }
      default: {
        return "Unknown";
      }
    }
  }

  
  public System.Int32 @as() {
    return accessTokenExp;
  }

    /// <summary>
    /// Empty or null input keeps the previous expiry instead of overwriting it.
    /// </summary>
    private void SetAccessTokenExp(System.String value) {
    if (!IsEmpty(value)) {
      accessTokenExp = b2(value);
    }
  }


    public System.String at() {
    return serviceAccountKey;
  }

    /// <summary>
    /// Stores the key text, then tries to read it as JSON. If ics200b reports b() true, the text is
    /// first replaced by bytes taken from an ics200p built from it. A non-empty private_key becomes
    /// jwtCertStore with store type 7, an empty password and subject "*". A non-empty client_email
    /// becomes jwtIssuer. Any exception is swallowed, so the settings keep whatever was applied
    /// before the failure, and the ics200p is released with c4() in finally.
    /// </summary>
    public void r(System.String value) {
    serviceAccountKey = value;
    System.String stringCert = value; ics200p cert = null;
    try {
      ics200b certEnc = new ics200b(stringCert);
      if (certEnc.b() == true) {
        cert = new ics200p(certEnc);
        System.Byte[] certBytes = new byte[cert.da()];
        cert.c8(certBytes, 0, certBytes.Length);
        stringCert = ics200ec.d(certBytes);
      }
      ics200k1 jsonCert = new ics200k1(null, new Object());
      jsonCert.a(true); jsonCert.c(true);
      jsonCert.j(stringCert);
      System.String pkey = ReadJsonPath(jsonCert, "/json/private_key");
      if (pkey.Length > 0) {
        jwtCertStore = pkey;
        jwtCertStoreType = 7;
        jwtCertStorePassword = "";
        jwtCertSubject = "*";
      }
      System.String email = ReadJsonPath(jsonCert, "/json/client_email");
      if (email.Length > 0) {
        jwtIssuer = email;
      }
    }
    catch (System.Exception) { }
    finally {
      if (cert != null) {
        try { cert.c4(); }
        catch(System.Exception) { }
        cert = null;
      }
    }
  }



  /// <summary>
  /// These accessors pass straight through to the web server helper. au() also chooses https or
  /// http for a generated returnUrl.
  /// </summary>
  public System.Boolean au() {
    return webServer.e3();
  }

    public void b(System.Boolean value) {
    webServer.ah(value);
  }

  public System.Int32 av() {
    return webServer.g7();
  }

    public void e(System.Int32 value) {
    webServer.g5(value);
  }

  public ics200fl aw() {
    return webServer.cl();
  }

    public void a(ics200fl value) {
    webServer.cm(value);
  }


    public System.Boolean ax() {
    return useUrlFragment;
  }

  public System.Boolean ay() {
    return requireAccessToken;
  }

    public System.String az() {
    return successResponse;
  }

    public void s(System.String value) {
    successResponse = value;
  }

  public System.String a0() {
    return failedResponse;
  }

    public void t(System.String value) {
    failedResponse = value;
  }



  /// <summary>
  /// Clears tokens, codes, URL parameters, JWT settings, form variables and the grant type. It
  /// leaves clientId, clientSecret, clientProfile, both server URLs, tokenType, pollingInterval and
  /// accessTokenExp as they were.
  /// </summary>
  private void Reset() {
    accessToken = "";
    authorizationCode = "";
    authorizationScope = "";
    authorizationUrl = "";
    rebuildAuthorizationUrl = true;
    paramList.Clear();
    refreshToken = "";
    returnUrl = "";
    interrupted = false;
    browserResponseTimeout = 0;
    browserDeadline = 0;
    tokenInfoNames.Clear();
    tokenInfoValues.Clear();
    tokenInfoUrl = "https://www.googleapis.com/oauth2/v1/tokeninfo";
    jwtCertStore = "";
    jwtCertStoreType = 0;
    jwtCertStorePassword = "";
    jwtCertSubject = "*";
    jwtSubject = "";
    jwtIssuer = "";
    jwtAudience = "";
    jwtValidityTime = 3600;
    jwtAlgorithm = "RS256";
    jwtAssertion = "";
    formVarNames.b(); formVarValues.b();
    office365Capability = ""; office365ApiVersion = ""; office365Endpoint = "";
    grantType = 0;
    state = ""; responseType = "";
    useUrlFragment = false;
    requireAccessToken = true;
    codeChallengeMethod = 0;
    codeVerifier = "";
  }


  
  /// <summary>
  /// True only when grantType matches and clientProfile is 0 or 3, the two profiles that a1
  /// dispatches by grant type.
  /// </summary>
  bool IsGrantType(Int32 type) {
    return type == grantType &&
           (clientProfile == 0 || clientProfile == 3);
  }

  static bool IsEmpty(String value) {
    return value == null || !(value.Length > 0);
  }

  /// <summary>
  /// Returns false when either side is null or empty, so two empty strings do not count as equal.
  /// Otherwise it lowercases both sides with the invariant culture before comparing.
  /// </summary>
  static bool EqualsIgnoreCase(String value, String value1) {
    if (IsEmpty(value) || IsEmpty(value1)) {
      return false;
    }
    return value.ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals(value1.ToLower(System.Globalization.CultureInfo.InvariantCulture));
  }

  /// <summary>
  /// Looks only at reply fields, never at query parameters, and returns "" when the key is absent.
  /// Callers therefore treat a missing field as empty.
  /// </summary>
  System.String GetParam(String param) {
    int index = this.FindParam(param, false);
    if (index < 0) {
      return "";
    }
    return ((ics200l9) paramList.c(index)).b();
  }

  /// <summary>
  /// Linear search that lowercases the key and returns the index of the first entry with the same
  /// kind flag and name, or -1.
  /// </summary>
  int FindParam(System.String key, bool header) {
    key = key.ToLower();
    for (int i = 0; i < paramList.a(); i++) {
      ics200l9 hp = (ics200l9) paramList.c(i);
      if (hp.c() == header && hp.a().Equals(key)) {
        return i;
      }
    }
    return -1;
  }

  /// <summary>
  /// Skips keys that already have a query entry, so a value set earlier through d(key, value) wins
  /// over a2's default. For example, after d("scope", "x") with authorizationScope "y", the URL
  /// carries scope=x. Empty values are never added.
  /// </summary>
  void AddQueryParam(System.String key, System.String value) {
    if (this.FindParam(key, true) < 0 && !IsEmpty(value)) {
      paramList.Add(new ics200l9(key, value));
    }
  }

  /// <summary>
  /// OSName is fixed to "win", so the first branch returns "cmd.exe /C start".
  /// </summary>
  static System.String GetBrowserCommand() {
    System.String OSName = "win";
    if (OSName.IndexOf("win") >= 0) {
      return "cmd.exe /C start";
    }
    if (OSName.IndexOf("mac") >= 0) {
      return "open";
    }
    return "xdg-open";
  }

  static void RunCommand(System.String exec, System.String args) {
    RunCommand(exec, args, false);
  }

  
  /// <summary>
  /// Joins exec and args, then splits the result at its first space. For example, exec "cmd.exe /C
  /// start" with a URL gives FileName "cmd.exe" and Arguments " /C start &lt;url&gt;". With
  /// waitUntilClosed set, it captures standard error, waits for exit and throws if anything was
  /// written there; otherwise it starts the process and returns at once. Only IOException is
  /// wrapped in ics200ee; other exceptions propagate.
  /// </summary>
  static void RunCommand(System.String exec, System.String args, bool waitUntilClosed) {
    System.String OSName = "win";

    try {
      if (OSName.IndexOf("win") >= 0) {
        // "^" is doubled first, so the carets added for the other characters are not escaped
        // again.
        args = args.Replace("^", "^^").Replace("&", "^&").Replace("|", "^|").Replace("<", "^<").Replace(">", "^>"); // Escape the special chars for commandline invocation, on Windows
      }

      exec = exec + " " + args;
      args = exec.Substring(exec.IndexOf(' '));
      exec = exec.Substring(0, exec.IndexOf(' '));

      if (waitUntilClosed) {
        StringBuilder errorLog = new StringBuilder();
        System.Diagnostics.Process pr = new System.Diagnostics.Process();
        pr.StartInfo.RedirectStandardError = true;
        pr.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(
            delegate (object sender, System.Diagnostics.DataReceivedEventArgs e) {
                if (!string.IsNullOrEmpty(e.Data)) {
                    errorLog.Append(e.Data + System.Environment.NewLine);
                }
            }
        );
        pr.StartInfo.WorkingDirectory = System.Environment.SystemDirectory;
        pr.StartInfo.FileName = exec;
        pr.StartInfo.Arguments = args;
        pr.StartInfo.UseShellExecute = false;
        pr.Start();
        pr.BeginErrorReadLine();
        pr.WaitForExit();
        pr.Close();

        if (errorLog.ToString() != "") {
          throw new System.Exception(errorLog.ToString());
        }
      } else {
        System.Diagnostics.Process.Start(exec, args);
      }
    }
    catch (System.IO.IOException ex) { throw new ics200ee((System.Exception) ex); }
  }

  /// <summary>
  /// Appends each separator-delimited token of content to fields without clearing it first.
  /// </summary>
  void Split(System.String content, System.String separator, ics200d1 fields) {
    ics200ll jsonEnu = new ics200ll(content, separator, false);
    while (jsonEnu.d()) {
      fields.a(jsonEnu.c());
    }
  }



  /// <summary>
  /// Keeps calling gb() until the ics200fj deadline built from waitTime has passed or cy() has set
  /// interrupted.
  /// </summary>
  void Wait(System.Int32 waitTime) {
    ics200fj stop = new ics200fj().b(waitTime);
    while (!interrupted && stop.a(ics200fj.a()) > 0) {
      gb();
    }
  }

  /// <summary>
  /// Posts client_id and an optional scope to serverAuthUrl. Because getReply is true, an error
  /// field in the reply throws 811. device_code is stored in authorizationCode so the later poll
  /// can send it, and expires_in and interval set the polling budget and delay.
  /// </summary>
  void RequestDeviceCode() {
    if (IsEmpty(clientId)) {
      throw new ics200ee(803, "The ClientId property must be set before calling this method.");
    }
    if (IsEmpty(serverAuthUrl)) {
      throw new ics200ee(802, "The ServerAuthURL property must be set before calling this method.");
    }
    ics200d0 sb = new ics200d0();
    sb.d("client_id=");
    sb.n(clientId);
    if (!IsEmpty(authorizationScope)) {
      sb.d("&scope=");
      sb.n(authorizationScope);
    }
    PostForm(serverAuthUrl, sb.a(), true);
    authorizationCode = GetParam("device_code");
    SetAccessTokenExp(GetParam("expires_in"));
    System.String signalStr = GetParam("interval");
    if (!IsEmpty(signalStr)) {
      pollingInterval = b2(signalStr);
    }
  }



  /// <summary>
  /// Polls serverTokenUrl with the device code until a token arrives, the server stops answering
  /// authorization_pending, accessTokenExp runs out or cy() interrupts.
  /// </summary>
  void PollDeviceToken() {
    if (IsEmpty(clientId)) {
      throw new ics200ee(803, "The ClientId property must be set before calling this method.");
    }
    if (IsEmpty(serverTokenUrl)) {
      throw new ics200ee(810, "The ServerTokenURL property must be set before calling this method.");
    }
    if (IsEmpty(authorizationCode)) {
      throw new ics200ee(809, "No AuthorizationCode specified. Call GetAuthorizationURL first to populate AuthorizationCode automatically.");
    }
    ics200d0 sb = new ics200d0();
    sb.d("code=");
    sb.n(authorizationCode);
    sb.d("&client_id=");
    sb.n(clientId);
    if (!IsEmpty(clientSecret)) {
      sb.d("&client_secret=");
      sb.n(clientSecret);
    }
    sb.d("&grant_type=http://oauth.net/grant_type/device/1.0");
    // Starting with the pending error makes the loop run at least once when the other conditions
    // hold.
    System.String error = "authorization_pending";
    while (!interrupted && accessTokenExp > 0 && IsEmpty(accessToken) && EqualsIgnoreCase(error, "authorization_pending")) {
      Wait(pollingInterval);
      accessTokenExp = accessTokenExp - pollingInterval;
      // getReply is false so that an authorization_pending reply does not throw inside PostForm.
      // The loop inspects the error field itself.
      PostForm(serverTokenUrl, sb.a(), false);
      error = GetParam("error");
    }
    // Any remaining error throws 811, including "authorization_pending" itself when the budget ran
    // out or the loop was interrupted.
    if (!IsEmpty(error)) {
      throw new ics200ee(811, "Error: " + error);
    }
  }
  
  /// <summary>
  /// Builds the token request body. Profile 5 sends the JWT assertion and skips the client and code
  /// checks. Other profiles send either the refresh token or the code with redirect_uri, then
  /// client credentials, an optional code_verifier and the grant_type. The caller's form variables
  /// are appended, and the reply is posted with getReply true, so an error field throws 811.
  /// </summary>
  void RequestToken(System.Boolean isRefreshRequest) {
    if (clientProfile != 5) {
      if (IsEmpty(clientId)) {
        throw new ics200ee(803, "The ClientId property must be set before calling this method.");
      }
      if (!isRefreshRequest && IsEmpty(authorizationCode)) {
        throw new ics200ee(809, "No AuthorizationCode specified.");
      }
    }
    if (IsEmpty(serverTokenUrl)) {
      throw new ics200ee(810, "The ServerTokenURL property must be set before calling this method.");
    }
    ics200d0 sb = new ics200d0();
    if (clientProfile == 5) {
      sb.d("grant_type=");
      sb.n("urn:ietf:params:oauth:grant-type:jwt-bearer");
      sb.d("&assertion=");
      sb.n(jwtAssertion);
    }
    else {
      if (isRefreshRequest) {
        sb.d("refresh_token=");
        sb.n(refreshToken);
      }
      else {
        sb.d("code=");
        sb.n(authorizationCode);
        
        // returnUrl is never null after Reset, so Length is safe here. An empty value is still
        // sent when includeEmptyRedirectUri is true.
        if (returnUrl.Length > 0 || includeEmptyRedirectUri) {
          sb.d("&redirect_uri=");
          sb.n(returnUrl);
        }
      }

      if (authMethod == 1) {
        q(0);
        a8(clientId);
        a9(clientSecret);
      }
      else {
        sb.d("&client_id=");
        sb.n(clientId);
        if (!IsEmpty(clientSecret)) {
          sb.d("&client_secret=");
          sb.n(clientSecret);
        }
      }

      if (grantType == 0 && codeChallengeMethod != 0) {
        sb.d("&code_verifier=");
        sb.n(codeVerifier);
      }

      sb.d("&grant_type=" + (isRefreshRequest ? "refresh_token" : "authorization_code"));
    }

    // Adds a default resource only when Office 365 capability and version are set and no resource
    // form variable exists yet.
    if (!IsEmpty(office365Capability) && !IsEmpty(office365ApiVersion) && IsEmpty(GetResource())) {
      SetResource("https://api.office.com/discovery/");
    }

    // Names are appended with sb.d while values go through sb.n, the same split the fixed fields
    // use.
    for (int i = 0; i < formVarNames.a(); i++) {
      sb.d("&");
      sb.d(formVarNames.a(i));
      sb.d("=");
      sb.n(formVarValues.a(i));
    }   
    PostForm(serverTokenUrl, sb.a(), true);

    // Discovery runs only after a non-refresh request. Its own follow-up call is a refresh
    // request, so the recursion stops after one level.
    if (!isRefreshRequest && !IsEmpty(accessToken) && !IsEmpty(office365Capability) && !IsEmpty(office365ApiVersion)) {
      DiscoverOffice365Service();
    }
  }

  /// <summary>
  /// Queries the Office 365 discovery service with the new token and picks the service matching
  /// office365Capability and office365ApiVersion. It stores that service's endpoint and resource,
  /// then requests a token for the resource using the refresh token. The value from dp() is
  /// captured before ba receives the Bearer string and is handed back to ba in finally, whether or
  /// not the request throws.
  /// </summary>
  void DiscoverOffice365Service() {
    Exception innerEx = null;
    System.String savedAuthorization = dp();
    System.String resourceId = null;

    try {
      c9();
      ba("Bearer " + ics200ec.b(3, accessToken));
      a6("https://api.office.com/discovery/v2.0/me/services");
      o(1);
    } catch (ics200ee ex) {
      innerEx = ex;
    } finally {
      ba(savedAuthorization);
    }

    // The reply body is read even after a failed request. The saved exception is only rethrown
    // first when the body is empty, so a JSON error body still gets parsed.
    System.String resultEnc = ((ics200d9) this).m.a(d3());
    if (innerEx != null && IsEmpty(resultEnc)) {
      throw innerEx;
    }
    resultEnc = resultEnc.Trim();
    if (resultEnc.StartsWith("{")) {
      json.j(); json.a(true); json.c(true);
      json.j(resultEnc);
      
      System.String svc = "/json/value";
      if (json.g(svc)) {
        json.h(svc);
        // Entries are addressed as "/json/value/[i]" with i running from 1 to json.am(). The first
        // entry whose capability and serviceApiVersion match wins.
        for (System.Int32 i = 1, ln = json.am(); i <= ln; i++) {
          json.h(svc + "/[" + i + "]");
          System.String capab = GetJsonValue("capability");
          System.String vers = GetJsonValue("serviceApiVersion");
          if (ics200ec.c(capab, office365Capability) && ics200ec.c(vers, office365ApiVersion)) {
            office365Endpoint = GetJsonValue("serviceEndpointUri");
            resourceId = GetJsonValue("serviceResourceId");
            break;
          }
        }
      }
    }
    else {
      throw new ics200ee(811, "Unexpected response: " + resultEnc);
    }

    if (innerEx != null) {
      throw innerEx;
    }

    // A match triggers RequestToken(true) with the new resource. No match throws 812.
    if (!IsEmpty(resourceId)) {
      SetResource(resourceId);
      this.RequestToken(true);
    }
    else {
      throw new ics200ee(812, "An Office 365 service matching the specified capability and API version could not be found.");
    }
  }

  /// <summary>
  /// Reads a child of the current JSON position and steps back with "..". Returns "" when the key
  /// is absent.
  /// </summary>
  System.String GetJsonValue(String key) {
    System.String value = "";
    if (json.g(key)) {
      json.h(key);
      value = json.aq();
      json.h("..");
    }
    return value;
  }

  /// <summary>
  /// Posts a form body and loads the reply into paramList. The body is read even when the request
  /// threw. A non-JSON body throws 811 before the request's own exception is considered, and a JSON
  /// body is processed fully before that exception is rethrown.
  /// </summary>
  void PostForm(System.String uri, System.String content, System.Boolean getReply) {
    Exception innerEx = null;
    try {
      d(ics200ec.e(content));
      a7("application/x-www-form-urlencoded");
      a6(uri);
      o(2);
    }
    catch (ics200ee ex) { innerEx = ex; }

    System.String resultEnc = ((ics200d9) this).m.a(d3());
    if (innerEx != null && IsEmpty(resultEnc)) {
      throw innerEx;
    }
    // The clear also removes query-parameter entries, so values set with d(key, value) do not
    // survive a token request.
    paramList.Clear();
    resultEnc = resultEnc.Trim();
    if (resultEnc.StartsWith("{")) {
      json.j(); json.a(true); json.c(true);
      json.j(resultEnc);
      json.h("/");
      // Each top-level JSON member becomes a reply entry in document order.
      for (ics200k0 jsonNode = json.cok.g(); jsonNode != null; jsonNode = jsonNode.h()) {
        paramList.Add(new ics200l9(jsonNode.d(), jsonNode.l(), false));
      }
    }
    else {
      throw new ics200ee(811, "Unexpected response: " + resultEnc);
    }
    for (System.Int32 i = 0; i < paramList.a(); i++) {
      ics200l9 hp = (ics200l9) paramList.c(i);
      if (!hp.c()) {
        System.String key = hp.a().ToLower();
        if (key.Equals("access_token")) {
          h(hp.b());
        }
        else if (key.Equals("refresh_token")) {
          m(hp.b());
        }
        else if (key.Equals("token_type")) {
          q(hp.b());
        }
        else if (key.Equals("expires_in")) {
          SetAccessTokenExp(hp.b());
        }
      }
    }
    if (innerEx != null) {
      throw innerEx;
    }
    // Only when getReply is true does an error field in a successful reply throw 811. The device
    // polling loop passes false to read the error itself.
    if (getReply) {
      System.String error = GetParam("error");
      if (!IsEmpty(error)) {
        throw new ics200ee(811, "Error: " + error);
      }
    }
  }

  /// <summary>
  /// Returns at once if a token exists. Without a code, it makes sure there is a returnUrl, builds
  /// the URL, fires LaunchBrowser, runs the browser command and waits for e(...) to capture the
  /// code. It then exchanges the code. An interrupted wait leaves the code empty, so RequestToken
  /// then throws 809.
  /// </summary>
  void AuthorizeWithCodeGrant() {
    if (!IsEmpty(accessToken)) {
      return;
    }

    if (IsEmpty(authorizationCode)) {
      if (IsEmpty(returnUrl)) {
        if (!webServer.ab()) {
          a3();
        }
        returnUrl = (au() ? "https" : "http") + "://" + webServerHost + ":" + webServer.g7();
      }

      if (rebuildAuthorizationUrl) {
        authorizationUrl = a2();
      }
      rebuildAuthorizationUrl = true;

      System.String[] browserPath = new System.String[]{GetBrowserCommand()};

      // Profile 3 blanks the command, so no browser is started unless the LaunchBrowser handler
      // supplies one.
      if (clientProfile == 3) {
        browserPath[0] = "";
      }

      System.String[] browserArgs = new System.String[]{authorizationUrl};
      // The handler may replace both the URL and the command through the one-element arrays, and
      // the possibly changed URL is kept.
      this.a(browserArgs, browserPath);
      authorizationUrl = browserArgs[0];

      if (!IsEmpty(browserPath[0])) {
        RunCommand(browserPath[0], authorizationUrl, true);
      }

      if (webServer.ab()) {
        webServer.a(true);
        if (browserResponseTimeout > 0) {
          // The deadline is fixed once before the loop, so a timeout of N counts from this point
          // and not from the last callback.
          browserDeadline = nsoftware.core.j2cs.ics200a.a() + browserResponseTimeout * ((ics200el) this).g;
        }

        // e(...) calls webServer.a(false) after a valid callback, which is how this loop normally
        // ends.
        while (webServer.d() && !interrupted) {
          gb();
          webServer.gb();

          if (interrupted) {
            webServer.a(false);
          }

          if (browserResponseTimeout > 0 && nsoftware.core.j2cs.ics200a.a() > browserDeadline) {
            webServer.a(false);
            a4();
            throw new ics200ee(201, "Timeout.");
          }
        }

        if (!reuseWebServer) {
          a4();
        }
      }
      else {
        throw new ics200ee(809, "The AuthorizationCode property must be set before calling this method.");
      }
    }

    RequestToken(false);
  }

  /// <summary>
  /// Exchanges an existing code and never opens a browser. Without a code it builds
  /// authorizationUrl and throws 809, so the caller can read AuthorizationURL, obtain the code, set
  /// it and call again.
  /// </summary>
  void AuthorizeWebServerProfile() {
    if (!IsEmpty(accessToken)) {
      return;
    }

    if (IsEmpty(authorizationCode)) {
      if (rebuildAuthorizationUrl) {
        authorizationUrl = a2();
      }
      rebuildAuthorizationUrl = true;
      throw new ics200ee(809, "The AuthorizationCode property must be set before calling this method.");
    }
    RequestToken(false);
  }

  /// <summary>
  /// Builds a header object {"typ":"JWT","alg":...} and a claims object with iss, scope, aud, iat,
  /// exp, sub; empty strings are omitted. Each part is encoded with ics200ec.b(14, ...) and the
  /// parts are joined with dots. The RS256 signature over the first two parts is appended, and the
  /// assertion goes to RequestToken, which takes the profile-5 branch.
  /// </summary>
  void AuthorizeWithJwt() {
    if (!IsEmpty(accessToken)) {
      return;
    }

    jwtAssertion = "";
    ics200l headers = new ics200l();
    BeginJsonObject(headers);
    AppendJsonField("typ", "JWT", headers);
    AppendJsonField("alg", jwtAlgorithm, headers);
    EndJsonObject(headers);

    jwtAssertion = ics200ec.b(14, headers.c());

    System.Int64 time = ics200fj.a().c() / 1000L;

    ics200l token = new ics200l();
    BeginJsonObject(token);
    AppendJsonField("iss", jwtIssuer, token);
    AppendJsonField("scope", authorizationScope, token);
    AppendJsonField("aud", jwtAudience, token);
    AppendJsonField("iat", time, token);
    // For example, with time 1000 and jwtValidityTime 3600 the exp claim is 4600.
    AppendJsonField("exp", time + jwtValidityTime, token);
    AppendJsonField("sub", jwtSubject, token);
    EndJsonObject(token);

    jwtAssertion = jwtAssertion + "." + ics200ec.b(14, token.c());

    // Any algorithm other than RS256, as compared by ics200ec.c, throws 814 before a token request
    // is made.
    if (!IsEmpty(jwtAlgorithm) && ics200ec.c(jwtAlgorithm, "RS256")) {
      jwtAssertion = jwtAssertion + "." + ics200ec.d(ics200ec.a(14, SignJwt(jwtAssertion, jwtCertStoreType, jwtCertStore, jwtCertStorePassword, jwtCertSubject)));
    }
    else {
      throw new ics200ee(814, "Invalid JWT signature algorithm.");
    }

    RequestToken(false);
  }



  /// <summary>
  /// Same launch and wait as the code grant, but the browser command is not waited on and no token
  /// request follows. The token must arrive through e(...). If webServer.ab() is false nothing
  /// waits, and a1 throws 801 when a token is required.
  /// </summary>
  void AuthorizeWithImplicitGrant() {
    if (!IsEmpty(accessToken)) {
      return;
    }

    if (IsEmpty(returnUrl)) {
      if (!webServer.ab()) {
        a3();
      }
      returnUrl = (au() ? "https" : "http") + "://" + webServerHost + ":" + webServer.g7();
    }

    if (rebuildAuthorizationUrl) {
      authorizationUrl = a2();
    }
    rebuildAuthorizationUrl = true;

    System.String[] browserPath = new System.String[]{GetBrowserCommand()};

    if (clientProfile == 3) {
      browserPath[0] = "";
    }

    System.String[] browserArgs = new System.String[]{authorizationUrl};
    this.a(browserArgs, browserPath);
    authorizationUrl = browserArgs[0];

    if (!IsEmpty(browserPath[0])) {
      RunCommand(browserPath[0], authorizationUrl);
    }

    if (webServer.ab()) {
      webServer.a(true);
      if (browserResponseTimeout > 0) {
        browserDeadline = nsoftware.core.j2cs.ics200a.a() + browserResponseTimeout * ((ics200el) this).g;
      }

      while (webServer.d() && !interrupted) {
        gb();
        webServer.gb();

        if (interrupted) {
          webServer.a(false);
        }

        if (browserResponseTimeout > 0 && nsoftware.core.j2cs.ics200a.a() > browserDeadline) {
          webServer.a(false);
          a4();
          throw new ics200ee(201, "Timeout.");
        }
      }

      if (!reuseWebServer) {
        a4();
      }
    }
  }

  /// <summary>
  /// Sends clientId as username and clientSecret as password. It gives them to a8 and a9 only for
  /// the post and sets both back to "" in finally, even if the post throws.
  /// </summary>
  void AuthorizeWithPassword() {
    ics200d0 sb = new ics200d0();
    sb.d("grant_type=password");
    sb.d("&username=");
    sb.n(clientId);
    sb.d("&password=");
    sb.n(clientSecret);
    if (authorizationScope.Length > 0) {
      sb.d("&scope=");
      sb.n(authorizationScope);
    }
    for (int i = 0; i < formVarNames.a(); i++) {
      sb.d("&");
      sb.d(formVarNames.a(i));
      sb.d("=");
      sb.n(formVarValues.a(i));
    }
    try {
      a8(clientId);
      a9(clientSecret);
      PostForm(serverTokenUrl, sb.a(), true);
    }
    finally {
      a8("");
      a9("");
    }
  }

  /// <summary>
  /// Sends client_credentials with an optional scope. Credentials go to a8 and a9 for the post only
  /// and are set back to "" in finally.
  /// </summary>
  void AuthorizeWithClientCredentials() {
    ics200d0 sb = new ics200d0();
    sb.d("grant_type=client_credentials");
    if (authorizationScope.Length > 0) {
      sb.d("&scope=");
      sb.n(authorizationScope);
    }
    for (int i = 0; i < formVarNames.a(); i++) {
      sb.d("&");
      sb.d(formVarNames.a(i));
      sb.d("=");
      sb.n(formVarValues.a(i));
    }
    try {
      a8(clientId);
      a9(clientSecret);
      PostForm(serverTokenUrl, sb.a(), true);
    }
    finally {
      a8("");
      a9("");
    }
  }


  /// <summary>
  /// Signs the input with the key described by store type, store, password and subject using
  /// "sha256". Any failure becomes ics200ee 815 carrying the cause's text.
  /// </summary>
  static System.Byte[] SignJwt(System.String inputToken, System.Int32 algo_, System.String keyFile, System.String keyPW, System.String keySubj) {
    System.Byte[] signature = null;
    try {
      signature = ics200aa.b(ics200fm.d(new ics200fl(algo_, keyFile, keyPW, keySubj)), ics200ec.e(inputToken), "sha256");
    }
    catch (System.Exception ex) { throw new ics200ee(ex, 815, "The JWT signature operation failed: " + ics200ee.d(ex)); }
    return signature;
  }

  /// <summary>
  /// Skips null and empty strings. Strings are quoted and other values are written with ToString
  /// unquoted, each followed by a comma. For example, ("iat", 1000L) gives "iat":1000, and ("typ",
  /// "JWT") gives "typ":"JWT",
  /// </summary>
  static void AppendJsonField(System.String key, System.Object value, ics200l pBld) {
    if (value == null || value is System.String && "".Equals(value)) {
      return;
    }
    pBld.a("\"").a(key).a("\":");
    if (value is System.String) {
      pBld.a("\"");
    }
    pBld.a(EscapeJson(value == null ? "" : value.ToString()));
    if (value is System.String) {
      pBld.a("\"");
    }
    pBld.a(",");
  }

  static void BeginJsonObject(ics200l pBld) {
    pBld.a("{");
  }

  /// <summary>
  /// Drops the trailing comma left by AppendJsonField. If no field was added, the result is "{}".
  /// </summary>
  static void EndJsonObject(ics200l pBld) {
    if (pBld.a() > 0 && pBld.b(pBld.a() - 1) == ',') {
      pBld.c(pBld.a() - 1);
    }
    pBld.a("}");
  }

  /// <summary>
  /// Escapes quote, backslash, slash, newline, carriage return, tab, backspace and form feed. Other
  /// control characters pass through unchanged. For example, a"b becomes a\"b.
  /// </summary>
  static System.String EscapeJson(System.String str) {
    System.String sb = "";
    for (System.Int32 i = 0; i < str.Length; i++) {
      System.Char ch = str[i];
      if (ch == '"') {
        sb += "\\\"";
      }
      else if (ch == '\n') {
        sb += "\\n";
      }
      else if (ch == '\r') {
        sb += "\\r";
      }
      else if (ch == '\t') {
        sb += "\\t";
      }
      else if (ch == 0x08) {
        sb += "\\b";
      }
      else if (ch == 0x0C) {
        sb += "\\f";
      }
      else if (ch == '/') {
        sb += "\\/";
      }
      else if (ch == '\\') {
        sb += "\\\\";
      }
      else {
        sb += ch;
      }
    }
    return sb;
  }



  /// <summary>
  /// Returns "" both when the path is absent and when the lookup throws.
  /// </summary>
  static System.String ReadJsonPath(ics200k1 jsonObj, System.String path) {
    try {
      if (jsonObj.g(path)) {
        jsonObj.h(path);
        return jsonObj.aq();
      }
    }
    catch (System.Exception) { }
    return "";
  }

  
  /// <summary>
  /// Maps stored "RS256" to "RSA-SHA256" for readers. The setter maps the reverse way, so setting
  /// "rsa-sha256" stores "RS256".
  /// </summary>
  System.String GetJwtAlgorithm() {
    if (EqualsIgnoreCase(jwtAlgorithm, "RS256")) {
      return "RSA-SHA256";
    }
    return jwtAlgorithm;
  }

  void SetJwtAlgorithm(System.String value) {
    if (EqualsIgnoreCase(value, "RSA-SHA256")) {
      jwtAlgorithm = "RS256";
      return;
    }
    jwtAlgorithm = value;
  }



  /// <summary>
  /// With no code, a2 runs RequestDeviceCode, which stores the device code in authorizationCode,
  /// and then this method throws 809. The caller shows the user code and verification URL, and a
  /// second a1 call finds the code and polls.
  /// </summary>
  void AuthorizeDevice() {
    if (!IsEmpty(accessToken)) {
      return;
    }

    if (IsEmpty(authorizationCode)) {
      authorizationUrl = a2();
      throw new ics200ee(809, "DeviceUserCode must be set before calling this method.");
    }

    PollDeviceToken();
  }

  /// <summary>
  /// Never yields a token. It only refreshes authorizationUrl when no code exists, then throws 809
  /// in every case where no access token is already present.
  /// </summary>
  void AuthorizeBrowser() {
    if (!IsEmpty(accessToken)) {
      return;
    }

    if (IsEmpty(authorizationCode)) {
      if (rebuildAuthorizationUrl) {
        authorizationUrl = a2();
      }
      rebuildAuthorizationUrl = true;
    }
    throw new ics200ee(809, "GetAuthorization is not supported when ClientProfile is set to cfBrowser.");
  }

  /// <summary>
  /// Updates an existing "resource" form variable in place or appends a new name and value pair, so
  /// the two lists stay aligned.
  /// </summary>
  void SetResource(System.String value) {
    System.Int32 index = formVarNames.b("resource");
    if (index > -1) {
      formVarValues.a(index, value);
    }
    else {
      formVarNames.a("resource");
      formVarValues.a(value);
    }
  }

  System.String GetResource() {
    System.Int32 index = formVarNames.b("resource");
    if (index > -1) {
      return formVarValues.a(index);
    }
    return "";
  }

  /// <summary>
  /// Builds a verifier from ics200aa.b(32) via ics200ec.k, cuts it at the first "=", and maps "+"
  /// to "-" and "/" to "_". Method 1 returns the verifier. Method 2 returns the SHA-256 hash of
  /// ics200ec.g(verifier) passed through ics200ec.a(14, ...) and ics200ec.d, or "" if hashing
  /// throws. Any other method returns "" but still replaces codeVerifier.
  /// </summary>
  System.String CreateCodeChallenge() {
    codeVerifier = ics200ec.k(ics200aa.b(32));
    codeVerifier = ics200ec.d(codeVerifier, "=")[0];
    codeVerifier = codeVerifier.Replace("+", "-");
    codeVerifier = codeVerifier.Replace("/", "_");
    if (codeChallengeMethod == 1) {
      return codeVerifier;
    }
    else if (codeChallengeMethod == 2) {
      System.String value = "";
      try { value = ics200ec.d(ics200ec.a(14, System.Security.Cryptography.HashAlgorithm.Create("SHA256").ComputeHash(ics200ec.g(codeVerifier)))); }
      catch (System.Exception) { }
      return value;
    }
    return "";
  }

  
  /// <summary>
  /// Sets or adds a query parameter under the lowercased key. a2 later writes it into the URL,
  /// where it takes precedence over a2's default for the same key.
  /// </summary>
  public void d(System.String key, System.String value) {
    key = key.ToLower();
    int index = this.FindParam(key, true);
    if (index >= 0) {
      ((ics200l9) paramList.c(index)).b(value);
    }
    else {
      paramList.Add(new ics200l9(key.ToLower(), value));
    }
  }

  
  /// <summary>
  /// Clears interrupted, then refreshes when a refresh token is stored and otherwise runs the flow
  /// chosen by clientProfile and, for profiles 0 and 3, grantType. A profile outside 0..5 runs no
  /// flow and reaches the checks directly.
  /// </summary>
  public System.String a1() {
    interrupted = false;
    if (IsEmpty(refreshToken)) {
      switch (clientProfile) {
        case 0:
        case 3: {
          switch (grantType) {
            case 1: {
              AuthorizeWithImplicitGrant();
              break;
            }
            case 2: {
              AuthorizeWithPassword();
              break;
            }
            case 3: {
              AuthorizeWithClientCredentials();
              break;
            }
            default: {
              AuthorizeWithCodeGrant();
              break;
            }
          }
          break;
        }
        case 1: {
          AuthorizeWebServerProfile();
          break;
        }
        case 2: {
          AuthorizeDevice();
          break;
        }
        case 4: {
          AuthorizeBrowser();
          break;
        }
        case 5: {
          AuthorizeWithJwt();
          break;
        }
      }
    }
    else {
      RequestToken(true);
    }

    // Fails with 801 when a token is required but none arrived. A flow that returned early on an
    // existing token passes.
    if (ay() && IsEmpty(accessToken)) {
      throw new ics200ee(801, "The server did not return an access token.");
    }

    // tokenType 1 from the reply or a setting throws 806 even though a token was obtained.
    if (tokenType != 0) {
      throw new ics200ee(806, "Unsupported token type. Only the Bearer token type is allowed.");
    }

    return "Bearer " + ics200ec.b(3, accessToken);
  }

  
  /// <summary>
  /// Profile 2 requests a device code and returns the verification_url reply field. Otherwise it
  /// appends "?", or "&amp;" when serverAuthUrl already has a query, then writes every query entry
  /// as key=value&amp; and drops the final character. For example, with only clientId "abc" set
  /// under profile 0 and grant 0, the result is serverAuthUrl +
  /// "?client_id=abc&amp;response_type=code". With no entries at all, only the separator is
  /// removed.
  /// </summary>
  public System.String a2() {
    if (IsEmpty(serverAuthUrl)) {
      throw new ics200ee(802, "The ServerAuthURL property must be set before calling this method.");
    }
    if (IsEmpty(clientId)) {
      throw new ics200ee(803, "The ClientId property must be set before calling this method.");
    }

    if (clientProfile == 2) {
      RequestDeviceCode();
      return GetParam("verification_url");
    }

    ics200d0 sb = new ics200d0();
    sb.e(serverAuthUrl);
    sb.a(serverAuthUrl.IndexOf("?") < 0 ? '?' : '&');
    this.AddQueryParam("client_id", clientId);
    
    // Default response_type
    if (ics200ec.b(responseType)) {
      // The default is "token" for profile 4 or grant type 1 under profiles 0 and 3, and "code"
      // otherwise.
      this.AddQueryParam("response_type", clientProfile == 4 || this.IsGrantType(1) ? "token" : "code");
    }
    else {
      this.AddQueryParam("response_type", responseType);
    }
    
    this.AddQueryParam("redirect_uri", returnUrl);
    
    this.AddQueryParam("scope", authorizationScope);
  
    this.AddQueryParam("state", state);

    if (grantType == 0 && codeChallengeMethod != 0) {
      this.AddQueryParam("code_challenge", this.CreateCodeChallenge());
      if (codeChallengeMethod == 2) {
        this.AddQueryParam("code_challenge_method", "S256");
      }
    }

    for (int i = 0; i < paramList.a(); i++) {
      ics200l9 hp = (ics200l9) paramList.c(i);
      if (hp.c()) {
        sb.n(hp.a());
        sb.a('=');
        sb.n(hp.b());
        sb.a('&');
      }
    }
  
    // Remove the last '&' or '?'
    sb.g(sb.d() - 1);
    return sb.a();
  }



  
  /// <summary>
  /// Gives the web server webServerHost and the port from av(). The browser flows call this when
  /// returnUrl is empty and webServer.ab() is false.
  /// </summary>
  public void a3() {
    webServer.a(webServerHost, av());
  }

  
  /// <summary>
  /// Called by the browser flows on timeout and, when reuseWebServer is false, after each wait.
  /// </summary>
  public void a4() {
    webServer.f();
  }

  /// <summary>
  /// Clears all OAuth flow state with Reset before calling d(ics200d9.bim) and base.o(4).
  /// </summary>
  public override void hq() {
    Reset();
    d(ics200d9.bim);
    base.o(4);
  }

  
  /// <summary>
  /// Setting interrupted first lets Wait, the device polling loop and the browser wait loops end on
  /// their next check.
  /// </summary>
  public override void cy() {
    interrupted = true;
    base.cy();
  }

  
  /// <summary>
  /// Sends the current token in the query string to tokenInfoUrl. It stores every top-level reply
  /// field with a lowercased name and keeps any "error" value as errorText. If the request threw
  /// and a body came back, it rethrows a new ics200ee with the original code and errorText. A
  /// non-JSON body throws 811.
  /// </summary>
  public void a5() {
    tokenInfoValues.Clear();
    tokenInfoNames.Clear();

    ics200ee ee = null;
    try {
      d(ics200d9.bim);
      a6(tokenInfoUrl + "?access_token=" + af());
      o(1);
    }
    catch (ics200ee ex) {
      ee = ex;
    }

    System.String resultEnc = ((ics200d9) this).m.a(d3());
    if (ee != null && IsEmpty(resultEnc)) {
      throw ee;
    }

    System.String errorText = "";
    resultEnc = resultEnc.Trim();
    if (resultEnc.StartsWith("{")) {
      json.j(); json.a(true); json.c(true);
      json.j(resultEnc);
      json.h("/");
      for (ics200k0 jsonNode = json.cok.g(); jsonNode != null; jsonNode = jsonNode.h()) {
        System.String key = jsonNode.d().ToLower();
        System.String val = jsonNode.l();
        if (key.Equals("error")) {
          errorText = val;
        }
        tokenInfoNames.Add(key);
        tokenInfoValues.Add(val);
      }
    }
    else {
      throw new ics200ee(811, "Unexpected response: " + resultEnc);
    }
    if (ee != null) {
      throw new ics200ee(ee.a(), errorText);
    }
  }

  /// <summary>
  /// Gets or sets named settings. When ev.c() is true a branch returns the current value; otherwise
  /// it assigns from ev.e(), ev.f(), ev.g() or ev.h() and returns "". Names not matched here go to
  /// base.ho.
  /// </summary>
  protected internal override System.String ho(ics200ea ev) {
    if (ev.a("AuthorizationURL")) {
      if (ev.c()) {
        return authorizationUrl;
      }
      // A non-empty URL disables the rebuild for the next flow, and an empty one turns rebuilding
      // back on.
      authorizationUrl = ev.e();
      rebuildAuthorizationUrl = IsEmpty(authorizationUrl);
    }
    else if (ev.a("WebServerHost")) {
      if (ev.c()) {
        return webServerHost;
      }
      webServerHost = ev.e();
    }
    else if (ev.a("ReUseWebServer")) {
      if (ev.c()) {
        return "" + reuseWebServer;
      }
      reuseWebServer = ev.g();
    }
    else if (ev.a("AuthorizationTokenType")) {
      if (ev.c()) {
        return ar();
      }
      q(ev.e());
    }
    else if (ev.a("WebServerResponse")) {
      if (ev.c()) {
        return az();
      }
      s(ev.e());
    }
    else if (ev.a("WebServerFailedResponse")) {
      if (ev.c()) {
        return a0();
      }
      t(ev.e());
    }
    else if (ev.a("PollingInterval")) {
      if (ev.c()) {
        return "" + pollingInterval;
      }
      pollingInterval = ev.h();
    }
    else if (ev.a("BrowserResponseTimeout")) {
      if (ev.c()) {
        return "" + browserResponseTimeout;
      }
      browserResponseTimeout = ev.h();
    }
    else if (ev.a("DeviceUserCode") && ev.c()) {
      return GetParam("user_code");
    }
    else if (ev.a("TokenInfoURL")) {
      if (ev.c()) {
        return tokenInfoUrl ?? "";
      }
      tokenInfoUrl = ev.f();
    }
    else if (ev.a("ValidateToken")) {
      // Runs the token check on both read and write.
      a5();
    }
    else if (ev.a("TokenInfoFieldCount")) {
      if (ev.c()) {
        return "" + tokenInfoNames.a();
      }
    }
    else if (ev.a("TokenInfoFieldName")) {
      if (ev.c()) {
        // ev.a() supplies the field index into the lists filled by a5.
        return "" + tokenInfoNames.c(ev.a());
      }
    }
    else if (ev.a("TokenInfoFieldValue")) {
      if (ev.c()) {
        return "" + tokenInfoValues.c(ev.a());
      }
    }
    else if (ev.a("JWTCertStoreType")) {
      if (ev.c()) {
        return "" + jwtCertStoreType;
      }
      jwtCertStoreType = ev.h();
    }
    else if (ev.a("JWTCertStore")) {
      if (ev.c()) {
        return jwtCertStore;
      }
      jwtCertStore = ev.e();
    }
    else if (ev.a("JWTCertStorePassword")) {
      if (ev.c()) {
        return jwtCertStorePassword;
      }
      jwtCertStorePassword = ev.e();
    }
    else if (ev.a("JWTCertSubject")) {
      if (ev.c()) {
        return jwtCertSubject;
      }
      jwtCertSubject = ev.e();
    }
    else if (ev.a("JWTIssuer")) {
      if (ev.c()) {
        return jwtIssuer;
      }
      jwtIssuer = ev.e();
    }
    else if (ev.a("JWTAudience")) {
      if (ev.c()) {
        return jwtAudience;
      }
      jwtAudience = ev.e();
    }
    else if (ev.a("JWTSubject")) {
      if (ev.c()) {
        return jwtSubject;
      }
      jwtSubject = ev.e();
    }
    else if (ev.a("JWTSignatureAlgorithm")) {
      if (ev.c()) {
        return GetJwtAlgorithm();
      }
      SetJwtAlgorithm(ev.e());
    }
    else if (ev.a("JWTValidityTime")) {
      if (ev.c()) {
        return "" + jwtValidityTime;
      }
      jwtValidityTime = ev.h();
    }
    else if (ev.a("")) {
      if (ev.c()) {
        return at();
      }
      r(ev.e());
    }
    else if (ev.a("FormVarCount")) {
      if (ev.c()) {
        return "" + formVarNames.a();
      }
      // Both lists receive the same count, keeping names and values aligned.
      System.Int32 dd = ev.h();
      formVarNames.b(dd);
      formVarValues.b(dd);
    }
    else if (ev.a("FormVarValue")) {
      // An index at or past the count returns "" without reading or writing.
      System.Int32 idx = ev.a();
      if (idx >= formVarValues.a()) {
        return "";
      }
      if (ev.c()) {
        return formVarValues.a(idx);
      }
      formVarValues.a(idx, ev.e());
      return "";
    }
    else if (ev.a("FormVarName")) {
      System.Int32 idx = ev.a();
      if (idx >= formVarNames.a()) {
        return "";
      }
      if (ev.c()) {
        return formVarNames.a(idx);
      }
      formVarNames.a(idx, ev.e());
      return "";
    }
    else if (ev.a("Office365Resource")) {
      if (ev.c()) {
        return GetResource();
      }
      SetResource(ev.e());
      return "";
    }
    else if (ev.a("Office365ServiceCapability")) {
      if (ev.c()) {
        return office365Capability;
      }
      office365Capability = ev.e();
      return "";
    }
    else if (ev.a("Office365ServiceAPIVersion")) {
      if (ev.c()) {
        return office365ApiVersion;
      }
      office365ApiVersion = ev.e();
      return "";
    }
    else if (ev.a("Office365ServiceEndpoint")) {
      if (ev.c()) {
        return office365Endpoint;
      }
      return "";
    }
    else if (ev.a("IncludeEmptyRedirectURI")) {
      if (ev.c()) {
        return includeEmptyRedirectUri ? "True" : "False";
      }
      includeEmptyRedirectUri = ev.g();
    }
    else if (ev.a("AccessTokenExp") && ev.c()) {
      return "" + @as();
    }
    else if (ev.a("AuthMethod")) {
        if (ev.c()) {
            return "" + authMethod;
        }
        authMethod = ev.h();
    }
    else if (ev.a("CodeChallengeMethod")) {
      if (ev.c()) {
        return "" + codeChallengeMethod;
      }
      codeChallengeMethod = ev.h();
    }
    else {
      return base.ho(ev);
    }
    return "";
  }

  /// <summary>
  /// Whether or not base.ci throws, when the current thread equals bjx and requestMarshaler.b() is
  /// false, it calls requestMarshaler.a(). This is where callbacks queued by e(...) from other
  /// threads are handled.
  /// </summary>
  internal override void ci(int interval) {
    try {
      base.ci(interval);
    }
    finally {
      if (ics200ef.b() == bjx && !requestMarshaler.b()) {
        requestMarshaler.a();
      }
    }
  }

  
  /// <summary>
  /// Holds the q lock and calls ics200ef.a(q, 20) repeatedly until requestMarshaler.b() reports
  /// true, so e(...) returns only after its queued request has been handled.
  /// </summary>
  void WaitForDispatch() {
    lock(((ics200d9) this).q) {
      ics200ef.a(((ics200d9) this).q);
      while (!requestMarshaler.b()) {
        ics200ef.a(((ics200d9) this).q, 20);
      }
      ics200ef.a(((ics200d9) this).q);
    }
  }

  
  /// <summary>
  /// Handles one request from the local web server. Calls from a thread other than bjx are queued
  /// through requestMarshaler and waited on. It splits the request at the first "?", reads the
  /// token or code from the query and sends back an HTTP reply. It then calls
  /// webServer.a(ipAddress), and on the root path it ends the browser wait.
  /// </summary>
  internal void e(System.String ipAddress, System.String message) {
    if (bjx != null && ics200ef.b() != bjx) {
      requestMarshaler.a(ipAddress, message);
      WaitForDispatch();
      return;
    }

    // ## Break URL into URI and Query string
    System.String uri = message, queryString = "";
    System.Int32 pos = message.IndexOf("?");
    // A "?" at position 0 is not split, so the whole message stays in uri and later draws a 404.
    if (pos > 0) {
      uri = ics200ec.a(message, 0, pos);
      queryString = ics200ec.a(message, pos + 1);
    }

    // Breaking down of the query string into a key value pair.
    Boolean isResponseSuccessful = false;
    ics200d1 fields = new ics200d1();
    this.Split(queryString, "&", fields);
    if (this.IsGrantType(1)) {
      if (ax()) {
        // The first request shows a page whose script sends everything after "#" back to the
        // fragment-resolver path on the same host and port. It returns without ending the wait, so
        // the loop keeps running until that second request arrives.
        if (!uri.Equals("/nsoftwareURLFragmentResolver")) {
          var body =
            "<!DOCTYPE html>\n" +
            "<html lang=\"en\">\n" +
            "    <HEAD>\n" +
            "      <script>\n" +
            "          window.onload = function(e) {\n" +
            "              var url = window.location.href\n" +
            "              var pos = url.indexOf('#')\n" +
            "              var para = url.substring(pos + 1)\n" +
            "              var getUrl = '" + (webServer.e3() ? "https://" : "http://") + webServer.g8() + ":" + webServer.g7() + "/nsoftwareURLFragmentResolver?' + para\n" +
            "              var http = new(this.XMLHttpRequest || ActiveXObject)('MSXML2.XMLHTTP.3.0');\n" +
            "              http.open('GET', getUrl, true);\n" +
            "              http.send(null);\n" +
            "          }\n" +
            "      </script>\n" +
            "    </HEAD>\n" +
            "    <body><h3 style='color:green;margin:30px'>OAuth Get Authorization Successful!</h3></body>\n" +
            "</HTML>";
          
          var response =
                      "HTTP/1.1 200 OK\r\n" +
                      "Content-Length: " + body.Length + "\r\n" +
                      "Content-Type: text/html\r\n";
          
          response = response + "\r\n" + body;
          webServer.a(ipAddress, ics200ec.f(response));
          return;
        }
        // The resolver request counts as the root path so that it is not answered with 404.
        uri = "/";
      }
      ics200d1 allKeyValue = new ics200d1();
      for (System.Int32 i = 0; i < fields.a(); i++) {
        allKeyValue.b();
        this.Split(fields.a(i), "=", allKeyValue);
        // Only items that split into exactly two parts are used, so "a=b=c" and a bare "flag" are
        // skipped. Values are converted with ics200ec.d(3, ...) and appended to paramList as reply
        // fields.
        if (allKeyValue.a() == 2) {
          allKeyValue.a(1, ics200ec.d(3, allKeyValue.a(1)));
          paramList.Add(new ics200l9(allKeyValue.a(0), allKeyValue.a(1), false));
          System.String key = allKeyValue.a(0).ToLower();
          if (key.Equals("access_token")) {
            h(allKeyValue.a(1));
            isResponseSuccessful = true;
          }
          else if (key.Equals("refresh_token")) {
            m(allKeyValue.a(1));
          }
          else if (key.Equals("token_type")) {
            q(allKeyValue.a(1));
          }
          else if (key.Equals("expires_in")) {
            SetAccessTokenExp(allKeyValue.a(1));
          }
          else if (key.Equals("code")) {
            this.i(allKeyValue.a(1));
          }
        }
      }
    }
    else {
      ics200d1 allKeyValue = new ics200d1();
      for (System.Int32 i = 0; i < fields.a(); i++) {
        allKeyValue.b();
        this.Split(fields.a(i), "=", allKeyValue);
        // The first "code" key, matched without case, is taken, and the loop stops there.
        if (allKeyValue.a() == 2 && EqualsIgnoreCase(allKeyValue.a(0), "code")) {
          authorizationCode = ics200ec.d(3, allKeyValue.a(1));
          isResponseSuccessful = true;
          break;
        }
      }
    }

    // Preparing response for browser.
    Boolean isBadRequest = false;
    // Any path other than "/" gets a 404 and does not end the wait. For example, a "/favicon.ico"
    // request leaves the flow still waiting for the callback.
    if (uri != null && !uri.Equals("/")) {
      isBadRequest = true;
    }
    System.String[] respHeaders = new System.String[]{"Content-Type: text/html\r\n"};
    System.String[] respBody = new System.String[]{isResponseSuccessful ? successResponse : failedResponse};
    if (isBadRequest == true) {
      respHeaders[0] = "HTTP/1.1 404 Not Found\r\nConnection: Close\r\n";
      respBody[0] = "Not Found";
    }
    // The ReturnURL handler may replace the header block and body through the one-element arrays.
    this.a(uri, queryString, respHeaders, respBody);

    // A status line is added when the headers lack one, a CRLF ending is ensured, and
    // Content-Length is taken from the body's character count. For example, "Content-Type:
    // text/html\r\n" with a 60-character body becomes "HTTP/1.1 200 OK\r\nContent-Type:
    // text/html\r\nContent-Length: 60\r\n\r\n" followed by the body.
    System.String tmpString = respHeaders[0];
    if (!tmpString.StartsWith("HTTP/")) {
      tmpString = "HTTP/1.1 200 OK\r\n" + tmpString;
    }
    if (!tmpString.EndsWith("\r\n")) {
      tmpString = tmpString + "\r\n";
    }
    if (tmpString.IndexOf("Content-Length") < 0) {
      tmpString = tmpString + "Content-Length: " + respBody[0].Length + "\r\n";
    }
    tmpString = tmpString + "\r\n" + respBody[0];

    webServer.a(ipAddress, ics200ec.e(tmpString));
    webServer.a(ipAddress);
    // Only a request on the root path calls webServer.a(false) and webServer.ac(), which ends the
    // wait loop in the browser flows.
    if (!isBadRequest) {
      webServer.a(false);
      webServer.ac();
    }
  }

  /// <summary>
  /// The second argument is the query string, not the whole request. The handler may change the
  /// reply through resp[0] and body[0].
  /// </summary>
  public virtual void a(System.String uri, System.String message, System.String[] resp, System.String[] body) {
    if (events != null) {
      events.FireReturnURL(uri, message, resp, body);
    }
  }

  /// <summary>
  /// The handler may change url[0] and command[0]. A blank command makes the flows skip starting a
  /// browser.
  /// </summary>
  public virtual void a(System.String[] url, System.String[] command) {
    if (events != null) {
      events.FireLaunchBrowser(url, command);
    }
  }

  
  public override void gl(System.Int32 statusCode, System.String description) {
    if (events != null) {
      events.FireConnected(statusCode, description);
    }
  }

  
  public override void gm(System.String connectionEvent, System.Int32 statusCode, System.String description, System.String serverCertEncoded) {
    if (events != null) {
      events.FireConnectionStatus(connectionEvent, statusCode, description);
    }
  }

  
  public override void ha(System.String location, System.Boolean[] accept) {
    if (events != null) {
      events.FireRedirect(location, accept);
    }
  }

  
  /// <summary>
  /// The base handler runs before the Disconnected event is raised.
  /// </summary>
  public override void gn(System.Int32 statusCode, System.String description) {
    base.gn(statusCode, description);
    if (events != null) {
      events.FireDisconnected(statusCode, description);
    }
  }

  
  public override void FireHeader(System.String field, System.String value) {
    if (events != null) {
      events.FireHeader(field, value);
    }
  }

  
  public override void hb(System.String domain, System.String path, System.String name, System.String value, System.String expire, System.Boolean secure) {
    if (events != null) {
      events.FireSetCookie(domain, path, name, value, expire, secure);
    }
  }

  
  /// <summary>
  /// This and the next two transfer overrides forward only direction 1.
  /// </summary>
  public override void FireStartTransfer(System.Int32 direction) {
    if (direction == 1 && events != null) {
      events.FireStartTransfer(direction);
    }
  }

  
  public override void FireTransfer(System.Int32 direction, System.Int64 bytesTransferred, System.Int32 percentDone, System.Byte[] text) {
    if (direction == 1 && events != null) {
      events.FireTransfer(direction, bytesTransferred, percentDone, text);
    }
  }

  
  public override void FireEndTransfer(System.Int32 direction) {
    if (direction == 1 && events != null) {
      events.FireEndTransfer(direction);
    }
  }

  
  public override void FireError(System.Int32 code, System.String description) {
    if (events != null) {
      events.FireError(code, description);
    }
  }

  
  public override void hc(System.String message, System.Int32 errLevel, System.String location) {
    if (events != null) {
      events.FireStatus(message, errLevel, location);
    }
  }

  
  public override void FireLog(System.Int32 level, System.String msg, System.String logType) {
    if (events != null) {
      events.FireLog(level, msg, logType);
    }
  }

  }
}
