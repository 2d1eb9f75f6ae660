/*
 * Reads setup settings from a JSON file or, failing that, an INI file in a settings subfolder of
 * the given folder. It then copies that subfolder to the machine-wide application data folder and
 * applies the registration code to the license. The constructor fixes the settings path and opens
 * a machine-wide log. ProcessAppSetup is the entry point and fills the AppSetup field that
 * CopyFilesToDefaultFolder and ProcessActivation read, so neither should run before a setup has
 * been loaded. The load and copy steps log their failures instead of throwing.
 */
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using WelvoNor;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Principal;

namespace WebDrive.API
{
    public class AppInstall
    {
        /// <summary>
        /// Settings subfolder under the constructor's folder. Both loaders look for their file
        /// here, and its contents are the copy source.
        /// </summary>
        private string pathForAppSetup = null;
        /// <summary>
        /// Null until ProcessAppSetup loads a JSON or INI file. ProcessActivation and
        /// CopyFilesToDefaultFolder read it, so it must be set before either is called.
        /// </summary>
        public AppSetup AppSetup = null;
        private Logger Log;

        /// <summary>
        /// Builds the settings path first, then opens a log in the machine-wide application data
        /// folder, so every step of every processed folder logs to one file.
        /// </summary>
        public AppInstall(string folder, string commandLine)
        {
            // do it here since we have some dependencies
            this.pathForAppSetup = Utility.Combine(folder, Constants.DefaultSettingsFolderName, false);

            // log file for all msi logging
            string logFileMachine = Utility.Combine(Utility.GetCommonAppDataFolder(), Constants.DefaultSettingsFolderName, "appsetup-log.txt");
            this.Log = new Logger(logFileMachine, Logger.SubSystem.All, false);
            this.Log.Level = Logger.LogLevel.Info;
            this.Log.Info($@"Command Line: '{commandLine}'");
            this.Log.Info($"processing appsetup in folder {folder}");
        }


        /// <summary>
        /// JSON takes precedence over INI. The INI file is read only when LoadAppSetup returns
        /// null, which covers both a missing and an unparsable JSON file. Copying runs before
        /// activation, and the copy swallows its own errors, so activation still runs after a
        /// failed copy. Any other exception ends processing and is logged rather than thrown.
        /// </summary>
        public void ProcessAppSetup()
        {
            try
            {
                // try services and admin settings
                this.AppSetup = this.LoadAppSetup();

                // try ini file
                if (this.AppSetup == null)
                    this.AppSetup = this.LoadIniFile();

                if (this.AppSetup == null)
                {
                    Log.Info($@"No appsetup files found to process, nothing to do");
                    return;
                }

                // normalize
                if (this.AppSetup.RegCode != null)
                    this.AppSetup.RegCode = this.AppSetup.RegCode.Trim();

                this.Log.Info($@"Processing AppSetup RegCode={this.AppSetup.RegCode} LicenseActivate={this.AppSetup.LicenseActivate} UIDisableList={this.AppSetup.UIDisableList}");

                CopyFilesToDefaultFolder();
                this.ProcessActivation();
            }
            catch (System.Exception ex)
            {
                Log.Info($"Error processing appsetup file, error={ex.ToString()}");
            }
        }

        /// <summary>
        /// Does nothing more when the current license is valid, activated and holds the same code
        /// ignoring case, for example stored "abc-1" against requested "ABC-1". A different active
        /// code is deactivated first. When nothing valid is active, it goes straight to activation.
        /// The status is read again afterwards only to log the outcome.
        /// </summary>
        public void ProcessActivation()
        {
            if (string.IsNullOrEmpty(this.AppSetup.RegCode))
                return;

            // only activate if this cord does not match!
            this.Log.Info($@"Processing registration code: {this.AppSetup.RegCode}");

            // get current activation
            LicenseManager lm = new LicenseManager();
            LicenseStatus status = lm.GetLicenseStatus();

            if (status.RegCodeInfo != null && status.RegCodeInfo.IsValid && status.RegCodeInfo.IsActivated)
            {
                this.Log.Info($@"We are currently acitvated and valid with regcode: {status.RegCodeInfo.RegCode}");

                // same regcode? Just ext
                if (this.AppSetup.RegCode.Equals(status.RegCodeInfo.RegCode, StringComparison.OrdinalIgnoreCase))
                {
                    this.Log.Info($@"Regcode already matches existing activation, ignore.");
                    return;
                }

                this.Log.Info($@"Currently activated code is {status.RegCodeInfo.RegCode}, deactivating");
                lm.Deactivate(status.RegCodeInfo.RegCode);
            }

            this.Log.Info($@"Activating regcode: {this.AppSetup.RegCode}");

            // try to activate it - should stop if nag ui happened
            lm.Activate(this.AppSetup.RegCode);

            // verify license
            status = lm.GetLicenseStatus();
            this.Log.Info($@"Activation Result: {status.GetJson()}");
        }

