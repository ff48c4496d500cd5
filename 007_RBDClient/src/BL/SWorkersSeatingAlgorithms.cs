/*
 * Finds the stations that still need workers of a chosen position on an exam date, and the workers
 * that can be appointed, and hands each result list to a callback supplied by the caller.
 * FindStations and FindStationsSync load candidate stations on the calling thread. ProcessStations
 * then narrows them to the requested station ids, attaches exam data and works out how many
 * workers each station lacks, choosing the method by position and by whether the exam is verbal.
 * FindWorkers loads candidate workers, drops those on holiday, and ProcessWorkers folds their rows
 * into one entry per distinct worker record. The asynchronous entry points process on a new
 * thread, so their callbacks run off the UI thread, while CalculateSeat moves seating back onto
 * the owner control's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Extensions;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Helpers;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Interfaces;
using RBD.Client.Services;
using RBD.Client.Services.Lockers.StationWorkers;
using RBD.Client.Services.SeatingServices;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common;
using RBD.Common.Enums;
using NHibernate.Criterion;
using LogManager = RBD.Client.Components.Logger;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain.StationWorkers;


namespace RBD.Client.BL
{
    /// <summary>
    /// Holds only static members; inputs travel in StationWorkerParams, and results reach callers
    /// only through callbacks or the FindStationsSync return value.
    /// </summary>
    public class SWorkersSeatingAlgorithms
    {
        /// <summary>
        /// Inputs for a station search. workerPositionCode must be set for any search to run;
        /// WorkerRoleCode is optional and only affects the station query and the verbal-exam path.
        /// </summary>
        public class StationWorkerParams
        {
            public IExamMainControl examFilter { get; set; }
            public WorkerPositionCode? workerPositionCode { get; set; }
            public WorkerRoleCode? WorkerRoleCode { get; set; }
            /// <summary>
            /// Optional filter: when null or empty, every station returned by the query is kept;
            /// otherwise only stations whose StationID is in this array are kept.
            /// </summary>
            public Guid[] stationIds { get; set; }
            /// <summary>
            /// Receives the finished list. FindStations calls it on the calling thread for empty
            /// results and on its own thread otherwise; FindStationsSync replaces it with its own
            /// capturing delegate.
            /// </summary>
            public Action<List<StationAppointmentDtoEntity>> view { get; set; }
        }

        /// <summary>
        /// Returns to the caller at once; results arrive only through workerParams.view. The early
        /// exits call view synchronously with an empty list, so the callback is reached from two
        /// different threads depending on the case.
        /// </summary>
        public static void FindStations(StationWorkerParams workerParams, Control owner)
        {
            if (!workerParams.workerPositionCode.HasValue)
            {
                workerParams.view(new List<StationAppointmentDtoEntity>());
                return;
            }

            // Null here means the filter has no exam date; both null and an empty array end the
            // search with an empty list.
            var stations = GetStationToAppointWorker(workerParams.examFilter, workerParams.workerPositionCode.Value, workerParams.WorkerRoleCode);
            // Loaded before the empty check, so the counts query runs even when no stations are
            // found.
            var stationLabCounts = GetStationAuditoriumCounts(workerParams);
            if (stations == null || stations.Length == 0)
            {
                workerParams.view(new List<StationAppointmentDtoEntity>());
                return;
            }

            // ProcessStations takes a single object, so the inputs are packed in this fixed order,
            // which its casts rely on: stations, params, owner, counts.
            var args = new object[] { stations, workerParams, owner, stationLabCounts };

            // Each call starts its own thread and the view callback then runs on it, so a callback
            // that touches controls has to marshal to their thread.
            var thread = new Thread(ProcessStations);
            thread.Start(args);
        }

        /// <summary>
        /// Same steps as FindStations, but ProcessStations runs on the calling thread and its list
        /// is returned. The caller's view delegate in workerParams is overwritten by a local one
        /// and is never called.
        /// </summary>
        public static List<StationAppointmentDtoEntity> FindStationsSync(StationWorkerParams workerParams, Control owner)
        {
            if (!workerParams.workerPositionCode.HasValue)
            {
                return new List<StationAppointmentDtoEntity>();
            }

            var stations = GetStationToAppointWorker(workerParams.examFilter, workerParams.workerPositionCode.Value, workerParams.WorkerRoleCode);
            var stationLabCounts = GetStationAuditoriumCounts(workerParams);
            if (stations == null || stations.Length == 0)
            {
                return new List<StationAppointmentDtoEntity>();
            }

            var args = new object[] { stations, workerParams, owner, stationLabCounts };
            var result = new List<StationAppointmentDtoEntity>();
            // ProcessStations ends by calling view with its list, and this closure stores that
            // list in result; an exception thrown earlier in processing reaches the caller of this
            // method.
            workerParams.view = stationList => { result = stationList; };

            // When this runs on the owner's UI thread, CalculateSeat sees InvokeRequired as false
            // and seats inline, so no cross-thread wait happens.
            ProcessStations(args);

            return result;
        }

        /// <summary>
        /// Lab auditorium counts are fetched only for the Laborant position and only when
        /// RbdSettings.NeedLaboratories reports that the chosen exams need them; every other case
        /// gets an empty array rather than null.
        /// </summary>
        private static StationAuditoriumCountsDtoEntity[] GetStationAuditoriumCounts(StationWorkerParams workerParams)
        {
            if (workerParams.workerPositionCode == WorkerPositionCode.Laborant && RbdSettings.NeedLaboratories(workerParams.examFilter.Exams))
            {
                return GetStationAuditoriumCounts(workerParams.examFilter);
            }
            else
            {
                return new StationAuditoriumCountsDtoEntity[0];
            }
        }

        /// <summary>
        /// Runs on its own thread for FindStations and inline for FindStationsSync. It rebuilds
        /// each station into a new entry carrying its exam technology rows, fills in the need for
        /// the position, flags locked stations, and ends with a single call to workerParams.view.
        /// </summary>
        private static void ProcessStations(object arg)
        {
            var stations = (arg as object[])[0] as StationAppointmentDtoEntity[];
            var workerParams = (arg as object[])[1] as StationWorkerParams;
            var owner = (arg as object[])[2] as Control;
            var stationLabCounts = (arg as object[])[3] as StationAuditoriumCountsDtoEntity[];

            // Example: with stationIds {A, C} and query rows for A, B and C, only A and C go on to
            // the exam lookup and the need calculation.
            if (workerParams.stationIds != null && workerParams.stationIds.Length > 0)
            {
                stations = stations.Where(y => workerParams.stationIds.Any(x => x == y.StationID)).ToArray();
            }

            // Both entry points return early when workerPositionCode is null, so it has a value
            // here.
            var workerPosition = workerParams.workerPositionCode.Value;
            var workerRole = workerParams.WorkerRoleCode;

            var stationIds = stations.Select(x => x.StationID).ToArray();
            // The exam date string is shared by the exam technology query and the locker check at
            // the end.
            var stationExamDate = workerParams.examFilter.ExamDate.ToExamDateString();
            // One query covers all remaining stations; its rows are split per station inside the
            // grouping below.
            var stationExam = new StationExamTechnologyQuery(stationIds, stationExamDate).Execute();

            // Each row becomes a new key object that copies the listed fields and adds that
            // station's exam technology rows; only the keys are kept. Whether rows of the same
            // station merge depends on the equality StationAppointmentDtoEntity defines, and
            // fields not copied here keep the new object's defaults.
            var stationsRes = stations
                .GroupBy(w => new StationAppointmentDtoEntity
                {
                    StationID = w.StationID,
                    GovernmentID = w.GovernmentID,
                    StationSchoolBase = w.StationSchoolBase,
                    StationCode = w.StationCode,
                    StationName = w.StationName,
                    ParticipantCount = w.ParticipantCount,
                    AuditoryCount = w.AuditoryCount,
                    PreparationAuditoryCount = w.PreparationAuditoryCount,
                    VoiceAuditoryCount = w.VoiceAuditoryCount,
                    StationLocked = w.StationLocked,
                    WorkerCount = w.WorkerCount,
                    WorkerCountIgnoreRoles = w.WorkerCountIgnoreRoles,
                    StationExamGiaFormCount = w.StationExamGiaFormCount,
                    StationExamCount = w.StationExamCount,
                    ExamIds = stationExam.Where(x => x.StationId == w.StationID).ToArray()
                })
                .Select(x => x.Key)
                .ToList();

            // A station with no explicit need gets a computed one; a non-zero AbsoluteWorkerNeeded
            // is left as is. Chairman example: WorkerCount 0 gives 1, WorkerCount 2 gives 0.
            if (workerPosition == WorkerPositionCode.Chairman)
            {
                stationsRes.Do(x =>
                {
                    if (x.AbsoluteWorkerNeeded == 0)
                        x.AbsoluteWorkerNeeded = x.WorkerCount > 0 ? 0 : 1;
                });
            }
            else if (workerPosition == WorkerPositionCode.RepGovernment)
            {
                // Same rule as for Chairman, but decided on WorkerCountIgnoreRoles, so an
                // appointed worker of any role covers the station.
                stationsRes.Do(x =>
                {
                    if (x.AbsoluteWorkerNeeded == 0) 
                        x.AbsoluteWorkerNeeded = x.WorkerCountIgnoreRoles > 0 ? 0 : 1;
                });
            }
            else if (workerPosition == WorkerPositionCode.DoublePerson)
            {
                // Two workers are required: WorkerCount 0 gives 2, WorkerCount 1 gives 1, and
                // WorkerCount 3 gives 0 because Math.Max stops the result going negative.
                stationsRes.Do(x =>
                {
                    if (x.AbsoluteWorkerNeeded == 0)
                        x.AbsoluteWorkerNeeded = Math.Max(0, 2 - x.WorkerCount);
                });
            }
            else if (workerPosition == WorkerPositionCode.Expert || workerPosition == WorkerPositionCode.Organizer || workerPosition == WorkerPositionCode.Laborant)
            {
                // Verbal exams derive needs per auditorium from training and voice appointments;
                // written exams use a trial seating run from CalculateSeat.
                if (workerParams.examFilter.IsVerbalExam)
                {
                    // Only stations with participants are passed to the loader; when no station
                    // has any, the whole verbal block is skipped and no station's
                    // WorkerCountVoiceNeed is touched.
                    var stationsIds = stationsRes
                        .Where(x => x.ParticipantCount > 0)
                        .Select(x => x.StationID)
                        .ToArray();

                    if (stationsIds.Any())
                    {
                        var stationsVoiceExams = Domain.Stations.StationDataLoader.GetStationAuditoriumsTrainingAppointments(workerParams.examFilter.GetExamGlobalIds(), stationsIds);
                        foreach (var station in stationsRes)
                        {
                            // A station with no loaded auditorium data gets a voice need of zero
                            // in the else branch.
                            var stationVoice = stationsVoiceExams.FirstOrDefault(x => x.StationId == station.StationID);
                            if (stationVoice != null)
                            {
                                var param = workerParams.examFilter.GetExamGlobalIds();
                                // The manager wraps the station data for the exam ids. It is
                                // disposed at the end of each station, after its deficit has been
                                // read.
                                using (var manager = new Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments.StationManager(stationVoice, param))
                                {
                                    // Any exception inside is caught and ignored, so a failing
                                    // station keeps whatever values were set before the failure
                                    // and the loop moves on to the next station.
                                    try
                                    {
                                        var hasAudiWithVoice = stationVoice.Auditoriums.Any(x => x.IsAppointmentOnVoiceExam);
                                        var hasAudiWithTraining = stationVoice.Auditoriums.Any(x => x.IsAppointmentForTraining);

                                        // The preparation role looks at auditoriums appointed for
                                        // training; every other role looks at auditoriums
                                        // appointed for the voice exam.
                                        if(workerRole == WorkerRoleCode.ShcsPreparation)
                                        {
                                            var auditoriums = stationVoice.Auditoriums.Where(x => x.IsAppointmentForTraining).ToList();
                                            if (auditoriums.Any())
                                            {
                                                // The auditorium with the most appointed exams is
                                                // chosen. Example: counts 1, 3 and 3 pick the first
                                                // auditorium with 3, since OrderByDescending keeps
                                                // the original order among ties. One need entry with
                                                // a zero count is then added for it.
                                                var mostAppointedAuditoriums = auditoriums.OrderByDescending(x => x.AppointmentExamGlobalIds.Count()).First();

                                                station.WorkerNeeded.Add(new AuditoryExamWorkerNeed(
                                                    new HashSet<int>(mostAppointedAuditoriums.AppointmentExamGlobalIds),
                                                    mostAppointedAuditoriums.AuditoriumId,
                                                    0));
                                            }
                                        }
                                        else
                                        {
                                            var auditoriums = stationVoice.Auditoriums.Where(x => x.IsAppointmentOnVoiceExam).ToList();
                                            if (auditoriums.Any())
                                            {
                                                // Same choice as in the training case, applied to
                                                // voice-appointed auditoriums; when there are none,
                                                // no need entry is added.
                                                var mostAppointedAuditoriums = auditoriums.OrderByDescending(x => x.AppointmentExamGlobalIds.Count()).First();

                                                station.WorkerNeeded.Add(new AuditoryExamWorkerNeed(
                                                    new HashSet<int>(mostAppointedAuditoriums.AppointmentExamGlobalIds),
                                                    mostAppointedAuditoriums.AuditoriumId,
                                                    0));
                                            }
                                        }

                                        // Rennefen oral exams seat workers directly. Otherwise
                                        // TrySeatWorkers may also use auditoriums with no
                                        // appointment, when none is appointed for voice, or for
                                        // training in the preparation role.
                                        if (Key.IsRennefen && workerParams.examFilter.GiaForm != GiaForm.Written)
                                        {
                                            manager.WorkerManager.SeatWorkers();
                                        }
                                        else
                                        {
                                            manager.TrySeatWorkers(new Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments.VoiceSeatParameters {UseNotAppointedAuditory = !hasAudiWithVoice, UseNotAppointedAuditoryPreparation = workerRole == WorkerRoleCode.ShcsPreparation && !hasAudiWithTraining});
                                        }

                                        // The deficit left after seating gives the result:
                                        // WorkerCountVoiceNeed takes the part for the requested
                                        // role, and WorkerDeficit gets the full list for all
                                        // roles.
                                        station.WorkerCountVoiceNeed = Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments.WorkerExtensions.GetWorkerDeficitByRole(manager.WorkerManager.GetWorkerDeficit(), workerRole);
                                        station.WorkerDeficit.AddRange(manager.WorkerManager.GetWorkerDeficit());
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                station.WorkerCountVoiceNeed = 0;
                            }
                        }
                    }
                }
                else if (!workerParams.examFilter.IsVerbalExam)
                {
                    // All stations are seated in one trial run over every exam global id of the
                    // filter, and the shortage for this position is then read per auditorium.
                    var examGlobalIds = workerParams.examFilter.GetExamGlobalIds();
                    var seatCalcReport = CalculateSeat(stationsRes.Select(x => x.StationID).ToArray(), examGlobalIds, owner);

                    // Null means seating threw and was logged in CalculateSeat; stations then keep
                    // their WorkerNeeded unchanged.
                    if (seatCalcReport != null)
                    {
                        foreach (var station in seatCalcReport.Stations.Values)
                        {
                            var workerNeeds = new List<AuditoryExamWorkerNeed>();
                            foreach (var auditory in station.Auditory)
                            {
                                // One need entry is built per auditorium and exam of the seated
                                // station, holding how many workers of this position it lacks.
                                var workerNot = auditory.GetWorkerNotEnough(workerPosition);
                                workerNeeds.Add(new AuditoryExamWorkerNeed(auditory.ExamGlobalId, auditory.AuditoryId, workerNot));
                            }
                            // The list replaces WorkerNeeded on the matching station rather than
                            // being appended; report stations with no match in stationsRes are
                            // ignored.
                            stationsRes.Where(x => x.StationID == station.StationId)
                               .Do(x => x.WorkerNeeded = workerNeeds.Distinct().ToList());
                        }
                    }
                }
            }

            // Only for positions that work every exam on the date. An already locked station keeps
            // its flag, and an unlocked one is set to 1 when Locker.IsPPEInSeat returns true for
            // the station and exam date.
            if (WorkerPositionHelper.WorkInAllExamsInDate(workerPosition))
            {
                foreach (var station in stationsRes)
                {
                    if (!station.IsStationLocked)
                    {
                        if (Locker.IsPPEInSeat(station.StationID, stationExamDate))
                        {
                            station.StationLocked = 1;
                        }
                    }
                }
            }            

            // The only place results leave this method; under FindStations it runs on the worker
            // thread.
            workerParams.view(stationsRes);
        }

        /// <summary>
        /// Builds and runs the station query for the filter. Returns null without querying when
        /// there is no exam date.
        /// </summary>
        private static StationAppointmentDtoEntity[] GetStationToAppointWorker(IExamMainControl filter, WorkerPositionCode workerPosition, WorkerRoleCode? workerRole)
        {
            if (!filter.ExamDate.HasValue)
                return null;

            var examIds = filter.Exams;
            // Both id sets start as the selected exams and differ only in the voice case below.
            var examVoiceIds = filter.Exams;
            if (WorkerPositionHelper.WorkInAllExamsInDate(workerPosition))
            {
                //Для всех не важна смена
                examIds = filter.GetExamGlobalIds();
                examVoiceIds = filter.GetExamGlobalIds();
            }
            else if (Key.IsVoiceSeating() && filter.GiaForm == GiaForm.Verbal)
            {
                // Each selected exam is replaced by the global id of its voice exam, so
                // VoiceExamGlobalIds holds the voice counterparts while ExamGlobalIds stays as
                // selected.
                examVoiceIds = DatExams.FindAll(examVoiceIds).Select(x => x.TryFindVoiceExam().ExamGlobalID).ToArray();
            }

            // MixedLingvo is set only for the verbal form; SWorkerRoleId is null when no role was
            // chosen.
            var query = new WorkerStationToAppoint()
            {
                AreaIds = filter.Areas,
                GovernmentIds = filter.Governments,
                ExamGlobalIds = examIds,
                VoiceExamGlobalIds = examVoiceIds,
                ExamDate = (filter.ExamDate ?? DateTime.Now).ToExamDateString(),
                WorkerPosition = workerPosition,
                SWorkerRoleId = workerRole,
                MixedLingvo = filter.GiaForm == GiaForm.Verbal
            };

            return query.Execute();
        }

        /// <summary>
        /// Counts, for each station in the filter, its lab auditoriums and the number of distinct
        /// lab auditorium codes appointed for the selected exams. Returns null when no exam date is
        /// set.
        /// </summary>
        private static StationAuditoriumCountsDtoEntity[] GetStationAuditoriumCounts(IExamMainControl filter)
        {
            if (!filter.ExamDate.HasValue)
                return null;

            // The text is SQL and runs as such. Only stations and auditoriums that are not deleted
            // and are flagged as labs count. Example: a station with 4 lab auditoriums, two codes
            // of which are appointed to a selected exam, yields LabAuditoryCount 4 and
            // LabAuditoryAppoint 2. The {0} and {1} slots take the optional government and area
            // filters.
            const string countForStationsHql = @"SELECT s.StationID,
	            COUNT(*) AS LabAuditoryCount,
	            (SELECT COUNT(DISTINCT a.AuditoriumCode)
		            FROM rbd_Auditoriums a 
		            JOIN rbd_StationExamAuditory sea ON sea.AuditoriumID = a.AuditoriumID
		            JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
		            WHERE a.StationID = s.StationID
                        AND a.DeleteType = 0
                        AND a.IsLab = 1
			            AND se.ExamGlobalID IN (:ExamGlobalID)) AS LabAuditoryAppoint
            FROM rbd_Stations s
            JOIN rbd_Auditoriums au ON au.StationID = s.StationID
            WHERE s.DeleteType = 0
	            AND au.DeleteType = 0
	            AND au.IsLab = 1 
                {0} {1}
            GROUP BY s.StationID";

            // The string is formatted before the query is built, so each filter clause is either
            // present or replaced by an empty string.
            var query = new Castle.ActiveRecord.Queries.SimpleQuery<StationAuditoriumCountsDtoEntity>(
                typeof(Domain.RbdStationWorkers),
                Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                string.Format(countForStationsHql,
                    filter.Governments.Length > 0 ? " and s.GovernmentID in (:GovernmentID)" : "",
                    filter.Areas.Length > 0 ? " and s.AreaID in (:AreaID)" : ""));

            // Result columns map to properties by their aliases, so StationID, LabAuditoryCount
            // and LabAuditoryAppoint must match property names on
            // StationAuditoriumCountsDtoEntity.
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(StationAuditoriumCountsDtoEntity)));

            // The exam list is bound in every case because the subquery always uses it.
            query.SetParameterList("ExamGlobalID", filter.Exams);

            // These bindings mirror the conditions that added the clauses, so a parameter is bound
            // exactly when its placeholder is in the text; the two must change together.
            if (filter.Governments.Length > 0)
            {
                query.SetParameterList("GovernmentID", filter.Governments);
            }

            if (filter.Areas.Length > 0)
            {
                query.SetParameterList("AreaID", filter.Areas);
            }

            return query.Execute();
        }

        /// <summary>
        /// Loads candidate workers for the filter and hands them to view on a new thread. ExamDate
        /// must have a value, since .Value throws otherwise; empty government or area selections
        /// are passed as new empty arrays.
        /// </summary>
        public static void FindWorkers(IExamMainControl examFilter, int[] subjectProfiling, bool showOnlyNeedPosition, WorkerPositionCode workerPositionCode,
            bool showOnlyAttachStation, ShowType workerShowType, bool onlyWithCertificate, bool onlyGweWorkers, WorkerSpecializationType WorkerSpecialization,
            Action<List<WorkersAppointmentEntity>> view)
        {
            var workers = new WorkersToAppoint(examFilter.Governments.Any() ? examFilter.Governments : new Guid[] { },
                examFilter.Areas.Any() ? examFilter.Areas : new Guid[] { },
                subjectProfiling, workerPositionCode, showOnlyNeedPosition, showOnlyAttachStation, workerShowType == ShowType.AllWorkers, onlyWithCertificate, onlyGweWorkers,
                examFilter.ExamDate.Value, WorkerSpecialization)
                .Execute()
                .ToList();

            // When the holiday module is on, each worker the holiday locker reports as on holiday
            // for the exam date is removed before grouping.
            if (Modules.WorkerHolidays)
            {
                var examDate = examFilter.ExamDate.Value;
                var workerLocker = WinsdorContainer.GetContainer.Resolve<LockerWorkerHolidays>();
                workers.RemoveAll(x => workerLocker.IsWorkerInHoliday(x.StationWorkerID, examDate));
            }

            // Packed in the order ProcessWorkers reads them: the workers first, then the callback.
            var args = new object[] { workers, view };

            var thread = new Thread(ProcessWorkers);
            thread.Start(args);
        }

        /// <summary>
        /// Folds the query rows into one entry per worker. Rows are grouped on an anonymous type,
        /// which compares by value, so rows equal in all listed fields merge, and the tmp_ columns
        /// that vary per row are gathered into sets. Example: three rows for one worker with
        /// subjects 2, 5 and 2 give Subjects {2, 5}.
        /// </summary>
        private static void ProcessWorkers(object init)
        {
            var workers = (init as object[])[0] as IList<WorkersAppointmentDtoEntity>;
            var view = (init as object[])[1] as Action<List<WorkersAppointmentEntity>>;

            var workersOut = workers.GroupBy(w => new
            {
                w.StationWorkerID,
                w.Name,
                w.PositionCode,
                w.PositionOnExam,
                w.SecondName,
                w.Surname,
                w.SchoolID,
                w.NotSchoolJob,
                w.SchoolCode,
                w.ShortName,
                w.DocumentSeries,
                w.DocumentNumber,
                w.DocumentTypeCode,
                w.GovernmentID,
                w.OrganizationRoleName,
                CertificateStatus = w.CertificateStatusName
            })
             .Select(g => new WorkersAppointmentEntity()
             {
                 StationWorkerID = g.Key.StationWorkerID,
                 Name = g.Key.Name,
                 PositionCode = g.Key.PositionCode,
                 PositionOnExam = g.Key.PositionOnExam,
                 SecondName = g.Key.SecondName,
                 Surname = g.Key.Surname,
                 SchoolID = g.Key.SchoolID,
                 NotSchoolJob = g.Key.NotSchoolJob,
                 SchoolCode = g.Key.SchoolCode,
                 ShortName = g.Key.ShortName,
                 DocumentSeries = g.Key.DocumentSeries,
                 DocumentNumber = g.Key.DocumentNumber,
                 DocumentTypeCode = g.Key.DocumentTypeCode,
                 GovernmentID = g.Key.GovernmentID,
                 OrganizationRoleName = g.Key.OrganizationRoleName,
                 StationOnBase = StringExtension.ListToString(g.Where(z => z.StationOnBase != null).Select(z => z.StationOnBase)),
                 Subjects = new HashSet<int>(g.Where(z => z.tmp_Subject != null).Select(z => z.tmp_Subject.Value)),
                 AttachOnStationArray = new HashSet<int>(g.Where(z => z.tmp_AttachOnStation != null).Select(z => z.tmp_AttachOnStation.Value)),
                 AttachOnStationId = new HashSet<Guid>(g.Where(z => z.tmp_AttachOnStationId != null).Select(z => z.tmp_AttachOnStationId.Value)),
                 StationCodeOnExamArray = new HashSet<int?>(g.Where(z => z.tmp_StationCodeOnExam != null).Select(x => x.tmp_StationCodeOnExam)),
                 AppointOnExam = new HashSet<int>(g.Where(z => z.tmp_AppoinOnExam != null).Select(z => z.tmp_AppoinOnExam.Value)),
                 CertificateStatusName = g.Key.CertificateStatus
             });

            // The LINQ query is deferred, so the grouping runs here, on the worker thread, before
            // the callback receives the list.
            view(workersOut.ToList());
        }

        /// <summary>
        /// Both properties resolve from the container on every access, not once.
        /// </summary>
        private static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();
        private static ILocker Locker => WinsdorContainer.GetContainer.Resolve<ILocker>();

        /// <summary>
        /// The exam main control fake.
        /// </summary>
        public class ExamMainControlFake : IExamMainControl
        {
            /// <summary>
            /// Builds a filter from plain values. If the date string does not parse, TryParse
            /// leaves DateTime.MinValue, which becomes ExamDate and selects the exams for that
            /// date. A null government or area gives an empty array, which the queries treat as no
            /// such filter. GiaForm, IsVerbalExam and the other settable members keep their
            /// defaults until set.
            /// </summary>
            public ExamMainControlFake(string examDateString, Guid? governmentId, Guid? areaId, TestTypeCode testType)
            {
                DateTime examDate;
                DateTime.TryParse(examDateString, out examDate);

                TestType = testType;

                ExamDate = examDate;

                Exams = DatExams.FindAll()
                    .Where(x => x.ExamDateNormalize == examDate)
                    .Select(x => x.ExamGlobalID)
                    .ToArray();

                Governments = governmentId == null ? new Guid[0] : new[] { governmentId.Value };
                Areas = areaId == null ? new Guid[0] : new[] { areaId.Value };
            }

            public Guid[] Governments { get; set; }

            public Guid[] Areas { get; set; }

            public DateTime? ExamDate { get; set; }

            public TestTypeCode? TestType { get; set; }

            public GiaForm GiaForm { get; set; }

            public int[] Subjects { get; set; }

            public int[] Exams { get; set; }

            public string DisplayText { get; set; }

            public ExamMainFilterType SelectedType { get; set; }

            public bool IsAddonWave { get; set; }

            public bool IsVerbalExam { get; set; }

            /// <summary>
            /// Returns 0 for every subject code.
            /// </summary>
            public int ExamGlobalId(int subjectCode)
            {
                return 0;
            }

            public bool DisplayButtonVisible { get; set; }
            public event EventHandler OnSearch;

            public event EventHandler<RBD.Common.EventArgs.CustomEventArgs<ExamMainFilterType>> OnGovernmentAreaChange;

            public event EventHandler OnSubjectChange;

            public event EventHandler OnClear;

            /// <summary>
            /// Drops all subscribers of the four events.
            /// </summary>
            public void ClearEvents()
            {
                OnSearch = null;
                OnGovernmentAreaChange = null;
                OnSubjectChange = null;
                OnClear = null;
            }

            public bool GovementSelectorEnabled { get; set; }
        }

        /// <summary>
        /// Runs a seating trial for the given stations and exams and returns its report, or null
        /// after logging if anything throws. Seating runs on the owner's thread: from another
        /// thread, Invoke blocks until it finishes and passes its exceptions back here; on the
        /// owner's thread it runs inline.
        /// </summary>
        public static SeatingReport CalculateSeat(Guid[] stations, int[] examIds, Control owner)
        {
            try
            {
                SeatingReport seatReport = null;
                EventHandler eh = (a, b) =>
                {
                    // These settings are the same on every call; only the stations and exam ids
                    // come from the caller.
                    var pars = new ParametersSeating
                    {
                        AllowNormalSeatToLimit = true,
                        FillOrder = AuditoriumFillOrder.StationPriority,
                        ExamGlobalIds = examIds,
                        UseNotAppointedAuditory = true,
                        MinComplect = false,
                        MinimalParticipant = 1,
                        IsSpecialSeat = false,
                        Stations = stations
                    };
                    // The report is written inside the delegate and read after Invoke returns,
                    // which works because Invoke waits for the delegate to complete.
                    seatReport = Seat.TrySeat(pars);
                };

                if (owner.InvokeRequired)
                    owner.Invoke(eh);
                else
                    eh(null, EventArgs.Empty);

                return seatReport;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger().Error(ex.Message, ex);
            }

            return null;
        }
    }
}
