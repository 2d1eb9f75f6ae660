/*
 * Wraps NLog in one instance class. The constructor builds a process-wide NLog configuration with
 * four named targets (file, console, debugger, syslog), makes it active, and gets the logger that
 * the LogMsg methods write to. LogFileName and Config later look those targets up by name in
 * LogManager.Configuration, change them in place, and then call ReconfigExistingLoggers so loggers
 * that already exist pick up the change. Because the configuration is global, each new instance
 * replaces the one set up before it. Failures in the plain logging methods are rethrown as
 * GarratroErrorInfo, while the trap path rethrows the original exception.
 */
using System;
using System.IO;
using System.Text;
using NLog;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;
using NLog.Targets.Syslog;

namespace ZalneTec.ErrorHandling
{
    public class GarratroLogger
    {
        private NLog.Logger _logger;
        /// <summary>
        /// Only the Trace and Debug methods check this threshold; Info, Warn, Error and Fatal
        /// messages are always passed to NLog. The constructor sets it to Trace, so nothing is
        /// filtered until a caller raises it.
        /// </summary>
        public LogLevel logLevel;
        public NLog.Logger NLogger { get { return _logger; } }
        private string _logFileName = "";
        public string LogFileName {
            get { return _logFileName; }
            // A value with an empty file-name part, such as a path ending in a separator, is taken
            // as a folder and gets a new timestamped file inside it. Any other value is used as
            // the full file name. When LogManager.Configuration is null, no target is changed, but
            // ReconfigExistingLoggers still runs.
            set
            {
                _logFileName = value;

                // find the logging target
                if (LogManager.Configuration != null)
                {
                    // The wrapper check handles a FileLogger target that has been wrapped, so the
                    // inner FileTarget is the one retargeted.
                    var targetObj = LogManager.Configuration.FindTargetByName("FileLogger");
                    var targetWrapper = targetObj as WrapperTargetBase;
                    var targetFile = (targetWrapper == null)
                      ? targetObj as FileTarget
                      : targetWrapper.WrappedTarget as FileTarget;

                    if(targetFile != null)
                    {
                        // For example, "logs\" gives an empty GetFileName, so the value is treated
                        // as a folder.
                        if (String.IsNullOrEmpty(Path.GetFileName(_logFileName)))
                        {
                            // file name part is empty use a default file name
                            try
                            {
                                // A failure to create the folder is swallowed, and the file name
                                // is assigned anyway.
                                if (!Directory.Exists(Path.GetFullPath(_logFileName)))
                                {
                                    // ensure folder exists, will throw an exception if it does not exist first ...
                                    Directory.CreateDirectory(Path.GetFullPath(_logFileName));
                                }
                            }
                            catch (Exception) { }

                            // With pattern yyyyMMdd-HHmmss, each assignment of a folder gives a
                            // new file name down to the second.
                            var logFilNamePart = DateTime.Now.ToString("yyyyMMdd-HHmmss");
                            var logFullFileName = Path.Combine(Path.GetFullPath(_logFileName), logFilNamePart + ".log");

                            // This message is written before FileName changes, so it goes to the
                            // previous file.
                            _logger.Info("Logger reconfigured: New logfile will be: " + logFullFileName);

                            targetFile.FileName = logFullFileName;
                        }
                        else
                        {
                            //assume a valid full log file name was passed
                            targetFile.FileName = _logFileName;
                        }
                    }
                }

                // make sure logging target is configured correctly
                LogManager.ReconfigExistingLoggers();
            }
        }
        /// <summary>
        /// The threshold checks compare these values, so their ascending order matters. No member
        /// has the value 5.
        /// </summary>
        public enum LogLevel
        {
            Trace = 0,
            Debug = 1,
            Info = 2,
            Warning = 3,
            Error = 4,
            Trap = 6,
        }
        
        /// <summary>
        /// With unicodeFormat the file is written as UTF-16 with a BOM. Otherwise it is written as
        /// ASCII without a BOM, and ASCII encoding turns non-ASCII characters into '?'.
        /// </summary>
        public void Config( bool unicodeFormat, bool sysLogEnabled, string sysLogHost = "localhost", ushort sysLogPort = 514)
        {
            // Any exception here is swallowed, including one from a null Configuration. Changes
            // already applied stay in place, and ReconfigExistingLoggers still runs.
            try
            {
                // find the logging target
                var targetObj = LogManager.Configuration.FindTargetByName("FileLogger");
                var targetWrapper = targetObj as WrapperTargetBase;
                var targetFile = (targetWrapper == null)
                  ? targetObj as FileTarget
                  : targetWrapper.WrappedTarget as FileTarget;

                if (targetFile != null)
                {
                    targetFile.Encoding = (unicodeFormat ? Encoding.Unicode : Encoding.ASCII);
                    targetFile.WriteBom = unicodeFormat;
                }


                targetObj = LogManager.Configuration.FindTargetByName("SysLogLogger");
                if (targetObj != null)
                {
                    // The direct cast expects SysLogLogger to be a SyslogTarget. If it is not, the
                    // cast throws, the catch swallows it, and the file settings above are kept.
                    SyslogTarget syslogTarget = (SyslogTarget)targetObj;

                    if (sysLogEnabled)
                    {
                        syslogTarget.MessageSend.Udp.Port = sysLogPort;
                        syslogTarget.MessageSend.Udp.Server = sysLogHost;
                    }
                    else
                    {
                        // Disabling only blanks the UDP endpoint; the syslog target and its rule
                        // stay registered.
                        syslogTarget.MessageSend.Udp.Port = 0;
                        syslogTarget.MessageSend.Udp.Server = string.Empty;
                    }
                }
            }
            catch (Exception) { }

            // make sure logging target is configured correctly
            LogManager.ReconfigExistingLoggers();
        }

