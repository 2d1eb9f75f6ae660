/*
 * Fixed folder and file names that other code joins to base paths, as UserParams does when it adds
 * the cache and log folder names to the app data folder.
 */
namespace WelvoNor
{
    public static class Constants
    {
        // Folder names
        public static string SiteFolderName = "Sites";
        public static string CacheFolderName = "FileCache";
        public static string LogFolderName = "Logs";

        // Files
        public static string UserParamsFileName = "UserParams.json";
        public static string AppSetupJsonFile = "appsetup.json";
        public static string AppSetupIniFile = "appsetup.ini";
        public static string DefaultSettingsFolderName = "defaults";
    }
}
