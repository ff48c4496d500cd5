using System;
using System.IO;
using RBD.Common.Enums;

namespace RBD.Client.Interfaces
{
    /// <summary>
    /// Рабочие папки и файлы клиента. Пути-строки папок оканчиваются разделителем.
    /// </summary>
    public interface IFolderService
    {
        /// <summary>
        /// Имя базовой папки пользователя (TORNETOR, TORNETOR_local, TORNETOR_Gia).
        /// </summary>
        void SetBaseName(string baseName);

        string TORNETORFolderPath { get; }

        string TempFolderPath { get; }

        DirectoryInfo TempImageFolder { get; }

        DirectoryInfo SettingsFolder { get; }

        DirectoryInfo ValidatorFolder { get; }

        FileInfo UserSettingsFile { get; }

        string StationReportPath { get; }

        string LocalBackupFolder { get; }

        string UpdateUpdaterVersion { get; }

        /// <summary>
        /// Файл программы версии, полученной импортом, в её папке: программа обновления
        /// (-r) копирует эту папку в папку программы и записывает файл в базу.
        /// </summary>
        string VersionImportFileFolder { get; }

        /// <summary>
        /// Файл лицензии ГИА
        /// </summary>
        string GiaLicense { get; }

        string KeyFileName { get; }

        string DictionaryFileName { get; }

        string SborDataFileName { get; }

        string PlanningDataEntityFileName { get; }

        void ClearTempFolder();

        void ClearTempImageFolder();

        void ClearUpdateFolder();

        FileInfo CreateTempFile();

        FileInfo GetNewTempFileName();

        void DeleteTempFile(string fileName);

        /// <summary>
        /// Сохранить файл обновления в папку обновлений
        /// </summary>
        void SaveFile(string fileName, byte[] data);

        DirectoryInfo CSVExportDictionaryFolder();

        DirectoryInfo CSVExportEntityFolder(string stationId);

        string CSVExportDestFileName(Guid stationId, int regionCode, string examDates, DistribType distribType);
    }
}
