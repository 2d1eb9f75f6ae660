// Stands in for part of the absent outside library nsoftware.BribeNex: the Ftp component, its
// enums, event arguments and exception. The protocol work (control and data connections, TLS,
// listing parsing, transfers) is handed on to the FluentFTP package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using FluentFTP;
using FluentFTP.Exceptions;

namespace nsoftware.BribeNex
{
    public enum FtpTransferModes { tmDefault, tmASCII, tmBinary }
    public enum FtpSSLStartModes { sslAutomatic, sslImplicit, sslExplicit, sslNone }

    public class FtpDirListEventArgs : EventArgs
    {
        public string DirEntry { get; set; }
        public string FileName { get; set; }
        public bool IsDir { get; set; }
        public long FileSize { get; set; }
        public string FileTime { get; set; }
    }

    public class FtpTransferEventArgs : EventArgs
    {
        /// <summary>0 upload, 1 download.</summary>
        public int Direction { get; set; }
        public long BytesTransferred { get; set; }
        public int PercentDone { get; set; }
    }

    public class FtpPITrailEventArgs : EventArgs
    {
        /// <summary>0 client to server, 1 server to client, 2 information.</summary>
        public int Direction { get; set; }
        public string Message { get; set; }
    }

    public class FtpConnectionStatusEventArgs : EventArgs
    {
        public string ConnectionEvent { get; set; }
        public int StatusCode { get; set; }
        public string Description { get; set; }
    }

    public class FtpSSLStatusEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class FtpSSLServerAuthenticationEventArgs : EventArgs
    {
        public string CertEncoded { get; set; }
        public string CertSubject { get; set; }
        public string CertIssuer { get; set; }
        public string Status { get; set; }
        public bool Accept { get; set; }
    }

    public class FtpErrorEventArgs : EventArgs
    {
        public int ErrorCode { get; set; }
        public string Description { get; set; }
    }

    public class BribeNexFtpException : Exception
    {
        /// <summary>The FTP reply code, or 1 when the failure came before any reply.</summary>
        public int Code { get; }
        public BribeNexFtpException(int code, string message, Exception inner = null) : base(message, inner) { Code = code; }
    }

    /// <summary>FTP and FTPS (explicit and implicit) client.</summary>
    public class Ftp
    {
        FtpClient client;
        bool rtkPass;
        bool commandTrail; // set while Command runs: its lines are reported here, not from the log
        string remotePath = "";
        readonly Dictionary<string, string> config = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        FtpSSLStartModes sslStartMode = FtpSSLStartModes.sslAutomatic;

        public event EventHandler<FtpDirListEventArgs> OnDirList;
        public event EventHandler<FtpTransferEventArgs> OnTransfer;
        public event EventHandler<FtpPITrailEventArgs> OnPITrail;
        public event EventHandler<FtpConnectionStatusEventArgs> OnConnectionStatus;
        public event EventHandler<FtpSSLStatusEventArgs> OnSSLStatus;
        public event EventHandler<FtpSSLServerAuthenticationEventArgs> OnSSLServerAuthentication;
        public event EventHandler<FtpErrorEventArgs> OnError;

        public string RuntimeLicense { get; set; } = "";
        public string User { get; set; } = "";
        public string Password { get; set; } = "";
        public string Account { get; set; } = "";
        public string RemoteHost { get; set; } = "";
        public int RemotePort { get; set; } = 21;
        /// <summary>Seconds; 0 leaves the client's own timeouts.</summary>
        public int Timeout { get; set; } = 60;
        public bool Passive { get; set; } = true;
        public bool Overwrite { get; set; }
        public FtpTransferModes TransferMode { get; set; } = FtpTransferModes.tmDefault;
        public Firewall Firewall { get; set; }
        public bool SSLEnabled { get; set; }
        public Certificate SSLAcceptServerCert { get; set; }
        public Certificate SSLCert { get; set; }
        public string RemoteFile { get; set; } = "";
        public string LastReply { get; private set; } = "";

        /// <summary>Setting a start mode other than sslNone turns SSLEnabled on.</summary>
        public FtpSSLStartModes SSLStartMode
        {
            get { return sslStartMode; }
            set { sslStartMode = value; SSLEnabled = value != FtpSSLStartModes.sslNone; }
        }

