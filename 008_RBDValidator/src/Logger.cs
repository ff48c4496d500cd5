/*
 * Wraps log4net. Initialize sets the LogFileName thread-context property and then loads the XML
 * configuration. The GetLogger overloads return loggers by name, by type or by the type of an
 * object, and default to the logger named trace.
 */
using System;
using log4net;
using log4net.Config;
using log4net.Core;

namespace RBD.Validator
{
	public static class Logger
	{
		public static void Initialize()
		{
			// Set before XmlConfigurator.Configure so that the property is already present while
			// the configuration is applied.
			log4net.ThreadContext.Properties["LogFileName"] = "gia-validator-log.txt";
			XmlConfigurator.Configure();
		}

		public static ILog GetLogger()
		{
			return LogManager.GetLogger("trace");
		}

		public static ILog GetLogger(string loggerName)
		{
			return LogManager.GetLogger(loggerName);
		}

		public static ILog GetLogger(Type type)
		{
			return LogManager.GetLogger(type);
		}

		public static void NotifyUser(string message, Exception e)
		{
		}

		/// <summary>
		/// A Type argument names the logger directly rather than being replaced by its own runtime
		/// type; null falls back to the trace logger.
		/// </summary>
		public static ILog GetLogger(object obj)
		{
			if (obj != null)
			{
				if (obj is Type) { return GetLogger((Type)obj); }
				else { return GetLogger(obj.GetType()); }
			}
			else
			{
				return GetLogger();
			}
		}

		public static ILog GetLoggerForUnhandledExceptiond()
		{
			return LogManager.GetLogger("unhandled");
		}
	}
}
