/*
 * Maps rbd_StationWorkersSubjects, where each row ties one station worker to one subject, and
 * provides lookups over it. Two lookups fetch the rows for a set of workers: one returns entities,
 * queried in batches of 200 ids, and the other returns flat StationWorkersSubjectsDto rows through
 * native SQL. Three further checks each take a worker id and a subject code and run one native
 * query. Each returns its own LockType value when the query yields any row, or LockType.NotLocked
 * when it yields none, and each tests its reason independently of the other two.
 */
using TORNETOR.Client.Dto;
using RBD.Common.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Domain.Base;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Nested;

namespace RBD.Client.Domain {
    /// <summary>
    /// Lazy = true lets NHibernate hand out proxies in place of loaded objects, which is why the
    /// association properties and Clone are virtual.
    /// </summary>
    [ActiveRecord("rbd_StationWorkersSubjects", Lazy = true)]
    public class RbdStationWorkersSubjects : BaseGuidKey<RbdStationWorkersSubjects>, ICloneable {
        private Guid _Id;
        [PrimaryKey(PrimaryKeyType.Assigned, "ID", UnsavedValue = "00000000-0000-0000-0000-000000000000")] public override Guid Id { get => _Id; set => _Id = value; }

        private DatSubjects _subject;
        [BelongsTo("SubjectCode", NotNull = true)] public virtual DatSubjects Subject { get => _subject; set => _subject = value; } 

        private RbdStationWorkers _station_worker;
        [BelongsTo("StationWorkerID", NotNull = true)] public virtual RbdStationWorkers StationWorker { get => _station_worker; set => _station_worker = value; }

        /// <summary>
        /// MemberwiseClone copies fields shallowly: the clone keeps the same Id and points to the
        /// very same Subject and StationWorker objects as the original.
        /// </summary>
        public virtual object Clone() => MemberwiseClone();

        /// <summary>
        /// Collects ids into a set and queries once every 200 ids, then once more at the last id;
        /// for example, 450 ids run three queries, covering ids 1 to 200, 201 to 400 and 401 to
        /// 450. Duplicate ids still advance count, so the final flush at count == size happens for
        /// any non-empty array. An empty array runs no query and returns an empty set.
        /// </summary>
        public static HashSet<RbdStationWorkersSubjects> FindAllByWorkers(Guid[] workers) {
            var subjects = new HashSet<RbdStationWorkersSubjects>();

            var set = new HashSet<Guid>();
            int size = workers.Length;
            int count = 0;
            foreach (var station_worker_id in workers) {
                ++count;
                set.Add(station_worker_id);

                if (count % 200 == 0 || count == size) {
                    subjects.UnionWith(FindAll(Restrictions.In("StationWorker.Id", set.ToArray())));
                    set.Clear();
                }
            }
            return subjects;
        }

        public static RbdStationWorkersSubjects[] FindAllByWorkers(Guid workers) => FindAll(Restrictions.Eq("StationWorker.Id", workers));

        public static List<StationWorkersSubjectsDto> FindDtoAllByStationWorkers(IEnumerable<Guid> workersIds) {
            // Returns early on an empty sequence, so no query with an empty IN list is ever run.
            if (!workersIds.Any()) return new List<StationWorkersSubjectsDto>();

            // The aliases name the StationWorkersSubjectsDto members that each column fills. The
            // ids from workersIds go to FindHugeData together with this text, whose IN list is the
            // :ids parameter. REGION is selected even though this class maps no such property.
            const string query =
                @"SELECT 
                    ID as DtoID,
                    StationWorkerID as StationWorker,
                    SubjectCode as SubjectCode,
                    REGION as Region
				FROM rbd_StationWorkersSubjects
                WHERE StationWorkerID IN (:ids)";

            return workersIds.FindHugeData<StationWorkersSubjectsDto, RbdStationWorkersSubjects, Guid>(query);
        }