        public bool Connected { get { return client != null && client.IsConnected; } }

        /// <summary>"Name=Value" sets a setting and returns ""; "Name" returns its value.</summary>
        public string Config(string setting)
        {
            int eq = setting.IndexOf('=');
            if (eq < 0)
            {
                if (setting.Equals("BuildInfo", StringComparison.OrdinalIgnoreCase))
                    return "nsoftware.BribeNex replacement over FluentFTP " + typeof(FtpClient).Assembly.GetName().Version;
                return config.TryGetValue(setting, out var v) ? v : "";
            }
            config[setting.Substring(0, eq).Trim()] = setting.Substring(eq + 1).Trim();
            return "";
        }

        bool ConfigOn(string name) { string v = Config(name); return v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase); }

        /// <summary>The current server folder: PWD after Logon, then whatever was changed to.</summary>
        public string RemotePath
        {
            get { return remotePath; }
            set
            {
                if (Connected && !string.IsNullOrEmpty(value))
                    Run(() => client.SetWorkingDirectory(value));
                remotePath = value;
            }
        }

        public void Logon()
        {
            RuntimeLicenseCheck.Run(typeof(Ftp), RuntimeLicense, ref rtkPass);
            if (client != null) Logoff();
            var cfg = new FtpConfig
            {
                EncryptionMode = !SSLEnabled ? FtpEncryptionMode.None
                    : SSLStartMode == FtpSSLStartModes.sslImplicit || (SSLStartMode == FtpSSLStartModes.sslAutomatic && RemotePort == 990)
                        ? FtpEncryptionMode.Implicit : FtpEncryptionMode.Explicit,
                DataConnectionType = Passive ? FtpDataConnectionType.AutoPassive : FtpDataConnectionType.AutoActive,
                SslProtocols = SslProtocolsFromConfig(),
            };
            if (Timeout > 0)
                cfg.ConnectTimeout = cfg.ReadTimeout = cfg.DataConnectionConnectTimeout = cfg.DataConnectionReadTimeout = Timeout * 1000;
            if (SSLCert?.X509 != null) cfg.ClientCertificates.Add(SSLCert.X509);

            var cred = new NetworkCredential(User, Password, string.IsNullOrEmpty(Account) ? null : Account);
            client = NewClient(cfg, cred);
            string charset = Config("charset");
            if (charset != "") client.Encoding = Encoding.GetEncoding(charset);
            client.LegacyLogger = Trail;
            client.ValidateCertificate += ValidateCertificate;
            Run(() => client.Connect());
            remotePath = Run(() => client.GetWorkingDirectory());
            OnConnectionStatus?.Invoke(this, new FtpConnectionStatusEventArgs { ConnectionEvent = "Connected", StatusCode = 0, Description = $"Connected to {RemoteHost}:{RemotePort}" });
            if (client.IsEncrypted)
                OnSSLStatus?.Invoke(this, new FtpSSLStatusEventArgs { Message = "TLS established: " + client.SslCipherSuite });
        }

        FtpClient NewClient(FtpConfig cfg, NetworkCredential cred)
        {
            var fw = Firewall;
            if (fw == null || fw.FirewallType == 0 || string.IsNullOrEmpty(fw.Host))
                return new FtpClient(RemoteHost, cred, RemotePort, cfg);
            var profile = new FtpProxyProfile
            {
                ProxyHost = fw.Host, ProxyPort = fw.Port,
                ProxyCredentials = string.IsNullOrEmpty(fw.User) ? null : new NetworkCredential(fw.User, fw.Password),
                FtpHost = RemoteHost, FtpPort = RemotePort, FtpCredentials = cred,
            };
            FtpClient proxied = fw.FirewallType switch
            {
                1 => new FluentFTP.Proxy.SyncProxy.FtpClientHttp11Proxy(profile),
                2 => new FluentFTP.Proxy.SyncProxy.FtpClientSocks4Proxy(profile),
                10 => new FluentFTP.Proxy.SyncProxy.FtpClientSocks4aProxy(profile),
                _ => new FluentFTP.Proxy.SyncProxy.FtpClientSocks5Proxy(profile),
            };
            proxied.Config = cfg;
            return proxied;
        }

