/*
 * Wraps log4net. Initialize sets the LogFileName thread-context property and loads the XML
 * configuration from the application config, and the GetLogger overloads return loggers by name or
 * by type. Initialize should run before any logger writes, so that the configured appenders are
 * already in place.
 */
using System;
using log4net;

namespace RBD.Client.Updater
{
    static class Logger
    {
        public static void Initialize()
        {
            // устанавливаем конфигурационный файл
            log4net.ThreadContext.Properties["LogFileName"] = "rbd-updater-log.txt";
            log4net.Config.XmlConfigurator.Configure();
        }

        public static ILog GetLogger()
        {
            return log4net.LogManager.GetLogger("trace");
        }

        public static ILog GetLogger(string loggerName)
        {
            return log4net.LogManager.GetLogger(loggerName);
        }

        public static ILog GetLogger(Type type)
        {
            return log4net.LogManager.GetLogger(type);
        }

        public static void NotifyUser(string message, Exception e)
        {
            
        }

        /// <summary>
        /// Accepts a Type, any other object (logged under its runtime type), or null, which falls
        /// back to the "trace" logger.
        /// </summary>
        public static ILog GetLogger(object obj)
        {
            if (obj != null) {
                if (obj is Type)
                    return GetLogger((Type) obj);
                return GetLogger(obj.GetType());
            }

            return GetLogger();
        }


        public static ILog GetLoggerForUnhandledExceptiond()
        {
            return log4net.LogManager.GetLogger("unhandled");
        }
    }
}
