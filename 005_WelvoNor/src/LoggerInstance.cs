/*
 * Binds a Logger to one fixed subsystem so callers can log without passing it each time. Every
 * method forwards to the matching Logger overload, and a null logger turns all calls into no-ops.
 */
using System;
using System.Linq;

namespace WelvoNor
{
	// A logger instance used when we don't want to have SubSystem checks.
	// used by connectors and filesystems
	public class LoggerInstance
	{
		public Logger.SubSystem _subSystem;
		private Logger _logger;

		/// <summary>
		/// The default All passes any nonzero SystemsToLog and tags lines "[CM] ", since that bit
		/// is tested first.
		/// </summary>
		public LoggerInstance(Logger logger, Logger.SubSystem subSystem = Logger.SubSystem.All)
		{
			_logger = logger;
			_subSystem = subSystem;
		}

		public void Info(string logMessage)
		{
			if (_logger != null)
				_logger.Info(_subSystem, logMessage);
		}

		public void Verbose(string logMessage)
		{
			if (_logger != null)
				_logger.Verbose(_subSystem, logMessage);
		}

		public void Error(string error)
		{
			if (_logger != null)
				_logger.Error(_subSystem, error);
		}
		public void Error(string errorContext, System.Exception error)
		{
			if (_logger != null)
				_logger.Error(_subSystem, errorContext, error);
		}

		public void Error(string errorContext, System.Exception error, string additionalInfo)
		{
			if (_logger != null)
				_logger.Error(_subSystem, errorContext, error, additionalInfo);
		}
		public void Debug(string logMessage)
		{
			if (_logger != null)
				_logger.Debug(_subSystem, logMessage);
		}
	}
}
