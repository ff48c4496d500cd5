/*
 * Maps the rbd_StationWorkerOnExam table through Castle ActiveRecord. Each row ties a worker's
 * on-station link to one station exam, with a position and optional auditorium, seat-audience,
 * organization-role and worker-role references. Static finders build NHibernate criteria or raw
 * SQL over two join paths: assignment to station exam to station and exam, and assignment to
 * on-station link to worker. They filter by government, area, school, station, exam or date. The
 * Dto region shares two SQL templates whose {0} placeholder each method fills with its own WHERE
 * clause. Write paths cover batched deletes by station exam, clearing auditorium links, and a bulk
 * appointment that CalcGekParams sizes up beforehand.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using NHibernate.Criterion;
using NHibernate.Mapping;
using NHibernate.Transform;
using System.Linq;
using System.ServiceModel;
using Castle.ActiveRecord.Queries;
using Castle.ActiveRecord.Framework.Internal;
using Castle.Core;
using ActiveRecordExtensions = RBD.ActiveRecordExtensions;
using DatExams = RBD.Client.Domain.DatExams;
using TELBETEC;

namespace RBD.Client.Domain
{
    /// <summary>
    /// The entity is mapped with Lazy = true, so NHibernate may hand out proxies, and every mapped
    /// property is virtual so those proxies can intercept it.
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_StationWorkerOnExam", Lazy = true)]
    public class RbdStationWorkerOnExam : BaseGuidCreateDate<RbdStationWorkerOnExam>
    {
        private Guid _id;

        /// <summary>
        /// Backing fields for the stored associations. StationWorker and Station have none because
        /// they are read through _stationWorkerOnStation.
        /// </summary>
        private RbdStationWorkerOnStation _stationWorkerOnStation;
        private RbdcSWorkerPositions _workerPosition;
        private RbdStationsExams _stationExam;
        private RbdAuditoriums _auditorium;
        private RbdStationExamAuditory _stationExamAuditory;
        private RbdOrganizationRoles _organizationRole;
        private RbdcSWorkerRoles _sworkerRole;

        public RbdStationWorkerOnExam()
        { }

        /// <summary>
        /// The key is assigned, not generated, so code that creates rows must set Id itself before
        /// saving. ExecuteGekAppointment does this with Guid.NewGuid() before CreateAndFlush.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "StationWorkerOnExamID", UnsavedValue = "00000000-0000-0000-0000-000000000000",
                Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Required link to the worker's assignment on a station. StationWorker and Station are
        /// both derived from it, so replacing this link changes what those two properties return.
        /// </summary>
        [BelongsTo("StationWorkerOnStationID", NotNull = true)]
        public virtual RbdStationWorkerOnStation StationWorkerOnStation
        {
            get { return _stationWorkerOnStation; }
            set{ _stationWorkerOnStation = value; }
        }

        /// <summary>
        /// Mapped to StationWorkerID, but the getter reads the worker from the on-station link, so
        /// saving writes that worker into the column. The empty protected setter drops whatever is
        /// loaded, so the property always follows StationWorkerOnStation and is null when the link
        /// is null.
        /// </summary>
        [BelongsTo("StationWorkerID", NotNull = true)]
        public virtual RbdStationWorkers StationWorker
        {
            get { return StationWorkerOnStation == null ? null : StationWorkerOnStation.StationWorker; }
            protected set { }
        }

        [BelongsTo("SWorkerPositionID", NotNull = true)]
        public virtual RbdcSWorkerPositions WorkerPosition
        {
            get { return _workerPosition; }
            set{ _workerPosition = value; }
        }

        /// <summary>
        /// Same pattern as StationWorker: the StationID column is filled from the link's station on
        /// save, and loaded values are ignored. Criteria such as FindToMy and
        /// FindAllByStationAndDate still filter on this column.
        /// </summary>
        [BelongsTo("StationID", NotNull = true)]
        public virtual RbdStations Station
        {
            get { return StationWorkerOnStation == null ? null : StationWorkerOnStation.Station; }
            protected set { }
        }

        [BelongsTo("StationsExamsID", NotNull = true)]
        public virtual RbdStationsExams StationExam
        {
            get { return _stationExam; }
            set{ _stationExam = value; }
        }

        /// <summary>
        /// Optional. DeleteAuditoriumExamRelation sets this column and StationExamAuditoryID to
        /// NULL together in SQL.
        /// </summary>
        [BelongsTo("AuditoriumID")]
        public virtual RbdAuditoriums Auditorium
        {
            get { return _auditorium; }
            set{ _auditorium = value; }
        }

        [BelongsTo("StationExamAuditoryID")]
        public virtual RbdStationExamAuditory StationExamAuditory
        {
            get { return _stationExamAuditory; }
            set{ _stationExamAuditory = value; }
        }

        [BelongsTo("OrganizationRolesID")]
        public virtual RbdOrganizationRoles OrganizationRole
        {
            get { return _organizationRole; }
            set { _organizationRole = value; }
        }

        [BelongsTo("SworkerRoleID")]
        public virtual RbdcSWorkerRoles SWorkerRole
        {
            get { return _sworkerRole; }
            set { _sworkerRole = value; }
        }

        /// <summary>
        /// Returns every assignment touching the government from either side: stations of the
        /// government, plus the government's own workers sent to stations elsewhere.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindAllByMOYO(Guid governmentId)
        {
            // Joins through the Station property alone, so the worker's government is not checked
            // here.
            var dcForSelectedGovernment = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                .CreateCriteria("Station")
                    .Add(Restrictions.Eq("Government.Id", governmentId));

            // The HashSet drops rows returned by both queries, using the entity's equality, before
            // the array is built.
            var set1 = new HashSet<RbdStationWorkerOnExam>();

            set1.UnionWith(FindAll(dcForSelectedGovernment));
            set1.UnionWith(FindMyToNotMy(governmentId)); 
                
            return set1.Distinct().ToArray();
        }
        
        /// <summary>
        /// Both the worker and the station must belong to governmentId. GetCriteriaByAlias("this")
        /// steps back to the root after each join, so StationWorker and Station are joined from the
        /// assignment itself rather than from the previous sub-criteria. DistinctRootEntity
        /// collapses repeated roots that the joins can produce.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindMyToMy(Guid governmentId)
        {            
            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                       .CreateCriteria("StationWorkerOnStation")
			                .GetCriteriaByAlias("this")
				            .CreateCriteria("StationWorker")
					            .Add(Restrictions.Eq("Government.Id", governmentId))			
			               .GetCriteriaByAlias("this")			
				            .CreateCriteria("Station")
					            .Add(Restrictions.Eq("Government.Id", governmentId))
                       .SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
            return FindAll(dc);
        }

        /// <summary>
        /// Same as FindMyToMy, but the station must also lie in one of areaIds. Example: worker and
        /// station both in governmentId with the station in area A2, and areaIds = {A1}, gives
        /// excluded.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindMyToMy(Guid governmentId, IEnumerable<Guid> areaIds)
        {
            // Both conditions apply to the joined Station, which is why they are combined into one
            // restriction added to that sub-criteria.
            var st = Restrictions.And(Restrictions.Eq("Government.Id", governmentId),
                                           Restrictions.In("Area.Id", areaIds.ToArray()));
            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                .CreateCriteria("StationWorkerOnStation")
			    .GetCriteriaByAlias("this")
				    .CreateCriteria("StationWorker")
					    .Add(Restrictions.Eq("Government.Id", governmentId))			
			    .GetCriteriaByAlias("this")			
				    .CreateCriteria("Station")
					    .Add(st)
                .SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
            return FindAll(dc);
        }

        /// <summary>
        /// Any worker, of any government, at a station of governmentId.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindToMy(Guid governmentId)
        {
            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
              .CreateCriteria("Station")
                        .Add(Restrictions.Eq("Government.Id", governmentId))
                .SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
            return FindAll(dc);            
        }

        /// <summary>
        /// Workers of governmentId at stations outside it. In SQL, NOT (GovernmentID = x) evaluates
        /// to unknown when the station's GovernmentID is NULL, so stations without a government are
        /// not returned.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindMyToNotMy(Guid governmentId)
        {
            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                       .CreateCriteria("StationWorkerOnStation")
			                .GetCriteriaByAlias("this")
				            .CreateCriteria("StationWorker")
					            .Add(Restrictions.Eq("Government.Id", governmentId))			
			               .GetCriteriaByAlias("this")			
				            .CreateCriteria("Station")
					            .Add(Restrictions.Not(Restrictions.Eq("Government.Id", governmentId)))
                       .SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
            return FindAll(dc);
        }

        /// <summary>
        /// The area variant negates the whole conjunction, so it returns stations outside the
        /// government and also the government's own stations outside areaIds. Example: a station in
        /// governmentId, area A2, with areaIds = {A1} is included; the same station with areaIds =
        /// {A2} is excluded.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindMyToNotMy(Guid governmentId, IEnumerable<Guid> areaIds)
        {
            var st = Restrictions.And(Restrictions.Eq("Government.Id", governmentId),
                                           Restrictions.In("Area.Id", areaIds.ToArray()));
            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                .CreateCriteria("StationWorkerOnStation")
			    .GetCriteriaByAlias("this")
				    .CreateCriteria("StationWorker")
					    .Add(Restrictions.Eq("Government.Id", governmentId))			
			    .GetCriteriaByAlias("this")			
				    .CreateCriteria("Station")
					    .Add(Restrictions.Not(st))
                .SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
            return FindAll(dc);
        }

        /// <summary>
        /// Workers of other governments, or of none, at stations of governmentId. The explicit
        /// IsNull branch keeps workers with a NULL government, which the Not test alone would drop
        /// under SQL null rules.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindNotMyToMy(Guid governmentId)
        {
            var set1 = new HashSet<RbdStationWorkerOnExam>();
            
            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                       .CreateCriteria("StationWorkerOnStation")
			                .GetCriteriaByAlias("this")
				            .CreateCriteria("StationWorker")
					            .Add(Restrictions.Disjunction()
						            .Add(Restrictions.Not(Restrictions.Eq("Government.Id", governmentId)))
						            .Add(Restrictions.IsNull("Government.Id")))
			               .GetCriteriaByAlias("this")
				            .CreateCriteria("Station")
                                .Add(Restrictions.Eq("Government.Id", governmentId))
                       .SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
            set1.UnionWith(FindAll(dc));

            return set1.Distinct().ToArray();
        }

        /// <summary>
        /// Like FindNotMyToMy, and the station must also be in one of areaIds. The two restrictions
        /// added to the Station sub-criteria are ANDed.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindNotMyToMy(Guid governmentId, IEnumerable<Guid> areaIds)
        {
            var set1 = new HashSet<RbdStationWorkerOnExam>();

            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                .CreateCriteria("StationWorkerOnStation")
			    .GetCriteriaByAlias("this")
				.CreateCriteria("StationWorker")
				    .Add(Restrictions.Disjunction()
						.Add(Restrictions.Not(Restrictions.Eq("Government.Id", governmentId)))
						.Add(Restrictions.IsNull("Government.Id")))
			    .GetCriteriaByAlias("this")
				    .CreateCriteria("Station")
                        .Add(Restrictions.Eq("Government.Id", governmentId))
                        .Add(Restrictions.In("Area.Id", areaIds.ToArray()))
                .SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
            set1.UnionWith(FindAll(dc));

            return set1.Distinct().ToArray();
        }

        /// <summary>
        /// Filters only on the worker's School.Id; no government or station condition applies.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindAllByOY(Guid schoolId)
        {
            var schoolQuery = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                                              .CreateCriteria("StationWorkerOnStation")
                                              .GetCriteriaByAlias("this")
                                              .CreateCriteria("StationWorker")
                                              .Add(Restrictions.Eq("School.Id", schoolId));
	        return FindAll(schoolQuery);
        }

        /// <summary>
        /// The worker must belong to governmentId and the station exam must be in stationExams; the
        /// station's own government is not checked.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindAllByMOYOAndStationExams(Guid governmentId, Guid[] stationExams)
        {
            var schoolQuery = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                                              .CreateCriteria("StationWorkerOnStation")
                                              .GetCriteriaByAlias("this")
                                              .CreateCriteria("StationWorker")
                                              .Add(Restrictions.Eq("Government.Id", governmentId))
                                              .GetCriteriaByAlias("this")
                                              .CreateCriteria("StationExam")
                                              .Add(Restrictions.In("Id", stationExams));
            return FindAll(schoolQuery);
        }

        /// <summary>
        /// Deletes in raw SQL in batches of up to 200 ids, so each IN list stays bounded. A batch
        /// runs when the running counter reaches a multiple of 200 or the last element. Example:
        /// 450 ids gives deletes after 200, 400 and 450. Duplicate ids still advance the counter
        /// but collapse in the HashSet, so a batch can hold fewer than 200. Instances already
        /// loaded into a session are not updated by these statements.
        /// </summary>
        public static void DeleteByStationExams(Guid[] exams)
        {
            // An empty array returns before any query runs.
            if (exams.Length == 0) return;

            var allCount   = exams.Length;
            var selectedGuids  = new HashSet<Guid>();
            var counter = 0;

            foreach (var guid in exams)
            {
                counter++;
                selectedGuids.Add(guid);

                if (counter % 200 == 0 || counter == allCount)
                {
                    const string selectHQL = @"
                      DELETE FROM rbd_StationWorkerOnExam
                      WHERE StationsExamsID IN (:sexamId)";

                    var q = new SimpleQuery<int>(typeof(RbdStationWorkerOnExam),
                        QueryLanguage.Sql,
                           selectHQL);

                       q.SetParameterList("sexamId", selectedGuids.ToArray());

                    q.Execute();

                    // Clearing after each execute makes the next batch start empty.
                    selectedGuids.Clear();
                }
            }
        }

        /// <summary>
        /// Raw SQL projection into PpeWorkerExamBaseEntity for the given workers, carrying subject,
        /// exam, station, worker type and position. The on-station join matches both the worker id
        /// and the link id stored on the assignment. LockOnStation is cast to int as
        /// ChooseLockedInt. FindHugeData fills the :ids placeholder from workersIds.
        /// </summary>
        public static PpeWorkerExamBaseEntity[] FindEntityByWorkers(Guid[] workersIds)
        {
            const string sql =
                @"SELECT we.StationWorkerOnExamID as Id,
							   s.SubjectCode AS SubjectCode,
                               s.SubjectName AS SubjectName,
							   e.ExamDate AS ExamDate,
                               e.ExamGlobalId AS ExamGlobalId,
                               e.TestTypeCode as TestTypeCode, 
							   st.StationCode AS StationCode,
							   st.StationName AS StationName,
							   sw.StationWorkerID AS WorkerId,
                                sws.WorkerType AS WorkerType,
                                we.SWorkerPositionID AS PositionCode,
								cast(se.LockOnStation as int) as ChooseLockedInt,
								st.StationID
						FROM rbd_StationWorkerOnExam we
						JOIN rbd_StationsExams se ON we.StationsExamsID = se.StationsExamsID
						JOIN rbd_Stations st ON se.StationID = st.StationID
						JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
						JOIN dat_Subjects s ON e.SubjectCode = s.SubjectCode
						JOIN rbd_StationWorkerOnStation sws ON we.StationWorkerId = sws.StationWorkerId AND we.StationWorkerOnStationID = sws.StationWorkerOnStationID
						JOIN rbd_StationWorkers sw ON sws.StationWorkerId = sw.StationWorkerID
						WHERE sw.StationWorkerID in ( :ids) ";
            return ActiveRecordExtensions.FindHugeData<PpeWorkerExamBaseEntity, RbdStationWorkerOnExam, Guid>(workersIds, sql).ToArray();
        }

        /// <summary>
        /// All assignments of one station exam, matched by the joined StationExam's Id.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindAllByStationExam(Guid sexams)
        {
            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                                     .CreateCriteria("StationExam")
                                     .Add(Restrictions.Eq("Id", sexams));
            return FindAll(dc);
        }

        /// <summary>
        /// Builds an OR of equality checks, one per id, on the on-station link. The sequence is
        /// enumerated once through ToList.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindBySWS(IEnumerable<Guid> SWonS)
        {
            var disj = Restrictions.Disjunction();
            SWonS.ToList().ForEach(x => disj.Add(Restrictions.Eq("StationWorkerOnStation.Id", x)));
            
            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>().Add(disj);
            return FindAll(dc);
        }

        /// <summary>
        /// Both the link id and the station exam id must match. FindFirst yields a single entity
        /// instead of an array.
        /// </summary>
        public static RbdStationWorkerOnExam FindByStationAndWorker(Guid stationWorkerOnStationId, Guid StationExamsId)
        {
            var dc = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                                      .Add(Restrictions.Eq("StationWorkerOnStation.Id", stationWorkerOnStationId))
                                      .Add(Restrictions.Eq("StationExam.Id", StationExamsId));
	        return FindFirst(dc);
        }

        /// <summary>
        /// Row shape for GetUnAppointWorkersIds. AliasToBean fills these properties from SQL column
        /// aliases of the same names, so renaming a property requires renaming the alias.
        /// </summary>
        public class UnAppoinWorkerItem
        {
            public Guid StationWorkerOnExamID { get; set; }
            public int StationCode { get; set; }
            public int SeatingCount { get; set; }
        }

        /// <summary>
        /// For one exam date and a list of governments, lists each assignment with worker position
        /// id 5 at a station of those governments, with the station code and the count of
        /// participant rows for that station exam. Because the participants join is a LEFT JOIN and
        /// COUNT skips NULLs, an assignment with nobody seated gets SeatingCount 0. The date string
        /// is compared as passed against ExamDate.
        /// </summary>
        public static UnAppoinWorkerItem[] GetUnAppointWorkersIds(string date, Guid[] govIds)
        {
            var q = new SimpleQuery<UnAppoinWorkerItem>(typeof (RbdParticipantsExamPlacesOnStation),
                                                      QueryLanguage.Sql, @"
				SELECT swoe.StationWorkerOnExamID, s.StationCode, COUNT(peps.Region) as SeatingCount
                FROM rbd_StationWorkerOnExam swoe
				JOIN rbd_StationsExams se ON swoe.StationsExamsID = se.StationsExamsID
				JOIN rbd_Stations s ON se.StationID = s.StationID
				JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID 
				LEFT JOIN rbd_ParticipantsExamPStation peps ON peps.StationsExamsID = se.StationsExamsID
				WHERE swoe.SWorkerPositionID = :workerPosition 
                    AND ex.ExamDate = :edate 
                    AND s.GovernmentID in (:govlist)
                GROUP BY swoe.StationWorkerOnExamID, s.StationCode
			");
            q.SetParameterList("govlist", govIds);
            q.SetParameter("edate", date);
            q.SetParameter("workerPosition", 5);
            q.SetResultTransformer(Transformers.AliasToBean(typeof(UnAppoinWorkerItem)));
            return q.Execute();
        }

        /// <summary>
        /// Filters on the Station property, which is the StationID column stored on the assignment,
        /// then joins StationExam and its Exam to match the date string.
        /// </summary>
        public static RbdStationWorkerOnExam[] FindAllByStationAndDate(Guid stationId, string examDate)
        {
            var criteria = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                .Add(Restrictions.Eq("Station.Id", stationId))
                .CreateCriteria("StationExam")
                .CreateCriteria("Exam")
                .Add(Restrictions.Eq("ExamDate", examDate));

            return FindAll(criteria);
        }

        /// <summary>
        /// Bulk appointment for one date. It finds station exams at stations that have no
        /// position-5 assignment on that date, finds free position-5 workers, and refuses the whole
        /// run if there are too few workers. Otherwise it pairs workers with station exams and
        /// creates the needed rows. Only the dictionary's keys are used as government ids. It
        /// returns false without writing anything when a count check fails.
        /// </summary>
        public static bool ExecuteGekAppointment(Dictionary<Guid, Guid[]> government, string examDate, bool appointFromYorGov,
           bool onlyWithCertificate)
        {
            // One row per station exam (X2) at a station (X1) of government X3 on examDate. The
            // LEFT JOIN plus IS NULL keeps only stations with no position-5 assignment on that
            // same date. A station with two exams that day yields two rows, and each row consumes
            // a worker below.
            var q = new SimpleQuery<Common.Entity.Tuple<Guid, Guid, Guid>>(typeof(RbdStationWorkerOnExam),
                QueryLanguage.Sql, @"SELECT se.StationID as X1, se.StationsExamsID AS X2, s.GovernmentID as X3
				FROM rbd_StationsExams se 
				JOIN rbd_Stations s ON se.StationID = s.StationID 
				JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
				LEFT JOIN 
                (
	                SELECT s.StationID, ex.ExamDate
	                FROM  rbd_StationWorkerOnExam swoe	
	                JOIN rbd_StationsExams  se ON swoe.StationsExamsID = se.StationsExamsID 
	                JOIN rbd_Stations s ON se.StationID = s.StationID
	                JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID 
	                WHERE swoe.SWorkerPositionID = 5  
                ) AS wrk ON wrk.StationId = se.StationID AND wrk.ExamDate = ex.ExamDate
				WHERE  wrk.StationId IS NULL  and s.GovernmentID in (:govId) and ex.ExamDate = :edate 
				group BY se.StationID, se.StationsExamsID, s.GovernmentID");

            q.SetParameterList("govId", government.Keys);
            q.SetParameter("edate", examDate);

            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(Common.Entity.Tuple<Guid, Guid, Guid>)));

            var stationsToAppoint = q.Execute();
            // Free workers: position 5, DeleteType 0, in the governments or without one, and with
            // no assignment on examDate. The RIGHT JOIN keeps workers with no matching assignment,
            // and the IS NULL test keeps only those. X3 is the worker's on-station link with
            // WorkerType 0 and is null when there is none. onlyWithCertificate appends a
            // CertificateKeyID test.
            var workerQ =
                string.Format(
                    @"SELECT sw.StationWorkerID as X1, sw.GovernmentID as X2, sws.StationWorkerOnStationID AS X3
                    FROM  rbd_StationWorkerOnExam swoe
                    JOIN rbd_StationsExams se ON swoe.StationsExamsID = se.StationsExamsID
                    JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID AND ex.ExamDate = :edate
                    RIGHT JOIN rbd_StationWorkers sw ON swoe.StationWorkerId = sw.StationWorkerID
                    LEFT outer JOIN rbd_StationWorkerOnStation sws ON 
                            sw.StationWorkerID = sws.StationWorkerId and sws.WorkerType = 0
                    WHERE swoe.StationWorkerOnExamID IS NULL and sw.DeleteType = 0 and sw.WorkerPositionID = 5 
                      AND (sw.GovernmentID in (:govList) OR sw.GovernmentID IS NULL ) {0} ",
                    onlyWithCertificate ? " AND sw.CertificateKeyID is not null " : string.Empty);

            var q2 = new SimpleQuery<Common.Entity.Tuple<Guid, Guid, Guid?>>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                workerQ);
            q2.SetParameter("edate", examDate);
            q2.SetParameterList("govList", government.Keys);
            q2.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(Common.Entity.Tuple<Guid, Guid, Guid?>)));
            var workers = q2.Execute();


            // Example: 5 station-exam rows and 4 workers returns false before any insert.
            if (workers.Length < stationsToAppoint.Length) return false;
            // With appointFromYorGov, each government must cover its own rows. Example: government
            // G has 3 rows but only 2 workers with X2 = G, so the method returns false even if
            // other governments have spare workers.
            if (appointFromYorGov)
            {
                var govs = stationsToAppoint.Select(x => x.X3).Distinct();
                if (govs.Any(gov => workers.Count(x => x.X2 == gov) < stationsToAppoint.Count(x => x.X3 == gov))) return false;
            }

            // The order that Shuffle produces decides which free worker is matched to which
            // station exam. The list is mutable so chosen workers can be removed.
            var workersNotEns = workers.Shuffle().ToList();


            foreach (var st in stationsToAppoint)
            {
                if(workersNotEns.Count == 0) break;
                Common.Entity.Tuple<Guid, Guid, Guid?> f = null;
                if (appointFromYorGov)
                {
                    // Takes the first remaining worker of the station's government. The
                    // per-government check above ensures there are enough of them.
                    f = workersNotEns.FirstOrDefault(x => x.X2 == st.X3);
                }
                else
                {
                    f = workersNotEns.FirstOrDefault();
                }
                if(workersNotEns.Count == 0) continue;
                // Removing the chosen worker keeps any worker from being appointed twice in one
                // run.
                workersNotEns.Remove(f);

                RbdStationWorkerOnStation workerOnStation = null;
                // When the worker has no WorkerType 0 link, a new on-station link is created with
                // the GekMember position and WorkerType.WithYaAppointment at this station. It is
                // flushed first, and its id is stored in f.X3, so the assignment below can load
                // it.
                if (!f.X3.HasValue)
                {
                    workerOnStation = new RbdStationWorkerOnStation
                    {
                        Id = Guid.NewGuid(),

                        WorkerPosition = RbdcDictionary<RbdcSWorkerPositions>.FindAll().First(x => x.SWorkerPositionCode == (int)WorkerPositionCode.GekMember),
                        WorkerType = WorkerType.WithYaAppointment,
                        StationWorker = RbdStationWorkers.Find(f.X1),
                        Station = RbdStations.Find(st.X1)
                    };
                    workerOnStation.CreateAndFlush();
                    f.X3 = workerOnStation.Id;
                }
                // Each station-exam row gets its own assignment. The position is looked up in the
                // dictionary by the GekMember code, and the link is loaded by id.
                var workerOnSt = new RbdStationWorkerOnExam
                {
                    Id = Guid.NewGuid(),
                    StationExam = RbdStationsExams.Find(st.X2),
                    WorkerPosition = RbdcDictionary<RbdcSWorkerPositions>.FindAll().First(x => x.SWorkerPositionCode == (int)WorkerPositionCode.GekMember),
                    StationWorkerOnStation = RbdStationWorkerOnStation.Find(f.X3)
                };
                workerOnSt.CreateAndFlush();
            }
            // Reached once the loop ends, after every row has been created and flushed one by one.
            return true;
        }


        /// <summary>
        /// Returns the counts that describe an appointment run for one date: X1 all stations with
        /// an exam that day, X2 those without a position-5 assignment, X3 the difference, and X4
        /// free position-5 workers.
        /// </summary>
        public static Common.Entity.Tuple<int, int, int, int> CalcGekParams(Guid[] govList, string examDate, bool appointFromYorGov)
        {
            var ret = new Common.Entity.Tuple<int, int, int, int>();
            // With appointFromYorGov, only workers of the listed governments count; otherwise
            // workers with no government count as well.
            var workersFreeOfAppointmentQ = appointFromYorGov
                ? " AND sw.GovernmentID  in (:govList) "
                : " AND (sw.GovernmentID in (:govList) OR sw.GovernmentID IS NULL ) ";
            // X4: workers with position id 5, DeleteType 0 and no assignment on examDate. The
            // RIGHT JOIN keeps workers with no match, and IS NULL selects exactly those.
            var workersFreeOfAppointment =
                new ScalarQuery<int>(typeof (RbdStationWorkers), QueryLanguage.Sql, string.Format(@"
				SELECT  count(CAST( sw.StationWorkerID AS VARCHAR(38)))
				FROM  rbd_StationWorkerOnExam swoe
				JOIN rbd_StationsExams se ON swoe.StationsExamsID = se.StationsExamsID
				JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID AND ex.ExamDate = :edate
				RIGHT JOIN rbd_StationWorkers sw ON swoe.StationWorkerId = sw.StationWorkerID
				WHERE swoe.StationWorkerOnExamID IS NULL and sw.DeleteType = 0 and sw.WorkerPositionID = 5 {0}",
                                                                                       workersFreeOfAppointmentQ));
            workersFreeOfAppointment.SetParameter("edate", examDate);
            workersFreeOfAppointment.SetParameterList("govList", govList);
            ret.X4 = workersFreeOfAppointment.Execute();



            // X2: distinct stations of the governments holding an exam on examDate that have no
            // position-5 assignment on that date. The date filter sits inside the subquery, so the
            // join matches on station only.
            var appointedStations = new ScalarQuery<int>(typeof (RbdStationWorkerOnExam), QueryLanguage.Sql, @"
				SELECT count( distinct CAST(se.StationID AS VARCHAR(38)))
				FROM  rbd_StationsExams se 
				JOIN rbd_Stations s ON se.StationID = s.StationID 
				JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
				LEFT JOIN 
				(
					SELECT se.StationID FROM  rbd_StationWorkerOnExam swoe	
					JOIN rbd_StationsExams  se ON swoe.StationsExamsID = se.StationsExamsID
					JOIN rbd_Stations s ON se.StationID = s.StationID
					JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID 
					WHERE swoe.SWorkerPositionID = 5  and  ex.ExamDate = :edate
				) AS wrk ON wrk.StationId = se.StationID	
				WHERE  wrk.StationId IS NULL  and s.GovernmentID in (:govList)  and ex.ExamDate = :edate 
			");
            appointedStations.SetParameterList("govList", govList);
            appointedStations.SetParameter("edate", examDate);
            ret.X2 = appointedStations.Execute();

            // X1: distinct stations of the governments with any exam on examDate.
            var allStations = new ScalarQuery<int>(typeof (RbdStationWorkerOnExam), QueryLanguage.Sql, @"
				SELECT count( distinct CAST(se.StationID AS VARCHAR(38)))
				FROM  rbd_StationsExams se 
				JOIN rbd_Stations s ON se.StationID = s.StationID 
				JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
				WHERE s.GovernmentID in (:govList) and ex.ExamDate = :edate 
			");
            allStations.SetParameterList("govList", govList);
            allStations.SetParameter("edate", examDate);

            ret.X1 = allStations.Execute();

            // X3 is the number of stations that already have a position-5 assignment. Example: X1
            // = 10 and X2 = 4 gives X3 = 6.
            ret.X3 = ret.X1 - ret.X2;


            return ret;
        }

        /// <summary>
        /// Массовое назначение организаторов в ППЭ ГИА
        /// </summary>
        /// <param name="workersSelected">Выбранные организаторы</param>
        /// <param name="examdate">Дата проведения экзамена</param>
        /// <param name="stationIds">ППЭ</param>
        /// <param name="position">Должность</param>
        /// <returns>Для уже назначенных, чтобы избежать ошибки BDF-030</returns>
        public static Guid[] WorkersAppointManyGiaForm(Guid[] workersSelected, DateTime examdate, Guid[] stationIds, WorkerPositionCode? position)
        {
            // Turns the date into exam global ids through DatExams.Find and delegates to the
            // overload below.
            var examGlopbalIds = DatExams.Find(examdate).Select(x => x.ExamGlobalID).ToArray();
            return WorkersAppointManyGiaForm(workersSelected, examGlopbalIds, stationIds, position);
        }

        /// <summary>
        /// Массовое назначение организаторов в ППЭ ГИА
        /// </summary>
        /// <param name="workersSelected">Выбранные организаторы</param>
        /// <param name="examGlopbalIds">id проведений экзамена</param>
        /// <param name="stationIds">ППЭ</param>
        /// <param name="position">Должность</param>
        /// <returns>Для уже назначенных, чтобы избежать ошибки BDF-030</returns>
        public static Guid[] WorkersAppointManyGiaForm(Guid[] workersSelected, int[] examGlopbalIds, Guid[] stationIds, WorkerPositionCode? position)
        {
            // Returns workers whose assignments to the given exams span more than one distinct
            // TestTypeCode. Example: a worker assigned to exams of test types A and B is returned;
            // one with two type-A exams is not. Worker and station filters are added only for
            // non-empty lists. The position test travels with the station filter, so position has
            // no effect when stationIds is empty.
            var query = string.Format(@"select swow.StationWorkerId
                from rbd_StationWorkerOnExam swow
                JOIN rbd_StationsExams se ON swow.StationsExamsID = se.StationsExamsID
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE e.ExamGlobalID IN (:examGlobalIds)
                    {0}
                    {1}
                GROUP BY swow.StationWorkerId
                HAVING COUNT(distinct e.TestTypeCode) > 1", 
                    workersSelected.Any() ? "AND swow.StationWorkerId IN (:stationWorkerIds)" : string.Empty, 
                    stationIds.Any()
                        ? @"AND se.StationID IN (:stationIds)
                        and swow.SWorkerPositionID = :position"
                        : string.Empty
                    );
            var q = new SimpleQuery<Guid>(typeof(RbdStationWorkerOnExam), QueryLanguage.Sql, query);
            q.SetParameterList("examGlobalIds", examGlopbalIds);
            if (workersSelected.Any())
                q.SetParameterList("stationWorkerIds", workersSelected);
            // Parameters are bound only for placeholders that the format step actually put into
            // the query text.
            if (stationIds.Any())
            {
                q.SetParameter("position", position);
                q.SetParameterList("stationIds", stationIds); 
            }
            
            var dublicateIds = q.Execute();
            return dublicateIds;
        }

        #region Dto

        /// <summary>
        /// Shared SELECT for the DTO queries; {0} receives a WHERE condition that may use the
        /// aliases swoe, se, s, e, pos, sw, a, r and wr. Inner joins drop assignments lacking a
        /// station exam, station, exam, position or worker. Auditorium, organization role and
        /// worker role are left joins, so those codes may be NULL. Station and StationWorker come
        /// from the columns stored on the assignment.
        /// </summary>
        private static string SQL_FindDtoAll = @"                
            SELECT 
                swoe.Region,
                swoe.StationWorkerOnExamID AS DtoID,    
                pos.SWorkerPositionCode as WorkerPositionCode,
                swoe.StationId as Station,
                swoe.StationWorkerId as StationWorker,
                se.ExamGlobalID as Exam,
                a.AuditoriumCode as AuditoriumCode,
                r.OrgRoleCode as OrganizationRoleCode,
                wr.SWorkerRoleCode as SWorkerRoleCode,
                swoe.CreateDate,
                swoe.UpdateDate    
            FROM 
                rbd_StationWorkerOnExam swoe
                JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID 
                JOIN rbd_Stations s ON s.StationID = se.StationID
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                JOIN rbdc_SWorkerPositions pos ON pos.SWorkerPositionID = swoe.SWorkerPositionID
                JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swoe.StationWorkerId    
                LEFT JOIN rbd_Auditoriums a ON a.AuditoriumID = swoe.AuditoriumID            
                LEFT JOIN rbd_OrganizationRoles r ON r.OrgRoleID = swoe.OrganizationRolesID
                LEFT JOIN rbdc_SWorkerRoles wr ON wr.SWorkerRoleID = swoe.SWorkerRoleID
            WHERE {0}";

        /// <summary>
        /// условие where должно содержать "sw.GovernmentID = :governmentId AND s.GovernmentID = :governmentId"
        /// </summary>
        public static List<StationWorkerOnExamDto> FindDtoMyToMy(Guid governmentId)
        {
            // The single governmentId parameter fills both placeholders, so worker and station
            // must share that government.
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnExamDto, RbdStationWorkerOnExam>(string.Format(SQL_FindDtoAll, "sw.GovernmentID = :governmentId AND s.GovernmentID = :governmentId"), true, new KeyValuePair<string, object>("governmentId", governmentId));
        }

        /// <summary>
        /// условие where должно содержать "(sw.GovernmentID != :governmentId OR sw.GovernmentID IS NULL) AND s.GovernmentID = :governmentId"
        /// </summary>
        public static List<StationWorkerOnExamDto> FindDtoNotMyToMy(Guid governmentId)
        {
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnExamDto, RbdStationWorkerOnExam>(string.Format(SQL_FindDtoAll, "(sw.GovernmentID != :governmentId OR sw.GovernmentID IS NULL) AND s.GovernmentID = :governmentId"), true, new KeyValuePair<string, object>("governmentId", governmentId));
        }

        /// <summary>
        /// Template for assignments at station exams that have at least one row in
        /// rbd_ParticipantsExamPStation. DISTINCT is needed because that join yields one row per
        /// participant. Aliases carry a _0 suffix, and no worker-role column is selected.
        /// </summary>
        private static string SQL_FindUsedInSeatingDtoAll = @"  
                SELECT DISTINCT
				    swoe_0.Region,
                    swoe_0.StationWorkerOnExamID AS DtoID,
                    pos_0.SWorkerPositionCode as WorkerPositionCode,
                    a_0.AuditoriumCode,
                    r_0.OrgRoleCode as OrganizationRoleCode,
                    swoe_0.CreateDate,
                    swoe_0.UpdateDate,
                    swoe_0.StationWorkerId as StationWorker,
                    se_0.ExamGlobalID as Exam,
                    se_0.StationID as Station
                FROM rbd_ParticipantsExamPStation peps_0
	                JOIN rbd_StationsExams se_0 ON peps_0.StationsExamsID = se_0.StationsExamsID
	                JOIN rbd_StationWorkerOnExam swoe_0 ON se_0.StationsExamsID = swoe_0.StationsExamsID
                    JOIN rbdc_SWorkerPositions pos_0 ON pos_0.SWorkerPositionID = swoe_0.SWorkerPositionID
                    JOIN rbd_StationWorkers sw_0 ON sw_0.StationWorkerID = swoe_0.StationWorkerId    
                    LEFT JOIN rbd_Auditoriums a_0 ON a_0.AuditoriumID = swoe_0.AuditoriumID            
                    LEFT JOIN rbd_OrganizationRoles r_0 ON r_0.OrgRoleID = swoe_0.OrganizationRolesID
                WHERE {0}";

        /// <summary>
        /// Assignments at stations other than stationId for the given exams, limited to station
        /// exams that have seated participants.
        /// </summary>
        public static List<StationWorkerOnExamDto> FindUsedInSeatingInNotMyStation(Guid stationId, IEnumerable<int> examsIds)
        {
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnExamDto, RbdStationWorkerOnExam>(
                string.Format(SQL_FindUsedInSeatingDtoAll, "se_0.StationID != :stationId AND se_0.ExamGlobalID IN (:examsIds)")
                , true
                , new KeyValuePair<string, object>("stationId", stationId)
                , new KeyValuePair<string, object>("examsIds", examsIds.ToArray()));
        }

        /// <summary>
        /// условие where должно содержать "sw.GovernmentID = :governmentId AND s.GovernmentID != :governmentId"
        /// </summary>
        public static List<StationWorkerOnExamDto> FindDtoMyToNotMy(Guid governmentId)
        {
            // Returns workers of the government placed at other governments' stations. The !=
            // test, like NOT in criteria, excludes stations whose government is NULL.
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnExamDto, RbdStationWorkerOnExam>(string.Format(SQL_FindDtoAll, "sw.GovernmentID = :governmentId AND s.GovernmentID != :governmentId"), true, new KeyValuePair<string, object>("governmentId", governmentId));
        }

        /// <summary>
        /// An empty input returns an empty list without querying; otherwise FindHugeData fills the
        /// :ids placeholder from the worker ids.
        /// </summary>
        public static List<StationWorkerOnExamDto> FindDtoAllByWorkers(IEnumerable<Guid> workersIds)
        {
            if (!workersIds.Any())
            {
                return new List<StationWorkerOnExamDto>();
            }
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, Guid>(workersIds, string.Format(SQL_FindDtoAll, "swoe.StationWorkerId IN (:ids)"));
        }

        /// <summary>
        /// Filters on the on-station link column of the assignment; empty input short-circuits to
        /// an empty list.
        /// </summary>
        public static List<StationWorkerOnExamDto> FindDtoAllBySwos(IEnumerable<Guid> swosIds)
        {
            if (!swosIds.Any())
            {
                return new List<StationWorkerOnExamDto>();
            }
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, Guid>(swosIds, string.Format(SQL_FindDtoAll, "swoe.StationWorkerOnStationID IN (:ids)"));
        }

        /// <summary>
        /// Filters on the assignment's own AuditoriumID, so assignments without an auditorium never
        /// match.
        /// </summary>
        public static List<StationWorkerOnExamDto> FindDtoAllByAuditoriums(IEnumerable<Guid> auditoriumsIds)
        {
            if (!auditoriumsIds.Any())
            {
                return new List<StationWorkerOnExamDto>();
            }
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, Guid>(auditoriumsIds, string.Format(SQL_FindDtoAll, "swoe.AuditoriumID IN (:ids)"));
        }

        /// <summary>
        /// Filters by role code through the left-joined r, so assignments without an organization
        /// role never match. The int overload of FindHugeData is used because codes are integers.
        /// </summary>
        public static List<StationWorkerOnExamDto> FindDtoAllByOrgRolesCodes(IEnumerable<int> orgRolesCodes)
        {
            if (!orgRolesCodes.Any())
            {
                return new List<StationWorkerOnExamDto>();
            }
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, int>(orgRolesCodes, string.Format(SQL_FindDtoAll, "r.OrgRoleCode IN (:ids)"));
        }

        /// <summary>
        /// Этот метод делает запрос к БД максимально дешевым (да и в принципе, по идее, проверять существование записи через количество найденных - это извращение)
        /// </summary>
        public static bool IsAnyAppointmentsWithCurOrgRole(Guid roleId)
        {
            // Counts assignments that reference the organization role; any count above zero means
            // the role is in use.
            var s = new ScalarQuery<int>(typeof(RbdStationWorkerOnExam), QueryLanguage.Sql, @"select count(*)  
                        from rbd_StationWorkerOnExam swoe                        
                        where swoe.OrganizationRolesID = :OrgRoleId ");
            s.SetParameter("OrgRoleId", roleId);
            return s.Execute() > 0;
        }

        /// <summary>
        /// Метод  для  точного  назначения.
        /// </summary>
        public static List<StationWorkerOnExamDto> FindDtoAllByStationsAndExams(IEnumerable<Guid> stationsIds, IEnumerable<int> examsIds)
        {
            // Both lists must be non-empty. Stations go through :ids, and exam ids are bound
            // separately as :examsIds.
            if (!stationsIds.Any() || !examsIds.Any())
            {
                return new List<StationWorkerOnExamDto>();
            }
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, Guid>(stationsIds, string.Format(SQL_FindDtoAll, "se.StationID IN (:ids) AND se.ExamGlobalID IN (:examsIds)")
                                                                                                             , new KeyValuePair<string, object>("examsIds", examsIds.ToArray()));
        }

        public static List<StationWorkerOnExamDto> FindDtoStationManagerAllStationAndDates(IEnumerable<Guid> stationsIds, IEnumerable<string> examDates)
        {
            // Only assignments whose position code equals WorkerPositionCode.Manager are returned,
            // for the given stations. Dates are compared as strings against e.ExamDate.
            if (!stationsIds.Any() || !examDates.Any())
                return new List<StationWorkerOnExamDto>();
            var qp = new Dictionary<string, object>();
            qp.Add("examDates", examDates.ToArray());
            qp.Add("manager", (int)WorkerPositionCode.Manager);
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, Guid>(stationsIds, string.Format(SQL_FindDtoAll, "se.StationID IN (:ids) AND e.ExamDate IN (:examDates) and pos.SWorkerPositionCode = :manager"), qp);
        }

        public static List<StationWorkerOnExamDto> FindDtoAllByAuditoriumsAndExams(IEnumerable<Guid> auditoriumsIds, IEnumerable<int> examsIds)
        {
            // Only the auditorium list is checked for emptiness; examsIds is always bound as
            // :examsIds.
            if (!auditoriumsIds.Any())
            {
                return new List<StationWorkerOnExamDto>();
            }
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, Guid>(auditoriumsIds, string.Format(SQL_FindDtoAll, "swoe.AuditoriumID IN (:ids) AND se.ExamGlobalID IN (:examsIds)")
                                                                                                             , new KeyValuePair<string, object>("examsIds", examsIds.ToArray()));
        }

        public static List<StationWorkerOnExamDto> FindDtoAllByStations(IEnumerable<Guid> stationsIds)
        {
            if (!stationsIds.Any())
            {
                return new List<StationWorkerOnExamDto>();
            }
            // All assignments at the given stations, matched through the station exam's station
            // rather than the assignment's StationId column.
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, Guid>(stationsIds, string.Format(SQL_FindDtoAll, "se.StationId IN (:ids)"));
        }

        public static List<StationWorkerOnExamDto> FindDtoAllBySea(IEnumerable<Guid> seaIds)
        {
            if (!seaIds.Any())
            {
                return new List<StationWorkerOnExamDto>();
            }
            // Filters on the assignment's seat-audience link column.
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, Guid>(seaIds, string.Format(SQL_FindDtoAll, "swoe.StationExamAuditoryID IN (:ids)"));
        }

        public static List<StationWorkerOnExamDto> FindDtoAllByExams(IEnumerable<int> examsIds)
        {
            if (!examsIds.Any())
            {
                return new List<StationWorkerOnExamDto>();
            }
            // Exam ids are integers, so they are passed to the int overload of FindHugeData.
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnExamDto, RbdStationWorkerOnExam, int>(examsIds.ToArray(), string.Format(SQL_FindDtoAll, "se.ExamGlobalID IN (:ids)"));
        }
        #endregion

        #region Прочее
        /// <summary>
        /// Открепить аудиторию
        /// </summary>
        public static void DeleteAuditoriumExamRelation(Guid stationId, List<int> examsIds)
        {
            // An empty exam list leaves the table untouched.
            if(!examsIds.Any())return;

            // Clears both auditorium columns in one UPDATE. The inner join to
            // rbd_StationExamAuditory touches only assignments that currently have a
            // StationExamAuditoryID. The exam is taken from that seat-audience's station exam,
            // while the station is matched on the assignment's own StationId.
            var q = new SimpleQuery<object>(typeof(RbdStationWorkerOnExam), QueryLanguage.Sql, @"            
            UPDATE rbd_StationWorkerOnExam
            SET
	            AuditoriumID = NULL,
	            StationExamAuditoryID = NULL
            WHERE StationWorkerOnExamID IN (
		            SELECT swoe.StationWorkerOnExamID
                    FROM rbd_StationWorkerOnExam swoe                         		                
                        JOIN rbd_StationExamAuditory sea ON swoe.StationExamAuditoryID = sea.StationExamAuditoryID
                        JOIN rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID 
		                JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID 
		            WHERE swoe.StationId = :stationId and ex.ExamGlobalID IN (:examsIds))");

            q.SetParameter("stationId", stationId);
            q.SetParameterList("examsIds", examsIds);

            q.Execute();
        }

        public static LockType IsStationWorkerHasAppoitmentAtSubject(Guid WorkerId, int subjectCode)
        {
            // The WHERE tests on ex columns discard rows where the left joins found nothing, so
            // they act as inner joins. Any match for the worker, subject, the two expert positions
            // and test type Ege yields HaveGiaOrAppointment; otherwise the result is NotLocked.
            // The positions are bound as the enum's int values.
            var sql = @"select sws.StationWorkerId 
                from rbd_StationWorkerOnExam sws
                left join rbd_StationsExams se on sws.StationsExamsID = se.StationsExamsID
                left join dat_Exams ex on se.ExamGlobalID = ex.ExamGlobalID
                where sws.StationWorkerID = :workerId
	                and ex.SubjectCode = :subject 
                    and sws.SWorkerPositionID in (:WorkerPositionIds)
                    and ex.TestTypeCode = :TestTypeCode";
            var q = new SimpleQuery<Guid>(typeof(RbdStationWorkerOnExam), QueryLanguage.Sql, sql);
            q.SetParameter("workerId", WorkerId);
            q.SetParameter("subject", subjectCode);
            q.SetParameterList("WorkerPositionIds", new[] { (int)WorkerPositionCode.OrganizationExpert, (int)WorkerPositionCode.AuditoriumsExpert });
            q.SetParameter("TestTypeCode", TestTypeCode.Ege);
            var res =  q.Execute();

            return (res.Length > 0) ? LockType.HaveGiaOrAppointment : LockType.NotLocked;
        }
        #endregion
    }
}
