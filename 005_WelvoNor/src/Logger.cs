/*
 * Writes application log messages to a single NLog file target, with an optional copy to the
 * console. The constructor installs a process-wide NLog configuration with size-based rolling
 * archives. Each message method then filters on SystemsToLog or on Level, prefixes a subsystem tag
 * and forwards to the NLog logger. SetupExceptionHandling hooks unhandled and unobserved task
 * exceptions so they are logged as errors.
 */
using System;
using System.IO;
using System.Reflection;
using NLog;
using System.Threading.Tasks;

namespace WelvoNor
{
    public class Logger
    {
        /// <summary>
        /// Values rise with detail, and Verbose and Debug compare Level against them with &lt;, so
        /// Level Verbose allows Verbose but not Debug. Level starts at None, which suppresses both
        /// until it is set.
        /// </summary>
        public enum LogLevel
        {
	        None                =   0,
            Error               =   1,
            Info                =   2,
            Verbose             =   3,
            Debug               =   4,
        }

        /// <summary>
        /// Bit flags, so several subsystems can be combined; All sets every bit.
        /// </summary>
        public enum SubSystem : uint
        {
	        All                 =   0xFFFFFFFF,
	        CacheManager        =   0x00000001, 
            Database            =   0x00000002, 
            Connector           =   0x00000004, 
            FileSystem          =   0x00000008, 
            Volume              =   0x00000010, 
        }

        public LogLevel Level { get; set; }
        /// <summary>
        /// Mask tested against the subsystem passed to the filtered overloads. For example, with
        /// Database (2), a Connector (4) message gives 4 &amp; 2 = 0 and is dropped.
        /// </summary>
        public SubSystem SystemsToLog;
        public bool TraceWindowOutput { get; set; }
        public bool LogFileOutput { get; set; }
        public bool LogToConsole { get; set; } = false;

        private NLog.Logger logger = null;

        public Logger(string LogFileName, SubSystem subSystem = SubSystem.All, bool logArchiveOnStartup = false)
        {
	        SystemsToLog = subSystem;
            TraceWindowOutput = true;       // always on for now
            LogFileOutput = false;
            if (logger == null)
            {
                NLog.Config.LoggingConfiguration config = new NLog.Config.LoggingConfiguration();
                // Target where to log to: File
                NLog.Targets.FileTarget logfile = new NLog.Targets.FileTarget();
                config.AddTarget("file", logfile);
                logfile.FileName = LogFileName;
                logfile.Layout = "${longdate} [${threadid:padding=3}] ${message} ${exception:format=tostring}";
                logfile.DeleteOldFileOnStartup = false;
                logfile.ArchiveOldFileOnStartup = logArchiveOnStartup;
                // The file rolls into a numbered archive once it passes this many bytes, and at
                // most three archives are kept.
                logfile.ArchiveAboveSize = 102400000;
                logfile.KeepFileOpen = true;
                logfile.MaxArchiveFiles = 3;
                logfile.Encoding = System.Text.Encoding.Unicode;
                logfile.WriteBom = true;
                logfile.ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Rolling;

                // Rules for mapping loggers to targets            
                var rule = new NLog.Config.LoggingRule("*", NLog.LogLevel.Debug, logfile);
                // The rule sends Debug and above to the file, so NLog itself drops nothing and all
                // filtering is left to the methods here.
                config.LoggingRules.Add(rule);

                // Apply config           
                NLog.LogManager.Configuration = config;
                // The configuration set just above is global to NLog, so constructing another
                // Logger replaces the file target used by earlier ones.
                logger = NLog.LogManager.GetLogger("WebDrive");
            }
        }

