using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Extractors.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Extractors
{
    public class CuttedGiaXmlDataExtractor : CsvDataExtractor
    {
        #region properties

        public CuttedGiaXmlDataExtractor(ImportSenderType sender) : base(sender) { }

        /// <summary>
        /// Archives are found by ".zip"; the XML files inside are searched afterward.
        /// </summary>
        public override string ExtensionsPattern { get { return "*.zip"; } }

        #endregion

        #region methods

        /// <summary>
        /// Извлечение данных из файла
        /// </summary>
        public override bool ExtractDataAndFillDataSource(List<FileInfo> files)
        {
            MessageManager.SetUpProgress(files.Count + 1);
            MessageManager.DoProgressStep();

            // Собираем данные из файлов в итоговый источник данных для импорта без заполнения
            foreach (var file in files)
            {
                // Unlike the CSV path, each archive becomes its own source, and no all-excluded
                // check is made here.
                DataSourceManager.DeserializedSources.Add(ExtractDataFromFile(file));
                MessageManager.DoProgressStep();
            }

            //Если дошли до этого момента, то все хорошо
            return true;
        }

        #endregion

        public override DeserializedData ExtractDataFromFile(FileInfo zippedFile)
        {
            // Each archive gets its own source and sender info, with type selection unblocked.
            var sensderInfo = new SenderInfo { SenderType = Sender, ExportSettings = { BlockTypeSelections = false } };

            var dataSource = new DeserializedData(new ImportSourceFile(Guid.NewGuid(), zippedFile, SourceType.CVS), sensderInfo);

            // The temp folder is cleared before unpacking so files from an earlier archive are not
            // picked up.
            FolderService.ClearTempFolder();

            //если не удалось распаковать все файлы в переданном архиве, то что-то пошло не так - возвращаем источник с ошибкой
            if (!Compressor.UnZipFiles(zippedFile.FullName, FolderService.TempFolderPath))
            {
                dataSource.Source.IsBroken = true;
                dataSource.AddError(string.Format(DECOMPRESS_ERROR_MSG, zippedFile), null);
                return dataSource;
            }
            
            //получаем список файлов-клонов для различных объектов из папка с распакованным архивом
            var files = FindAllFilesForImport(FolderService.TempFolderPath, false, "*.xml");

            //если список файлов пуст, то что-то пошло не так - возвращаем источник с ошибкой
            if (files.Count == 0)
            {
                dataSource.Source.IsBroken = true;
                dataSource.AddError("Файл не содержит данных", null);
                return dataSource;
            }

            // Each XML file holds the records of one collection as the bulk export writes them
            // ("{region}_{name}.xml": a list of the collection's DTO under its [BulkTable] root tag).
            foreach (var collection in typeof(ImportDataSource).GetProperties())
            {
                var dto = ImportEntityFactory.GetInstanceOfDto(collection.Name);
                var file = dto == null ? null : files.FirstOrDefault(c => c.Name.EndsWith("_" + Bulk.Extensions.GetBulkFileName(dto.GetType()) + ".xml", StringComparison.OrdinalIgnoreCase));
                if (file == null) continue;
                foreach (var item in Bulk.Executors.GiaDataBulkUploader.Read(dto.GetType(), file))
                {
                    var entity = (IImportEntity)Activator.CreateInstance(collection.PropertyType.GetGenericArguments()[0], item);
                    entity.ImportSource = dataSource.Source;
                    ((IList)collection.GetValue(dataSource.Data, null)).Add(entity);
                }
            }

            return dataSource;
        }
    }
}
