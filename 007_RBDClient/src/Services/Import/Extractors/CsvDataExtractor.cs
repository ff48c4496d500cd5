/*
 * Reads a set of .cs_ CSV files into one shared DeserializedData for import.
 * ExtractDataAndFillDataSource builds that single source and passes it by ref to
 * ExtractDataFromFileAndFill for each file, taking one progress step per file. Each file name
 * gives a region code and a DTO type name. Files that fail the name, region, type or permission
 * checks are added as separate excluded, broken sources carrying a warning. Accepted files are
 * read row by row through a visitor chosen by the wizard's sender type, and the parsed entities
 * are put into the shared source by type name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Extractors.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;
using log4net;

namespace RBD.Client.Services.Import.Extractors
{
    public class CsvDataExtractor : DataExtractorBase
    {
        public CsvDataExtractor(ImportSenderType sender) : base(sender) { }

        public override string ExtensionsPattern { get { return "*.cs_"; } }

        /// <summary>
        /// Извлечение данных из файла
        /// </summary>
        public override bool ExtractDataAndFillDataSource(List<FileInfo> files)
        {
            // Type selections are unblocked on the combined source. Its sender type comes from the
            // constructor argument, while the row visitor later uses the wizard settings' sender.
            var sensderInfo = new SenderInfo { SenderType = Sender, ExportSettings = { BlockTypeSelections = false } };

            var deserializedSource = new DeserializedData(new ImportSourceFile(Guid.NewGuid(), "CSV", SourceType.CVS), sensderInfo);

            // Progress has one step more than the file count, and that first step is taken at
            // once; for example, 3 files give 4 steps, with 1 taken now and 3 in the loop.
            MessageManager.SetUpProgress(files.Count + 1);
            MessageManager.DoProgressStep();

            //перебор всех файлов
            foreach (var file in files)
            {
                //расшифровка текущего файла в принимающем объекте
                ExtractDataFromFileAndFill(file, ref deserializedSource);

                MessageManager.DoProgressStep();
            }

            // Собираем данные из файлов в итоговый источник данных для импорта с заполнением
            //CSV-cut файлы содержат данные на уровне участника, ппэ, региона
            DataSourceManager.DeserializedSources.Add(deserializedSource);

            // Success is returned in every case, even for an empty file list. Rejected files show
            // up only as excluded sources or warnings.
            return true;
        }

        /// <summary>
        /// Records a rejected file as its own source: the file is marked broken, and a new source
        /// that knows only the sender type is flagged excluded, given the message as a warning and
        /// added beside the combined source.
        /// </summary>
        void AddExceptedDeserializedSource(ImportSourceFile sourceInfo, string msg)
        {
            sourceInfo.IsBroken = true;
            var newSource = new DeserializedData(sourceInfo,
                new SenderInfo {SenderType = Sender});

            newSource.IsExcluded = true;
            newSource.AddWarning(msg, true);

            DataSourceManager.DeserializedSources.Add(newSource);
        }

        /// <summary>
        /// Извлекает данные из файла в хранилище DeserializedData
        /// </summary>
        public override void ExtractDataFromFileAndFill(FileInfo file, ref DeserializedData deserialized)
        {
            var sourceInfo = new ImportSourceFile(Guid.NewGuid(), file, SourceType.CVS);

            // The name is lower-cased, the .cs_ extension is removed and the rest is split on
            // underscores; for example, 77_orl_abc.cs_ gives [77, orl, abc].
            var fileNameParts = file.Name.ToLower().Replace(".cs_", "").Split('_');

            // name pattern: {regionCode}_{typeName}.cs_
            if (fileNameParts.Length < 2)
            {
                AddExceptedDeserializedSource(sourceInfo, string.Format("Неверный формат именования файла: {0}", file.Name));
                return;
            }

            int regionCode;
            
            // The parse result is ignored. A non-numeric first part leaves regionCode at 0, so the
            // file then fails the region check unless the key's region code is also 0.
            int.TryParse(fileNameParts[0], out regionCode);

            if (regionCode != Key.RegionCode) //проверка региона
            {
                AddExceptedDeserializedSource(sourceInfo, string.Format(
                    "Текущий код региона: {0}. Файл {2} принадлежит региону: {1}", 
                    Key.RegionCode, regionCode, file.Name));
                return;
            }

            string dtoName = string.Empty;

            // имя типа {typeName} в названии файла может быть однокомпонентным (dto.Name) либо
            //         разделено одним знаком подчёркивания (при этом первый фрагмент равен orl)
            switch(fileNameParts.Length)
            {
                // With two parts the second is the type name; for example, 77_abc gives abc.
                case 2:
                    dtoName = fileNameParts[1];
                    break;

                // With three parts and orl in the middle, verbal is appended to the third part, so
                // 77_orl_abc gives abcverbal; any other middle part is dropped and the third part
                // is used alone.
                case 3:
                    if (fileNameParts[1] == "orl")
                        dtoName = fileNameParts[2] + "verbal";
                    else
                        dtoName = fileNameParts[2];
                    break;
            }

            // Four or more parts match no case and leave dtoName empty, so those files are
            // rejected here.
            if (string.IsNullOrEmpty(dtoName))
            {
                AddExceptedDeserializedSource(sourceInfo, string.Format(
                    "Не удалось найти имя типа: {0}, Файл: {1}", dtoName, file.Name));
                return;
            }

            // A null result is treated as an unknown type name, and the file is rejected.
            var genericInstance = ImportEntityFactory.GetInstanceOfDto(dtoName);

            if (genericInstance == null)
            {
                AddExceptedDeserializedSource(sourceInfo, string.Format(
                    "Не удалось извлечь имя типа: {0}, Файл: {1}", dtoName, file.Name));
                return;
            }

            // на региональном уровне нельзя импортировать планирование
            if (!WizardSettings.AllowImportPlanning
                && (genericInstance is ParticipantsVerbalExamPlacesOnStationDto 
                    || genericInstance is ParticipantsExamPlacesOnStationDto
                    || genericInstance is ParticipantsExamsOnStationDto
                    || genericInstance is StationExamAuditoryDto
                    || genericInstance is StationsExamsDto
                    || genericInstance is ExpertsExamsDto
                    || genericInstance is StationWorkerOnExamDto))
            {
                // Besides rejecting the file, this turns off planning export on the shared
                // combined source, not only for this file.
                deserialized.Sender.ExportSettings.ExportPlanning = false;

                AddExceptedDeserializedSource(sourceInfo, string.Format(
                    "Запрет импорта планирования"));
                return;
            }

            // на региональном уровне для Моё решение нельзя импортировать экспертов
            if (Key.IsMoyo 
                && (genericInstance is ExpertsSubjectsDto || genericInstance is ExpertsExamsDto
                    || genericInstance is ExpertsDto))
            {
                // When the key is flagged Moyo, expert files get the same treatment: expert export
                // is turned off on the shared source and the file is rejected. ExpertsExamsDto is
                // already caught by the planning check above when planning is not allowed.
                deserialized.Sender.ExportSettings.ExportExperts = false;

                AddExceptedDeserializedSource(sourceInfo, string.Format(
                    "Запрет импорта экспертов на уровне МСУ"));
                return;
            }

            // Entities go into a set, so rows the set treats as equal are kept once, and a null
            // result from a visit is skipped.
            var collection = new HashSet<IImportEntity>();

            // The file is read as Windows-1251 text.
            using(var reader = new StreamReader(file.FullName, Encoding.GetEncoding(1251)))
            {
                var visitor = CsvExtractorFactory.GetExtractor(reader, sourceInfo, WizardSettings.Sender);

                // Each pass visits the current DTO instance with the visitor, which reads from
                // this same reader, until the stream ends.
                while (!reader.EndOfStream)
                {
                    try
                    {
                        // Посещение сущностей
                        var entity = genericInstance.Visit(visitor);

                        if (entity != null)
                            collection.Add(entity);

                        // The next visit gets a new DTO instance. After a caught exception this
                        // line is skipped and the same instance is visited again.
                        genericInstance = ImportEntityFactory.GetInstanceOfDto(dtoName);
                    }
                    catch(Exception e)
                    {
                        // A bad row does not reject the file: its line number, the error text and
                        // the file name become a warning on the shared source, and reading goes
                        // on.
                        var msg = string.Format("Ошибка формата CSV. Сообщение: {1}, Строка: {0}, Файл: {2}", visitor.Line, e.Message, file.Name);
                        
                        deserialized.AddWarning(msg, true);
                    }
                }
            }
            
            // The entities collected from this file are put into the shared source under the type
            // name, even when some rows failed.
            ImportEntityFactory.FillCollectionByName(deserialized, dtoName, collection);
        }
    }
}
