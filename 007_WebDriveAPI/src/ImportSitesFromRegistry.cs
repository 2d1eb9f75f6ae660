/*
 * Converts connection entries stored under the current user's registry into saved site parameter
 * files. ImportAllSites makes sure the site params folder exists and calls ImportSite for each
 * subkey of the connections key. ImportSite maps one entry's values onto a new SiteParams and
 * saves it. Small readers turn missing or odd registry values into defaults, and binary values go
 * through a native decrypt export. GetCertificateFile and GetHostKeyFile turn certificate and host
 * key names into files in the app data folder.
 */
using Microsoft.Win32;
using WelvoNor;
using System;
using System.Runtime.InteropServices;

namespace WebDrive.API
{
    public class ImportSitesFromRegistry
    {
        /// <summary>
        /// Native export that takes the raw binary registry bytes and their length, and returns the
        /// result as a managed string marshalled from a BSTR.
        /// </summary>
        [DllImport("LegacyUtils.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "SRUTIL_DECRYPT")]
        [return: MarshalAs(UnmanagedType.BStr)]
        public static extern string SRUTIL_DECRYPT(byte[] pCipherText, int iCipherText);

        /// <summary>
        /// Native export that receives the certificate folder, name, password and target pfx path,
        /// and returns an int status code.
        /// </summary>
        [DllImport("LegacyUtils.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "SRUTIL_CERT_TO_PFX")]
        public static extern int SRUTIL_CERT_TO_PFX(String certFolder, String certName, String certPassWord, String pfxFile);

        /// <summary>
        /// The params folder is created before any site is saved. If the connections key is
        /// missing, nothing is imported; otherwise each subkey name is used as the site name.
        /// </summary>
        public void ImportAllSites(bool overwriteExistingSites)
        {
            // Make sure the params folder is there
            string sitesFolderPath = Utility.GetSiteParamsFolder();
            System.IO.Directory.CreateDirectory(sitesFolderPath);

            using (RegistryKey rkConnections = Registry.CurrentUser.OpenSubKey(@"Software\IxveNex\WebDrive\Connections"))
            {
                if (rkConnections != null)
                {
                    string[] siteNames = rkConnections.GetSubKeyNames();

                    // Step thru the site names
                    foreach (string siteName in siteNames)
                    {
                        // Read the individual parms
                        ImportSite(siteName, overwriteExistingSites);
                    }
                }
            }
        }

        /// <summary>
        /// Binary values are passed with their length to the native decrypt, and any other kind is
        /// read as text. Any exception, such as GetValueKind on a missing value or a failing native
        /// call, leaves the empty string.
        /// </summary>
        private string GetSafeEncrypted(RegistryKey key, string settingName)
        {
            string v = string.Empty;
            try
            {
                RegistryValueKind k = key.GetValueKind(settingName);
                switch (k)
                {
                    case RegistryValueKind.Binary:
                        byte[] d = (byte[])key.GetValue(settingName);
                        v = SRUTIL_DECRYPT(d, d.Length);
                        break;
                    default:
                        v = key.GetValue(settingName, string.Empty).ToString();
                        break;
                }
            }
            catch (Exception)
            {
            }

            return v;
        }

        /// <summary>
        /// A missing value reads as an empty string rather than null.
        /// </summary>
        private string GetString(RegistryKey key, string settingName)
        {
            return key.GetValue(settingName, "").ToString();
        }

        /// <summary>
        /// Anything but the exact string "0" counts as true, including a missing value, which reads
        /// as empty.
        /// </summary>
        private bool GetBool(RegistryKey key, string settingName)
        {
            string v = key.GetValue(settingName, "").ToString();
            return v != "0";
        }

        /// <summary>
        /// A missing or non-numeric value gives 0; for example "30" gives 30 and "abc" gives 0.
        /// </summary>
        private int GetInt(RegistryKey key, string settingName)
        {
            int v = 0;
            if (Int32.TryParse(key.GetValue(settingName, "").ToString(), out v))
                return v;
            return 0;
        }

        /// <summary>
        /// Returns null when the connection names no certificate or the native conversion fails.
        /// Otherwise the pfx is written to the app data folder as the certificate name plus ".pfx".
        /// </summary>
        private string GetCertificateFile(RegistryKey key, string certificateFolder, string privateKeyPassWord)
        {
            string certificateName = GetString(key, "HttpCertName");
            // no named cert present
            if (string.IsNullOrEmpty(certificateName))
                return null;

            string pfxFileSpec = Utility.Combine(Utility.GetAppDataFolder(), certificateName + ".pfx", false);
            int reply = SRUTIL_CERT_TO_PFX(certificateFolder, certificateName, privateKeyPassWord, pfxFileSpec);
            // 0=success, else fail
            if (reply != 0)
                return null;

            return pfxFileSpec;
        }

        /// <summary>
        /// For name "srv" it reads srv.pub and srv from the host key folder and writes their text,
        /// public part first and joined by a newline, to srv.pem in the app data folder. An empty
        /// name is returned as it is and any file error returns null; the caller treats both as no
        /// host key.
        /// </summary>
        private string GetHostKeyFile(RegistryKey key, string hostKeyFolder)
        {
            string hostKeyName = GetString(key, "SftpHostKeyName");

            if (string.IsNullOrEmpty(hostKeyName))
                return hostKeyName;

            try
            {
                string hostKeyFileSpecPub = Utility.Combine(hostKeyFolder, hostKeyName + ".pub", false);
                string hostKeyFileSpecPri = Utility.Combine(hostKeyFolder, hostKeyName, false);
                string hostKeyFileSpec = Utility.Combine(Utility.GetAppDataFolder(), hostKeyName + ".pem", false);

                // combine pub with keyfile
                string hostKeyTextPub = System.IO.File.ReadAllText(hostKeyFileSpecPub);
                string hostKeyText = System.IO.File.ReadAllText(hostKeyFileSpecPri);
                string hostKeyCombo = hostKeyTextPub + "\n" + hostKeyText;

                System.IO.File.WriteAllText(hostKeyFileSpec, hostKeyCombo);
                return hostKeyFileSpec;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Returns without reading the registry when the site file exists and overwrite is off.
        /// Each import creates a new GUID, so an overwritten site gets a different Guid than
        /// before.
        /// </summary>
        public void ImportSite(string siteName, bool overwriteExistingSites)
        {
            // if file exists and we are not overwriting - drop out
            string fileSpec = Utility.GetSiteParamsFileSpec(siteName);
            if (System.IO.File.Exists(fileSpec) && !overwriteExistingSites)
                return;

            // read some reg constants
            string hostKeyFolder = "";
            string certificateFolder = "";
            // The host key and certificate folders are read from the parent key once per site,
            // before the site key is opened. They feed GetHostKeyFile and GetCertificateFile.
            using (RegistryKey rkConnection = Registry.CurrentUser.OpenSubKey(@"Software\IxveNex\WebDrive"))
            {
                hostKeyFolder = GetString(rkConnection, "SSHHostKeyFolder");
                certificateFolder = GetString(rkConnection, "SSLCertStoreFolder");
            }

            // open site key
            using (RegistryKey rkConnection = Registry.CurrentUser.OpenSubKey(@"Software\IxveNex\WebDrive\Connections\" + siteName))
            {
                // A missing site key, or an entry marked as a folder, produces no file.
                if (rkConnection == null)
                    return;

                // Ppe is a folder?
                if (GetString(rkConnection, "IsFolder") == "1")
                    return;

                string siteGuid = Utility.GuidCreate();
                var spNew = new SiteParams();

                // Maps the numeric server type to a connector name; for example 4 gives SFTP, and
                // both 14 and 17 give SharePointOnline. Any other number leaves the name null, and
                // the site is skipped.
                int serverType = GetInt(rkConnection, "ServerType");
                if (serverType == 0)
                    spNew.ConnectorName = "FTP";
                if (serverType == 1)
                    spNew.ConnectorName = "WebDAV";
                if (serverType == 4)
                    spNew.ConnectorName = "SFTP";
                if (serverType == 6)
                    spNew.ConnectorName = "AmazonS3";
                if (serverType == 8)
                    spNew.ConnectorName = "GoogleDrive";
                if (serverType == 9)
                    spNew.ConnectorName = "Dropbox";
                if (serverType == 10)
                    spNew.ConnectorName = "OneDrive";
                if (serverType == 11)
                    spNew.ConnectorName = "OneDriveBusiness";
                if (serverType == 17 || serverType == 14)
                    spNew.ConnectorName = "SharePointOnline";

                if (spNew.ConnectorName == null)
                    return;

                // From old sites captured
                spNew.Guid = siteGuid;
                spNew.SiteName = siteName;

                // User Name
                spNew.UserName = GetString(rkConnection, "UserName");

                // PassWord
                spNew.PassWord = GetSafeEncrypted(rkConnection, "PassWord");

                // Url
                spNew.ServerUrl = GetString(rkConnection, "Url");

                // Port
                spNew.ServerPortNumber = GetString(rkConnection, "Port");
                // port in use
                spNew.ServerPortEnable = (spNew.ServerPortNumber != "0");

                // for s3
                spNew.AccessKey = spNew.UserName;
                // The user name and password are copied into the S3 key fields for every connector
                // type, not only S3.
                spNew.SecretKey = spNew.PassWord;
                spNew.PreservePermissions = GetBool(rkConnection, "HttpS3PreserveACL");
                spNew.BucketName = GetString(rkConnection, "HttpS3Bucket");
                spNew.Region = GetString(rkConnection, "HttpS3BucketRegion");

                // set path
                if (spNew.IsConnectorAmazonS3)
                {
                    spNew.ServerUrl = string.Empty; // cleanup from above, no longer needed
                }

                // Refresh token for remember me for S3, google drive etc
                if (!spNew.IsConnectorGraph)
                {
                    spNew.RefreshToken = GetSafeEncrypted(rkConnection, "AuthRefreshToken");
                }

                // BypassProxy
                spNew.BypassProxyServer = GetBool(rkConnection, "BypassProxy");

                // CommandTimeout
                spNew.ConnectionTimeout = GetInt(rkConnection, "CommandTimeout");

                // ConnectAtLogin
                spNew.ConnectAtLogin = GetBool(rkConnection, "ConnectAtLogin");

                // DevicelessConnection
                spNew.DevicelessConnection = GetBool(rkConnection, "DevicelessConnection");

                // DriveName
                spNew.DriveLetter = GetString(rkConnection, "DriveName");

                // Dropbox
                if (spNew.IsConnectorDropbox)
                    spNew.AccessToken = GetSafeEncrypted(rkConnection, "DropboxAccessToken");

                // Add encryption for HTTP
                var encryptMethod = GetInt(rkConnection, "HttpEncryptMethod");
                if (encryptMethod != 0)
                {
                    // So https is not there by custom
                    if (!spNew.ServerUrl.StartsWith("https://"))
                        spNew.ServerUrl = "https://" + spNew.ServerUrl;
                }

                // Handle the cert stuff
                spNew.CertificatePassword = GetSafeEncrypted(rkConnection, "HttpCertPassWord");
                // The password is read first because it is passed to the native conversion.
                // CertificateEnable needs both the registry flag and a produced file.
                spNew.CertificateFile = GetCertificateFile(rkConnection, certificateFolder, spNew.CertificatePassword);
                spNew.CertificateEnable = GetBool(rkConnection, "HttpCertEnable") && !string.IsNullOrEmpty(spNew.CertificateFile);

                // sftp - host key
                spNew.HostKeyFile = GetHostKeyFile(rkConnection, hostKeyFolder);
                // Host key authentication is on only when a pem file was written.
                spNew.HostKeyAuthenticate = !string.IsNullOrEmpty(spNew.HostKeyFile);
                spNew.HostKeyPassword = GetSafeEncrypted(rkConnection, "SftpHostKeyPassWord");

                // RootDirectory
                var rootDir = GetString(rkConnection, "RootDirectory");
                //  destinton for ftp & sftp
                if (spNew.IsConnectorFTP || spNew.IsConnectorSFTP)
                    spNew.DefaultDirectory = rootDir;
                else
                    spNew.RootFolder = rootDir;

                // PromptForLogin - AlwaysPrompt
                spNew.PromptForCredentialsAlways = GetBool(rkConnection, "PromptForLogin");

                // PromptForNoCred - PromptIfBlank
                spNew.PromptForCredentialsWhenEmpty = GetBool(rkConnection, "PromptForNoCred");

                // TransferRetryCount
                spNew.RetryFailedTransferCount = GetInt(rkConnection, "TransferRetryCount");

                // WebDAV Checkout Settings
                spNew.AutoCheckoutEnabled = GetBool(rkConnection, "HttpDAVLockEnable");
                spNew.CheckoutOwner = GetString(rkConnection, "HttpDAVLockOwner");
                spNew.CheckoutTimeout = GetInt(rkConnection, "HttpDAVLockTimeout");
                spNew.AutoCheckoutFileTypes = GetString(rkConnection, "HttpDAVLockList");

                // FTP Specific Values
                // FtpPassive
                spNew.FtpPassive = GetBool(rkConnection, "FtpPassive");

                // FtpInitialCmd
                spNew.FtpInitialCommands = GetString(rkConnection, "FtpInitialCommand");

                // FileEncodeUTF8
                spNew.FtpUTF8Enable = GetBool(rkConnection, "FileEncodeUTF8");

                // FtpEncryptMethod
                var encryMethod = GetInt(rkConnection, "FtpEncryptMethod");
                // Odd methods 1 to 7 map to required (implicit) SSL and even methods 2 to 8 to explicit SSL.
                // 0 and any other value use no SSL.
                FtpSSLMode sslMode = FtpSSLMode.sslNone;
                if (encryMethod == 1 || encryMethod == 3 || encryMethod == 5 || encryMethod == 7)
                    sslMode = FtpSSLMode.sslImplicit;
                else if (encryMethod == 2 || encryMethod == 4 || encryMethod == 6 || encryMethod == 8)
                    sslMode = FtpSSLMode.sslExplicit;
                spNew.FtpSSLMode = sslMode;

                // FtpAccount
                spNew.FtpAccount = GetString(rkConnection, "FtpAccount");

                // Save
                Utility.SaveSiteParams(spNew, fileSpec);
            }
        }
    }
}