        public GarratroLogger()
        {
            logLevel = LogLevel.Trace;
            // _logger is an instance field, so it is still null here and every construction builds
            // the configuration again.
            if (_logger == null)
            {
                try
                {
                    // The default file is per day in the temp folder, e.g.
                    // garratroLogger_20240105.log, until LogFileName is set.
                    var logFilNamePart = DateTime.Now.ToString("yyyyMMdd");

                    // Step 1. create the logging configuration instance
                    var logConfig = new LoggingConfiguration();

                    // Step 2. Create targets and add them to the logging configuration
                    var fileTarget = new FileTarget()
                    {
                        FileName = Path.Combine(Path.GetTempPath(), "garratroLogger_" + logFilNamePart + ".log"),
                        Layout = "${message}"
                    };

                    // LogFileName and Config find the targets by these names.
                    logConfig.AddTarget("FileLogger", fileTarget);

                    // Step 3. Define rules for mapping loggers to targets
                    logConfig.LoggingRules.Add(new LoggingRule("*", NLog.LogLevel.Trace, fileTarget));


                    var consoleTarget = new ConsoleTarget()
                    {
                        Layout = "${message}"
                    };

                    logConfig.AddTarget("ConsoleLogger", consoleTarget);
                    logConfig.LoggingRules.Add(new LoggingRule("*", NLog.LogLevel.Trace, consoleTarget));
                    // This rule comes after the catch-all file and console rules, so Microsoft.*
                    // messages still reach those at every level. Final only stops Microsoft.*
                    // messages at Warn or above from reaching the debugger and syslog rules added
                    // after it.
                    var rule2 = new LoggingRule("Microsoft.*", NLog.LogLevel.Warn, consoleTarget);
                    rule2.Final = true; // stop processing further rules if a match is made.
                    logConfig.LoggingRules.Add(rule2);

                    var dbgTarget = new DebuggerTarget()
                    {
                        Layout = "${message}"
                    };

                    logConfig.AddTarget("DebugLogger", dbgTarget);
                    logConfig.LoggingRules.Add(new LoggingRule("*", NLog.LogLevel.Trace, dbgTarget));

                    var logTarget = new SyslogTarget()
                    {
                        Layout = "${message}"
                    };
                    logTarget.MessageSend.Udp.Port = 514;
                    logTarget.MessageSend.Udp.Server = "127.0.0.1";

                    logConfig.AddTarget("SysLogLogger", logTarget);
                    logConfig.LoggingRules.Add(new LoggingRule("*", NLog.LogLevel.Trace, logTarget));

                    // Step 4. Activate the configuration
                    NLog.LogManager.Configuration = logConfig;

                    // This logger takes its name from this class, so it matches the "*" rules
                    // above.
                    _logger = LogManager.GetCurrentClassLogger();
                }
                catch (Exception e)
                {
                    // Any setup failure is surfaced as GarratroErrorInfo, so callers catch one
                    // type.
                    throw new GarratroErrorInfo(e);
                }
            }
        }

        /// <summary>
        /// ex is used only for Trap. Any value without a case, such as a cast 5, is logged at Info.
        /// </summary>
        public void LogMsg(LogLevel ll, string s, Exception ex = null)
        {
            switch (ll)
            {
                case LogLevel.Trace:
                    LogMsgTrace(s);
                    break;

                case LogLevel.Debug:
                    LogMsgDebug(s);
                    break;

                case LogLevel.Info:
                    LogMsgInfo(s);
                    break;

                case LogLevel.Warning:
                    LogMsgWarn(s);
                    break;

                case LogLevel.Error:
                    LogMsgError(s);
                    break;

                case LogLevel.Trap:
                    LogMsgTrap(s, ex);
                    break;

                default:
                    LogMsgInfo(s);
                    break;
            }
        }

        public void LogMsgTrace(String s)
        {
            try
            {
                // Because Trace is the lowest value, this passes only while logLevel is still
                // Trace.
                if (logLevel <= LogLevel.Trace)
                {
                    _logger.Trace(s);
                }
            }
            catch (Exception e)
            {
                throw new GarratroErrorInfo(e);
            }
        }

        public void LogMsgDebug(String s)
        {
            try
            {
                // Passes when logLevel is Trace or Debug.
                if (logLevel <= LogLevel.Debug)
                {
                    _logger.Debug(s);
                }
            }
            catch (Exception e)
            {
                throw new GarratroErrorInfo(e);
            }
        }
        /// <summary>
        /// Info, Warn and Error have no logLevel check and always reach NLog.
        /// </summary>
        public void LogMsgInfo(String s)
        {
            try
            {
                _logger.Info(s);
            }
            catch (Exception e)
            {
                throw new GarratroErrorInfo(e);
            }
        }

        public void LogMsgWarn(String s)
        {
            try
            {
                _logger.Warn(s);
            }
            catch (Exception e)
            {
                throw new GarratroErrorInfo(e);
            }
        }
        public void LogMsgError(String s)
        {
            try
            {
                _logger.Error(s);
            }
            catch (Exception e)
            {
                throw new GarratroErrorInfo(e);
            }
        }

        /// <summary>
        /// Logs at Fatal and returns ex unchanged, or null when none was given, so a caller can log
        /// and throw in one expression. Only ex.Message is appended to the text, not the stack
        /// trace.
        /// </summary>
        public Exception LogMsgTrap(String s, Exception ex = null)
        {
            try
            {
                if (ex != null)
                {
                    // append exception to message and send it to the log file
                    s += "; Exception: " + ex.Message;
                }
                _logger.Fatal(s);
            }
            catch (Exception e)
            {
                // Unlike the other methods, this does not wrap the failure in GarratroErrorInfo.
                throw e;
            }
            return ex;
        }
    }
}
