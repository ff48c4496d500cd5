using RBD.Client.Updater;
namespace RBD.Client.Updater
{
    using System;

    /// <summary>
    /// Decides whether a patch fits the installed client, first by its numeric version and
    /// otherwise by its type name.
    /// </summary>
    internal static class VersionCompatibility
    {
        private const bool IsGiaUpdate = false;

        private static bool IsGiaClient(string versionType)
        {
            return String.Compare(versionType, VersionType.Gia.ToString(), StringComparison.CurrentCultureIgnoreCase) == 0;
        }

        private static bool IsGiaClientByVersion(int version)
        {
            // All version ranges here are half-open, e.g. 1200 through 1299.
            return version >= 1200 && version < 1300;
        }

        private static bool IsUegeClientByVersion(int version)
        {
            return version >= 900 && version < 1000;
        }

        /// <summary>
        /// Является ли текущая версия версией Ege с фиксациями и контролерами
        /// </summary>
        private static bool IsEgeClientByVersion(int version)
        {
            return (version >= 1800 && version < 1900);
        }

        /// <summary>
        /// Является ли текущая версия версией Ege с бэйджами и сканерами
        /// </summary>
        private static bool IsEgeClientApp2016ByVersion(int version)
        {
            return version >= 1600 && version < 1700;
        }

        /// <summary>
        /// Проверяем совместимость версии обновленной и текущей БД
        /// </summary>
        /// <param name="versionString"></param>
        /// <param name="versionType"></param>
        /// <returns></returns>
        internal static bool IsCompatibility(string versionString, string versionType)
        {
            int version;
            // Spaces are removed before parsing, so "18 05" reads as 1805 and is accepted. Any
            // numeric version outside 1800–1899 is rejected whatever versionType says.
            if (int.TryParse(versionString.Replace(" ", string.Empty), out version))
            {
                return IsEgeClientByVersion(version);
            }

            if (!string.IsNullOrEmpty(versionType))
            {
                // For a non-numeric version, only a type equal to Gia, ignoring case, is rejected.
                return !IsGiaClient(versionType);
            }

            // This line is reached only with a non-numeric version and an empty type, so it
            // returns true.
            return !int.TryParse(versionString.Replace(" ", string.Empty), out version) || IsEgeClientByVersion(version);
        }
    }
}
