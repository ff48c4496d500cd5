/*
 * Reads PPE export archives into deserialized import sources, then checks them against the
 * wizard's exam selection and against each other. ExtractDataAndFillDataSource calls
 * ExtractDataFromFile for each archive and adds every result to
 * DataSourceManager.DeserializedSources. It then marks sources as broken when none of their exams
 * were chosen in the wizard. Among the sources still valid, it records conflicts where the same
 * participant exam assignment appears in more than one file. Every archive is unpacked into one
 * shared temp folder that is cleared first, so files must be extracted one at a time.
 */
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using LINQtoCSV;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Extractors.Base;
using RBD.Common.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RBD.Client.Services.Import.Extractors
{
    /// <summary>
    /// Handles PPE archives for the sender type passed to the base constructor.
    /// </summary>
    public class PpeDataExtractor : CsvDataExtractor
    {
        public PpeDataExtractor(ImportSenderType sender) : base(sender)
        {
        }
        /// <summary>
        /// Only archives with the .dat extension are offered for this import.
        /// </summary>
        public override string ExtensionsPattern => "*.dat";


        public override bool ExtractDataAndFillDataSource(List<FileInfo> files)
        {
            // The progress bar has one step per file plus one extra, and that extra step is taken
            // right away.
            MessageManager.SetUpProgress(files.Count + 1);
            MessageManager.DoProgressStep();

            //десериализация каждого файла из списка
            foreach (var file in files)
            {
                DataSourceManager.DeserializedSources.Add(ExtractDataFromFile(file));
                MessageManager.DoProgressStep();
            }

            //проверка на дату, выбранная в мастере отображает список экзаменов,
            //данные для импорта не должны содержать сведений об экзаменах за пределами этого списка
            foreach (var item in DataSourceManager.DeserializedSources.Where(c => c.IsValid))
            {
                // A source stays valid when at least one of its StationsExams is in
                // ImportPlanningExamsIds. Otherwise it is flagged broken and skipped by every
                // later check.
                if (item.Data.StationsExams.Select(c => c.Item.Exam).Any(c => WizardSettings.ImportPlanningExamsIds.Contains(c)))
                {
                }
                else
                {
                    item.Source.IsBroken = true;
                    item.AddInfo("Исключен по дате экзамена");
                }
            }

            //список пригодных для деалйза конфликтов 
            var valid = DataSourceManager.DeserializedSources.Where(c => c.IsValid).ToList();
            //все номера работников, назначенных на процедуры в файлах
            var all_workersIds = new List<Guid>();
            // Distinct is applied per source, so a worker repeated inside one file counts once. If
            // worker A appears in files 1 and 2, the count is 2 and A counts as a duplicate.
            valid.Select(c => c.Data.StationWorkerOnExam.Select(x => x.Item.StationWorker)).ToList().ForEach(c => all_workersIds.AddRange(c.Distinct()));
            //найденные дубликаты назначений одного работника
            var duplicated_workersIds = new HashSet<Guid>();
            duplicated_workersIds.UnionWith(all_workersIds.GroupBy(c => c).Where(g => g.Count() > 1).Select(g => g.Key));
            //все назначения участников
            var all_participantsIds = new List<ParticipantsExamsDto>();
            // Regular and verbal placements go into one list, but Distinct runs on each list
            // separately. The same participant exam found in both lists of one file therefore
            // counts twice.
            valid.Select(c => c.Data.ParticipantsExamPlacesOnStation.Select(x => x.Item.DirtyParticipantsExamsDto())).ToList().ForEach(c => all_participantsIds.AddRange(c.Distinct()));
            valid.Select(c => c.Data.ParticipantsVerbalExamPlacesOnStation.Select(x => x.Item.DirtyParticipantsExamsDto())).ToList().ForEach(c => all_participantsIds.AddRange(c.Distinct()));
            //найденные дубликаты назначений одного участника
            var duplicated_participantsIds = new HashSet<ParticipantsExamsDto>();
            duplicated_participantsIds.UnionWith(all_participantsIds.GroupBy(c => c).Where(g => g.Count() > 1).Select(g => g.Key));

            //проверка файлов на наличие одних и тех же участников
            foreach (var source in valid)
            {
                var participantsIds = new HashSet<ParticipantsExamsDto>();
                // Keeps only this file's participant assignments that were counted more than once
                // across all valid files.
                participantsIds.UnionWith(source.Data.ParticipantsExamPlacesOnStation.Where(c => duplicated_participantsIds.Contains(c.Item.DirtyParticipantsExamsDto())).Select(c => c.Item.DirtyParticipantsExamsDto()));
                participantsIds.UnionWith(source.Data.ParticipantsVerbalExamPlacesOnStation.Where(c => duplicated_participantsIds.Contains(c.Item.DirtyParticipantsExamsDto())).Select(c => c.Item.DirtyParticipantsExamsDto()));

                if (participantsIds.Any())
                {
                    // Compares files by Source.Id, so a file never conflicts with itself. The
                    // query is deferred and runs again for Any, UnionWith and the message.
                    var conflicted = valid.Where(c => c.Source.Id != source.Source.Id && (c.Data.ParticipantsExamPlacesOnStation.Any(x => participantsIds.Contains(x.Item.DirtyParticipantsExamsDto())) || c.Data.ParticipantsVerbalExamPlacesOnStation.Any(x => participantsIds.Contains(x.Item.DirtyParticipantsExamsDto())))).Select(c => c.Source);
                    if (!conflicted.Any()) continue;
                    source.ConflictedSources.UnionWith(conflicted);
                    // The info text lists the name of each conflicting file on its own indented
                    // line.
                    source.AddInfo(string.Format("Конфликт назначений участников на экзамены c файлами:\n\t- {0}", string.Join("\n\t- ", conflicted.Select(c => c.Name).ToArray())));
                }
            }
            // Problems are recorded on the sources, not reported through the result, which is
            // always true.
            return true;
        }

        public override DeserializedData ExtractDataFromFile(FileInfo csvZippedFile)
        {
            var sender = new SenderInfo()
            {
                SenderType = this.Sender,
                ExportSettings =
                {
                    BlockTypeSelections = false
                }
            };
            // Each call makes a new source id, so the same archive imported twice gets two
            // separate sources.
            var source = new DeserializedData(new ImportSourceFile(Guid.NewGuid(), csvZippedFile, SourceType.File), sender);

            // Clearing the folder first keeps files left from the previous archive out of this
            // one.
            DataExtractorBase.FolderService.ClearTempFolder();
            if (DataExtractorBase.Compressor.UnZipFiles(csvZippedFile.FullName, DataExtractorBase.FolderService.TempFolderPath))
            {
                var KIVerrorString = "Файл предназначен для клиента ЕГЭ";
                // The check runs on the full path, directories included, and ignores case. It
                // happens after unzipping, so the temp folder is left filled.
                if (csvZippedFile.FullName.IndexOf("GIA_", StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    source.Source.IsBroken = true;
                    source.AddError(KIVerrorString, null);
                    return source;
                }

                var filesToExtact = FindAllFilesForImport(DataExtractorBase.FolderService.TempFolderPath, false, "*.cs_");
                if (filesToExtact.Count == 0)
                {
                    source.Source.IsBroken = true;
                    source.AddError("Файл не содержит данных из ППЭ", null);
                    return source;
                }

                // Each .cs_ file adds its rows to the same source.
                foreach (var file in filesToExtact)
                    ExtractDataFromFileAndFill(file, ref source);

                // Пытаемся из импортируемых данных вытащить информацию о станции
                var station = source.Data.With(x => x.Stations).Return(x => x.FirstOrDefault(), null);
                // The first station names the sender, for example code 0101 and name School give
                // "(0101) School". With no station the name is "---".
                source.Sender.ExCodeName = station != null ? string.Format("({0}) {1}", station.Item.StationCodeString, station.Item.StationName) : "---";
                if (station != null)
                    source.Sender.SenderId = station.DtoId;
                else
                {
                    // А вдруг там есть экзамены?
                    var examStation = source.Data.StationsExams.FirstOrDefault();
                    // Without a station row, the sender id comes from the first exam's station. If
                    // there is no exam either, it gets a random Guid.
                    source.Sender.SenderId = examStation != null ? examStation.Item.Station : Guid.NewGuid();
                }

            }
            else
            {
                source.Source.IsBroken = true;
                // A failed unzip marks the source broken and puts the archive into the error
                // message.
                source.AddError(String.Format(DECOMPRESS_ERROR_MSG, csvZippedFile), null);
            }
            return source;
        }
    }
}