        public void Error(SubSystem subSystem, string logMessage)
        {
	        if ((subSystem & SystemsToLog) != 0)
		        Error(SubSystemTag(subSystem) + logMessage);
        }
        /// <summary>
        /// Neither Level nor SystemsToLog is checked here, so errors passed in directly are always
        /// written.
        /// </summary>
        public void Error(string error)
        {
	        if (LogToConsole) System.Console.WriteLine(error);
	        logger.Error(error);
        }
        /// <summary>
        /// The exception overloads do not check SystemsToLog. The text reads tag, "error:", the
        /// context and the exception message, and the exception itself is rendered by the layout.
        /// </summary>
        public void Error(SubSystem subSystem, string errorContext, System.Exception error)
        {
	        string tag = SubSystemTag(subSystem);
	        string err = tag + " error: " + errorContext + " " + error.Message + " ";
	        if (LogToConsole) System.Console.WriteLine(err);
	        logger.Error(error, err);
        }

        public void Error(SubSystem subSystem, string errorContext, System.Exception error, string additionalInfo)
        {
	        string tag = SubSystemTag(subSystem);
	        string err = tag + " error: " + errorContext + " " + error.Message + " " + additionalInfo;
	        if (LogToConsole) System.Console.WriteLine(err);
	        logger.Error(error, err);
        }

        /// <summary>
        /// The first matching bit wins in this order, so All or CacheManager|Database both give
        /// "[CM] ", and a value with none of these bits gives "[XX] ".
        /// </summary>
        private string SubSystemTag(SubSystem subSystem)
        {
	        if ((subSystem & SubSystem.CacheManager) != 0)
		        return "[CM] ";
	        else if ((subSystem & SubSystem.Database) != 0)
		        return "[DB] ";
	        else if ((subSystem & SubSystem.Connector) != 0)
		        return "[CN] ";
	        else if ((subSystem & SubSystem.FileSystem) != 0)
		        return "[FS] ";
	        else if ((subSystem & SubSystem.Volume) != 0)
		        return "[VM] ";
	        else
		        return "[XX] ";
        }

        public void Info(SubSystem subSystem, string logMessage)
        {
	        if ((subSystem & SystemsToLog) != 0)
		        Info(SubSystemTag(subSystem) + logMessage);
        }
        public void Info(string logMessage)
        {
	        if (LogToConsole) System.Console.WriteLine(logMessage);
	        logger.Info(logMessage);
        }

        public void Verbose(SubSystem subSystem, string logMessage)
        {
	        if ((subSystem & SystemsToLog) != 0)
		        Verbose(SubSystemTag(subSystem) + logMessage);
        }
        public void Verbose(string logMessage)
        {
	        if (this.Level < LogLevel.Verbose)
		        return;
	        if (LogToConsole) System.Console.WriteLine(logMessage);
	        logger.Info(logMessage);
        }
        
        /// <summary>
        /// Checks only Level, not SystemsToLog, and the console copy lacks the subsystem tag that
        /// the file line gets.
        /// </summary>
        public void Debug(SubSystem subSystem, string logMessage)
        {
	        if (this.Level < LogLevel.Debug)
		        return;
	        if (LogToConsole) System.Console.WriteLine(logMessage);
	        logger.Debug(SubSystemTag(subSystem) + logMessage);
        }

        public void SetupExceptionHandling()
        {
	        AppDomain.CurrentDomain.UnhandledException += (s, e) =>
		        LogUnhandledException((Exception)e.ExceptionObject,
			        "AppDomain.CurrentDomain.UnhandledException");

	        TaskScheduler.UnobservedTaskException += (s, e) =>
		        LogUnhandledException(e.Exception,
			        "TaskScheduler.UnobservedTaskException");
        }

        /// <summary>
        /// The message names the assembly and its version; the source text remains only if reading
        /// the assembly name fails. The finally block logs the exception either way.
        /// </summary>
        private void LogUnhandledException(System.Exception exception, string source)
        {
	        string message = "Unhandled exception (" + source + ")";
	        try
	        {
		        var assemblyName = Assembly.GetExecutingAssembly().GetName();
		        message = string.Format("Unhandled exception in {0} v{1}", assemblyName.Name, assemblyName.Version);
	        }
	        catch (Exception ex)
	        {
		        logger.Error(ex, "Exception in LogUnhandledException");
	        }
	        finally
	        {
		        logger.Error(exception, message);
	        }
        }
    }
}
