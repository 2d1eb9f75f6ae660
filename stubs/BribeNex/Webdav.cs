// Stands in for part of the absent outside library nsoftware.BribeNex: the Webdav component, its
// enums, property and header types, event arguments and exception, over System.Net.Http.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace nsoftware.BribeNex
{
    public enum WebdavAuthSchemes { authBasic, authDigest, authNone, authNegotiate }
    public enum WebdavDepths { d0, d1, dInfinity }
    public enum WebdavFollowRedirects { frNever, frAlways }
    public enum DAVPropertyOperations { operNone, operSet }

    /// <summary>A property (DAV: namespace) to ask for in PROPFIND or to set in PROPPATCH.</summary>
    public class DAVProperty
    {
        public DAVProperty(string name) { Name = name; }
        public string Name { get; set; }
        public string Value { get; set; } = "";
        public DAVPropertyOperations Operation { get; set; }
    }

    /// <summary>A header of the last response.</summary>
    public class Header
    {
        public string Field { get; set; }
        public string Value { get; set; }
    }

    public class WebdavTransferEventArgs : EventArgs
    {
        /// <summary>0 upload, 1 download.</summary>
        public int Direction { get; set; }
        public long BytesTransferred { get; set; }
        public int PercentDone { get; set; }
    }

    public class WebdavLogEventArgs : EventArgs
    {
        public int LogLevel { get; set; }
        public string LogType { get; set; }
        public string Message { get; set; }
    }

    public class WebdavSSLServerAuthenticationEventArgs : EventArgs
    {
        public string CertEncoded { get; set; }
        public string CertSubject { get; set; }
        public string CertIssuer { get; set; }
        public string Status { get; set; }
        public bool Accept { get; set; }
    }

    public class WebdavErrorEventArgs : EventArgs
    {
        public int ErrorCode { get; set; }
        public string Description { get; set; }
    }

    public class WebdavResourcePropertiesEventArgs : EventArgs
    {
        public string ResourceURI { get; set; }
        public string ResourceProperties { get; set; }
    }

    public class BribeNexWebdavException : Exception
    {
        /// <summary>The HTTP status code, or 1 when the failure came before any response.</summary>
        public int Code { get; }
        public BribeNexWebdavException(int code, string message, Exception inner = null) : base(message, inner) { Code = code; }
    }

    /// <summary>WebDAV client: PROPFIND, PROPPATCH, GET, PUT, DELETE, MOVE, MKCOL, LOCK, UNLOCK.</summary>
    public class Webdav
    {
        const string DavNs = "DAV:";
        bool rtkPass;
        HttpClient http;
        string httpKey;
        Stream downloadStream, uploadStream;
        Dictionary<string, string> current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> config = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public event EventHandler<WebdavTransferEventArgs> OnTransfer;
        public event EventHandler<WebdavLogEventArgs> OnLog;
        public event EventHandler<WebdavSSLServerAuthenticationEventArgs> OnSSLServerAuthentication;
        public event EventHandler<WebdavErrorEventArgs> OnError;
        public event EventHandler<WebdavResourcePropertiesEventArgs> OnResourceProperties;

        public string RuntimeLicense { get; set; } = "";
        public WebdavAuthSchemes AuthScheme { get; set; } = WebdavAuthSchemes.authBasic;
        public string User { get; set; } = "";
        public string Password { get; set; } = "";
        public Firewall Firewall { get; set; }
        public WebdavFollowRedirects FollowRedirects { get; set; }
        public Certificate SSLAcceptServerCert { get; set; }
        public Certificate SSLCert { get; set; }
        public WebdavDepths Depth { get; set; } = WebdavDepths.dInfinity;
        public List<DAVProperty> Properties { get; } = new List<DAVProperty>();
        public List<Header> ParsedHeaders { get; private set; } = new List<Header>();
        /// <summary>Extra request headers, "Name: value" lines.</summary>
        public string OtherHeaders { get; set; } = "";
        public string LockTokens { get; set; } = "";
        public string LockScope { get; set; } = "exclusive";
        public string LockType { get; set; } = "write";
        public string LockOwner { get; set; } = "";
        /// <summary>Seconds; 0 asks for an infinite lock.</summary>
        public int LockTimeout { get; set; }

        /// <summary>"Name=Value" sets a setting and returns ""; "Name" returns its value.</summary>
        public string Config(string setting)
        {
            int eq = setting.IndexOf('=');
            if (eq < 0)
            {
                if (setting.Equals("BuildInfo", StringComparison.OrdinalIgnoreCase))
                    return "nsoftware.BribeNex replacement over System.Net.Http " + Environment.Version;
                return config.TryGetValue(setting, out var v) ? v : "";
            }
            config[setting.Substring(0, eq).Trim()] = setting.Substring(eq + 1).Trim();
            return "";
        }

        public void SetDownloadStream(Stream stream) { downloadStream = stream; }
        public void SetUploadStream(Stream stream) { uploadStream = stream; }

        /// <summary>Value of a property of the resource last reported (during OnResourceProperties, that one).</summary>
        public string GetProperty(string name)
        {
            if (current.TryGetValue(name, out var v)) return v;
            throw new BribeNexWebdavException(1, "Property not found: " + name);
        }

        /// <summary>PROPFIND with Depth; OnResourceProperties fires once per resource of the reply.</summary>
        public void FindProperties(string url)
        {
            var body = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propfind xmlns:D=\"DAV:\">");
            if (Properties.Count == 0) body.Append("<D:allprop/>");
            else body.Append("<D:prop>").Append(string.Concat(Properties.Select(p => "<D:" + p.Name + "/>"))).Append("</D:prop>");
            body.Append("</D:propfind>");
            string xml = SendText("PROPFIND", url, body.ToString(), r => r.Headers.Add("Depth", DepthText()));
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlElement response in doc.GetElementsByTagName("response", DavNs))
            {
                var props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var propstats = new StringBuilder();
                foreach (XmlElement propstat in response.GetElementsByTagName("propstat", DavNs))
                {
                    propstats.Append(propstat.OuterXml);
                    if (!StatusOk(propstat)) continue;
                    foreach (XmlElement prop in propstat.GetElementsByTagName("prop", DavNs))
                        foreach (XmlElement p in prop.ChildNodes.OfType<XmlElement>())
                            props[p.LocalName] = p.ChildNodes.OfType<XmlElement>().Any() ? p.InnerXml : p.InnerText;
                }
                current = props;
                // A collection's href ends in '/'; the URI is reported without it, so its last segment is the name.
                string href = response.GetElementsByTagName("href", DavNs).OfType<XmlElement>().FirstOrDefault()?.InnerText ?? "";
                if (href.Length > 1) href = href.TrimEnd('/');
                OnResourceProperties?.Invoke(this, new WebdavResourcePropertiesEventArgs { ResourceURI = href, ResourceProperties = propstats.ToString() });
            }
        }

        static bool StatusOk(XmlElement parent)
        {
            var status = parent.GetElementsByTagName("status", DavNs).OfType<XmlElement>().FirstOrDefault();
            return status == null || status.InnerText.Contains(" 2");
        }

        /// <summary>PROPPATCH of the properties whose Operation is operSet; any refused property throws.</summary>
        public void PatchProperties(string url)
        {
            var body = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propertyupdate xmlns:D=\"DAV:\"><D:set><D:prop>");
            foreach (var p in Properties.Where(p => p.Operation == DAVPropertyOperations.operSet))
                body.Append("<D:").Append(p.Name).Append('>').Append(SecurityElement.Escape(p.Value)).Append("</D:").Append(p.Name).Append('>');
            body.Append("</D:prop></D:set></D:propertyupdate>");
            string xml = SendText("PROPPATCH", url, body.ToString(), null);
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlElement propstat in doc.GetElementsByTagName("propstat", DavNs))
                if (!StatusOk(propstat))
                    throw Fail(424, "PROPPATCH refused: " + propstat.GetElementsByTagName("status", DavNs)[0]?.InnerText);
        }

        /// <summary>GET into the download stream.</summary>
        public void GetResource(string url)
        {
            using (var resp = Send("GET", url, null, null))
            {
                if (downloadStream == null) return;
                long? total = resp.Content.Headers.ContentLength;
                using (var src = resp.Content.ReadAsStream())
                    Copy(src, downloadStream, total, 1);
            }
        }

        /// <summary>PUT of the upload stream, from its current position.</summary>
        public void PutResource(string url)
        {
            Stream src = uploadStream ?? new MemoryStream();
            Send("PUT", url, new ProgressContent(this, src), null).Dispose();
        }

        public void DeleteResource(string url) { Send("DELETE", url, null, null).Dispose(); }
        public void MakeDirectory(string url) { Send("MKCOL", url, null, null).Dispose(); }

        public void MoveResource(string sourceUrl, string destUrl)
        {
            Send("MOVE", sourceUrl, null, r =>
            {
                r.Headers.TryAddWithoutValidation("Destination", MakeUri(destUrl).AbsoluteUri);
                r.Headers.Add("Depth", DepthText());
            }).Dispose();
        }

        /// <summary>LOCK with LockScope, LockType, LockOwner and LockTimeout; the token goes to LockTokens.</summary>
        public void LockResource(string url)
        {
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><D:lockinfo xmlns:D=\"DAV:\">"
                + "<D:lockscope><D:" + LockScope + "/></D:lockscope><D:locktype><D:" + LockType + "/></D:locktype>"
                + (string.IsNullOrEmpty(LockOwner) ? "" : "<D:owner>" + SecurityElement.Escape(LockOwner) + "</D:owner>")
                + "</D:lockinfo>";
            string token = null;
            string xml = SendText("LOCK", url, body, r =>
            {
                r.Headers.TryAddWithoutValidation("Timeout", LockTimeout > 0 ? "Second-" + LockTimeout : "Infinite");
                if (Depth != WebdavDepths.d1) r.Headers.Add("Depth", DepthText());
            }, h => token = h);
            if (string.IsNullOrEmpty(token) && xml.Length > 0)
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                token = doc.GetElementsByTagName("locktoken", DavNs).OfType<XmlElement>().FirstOrDefault()?.InnerText.Trim();
            }
            LockTokens = token ?? "";
        }

        /// <summary>UNLOCK with the token in LockTokens.</summary>
        public void UnLockResource(string url)
        {
            string token = LockTokens.Trim();
            if (!token.StartsWith("<")) token = "<" + token + ">";
            Send("UNLOCK", url, null, r => r.Headers.TryAddWithoutValidation("Lock-Token", token)).Dispose();
            LockTokens = "";
        }

        string DepthText()
        {
            return Depth == WebdavDepths.d0 ? "0" : Depth == WebdavDepths.d1 ? "1" : "infinity";
        }

        string SendText(string method, string url, string xmlBody, Action<HttpRequestMessage> setup, Action<string> lockToken = null)
        {
            var content = new StringContent(xmlBody, Encoding.UTF8, "application/xml");
            Log(3, "RequestBody", xmlBody);
            using (var resp = Send(method, url, content, setup))
            {
                if (lockToken != null && resp.Headers.TryGetValues("Lock-Token", out var t)) lockToken(t.First());
                string text = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                Log(3, "ResponseBody", text);
                return text;
            }
        }

        /// <summary>Sends one request; a status other than 2xx throws after ParsedHeaders are filled.</summary>
        HttpResponseMessage Send(string method, string url, HttpContent content, Action<HttpRequestMessage> setup)
        {
            RuntimeLicenseCheck.Run(typeof(Webdav), RuntimeLicense, ref rtkPass);
            var req = new HttpRequestMessage(new HttpMethod(method), MakeUri(url)) { Content = content };
            string agent = Config("UserAgent");
            if (agent != "") req.Headers.TryAddWithoutValidation("User-Agent", agent);
            if (AuthScheme == WebdavAuthSchemes.authBasic && !string.IsNullOrEmpty(User))
                req.Headers.Authorization = new AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(User + ":" + Password)));
            foreach (string line in (OtherHeaders ?? "").Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0) continue;
                string name = line.Substring(0, colon).Trim(), value = line.Substring(colon + 1).Trim();
                if (!req.Headers.TryAddWithoutValidation(name, value)) req.Content?.Headers.TryAddWithoutValidation(name, value);
            }
            setup?.Invoke(req);
            Log(1, "Info", method + " " + req.RequestUri.AbsoluteUri);
            Log(2, "RequestHeaders", string.Join("\r\n", req.Headers.Select(h => h.Key + ": " + (h.Key == "Authorization" ? "(hidden)" : string.Join(", ", h.Value)))));
            HttpResponseMessage resp;
            try { resp = Client().Send(req, HttpCompletionOption.ResponseHeadersRead); }
            catch (Exception ex) { throw Fail(1, ex.InnerException?.Message ?? ex.Message, ex); }
            ParsedHeaders = resp.Headers.Concat(resp.Content.Headers)
                .SelectMany(h => h.Value.Select(v => new Header { Field = h.Key, Value = v })).ToList();
            Log(1, "Info", "Status: " + (int)resp.StatusCode + " " + resp.ReasonPhrase);
            Log(2, "ResponseHeaders", string.Join("\r\n", ParsedHeaders.Select(h => h.Field + ": " + h.Value)));
            if (!resp.IsSuccessStatusCode)
            {
                string msg = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                resp.Dispose();
                throw Fail((int)resp.StatusCode, msg);
            }
            return resp;
        }

        BribeNexWebdavException Fail(int code, string message, Exception inner = null)
        {
            OnError?.Invoke(this, new WebdavErrorEventArgs { ErrorCode = code, Description = message });
            return new BribeNexWebdavException(code, message, inner);
        }

        /// <summary>With EncodeURL on, each path segment is percent-encoded (e.g. ':' '#' ' ').</summary>
        Uri MakeUri(string url)
        {
            if (!Config("EncodeURL").Equals("true", StringComparison.OrdinalIgnoreCase)) return new Uri(url);
            int start = url.IndexOf("://");
            int slash = url.IndexOf('/', start < 0 ? 0 : start + 3);
            if (slash < 0) return new Uri(url);
            string path = string.Join("/", url.Substring(slash).Split('/').Select(Uri.EscapeDataString));
            return new Uri(url.Substring(0, slash) + path);
        }

        /// <summary>One HttpClient per set of connection settings, rebuilt when they change.</summary>
        HttpClient Client()
        {
            string key = string.Join("|", AuthScheme, User, Password, FollowRedirects, SSLCert?.GetHashCode(), SSLAcceptServerCert?.GetHashCode(),
                Firewall?.AutoDetect, Firewall?.FirewallType, Firewall?.Host, Firewall?.Port, Firewall?.User, Firewall?.Password);
            if (http != null && key == httpKey) return http;
            http?.Dispose();
            var handler = new HttpClientHandler
            {
                AllowAutoRedirect = FollowRedirects == WebdavFollowRedirects.frAlways,
                ServerCertificateCustomValidationCallback = ValidateServer,
                PreAuthenticate = true,
            };
            if (AuthScheme == WebdavAuthSchemes.authDigest || AuthScheme == WebdavAuthSchemes.authNegotiate)
            {
                handler.Credentials = new AnyHostCredentials(new NetworkCredential(User, Password),
                    AuthScheme == WebdavAuthSchemes.authDigest ? "Digest" : null);
            }
            if (SSLCert?.X509 != null) handler.ClientCertificates.Add(SSLCert.X509);
            var fw = Firewall;
            if (fw != null && !fw.AutoDetect && fw.FirewallType != 0 && !string.IsNullOrEmpty(fw.Host))
            {
                string scheme = fw.FirewallType == 1 ? "http" : fw.FirewallType == 2 ? "socks4" : fw.FirewallType == 10 ? "socks4a" : "socks5";
                handler.Proxy = new WebProxy(new Uri($"{scheme}://{fw.Host}:{fw.Port}"))
                {
                    Credentials = string.IsNullOrEmpty(fw.User) ? null : new NetworkCredential(fw.User, fw.Password),
                };
            }
            else if (fw == null || !fw.AutoDetect) handler.UseProxy = false;
            http = new HttpClient(handler) { Timeout = Timeout.InfiniteTimeSpan };
            httpKey = key;
            return http;
        }

        /// <summary>Gives the same credentials for any host, for the one scheme (or any scheme when null).</summary>
        class AnyHostCredentials : ICredentials
        {
            readonly NetworkCredential cred; readonly string scheme;
            public AnyHostCredentials(NetworkCredential cred, string scheme) { this.cred = cred; this.scheme = scheme; }
            public NetworkCredential GetCredential(Uri uri, string authType)
            {
                return scheme == null || authType.Equals(scheme, StringComparison.OrdinalIgnoreCase) ? cred : null;
            }
        }

        bool ValidateServer(HttpRequestMessage req, System.Security.Cryptography.X509Certificates.X509Certificate2 cert,
            System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors errors)
        {
            if (SSLAcceptServerCert?.X509 != null && SSLAcceptServerCert.X509.RawData.AsSpan().SequenceEqual(cert.RawData)) return true;
            var args = new WebdavSSLServerAuthenticationEventArgs
            {
                CertEncoded = Certificate.Pem(cert), CertSubject = cert.Subject, CertIssuer = cert.Issuer,
                Status = errors == SslPolicyErrors.None ? "" : errors.ToString(), Accept = errors == SslPolicyErrors.None,
            };
            OnSSLServerAuthentication?.Invoke(this, args);
            return args.Accept;
        }

        void Log(int level, string type, string message)
        {
            int.TryParse(Config("LogLevel"), out int max);
            if (level <= Math.Max(max, 1)) OnLog?.Invoke(this, new WebdavLogEventArgs { LogLevel = level, LogType = type, Message = message });
        }

        void Copy(Stream src, Stream dst, long? total, int direction)
        {
            var buf = new byte[81920];
            long done = 0;
            int n;
            while ((n = src.Read(buf, 0, buf.Length)) > 0)
            {
                dst.Write(buf, 0, n);
                done += n;
                OnTransfer?.Invoke(this, new WebdavTransferEventArgs
                {
                    Direction = direction, BytesTransferred = done, PercentDone = total > 0 ? (int)(done * 100 / total.Value) : 0,
                });
            }
        }

        /// <summary>Request body read from the upload stream, raising OnTransfer as it goes.</summary>
        class ProgressContent : HttpContent
        {
            readonly Webdav dav; readonly Stream src; readonly long start;
            public ProgressContent(Webdav dav, Stream src) { this.dav = dav; this.src = src; start = src.CanSeek ? src.Position : 0; }
            /// <summary>Sent again from the same start when an authentication challenge makes the handler resend.</summary>
            protected override void SerializeToStream(Stream stream, System.Net.TransportContext context, CancellationToken token)
            {
                if (src.CanSeek) src.Position = start;
                dav.Copy(src, stream, TryComputeLength(out long l) ? l : null, 0);
            }
            protected override System.Threading.Tasks.Task SerializeToStreamAsync(Stream stream, System.Net.TransportContext context)
            {
                SerializeToStream(stream, context, CancellationToken.None);
                return System.Threading.Tasks.Task.CompletedTask;
            }
            protected override bool TryComputeLength(out long length)
            {
                length = src.CanSeek ? src.Length - start : -1;
                return src.CanSeek;
            }
        }
    }
}
