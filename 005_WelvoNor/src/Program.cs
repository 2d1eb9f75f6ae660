using System;

namespace WelvoNor
{
    public static class Program
    {
        /// <summary>
        /// Starts the console: "--sitename NAME" opens that site profile first. The second start,
        /// "--mount NAME [--autodriveselect] [--nobrowse]" (JobExecute launches it), mounts the site
        /// and runs until a "dismount" arrives on the pipe named by the site.
        /// </summary>
        public static int Main(string[] args)
        {
            var cmdLine = new CommandLineParser();
            cmdLine.ParseArgs(args);
            if (cmdLine.GetOption("--mount", out string siteName))
                return MountSite(siteName, cmdLine.HasOption("--autodriveselect"));
            new WebDriveCLI().RunCommandLoop(cmdLine);
            return 0;
        }

        private static int MountSite(string siteName, bool autoDriveSelect)
        {
            UserParams userParams = Utility.LoadUserParams();
            userParams.CreateDirectories();
            var logger = new Logger(Utility.Combine(userParams.LogFolder, siteName + ".txt", false), Logger.SubSystem.All, userParams.LogArchiveOnStartup);
            logger.Level = (Logger.LogLevel)userParams.LoggingLevel;
            logger.LogFileOutput = userParams.LoggingEnable;
            SiteParams site = Utility.LoadSiteParams(Utility.GetSiteParamsFileSpec(siteName));
            if (site == null) { Console.WriteLine("Error loading site profile " + Utility.GetSiteParamsFileSpec(siteName)); return 1; }
            var volume = new Volume(logger, userParams);
            WDAPIResult result = volume.Mount(site, siteName, autoDriveSelect);
            if (result.Failure) { Console.WriteLine(result.GetResultString()); volume.CleanupMount(); return 1; }
            volume.WaitForUnMount();
            volume.CleanupMount();
            return 0;
        }
    }
}