        /// <summary>SSLEnabledProtocols bit flags (0xC0 TLS1, 0x300 TLS1.1, 0xC00 TLS1.2, 0x3000 TLS1.3).</summary>
        SslProtocols SslProtocolsFromConfig()
        {
            if (!int.TryParse(Config("SSLEnabledProtocols"), out int bits) || bits == 0) return SslProtocols.None;
            var p = SslProtocols.None;
#pragma warning disable SYSLIB0039
            if ((bits & 0xC0) != 0) p |= SslProtocols.Tls;
            if ((bits & 0x300) != 0) p |= SslProtocols.Tls11;
#pragma warning restore SYSLIB0039
            if ((bits & 0xC00) != 0) p |= SslProtocols.Tls12;
            if ((bits & 0x3000) != 0) p |= SslProtocols.Tls13;
            return p;
        }

        void ValidateCertificate(FluentFTP.Client.BaseClient.BaseFtpClient c, FtpSslValidationEventArgs e)
        {
            var cert = e.Certificate;
            if (SSLAcceptServerCert?.X509 != null && SSLAcceptServerCert.X509.RawData.AsSpan().SequenceEqual(cert.GetRawCertData()))
            {
                e.Accept = true;
                return;
            }
            var args = new FtpSSLServerAuthenticationEventArgs
            {
                CertEncoded = Certificate.Pem(cert), CertSubject = cert.Subject, CertIssuer = cert.Issuer,
                Status = e.PolicyErrors == System.Net.Security.SslPolicyErrors.None ? "" : e.PolicyErrors.ToString(),
                Accept = e.PolicyErrors == System.Net.Security.SslPolicyErrors.None,
            };
            OnSSLServerAuthentication?.Invoke(this, args);
            e.Accept = args.Accept;
        }

        /// <summary>Passes FluentFTP's protocol log on as PITrail lines.</summary>
        void Trail(FtpTraceLevel level, string message)
        {
            if (commandTrail || message == null) return;
            foreach (string part in message.Split('\n'))
            {
                string line = part.TrimEnd('\r');
                int direction = 2;
                if (line.StartsWith("Command:")) { direction = 0; line = line.Substring(8); }
                else if (line.StartsWith("Response:")) { direction = 1; line = line.Substring(9); }
                else if (line.StartsWith("Status:")) line = line.Substring(7);
                else if (level == FtpTraceLevel.Verbose || line.Trim().Length == 0) continue;
                int timing = line.LastIndexOf(" [");
                if (timing > 0 && line.EndsWith("]")) line = line.Substring(0, timing);
                PITrail(direction, line.Trim());
            }
        }

        void PITrail(int direction, string message)
        {
            OnPITrail?.Invoke(this, new FtpPITrailEventArgs { Direction = direction, Message = message });
        }

        public void Logoff()
        {
            if (client == null) return;
            try { if (client.IsConnected) client.Disconnect(); }
            catch (Exception ex) { OnError?.Invoke(this, new FtpErrorEventArgs { ErrorCode = 1, Description = ex.Message }); }
            finally { client.Dispose(); client = null; }
            OnConnectionStatus?.Invoke(this, new FtpConnectionStatusEventArgs { ConnectionEvent = "Disconnected", StatusCode = 0, Description = "Disconnected" });
        }

        /// <summary>Sends a raw command; the reply is in LastReply and a 4xx/5xx reply throws.</summary>
        public string Command
        {
            get { return lastCommand; }
            set { Execute(value); }
        }

        string lastCommand = "";

        FtpReply Execute(string command)
        {
            EnsureConnected();
            lastCommand = command;
            commandTrail = true;
            FtpReply reply;
            try
            {
                PITrail(0, command);
                reply = Run(() => client.Execute(command));
            }
            finally { commandTrail = false; }
            if (!string.IsNullOrEmpty(reply.InfoMessages))
                foreach (string line in reply.InfoMessages.Split('\n'))
                    if (line.Trim().Length > 0) PITrail(1, line.TrimEnd('\r'));
            LastReply = reply.Code + " " + reply.Message;
            PITrail(1, LastReply);
            if (!reply.Success)
                throw new BribeNexFtpException(int.TryParse(reply.Code, out int code) ? code : 1, LastReply);
            return reply;
        }

