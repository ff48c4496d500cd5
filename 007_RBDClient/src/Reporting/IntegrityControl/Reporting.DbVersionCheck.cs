/*
 * Checks that the database version equals the client's decimal version times 100, and returns a
 * status message, setting haserror when the two differ.
 */
using RBD.Client.Domain;
using RBD.Client.Components.Version;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class DbVersionCheck
    {
        public static string Check(out bool haserror)
        {
            var dbVersion = Version.GetCurrentVersion();
            // The cast truncates, so a client version of 2.15 compares as 215.
            var programmVersion = (int)(VersionHelper.ApplicationVersionDecimal(new Empty()) * 100);
            haserror = dbVersion != programmVersion;
            
            if (haserror)
            {
                return string.Format("Версия БД и клиента не соответствуют (Версия БД: {0})", dbVersion);
            }

            return "Версия БД и клиента соответствуют.";
        }

        public class Empty
        {
        }
    }
}
