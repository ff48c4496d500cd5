/*
 * Holds process-wide static settings shared by the updater: the current database connection
 * string, application file name, directory and path, the version package path, and current and
 * last version numbers.
 */
using Castle.ActiveRecord;

namespace RBD.Client.Updater
{
    class Configurator
    {
        public static string ConnectionStringDbCurrent { get; set; }
        public static string ApplicationFileName { get; set; }
        public static string ApplicationDirectory { get; set; }
        public static string ApplicationPath { get; set; }
        public static string VersionPackagePath { get; set; }
        public static int CurrentVersion { get; set; }
        public static int LastVersion { get; set; }
    }
}
