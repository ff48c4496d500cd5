/*
 * Builds the client's working folders under the user's ApplicationData folder, inside a base
 * folder named by _baseName. Each folder property recomputes its path on every read and creates
 * the directory before returning it, so callers never get a missing folder. Returned folder paths
 * end with a separator. Temp files are named by fresh GUIDs inside Temp. Clear empties a folder
 * and skips the entries it cannot delete. CSVExportDestFileName builds an archive name from
 * station, region, exam dates and distribution type.
 */
using System;
using System.IO;
using RBD.Client.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Components
{
    /// <summary>
    /// Рабочие папки клиента в папке данных пользователя: ApplicationData\&lt;базовое имя&gt;\…
    /// Папки создаются при обращении.
    /// </summary>
    public class ClientFolderService : IFolderService
    {
        /// <summary>
        /// This is the default base folder name. Nothing is cached, so after SetBaseName every
        /// later read points to the new folder, while paths read earlier still point to the old
        /// one.
        /// </summary>
        private string _baseName = "TORNETOR";

        public void SetBaseName(string baseName)
        {
            _baseName = baseName;
        }

        private static string WithSeparator(string path)
        {
            // Adds the separator only when it is missing, so a file name can be appended directly
            // to any folder path returned here.
            return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Joins the parts below the base folder in order and creates every missing level. For
        /// example, Folder("CSVExport", "Dictionaries") returns
        /// &lt;base&gt;\CSVExport\Dictionaries\ with a trailing separator.
        /// </summary>
        private string Folder(params string[] parts)
        {
            var path = TORNETORFolderPath;
            foreach (var part in parts)
            {
                path = Path.Combine(path, part);
            }
            Directory.CreateDirectory(path);
            return WithSeparator(path);
        }

        public string TORNETORFolderPath
        {
            get
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _baseName);
                Directory.CreateDirectory(path);
                return WithSeparator(path);
            }
        }

        public string TempFolderPath
        {
            get { return Folder("Temp"); }
        }

        public DirectoryInfo TempImageFolder
        {
            get { return new DirectoryInfo(Folder("TempImage")); }
        }

        public DirectoryInfo SettingsFolder
        {
            get { return new DirectoryInfo(Folder("Settings")); }
        }

        public DirectoryInfo ValidatorFolder
        {
            get { return new DirectoryInfo(Folder("Validator")); }
        }

        public FileInfo UserSettingsFile
        {
            get { return new FileInfo(Path.Combine(SettingsFolder.FullName, "user.settings")); }
        }

        public string StationReportPath
        {
            get { return Folder("StationReports"); }
        }

        public string LocalBackupFolder
        {
            get { return Folder("Backup"); }
        }

        public string UpdateUpdaterVersion
        {
            get { return Folder("Update"); }
        }

        public string VersionImportFileFolder
        {
            // Returns the full path of the executable inside VersionImport. Only the folder is
            // created; the file itself may not exist.
            get { return Path.Combine(Folder("VersionImport"), "RBD.Client.exe"); }
        }

        public string GiaLicense
        {
            get { return Path.Combine(TORNETORFolderPath, "gia.lic"); }
        }

        public string KeyFileName
        {
            get { return "keycode.dat"; }
        }

        public string DictionaryFileName
        {
            get { return "dictionary.dat"; }
        }

        public string SborDataFileName
        {
            get { return "sbor.dat"; }
        }

        public string PlanningDataEntityFileName
        {
            get { return "planning.dat"; }
        }

        /// <summary>
        /// Deletes files first, then subfolders recursively. A file or folder that is busy or not
        /// accessible is logged as a warning and left in place, so one locked entry does not stop
        /// the rest. The folder itself is kept.
        /// </summary>
        private static void Clear(string folder)
        {
            var directory = new DirectoryInfo(folder);
            foreach (var file in directory.GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch (IOException ex)
                {
                    Logger.GetLogger().Warn("Файл занят: " + file.FullName, ex);
                }
                catch (UnauthorizedAccessException ex)
                {
                    Logger.GetLogger().Warn("Нет доступа: " + file.FullName, ex);
                }
            }
            foreach (var subDirectory in directory.GetDirectories())
            {
                try
                {
                    subDirectory.Delete(true);
                }
                catch (IOException ex)
                {
                    Logger.GetLogger().Warn("Папка занята: " + subDirectory.FullName, ex);
                }
                catch (UnauthorizedAccessException ex)
                {
                    Logger.GetLogger().Warn("Нет доступа: " + subDirectory.FullName, ex);
                }
            }
        }

        public void ClearTempFolder()
        {
            Clear(TempFolderPath);
        }

        public void ClearTempImageFolder()
        {
            Clear(TempImageFolder.FullName);
        }

        public void ClearUpdateFolder()
        {
            Clear(UpdateUpdaterVersion);
        }

        public FileInfo CreateTempFile()
        {
            // Writing an empty file reserves the name. Refresh is needed because FileInfo caches
            // its state; without it, Exists and Length would still describe the missing file.
            var file = GetNewTempFileName();
            File.WriteAllBytes(file.FullName, new byte[0]);
            file.Refresh();
            return file;
        }

        public FileInfo GetNewTempFileName()
        {
            // The "N" format writes the GUID as 32 hex digits without hyphens. Only the path under
            // Temp is built; no file is created.
            return new FileInfo(Path.Combine(TempFolderPath, Guid.NewGuid().ToString("N") + ".tmp"));
        }

        public void DeleteTempFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        public void SaveFile(string fileName, byte[] data)
        {
            // GetFullPath resolves a relative name against the current directory. GetDirectoryName
            // returns null for a drive root, hence the check. An existing file is overwritten.
            var directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            File.WriteAllBytes(fileName, data);
        }

        public DirectoryInfo CSVExportDictionaryFolder()
        {
            return new DirectoryInfo(Folder("CSVExport", "Dictionaries"));
        }

        public DirectoryInfo CSVExportEntityFolder(string stationId)
        {
            return new DirectoryInfo(Folder("CSVExport", stationId));
        }

        /// <summary>
        /// Имя архива выгрузки ППЭ: регион, ППЭ, даты экзаменов (через «;» в examDates), вид дистрибутива.
        /// </summary>
        public string CSVExportDestFileName(Guid stationId, int regionCode, string examDates, DistribType distribType)
        {
            // Semicolons become underscores and dots are dropped, then any character invalid in a
            // file name becomes '-'. For examDates "a.b;c" the suffix is "_ab_c"; an empty value
            // adds nothing.
            var dates = string.IsNullOrEmpty(examDates) ? string.Empty : "_" + examDates.Replace(";", "_").Replace(".", "");
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                dates = dates.Replace(c, '-');
            }
            // The region code is padded to two digits. Region 7 with dates "a.b;c" gives
            // 07_<station GUID with hyphens>_ab_c_<distribType name>.zip.
            return string.Format("{0:00}_{1}{2}_{3}.zip", regionCode, stationId, dates, distribType);
        }
    }
}
