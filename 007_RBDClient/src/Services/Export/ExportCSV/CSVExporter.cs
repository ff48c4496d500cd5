/*
 * Builds one compressed CSV export archive for each selected exam station (ППЭ). ExportBegin
 * stores the view and the background worker, writes the shared dictionary CSVs and then runs
 * ExportData. ExportData loops over the station ids from ExportItems and narrows each station's
 * exam dates through staffing, admission, decision, seating and laborant checks. For each station
 * that keeps at least one date, it gathers the related records into sets, widening them by the ids
 * they reference, writes one file per entity, packs those files with the dictionaries, locks the
 * dates and adds a journal entry. Skipped dates are shown in dialogs after the loop. FolderPath,
 * ExportItems, ExamIds and ExamDates are read during the export, so they must be set before
 * ExportBegin is called.
 */
namespace RBD.Client.Services.Export.ExportCSV
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using Castle.ActiveRecord;
    using Castle.Core;

    using TORNETOR.Client.Dto;
    using TORNETOR.Client.Dto.Interfaces;

    using LINQtoCSV;

    using NHibernate.Linq;

    using RBD.Client.BL;
    using RBD.Client.Common.Entity;
    using RBD.Client.Domain;
    using RBD.Client.Domain.DtoQueries;
    using RBD.Client.Domain.Participants;
    using RBD.Client.Domain.SeatingQueries;
    using RBD.Client.Extensions;
    using RBD.Client.Forms.Dialogs;
    using RBD.Client.Forms.Dialogs.Export;
    using RBD.Client.Forms.Dialogs.Export.MVP;
    using RBD.Client.Interfaces;
    using RBD.Client.Properties;
    using RBD.Client.Services;
    using RBD.Client.Services.Export;
    using RBD.Client.Services.SeatingServices.Entity;
    using RBD.Common.Enums;
    using RBD.Common.Interfaces;
    using RBD.Resources.Wrapper;

    /// <summary>
    /// The csv exporter.
    /// </summary>
    public class CSVExporter : IExporterData
    {
        #region Константы

        /// <summary>
        /// The export stations dates skip message.
        /// </summary>
        private const string ExportStationsDatesSkipMessage =
            "Для\n{0}\nне были сформированы файлы экспорта, т.к. в данных ППЭ не назначены \"Руководитель ППЭ\" и/или \"Член {1}\" на экзамены";

        /// <summary>
        /// The export stations laborants skip message.
        /// </summary>
        private const string ExportStationsLaborantsSkipMessage =
            "Для\n{0}\nне были сформированы файлы экспорта, т.к. в данных ППЭ не назначены работники ППЭ в должности \"{1}\" в необходимом количестве.";

        /// <summary>
        /// The export stations seating skip message.
        /// </summary>
        private const string ExportStationsSeatingSkipMessage =
            "Экспорт был заблокирован для следующих ППЭ:\n{0} \nтак как данные ППЭ уже имеют рассадку в РЦОИ.";

        /// <summary>
        /// The export station with out decision skip message.
        /// </summary>
        private const string ExportStationWithoutDecisionSkipMessage =
            "Для ППЭ № {0} не были сформированы файлы экспорта,\n т.к. на следующие экзамены не все участники имеют решение:\n\n{1}";

        #endregion

        #region Поля

        /// <summary>
        /// The view.
        /// </summary>
        public IExportView View;

        /// <summary>
        /// Фоновый процесс импорта
        /// </summary>
        private BackgroundWorker BackgroundWorker;

        /// <summary>
        /// Журнал.
        /// </summary>
        private ExportJournal journal;

        #endregion

        #region Протоколы

        /// <summary>
        /// Свойство locker.
        /// </summary>
        protected ILocker Locker
        {
            get
            {
                // Resolved from the container on every access rather than cached, so each call in
                // the station loop, such as IsPPEInSeat and Clear, asks the container again;
                // whether that returns the same instance depends on how ILocker is registered.
                return WinsdorContainer.GetContainer.Resolve<ILocker>();
            }
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Свойство folderPath.
        /// </summary>
        private string folderPath;

        /// <summary>
        /// Свойство exportItems.
        /// </summary>
        private IEnumerable<IExportObjectId> exportItems;

        /// <summary>
        /// Свойство parentForm.
        /// </summary>
        private UserControl parentForm;

        /// <summary>
        /// Свойство folderPath.
        /// </summary>
        public string FolderPath
        {
            // Base folder that receives the finished archive of each station; it is combined with
            // the generated file name both for compressing and for reading the file size into the
            // journal.
            get => folderPath;
            set => folderPath = value;
        }

        /// <summary>
        /// Свойство exportItems.
        /// </summary>
        public IEnumerable<IExportObjectId> ExportItems
        {
            // Each item's Id is taken as a station id, and ExportData produces at most one archive
            // per item.
            get => exportItems;
            set => exportItems = value;
        }

        /// <summary>
        /// Свойство parentForm.
        /// </summary>
        public UserControl ParentForm
        {
            get => parentForm;
            set => parentForm = value;
        }

        /// <summary>
        /// Событие exportSucsess.
        /// </summary>
        private EventHandler exportSucsess = (_, __) => { };

        /// <summary>
        /// Событие exportSucsess.
        /// </summary>
        public event EventHandler ExportSucsess
        {
            add
            {
                // Forwards to the private delegate, which starts as an empty lambda, so the field
                // is never null even when no handler has subscribed.
                this.exportSucsess += value;
            }
            remove
            {
                this.exportSucsess -= value;
            }
        }

        /// <summary>
        /// Свойство type.
        /// </summary>
        private MainTreeType type;

        /// <summary>
        /// Свойство blockTypeSelection.
        /// </summary>
        private bool blockTypeSelection;

        /// <summary>
        /// Свойство type.
        /// </summary>
        public MainTreeType Type
        {
            get => type;
            set => type = value;
        }

        /// <summary>
        /// Свойство blockTypeSelection.
        /// </summary>
        public bool BlockTypeSelection
        {
            get => blockTypeSelection;
            set => blockTypeSelection = value;
        }

        #endregion

        #region Implementation of IExporterData

        /// <summary>
        /// Метод exportBegin.
        /// </summary>
        /// <param name="parentWindow">
        /// Параметр parentWindow типа <see cref="UserControl"/>.
        /// </param>
        /// <param name="view">
        /// Параметр view типа <see cref="IExportDataView"/>.
        /// </param>
        public void ExportBegin(UserControl parentWindow, IExportDataView view)
        {
        }

        /// <summary>
        /// Метод exportBegin.
        /// </summary>
        /// <param name="view">
        /// Параметр view типа <see cref="IExportView"/>.
        /// </param>
        /// <param name="backgroundWorker">
        /// Параметр backgroundWorker типа <see cref="BackgroundWorker"/>.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public List<KeyExportResult> ExportBegin(
            IExportView view,
            BackgroundWorker backgroundWorker)
        {
            // Both values must be stored before anything else runs, because ExportData shows
            // dialogs through View and CancelExport reads BackgroundWorker.
            this.View = view;
            this.BackgroundWorker = backgroundWorker;

            // The dictionaries are written first because every station archive built in ExportData
            // packs these dictionary files next to its own entity files.
            this.ExportDictoanaries();

            return this.ExportData();
        }

        /// <summary>
        /// Свойство userPrincipal.
        /// </summary>
        public IUserPrincipal UserPrincipal
        {
            get
            {
                // Resolved on each access; ExportData reads User from it once per exported station
                // to fill the journal's creator field.
                return WinsdorContainer.GetContainer.Resolve<IUserPrincipal>();
            }
        }

        /// <summary>
        /// Свойство cancelExport.
        /// </summary>
        public bool CancelExport
        {
            get
            {
                // Reads the cancellation flag of the worker passed to ExportBegin, so it can only
                // be used after that overload has stored the worker; before then the field is
                // still null.
                return this.BackgroundWorker.CancellationPending;
            }
        }

        /// <summary>
        /// Метод exportBegin.
        /// </summary>
        /// <param name="view">
        /// Параметр view типа <see cref="IExportView"/>.
        /// </param>
        public void ExportBegin(IExportView view)
        {
            
        }

        

        /// <summary>
        /// Свойство examIds.
        /// </summary>
        private int[] examIds;

        /// <summary>
        /// Свойство examDates.
        /// </summary>
        private string[] examDates;

        /// <summary>
        /// Свойство examIds.
        /// </summary>
        public int[] ExamIds
        {
            // Holds the exam ids chosen by the caller on entry. ExportData overwrites it with a
            // filtered list, so after an export it no longer holds the caller's original
            // selection.
            get => examIds;
            set => examIds = value;
        }

        /// <summary>
        /// Свойство examDates.
        /// </summary>
        public string[] ExamDates
        {
            // Matched by plain string equality against each exam's ExamDate, both when ExamIds is
            // filtered and when per-station dates are checked, so the strings must use the same
            // format.
            get => examDates;
            set => examDates = value;
        }

        #endregion

        #region Методы

        /// <summary>
        /// Метод exportData.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        private List<KeyExportResult> ExportData()
        {
            // Resets the overall progress to zero; the per-station calls further down report
            // progress keyed by the station id, from 2 up to 100.
            ProgressBar.ProgressBarChange<ExportControl>(0);

            // These lists collect one text line per skipped station or date across the whole loop,
            // and are shown together in dialogs only after every station has been processed.
            var skippedStationDates = new List<string>();

            var skippedStationLaborants = new List<string>();

            var skippedStationSeting = new List<string>();

            var skippedStationByChemicalExperts = new List<string>();

            // Replaces ExamIds with the exams that fall on one of the selected ExamDates and whose
            // subject is not IsVoiceQuasi. Every later query is built from this narrowed set.
            this.ExamIds = DatExams.FindAll(ExamIds)
                .Where(x => this.ExamDates.Contains(x.ExamDate) && !x.SubjectCode.IsVoiceQuasi)
                .Select(x => x.ExamGlobalID)
                .ToArray();

            // Declared outside the loop so that the archive name, SetLock and the file-name choice
            // after the session block can still read the dates left for the current station.
            var examDatesForCurPpe = new string[0];

            var wordToFilePpeIds = this.ExportItems.Select(x => x.Id);

            // Each pass handles one station from start to finish: checks, data gathering, file
            // writing, compression, locking and journaling. Any continue drops only that station.
            foreach (var ppeid in wordToFilePpeIds)
            {
                // Fresh sets are created for every station so that no records leak from one
                // station's archive into the next; the sets also drop duplicates returned by
                // overlapping queries.
                var parentMaps = new HashSet<CurrentRegionDto>();
                var governments = new HashSet<GovernmentsDto>();
                var areas = new HashSet<AreasDto>();
                var pCenters = new HashSet<PCentersDto>();
                var stations = new HashSet<StationsDto>();
                var auditoriums = new HashSet<AuditoriumsDto>();
                var places = new HashSet<PlacesDto>();
                var participans = new HashSet<ParticipantsDto>();
                var participantProperties = new HashSet<ParticipantPropertiesDto>();
                var schoolParticipant = new HashSet<SchoolParticipantDto>();
                var participantsExams = new HashSet<ParticipantsExamsDto>();
                var schools = new HashSet<SchoolsDto>();
                var stationWorkers = new HashSet<StationWorkersDto>();
                var stationWorkersSubjects = new HashSet<StationWorkersSubjectsDto>();
                var stationWorkersAccreditations = new HashSet<StationWorkersAccreditationDto>();
                var stationExams = new HashSet<StationsExamsDto>();
                var participantExamsOnstation = new HashSet<ParticipantsExamsOnStationDto>();
                var workerOnstation = new HashSet<StationWorkerOnStationDto>();
                var workerOnExam = new HashSet<StationWorkerOnExamDto>();
                var auditoriumExams = new HashSet<StationExamAuditoryDto>();

                // All database reads for one station run inside one ActiveRecord session scope. A
                // continue inside the block still disposes the scope, because it leaves the using
                // statement.
                using (new SessionScope())
                {
                    // The station's own record is loaded first; the later widening step adds other
                    // stations to this set and skips this one because its id is already present.
                    stations.UnionWith(CSVExportDataProvider.GetStations(ppeid));

                    // SingleOrDefault returns null when the provider yields no row, and throws if
                    // it yields more than one for the id.
                    var currentStation = stations.SingleOrDefault();

                    if (currentStation == null)
                    {
                        // A station id with no record is skipped with no message to the user.
                        continue;
                    }

                    #region разрешаем выгрузку только на даты где указан старший по ППЭ или член ГЭК

                    // Worker position rows for this station across the filtered exams; each row
                    // carries an exam date plus StationManager and AuthorizedGek counts that are
                    // summed per date below.
                    var workerPositionsOnExams = CSVExportDataProvider.GetWorkerPositionsOnExams(ppeid, this.ExamIds);

                    // A date is rejected when either sum over its rows is zero. For example, rows
                    // (StationManager 1, AuthorizedGek 0) and (0, 0) on the same date give sums 1
                    // and 0, so that date is reported as skipped.
                    var wrongDates = workerPositionsOnExams.GroupBy(c => c.ExamDate)
                        .Where(c => c.Sum(x => x.StationManager) == 0 || c.Sum(x => x.AuthorizedGek) == 0).ToList();

                    // Each rejected date adds one line with the station code and the formatted
                    // date; these lines are filled into the first placeholder of
                    // ExportStationsDatesSkipMessage after the loop.
                    wrongDates.ForEach(date => skippedStationDates.Add(string.Format("ППЭ №{0} - {1}", currentStation.StationCodeString, date.Key.ToDateString())));

                    // даты по которым разрешен экспорт
                    examDatesForCurPpe =
                        workerPositionsOnExams.GroupBy(c => c.ExamDate)
                            .Where(
                                c =>
                                c.Sum(x => x.StationManager) > 0 && c.Sum(x => x.AuthorizedGek) > 0)
                            .Select(c => c.Key)
                            .ToArray();

                    // With no date that has both a manager and an authorized GEK member, the
                    // station is dropped; its dates were already added to the skip list just
                    // above.
                    if (examDatesForCurPpe.Length == 0)
                    {
                        continue;
                    }

                    #endregion

                    #region проверяем наличие участников, у которых нет допуска к ГИА

                    // Looks for participants of this station on the filtered exams who lack
                    // admission to the GIA; the query is run for a single-station array.
                    var studentWithoutGiaAllowed = new ParticipantsWithoutGiaAllowed(ExamIds, new[] { ppeid }).Execute();

                    if (studentWithoutGiaAllowed.Any())
                    {
                        // The question names the station by its StationCode, while the skip lists
                        // elsewhere use StationCodeString.
                        var header =
                            $"Часть участников не имеет допуска к ГИА. Продолжить экспорт в ППЭ {currentStation.StationCode} без этих участников?";

                        // One line per participant: the full name and the exam that DatExams.Find
                        // returns for the participant's exam id.
                        var participantMessage =
                            studentWithoutGiaAllowed.Select(
                                x =>
                                $"Участник {x.Surname} {x.Name} {x.SecondName} - {DatExams.Find(x.ExamGlobalID)}").ToList();

                        // Assigned inside the lambda passed to DoInvoke, which shows the dialog on
                        // the view control, and read afterwards to decide whether to go on.
                        DialogResult ans = DialogResult.None;

                        (this.View as UserControl).DoInvoke(
                            () =>
                                {
                                    // Shows the header, the scrollable participant list and a
                                    // caption in a modal dialog owned by the invoking thread.
                                    var result = new ScrollListMessage(
                                        header,
                                        participantMessage,
                                        "Присутствуют участники без допуска к ГИА");

                                    // ShowDialog blocks until the user closes the dialog; the
                                    // result is copied into the captured local.
                                    ans = result.ShowDialog();
                                });

                        // Only Cancel drops the station; any other result, including None, lets
                        // the export of this station carry on.
                        if (ans == DialogResult.Cancel)
                        {
                            continue;
                        }
                    }

                    #endregion

                    #region может еще не приняли решение для участников

                    // This check runs only in VALNOREN mode. A single exam with undecided participants
                    // skips the whole station, not just that exam's date.
                    if (Key.IsValnoren)
                    {
                        // ищем дни по которым есть участники без решения для данного ППЭ
                        var badExamDate = new StationParticpanExamProcessCondition(
                            new[] { ppeid }, ExamIds).Execute().ToDictionary(x => x.ExamGlobalId, x => x.ParticipantCount);

                        // Turns each exam id with undecided participants into a line made of the
                        // exam name and the count of participants without a decision.
                        var badexams =
                            badExamDate.Select(
                                x =>
                                $"{DatExams.Find(x.Key)}  участники без решения {x.Value}")
                                .ToArray();

                        // Runs only when the query returned at least one exam, so stations with
                        // every decision made pass through silently.
                        if (badexams.Any())
                        {
                            (this.View as UserControl).DoInvoke(
                                () =>
                                    {
                                        // Unlike the date and laborant skips, this warning is
                                        // shown at once for each affected station instead of being
                                        // gathered for the end.
                                        MessageBox.Show(
                                            this.ParentForm,
                                            string.Format(
                                                ExportStationWithoutDecisionSkipMessage,
                                                currentStation.StationCode,
                                                string.Join("\n", badexams)),
                                            "ППЭ не будет выгружено",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                                    });
                            // Leaves the station before the seating and laborant checks run, so
                            // none of its dates are exported in this run.
                            continue;
                        }
                    }

                    #endregion

                    #region проверили разрешена ли выгрузка указанных дат в соответствии с рассадкой

                    // Gathers the dates on which the locker reports this station as already
                    // seated.
                    var excludedExamDatesBySeating = new List<string>();

                    // Asks IsPPEInSeat once per remaining date and keeps the dates for which it
                    // returns true.
                    examDatesForCurPpe.ToList().Where(x => Locker.IsPPEInSeat(ppeid, x)).ForEach(excludedExamDatesBySeating.Add);

                    // Seated dates are removed but the station itself goes on with its other
                    // dates; only the removed dates are reported.
                    if (excludedExamDatesBySeating.Any())
                    {
                        // Except removes the seated dates from the remaining ones; for example,
                        // remaining dates A, B, C with B seated leaves A and C.
                        examDatesForCurPpe = examDatesForCurPpe.Except(excludedExamDatesBySeating).ToArray();

                        // Looks up the exam entries on the removed dates so that the report can
                        // list their names rather than raw dates.
                        var dates =
                            DatExams.FindDates(
                                x => excludedExamDatesBySeating.Contains(x.ExamDate));

                        // Adds one block per station: the station code followed by the names of
                        // the blocked exams separated by commas and line breaks; it fills
                        // ExportStationsSeatingSkipMessage.
                        skippedStationSeting.Add(
                            string.Format(
                                "ППЭ {0}:\n {1}",
                                currentStation.StationCodeString,
                                string.Join(",\n", dates.Select(x => x.Name).ToArray()))
                            );
                    }

                    #endregion

                    // проверяем на достаточное количество лаборантов
                    var laborantNotExeptions = new List<string>();

                    // Checks each remaining date on its own, because the worker seating is
                    // calculated per day.
                    foreach (var examDate in examDatesForCurPpe)
                    {
                        // Takes every exam on that date from DatExams, not only the ids in
                        // ExamIds, so the seating calculation sees the station's whole exam day.
                        var exams = DatExams.FindAll().Where(x => x.ExamDate == examDate).Select(x => x.ExamGlobalID).ToArray();

                        // Runs the worker seating calculation for this station alone with that
                        // day's exams; the result is keyed by station id.
                        var result = SWorkersSeatingAlgorithms.CalculateSeat(new[] { ppeid }, exams, this.View.ParentForm);

                        // The ContainsKey guard keeps the indexer from throwing when the
                        // calculation returned nothing for this station; a date with no entry is
                        // treated as having enough laborants.
                        if (result.Stations.ContainsKey(ppeid)
                            && result.Stations[ppeid].Auditory.Any(c => c.LaborantsNotEnough > 0))
                        {
                            // The figure in brackets is the total shortage over all auditoriums;
                            // for example, auditoriums missing 1 and 2 laborants give "(Необходимо
                            // 3)".
                            skippedStationLaborants.Add(
                                $"ППЭ №{currentStation.StationCodeString} - {examDate.ToDateString()} (Необходимо {result.Stations[ppeid].Auditory.Sum(x => x.LaborantsNotEnough)})");
                            // Only the dates are recorded here; they are removed together after
                            // the loop so that the array being iterated is not changed while the
                            // loop runs.
                            laborantNotExeptions.Add(examDate);
                        }
                    }

                    // Drops every date that lacked laborants; the dates kept are the ones that
                    // passed every check above.
                    examDatesForCurPpe = examDatesForCurPpe.Except(laborantNotExeptions).ToArray();

                    // When the seating and laborant checks removed every date, no archive is built
                    // for this station.
                    if (examDatesForCurPpe.Length == 0)
                    {
                        continue;
                    }

                    #region сохраняем файл

                    // Заполняем таблицы
                    parentMaps.UnionWith(CSVExportDataProvider.GetCurrentRegion());

                    // Station-level progress starts at 2 percent and rises as each group of tables
                    // is loaded.
                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 2);

                    // The exams actually exported for this station: ids from ExamIds on a date
                    // that passed every check, again without IsVoiceQuasi subjects. Every per-exam
                    // query below uses this array.
                    var examsFilet = DatExams.FindAll(ExamIds).Where(x => examDatesForCurPpe.Contains(x.ExamDate) && !x.SubjectCode.IsVoiceQuasi).Select(x => x.ExamGlobalID).ToArray();

                    // Workers are loaded first because their ids drive the subject and
                    // accreditation queries, and their school and government references feed the
                    // widening steps.
                    stationWorkers.UnionWith(CSVExportDataProvider.GetStationWorkers(ppeid, examsFilet));

                    // Taking the ids from the set means each worker id is passed once, even if the
                    // query returned duplicates.
                    var workerIds =
                        stationWorkers.Select(c => c.DtoID)
                            .ToArray();

                    // Subjects and accreditations are loaded by worker id, so they cover exactly
                    // the workers found for the exported exams.
                    stationWorkersSubjects.UnionWith(
                        CSVExportDataProvider.GetStationWorkersSubjects(workerIds));

                    stationWorkersAccreditations.UnionWith(
                        CSVExportDataProvider.GetStationWorkersAccreditations(workerIds));

                    // Governments of the station itself; further governments are added from
                    // accreditations just below and from schools, stations and workers later.
                    governments.UnionWith(CSVExportDataProvider.GetGovernments(ppeid));

                    // Only accreditations with a Government value contribute, and the resulting
                    // entities are turned into DTOs before being merged.
                    var workersGovernments = RbdGovernments.FindAllByIds(
                        stationWorkersAccreditations.Where(c => c.Government.HasValue).Select(c => c.Government.Value)
                            .ToArray());

                    governments.UnionWith(workersGovernments.ToDto().ToArray());

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 10);

                    // Auditoriums and places belonging to the station are loaded by station id
                    // alone, not by exam.
                    auditoriums.UnionWith(CSVExportDataProvider.GetAuditoriums(ppeid));

                    places.UnionWith(CSVExportDataProvider.GetPlaces(ppeid));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 15);

                    // Participants, their school links and their exam registrations are all
                    // limited to the exported exams of this station.
                    participans.UnionWith(CSVExportDataProvider.GetParticipants(ppeid, examsFilet));

                    schoolParticipant.UnionWith(CSVExportDataProvider.GetSchoolParticipant(ppeid, examsFilet));

                    participantsExams.UnionWith(CSVExportDataProvider.GetParticipantsExams(ppeid, examsFilet));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 20);

                    schools.UnionWith(CSVExportDataProvider.GetSchools(ppeid, examsFilet));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 25);

                    // Station exam rows are also what the archive name later draws its dates from,
                    // once the session block has closed.
                    stationExams.UnionWith(CSVExportDataProvider.GetStationExams(ppeid, examsFilet));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 30);

                    // On-station participant and worker rows can point to other stations; their
                    // Station ids are collected in the widening step below.
                    participantExamsOnstation.UnionWith(
                        CSVExportDataProvider.GetParticipantExamsOnStation(ppeid, examsFilet));

                    workerOnstation.UnionWith(CSVExportDataProvider.GetStationWorkerOnStation(ppeid, examsFilet));

                    workerOnExam.UnionWith(CSVExportDataProvider.GetStationWorkerOnExam(ppeid, examsFilet));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 35);

                    // Auditorium exam rows are loaded before the auditorium widening because their
                    // surrogate keys are one of the sources for it.
                    auditoriumExams.UnionWith(CSVExportDataProvider.GetAuditoriumExams(ppeid, examsFilet));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 40);

                    // Collects every auditorium key referenced by places or auditorium exams, then
                    // removes keys already loaded, so only missing auditoriums are fetched.
                    var surrogatePlaces = new HashSet<AuditoriumSurrogateKey>();
                    surrogatePlaces.UnionWith(places.Select(c => c.AuditoriumSurrogateKey));
                    surrogatePlaces.UnionWith(
                        auditoriumExams.Select(c => c.AuditoriumSurrogateKey));

                    // Removing the known keys means, for example, that references to auditoriums
                    // X, Y and Z with X already loaded fetch only Y and Z.
                    surrogatePlaces.ExceptWith(auditoriums.Select(c => c.AuditoriumSurrogateKey));

                    // This must run before the station widening, because auditoriums added here
                    // may belong to other stations that then have to be exported too.
                    auditoriums.UnionWith(
                        new AuditoriumsDtoQuery().FindAllBySurrogateKeys(surrogatePlaces));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 45);

                    // Gathers every station id referenced by auditoriums, worker and participant
                    // placements and station exams, so the archive holds the stations those rows
                    // point to.
                    var stationsId = new HashSet<Guid>();
                    stationsId.UnionWith(auditoriums.Select(c => c.Station));
                    stationsId.UnionWith(workerOnstation.Select(c => c.Station));
                    stationsId.UnionWith(participantExamsOnstation.Select(c => c.Station));
                    stationsId.UnionWith(workerOnExam.Select(c => c.Station));
                    stationsId.UnionWith(stationExams.Select(c => c.Station));

                    // Stations already in the set, including the current one, are removed from the
                    // list to fetch.
                    stationsId.ExceptWith(stations.Select(c => c.DtoID));

                    // выгрузка ППЭ для ППЭ
                    stations.UnionWith(
                        RbdStations.FindAllByIds(stationsId.ToArray()).ToDto());

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 50);

                    // Schools are widened only after the stations, because stations now in the set
                    // add their own School references.
                    var schoolsId = new HashSet<Guid>();
                    // SchoolRegistration is added for every participant, while SchoolOutcoming and
                    // the worker and station schools are added only when they have a value.
                    schoolsId.UnionWith(participans.Select(c => c.SchoolRegistration));
                    schoolsId.UnionWith(
                        participans.Where(c => c.SchoolOutcoming.HasValue)
                            .Select(c => c.SchoolOutcoming.Value));
                    schoolsId.UnionWith(schoolParticipant.Select(c => c.School));
                    schoolsId.UnionWith(
                        stationWorkers.Where(c => c.School.HasValue)
                            .Select(c => c.School.Value));
                    schoolsId.UnionWith(
                        stations.Where(c => c.School.HasValue)
                            .Select(c => c.School.Value));

                    // Schools already loaded for the station's participants are not fetched again.
                    schoolsId.ExceptWith(schools.Select(c => c.DtoID));

                    // выгрузка ОО для ППЭ
                    schools.UnionWith(
                        RbdSchools.FindAllByIds(
                            schoolsId.ToArray()).ToDto());

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 55);

                    // Centers are taken only from stations that have a PCenter value, using the
                    // widened station set.
                    var pCenterId = new HashSet<Guid>();
                    pCenterId.UnionWith(
                        stations.Where(c => c.PCenter.HasValue)
                                .Select(c => c.PCenter.Value));

                    // Получение ПЦ
                    pCenters.UnionWith(RbdPCenters.FindAllByIds(pCenterId));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 58);

                    // Areas come from the widened school and station sets, so this step has to
                    // follow both widening steps above.
                    var areaId = new HashSet<Guid>();
                    areaId.UnionWith(
                        schools.Select(c => c.Area));
                    areaId.UnionWith(
                        stations.Select(c => c.Area));

                    // Получение районов
                    areas.UnionWith(RbdAreas.FindAllByIds(areaId));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 60);

                    // Governments are collected last because they depend on the widened schools
                    // and stations and on the workers.
                    var governmentsId = new HashSet<Guid>();
                    governmentsId.UnionWith(
                        schools.Select(c => c.Government));
                    governmentsId.UnionWith(
                        stations.Select(c => c.Government));
                    governmentsId.UnionWith(
                        stationWorkers.Where(c => c.Government.HasValue)
                            .Select(c => c.Government.Value));

                    // Governments already loaded from the station and from accreditations are
                    // excluded before the fetch.
                    governmentsId.ExceptWith(
                        governments.Select(c => c.DtoID));

                    // Получение ОГВ образования
                    governments.UnionWith(
                        RbdGovernments.FindAllByIds(
                            governmentsId.ToArray()).ToDto());

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 70);

                    // сохраняем файл
                    WriteCsvArray(parentMaps, this.EntityFileName("CurrentRegion", ppeid));
                    WriteCsvArray(governments, this.EntityFileName("Governments", ppeid));
                    WriteCsvArray(areas, this.EntityFileName("Areas", ppeid));
                    WriteCsvArray(pCenters, this.EntityFileName("PCenters", ppeid));
                    WriteCsvArray(stations, this.EntityFileName("Stations", ppeid));
                    WriteCsvArray(auditoriums, this.EntityFileName("Auditoriums", ppeid));
                    WriteCsvArray(places, this.EntityFileName("Places", ppeid));
                    WriteCsvArray(participans, this.EntityFileName("Participants", ppeid));
                    WriteCsvArray(schoolParticipant, this.EntityFileName("SchoolParticipant", ppeid));
                    WriteCsvArray(participantsExams, this.EntityFileName("ParticipantsExams", ppeid));
                    WriteCsvArray(schools, this.EntityFileName("Schools", ppeid));
                    WriteCsvArray(stationWorkers, this.EntityFileName("StationWorkers", ppeid));
                    WriteCsvArray(stationWorkersSubjects, this.EntityFileName("StationWorkersSubjects", ppeid));
                    WriteCsvArray(stationWorkersAccreditations, this.EntityFileName("StationWorkersAccreditation", ppeid));
                    WriteCsvArray(stationExams, this.EntityFileName("StationExams", ppeid));
                    WriteCsvArray(participantExamsOnstation, this.EntityFileName("ParticipantExamsOnStation", ppeid));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 75);

                    WriteCsvArray(workerOnstation, this.EntityFileName("StationWorkerOnStation", ppeid));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 80);

                    // Clears AuditoriumCode on each worker-on-exam DTO in the set before writing,
                    // so that column is written empty; the objects themselves are changed, not
                    // copies.
                    foreach (var worker in workerOnExam)
                    {
                        worker.AuditoriumCode = null;
                    }

                    // Written after the blanking loop, so the file never carries the auditorium
                    // code of these rows.
                    WriteCsvArray(workerOnExam, this.EntityFileName("StationWorkerOnExam", ppeid));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 85);

                    WriteCsvArray(auditoriumExams, this.EntityFileName("AuditoriumExams", ppeid));

                    ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 90);

                    // свойства участников
                    var participantsIds = participans.Select(x => x.DtoID).ToArray();

                    participantProperties.UnionWith(
                        CSVExportDataProvider.GetParticipantProperties(participantsIds));

                    // Written last among the entity files; the order of the writes does not matter
                    // to Compress, which receives its own list of names.
                    WriteCsvArray(participantProperties, this.EntityFileName("ParticipantProperties", ppeid));

                    #endregion
                }

                // Runs after the session scope has closed and takes the distinct parsed dates of
                // the exams referenced by the station's exam rows.
                var examsDates = DatExams.FindAll().Where(c => stationExams.Select(x => x.Exam).Contains(c.ExamGlobalID))
                    .Select(c => c.ExamDateParsed).Distinct().ToArray();

                // The name is built from the station id, the region code, the dates joined by ';'
                // and the distribution type from configuration. Control reaches this line only
                // with remaining dates, so the joined dates are used.
                var fileName = FolderService().CSVExportDestFileName(ppeid, Key.RegionCode, examDatesForCurPpe.Length == 0 ? string.Empty : string.Join(";", examsDates), ConfigService().DistribType);

                // Packs the twelve dictionary files and the twenty entity files of this station
                // into one archive under FolderPath with the name above. The dictionary names are
                // passed again as separate trailing arguments, and their use there belongs to the
                // ICompressFiles implementation.
                Compress.Compress(
                    new[]
                        {
                            this.DictionaryFileName("Subjects"),
                            this.DictionaryFileName("Waves"),
                            this.DictionaryFileName("Exams"),
                            this.DictionaryFileName("Study"),
                            this.DictionaryFileName("SWorkerPositions"),
                            this.DictionaryFileName("SWorkerRoles"),
                            this.DictionaryFileName("DocumentTypes"),
                            this.DictionaryFileName("ParticipantCategories"),
                            this.DictionaryFileName("TownTypes"),
                            this.DictionaryFileName("SchoolProperties"),
                            this.DictionaryFileName("OrganizatorRoles"),
                            this.DictionaryFileName("Citizenship"),
                            this.EntityFileName("CurrentRegion", ppeid),
                            this.EntityFileName("Governments", ppeid),
                            this.EntityFileName("Areas", ppeid),
                            this.EntityFileName("PCenters", ppeid),
                            this.EntityFileName("Stations", ppeid),
                            this.EntityFileName("Auditoriums", ppeid),
                            this.EntityFileName("Places", ppeid),
                            this.EntityFileName("Participants", ppeid),
                            this.EntityFileName("ParticipantProperties", ppeid),
                            this.EntityFileName("SchoolParticipant", ppeid),
                            this.EntityFileName("ParticipantsExams", ppeid),
                            this.EntityFileName("Schools", ppeid),
                            this.EntityFileName("StationWorkers", ppeid),
                            this.EntityFileName("StationWorkersSubjects", ppeid),
                            this.EntityFileName("StationExams", ppeid),
                            this.EntityFileName("ParticipantExamsOnStation", ppeid),
                            this.EntityFileName("StationWorkerOnStation", ppeid),
                            this.EntityFileName("StationWorkerOnExam", ppeid),
                            this.EntityFileName("StationWorkersAccreditation", ppeid),
                            this.EntityFileName("AuditoriumExams", ppeid),
                        },
                    this.FolderPath,
                    fileName,
                    this.DictionaryFileName("Subjects"),
                    this.DictionaryFileName("Waves"),
                    this.DictionaryFileName("Exams"),
                    this.DictionaryFileName("Study"),
                    this.DictionaryFileName("SWorkerPositions"),
                    this.DictionaryFileName("SWorkerRoles"),
                    this.DictionaryFileName("DocumentTypes"),
                    this.DictionaryFileName("ParticipantCategories"),
                    this.DictionaryFileName("TownTypes"),
                    this.DictionaryFileName("SchoolProperties"),
                    this.DictionaryFileName("OrganizatorRoles"),
                    this.DictionaryFileName("Citizenship"));

                // The dates are locked only after the archive has been built, so a station dropped
                // by any continue above never has dates locked; the locker is then cleared before
                // the next station.
                RbdStationsExams.SetLock(ppeid, examDatesForCurPpe);
                Locker.Clear();
                // Marks this station's progress as complete before the journal entry is written.
                ProgressBar.ProgressBarChange<ExportControl>(ppeid.ToString(), 100);

                // save to journal
                this.journal = new ExportJournal();
                var user = this.UserPrincipal.User;
                // A missing user does not stop the journal; the creator is then recorded as
                // "undefined".
                this.journal.CreatorFIO = user != null ? user.UserName : "undefined";
                this.journal.ExportDate = DateTimeService.Now;
                this.journal.ReceiverType = this.View.Receiver;

                // Points at the archive just written; its name goes into the journal with a ".dat"
                // suffix added and its length gives the recorded size.
                var file = new FileInfo(Path.Combine(this.FolderPath, fileName));
                this.journal.ExportFileName = string.Format("{0}.dat", file.Exists ? file.Name : "undefined");
                this.journal.ExportResult = JournalResultEnum.Success;
                this.journal.ExportFileSize = file.Length;

                // The station is read again by id to record its code and name as the receiver.
                var station = RbdStations.Find(ppeid);
                this.journal.ReceiverId = ppeid;
                this.journal.ReceiverCode = station.StationCode;
                this.journal.ReceiverName = station.StationName;

                // The counts come from the final, widened sets, so for example StationsCount
                // includes the other stations pulled in by references, not only the exported one.
                this.journal.MOYOCount = governments.Count;
                this.journal.YOCount = schools.Count;
                this.journal.ParticipantsCount = participans.Count;
                this.journal.StationsCount = stations.Count;
                this.journal.StationWorkersCount = stationWorkers.Count;

                ExportJournal.InsertEntryInJournal(this.journal);
            }

            // Each non-empty list is shown once, in a single dialog that joins all its lines,
            // after every station has been handled.
            if (skippedStationDates.Any())
            {
                (this.View as UserControl).DoInvoke(
                    () =>
                        {
                            // The second placeholder of the message is filled from the resource
                            // wrapper's GEK string.
                            MessageBox.Show(
                                this.ParentForm,
                                string.Format(
                                    ExportStationsDatesSkipMessage,
                                    string.Join("\n", skippedStationDates.ToArray()),
                                    Resource.GEK),
                                "Не все даты экзаменов были выгружены",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        });
            }

            // Uses the same laborant message template, with the Secretary position description as
            // the missing role.
            if (skippedStationLaborants.Any())
            {
                (this.View as UserControl).DoInvoke(
                    () =>
                        {
                            MessageBox.Show(
                                this.ParentForm,
                                string.Format(
                                    ExportStationsLaborantsSkipMessage,
                                    string.Join("\n", skippedStationLaborants.ToArray()),
                                    WorkerPositionCode.Secretary.GetDescription()),
                                "Не все даты экзаменов были выгружены",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        });
            }

            // Uses the same laborant template as above, naming the ChemicalExpert position
            // instead.
            if (skippedStationByChemicalExperts.Any())
            {
                (this.View as UserControl).DoInvoke(
                    () =>
                        {
                            MessageBox.Show(
                                this.ParentForm,
                                string.Format(
                                    ExportStationsLaborantsSkipMessage,
                                    string.Join("\n", skippedStationByChemicalExperts.ToArray()),
                                    WorkerPositionCode.ChemicalExpert.GetDescription()),
                                "Не все даты экзаменов были выгружены",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        });
            }

            // Lists the stations and exam names whose dates were dropped because the station is
            // already seated.
            if (skippedStationSeting.Any())
            {
                (this.View as UserControl).DoInvoke(
                    () =>
                        {
                            MessageBox.Show(
                                this.ParentForm,
                                string.Format(
                                    ExportStationsSeatingSkipMessage,
                                    string.Join("\n", skippedStationSeting.ToArray())),
                                "Не все даты экзаменов были выгружены",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        });
            }

            // The result list always holds one success entry, whatever stations or dates were
            // skipped; skipped items are reported only through the dialogs above.
            var dataForReturnResult =
                new List<KeyExportResult> { new KeyExportResult { ExportResult = ExportResult.Succesess } };

            return dataForReturnResult;
        }

        /// <summary>
        /// Метод exportDictoanaries.
        /// </summary>
        private void ExportDictoanaries()
        {
            // Each dictionary is written once per export into the shared dictionary folder, and
            // every station archive created afterwards reuses these files.
            WriteCsvArray(CSVExportDataProvider.Subjects(), this.DictionaryFileName("Subjects"));
            WriteCsvArray(CSVExportDataProvider.Waves(), this.DictionaryFileName("Waves"));
            WriteCsvArray(CSVExportDataProvider.Exams(), this.DictionaryFileName("Exams"));
            WriteCsvArray(CSVExportDataProvider.SWorkerPositions(), this.DictionaryFileName("SWorkerPositions"));
            WriteCsvArray(CSVExportDataProvider.SWorkerRoles(), this.DictionaryFileName("SWorkerRoles"));
            WriteCsvArray(CSVExportDataProvider.DocumentTypes(), this.DictionaryFileName("DocumentTypes"));
            WriteCsvArray(CSVExportDataProvider.ParticipantCategories(), this.DictionaryFileName("ParticipantCategories"));
            WriteCsvArray(CSVExportDataProvider.TownTypes(), this.DictionaryFileName("TownTypes"));
            WriteCsvArray(CSVExportDataProvider.SchoolProperties(), this.DictionaryFileName("SchoolProperties"));
            WriteCsvArray(CSVExportDataProvider.Study(), this.DictionaryFileName("Study"));
            WriteCsvArray(CSVExportDataProvider.OrganizatorRoles(), this.DictionaryFileName("OrganizatorRoles"));
            WriteCsvArray(CSVExportDataProvider.Citizenship(), this.DictionaryFileName("Citizenship"));
            WriteCsvArray(CSVExportDataProvider.ExpertCategories(), this.DictionaryFileName("ExpertCategories"));
        }

        /// <summary>
        /// Метод writeCsvArray.
        /// </summary>
        /// <param name="list">
        /// Параметр list типа <see cref="IEnumerable"/>.
        /// </param>
        /// <param name="fname">
        /// Параметр fname типа <see cref="string"/>.
        /// </param>
        private static void WriteCsvArray<T>(IEnumerable<T> list, string fname)
        {
            // A new LINQtoCSV context and description are built per file, so every file is written
            // with the same settings.
            var context = new CsvContext();
            // UTF-8 without a byte-order mark, '#' as the separator, no header row, and only
            // properties that carry CsvColumn attributes are written; the format of every entity
            // and dictionary file is decided here.
            var description = new CsvFileDescription
                              {
                                  TextEncoding = new UTF8Encoding(false),
                                  DontQuteEmties = true,
                                  SeparatorChar = '#',
                                  FirstLineHasColumnNames = false,
                                  EnforceCsvColumnAttribute = true
                              };
            // A null list is replaced by an empty one, so the file is still created, with no rows.
            context.Write(list ?? new List<T>(), fname, description);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Метод dictionaryFileName.
        /// </summary>
        /// <param name="entity">
        /// Параметр entity типа <see cref="string"/>.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string DictionaryFileName(string entity)
        {
            // The region code and entity name are appended straight onto the folder's FullName
            // with no separator added; for example, region code 77 and entity Subjects give a name
            // ending in "77_Subjects.cs_".
            return $"{FolderService().CSVExportDictionaryFolder().FullName}{Key.RegionCode}_{entity}.cs_";
        }

        /// <summary>
        /// Метод entityFileName.
        /// </summary>
        /// <param name="entity">
        /// Параметр entity типа <see cref="string"/>.
        /// </param>
        /// <param name="ppeId">
        /// Параметр ppeId типа <see cref="Guid"/>.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string EntityFileName(string entity, Guid ppeId)
        {
            // Each station gets its own folder named from its id string, so entity files of
            // different stations never overwrite each other, while the dictionary files stay
            // shared.
            return $"{FolderService().CSVExportEntityFolder(ppeId.ToString()).FullName}{Key.RegionCode}_{entity}.cs_";
        }

        #endregion

        #region Services

        /// <summary>
        /// Свойство compress.
        /// </summary>
        private static ICompressFiles Compress
        {
            get
            {
                // Like the other service members below, this is resolved from the container on
                // every access; nothing is cached in the exporter.
                return WinsdorContainer.GetContainer.Resolve<ICompressFiles>();
            }
        }

        /// <summary>
        /// Свойство progressBar.
        /// </summary>
        private static IProgressBarService ProgressBar
        {
            get
            {
                // Static, so progress reporting goes through whatever IProgressBarService the
                // container returns at each call.
                return WinsdorContainer.GetContainer.Resolve<IProgressBarService>();
            }
        }

        /// <summary>
        /// Свойство key.
        /// </summary>
        public IKeyCode Key
        {
            get
            {
                // Supplies the region code used in every file name and the IsValnoren flag that
                // decides whether the decision check runs.
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Метод folderService.
        /// </summary>
        /// <returns>
        /// The <see cref="IFolderService"/>.
        /// </returns>
        private static IFolderService FolderService()
        {
            // Provides the dictionary folder, the per-station entity folders and the archive file
            // name.
            return WinsdorContainer.GetContainer.Resolve<IFolderService>();
        }

        /// <summary>
        /// Метод configService.
        /// </summary>
        /// <returns>
        /// The <see cref="IConfigService"/>.
        /// </returns>
        private static IConfigService ConfigService()
        {
            // Read only for DistribType, which becomes part of each archive's file name.
            return WinsdorContainer.GetContainer.Resolve<IConfigService>();
        }

        /// <summary>
        /// Свойство resource.
        /// </summary>
        protected static IWrapper Resource
        {
            get
            {
                // Supplies the GEK text placed into the date-skip message.
                return WinsdorContainer.GetContainer.Resolve<IWrapper>();
            }
        }

        /// <summary>
        /// Свойство dateTimeService.
        /// </summary>
        protected static IDateTimeService DateTimeService
        {
            get
            {
                // Gives the export timestamp stored in each journal entry.
                return WinsdorContainer.GetContainer.Resolve<IDateTimeService>();
            }
        }

        #endregion
    }
}
