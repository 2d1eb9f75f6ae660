/*
 * Checks AppInstall.ProcessAppSetup on a temporary setup folder. It copies the defaults to the
 * common app data folder. It reads the registration code from the JSON file or, when that is
 * absent, from the INI file. It writes an activation attempt to the setup log.
 */
using System.IO;
using System.Text;
using WebDrive.API;
using WelvoNor;
using Xunit;

namespace Backend.Tests.Jobs
{
    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel with each other.
    /// </summary>
    [Collection("NLog")]
    public class AppInstallTests
    {
        static string Defaults(string folder) => Path.Combine(folder, Constants.DefaultSettingsFolderName);

        /// <summary>
        /// Creates a unique setup folder with its defaults subfolder, and deletes it recursively
        /// even when the body throws.
        /// </summary>
        static void WithSetupFolder(System.Action<string> body)
        {
            string folder = Path.Combine(Path.GetTempPath(), "setup-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Defaults(folder));
            try { body(folder); }
            finally { Directory.Delete(folder, true); }
        }

        [Fact]
        public void SetupCopiesTheDefaultsAndHandsTheCodeToTheLicenceManager()
        {
            WithSetupFolder(folder =>
            {
                string name = "default-" + Path.GetRandomFileName() + ".json";
                File.WriteAllText(Path.Combine(Defaults(folder), name), "{}");
                // The code is stored with spaces around it, and the assertion below expects it
                // trimmed.
                File.WriteAllText(Path.Combine(Defaults(folder), Constants.AppSetupJsonFile), "{\"RegCode\":\" CODE-1 \",\"LicenseActivate\":true}");
                // The copy lands outside the temp folder, so it is deleted separately in finally.
                string copied = Path.Combine(Utility.GetCommonAppDataFolder(), Constants.DefaultSettingsFolderName, name);
                try
                {
                    var install = new AppInstall(folder, "setup");
                    install.ProcessAppSetup();

                    Assert.Equal("CODE-1", install.AppSetup.RegCode);
                    Assert.True(File.Exists(copied));
                    // The stand-in refuses activation, so no code is recorded as active.
                    string log = File.ReadAllText(Path.Combine(Utility.GetCommonAppDataFolder(), Constants.DefaultSettingsFolderName, "appsetup-log.txt"), Encoding.Unicode);
                    Assert.Contains("Activating regcode: CODE-1", log);
                    Assert.Contains("\"RegCodeInfo\": null", log);
                }
                finally { File.Delete(copied); }
            });
        }

        [Fact]
        public void WithoutTheJsonFileTheIniFileBesideItIsRead()
        {
            WithSetupFolder(folder =>
            {
                // The INI text has spaces around one "=" and not the other, and LicenseActivate=1
                // must read as true.
                File.WriteAllText(Path.Combine(Defaults(folder), Constants.AppSetupIniFile), "[setup]\nRegCode = CODE-2\nLicenseActivate=1\n");
                var install = new AppInstall(folder, "setup");
                install.ProcessAppSetup();
                Assert.Equal("CODE-2", install.AppSetup.RegCode);
                Assert.True(install.AppSetup.LicenseActivate);
            });
        }
    }
}