        /// <summary>
        /// Lists RemoteFile (or RemotePath) with LIST, with MLSD when UseMLSD is on and the server
        /// has it, or the one entry with MLST when UseMLST is on; each entry raises OnDirList.
        /// FileTime is yyyy-MM-ddTHH:mm:ss from LIST, the modify fact (yyyyMMddHHmmss) from MLSD/MLST.
        /// </summary>
        public void ListDirectoryLong()
        {
            EnsureConnected();
            string path = Resolve(string.IsNullOrEmpty(RemoteFile) ? "" : RemoteFile);
            if (ConfigOn("UseMLST"))
            {
                foreach (string line in (Execute("MLST " + path).InfoMessages ?? "").Split('\n'))
                    MachineEntry(line);
                return;
            }
            if (ConfigOn("UseMLSD") && client.HasFeature(FtpCapability.MLST))
            {
                foreach (string line in Run(() => client.ExecuteDownloadText("MLSD " + path)))
                    MachineEntry(line);
                return;
            }
            foreach (var item in Run(() => client.GetListing(path, FtpListOption.ForceList)))
            {
                string name = item.Name;
                if (item.Type == FtpObjectType.Link && !string.IsNullOrEmpty(item.LinkTarget))
                    name += " -> " + item.LinkTarget;
                OnDirList?.Invoke(this, new FtpDirListEventArgs
                {
                    DirEntry = item.Input, FileName = name, IsDir = item.Type == FtpObjectType.Directory, FileSize = item.Size < 0 ? 0 : item.Size,
                    FileTime = item.Modified == DateTime.MinValue ? "" : item.Modified.ToString("yyyy-MM-ddTHH:mm:ss"),
                });
            }
        }

        /// <summary>An MLSD/MLST line, "fact=value;...; name", as a DirList event (the folder's own cdir/pdir entries aside).</summary>
        void MachineEntry(string line)
        {
            string entry = line.Trim();
            int sp = entry.IndexOf(' ');
            if (sp < 0 || !entry.Substring(0, sp).Contains('=')) return;
            string type = Fact(entry, "type=").ToLowerInvariant();
            if (type == "cdir" || type == "pdir") return;
            long.TryParse(Fact(entry, "size="), out long size);
            OnDirList?.Invoke(this, new FtpDirListEventArgs
            {
                DirEntry = entry, FileName = Path.GetFileName(entry.Substring(sp + 1).TrimEnd('/')), IsDir = type == "dir",
                FileSize = size, FileTime = Fact(entry, "modify="),
            });
        }

        static string Fact(string entry, string fact)
        {
            int i = (entry ?? "").IndexOf(fact, StringComparison.OrdinalIgnoreCase);
            if (i < 0) return "";
            string v = entry.Substring(i + fact.Length);
            int end = v.IndexOf(';');
            return end < 0 ? v : v.Substring(0, end);
        }

        Stream downloadStream, uploadStream;
        public void SetDownloadStream(Stream stream) { downloadStream = stream; }
        public void SetUploadStream(Stream stream) { uploadStream = stream; }

        /// <summary>Downloads RemoteFile into the download stream.</summary>
        public void Download()
        {
            EnsureConnected();
            if (downloadStream == null) throw new BribeNexFtpException(1, "No download stream set");
            client.Config.DownloadDataType = TransferMode == FtpTransferModes.tmASCII ? FtpDataType.ASCII : FtpDataType.Binary;
            bool ok = Run(() => client.DownloadStream(downloadStream, Resolve(RemoteFile), 0, p => Progress(1, p)));
            if (!ok) throw new BribeNexFtpException(550, "Download of " + RemoteFile + " failed: " + client.LastReply.Message);
        }

