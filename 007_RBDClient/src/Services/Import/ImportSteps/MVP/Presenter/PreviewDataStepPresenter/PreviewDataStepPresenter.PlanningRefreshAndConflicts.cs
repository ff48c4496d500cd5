/*
 * Refreshes the planning preview of an import step and builds the planning-conflict texts the view
 * shows. RefreshPlanning first corrects station-exam deletions. It then handles each grid in turn
 * (planning, OY, participants, stations, station workers, experts): it refreshes the grid's
 * filter, asks for a source and passes any non-null source to the view. Only when a planning
 * source comes back does it recount exams, check auditorium places and rebuild the conflict
 * messages through UpdatePlanningConflicts. That method runs the format checkers and writes each
 * group of findings into its own view property, skipping several checks when the sender is MVD.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter {
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Base;
    using Common;
    using RBD.Client.Common.Entity;
    using Common.Entities.ControlEntities;
    using Common.Entities.ImportEntities;
    using DataSource;
    using DataSource.FormatCheckers;
    using Executors.Correctors;
    using TORNETOR.Client.Dto;
    using Interface;
    using MVP;
    using RBD.Client.MVP;
    using RBD.Client.Services.Import.Executors;
    using RBD.Common.Enums;

    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep> {
        /// <summary>
        /// Обновляет участников на планируемых экзаменах
        /// </summary>
        private void RefreshPlanning(bool force) {
            // The tab is disabled only when there are more than 5000 participants, so 5001
            // disables it and 5000 does not. It is re-enabled unconditionally at the end of the
            // method.
            if (DataSourceManager.DataSource.Participants.Count > 5000)
                View.EnableDisableTab(false);

            // This correction runs before any filter or source is refreshed, so every grid below
            // is built after it.
            PlanningCorrector.FixStationExamsDeletion();

            // A forced refresh skips the planning filter refresh, while the filters of the other
            // grids below are refreshed whether or not force is set.
            if (!force)
                RefreshPlanningFilter();
            // When this returns null, the view keeps its planning source, and the exam count,
            // auditorium check and conflict messages are not updated in this pass.
            var planningSource = GetPlanningSource(force);
            if (planningSource != null) {
                View.SetPlanningSource(planningSource);
                // Order matters here: the exam counts and the auditorium fact-place check run
                // before the conflict texts are rebuilt from the current data.
                UpdatePlanningExamsCount();
                StationsCorrector.CheckAuditoriumFactPlaces(DataSource);
                UpdatePlanningConflicts();
                // Pumping view events after each source is set lets the view process pending
                // events between the heavier steps.
                View.ProcessEvents();
            }

            RefreshOYFilter();
            // Every source getter after the planning one receives the same force flag and a false
            // second argument.
            var OYSource = GetOYSource(force, false);
            if (OYSource != null) {
                View.SetOYSource(OYSource);
                View.ProcessEvents();
            }

            RefreshParticipantsFilter();
            var participantsSource = GetParticipantsSource(force, false);
            if (participantsSource != null) {
                View.SetParticipantSource(participantsSource);
                View.ProcessEvents();
            }

            RefreshStationsFilter();
            var stationsSource = GetStationsSource(force, false);
            if (stationsSource != null) {
                View.SetStationSource(stationsSource);
                View.ProcessEvents();
            }

            RefreshStationWorkersFilter();
            var stationWorkersSource = GetStationWorkersSource(force, false);
            if (stationWorkersSource != null) {
                View.SetStationWorkersSource(stationWorkersSource);
                View.ProcessEvents();
            }


            RefreshExpertsFilter();
            var expertsSource = GetExpertsSource(force, false);
            if (expertsSource != null) {
                View.SetExpertsSource(expertsSource);
                View.ProcessEvents();
            }
            // Runs even when the tab was never disabled, so the tab always ends up enabled.
            View.EnableDisableTab(true);
        }

        /// <summary>
        /// Обновляет информация о конфликтах в планировании
        /// </summary>
        private void UpdatePlanningConflicts() {
            // For the MVD sender an empty set stands in for the check, so no header and no lines
            // are added. Each tuple holds the station, the exam date text and the number of
            // participants over capacity.
            var overLoad =WizardSettings.Sender != ImportSenderType.MVD
                ? new ParticipantsExamsOnStationFormatChecker().CheckParticipantsPlannedMoreThanVolume()
                : new HashSet<Tuple<StationsDto, string, int>>();

            // One builder collects the standard overload, the verbal overload and the exam-form
            // violations into a single participant message. A header appears only when its set is
            // non-empty, and each finding follows it as an indented line.
            var stringBuilder = new StringBuilder();
            if (overLoad.Count > 0) {
                stringBuilder.AppendLine("* Распланировано участников больше чем вместимость ППЭ:");
            }

            foreach (var item in overLoad) {
                stringBuilder.AppendLine(string.Format("    ППЭ: {0}; Дата экзамена: {1}; Превышение вместимости на: {2}", item.X1.StationCodeString, item.X2, item.X3));
            }

            // The verbal-exam check repeats the standard one with the same tuple shape, on a new
            // checker instance.
            var OverLoadVerbal = WizardSettings.Sender != ImportSenderType.MVD
                ? new ParticipantsExamsOnStationFormatChecker().CheckParticipantsPlannedMoreThanVolumeVerbal()
                : new HashSet<Tuple<StationsDto, string, int>>();

            if (OverLoadVerbal.Count > 0) {
                stringBuilder.AppendLine("* Распланировано участников на устный экзамен больше чем вместимость ППЭ:");
            }

            foreach (var item in OverLoadVerbal) {
                stringBuilder.AppendLine(string.Format("    ППЭ: {0}; Дата экзамена: {1}; Превышение вместимости на: {2}", item.X1.StationCodeString, item.X2, item.X3));

            }
            //Обработка формата формы проведения экзамена

            if (WizardSettings.Sender != ImportSenderType.MVD && !ServicesPresenter.Key.IsSchool)
            {

                // The exam-form check runs only when the sender is not MVD and
                // ServicesPresenter.Key.IsSchool is false. Each violation carries the station, the
                // exam (subject and date), the exam form shown through its description, and the
                // seat shortage.
                var participantsExamsOnStationFormatChecker = new ParticipantsExamsOnStationFormatChecker();
                var violations = participantsExamsOnStationFormatChecker.CheckParticipantsPlannedGveFormat();
                if (violations.Count > 0)
                {
                    stringBuilder.AppendLine(
                        "* Несоответствие формы экзамена назначенных аудиторий форме экзамена распределенных участников в ППЭ:");
                }

                foreach (var item in violations)
                {
                    stringBuilder.AppendLine(string.Format("    ППЭ: {0}; Экзамен: {1} ({2}) {3}; Нехватка мест: {4}", item.X1.StationCodeString, item.X2.SubjectDto.SubjectName, item.X2.ExamDate, item.X3.GetDescription(), item.X4));
                }
            }

            // If every set above is empty, the message becomes an empty string.
            View.ParticipantsPlanningConflictsMessage = stringBuilder.ToString();

            // Each tuple holds the station, the date and the number of managers assigned to that
            // station on that date.
            var stationWokersOverLoad = WizardSettings.Sender != ImportSenderType.MVD
                ? new StationWorkerOnExamFormatChecker().CheckWorkersStationManagersOverload()
                : new HashSet<Tuple<StationsDto, string, int>>();

            // A fresh builder is used for each view message so that lines from the previous group
            // do not leak into it.
            stringBuilder = new StringBuilder();
            if (stationWokersOverLoad.Count > 0) {
                stringBuilder.AppendLine("* В ППЭ распределено несколько руководителей на дату:");
            }
            foreach (var item in stationWokersOverLoad) {
                stringBuilder.AppendLine(string.Format("    ППЭ: {0}; Дата экзамена: {1}; Руководителей: {2}", item.X1.StationCodeString, item.X2, item.X3));
            }
            View.WorkersPlanningConflictsMessage = stringBuilder.ToString();


            // Each tuple lists one worker with a date, the stations and the positions involved.
            // Stations are joined by station code and positions by their descriptions, both
            // separated by ", ".
            var workerManyPositionsOnStationFormatChecker = WizardSettings.Sender != ImportSenderType.MVD
                ? new StationWorkerOnExamFormatChecker().CheckWorkersManyPositionsOnStation()
                : new HashSet<Tuple<StationWorkersDto, string, List<StationsDto>, List<WorkerPositionCode>>>();

            stringBuilder = new StringBuilder();
            if (workerManyPositionsOnStationFormatChecker.Count > 0) {
                stringBuilder.AppendLine("* Работник распланирован в одно ППЭ на разные должности:");
            }
            foreach (var item in workerManyPositionsOnStationFormatChecker) {
                stringBuilder.AppendLine(string.Format("    Работник: {0}; Дата: {1}; ППЭ: {2}; Должность: {3}", item.X1.FIO, item.X2, string.Join(", ", item.X3.Select(c => c.StationCodeString).ToArray()), string.Join(", ", item.X4.Select(c => c.GetDescription()).ToArray())));
            }

            View.WorkersPositionPlanningConflictsMessage = stringBuilder.ToString();

            stringBuilder = new StringBuilder();

            // Unlike the worker checks above, this one has no MVD condition and runs for every
            // sender.
            var workerManyStationPlanningChecker = new StationWorkerOnExamFormatChecker().CheckWorkersManyStationsPlanning();
            if (workerManyStationPlanningChecker.Count > 0) {
                stringBuilder.AppendLine("* Работник распланирован в разные ППЭ на одну дату:");
            }
            foreach (var item in workerManyStationPlanningChecker) {
                stringBuilder.AppendLine(string.Format("    Работник: {0}; Дата: {1}; ППЭ: {2}; Должность: {3}", item.X1.FIO, item.X2, string.Join(", ", item.X3.Select(c => c.StationCodeString).ToArray()), string.Join(", ", item.X4.Select(c => c.GetDescription()).ToArray())));
            }

            // This property can be replaced further down by the organizer-specialization text.
            View.WorkersStationsPlanningConflictsMessage = stringBuilder.ToString();


            // Four auditorium checks share one builder and one view property. They are static
            // calls on AuditoriumsFormatChecker and run for every sender. Their item lines are not
            // indented, unlike the participant and worker lines.
            stringBuilder = new StringBuilder();
            var auditoriumOverLoad = AuditoriumsFormatChecker.CheckStandartAppointmentVolumeMoreThentAuditoriumVolume();
            if (auditoriumOverLoad.Count > 0)
            {
                stringBuilder.AppendLine("* Вместимость аудитории меньше чем назначено мест на экзамен:");
            }
            foreach (var item in auditoriumOverLoad)
            {
                // The arguments are, in order, the station, the assigned seats, the auditorium
                // capacity and the auditorium.
                stringBuilder.AppendLine(string.Format("В ППЭ ({0}) назначено мест ({1}) больше вместимости ({2}) аудитории ({3})", item.X1, item.X2, item.X3, item.X4));
            }

			// Lists auditoriums that lack the preparation flag but are assigned as preparation
			// auditoriums. X1 is the station and X2 the auditorium.
			var auditorumPreparePlannedIncorrect = AuditoriumsFormatChecker.CheckNotPrepareAuditoriumsHavePrepareAppointments();
            if (auditorumPreparePlannedIncorrect.Count > 0)
            {
                stringBuilder.AppendLine("* Аудитория без признака подготовки назначена на экзамен аудиторией подготовки:");
            }
            foreach (var item in auditorumPreparePlannedIncorrect)
            {
                stringBuilder.AppendLine(string.Format("В ППЭ ({0}) аудитория без признака подготовки ({1}) назначена на экзамены аудиторией подготовки", item.X1, item.X2));
            }

			// The same check as the one above, applied to the execution flag and execution
			// assignments.
			var auditorumExecutePlannedIncorrect = AuditoriumsFormatChecker.CheckNotExecuteAuditoriumsHaveExecuteAppointments();
            if (auditorumExecutePlannedIncorrect.Count > 0)
            {
                stringBuilder.AppendLine("* Аудитория без признака проведения назначена на экзамен аудиторией проведения:");
            }
            foreach (var item in auditorumExecutePlannedIncorrect)
            {
                stringBuilder.AppendLine(string.Format("В ППЭ ({0}) аудитория без признака проведения ({1}) назначена на экзамены аудиторией проведения", item.X1, item.X2));
            }

			var OverLoadVerbalAuditoriums = AuditoriumsFormatChecker.CheckVerbalAppointmentVolumeMoreThentAuditoriumVolume();
            if (OverLoadVerbalAuditoriums.Count > 0)
            {
                stringBuilder.AppendLine("* Вместимость устной аудитории меньше чем назначено устных мест на экзамен:");
            }
            foreach (var item in OverLoadVerbalAuditoriums)
            {
                stringBuilder.AppendLine(string.Format("В ППЭ ({0}) назначено устных мест ({1}) больше устной вместимости ({2}) аудитории ({3})", item.X1, item.X2, item.X3, item.X4));
            }
            View.AuditoriumStationPlanningConflictMessage = stringBuilder.ToString();

            // ToArray materialises the results once, so Any and the loop below do not run the
            // check twice.
            var organizersOutAuditorum = new StationWorkerOnExamFormatChecker().CheckWorkersOrganizerOutAuditoriumSpecialization().ToArray();
            stringBuilder = new StringBuilder();
            if (organizersOutAuditorum.Any())
            {
                stringBuilder.AppendLine(string.Format("* Новые назначения ППЭ на экзамен, предметы которых совпадают по специализации с назначенным Организатором вне аудитории:"));
            }

            foreach (var item in organizersOutAuditorum)
            {
                var stationsExamsDto = item.X1;
                var stationWorkersDto = item.X2;
                var subjectsDto = item.X3;
                // Station code and exam date are read through the station-exam entry, and the
                // worker's full name and the subject come from the other two tuple items.
                stringBuilder.AppendLine(string.Format("    ППЭ: {0}; Работник: {1}; Дата: {2}; Предмет: {3}",
                    stationsExamsDto.StationDto.StationCode, stationWorkersDto.FIO, stationsExamsDto.ExamDto.ExamDate,
                    subjectsDto.SubjectName));
            }
            // When there is at least one organizer finding, this replaces the many-stations text
            // set earlier rather than appending to it. When there are none, the earlier text is
            // kept.
            if (!string.IsNullOrEmpty(stringBuilder.ToString()))
                View.WorkersStationsPlanningConflictsMessage = stringBuilder.ToString();

			stringBuilder = new StringBuilder();
            // Two checks that both cover auditorium double assignment share one builder: different
            // types on verbal exams, and different exam forms.
            var oneAuditoriumTwoTypeHaveVerbalErrors = AuditoriumsFormatChecker.CheckDoubleAuditoriumAppointmentOnVerbalExam();
            if (oneAuditoriumTwoTypeHaveVerbalErrors.Count > 0)
            {
                stringBuilder.AppendLine(string.Format("* Аудитории ППЭ назначены в разных типах на экзамены в устной форме!"));
            }

            foreach (var item in oneAuditoriumTwoTypeHaveVerbalErrors)
            {
                // The leading "\n" combined with AppendLine leaves a blank line before each item.
                // The format takes X2 as the auditorium, X3 as the station and X1 as the exam.
                stringBuilder.AppendLine(string.Format("\n Аудитория {0} ППЭ {1} назначена на экзамен {2} в двух типах", item.X2, item.X3, item.X1));
            }

			var oneAuditoriumTwoFromHaveVerbalErrors = AuditoriumsFormatChecker.CheckDoubleAuditoriumAppointmentOnDiffExamForm();
            if (oneAuditoriumTwoFromHaveVerbalErrors.Count > 0)
            {
                stringBuilder.AppendLine(string.Format("* Аудитории ППЭ назначены в разных формах на экзамены!"));
            }

            foreach (var item in oneAuditoriumTwoFromHaveVerbalErrors)
            {
                stringBuilder.AppendLine(string.Format("\n Аудитория {0} ППЭ {1} назначена на экзамен {2} в разных формах", item.X2, item.X3, item.X1));
            }
            View.OneAuditoriumOnOneVerbalExamInTwoForm = stringBuilder.ToString();

            // The specialization recheck runs last, after every conflict message has been
            // assigned.
            StationWorkersFormatChecker.ReCheckSpecialization();
        }

        /// <summary>
        /// Обновляет информацию о количестве готовых и импортированных экзаменов
        /// </summary>
        private void UpdatePlanningExamsCount() {
            // Sets of exam ids count distinct exams, so several station entries for one exam count
            // once. For example, two ready entries for exam 7, one of them importable, gives "1 из
            // 1".
            var readyExamCount = new HashSet<int>();
            var importExamCount = new HashSet<int>();

            // Ready and importable entries are selected independently by their own flags, so the
            // second number is not computed as a subset of the first.
            readyExamCount.UnionWith(DataSource.StationsExams.Where(c => c.ReadyToProcess).Select(c => c.Item.Exam));
            importExamCount.UnionWith(DataSource.StationsExams.Where(c => c.ReadyToImport).Select(c => c.Item.Exam));

            // The text shows the number of distinct importable exams followed by the number of
            // distinct ready exams, formatted as "N из M".
            View.ExamsInfoText = string.Format("{0} из {1}", importExamCount.Count, readyExamCount.Count);
        }
    }
}
