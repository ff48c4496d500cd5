/*
 * Validates imported assignments of station workers to exams and builds conflict reports from
 * them. Check changes entries in place on the shared DataSourceManager.DataSource: it marks them
 * broken with an info message or excludes them through RefreshActions. The four report methods
 * only read that data source and return the conflicts they find. Three of them pool entries that
 * are deleted but not ready to import with non-deleted ready ones. They key those entries by an
 * exam date read through StationExamDto and ExamDto, with string.Empty as the fallback. Every
 * report returns nothing when the data source has no planning or the sender is None, and three of
 * them also skip the Ppe sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    using RBD.Client.Common.Entity;

    public class StationWorkerOnExamFormatChecker : FormatCheckerBase
    {
        /// <summary>
        /// Runs the per-entry rules in a fixed order: first duplicate workers per exam, then, for
        /// the Pgm sender only, the position code 9 exam rules and the role check. Later queries
        /// filter on IsBroken, so entries broken by an earlier step drop out of the later ones.
        /// </summary>
        public override void Check()
        {
            // This query is lazy and is re-evaluated at each use below. Position code 6 is never
            // checked for duplicates.
            var grouping = DataSourceManager.DataSource.StationWorkerOnExam.Where(c => !c.IsHidden && !c.IsBroken && !c.IsDeleted && !c.IsDeletedPermanently && c.Item.WorkerPositionCode != 6);
            var examIds = new HashSet<int>();
            examIds.UnionWith(grouping.Select(c => c.Item.Exam));
            foreach (var examId in examIds)
            {
                var duplicatedIds = new HashSet<Guid>();
                // For one exam, keeps the workers that appear in more than one live entry. For
                // example, if worker W is listed twice for exam 10, W goes into the set and both
                // of W's entries for exam 10 are marked broken below, not only the second one.
                duplicatedIds.UnionWith(grouping.Where(c => c.Item.Exam == examId).GroupBy(c => c.Item.StationWorker).Where(g => g.Count() > 1).Select(g => g.Key));
                foreach (var c in grouping.Where(c => duplicatedIds.Contains(c.Item.StationWorker) && c.Item.Exam == examId))
                {
                    c.IsBroken = true;
                    c.AddInfo(string.Format("Работник назначен в разные ППЭ на один и тот же экзамен ({0})",c.Item.ExamName));
                }
            }
            // The remaining rules run only when the sender is Pgm.
            if (WizardSettings.Sender == ImportSenderType.Pgm)
            {
                var streamlinedInstructionExamSubjectCodes = new[] {3, 4, 5};//Физика 3, Химия 4, Информатики и ИКТ 5
                // Holds the ExamGlobalID of exams whose SubjectCode is one of the three listed
                // codes and whose TestTypeCode is 4. These IDs are compared against Item.Exam
                // below.
                var streamlinedInstructionExams = DataSourceManager.DataSource.Exams.Where(c => streamlinedInstructionExamSubjectCodes.Contains(c.Item.SubjectCode) && c.Item.TestTypeCode == 4).Select(c => c.Item.ExamGlobalID).ToList();
                // Entries with position code 9, the position named in the message, are broken when
                // they sit on any exam outside that list.
                var workersOnExamAndNotStreamlinedInstruction = DataSourceManager.DataSource.StationWorkerOnExam.Where(c => !c.IsHidden && !c.IsBroken && !c.IsDeletedPermanently && c.Item.WorkerPositionCode == 9 && !c.IsDeleted && !streamlinedInstructionExams.Contains(c.Item.Exam));
                foreach (var workerOnExam in workersOnExamAndNotStreamlinedInstruction)
                {
                    workerOnExam.IsBroken = true;
                    workerOnExam.AddInfo("Назначение работника ППЭ в должности 'Спец. по инструктажу и лаб.раб.' возможно проводить только на экзамены по Физике, Химии и Информатике и ИКТ");
                }


                // Covers the complementary set: position code 9 on a listed exam. Entries broken
                // by any earlier step are skipped.
                var workersOnExamWithStreamlinedInstruction = DataSourceManager.DataSource.StationWorkerOnExam.Where(c => !c.IsHidden && !c.IsBroken && !c.IsDeletedPermanently && c.Item.WorkerPositionCode == 9 && !c.IsDeleted && streamlinedInstructionExams.Contains(c.Item.Exam));
                foreach (var workerOnExam in workersOnExamWithStreamlinedInstruction)
                {
                    //Специалисты могут быть назначены на экзамены только по своему предмету
                    var examSubjectCode = workerOnExam.Item.StationExamDto.ExamDto.SubjectCode;
                    // Takes the worker's subject codes from subject records that are not broken or
                    // deleted. For example, a worker with subjects [3] on an exam with SubjectCode
                    // 4 fails the Contains check and is marked broken. The exam subject comes from
                    // StationExamDto.ExamDto, not from the exam list built above.
                    var workerSubjects = DataSourceManager.DataSource.StationWorkersSubjects.Where(c => c.Item.StationWorker == workerOnExam.Item.StationWorker && !c.IsBroken && !c.IsDeletedPermanently && !c.IsDeleted).Select(c => c.Item.SubjectDto.SubjectCode).ToList();
                    bool isNotDutyOnYourSubject = !workerSubjects.Contains(examSubjectCode);
                    if (isNotDutyOnYourSubject)
                    {
                        workerOnExam.AddInfo("Назначение работника ППЭ в должности 'Спец. по инструктажу и лаб.раб.' возможно только на экзамен его специальности");
                        workerOnExam.IsBroken = true;
                    }
                }

                //Роль соответствует должности                
                var dataForCheckRoles = DataSourceManager.DataSource.StationWorkerOnExam.Where(x => x.Item.SWorkerRoleCode.HasValue && RbdcDictionary<RbdcSWorkerRoles>.Find(x.Item.SWorkerRoleCode.Value).SWorkerPosition.SWorkerPositionCode != x.Item.WorkerPositionCode).ToList();
                // The query above scans every entry whatever its hidden, broken or deleted flags,
                // and it is materialized with ToList before any marking. An entry whose role's
                // SWorkerPositionCode, found through RbdcDictionary, differs from its
                // WorkerPositionCode is excluded from the import rather than marked broken.
                foreach (var importEntity in dataForCheckRoles)
                {
                    RefreshActions.MarkExcludedFromImport(importEntity, "Роль работника не соответсвует должности в ППЭ");
                }

            }

        }

        /// <summary>
        /// Reports each station and date where more than one distinct assignment with position code
        /// 1 is found. The assignments come from the pooled import entries and from stored rows.
        /// Each result holds the station DTO, the formatted date and the count.
        /// </summary>
        public HashSet<Tuple<StationsDto, string, int>> CheckWorkersStationManagersOverload()
        {
            var r = new HashSet<Tuple<StationsDto, string, int>>();

            if (!DataSourceManager.DataSource.HasPlanning
                || WizardSettings.Sender == ImportSenderType.Ppe || WizardSettings.Sender == ImportSenderType.None)
                return r;

            // Deleted entries that are not ready to import stay in the pool, so they still count
            // as present assignments.
            var stationWorkersOnExamA =
                DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsDeleted && !c.IsNew && !c.ReadyToImport);
            var stationWorkersOnExamB =
                DataSourceManager.DataSource.StationWorkerOnExam.Where(c => !c.IsDeleted && c.ReadyToImport);

            var stationWorkersOnExamAllHashSet = new HashSet<StationWorkerOnExamDto>();
            stationWorkersOnExamAllHashSet.UnionWith(stationWorkersOnExamA.Select(c => c.Item));
            stationWorkersOnExamAllHashSet.UnionWith(stationWorkersOnExamB.Select(c => c.Item));

            // Builds distinct station and date pairs. Pairs whose date fell back to string.Empty
            // are skipped by the loop, but their stations still go into the database lookup.
            var stationExamDates = new HashSet<Tuple<Guid, string>>();
            stationExamDates.UnionWith(stationWorkersOnExamAllHashSet.Select(c =>
                new Tuple<Guid, string>(c.Station,
                    c.StationExamDto.With(m => m.ExamDto)
                    .Return(m => m.ExamDate, string.Empty))));

            //Получить все ППЭ назначения по станциям и датам
            var stationWorkersOnExamAll = RbdStationWorkerOnExam.FindDtoStationManagerAllStationAndDates(
                stationExamDates.Select(x => x.X1).Distinct(), stationExamDates.Select(x => x.X2).Distinct());

            // The lookup above receives distinct stations and distinct dates as separate lists, so
            // it can return rows for combinations that are not in stationExamDates. The query at
            // 115 narrows them to the exact station and date.
            foreach (var stationExamDate in stationExamDates.Where(c => c.X2 != String.Empty))
            {
                var workersOnStationDateHashSet = new HashSet<StationWorkerOnExamDto>();
                var managersOnExamHashSet = new HashSet<StationWorkerOnExamDto>();

                workersOnStationDateHashSet.UnionWith(stationWorkersOnExamAllHashSet.Where(c => c.Station == stationExamDate.X1 && c.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty).Equals(stationExamDate.X2)));

                // Managers are the local entries with position code 1 at this station on this
                // date.
                managersOnExamHashSet.UnionWith(workersOnStationDateHashSet.Where(c => c.WorkerPositionCode == 1));

                //удалить назначения удаленные не импортированные
                var deletedSations = DataSourceManager.DataSource.StationWorkerOnExam
                    .Where(c => c.IsDeleted && !c.IsNew && c.ReadyToImport).Select(c => c.Item)
                    .Where(c => c.Station == stationExamDate.X1 && c.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty).Equals(stationExamDate.X2) && c.WorkerPositionCode == 1);

                // Manager entries that are deleted and ready to import are subtracted, because
                // their deletion will be imported.
                managersOnExamHashSet.ExceptWith(deletedSations);

                var stationWorkersOnExamBAll = new HashSet<StationWorkerOnExamDto>();
                // Stored assignments for this station whose exam, looked up through DatExams,
                // falls on this date.
                stationWorkersOnExamBAll.UnionWith(stationWorkersOnExamAll.Where(x => x.Station == stationExamDate.X1 && DatExams.Find(x.Exam).ExamDate == stationExamDate.X2));

                //удалить уже назначенных из бд
                stationWorkersOnExamBAll.ExceptWith(workersOnStationDateHashSet);
                // Stored rows that equal a local entry or a pending deletion are removed before
                // the union, so the same assignment is not counted once from each source.
                stationWorkersOnExamBAll.ExceptWith(deletedSations);

                managersOnExamHashSet.UnionWith(stationWorkersOnExamBAll);

                // Counts distinct station, position and worker triples. If two different workers
                // hold position code 1 at station S on date D, count is 2 and S is reported. If
                // one worker holds it on two exams that day, there is a single triple, count is 1,
                // and nothing is reported.
                var count = managersOnExamHashSet.Select(c => new {Station = c.Station, WorkerPositionCode = c.WorkerPositionCode, StationWorker = c.StationWorker})
                    .Distinct().Count();

                if (count > 1)
                {
                    // When the station is not in the data source, the conflict is dropped.
                    var station = DataSourceManager.DataSource.Stations.FirstOrDefault(c => c.DtoId == stationExamDate.X1);
                    if (station != null)
                        r.Add(new Tuple<StationsDto, string, int> {X1 = station.Item, X2 = stationExamDate.X2.ToDateString(), X3 = count});
                }
            }
            return r;
        }

        /// <summary>
        /// Reports workers who hold more than one position code at the same station on one date.
        /// Each result lists all of that worker's stations and positions for the date.
        /// </summary>
        public HashSet<Tuple<StationWorkersDto, string, List<StationsDto>, List<WorkerPositionCode>>> CheckWorkersManyPositionsOnStation()
        {
            var r = new HashSet<Tuple<StationWorkersDto, string, List<StationsDto>, List<WorkerPositionCode>>>();

            if (!DataSourceManager.DataSource.HasPlanning
                || WizardSettings.Sender == ImportSenderType.Ppe || WizardSettings.Sender == ImportSenderType.None)
                return r;

            var stationWorkersOnExamA =
                DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsDeleted && !c.IsNew && !c.ReadyToImport);
            var stationWorkersOnExamB =
                DataSourceManager.DataSource.StationWorkerOnExam.Where(c => !c.IsDeleted && c.ReadyToImport);

            var stationWorkersOnExamAllHashSet = new HashSet<StationWorkerOnExamDto>();
            stationWorkersOnExamAllHashSet.UnionWith(stationWorkersOnExamA.Select(c => c.Item));
            stationWorkersOnExamAllHashSet.UnionWith(stationWorkersOnExamB.Select(c => c.Item));

            var examDates = new HashSet<string>();
            // Unlike the manager check, the string.Empty date is not skipped here, so entries
            // without an exam date are grouped together as one date.
            examDates.UnionWith(stationWorkersOnExamAllHashSet.Select(c => c.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty)));//select distinct

            foreach (var examDate in examDates)//Тот же экзамен
            {
                var workerExamStations = new HashSet<Guid>();
                // Reduces the entries to distinct triples first, so the same worker, station and
                // position on two exams counts once. A group size above 1 per worker and station
                // therefore means two or more positions there. For example, W at S with code 1 on
                // exam A and code 3 on exam B on the same date forms a group of 2 and is reported.
                var workerStationPositions = stationWorkersOnExamAllHashSet.Where(t => t.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty).Equals(examDate)).Select(
                        c => new { Station = c.Station, WorkerPositionCode = c.WorkerPositionCode, StationWorker = c.StationWorker }).Distinct();
                workerExamStations.UnionWith(
                    workerStationPositions.GroupBy(c => new { StationWorker = c.StationWorker, Station = c.Station }).Where(g => g.Count() > 1).Select(g => g.Key.StationWorker));

                foreach (var workerId in workerExamStations)
                {
                    // нашли назначение в бд
                    var worker = DataSourceManager.DataSource.StationWorkers.FirstOrDefault(c => c.DtoId == workerId);
                    // Workers missing from StationWorkers are not reported.
                    if (worker == null)
                        continue;

                    // Stations and positions are collected across every station for that date, not
                    // only the station where the conflict was found.
                    var stations =
                        stationWorkersOnExamAllHashSet.Where(c => c.StationWorker == workerId && c.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty).Equals(examDate)).Select(
                        c => c.StationDto).Distinct().ToList();

                    var workersOnExamRoles =
                        stationWorkersOnExamAllHashSet.Where(c => c.StationWorker == workerId && c.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty).Equals(examDate)).Select(
                            c => (WorkerPositionCode)c.WorkerPositionCode).Distinct().ToList();

                    r.Add(new Tuple<StationWorkersDto, string, List<StationsDto>, List<WorkerPositionCode>> { X1 = worker.Item, X2 = examDate.ToDateString(), X3 = stations, X4 = workersOnExamRoles });
                }
            }
            return r;
        }




        /// <summary>
        /// Reports workers placed at more than one station on one date. Unlike the other reports,
        /// this one also runs for the Ppe sender, and position code 6 is left out of the pool.
        /// </summary>
        public HashSet<Tuple<StationWorkersDto, string, List<StationsDto>, List<WorkerPositionCode>>> CheckWorkersManyStationsPlanning()
        {
            var r = new HashSet<Tuple<StationWorkersDto, string, List<StationsDto>, List<WorkerPositionCode>>>();

            //Только для планирования
            if (!DataSourceManager.DataSource.HasPlanning
                || WizardSettings.Sender == ImportSenderType.None)
                return r;

            var stationWorkersOnExamA = DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsDeleted && !c.IsNew && !c.ReadyToImport);
            var stationWorkersOnExamB = DataSourceManager.DataSource.StationWorkerOnExam.Where(c => !c.IsDeleted && c.ReadyToImport);

            var stationWorkersOnExamAllHashSet = new HashSet<StationWorkerOnExamDto>();
            stationWorkersOnExamAllHashSet.UnionWith(stationWorkersOnExamA.Where(c => c.Item.WorkerPositionCode != 6).Select(c => c.Item));
            stationWorkersOnExamAllHashSet.UnionWith(stationWorkersOnExamB.Where(c => c.Item.WorkerPositionCode != 6).Select(c => c.Item));

            var examDates = new HashSet<string>();
            examDates.UnionWith(stationWorkersOnExamAllHashSet.Select(c =>c.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty)));//select distinct
            foreach (var examDate in examDates)//Тот же экзамен
            {
                var workerExamStations = new HashSet<Guid>();
                workerExamStations.Clear();
                // Groups distinct station and worker pairs by worker. W at S1 and S2 on the same
                // date forms a group of 2 and is reported. W at S1 on two exams yields a single
                // pair and is not reported.
                workerExamStations.UnionWith(
                    stationWorkersOnExamAllHashSet.Where(t => t.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty).Equals(examDate)).Select(
                        c => new { Station = c.Station, StationWorker = c.StationWorker }).Distinct().GroupBy(c => c.StationWorker).Where(g => g.Count() > 1).Select(g => g.Key));//select distinct count()>1
                foreach (var workerId in workerExamStations)
                {
                    // нашли назначение в бд
                    var worker = DataSourceManager.DataSource.StationWorkers.FirstOrDefault(c => c.DtoId == workerId);
                    if (worker == null)
                        continue;

                    var stations = stationWorkersOnExamAllHashSet.Where(c => c.StationWorker == workerId && c.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty).Equals(examDate)).Select(
                        c => c.StationDto).Distinct().ToList();

                    var workersOnExamRoles =
                        stationWorkersOnExamAllHashSet.Where(c => c.StationWorker == workerId && c.StationExamDto.With(m => m.ExamDto).Return(m => m.ExamDate, string.Empty).Equals(examDate)).Select(
                            c => (WorkerPositionCode)c.WorkerPositionCode).Distinct().ToList();

                    // Uses the same tuple shape as CheckWorkersManyPositionsOnStation: worker,
                    // formatted date, stations and distinct positions.
                    r.Add(new Tuple<StationWorkersDto, string, List<StationsDto>, List<WorkerPositionCode>> { X1 = worker.Item, X2 = examDate.ToDateString(), X3 = stations, X4 = workersOnExamRoles });
                }
            }
            return r;
        }


        /// <summary>
        /// This is a lazy iterator, so the sender and planning check runs only when the result is
        /// enumerated. For each new, ready station exam with TestTypeCode 4, it yields every new,
        /// ready position code 3 worker at that station on that date whose subjects include the
        /// exam's subject, together with that subject.
        /// </summary>
        public IEnumerable<Tuple<StationsExamsDto, StationWorkersDto, SubjectsDto>> CheckWorkersOrganizerOutAuditoriumSpecialization()
        {
            if (!DataSourceManager.DataSource.HasPlanning
                || WizardSettings.Sender == ImportSenderType.Ppe || WizardSettings.Sender == ImportSenderType.None)
                yield break;

            var stationsExamsDtos = DataSourceManager.DataSource.StationsExams.Where(x => x.IsNew && x.ReadyToImport && x.Item.ExamDto.TestTypeCode == 4).Select(x => x.Item).ToArray();
            foreach (var stationsExam in stationsExamsDtos)
            {
                var stationId = stationsExam.Station;
                var examDate = stationsExam.ExamDto.ExamDate;
                var examSubjectCode = stationsExam.ExamDto.SubjectCode;
                // Matching is by station and exam date, not by exam, so a worker assigned to any
                // exam at that station that day is included.
                var organizers =
                    DataSourceManager.DataSource.StationWorkerOnExam
                    .Where(x => x.IsNew && x.ReadyToImport)
                    .Where(x => x.Item.StationExamDto.Station == stationId)
                    .Where(x => x.Item.WorkerPositionCode == 3)
                    .Where(x => x.Item.StationExamDto.ExamDto.ExamDate == examDate)
                    .Select(x => x.Item.StationWorkerDto)
                    .Distinct()
                    .ToArray();
                foreach (var organizer in organizers)
                {
                    var workerId = organizer.DtoID;
                    // Subject records are filtered only by IsDeleted; broken or permanently
                    // deleted flags are not checked here.
                    var workersSubjects = DataSourceManager.DataSource.StationWorkersSubjects
                        .Where(x => !x.IsDeleted && x.Item.StationWorker == workerId)
                        .Select(x => x.Item.SubjectDto)
                        .ToArray();
                    var specialization = workersSubjects.FirstOrDefault(x => x.SubjectCode == examSubjectCode);
                    // Workers without a matching subject are skipped, so only workers who have the
                    // exam's subject are yielded.
                    if (specialization == null)
                    {
                        continue;
                    }

                    yield return new Tuple<StationsExamsDto, StationWorkersDto, SubjectsDto>(stationsExam, organizer, specialization);
                }
            }
        }

        /// <summary>
        /// The count covers every entry in StationWorkerOnExam, including hidden, broken and
        /// deleted ones.
        /// </summary>
        public override string Name => String.Format("Назн. работников на экз. (Кол-во: {0})", DataSourceManager.DataSource.StationWorkerOnExam.Count);
    }
}
