/*
 * Wraps log4net: Initialize picks the log file name and loads the XML configuration, and each
 * logger handed out is named with the application version text in front. NotifyUser shows a
 * message box.
 */
using DevExpress.XtraEditors;
using log4net;
using log4net.Config;
using System;

namespace RBD.Client.Components
{
    public static class Logger
    {
        private static readonly string SoftVersion = $" appVer = {Version.VersionHelper.ApplicationVersionDecimal()} ";

        /// <summary>
        /// The file name goes into the thread context before Configure runs, so it is already set
        /// when the configuration is read.
        /// </summary>
        public static void Initialize(bool isNetVersion)
        {
            var x = isNetVersion ? "rbd-log.txt" : "rbd-local-log.txt";
            log4net.ThreadContext.Properties["LogFileName"] = x;
            XmlConfigurator.Configure();
        }

        public static ILog GetLogger()
        {
            return LogManager.GetLogger(SoftVersion + "rollingFile");
        }

        public static ILog GetLogger(string loggerName)
        {
            return LogManager.GetLogger(SoftVersion + loggerName);
        }

        public static ILog GetLogger(Type type)
        {
            return LogManager.GetLogger(SoftVersion + type);
        }

        /// <summary>
        /// The exception message is appended straight after the text, with no separator.
        /// </summary>
        public static void NotifyUser(string message, Exception e)
        {
            XtraMessageBox.Show(message + (e != null ? e.Message : string.Empty));
        }

        public static void NotifyUser(string message)
        {
            NotifyUser(message, null);
        }

        public static ILog GetLogger(object obj)
        {
            // A Type passed as object is used directly, any other object by its runtime type, and
            // null gives the default logger.
            if (obj != null)
                return (obj is Type) ? GetLogger((Type)obj) : GetLogger(obj.GetType());
            return GetLogger();
        }

        public static ILog GetLoggerForUnhandledExceptiond()
        {
            return LogManager.GetLogger(SoftVersion + "unhandled");
        }
    }
}
