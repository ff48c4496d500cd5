/*
 * Runs SQL against the client database for two tasks: listing non-deleted schools with a
 * participant count for a choice dialog, and counting participants, stations, workers and
 * auditorium assignments per exam for a set of exported objects. Both go through ReportBaseQuery
 * subclasses whose Query text has numbered placeholders, filled in BeforeGetQuery, and whose
 * [Parameter] properties bind the :Name parameters. GetGrouppedExportExams picks filters by
 * receiver type, runs four count queries with the same ids and merges the counts onto every exam
 * from DatExams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Services.Export;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Справочник ОО для диалога выбора и экзамены выгрузки по выбранным объектам.
    /// </summary>
    public partial class RbdSchools
    {
        /// <summary>
        /// One query class serves both public finders; which count subquery goes into {0} depends
        /// on whether ExamGlobalId is set.
        /// </summary>
        private class SchoolsDictionaryQuery : ReportBaseQuery<RbdSchoolsDictionaryEntry>
        {
            /// <summary>
            /// The inner joins drop any school that has no matching government or area row; {0} is
            /// the count subquery and {1} to {4} the optional AND filters.
            /// </summary>
            protected override string Query
            {
                get
                {
                    // Столбец «Наименование» (ShortName): краткое наименование, а если его нет, полное.
                    return @"SELECT s.SchoolID AS Id, s.SchoolCode AS SchoolCode, s.SchoolName AS SchoolName, COALESCE(s.ShortName, s.SchoolName) AS ShortName,
                            a.AreaCode AS AreaCode, a.AreaID AS AreaId, g.GovernmentID AS GovernmentId, g.GovernmentCode AS GovernmentCode,
                            {0} AS SchoolParticipantCount
                        FROM rbd_Schools s
                        JOIN rbd_Governments g ON g.GovernmentID = s.GovernmentID
                        JOIN rbd_Areas a ON a.AreaID = s.AreaFK
                        WHERE s.DeleteType = 0 {1} {2} {3} {4}
                        ORDER BY s.SchoolCode";
                }
            }

            /// <summary>
            /// Null and empty arrays both mean no government filter, not an empty result.
            /// </summary>
            [Parameter]
            public Guid[] GovernmentIds { get; set; }

            [Parameter]
            public Guid[] AreaIds { get; set; }

            [Parameter]
            public Guid? SchoolId { get; set; }

            [Parameter]
            public bool? IsVirtualSchool { get; set; }

            [Parameter]
            public int? ExamGlobalId { get; set; }

            /// <summary>
            /// Without an exam the count is every non-deleted participant registered at the school;
            /// with one it counts that exam's distribution rows to the school whose participant is
            /// not deleted.
            /// </summary>
            protected override void BeforeGetQuery()
            {
                // Участники ОО; с экзаменом — распределённые в ОО на этот экзамен.
                SetStrParam(0, ExamGlobalId.HasValue,
                    @"(SELECT COUNT(*) FROM rbd_ParticipantsExamsOnSchool peos
                        JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                        JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                        WHERE peos.SchoolID = s.SchoolID AND p.DeleteType = 0 AND pe.ExamGlobalID = :ExamGlobalId)",
                    @"(SELECT COUNT(*) FROM rbd_Participants p WHERE p.SchoolRegistration = s.SchoolID AND p.DeleteType = 0)");
                SetStrParam(1, GovernmentIds != null && GovernmentIds.Any(), " AND s.GovernmentID IN (:GovernmentIds) ");
                SetStrParam(2, AreaIds != null && AreaIds.Any(), " AND s.AreaFK IN (:AreaIds) ");
                // SchoolId narrows the list to one school while keeping the same columns and
                // count.
                SetStrParam(3, SchoolId.HasValue, " AND s.SchoolID = :SchoolId ");
                SetStrParam(4, IsVirtualSchool.HasValue, " AND s.isVirtualSchool = :IsVirtualSchool ");
            }
        }

        /// <summary>
        /// ExamGlobalId stays null here, so the count is of registrations.
        /// </summary>
        public static RbdSchoolsDictionaryEntry[] FindAllSchoolsDictionaryEntry(Guid[] governmentIds, Guid[] areaIds, Guid? schoolId, bool? isVirtualSchool)
        {
            return new SchoolsDictionaryQuery
            {
                GovernmentIds = governmentIds,
                AreaIds = areaIds,
                SchoolId = schoolId,
                IsVirtualSchool = isVirtualSchool
            }.Execute();
        }

        /// <summary>
        /// IsVirtualSchool is not set, so virtual and ordinary schools both appear; examGlobalId is
        /// a plain int, so the count always comes from the distribution to schools.
        /// </summary>
        public static RbdSchoolsDictionaryEntry[] ParticipantsExamsOnSchoolsDictionaryEntry(Guid[] governmentIds, Guid[] areaIds, Guid? schoolId, int examGlobalId)
        {
            return new SchoolsDictionaryQuery
            {
                GovernmentIds = governmentIds,
                AreaIds = areaIds,
                SchoolId = schoolId,
                ExamGlobalId = examGlobalId
            }.Execute();
        }

        private class ExamCount
        {
            public int ExamGlobalID { get; set; }
            /// <summary>
            /// Read as long and narrowed to int in CountOnExams.
            /// </summary>
            public long ItemsCount { get; set; }
        }

        /// <summary>
        /// Счётчик на экзамен: {0} — условие на объекты выгрузки (:ids).
        /// </summary>
        private class ExamCountQuery : ReportBaseQuery<ExamCount>
        {
            public string Text { get; set; }

            public string Filter { get; set; }

            /// <summary>
            /// The text is supplied per call, so the same class runs any of the four count queries
            /// below.
            /// </summary>
            protected override string Query
            {
                get { return Text; }
            }

            [Parameter]
            public Guid[] Ids { get; set; }

            protected override void BeforeGetQuery()
            {
                // Filter goes into {0} as it is and contains :Ids, which the Ids property binds.
                SetStrParam(0, Filter);
            }
        }

        /// <summary>
        /// The sk join lets the government filter use sk.GovernmentID; it also means a participant
        /// with no matching school row is never counted, whatever the receiver.
        /// </summary>
        private const string ParticipantsOnExams = @"SELECT pe.ExamGlobalID AS ExamGlobalID, COUNT(DISTINCT pe.ParticipantID) AS ItemsCount
            FROM rbd_ParticipantsExams pe
            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
            JOIN rbd_Schools sk ON sk.SchoolID = p.SchoolRegistration
            WHERE p.DeleteType = 0 AND {0}
            GROUP BY pe.ExamGlobalID";

        /// <summary>
        /// The station-side queries all alias rbd_Stations as st, so one stationFilter fits all
        /// three.
        /// </summary>
        private const string StationsOnExams = @"SELECT se.ExamGlobalID AS ExamGlobalID, COUNT(DISTINCT se.StationID) AS ItemsCount
            FROM rbd_StationsExams se
            JOIN rbd_Stations st ON st.StationID = se.StationID
            WHERE {0}
            GROUP BY se.ExamGlobalID";

        /// <summary>
        /// DISTINCT counts a worker once per exam even when the worker is assigned to two stations
        /// for it.
        /// </summary>
        private const string WorkersOnExams = @"SELECT se.ExamGlobalID AS ExamGlobalID, COUNT(DISTINCT swe.StationWorkerID) AS ItemsCount
            FROM rbd_StationWorkerOnExam swe
            JOIN rbd_StationsExams se ON se.StationsExamsID = swe.StationsExamsID
            JOIN rbd_Stations st ON st.StationID = se.StationID
            WHERE {0}
            GROUP BY se.ExamGlobalID";

        /// <summary>
        /// COUNT(*) counts assignment rows, unlike the distinct counts of the other three queries.
        /// </summary>
        private const string AuditoriumsOnExams = @"SELECT se.ExamGlobalID AS ExamGlobalID, COUNT(*) AS ItemsCount
            FROM rbd_StationExamAuditory sea
            JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
            JOIN rbd_Stations st ON st.StationID = se.StationID
            WHERE {0}
            GROUP BY se.ExamGlobalID";

        private static Dictionary<int, int> CountOnExams(string text, string filter, Guid[] ids)
        {
            // GROUP BY makes each ExamGlobalID appear once, so ToDictionary meets no duplicate
            // key.
            return new ExamCountQuery { Text = text, Filter = filter, Ids = ids }.Execute()
                .ToDictionary(x => x.ExamGlobalID, x => (int)x.ItemsCount);
        }

        /// <summary>
        /// Экзамены, по которым у выбранных объектов (ОО — получателю ОО, ППЭ — получателю ППЭ,
        /// иначе МСУ) есть участники, ППЭ, работники или аудитории; отмечены выбранные
        /// (ничего не выбрано — все).
        /// </summary>
        public static List<ExportExamsEntity> GetGrouppedExportExams(IEnumerable<IExportObjectId> items, HashSet<int> selectedExams, MainTreeType reciever)
        {
            var ids = items.Select(x => x.Id).Distinct().ToArray();
            // No ids: an empty list is returned before any query runs.
            if (ids.Length == 0)
            {
                return new List<ExportExamsEntity>();
            }

            string participantFilter, stationFilter;
            // Each filter must use the aliases of the queries it is spliced into: p, pe and sk on
            // the participant side, st on the station side.
            switch (reciever)
            {
                case MainTreeType.School:
                    participantFilter = "p.SchoolRegistration IN (:Ids)";
                    stationFilter = "st.SchoolFK IN (:Ids)";
                    break;
                case MainTreeType.Ppe:
                    // Correlated on pe from the outer query: a participant exam counts when it is
                    // assigned to one of the given stations.
                    participantFilter = @"EXISTS (SELECT 1 FROM rbd_ParticipantsExamsOnStation peos
                        JOIN rbd_StationsExams pse ON pse.StationsExamsID = peos.StationsExamsID
                        WHERE peos.ParticipantsExamsID = pe.ParticipantsExamsID AND pse.StationID IN (:Ids))";
                    stationFilter = "st.StationID IN (:Ids)";
                    break;
                // Any other receiver type filters by the government of the school or station.
                default:
                    participantFilter = "sk.GovernmentID IN (:Ids)";
                    stationFilter = "st.GovernmentID IN (:Ids)";
                    break;
            }

            var participants = CountOnExams(ParticipantsOnExams, participantFilter, ids);
            var stations = CountOnExams(StationsOnExams, stationFilter, ids);
            var workers = CountOnExams(WorkersOnExams, stationFilter, ids);
            var auditoriums = CountOnExams(AuditoriumsOnExams, stationFilter, ids);

            // Reused as the out target of each TryGetValue; an exam absent from a dictionary gets
            // 0.
            int count;
            // Starts from every exam, not only counted ones, so a selected exam with no objects
            // still yields a row. Worked: with selectedExams {7}, exam 7 is kept and chosen even
            // with zero counts, and exam 8 with 3 participants is kept but not chosen; with
            // selectedExams null or empty every kept exam is chosen and only exams with a positive
            // ItemsCount remain.
            return DatExams.FindAll()
                .Select(exam => new ExportExamsEntity
                {
                    ExamGlobalID = exam.ExamGlobalID,
                    Exams = new List<int> { exam.ExamGlobalID },
                    WaveCode = exam.WaveCode,
                    WaveName = exam.WaveObjectCode == null ? null : exam.WaveObjectCode.WaveName,
                    ExamDateEx = exam.ExamDate,
                    ExamDateString = exam.ExamDate,
                    SubjectCode = exam.SubjectCode == null ? 0 : exam.SubjectCode.SubjectCode,
                    SubjectName = exam.SubjectCode == null ? null : exam.SubjectCode.SubjectName,
                    ExamTypeName = exam.ExamType,
                    ParticipantCount = participants.TryGetValue(exam.ExamGlobalID, out count) ? count : 0,
                    PPECount = stations.TryGetValue(exam.ExamGlobalID, out count) ? count : 0,
                    WorkerCount = workers.TryGetValue(exam.ExamGlobalID, out count) ? count : 0,
                    AuditoriumCount = auditoriums.TryGetValue(exam.ExamGlobalID, out count) ? count : 0,
                    Choose = selectedExams == null || selectedExams.Count == 0 || selectedExams.Contains(exam.ExamGlobalID)
                })
                .Where(x => x.ItemsCount > 0 || (selectedExams != null && selectedExams.Contains(x.ExamGlobalID)))
                .OrderBy(x => x.WaveCode).ThenBy(x => x.ExamDate).ThenBy(x => x.SubjectCode)
                .ToList();
        }
    }
}