        public AppSetup LoadAppSetup()
        {
            string jsonFileSpec = Utility.Combine(this.pathForAppSetup, Constants.AppSetupJsonFile, false);
            return LoadAppSetup(jsonFileSpec);
        }

        /// <summary>
        /// Returns null both when the file is absent and when reading or deserializing throws,
        /// since reply is assigned only after a successful parse.
        /// </summary>
        public AppSetup LoadAppSetup(string fileSpec)
        {
            AppSetup reply = null;

            try
            {
                if (!File.Exists(fileSpec))
                {
                    Log.Info($@"appsetup file {fileSpec} not found");
                    return null;
                }

                var json = File.ReadAllText(fileSpec);
                reply = Newtonsoft.Json.JsonConvert.DeserializeObject<AppSetup>(json);
            }
            catch (System.Exception ex)
            {
                Log.Info($@"Error parsing json file {fileSpec} Error: {ex.Message}");
            }

            return reply;
        }

        /// <summary>
        /// Lines without '=' are skipped, keys match case-insensitively, unknown keys are ignored
        /// and a repeated key keeps its last value. Any exception discards the partly filled setup
        /// and returns null, so the caller treats a broken INI file like a missing one.
        /// </summary>
        public AppSetup LoadIniFile()
        {
            AppSetup reply = null;
;
            string iniFileSpec = Utility.Combine(this.pathForAppSetup, Constants.AppSetupIniFile, false);
            if (!File.Exists(iniFileSpec))
            {
                Log.Info($@"appsetup ini file {iniFileSpec} not found");
                return null;
            }

            try
            {
                reply = new AppSetup();

                string[] lines = File.ReadAllLines(iniFileSpec);
                foreach (string line in lines)
                {
                    if (!line.Contains('='))
                    {
                        continue;
                    }

                    // Splits on '=' and trims both sides, so " RegCode = AB12 " gives key RegCode
                    // and value AB12.
                    string[] parts = line.Split('=');
                    string key = parts[0].Trim();
                    string val = parts[1].Trim();

                    // LicenseActivate is true only for the exact strings "1" and "true"; "TRUE" or
                    // "yes" give false.
                    if (key.Equals("RegCode", StringComparison.OrdinalIgnoreCase))
                        reply.RegCode = val;
                    else if (key.Equals("LicenseActivate", StringComparison.OrdinalIgnoreCase))
                        reply.LicenseActivate = (val == "1" || val == "true");
                    else if (key.Equals("UIDisableList", StringComparison.OrdinalIgnoreCase))
                        reply.UIDisableList = val;
                    else if (key.Equals("DefaultsFolder", StringComparison.OrdinalIgnoreCase))
                        reply.DefaultsFolder = val;
                }
            }
            catch (System.Exception ex)
            {
                this.Log.Info($@"Error parsing ini file ${iniFileSpec} Error: {ex.Message}");
                reply = null;
            }
            return reply;
        }

        /// <summary>
        /// Creates the machine-wide settings folder and, when the settings subfolder exists, copies
        /// it there. DefaultsFolder only reaches the log in this method.
        /// </summary>
        public void CopyFilesToDefaultFolder()
        {
            Log.Info("Copying files to default folder for all users");
            try
            {
                string pathForAppData = Utility.Combine(Utility.GetCommonAppDataFolder(), Constants.DefaultSettingsFolderName, false);
                Log.Info($@"Creating common app data folder '{pathForAppData}'");
                Directory.CreateDirectory(pathForAppData);

                // some overrides to commandline
                if (!String.IsNullOrEmpty(this.AppSetup.DefaultsFolder))
                    Log.Info($@"Defaults folder overriden to '{this.AppSetup.DefaultsFolder}'");

                if (Directory.Exists(this.pathForAppSetup))
                {
                    // always copy files to appdata folder for all users!
                    Log.Info($@"Copying default folder with overwrite from '{this.pathForAppSetup}' to '{pathForAppData}'");
                    Utility.DirectoryCopy(this.pathForAppSetup, pathForAppData, true);
                }
            }
            catch (System.Exception ex)
            {
                Log.Info($"Exception copying files to default folder, error={ex.ToString()}");
            }
        }
    }
}
