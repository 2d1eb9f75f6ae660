/*
 * Holds per-user application settings, saved with Json.NET: cache and log folder locations,
 * logging switches, file transfer window options and proxy settings. The constructor sets the
 * cache and log folders to defaults under the app data folder. CreateDirectories makes sure both
 * folders exist before use.
 */
using System.IO;
using Newtonsoft.Json;

namespace WelvoNor
{
    public class UserParams
    {
        /// <summary>
        /// The app data folder read by Initialize; it is used only to build the default folder
        /// paths.
        /// </summary>
        private string _rootDir;

        public string CacheFolder { get; set; }
        public string DismissThisUpdate { get; set; }
        public bool RunAtStartup { get; set; }
        public bool RunInTrayAtStartup { get; set; }
        public LogLevel LoggingLevel { get; set; }
        public bool LogBribenexDebug { get; set; }
        public bool LoggingEnable { get; set; }
        public string LogFolder { get; set; }
        public bool LogSubsystemAll { get; set; }
        public bool LogSubsystemCacheManager { get; set; } = true;
        public bool LogSubsystemConnector { get; set; } = true;
        public bool LogSubsystemFileSystem { get; set; } = false;
        public bool LogSubsystemVolume { get; set; } = true;
        public bool LogSubsystemDatabase { get; set; }
        public bool LogArchiveOnStartup { get; set; } = false;
        public bool FileTransferWindowEnable { get; set; } = true;
        public int FileTransferWindowCloseDelaySeconds { get; set; } = 3;
        public int FileTransferWindowShowFilesLargerThanUnit { get; set; } = 1;
        public int FileTransferWindowShowFilesLargerThanSize { get; set; } = 5;
        public bool ProxyAutoDetect { get; set; } = false;
        public nsoftware.ZenleRix.FirewallTypes ProxyType { get; set; } = 0;
        public string ProxyPort { get; set; }
        public string ProxyHost { get; set; }
        public string ProxyUserName { get; set; }
        [JsonEncrypt]
        public string ProxyPassWord { get; set; }
        public string UIDisableList { get; set; }
        public bool AutoDriveSelect { get; set; } = false;
        public bool GraphAuthV1 { get; set; } = false;
        public bool AllowRDS { get; set; } = true;

        public UserParams()
        {
            Initialize();
        }

        /// <summary>
        /// Points both folders at defaults under the app data folder; values that Json.NET loads
        /// after construction replace them.
        /// </summary>
        public void Initialize()
        {
            _rootDir = Utility.GetAppDataFolder();
            CacheFolder = Utility.Combine(_rootDir, Constants.CacheFolderName, false);
            LogFolder = Utility.Combine(_rootDir, Constants.LogFolderName, false);
        }

        /// <summary>
        /// Directory.CreateDirectory does nothing for a folder that already exists, so this can run
        /// on every start. It throws if either path is null, empty or invalid.
        /// </summary>
        public void CreateDirectories()
        {
            Directory.CreateDirectory(CacheFolder);
            Directory.CreateDirectory(LogFolder);
        }
    }
}