        /// <summary>
        /// Yields AutoSeating when the worker is on a station exam for this subject that has at
        /// least one rbd_ParticipantsExamPStation row with IsManual 0 or NULL; several matching
        /// rows still give the same single result.
        /// </summary>
        public static LockType IsStationWorkerSubjectInAutoSeating(Guid workerId, int subjectCode) {
            var sqlQuery = new SimpleQuery<Guid>(typeof(RbdStationWorkersSubjects), QueryLanguage.Sql,
            @"
            SELECT  swoe.StationWorkerId
            FROM rbd_StationWorkerOnExam swoe
                JOIN rbd_ParticipantsExamPStation peps ON swoe.StationsExamsID = peps.StationsExamsID
                JOIN rbd_StationsExams se ON swoe.StationsExamsID = se.StationsExamsID
                JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
            WHERE swoe.StationWorkerId = :workerId AND (peps.IsManual = 0 OR peps.IsManual IS NULL) 
                AND e.SubjectCode = :subjectCode");

            sqlQuery.SetParameter("workerId", workerId);
            sqlQuery.SetParameter("subjectCode", subjectCode);
            var sheetsR = sqlQuery.Execute();
            return sheetsR.Length > 0 ? LockType.AutoSeating : LockType.NotLocked;
        }

        /// <summary>
        /// Yields HasPPEs when any station exam of this subject that the worker is on has
        /// LockOnStation = 1.
        /// </summary>
        public static LockType IsStationWorkerSubjectExportedToPPE(Guid workerId, int subjectCode) {
            var sqlQuery = new SimpleQuery<Guid>(typeof(RbdStationWorkersSubjects), QueryLanguage.Sql,
            @"
            SELECT  swoe.StationWorkerId
            FROM rbd_StationWorkerOnExam swoe
                JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
                JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID
            WHERE se.LockOnStation = 1 AND ex.SubjectCode = :subjectCode AND swoe.StationWorkerId = :workerId");

            sqlQuery.SetParameter("workerId", workerId);
            sqlQuery.SetParameter("subjectCode", subjectCode);
            var sheetsR = sqlQuery.Execute();
            return sheetsR.Length > 0 ? LockType.HasPPEs : LockType.NotLocked;
        }

        /// <summary>
        /// The UNION ALL combines rows from res_HumanTests and sht_Sheets_R for participants placed
        /// on the same station exams as the worker, matched on subject code and exam date.
        /// Duplicate rows do no harm, because only whether the result is empty matters.
        /// </summary>
        public static LockType IsStationWorkerSubjectHasBlanks(Guid workerId, int subjectCode) {
            var sqlQuery = new SimpleQuery<Guid>(typeof(RbdStationWorkersSubjects), QueryLanguage.Sql,
            @"
            SELECT  
                t.StationWorkerId
            FROM (
            SELECT 
                swoe.StationWorkerId
            FROM res_HumanTests ht
                JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = ht.ParticipantFK
                JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                JOIN rbd_StationWorkerOnExam swoe ON peos.StationsExamsID = swoe.StationsExamsID    
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE swoe.StationWorkerId = :workerId 
                    AND e.SubjectCode = :subjectCode
		            AND ht.SubjectCode = e.SubjectCode
		            AND ht.ExamDate = e.ExamDate
            UNION ALL
            SELECT 
                swoe.StationWorkerId
            FROM sht_Sheets_R sr
                JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = sr.ParticipantID
                JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                JOIN rbd_StationWorkerOnExam swoe ON peos.StationsExamsID = swoe.StationsExamsID
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE swoe.StationWorkerId = :workerId 
                    AND e.SubjectCode = :subjectCode
		            AND sr.SubjectCode = e.SubjectCode
		            AND sr.ExamDate = e.ExamDate) AS t");

            sqlQuery.SetParameter("workerId", workerId);
            sqlQuery.SetParameter("subjectCode", subjectCode);
            var sheetsR = sqlQuery.Execute();
            return sheetsR.Length > 0 ? LockType.HasBlanks : LockType.NotLocked;
        }
    }
}
