/*
 * Describes one connected site: server address, credentials, connector choice, drive mapping, TLS
 * and FTP options, and cache settings, all saved with Json.NET. Secret fields carry JsonEncrypt,
 * while JsonIgnore members are either derived or set at run time. The constructor fills in
 * defaults through Initialize. ValidateSettings then adjusts the nested CacheParams to suit the
 * connector named in ConnectorName. Every connector flag compares ConnectorName to a fixed string,
 * so a misspelled or differently cased name matches no connector.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using WelvoNor.Connectors;

namespace WelvoNor
{
    public class SiteParams
    {
        public string Guid { get; set; }
        public string SiteName { get; set; }
        public string ServerUrl { get; set; }
        [JsonEncrypt]
        public string UserName { get; set; }
        [JsonEncrypt]
        public string PassWord { get; set; }
        [JsonEncrypt]
        public string AccessToken { get; set; }
        [JsonEncrypt]
        public string RefreshToken { get; set; }
        public string ConnectorName { get; set; }
        public int ConnectionLimit { get; set; }
        public int ConnectionTimeout { get; set; }
        public string DriveLetter { get; set; }
        /// <summary>
        /// Run-time override for the drive letter actually mapped; null means DriveLetter is used.
        /// </summary>
        private string _driveLetterUsed;
        /// <summary>
        /// Not saved. Reads fall back to DriveLetter until a value is set, and setting null
        /// restores that fallback.
        /// </summary>
        [JsonIgnore]
        public string DriveLetterUsed { get => (_driveLetterUsed == null) ? DriveLetter : _driveLetterUsed; set => _driveLetterUsed = value; }
        public bool ServerPortEnable { get; set; }
        public string ServerPortNumber { get; set; }
        public bool FlushCacheOnConnect { get; set; }
        public bool ConnectAtLogin { get; set; }
        public bool ConnectBeforeLogin { get; set; }
        public bool BrowseDriveOnConnect { get; set; }
        public bool DriveReadOnly { get; set; }
        public bool DevicelessConnection { get; set; }
        public bool DriveLetterGlobal { get; set; }
        public bool AllowUsersToMapDrive { get; set; }
        public string UNCServerName { get; set; }

        [JsonEncrypt]
        public string AccessKey { get; set; }
        [JsonEncrypt]
        public string SecretKey { get; set; }
        public bool PreservePermissions { get; set; }
        public List<string> BucketList { get; set; }
        public string BucketName { get; set; }
        public string Region { get; set; }
        public bool AutoCheckoutEnabled { get; set; }
        public string AutoCheckoutFileTypes { get; set; }
        public string CheckoutOwner { get; set; }
        public int CheckoutTimeout { get; set; }
        public bool CacheTemporaryOfficeFiles { get; set; }
        public bool SupportLegacyBucketNames { get; set; } = false;

        public bool SetFileInformationEnable { get; set; }
        public string LocalOnlyFilterList { get; set; }

        /// <summary>
        /// Connector tests are exact, case-sensitive comparisons of ConnectorName.
        /// </summary>
        [JsonIgnore]
        public bool IsConnectorSFTP { get => (ConnectorName == "SFTP"); }
        [JsonIgnore]
        public bool IsConnectorFTP { get => (ConnectorName == "FTP"); }
        [JsonIgnore]
        public bool IsConnectorWebDAV { get => (ConnectorName == "WebDAV"); }
        [JsonIgnore]
        public bool IsConnectorFileSystem { get => (ConnectorName == "FileSystem"); }
        [JsonIgnore]
        public bool IsConnectorOneDrive { get => (ConnectorName == "OneDrive"); }
        [JsonIgnore]
        public bool IsConnectorOneDriveBusiness { get => (ConnectorName == "OneDriveBusiness"); }
        [JsonIgnore]
        public bool IsConnectorSharePointOnline { get => (ConnectorName == "SharePointOnline"); }
        [JsonIgnore]
        public bool IsConnectorGoogleDrive { get => (ConnectorName == "GoogleDrive"); }
        [JsonIgnore]
        public bool IsConnectorDropbox { get => (ConnectorName == "Dropbox"); }
        [JsonIgnore]
        public bool IsConnectorAmazonS3 { get => (ConnectorName == "AmazonS3"); }
        [JsonIgnore]
        public bool IsConnectorGoogleStorage { get => (ConnectorName == "GoogleStorage"); }
        [JsonIgnore]
        public bool IsConnectorIBMStorage { get => (ConnectorName == "IBMStorage"); }
        [JsonIgnore]
        public bool IsConnectorBox { get => (ConnectorName == "Box"); }

        /// <summary>
        /// Groups OneDrive, OneDrive Business and SharePoint Online, which several of the
        /// capability flags below treat as one family.
        /// </summary>
        [JsonIgnore]
        public bool IsConnectorGraph { get => IsConnectorOneDrive || IsConnectorOneDriveBusiness || IsConnectorSharePointOnline; }
        /// <summary>
        /// These are the connectors for which SetupCacheParams may turn on change-list validation;
        /// for every other connector it forces it off.
        /// </summary>
        [JsonIgnore]
        public bool ConnectorSupportsChangeList { get => IsConnectorGoogleDrive || IsConnectorGraph || IsConnectorDropbox; }
        [JsonIgnore]
        public bool ConnectorSupportsCheckout { get => IsConnectorWebDAV || IsConnectorSharePointOnline || IsConnectorOneDriveBusiness; }
        [JsonIgnore]
        public bool ConnectorUsesFileId { get => IsConnectorGraph || IsConnectorGoogleDrive || IsConnectorDropbox || IsConnectorBox; }
        /// <summary>
        /// Every connector except SFTP counts as HTTPS here, including FTP and FileSystem.
        /// </summary>
        [JsonIgnore]
        public bool UsesHttps { get => !IsConnectorSFTP; }

        public bool CertificateAutoAccept { get; set; }
        public bool CertificateEnable { get; set; }
        public string CertificateFile { get; set; }
        [JsonEncrypt]
        public string CertificatePassword { get; set; }
        public string CertificateToAcceptFromServer { get; set; }
        public bool HostKeyAuthenticate { get; set; }
        public string HostKeyFile { get; set; }
        [JsonEncrypt]
        public string HostKeyPassword { get; set; }
        public string ServerHostKeyAlgorithm { get; set; }
        public string ServerHostKeyFingerprint { get; set; }
        public bool ServerHostKeyAutoAccept { get; set; }
        public string ServerHostKeyFingerprintToAccept { get; set; }

        public bool FtpPassive { get; set; }
        public FtpSSLMode FtpSSLMode { get; set; }
        public string FtpInitialCommands { get; set; }
        public bool FtpUTF8Enable { get; set; }
        public string FtpAccount { get; set; }

        public string ConnectorConfig { get; set; }
        public bool EnableThumbnails { get; set; }
        public bool PromptForCredentialsWhenEmpty { get; set; }
        public bool PromptForCredentialsAlways { get; set; }
        public int RetryFailedTransferCount { get; set; }
        public bool BypassProxyServer { get; set; }
        public bool RootFolderEnable { get; set; }
        public string RootFolder { get; set; }
        public string RootFolderServerId { get; set; }

        /// <summary>
        /// By default TLS 1.0 through 1.2 are allowed, while TLS 1.3, SSL 3 and SSL 2 are off.
        /// </summary>
        public bool HttpsTLS13 { get; set; } = false;
        public bool HttpsTLS12 { get; set; } = true;
        public bool HttpsTLS11 { get; set; } = true;
        public bool HttpsTLS1 { get; set; } = true;
        public bool HttpsSSL3 { get; set; } = false;
        public bool HttpsSSL2 { get; set; } = false;
        public string DefaultDirectory { get; set; }
        public List<ConnectorOneDrive.SubSiteInfo> SiteList { get; set; }
        public bool IncludeSubSites { get; set; }
        /// <summary>
        /// A public field created per instance, so each site owns its own cache settings;
        /// SetupCacheParams edits it in place.
        /// </summary>
        public CacheParams CacheParams = new CacheParams();
        /// <summary>
        /// Not persisted; a value only exists while the program runs.
        /// </summary>
        [JsonIgnore]
        public string FileSpec { get; set; }
        public string ChangeTokenForSettings { get; set; }
        public string ProjectId { get; set; }
        public string LockOwner { get; set; }
        public bool QuotaEnable { get; set; } = true;
        public StorageLoginMode StorageAuthMode { get; set; } = StorageLoginMode.OAuth;
        public bool GraphAuthV1 { get; set; } = false;

        /// <summary>
        /// Initialize runs after the property initializers. When Json.NET deserializes, it then
        /// overwrites these values with whatever the saved JSON contains.
        /// </summary>
        public SiteParams()
        {
            Initialize();
        }

        /// <summary>
        /// Calling this again resets the listed fields, including user name and password, to their
        /// defaults; properties not listed here keep their current values.
        /// </summary>
        public void Initialize()
        {
            // Hard coded defaults are initialized in the properties.
            ConnectionLimit = 4;
            ConnectionTimeout = 60;
            ServerUrl = string.Empty;
            UserName = string.Empty;
            PassWord = string.Empty;
            FlushCacheOnConnect = false;
            BrowseDriveOnConnect = true;
            PreservePermissions = false;
            CheckoutTimeout = 120;
            SetFileInformationEnable = true;
            FtpSSLMode = FtpSSLMode.sslNone;
            FtpPassive = true;
            FtpUTF8Enable = true;
            DevicelessConnection = false;
            DriveLetterGlobal = false;
            AllowUsersToMapDrive = false;
            // The UNC server name defaults to the application's own name, not to the server host.
            UNCServerName = Utility.GetApplicationName();
            DriveReadOnly = false;
            EnableThumbnails = false;
            PromptForCredentialsWhenEmpty = true;
            PromptForCredentialsAlways = false;
            RetryFailedTransferCount = 1;
            BypassProxyServer = false;
            // Comma-separated extensions with leading dots, used as the default file types for
            // automatic checkout.
            AutoCheckoutFileTypes = ".doc,.docx,.xls,.xlsx,.ppt,.pptx,.rtf";
            PromptForCredentialsAlways = false;
            PromptForCredentialsWhenEmpty = true;
        }

        /// <summary>
        /// Call after loading so that the connector-specific cache rules in SetupCacheParams are
        /// applied.
        /// </summary>
        public void ValidateSettings()
        {
            SetupCacheParams();
        }

        /// <summary>
        /// Tries LockOwner, then UserName, then the operating-system user name, then a fixed name,
        /// so the result is never null or empty.
        /// </summary>
        public string GetLockOwner()
        {
            string owner = LockOwner;

            if(string.IsNullOrEmpty(owner))
                owner = UserName;

            if(string.IsNullOrEmpty(owner))
                owner = System.Environment.UserName;

            if (string.IsNullOrEmpty(owner))
                owner = "WebDrive";

            return owner;
        }

        /// <summary>
        /// Rewrites CacheParams to match the connector. Connectors without change-list support have
        /// it cleared, and SharePoint Online gets a minimum file validate interval. A customized
        /// setup keeps the user's values except for one bucket-storage rule. Otherwise, change-list
        /// connectors switch to change-list mode, and all others get Compare defaults.
        /// </summary>
        public void SetupCacheParams()
        {
            if (!ConnectorSupportsChangeList)
                CacheParams.ServerChangeListEnable = false;

            // Example: a throttle of 2 seconds gives ValidateIntervalInSeconds of 2, so it is
            // raised to 4 seconds; a throttle of 1 minute gives 60 and is left alone.
            if (IsConnectorSharePointOnline)
            {
                // SharePoint Graph messes up the offset files on windows if the validate poll interval
                // is too small and it can't find the file on the server.
                if (CacheParams.File.ValidateIntervalInSeconds < 4)
                {
                    CacheParams.File.ValidateThrottleIntervalSeconds = 4;
                    CacheParams.File.ValidateThrottleIntervalUnit = ExpireTimeUnits.expireSeconds;
                }

                if (CacheParams.File.ValidateIntervalInSeconds < 4)
                {
                    CacheParams.File.ValidateThrottleIntervalSeconds = 4;
                    CacheParams.File.ValidateThrottleIntervalUnit = ExpireTimeUnits.expireSeconds;
                }
            }

            // Customized settings are kept as set, except that bucket storage connectors using
            // Compare for directories are switched to a two-minute expiration.
            if (CacheParams.CustomizeCacheSettings)
            {
                if(IsConnectorAmazonS3 || IsConnectorGoogleStorage || IsConnectorIBMStorage)
                {
                    if (CacheParams.Directory.ValidateMode == ValidationMode.Compare)
                    {
                        CacheParams.Directory.ValidateMode = ValidationMode.Expiration;
                        CacheParams.Directory.ExpireTime = 2;
                        CacheParams.Directory.ExpireTimeUnit = ExpireTimeUnits.expireMinutes;
                    }
                }

                return;
            }
            else if (ConnectorSupportsChangeList)
            {
                // The server has a change list us it to validate the cache
                CacheParams.ServerChangeListEnable = true;
                // When the change list drives validation, stale files are not refreshed in the
                // background, but directories are.
                CacheParams.File.UpdateStaleFilesInBackground = false;
                CacheParams.Directory.UpdateStaleFilesInBackground = true;
                return;
            }
            
            // DEFAULT/COMPARE MODE
            CacheParams.File.ValidateMode = ValidationMode.Compare;
            CacheParams.File.ExpireTime = 2;
            CacheParams.File.ExpireTimeUnit = ExpireTimeUnits.expireMinutes;
            CacheParams.File.UpdateStaleFilesInBackground = false;
            CacheParams.Directory.ValidateMode = ValidationMode.Compare;
            CacheParams.Directory.ExpireTime = 2;
            CacheParams.Directory.ExpireTimeUnit = ExpireTimeUnits.expireMinutes;
            CacheParams.Directory.UpdateStaleFilesInBackground = true;

            // For bucket storage connectors, files keep Compare, but directories switch to a
            // two-minute expiration.
            if (IsConnectorAmazonS3 || IsConnectorGoogleStorage || IsConnectorIBMStorage)
            {
                // AmazonS3 can be a problem because the compare validation requires a
                // list and causes a need for lots of list files
                CacheParams.File.ValidateMode = ValidationMode.Compare;
                CacheParams.Directory.ValidateMode = ValidationMode.Expiration;
                CacheParams.Directory.ExpireTime = 2;
                CacheParams.Directory.ExpireTimeUnit = ExpireTimeUnits.expireMinutes;
            }
        }
    }
}
