/*
 * Builds the import wizard step where the user picks which deserialized import files to use, and
 * checks and records that choice. Fill resets every source to included and turns each
 * DeserializedData into one grid row of counts and sender details, with extra planning columns
 * when planning import is allowed. The view's checkbox event flips IsExcluded on the shared
 * DataSourceManager sources, and Validate reads that flag to report empty, duplicate or
 * conflicting selections. For the Ppe sender Execute then collects station ids from the chosen
 * files into WizardSettings before the base step runs.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Extensions;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter
{
    /// <summary>
    /// Presenter for the file selection step; all of its state lives in the static
    /// DataSourceManager and WizardSettings, not in fields of its own.
    /// </summary>
    public class FilesSelectorStepPresenter : StepPresenterBase<IFilesSelectorStep>
    {
        /// <summary>
        /// Subscribes to the view's cell-click and checkbox events once, so selection and
        /// drill-down work for as long as the presenter lives.
        /// </summary>
        public FilesSelectorStepPresenter()
            : base(typeof(FilesSelectorStep))
        {
            View.OnCellClick +=View_OnCellClick;
            View.OnChoose += View_OnChoose;
        }

        public override void Fill(bool restore)
        {
            // The column set depends on the sender: the Ppe builder takes only the error flag,
            // while the other builder also takes whether the current key is a school.
            View.PopulateSborColumns(WizardSettings.Sender != RBD.Common.Enums.ImportSenderType.Ppe
                                         ? GridColumnsBuilder.BuildFilesSelectorStepColumns(
                                             DataSourceManager.DeserializedSourcesHasErrors,
                                             RBD.Client.MVP.ServicesPresenter.Key.IsSchool)
                                         : GridColumnsBuilder.BuildPpeFilesSelectorStepColumns(
                                             DataSourceManager.DeserializedSourcesHasErrors));

            // Every Fill includes all sources again, so exclusions made on an earlier visit to
            // this step are dropped and the grid's checkboxes start from the state built below.
            DataSourceManager.DeserializedSources.ForEach(c => c.IsExcluded = false);

            var items = new List<Common.Entities.UIEntities.SborDeserializedEntity>();

            foreach (DeserializedData source in DataSourceManager.DeserializedSources)
            {
                // Broken sources get an unticked, disabled row whose status reads as excluded,
                // although IsExcluded was just set to false for them too. Sender fields go through
                // With/Return with "---" as the fallback value, and collection fields are turned
                // to text by ReturnValidAllString.
                var item = new Common.Entities.UIEntities.SborDeserializedEntity
                               {
                                   Id = source.Source.Id,
                                   Choose = !source.Source.IsBroken,
                                   FileName = source.Source.Name,
                                   Version = source.With(x => x.Sender).Return(x => x.Version, "---"),

                                   ExportDate = source.With(x => x.Sender).Return(x => x.ExportDate.ToShortDate(), "---"),
                                   IsDisabled = source.Source.IsBroken,
                                   FileStatus = source.Source.IsBroken ? "Исключён" : "OK",
                                   CodeName = source.With(x => x.Sender).Return(x => x.CodeName, "---"),
                                   ExCodeName = source.With(x => x.Sender).Return(x => x.ExCodeName, "---"),
                                   LastImportDate = source.With(x => x.Sender).Return(x => x.SenderLastImportDate, "---"),

                                   OY = source.Data.With(x => x.Schools).ReturnValidAllString(),
                                   Participants = source.Data.With(x => x.Participants).ReturnValidAllString(),
                                   Stations = source.Data.With(x => x.Stations).ReturnValidAllString(),
                                   StationWorkers = source.Data.With(x => x.StationWorkers).ReturnValidAllString(),
                                   Experts = source.Data.With(x => x.Experts).ReturnValidAllString(),
                                   Auditoriums = source.Data.With(x => x.Auditoriums).ReturnValidAllString(),
                                   Places = source.Data.With(x => x.Places).ReturnValidAllString(),
                                   StationWorkerOnStation =source.Data.With(x => x.StationWorkerOnStation).Where(x=>x.Item.WorkerType == RBD.Common.Enums.WorkerType.Member).ToList().ReturnValidAllString(),
                                   Errors = string.Join("\r\n", source.Errors.Select(x => "- " + x.Message).ToArray())
                               };

                // Planning columns are filled only when planning import is allowed; otherwise
                // these row properties are left unset.
                if (WizardSettings.AllowImportPlanning)
                {
                    // Exam ids are deduplicated, so StationsExams rows for exams 1, 1 and 2 give
                    // the ids [1, 2] and an Exams column of "2".
                    item.PlanningExamsIds = source.Data.StationsExams.Select(x => x.Item.Exam).Distinct().ToList();
                    item.Exams = source.Data.StationsExams.Select(x => x.Item.Exam).Distinct().Count().ToString();

                    item.ParticipantsExamsOnStation =
                        source.Data.With(x => x.ParticipantsExamsOnStation).ReturnValidAllString();
                    item.ParticipantsExamPlacesOnStation =
                        source.Data.With(x => x.ParticipantsExamPlacesOnStation).ReturnValidAllString();
                    item.ParticipantsVerbalExamPlacesOnStation =
                        source.Data.With(x => x.ParticipantsVerbalExamPlacesOnStation).ReturnValidAllString();

                    item.StationWorkerOnExam =
                        source.Data.With(x => x.StationWorkerOnExam).ReturnValidAllString();
                    item.StationExamAuditory =
                        source.Data.With(x => x.StationExamAuditory).ReturnValidAllString();
                    item.ExpertsExams =
                        source.Data.With(x => x.ExpertsExams).ReturnValidAllString();
                }
                items.Add(item);
            }

            View.SetSborSource(items);
        }

        /// <summary>
        /// Adds messages rather than returning a result; the checks run in order and later ones
        /// still run after an earlier one has added a message.
        /// </summary>
        public override void Validate()
        {
            // A source counts as available only when IsValid; if none is valid the "none selected"
            // check is skipped, so the user sees only one of the two messages.
            if (DataSourceManager.DeserializedSources.Count(c => c.IsValid) == 0)
                AddValidationMessage("Все источники данных исключены");
            else
            {
                if (DataSourceManager.DeserializedSources.Count(c => c.IsValid && !c.IsExcluded) == 0)
                    AddValidationMessage("Не выбрано ни одного источника данных");
            }

            // Duplicate senders are matched by SenderCode for non-Ppe senders and by SenderId for
            // Ppe. Sources without a Sender are skipped, and each repeat adds its own message, so
            // three chosen files from one sender give two messages.
            if (WizardSettings.Sender != RBD.Common.Enums.ImportSenderType.Ppe)
            {
                var ids = new List<string>();
                foreach (DeserializedData source in
                    DataSourceManager.DeserializedSources.Where(c => c.IsValid && !c.IsExcluded))
                {
                    var result = source;
                    if (result.Sender == null) continue;
                    if (!ids.Contains(result.Sender.SenderCode))
                        ids.Add(result.Sender.SenderCode);
                    else
                        AddValidationMessage("Выбрано несколько одинаковых источников: " + result.Sender.CodeName);
                }
            }
            else
            {
                var ids = new List<System.Guid>();
                foreach (DeserializedData source in
                    DataSourceManager.DeserializedSources.Where(c => c.IsValid && !c.IsExcluded))
                {
                    var result = source;
                    if (result.Sender == null) continue;
                    if (!ids.Contains(result.Sender.SenderId))
                        ids.Add(result.Sender.SenderId);
                    else
                        AddValidationMessage("Выбрано несколько одинаковых источников: " + result.Sender.ExCodeName);
                }

                // Conflict detection works on non-excluded sources only, without the IsValid
                // filter used above.
                var sourceIds = new HashSet<System.Guid>();
                sourceIds.UnionWith(DataSourceManager.DeserializedSources.Where(c => !c.IsExcluded).Select(c => c.Source.Id));

                // Gathers the ids that any chosen source lists as conflicting; intersecting with
                // the chosen ids keeps only conflicts where both sides are selected.
                var conflicted = new HashSet<System.Guid>();
                DataSourceManager.DeserializedSources.Where(c => !c.IsExcluded).ToList()
                    .ForEach(c => conflicted.UnionWith(c.ConflictedSources.Select(x => x.Id)));

                var conflictedIds = sourceIds.Where(conflicted.Contains);
                // Lazy query: it is evaluated again in Any, in the loop and in each message,
                // always against the current source list.
                var conflictedFiles = DataSourceManager.DeserializedSources.Where(c => conflictedIds.Contains(c.Source.Id));

                if (conflictedFiles.Any())
                {
                    // Empty messages frame the conflict block. For chosen A and B that list each
                    // other, each line names the other file, as "A (… B)" and "B (… A)", drawing
                    // names only from conflictedFiles.
                    AddValidationMessage("");
                    AddValidationMessage("Выбрано несколько конфликтующих файлов:");
                    foreach (DeserializedData file in conflictedFiles)
                    {
                        var current = file;
                        AddValidationMessage(string.Format("{0} (Конфликт с: {1})", current.Source.Name,
                            string.Join(", ", conflictedFiles
                                .Where(c => c.ConflictedSources.Select(x => x.Id).Contains(current.Source.Id))
                                .Select(c => c.Source.Name).ToArray())));
                    }
                    AddValidationMessage("");
                    AddValidationMessage("Рекомендуется выбрать только 1 из конфликтующих файлов!");
                }

                // The crossed-worker check is reached only for the Ppe sender, and its messages
                // are followed by the same advice to keep one of the conflicting files.
                List<string> messages = GetCrossedWorkersErrors();
                if (messages.Count > 0)
                {
                    foreach (string message in messages)
                        AddValidationMessage(message);
                    AddValidationMessage("Рекомендуется выбрать только 1 из конфликтующих файлов!");
                }
            }
        }

        /// <summary>
        /// For the Ppe sender the station id set is rebuilt before the base step runs; without the
        /// Clear, stations from files deselected on an earlier pass would still be imported.
        /// </summary>
        public override void Execute()
        {
            if (WizardSettings.Sender == RBD.Common.Enums.ImportSenderType.Ppe)
            {
                WizardSettings.ImportStationsIds.Clear();

                // Only rows whose import source type is CVS contribute, from the stations
                // themselves (DtoId) and from the station-exam links (Station), taken from every
                // non-excluded source.
                DataSourceManager.DeserializedSources.Where(c => !c.IsExcluded).ToList().
                    ForEach(c => WizardSettings.ImportStationsIds.UnionWith(c.Data.Stations.Where(e=>e.ImportSource.SourceType==RBD.Common.Enums.SourceType.CVS).Select(x=>x.DtoId)));
                DataSourceManager.DeserializedSources.Where(c => !c.IsExcluded).ToList().
                    ForEach(c => WizardSettings.ImportStationsIds.UnionWith(c.Data.StationsExams.Where(e => e.ImportSource.SourceType == RBD.Common.Enums.SourceType.CVS).Select(x => x.Item.Station)));
            }
            base.Execute();
        }

        /// <summary>
        /// Finds station workers that are placed on the same exam by more than one chosen file and
        /// returns one message per such exam.
        /// </summary>
        private List<string> GetCrossedWorkersErrors()
        {
            var messages = new List<string>();

            // Pools the non-deleted CVS station-worker-on-exam rows of all valid, chosen files,
            // leaving out rows with WorkerPositionCode 6.
            var swoeItems = new List<ImportEntity<TORNETOR.Client.Dto.StationWorkerOnExamDto>>();
            DataSourceManager.DeserializedSources.Where(c => c.IsValid && !c.IsExcluded)
                .ToList()
                .ForEach(c => swoeItems.AddRange(c.Data.StationWorkerOnExam.Where(x => !x.IsDeleted && x.ImportSource.SourceType == RBD.Common.Enums.SourceType.CVS && x.Item.WorkerPositionCode != 6)));
           
            var examsIds = new HashSet<int>();
            examsIds.UnionWith(swoeItems.Select(c => c.Item.Exam));
              
            // For each exam, workers with more than one row are candidates. If worker W is on exam
            // 5 in files f1 and f2, the group for W has two rows, files is {f1, f2}, and a message
            // is added.
            foreach (var examId in examsIds)
            {
                var duplicatedIds = new HashSet<System.Guid>();
                duplicatedIds.UnionWith(swoeItems.Where(c => c.Item.Exam == examId).GroupBy(c => c.Item.StationWorker).Where(g => g.Count() > 1).Select(g => g.Key));

                if (duplicatedIds.Count == 0)
                    continue;

                // This filter matches on worker and exam. Only rows for this exam feed the file
                // and name lists below.
                var items = swoeItems.Where(c => c.Item.Exam == examId && duplicatedIds.Contains(c.Item.StationWorker));
                // Repeats inside a single file give only one distinct file name, so they pass the
                // check below and add no message.
                var files = items.Select(c => c.ImportSource.Name).Distinct().ToArray();
                // items cannot be empty here because duplicatedIds is non-empty, so the exam name
                // comes from the first matching row; string.Empty is passed to Return as the
                // fallback.
                var examName = items.FirstOrDefault().Return(x => x.Item.ExamName, string.Empty);
                var workers = items.Select(c => c.Item.StationWorkerName).Distinct();

                if (files.Count() > 1)
                {
                    messages.Add(string.Format("Работники ({0}) назначены в разные ППЭ на один и тот же экзамен - {1} в файлах:\n\t{2}", string.Join(", ", workers.ToArray()), examName, string.Join(", ", files)));
                }
            }

            return messages;
        }


        /// <summary>
        /// Opens a drill-down dialog for the clicked count cell, choosing what to show by the grid
        /// field name.
        /// </summary>
        private void View_OnCellClick(ChooseEntity entity, string fieldName)
        {
            var source = entity as SborDeserializedEntity;
            if (source != null)
            {
                // The row Id is cast to Guid to find its source; a click on a row whose source is
                // gone does nothing.
                DeserializedData deserializedData =
                    DataSourceManager.DeserializedSources.FirstOrDefault(c => c.Source.Id == (System.Guid)source.Id);

                if (deserializedData == null)
                    return;

                // Shared dialog settings; sender details fall back to "---" like the grid row
                // does.
                var viewParams = new ViewObjectsParamsEntity
                                     {
                                         Title = "Просмотр экземпляров объектов",
                                         ObjectsCategory = "Коллекция - ",
                                         DialogInfoTitle = "Файл импорта",
                                         FileName = deserializedData.Source.Name,
                                         ChooseVisible = false,
                                         CodeName =
                                             deserializedData.With(x => x.Sender).Return(
                                                 x => x.CodeName, "---"),
                                         LastImportDate =
                                             deserializedData.With(x => x.Sender).Return(
                                                 x => x.SenderLastImportDate, "---"),
                                         ExportDate =
                                             deserializedData.With(x => x.Sender).Return(
                                                 x => x.ExportDate.ToShortDate(), "---"),
                                         Version =
                                             deserializedData.With(x => x.Sender).Return(
                                                 x => x.Version, "---")
                                     };

                IEnumerable<IImportEntity> itemsSource = null;
                switch (fieldName)
                {
                    case "OY":
                        itemsSource = deserializedData.Data.Schools.OfType<IImportEntity>();
                        break;
                    case "Participants":

                        // Participants get their own dialog, which also needs participant exams
                        // and subjects, and the handler returns without using the generic viewer
                        // below.
                        var participantView =
                            new ImportParticipantsViewPresenter(typeof(Common.Controls.ImportObjectsViewDialog));
                        viewParams.GridInfoTitle = "Участники, содержащиеся в файле импорта";
                        if (deserializedData.Data.Participants.Count == 0)
                            return;

                        // Subjects come from the file when dictionary import is allowed, and
                        // otherwise from the DataSourceManager's data source.
                        var subjectsDto = WizardSettings.AllowImportDictionaries
                                              ? deserializedData.Data.Subjects
                                              : DataSourceManager.DataSource.Subjects;
                        participantView.ShowDialog(deserializedData.Data.Participants, deserializedData.Data.ParticipantsExams,
                                                   subjectsDto,
                                                   viewParams);
                        return;
                    case "Stations":
                        itemsSource = deserializedData.Data.Stations.OfType<IImportEntity>();
                        break;
                    case "StationWorkers":
                        itemsSource = deserializedData.Data.StationWorkers.OfType<IImportEntity>();
                        break;
                    case "Experts":
                        itemsSource = deserializedData.Data.Experts.OfType<IImportEntity>();
                        break;
                    case "Auditoriums":
                        itemsSource = deserializedData.Data.Auditoriums.OfType<IImportEntity>();
                        break;
                    case "Places":
                        itemsSource = deserializedData.Data.Places.OfType<IImportEntity>();
                        break;
                    case "StationWorkerOnStation":
                        // Member-type filter kept in step with the StationWorkerOnStation count
                        // shown in Fill.
                        itemsSource = deserializedData.Data.StationWorkerOnStation.Where(c=>c.Item.WorkerType==RBD.Common.Enums.WorkerType.Member).OfType<IImportEntity>();
                        break;
                    case "Exams":
                        // Exams open the planning exam dialog over the whole file data; an empty
                        // StationsExams list shows nothing.
                        var examsView = new PlanningSelectExamsStepPresenter();
                        viewParams.GridInfoTitle = "Планирование ППЭ на экзамены, содержащиеся в файле импорта";
                        if (deserializedData.Data.StationsExams.Count == 0)
                            return;

                        examsView.ShowDialog(deserializedData.Data, viewParams);
                        return;
                    case "ParticipantsVerbalExamPlacesOnStation":
                        itemsSource = deserializedData.Data.ParticipantsVerbalExamPlacesOnStation.OfType<IImportEntity>();

                        break;
                    case "ParticipantsExamPlacesOnStation":
                        itemsSource = deserializedData.Data.ParticipantsExamPlacesOnStation.OfType<IImportEntity>();

                        break;
                    case "ParticipantsExamsOnStation":
                        itemsSource = deserializedData.Data.ParticipantsExamsOnStation.OfType<IImportEntity>();
                        break;
                    case "StationWorkerOnExam":
                        itemsSource = deserializedData.Data.StationWorkerOnExam.OfType<IImportEntity>();
                        break;
                    case "StationExamAuditory":
                        itemsSource = deserializedData.Data.StationExamAuditory.OfType<IImportEntity>();
                        break;
                    case "ExpertsExams":
                        itemsSource = deserializedData.Data.ExpertsExams.OfType<IImportEntity>();
                        break;
                }

                // An unknown field name leaves itemsSource null, and an empty collection also
                // opens no dialog.
                if (itemsSource == null || !itemsSource.Any())
                    return;

                var view = new CsvObjectsViewPresenter(typeof(Common.Controls.ImportObjectsViewDialog));
                // The grid title joins the category text with the first item's DtoName, since all
                // items of one collection share a type.
                viewParams.GridInfoTitle = string.Format("{0} {1}", viewParams.ObjectsCategory, itemsSource.First().IItem.DtoName);
                view.ShowDialog(itemsSource, viewParams);
            }
        }

        /// <summary>
        /// Maps the checkbox to IsExcluded. Only valid sources are matched, so ticks on invalid
        /// ones change nothing, and SingleOrDefault throws if two valid sources share the Id.
        /// </summary>
        private static void View_OnChoose(object sourceId, bool choose)
        {
            DeserializedData source =
                DataSourceManager.DeserializedSources.SingleOrDefault(c => c.IsValid && c.Source.Id == (System.Guid)sourceId);

            if (source != null)
                source.IsExcluded = !choose;
        }
    }
}
