/*
 * Runs the preview step's final checks on the import data source and turns their results into
 * validation messages, which stop the step, or question messages, which describe what the import
 * will do. It first applies a planning correction. For file imports it checks that the key's own
 * recipient is still included. It then looks for conflicting deleted duplicates, and if there are
 * none it runs the planning and auditorium format checkers. When those pass, or in half-automatic
 * reconfiguration, it goes on to report deletions under deleted areas and governments and counts
 * of loaded, blocked, deleted and changed records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORNETOR.Client.Dto;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.Executors;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.MVP;

using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.ImportSteps.Base;
namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// Проверка данных
        /// </summary>
        public override void Validate()
        {
            // This correction runs before any check, so every check and count below reads the data
            // as it stands after the correction.
            PlanningCorrector.FixStationExamsDeletion();

            #region Валидация и корректировка DataSource импорта

            // Only imports sent from a file check whether the key's own recipient has been
            // excluded; other sender types go straight to the duplicate check.
            if (WizardSettings.Sender == ImportSenderType.File)
            {
                // The condition holds only when a government with the key's MOYOId exists in the
                // source and is not ReadyToImport; if no such government is present, no message is
                // raised. The early return skips every later check, so this is the only message
                // shown.
                if (ServicesPresenter.Key.IsMoyo && DataSourceManager.DataSource.Governments.Any(c => ServicesPresenter.Key.MOYOId == c.DtoId && !c.ReadyToImport))
                {
                    AddValidationMessage("Импорт ключа невозможен, т.к. из импорта исключен получатель МСУ");
                    return;
                }
                // Same rule for a school key: a matching school in the source that is not
                // ReadyToImport blocks the import and ends validation here.
                if (ServicesPresenter.Key.IsSchool && DataSourceManager.DataSource.Schools.Any(c => ServicesPresenter.Key.OYId == c.DtoId && !c.ReadyToImport))
                {
                    AddValidationMessage("Импорт ключа невозможен, т.к. из импорта исключен получатель ОО");
                    return;
                }
            }

            // Each collection returns the ids of its conflicting not-imported deleted duplicates.
            // Only participants, station workers and experts take ConfigService.DuplicateCheck;
            // schools and stations are checked without it.
            var oyConflictedIds = DataSourceManager.DataSource.Schools.GetNotImportedDeletedDuplicates();
            var stationsConflictedIds = DataSourceManager.DataSource.Stations.GetNotImportedDeletedDuplicates();
            var participantsConflictedIds = DataSourceManager.DataSource.Participants.GetNotImportedDeletedDuplicates(ConfigService.DuplicateCheck);
            var workersConflictedIds = DataSourceManager.DataSource.StationWorkers.GetNotImportedDeletedDuplicates(ConfigService.DuplicateCheck);
            var expertsConflictedIds = DataSourceManager.DataSource.Experts.GetNotImportedDeletedDuplicates(ConfigService.DuplicateCheck);

            // If any of the five id sets is non-empty, one combined message is built and the else
            // branch is skipped. That skips the format checks, deletion notices and statistics, so
            // nothing else is reported in that case.
            if (oyConflictedIds.Any() ||
                stationsConflictedIds.Any() ||
                participantsConflictedIds.Any() ||
                workersConflictedIds.Any() ||
                expertsConflictedIds.Any())
            {

                // The message starts with a header, then adds one section per non-empty id set in
                // a fixed order: schools, stations, participants, workers, experts.
                var message = new StringBuilder("Внимание! Возможно появление дубликатов данных.\nИсключите нижеперечисленные конфликтующие объекты из импорта:");
                if (oyConflictedIds.Any())
                {
                    message.Append("\n\nКоды конфликтующих школ: ");
                    // Records are picked by checking each source entry's DtoId against the
                    // conflict ids, so every matching entry adds one tab-indented line.
                    var oy = DataSourceManager.DataSource.Schools.Where(c => oyConflictedIds.Contains(c.DtoId));
                    foreach (var o in oy)
                    {
                        // For schools, the government code comes straight from Item.GovernmentDto;
                        // for participants it comes through SchoolRegistrationDto.
                        message.Append(String.Format("\n\tКод МСУ: {0}, Код ОО: {1}", o.Item.GovernmentDto.GovernmentCode, o.Item.SchoolCode));
                    }
                }

                if (stationsConflictedIds.Any())
                {
                    message.Append("\n\nКоды конфликтующих ППЭ: ");
                    var stations = DataSourceManager.DataSource.Stations.Where(c => stationsConflictedIds.Contains(c.DtoId));
                    foreach (var s in stations)
                    {
                        message.Append(String.Format("\n\tКод МСУ: {0}, Код ППЭ: {1}", s.Item.GovernmentDto.GovernmentCode, s.Item.StationCode));
                    }
                }

                if (participantsConflictedIds.Any())
                {
                    message.Append("\n\nКоды конфликтующих участников: ");
                    var participants = DataSourceManager.DataSource.Participants.Where(c => participantsConflictedIds.Contains(c.DtoId));
                    foreach (var p in participants)
                    {
                        message.Append(String.Format("\n\tКод МСУ: {0}, Участник: {1}", p.Item.SchoolRegistrationDto.GovernmentDto.GovernmentCode, p.Item.FIO));
                    }
                }

                if (workersConflictedIds.Any())
                {
                    message.Append("\n\nКоды конфликтующих работников: ");
                    var workers = DataSourceManager.DataSource.StationWorkers.Where(c => workersConflictedIds.Contains(c.DtoId));
                    foreach (var w in workers)
                    {
                        // For workers and experts, the government code is read through With and
                        // Return with an empty-string fallback, instead of the direct property
                        // chain used for schools, stations and participants.
                        message.Append(String.Format("\n\tКод МСУ: {0}, Работник: {1}", w.Item.With(x => x.GovernmentDto).Return(x => x.GovernmentCode.ToString(), ""), w.Item.FIO));
                    }
                }

                if (expertsConflictedIds.Any())
                {
                    message.Append("\n\nКоды конфликтующих экспертов: ");
                    var workers = DataSourceManager.DataSource.Experts.Where(c => expertsConflictedIds.Contains(c.DtoId));
                    foreach (var w in workers)
                    {
                        message.Append(String.Format("\n\tКод МСУ: {0}, Эксперт: {1}", w.Item.With(x => x.GovernmentDto).Return(x => x.GovernmentCode.ToString(), ""), w.Item.FIO));
                    }
                }
                // All conflict sections go out as a single validation message rather than one per
                // entity type.
                AddValidationMessage(message.ToString());
            }
            else
            {
                // The worker specialization recheck runs before the checkers below, so they read
                // its result.
                StationWorkersFormatChecker.ReCheckSpecialization();
                // Each checker returns a collection of offending items. Only whether each one is
                // empty matters here; the items themselves are not printed.
                var doubleAuditoriumIdOnVerbal = AuditoriumsFormatChecker.CheckDoubleAuditoriumAppointmentOnVerbalExam();
                var doubleAuditoriumIdOnDiffExamForm = AuditoriumsFormatChecker.CheckDoubleAuditoriumAppointmentOnDiffExamForm();
                var notPrepareAuditoriumsHavePrepareAppointments = AuditoriumsFormatChecker.CheckNotPrepareAuditoriumsHavePrepareAppointments();
                var verbalAppointmentVolumeMoreThentAuditoriumVolume = AuditoriumsFormatChecker.CheckVerbalAppointmentVolumeMoreThentAuditoriumVolume();
                var notExecuteAuditoriumsHaveExecuteAppointments = AuditoriumsFormatChecker.CheckNotExecuteAuditoriumsHaveExecuteAppointments();
                var studentAppointmentVolumeMoreThentAuditoriumVolume = AuditoriumsFormatChecker.CheckStandartAppointmentVolumeMoreThentAuditoriumVolume();
                var participantsPlannedMoreThanVolume = new ParticipantsExamsOnStationFormatChecker().CheckParticipantsPlannedMoreThanVolume();
                var workersStationManagersOverloadInfo = new StationWorkerOnExamFormatChecker().CheckWorkersStationManagersOverload();
                var workersManyPositionsOnStationInfo = new StationWorkerOnExamFormatChecker().CheckWorkersManyPositionsOnStation();
                var workersManyStationsPlanningInfo = new StationWorkerOnExamFormatChecker().CheckWorkersManyStationsPlanning();
                var participantsVerbalPlannedMoreThanVolume = new ParticipantsExamsOnStationFormatChecker().CheckParticipantsPlannedMoreThanVolumeVerbal();
                // In half-automatic reconfiguration, the outside-auditorium organizer check is not
                // run. An empty array stands in for its result, so its Any() is false.
                var workersOrganizerOutAuditoriumSpecializationInfo = WizardSettings.Sender != ImportSenderType.HalfAutomaticReconfiguration
                    ? new StationWorkerOnExamFormatChecker().CheckWorkersOrganizerOutAuditoriumSpecialization().ToArray()
                    : new RBD.Client.Common.Entity.Tuple<StationsExamsDto, StationWorkersDto, SubjectsDto>[0];

                // When the key is a school, the GVE-format check is skipped and an empty HashSet
                // is used, so it cannot trigger the block below.
                var participantsPlanFormatGveMoreBasicAuditorium = ServicesPresenter.Key.IsSchool ? new HashSet<RBD.Client.Common.Entity.Tuple<StationsDto, ExamsDto, ExamFormatCode, int>>() : new ParticipantsExamsOnStationFormatChecker().CheckParticipantsPlannedGveFormat();

                // A non-empty result from any of the thirteen checks enters this block. What
                // happens next depends on the sender type.
                if (participantsPlannedMoreThanVolume.Any() ||
                    workersStationManagersOverloadInfo.Any() ||
                    studentAppointmentVolumeMoreThentAuditoriumVolume.Any() ||
                    verbalAppointmentVolumeMoreThentAuditoriumVolume.Any() ||
                    notPrepareAuditoriumsHavePrepareAppointments.Any() ||
                    notExecuteAuditoriumsHaveExecuteAppointments.Any() ||
                    doubleAuditoriumIdOnVerbal.Any() ||
                    doubleAuditoriumIdOnDiffExamForm.Any() ||
                    participantsPlanFormatGveMoreBasicAuditorium.Any() ||
                    workersManyPositionsOnStationInfo.Any() ||
                    workersManyStationsPlanningInfo.Any() ||
                    participantsVerbalPlannedMoreThanVolume.Any() ||
                    workersOrganizerOutAuditoriumSpecializationInfo.Any())
                {
                    // Outside reconfiguration, each non-empty check adds its own validation
                    // message, then a closing pointer to the planning tab is added. The return
                    // then skips the deletion and statistics sections.
                    if (WizardSettings.Sender != ImportSenderType.HalfAutomaticReconfiguration)
                    {

                        if (participantsPlannedMoreThanVolume.Any())
                            AddValidationMessage("Распланировано участников больше чем вместимость ППЭ!");
                        if (participantsVerbalPlannedMoreThanVolume.Any())
                            AddValidationMessage("Распланировано участников на устный экзамен больше чем вместимость ППЭ!");
                        if (participantsPlanFormatGveMoreBasicAuditorium.Any())
                            AddValidationMessage("Несоответствие формы экзамена назначенных аудиторий форме экзамена распределенных участников в ППЭ!");
                        if (workersStationManagersOverloadInfo.Any())
                            AddValidationMessage("В ППЭ распределено несколько руководителей на дату!");
                        if (workersManyPositionsOnStationInfo.Any())
                            AddValidationMessage("Работник распланирован в одно ППЭ на разные должности!");
                        if (workersManyStationsPlanningInfo.Any())
                            AddValidationMessage("Работник распланирован в разные ППЭ на одну дату!");
                        if (workersOrganizerOutAuditoriumSpecializationInfo.Any())
                            AddValidationMessage("Имеется новое назначение ППЭ на экзамен, предмет которого совпадает по специализации с назначенным Организатором вне аудитории!");
                        if (studentAppointmentVolumeMoreThentAuditoriumVolume.Any())
                            AddValidationMessage("Вместимость аудитории меньше чем назначено мест на экзамен!");
                        if (verbalAppointmentVolumeMoreThentAuditoriumVolume.Any())
                            AddValidationMessage("Вместимость устной аудитории меньше чем назначено устных мест на экзамен!");
                        if (notPrepareAuditoriumsHavePrepareAppointments.Any())
                            AddValidationMessage("Аудитория без признака подготовки назначена на экзамен аудиторией подготовки!");
                        if (notExecuteAuditoriumsHaveExecuteAppointments.Any())
                            AddValidationMessage("Аудитория без признака проведения назначена на экзамен аудиторией проведения!");
                        if (doubleAuditoriumIdOnVerbal.Any())
                            AddValidationMessage("Назначение адитории на устный экзамен одновременно в двух формах!");

                        AddValidationMessage("\n\nБолее подробную информацию Вы найдете на вкладке 'Планирование' (наведением указателя мышки на круговую иконку с воскл. знаком)");
                        return;
                    }
                    // In reconfiguration, one fixed question message about workers planned to
                    // different stations on the same date is added, whichever check fired.
                    // Execution then continues into the sections below.
                    AddQuestionMessage("Внимание! Найдены работники распланированные в разные ППЭ на одну дату!\nУдаление назначений работников на экзамены в другие ППЭ было заблокировано из-за рассадки.\nБолее подробную информацию Вы найдете на вкладке 'Планирование' (наведением указателя мышки на круговую иконку с воскл. знаком)");
                }
                #endregion


                #region Очистка базы от удалённых АТЕ
                // Set by either the area block or the government block; it decides whether one
                // empty question message is added after them as a separator.
                bool areaAdded = false;
                // Deleted areas are those marked ReadyToProcess and IsDeleted that are not
                // DbEqualented. Their ids feed the school and station lookups below.
                var deletedAreaIds = DataSourceManager.DataSource.Areas.Where(c => c.ReadyToProcess && !c.DbEqualented && c.IsDeleted).Select(c => c.DtoId);
                // Schools and stations are found by area id, while participants are found through
                // those schools. The sequences are deferred LINQ Select results, so counting one
                // and passing it on to the next lookup each enumerate it.
                var deleteAreaSchoolIds = RbdSchools.FindAllByAreas(deletedAreaIds).Select(c => c.DtoID);
                int deletingAreaSchoolsCount = deleteAreaSchoolIds.Count();
                var deleteAreaParticipantIds = RbdParticipants.FindDtoAllBySchools(deleteAreaSchoolIds).Select(c => c.DtoID);
                int deletingAreaParticipantsCount = deleteAreaParticipantIds.Count();
                var deleteAreaStationIds = new StationsDtoQuery().FindAll(deletedAreaIds, FindType.ByAreaId).Select(c => c.DtoID);
                int deletingAreaStationsCount = deleteAreaStationIds.Count();
                // A notice is added only when at least one count is above zero, and each count
                // part is added only if it is non-zero. Example: 3 schools, 0 participants, 2
                // stations gives "Будет удалено (3 школ) (2 ППЭ)  по удаленным АТЕ", with a double
                // space because the builder ends in a space and the suffix starts with one.
                if (deletingAreaSchoolsCount > 0 || deletingAreaParticipantsCount > 0 || deletingAreaStationsCount > 0)
                {
                    StringBuilder message = new StringBuilder();
                    message.Append("Будет удалено ");
                    if (deletingAreaSchoolsCount > 0) message.Append("(" + deletingAreaSchoolsCount + " школ) ");
                    if (deletingAreaParticipantsCount > 0) message.Append("(" + deletingAreaParticipantsCount + " участников) ");
                    if (deletingAreaStationsCount > 0) message.Append("(" + deletingAreaStationsCount + " ППЭ) ");
                    AddQuestionMessage(message + " по удаленным АТЕ");
                    areaAdded = true;
                }
                // Same procedure for deleted governments. Schools are found by government id,
                // participants through those schools, and stations by FindType.ByGovernmentId.
                // This notice ends with the government suffix.
                var deletedGovIds = DataSourceManager.DataSource.Governments.Where(c => c.ReadyToProcess && !c.DbEqualented && c.IsDeleted).Select(c => c.DtoId);
                var deleteGovernmentSchoolIds = RbdSchools.FindAllByGovernments(deletedGovIds).Select(c => c.DtoID);
                int deletingGovernmentSchoolsCount = deleteGovernmentSchoolIds.Count();
                var deleteGovernmentParticipantIds = RbdParticipants.FindDtoAllBySchools(deleteGovernmentSchoolIds).Select(c => c.DtoID);
                int deletingGovernmentParticipantsCount = deleteGovernmentParticipantIds.Count();
                var deleteGovernmentStationIds = new StationsDtoQuery().FindAll(deletedGovIds, FindType.ByGovernmentId).Select(c => c.DtoID);
                int deletingGovernmentStationsCount = deleteGovernmentStationIds.Count();
                if (deletingGovernmentSchoolsCount > 0 || deletingGovernmentParticipantsCount > 0 || deletingGovernmentStationsCount > 0)
                {
                    StringBuilder message = new StringBuilder();
                    message.Append("Будет удалено ");
                    if (deletingGovernmentSchoolsCount > 0) message.Append("(" + deletingGovernmentSchoolsCount + " школ) ");
                    if (deletingGovernmentParticipantsCount > 0) message.Append("(" + deletingGovernmentParticipantsCount + " участников) ");
                    if (deletingGovernmentStationsCount > 0) message.Append("(" + deletingGovernmentStationsCount + " ППЭ) ");
                    AddQuestionMessage(message + " по удаленным МСУ");
                    areaAdded = true;
                }
                // An empty question message is added only if at least one deletion notice was
                // added, to separate those notices from the statistics.
                if (areaAdded) AddQuestionMessage("");
                #endregion


                #region Статистика по добавляемым сущностям

                // ReadyToProcess counts the records taken from the source, and ReadyToImport
                // counts those that will load. A message appears only when they differ. Example:
                // 10 and 8 give "Будет загружено 8 школ из 10".
                var schoolsSourceCount = DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess);
                var schoolsCount = DataSourceManager.DataSource.Schools.Count(c => c.ReadyToImport);
                if (schoolsSourceCount != schoolsCount) AddQuestionMessage(String.Format("Будет загружено {0} школ из {1}", schoolsCount, schoolsSourceCount));

                var participantsSourceCount = DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess);
                var participantsCount = DataSourceManager.DataSource.Participants.Count(c => c.ReadyToImport);
                if (participantsSourceCount != participantsCount) AddQuestionMessage(String.Format("Будет загружено {0} участников из {1}", participantsCount, participantsSourceCount));

                // Only new records that will be imported and are BlockedByDate count here. The
                // same variable is then reused for new exam registrations.
                var participantsBlocked = DataSourceManager.DataSource.Participants.Count(c => c.ReadyToImport && c.BlockedByDate && c.IsNew);
                if (participantsBlocked > 0) AddQuestionMessage(String.Format("Будет загружено и заблокировано по срокам {0} новых участников", participantsBlocked));

                participantsBlocked = DataSourceManager.DataSource.ParticipantsExams.Count(c => c.ReadyToImport && c.BlockedByDate && c.IsNew);
                if (participantsBlocked > 0) AddQuestionMessage(String.Format("Будет загружено и заблокировано по срокам {0} новых регистраций на экзамены", participantsBlocked));

                var stationsSourceCount = DataSourceManager.DataSource.Stations.Count(c => c.ReadyToProcess);
                var stationsCount = DataSourceManager.DataSource.Stations.Count(c => c.ReadyToImport);
                if (stationsSourceCount != stationsCount) AddQuestionMessage(String.Format("Будет загружено {0} ППЭ из {1}", stationsCount, stationsSourceCount));

                // Stations follow the same blocked-by-date rule as participants: new,
                // ReadyToImport and BlockedByDate.
                var stationsBlocked = DataSourceManager.DataSource.Stations.Count(c => c.ReadyToImport && c.BlockedByDate && c.IsNew);
                if (stationsBlocked > 0) AddQuestionMessage(String.Format("Будет загружено и заблокировано по срокам {0} новых ППЭ", stationsBlocked));

                var workersSourceCount = DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToProcess);
                var workersCount = DataSourceManager.DataSource.StationWorkers.Count(c => c.ReadyToImport);
                if (workersSourceCount != workersCount) AddQuestionMessage(String.Format("Будет загружено {0} работников ППЭ из {1}", workersCount, workersSourceCount));

                // Expert statistics are reported only when the wizard shows experts.
                if (WizardSettings.ExpertsIsVisible)
                {
                    var expertsSourceCount = DataSourceManager.DataSource.Experts.Count(c => c.ReadyToProcess);
                    var expertsCount = DataSourceManager.DataSource.Experts.Count(c => c.ReadyToImport);
                    if (expertsSourceCount != expertsCount) AddQuestionMessage(String.Format("Будет загружено {0} экспертов из {1}", expertsCount, expertsSourceCount));
                }

                // Assignment deletions are counted with IsAnyDeleted among ReadyToImport rows.
                // Each kind of assignment gets its own message only when its count is positive.
                var stationsExamCount = DataSourceManager.DataSource.StationsExams.Count(c => c.ReadyToImport && c.IsAnyDeleted);
                if (stationsExamCount > 0) AddQuestionMessage(String.Format("Будет удалено {0} назначений ППЭ на экзамены", stationsExamCount));

                var participantsExamCount = DataSourceManager.DataSource.ParticipantsExamsOnStation.Count(c => c.ReadyToImport && c.IsAnyDeleted);
                if (participantsExamCount > 0) AddQuestionMessage(String.Format("Будет удалено {0} назначений участников на экзамены", participantsExamCount));

                var auditoriumCount = DataSourceManager.DataSource.StationExamAuditory.Count(c => c.ReadyToImport && c.IsAnyDeleted);
                if (auditoriumCount > 0) AddQuestionMessage(String.Format("Будет удалено {0} назначений аудиторий на экзамены", auditoriumCount));

                var workersCountExamCount = DataSourceManager.DataSource.StationWorkerOnExam.Count(c => c.ReadyToImport && c.IsAnyDeleted);
                if (workersCountExamCount > 0) AddQuestionMessage(String.Format("Будет удалено {0} назначений работников на экзамены", workersCountExamCount));

                var expertsExamCount = DataSourceManager.DataSource.ExpertsExams.Count(c => c.ReadyToImport && c.IsAnyDeleted);
                if (expertsExamCount > 0) AddQuestionMessage(String.Format("Будет удалено {0} назначений экспертов на экзамены", expertsExamCount));

                // Seating deletions use IsDeleted rather than IsAnyDeleted. Each is reported only
                // when the view shows the matching seating tab.
                if (View.IsPepsVisible)
                {
                    var participantExamPlacesOnStationCount = DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Count(c => c.ReadyToImport && c.IsDeleted);
                    if (participantExamPlacesOnStationCount > 0) AddQuestionMessage(String.Format("Будет удалена рассадка {0} участников", participantExamPlacesOnStationCount));
                }

                if (View.IsPvepsVisible)
                {
                    var participantVerbalExamPlacesOnStationCount = DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation.Count(c => c.ReadyToImport && c.IsDeleted);
                    if (participantVerbalExamPlacesOnStationCount > 0) AddQuestionMessage(String.Format("Будет удалена устная рассадка {0} участников", participantVerbalExamPlacesOnStationCount));
                }

                // Only half-automatic reconfiguration reports changed planning and seating.
                if (WizardSettings.Sender == ImportSenderType.HalfAutomaticReconfiguration)
                {
                    // Изменения в планировании
                    var changedParticipants = DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.ReadyToImport && c.IsChanged);
                    // Participants are counted, not rows. Example: one participant with three
                    // changed exam rows adds 1 to the count.
                    var changedParticipantsIds = changedParticipants.Select(c => c.Item.Participant).Distinct();
                    if (changedParticipantsIds.Any()) AddQuestionMessage(String.Format("Будет изменено планирование на экзамены {0} участников", changedParticipantsIds.Count()));

                    // Изменения в расcадке
                    var changedParticipantsPlaces = DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Where(c => c.ReadyToImport && c.IsChanged);
                    var changedParticipantsVerbalPlaces = DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => c.ReadyToImport && c.IsChanged);
                    // Union merges regular and verbal seating changes without repeats, so a
                    // participant changed in both counts once.
                    var changedParticipantsIdsPlaces = changedParticipantsPlaces.Select(c => c.Item.Participant).Distinct().Union(changedParticipantsVerbalPlaces.Select(c => c.Item.Participant).Distinct());
                    if (changedParticipantsIdsPlaces.Any()) AddQuestionMessage(String.Format("Будет изменена рассадка {0} участников", changedParticipantsIdsPlaces.Count()));
                }

                // The keys are collected into a list, so the count and the Contains lookups below
                // reuse one materialized result.
                var markedToBrokenAuditorium = DataSource.Auditoriums.Where(c => c.MarkedToBroken).Select(x => x.Item.AuditoriumSurrogateKey).ToList();
                if (markedToBrokenAuditorium.Count > 0) AddQuestionMessage(String.Format("\nНе будет загружено {0} аудиторий", markedToBrokenAuditorium.Count));

                // An auditorium assignment counts as not loaded when its auditorium key equals
                // null or belongs to an auditorium marked as broken.
                int notLoadedStationExamAuditoryCount = DataSource.StationExamAuditory.Count(x => x.Item.AuditoriumSurrogateKey.Equals(null) || markedToBrokenAuditorium.Contains(x.Item.AuditoriumSurrogateKey));
                // This message and the broken-auditorium message both start with a newline, which
                // sets them apart from the earlier question messages.
                if (notLoadedStationExamAuditoryCount > 0) AddQuestionMessage(String.Format("\nНе будет загружено {0} назначений аудиторий на экзамены", notLoadedStationExamAuditoryCount));
                #endregion
            }
        }

    }
}