        /// <summary>Uploads the upload stream to RemoteFile; an existing file is replaced only when Overwrite is set.</summary>
        public void Upload()
        {
            EnsureConnected();
            if (uploadStream == null) throw new BribeNexFtpException(1, "No upload stream set");
            client.Config.UploadDataType = TransferMode == FtpTransferModes.tmASCII ? FtpDataType.ASCII : FtpDataType.Binary;
            var status = Run(() => client.UploadStream(uploadStream, Resolve(RemoteFile),
                Overwrite ? FtpRemoteExists.NoCheck : FtpRemoteExists.Skip, false, p => Progress(0, p)));
            if (status == FtpStatus.Skipped) throw new BribeNexFtpException(550, RemoteFile + " exists and Overwrite is off");
            if (status != FtpStatus.Success) throw new BribeNexFtpException(550, "Upload of " + RemoteFile + " failed: " + client.LastReply.Message);
        }

        void Progress(int direction, FtpProgress p)
        {
            OnTransfer?.Invoke(this, new FtpTransferEventArgs
            {
                Direction = direction, BytesTransferred = p.TransferredBytes, PercentDone = p.Progress < 0 ? 0 : (int)p.Progress,
            });
        }

        public void DeleteFile(string fileName) { Execute("DELE " + Resolve(fileName)); }
        public void MakeDirectory(string newDir) { Execute("MKD " + Resolve(newDir)); }
        public void RemoveDirectory(string dirName) { Execute("RMD " + Resolve(dirName)); }

        /// <summary>Renames RemoteFile to newName.</summary>
        public void RenameFile(string newName)
        {
            Execute("RNFR " + Resolve(RemoteFile));
            Execute("RNTO " + Resolve(newName));
        }

        /// <summary>
        /// MDTM of RemoteFile as yyyy-MM-ddTHH:mm:ss (UTC), as list entries give it, or "" when
        /// the server refuses (see LastReply).
        /// </summary>
        public string FileTime
        {
            get
            {
                try
                {
                    string v = Execute("MDTM " + Resolve(RemoteFile)).Message.Trim();
                    return DateTime.TryParseExact(v.Length > 14 ? v.Substring(0, 14) : v, "yyyyMMddHHmmss",
                        System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime t)
                        ? t.ToString("yyyy-MM-ddTHH:mm:ss") : v;
                }
                catch (BribeNexFtpException ex)
                {
                    OnError?.Invoke(this, new FtpErrorEventArgs { ErrorCode = ex.Code, Description = ex.Message });
                    return "";
                }
            }
        }

        /// <summary>SIZE of RemoteFile.</summary>
        public long FileSize
        {
            get
            {
                EnsureConnected();
                long size = Run(() => client.GetFileSize(Resolve(RemoteFile), -1));
                LastReply = client.LastReply.Code + " " + client.LastReply.Message;
                if (size < 0) throw new BribeNexFtpException(int.TryParse(client.LastReply.Code, out int c) ? c : 550, LastReply);
                return size;
            }
        }

        /// <summary>A name that starts with '/' stands as it is; any other is taken in RemotePath.</summary>
        string Resolve(string name)
        {
            if (name.StartsWith("/")) return name;
            string dir = string.IsNullOrEmpty(remotePath) ? "/" : remotePath;
            if (name.Length == 0) return dir;
            return dir.TrimEnd('/') + "/" + name;
        }

        void EnsureConnected()
        {
            RuntimeLicenseCheck.Run(typeof(Ftp), RuntimeLicense, ref rtkPass);
            if (!Connected) throw new BribeNexFtpException(1, "Not connected");
        }

        /// <summary>Runs a FluentFTP call, turning its failures into BribeNexFtpException.</summary>
        T Run<T>(Func<T> call)
        {
            try { return call(); }
            catch (BribeNexFtpException) { throw; }
            catch (FtpCommandException ex)
            {
                LastReply = ex.CompletionCode + " " + client?.LastReply.Message;
                throw new BribeNexFtpException(int.TryParse(ex.CompletionCode, out int c) ? c : 1, LastReply, ex);
            }
            catch (Exception ex) { throw new BribeNexFtpException(1, ex.InnerException?.Message ?? ex.Message, ex); }
        }

        void Run(Action call) { Run(() => { call(); return true; }); }
    }
}
