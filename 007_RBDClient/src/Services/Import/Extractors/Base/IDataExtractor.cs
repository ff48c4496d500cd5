using System.Collections.Generic;
using System.IO;
using RBD.Client.Services.Import.DataSource;

namespace RBD.Client.Services.Import.Extractors.Base
{
    /// <summary>
    /// Finds exchange files in a folder and fills the shared import data source from them.
    /// </summary>
    public interface IDataExtractor
    {
        /// <summary>
        /// Паттерн расширений файлов для импорта
        /// </summary>
        string ExtensionsPattern { get; }

        /// <summary>
        /// Вернёт лист файлов для импорта
        /// </summary>
        /// <param name="directoryPath">ПАПКА с файлами(не файл)</param>
        /// <param name="subfoldersIncluded">Включая подпапки?</param>
        /// <param name="pattern">Патттерн расширений файлов для импорта. Формат: *.aaa;*.bbb;*.ccc и тд</param>
        /// <returns>Лист файлов для импорта</returns>
        List<FileInfo> FindAllFilesForImport(string directoryPath, bool subfoldersIncluded, string pattern);

        /// <summary>
        /// Вернёт лист файлов для импорта
        /// </summary>
        /// <param name="directoryPath">ПАПКА с файлами(не файл)</param>
        /// <param name="subfoldersIncluded">Включая подпапки?</param>
        /// <returns>Лист файлов для импорта</returns>
        List<FileInfo> FindAllFilesForImport(string directoryPath, bool subfoldersIncluded);

        /// <summary>
        /// Десериализация данных из файла
        /// </summary>
        /// <param name="file">Желаемый файл для десериализации</param>
        /// <returns></returns>
        DeserializedData ExtractDataFromFile(FileInfo file);

        /// <summary>
        /// Десериализует файлы и заполняет объект ImportEntitySource десериализованными данными
        /// </summary>
        /// <param name="files">Файлы для десериализации</param>
        /// <returns>Результат успешности импорта данных</returns>
        bool ExtractDataAndFillDataSource(List<FileInfo> files);
    }
}
