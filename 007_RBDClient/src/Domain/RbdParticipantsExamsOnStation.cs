/*
 * Maps the rows that tie one participant's exam registration to one station's exam, and holds the
 * static queries and deletions that work on them. Government-based searches come in two forms:
 * NHibernate criteria chains that walk from the row to the station and to the participant's school
 * registration, and raw SQL templates whose WHERE clause is filled in with string.Format. Long id
 * lists are queried in slices of 200, and results from several queries are merged in hash sets.
 * Deletion paths first narrow the rows before removing them, either by the current government or
 * through the locker service resolved from the container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using NHibernate.Transform;

namespace RBD.Client.Domain
{
	/// <summary>
	/// Assignment of the participant on station exam.
	/// </summary>
	[ActiveRecord("rbd_ParticipantsExamsOnStation", Lazy = true)]
	public partial class RbdParticipantsExamsOnStation : BaseGuidCreateDate<RbdParticipantsExamsOnStation>
	{
		/// <summary>
		/// Backing field for the key. The key is mapped as Assigned, so code must set it before
		/// saving; NHibernate does not generate it.
		/// </summary>
		private Guid _id;
		/// <summary>
		/// Filled only by loading, because the ExamGlobalID property is mapped with Insert and
		/// Update turned off.
		/// </summary>
		private int _examGlobalId;
		private RbdParticipantsExams _participantExam;
		private RbdStationsExams _stationExam;
		/// <summary>
		/// Place bindings of this row. The mapping is inverse with AllDeleteOrphan cascade, so
		/// deleting this row also deletes its bindings. Bindings removed from this list are deleted
		/// as orphans.
		/// </summary>
		private IList<RbdParticipantsExamPlacesOnStation> _participantsExamPlacesOnStation;


		/// <summary>
		/// Identifier.
		/// </summary>
		[PrimaryKey(PrimaryKeyType.Assigned, Column = "ParticipantsExamsOnStationID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
		public override Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Exam identifier of the participant exam.
		/// </summary>
		[Property("ExamGlobalID", Update = false, Insert = false)]
		public virtual int ExamGlobalID
		{
			get { return _examGlobalId; }
			set { _examGlobalId = value; }
		}

		/// <summary>
		/// Exam of the participant.
		/// </summary>
		[BelongsTo(Column = "ExamGlobalID", NotNull = true)]
		public virtual DatExams Exam
		{
			get
            {
				// A row whose station exam is not set yet yields no exam instead of throwing.
				if (StationExam == null)
					return null;
				// The exam is always derived from the station exam. When NHibernate writes the
				// ExamGlobalID column through this mapping, it therefore takes the station exam's
				// exam, keeping the two consistent.
				return StationExam.Exam;
            }

			// Values NHibernate assigns on load are dropped, because the getter always recomputes
			// the exam from StationExam.
			protected set { }
		}

		/// <summary>
		/// Assignment between the participant and the exam.
		/// </summary>
		[BelongsTo("ParticipantsExamsID", NotNull = true)]
		public virtual RbdParticipantsExams ParticipantExam
		{
			get { return _participantExam; }
			set { _participantExam = value; }
		}

		/// <summary>
		/// Assignment between the station and the exam.
		/// </summary>
		[BelongsTo("StationsExamsID", NotNull = true)]
		public virtual RbdStationsExams StationExam
		{
			get { return _stationExam; }
			set { _stationExam = value; }
		}

		/// <summary>
		/// Assignemnts of the participant on station.
		/// </summary>
		[HasMany(typeof(RbdParticipantsExamPlacesOnStation), Table = "rbd_ParticipantsExamPStation", ColumnKey = "ParticipantsExamsOnStationID", Lazy = true, Inverse = true, Cascade = ManyRelationCascadeEnum.AllDeleteOrphan)]
		public virtual IList<RbdParticipantsExamPlacesOnStation> ParticipantsExamPlacesOnStation
		{
			get { return _participantsExamPlacesOnStation; }
			set { _participantsExamPlacesOnStation = value; }
		}

		/// <summary>
		/// Locker service.
		/// </summary>
		protected static ILocker Locker
		{
			// Resolved from the container on every access, so no instance is cached in this class.
			get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
		}

		#region Search Methods

		/// <summary>
		/// Find all objects only of regional or federal government.
		/// </summary>
		/// <param name="governmentId"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindAllByMOYO(Guid? governmentId)
		{
			// With no government, the search falls back to every row of the table.
			if (!governmentId.HasValue) return FindAll();

			// The chain first joins the participant's school registration without restricting it,
			// so rows lacking one are dropped by the inner join. GetCriteriaByAlias("this") then
			// returns to the root, and the station branch requires the station's government to
			// match.
			DetachedCriteria query = DetachedCriteria.For <RbdParticipantsExamsOnStation>("this")
				.CreateCriteria("ParticipantExam")
				.CreateCriteria("Participant")
				.CreateCriteria("SchoolRegistration")
				.GetCriteriaByAlias("this")
				.CreateCriteria("StationExam")
				.CreateCriteria("Station")
				.Add(Restrictions.Eq("Government.Id", governmentId.Value));

			var hashSet = new HashSet<RbdParticipantsExamsOnStation>();
            hashSet.UnionWith(FindAll(query));

            // Adds the rows whose participant's school belongs to the government while the station
            // belongs to another. The set then holds both the rows on the government's stations
            // and its own participants sent elsewhere.
            hashSet.UnionWith(FindMyToNotMy(governmentId));

			return hashSet.Distinct().ToArray();
		}

		/// <summary>
		/// Find all objects only of municipal government.
		/// </summary>
		/// <param name="schoolId"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindAllByOY(Guid? schoolId)
		{
			// A null school id returns every row, the same way FindAllByMOYO handles a missing
			// government.
			if (!schoolId.HasValue) return FindAll();

			// Matches on the id of the participant's school registration itself, not on a
			// government, so only one school's participants come back.
			var criteria =
				DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
					.CreateCriteria("ParticipantExam")
					.CreateCriteria("Participant")
					.CreateCriteria("SchoolRegistration")
					.Add(Restrictions.Eq("Id", schoolId.Value));

			var hashSet = new HashSet<RbdParticipantsExamsOnStation>();
            hashSet.UnionWith(FindAll(criteria));

			return hashSet.Distinct().ToArray();
		}

		/// <summary>
		/// Find all objects when school and station government are equal to government identifier.
		/// </summary>
		/// <param name="governmentId"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindMyToMy(Guid? governmentId)
		{
		    // An empty area list makes the overload below skip both area restrictions.
		    return FindMyToMy(governmentId, new Guid[0]);
		}

        /// <summary>
        /// Find all objects when school and station government are equal to government identifier.
        /// </summary>
        /// <param name="governmentId"></param>
        /// <param name="areaIds"></param>
        /// <returns></returns>
        public static RbdParticipantsExamsOnStation[] FindMyToMy(Guid? governmentId, IEnumerable<Guid> areaIds)
		{
			// Both ends must belong to the government: the station first, then, after returning to
			// the root, the participant's school registration.
			var queryStations = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
						.CreateCriteria("StationExam")
						.CreateCriteria("Station")
						.Add(Restrictions.Eq("Government.Id", governmentId));

		    // When areas are given, the same area list restricts the station and, below, the
		    // school. For example, areas {A} keeps a row only if both the station and the school
		    // lie in area A.
		    if (areaIds.Any())
		    {
		        queryStations.Add(Restrictions.In("Area.Id", areaIds.ToArray()));
		    }

            queryStations = queryStations.GetCriteriaByAlias("this")
						.CreateCriteria("ParticipantExam")
						.CreateCriteria("Participant")
						.CreateCriteria("SchoolRegistration")
						.Add(Restrictions.Eq("Government.Id", governmentId));

            if (areaIds.Any())
            {
                queryStations.Add(Restrictions.In("Area.Id", areaIds.ToArray()));
            }
            return FindAll(queryStations);
		}

		/// <summary>
		/// Find all objects when station government is equal to government identifier.
		/// </summary>
		/// <param name="governmentId"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindToMy(Guid? governmentId)
		{
			// Only the station side is restricted, so participants from any school are included as
			// long as the station belongs to the government.
			var queryStations = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
						.CreateCriteria("StationExam")
						.CreateCriteria("Station")
						.Add(Restrictions.Eq("Government.Id", governmentId));

			return FindAll(queryStations);
		}

		/// <summary>
		/// Find all objects when school and station government are not equal and government identifier is equal to school government.
		/// </summary>
		/// <param name="governmentId"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindMyToNotMy(Guid? governmentId)
		{
			// The station must belong to another government while the school registration belongs
			// to this one. For example, with government G, a G school sent to a G station is
			// excluded, and a G school sent to an H station is returned.
			var queryStations = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
						.CreateCriteria("StationExam")
						.CreateCriteria("Station")
						.Add(Restrictions.Not(Restrictions.Eq("Government.Id", governmentId)))
						.GetCriteriaByAlias("this")
						.CreateCriteria("ParticipantExam")
						.CreateCriteria("Participant")
						.CreateCriteria("SchoolRegistration")
						.Add(Restrictions.Eq("Government.Id", governmentId));

			return FindAll(queryStations);
		}

        /// <summary>
        /// Find all objects when school and station government are not equal and government identifier is equal to school government.
        /// </summary>
        /// <param name="governmentId"></param>
        /// <param name="areaIds"></param>
        /// <returns></returns>
        public static RbdParticipantsExamsOnStation[] FindMyToNotMy(Guid? governmentId, IEnumerable<Guid> areaIds)
		{
			var queryStations = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this");
			// One combined condition is used on both ends: government equal AND area in the list.
			// The station side negates the whole conjunction, so a station of the same government
			// but outside the listed areas still counts as "not my".
			var governmentCondition = Restrictions.And(Restrictions.Eq("Government.Id", governmentId),Restrictions.In("Area.Id",areaIds.ToArray()));
			queryStations = queryStations.CreateCriteria("StationExam")
				.CreateCriteria("Station")
				.Add(Restrictions.Not(governmentCondition))
				.GetCriteriaByAlias("this")
				.CreateCriteria("ParticipantExam")
				.CreateCriteria("Participant")
				.CreateCriteria("SchoolRegistration")
				.Add(governmentCondition);

			return FindAll(queryStations);
		}

        /// <summary>
        /// Find all objects when school and station government are not equal and government identifier is equal to station government.
        /// </summary>
        /// <param name="governmentId"></param>
        /// <param name="areaIds"></param>
        /// <returns></returns>
        public static RbdParticipantsExamsOnStation[] FindNotMyToMy(Guid? governmentId, IEnumerable<Guid> areaIds)
		{
			// The set merges the two queries below, so a row matched by both comes back once.
			var hashSet = new HashSet<RbdParticipantsExamsOnStation>();
			// The combined condition is satisfied only when government and area both match. The
			// station side requires it, and the school side negates it.
			var governmentCondition = Restrictions.And(Restrictions.Eq("Government.Id", governmentId),Restrictions.In("Area.Id", areaIds.ToArray()));
			var queryStations = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this").
				CreateCriteria("StationExam")
						.CreateCriteria("Station")
						.Add(governmentCondition)
						.GetCriteriaByAlias("this")				
						.CreateCriteria("ParticipantExam")
						.CreateCriteria("Participant")
						.CreateCriteria("SchoolRegistration")
						.Add(Restrictions.Not(governmentCondition));

            hashSet.UnionWith(FindAll(queryStations));

			// The second query covers participants whose registration school fails the condition
			// but who are linked through SchoolParticipants to a school that meets it. The alias
			// "Participant" lets the chain jump back from the registration branch to the
			// participant. This query places no restriction on the station.
			queryStations = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
							.CreateCriteria("ParticipantExam")
							.CreateCriteria("Participant", "Participant")
							.CreateCriteria("SchoolRegistration")
							.Add(Restrictions.Not(governmentCondition))
							.GetCriteriaByAlias("Participant")
							.CreateCriteria("SchoolParticipants")
							.CreateCriteria("School")
							.Add(governmentCondition);

			hashSet.UnionWith(FindAll(queryStations));
			return hashSet.ToArray();
		}

		/// <summary>
		/// Find all objects when school and station government are not equal and station government is equal to government identifier.
		/// </summary>
		/// <param name="governmentId"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindNotMyToMy(Guid? governmentId)
		{
			// Same two-query merge as the area overload, with the government compared by equality
			// alone.
			var hashSet = new HashSet<RbdParticipantsExamsOnStation>();

			// First query: the station belongs to the government and the participant's
			// registration school does not.
			var queryStations = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
						.CreateCriteria("StationExam")
						.CreateCriteria("Station")
						.Add(Restrictions.Eq("Government.Id", governmentId))
						.GetCriteriaByAlias("this")
						.CreateCriteria("ParticipantExam")
						.CreateCriteria("Participant")
						.CreateCriteria("SchoolRegistration")
						.Add(Restrictions.Not(Restrictions.Eq("Government.Id", governmentId)));

			hashSet.UnionWith(FindAll(queryStations));

			// Second query: the registration school belongs to another government, but a school
			// reached through SchoolParticipants belongs to this one. The station is not
			// restricted here.
			queryStations = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
							.CreateCriteria("ParticipantExam")
							.CreateCriteria("Participant", "Participant")
							.CreateCriteria("SchoolRegistration")
							.Add(Restrictions.Not(Restrictions.Eq("Government.Id", governmentId)))
							.GetCriteriaByAlias("Participant")
							.CreateCriteria("SchoolParticipants")
							.CreateCriteria("School")
							.Add(Restrictions.Eq("Government.Id", governmentId));

			hashSet.UnionWith(FindAll(queryStations));
			return hashSet.ToArray();
		}

        //Удаление всех элементов распределения, относящихся к Управлениям
        public static void DeleteAll(Guid governmentId)
        {
            // Reuses the MOYO search, so both rows on the government's stations and its own
            // participants sent to other stations are deleted. The id array goes to the Guid[]
            // overload of DeleteAll, not back to this method.
            var mystations = FindAllByMOYO(governmentId);
			DeleteAll(mystations.Select(c=>c.Id).ToArray());           
        }

		#endregion

		/// <summary>
		/// Find all objects by participants.
		/// </summary>
		/// <param name="participants"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindAllByParticipants(Guid[] participants)
		{
			// Worked example of the slicing: 450 ids trigger queries after the 200th, 400th and
			// 450th id, with slices of 200, 200 and 50. The final query always runs because
			// current reaches total.
			var hashSet = new HashSet<RbdParticipantsExamsOnStation>();
			var total = participants.Length;
			// The slice is a set, so a repeated id within one slice is sent once. It still counts
			// toward the 200, so that slice may carry fewer ids.
			var participantSlice = new HashSet<Guid>();
			var current = 0;
			foreach (var participant in participants)
			{
				current++;
				participantSlice.Add(participant);
				if (current % 200 == 0 || current == total)
				{
					// Only participants whose DeleteType is None are matched. The result set
					// removes rows returned by more than one slice.
					var wereQuery = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
						.CreateCriteria("ParticipantExam")
						.CreateCriteria("Participant")
						.Add(Restrictions.In("Id", participantSlice.ToArray()))
						.Add(Restrictions.Eq("DeleteType",DeleteType.None));
					hashSet.UnionWith(FindAll(wereQuery));
					participantSlice.Clear();
				}
			}
			
		    return hashSet.ToArray();
		}

        public static List<StationExamSubjectEntity> FindStationExamSubjectEntities(Guid participantId)
        {
            // An empty participant id returns an empty list without touching the database.
            if (participantId == Guid.Empty)
                return new List<StationExamSubjectEntity>();


            // The plain joins to exams, waves and subjects drop participant exams with no matching
            // exam row. The left joins keep exams that have no station, place or passport yet, and
            // those columns come back null. ep takes passports with status below 8. ep2 takes
            // status exactly 8 and supplies ExamPassIssueDate. PrintCount counts the blanks of the
            // exam's day (sheets and tests, as the participant locker does), Used the binding's places.
            var query = new SimpleQuery<StationExamSubjectEntity>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql,
                $@"
				SELECT 
					pe.ParticipantsExamsID as ParticipantsExamsID, 
					peos.ParticipantsExamsOnStationID as ParticipantsExamsOnStationId, 
					pe.ExamGlobalID, subj.SubjectName, ex.ExamDate, st.StationCode, st.StationName, w.WaveName, w.WaveCode, subj.SubjectCode as SubjectCode,
					place.Col, place.""Row"", a.OrganizerOrder, a.AuditoriumID as AuditoriumID, a.AuditoriumCode,
                    ep.ExamPassLastPrintDate, ep.ExamPassStatus, st.StationId, ep2.ExamPassLastPrintDate as ExamPassIssueDate,
                    CAST((SELECT COUNT(*) FROM sht_Sheets_R r WHERE r.ParticipantID = pe.ParticipantID AND r.ExamDate = ex.ExamDate)
                        + (SELECT COUNT(*) FROM res_HumanTests h WHERE h.ParticipantFK = pe.ParticipantID AND h.ExamDate = ex.ExamDate) AS INTEGER) as PrintCount,
                    CAST((SELECT COUNT(*) FROM rbd_ParticipantsExamPStation u WHERE u.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID)
                        + (SELECT COUNT(*) FROM orl_ParticipantsExamPStation o WHERE o.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID) AS INTEGER) as Used,
                    subj.TestTypeCode, pe.ExamFormatCode
				FROM rbd_ParticipantsExams pe
                left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId    
				LEFT OUTER JOIN rbd_ParticipantsExamsOnStation peos ON pe.ExamGlobalID = peos.ExamGlobalID AND pe.ParticipantsExamsID = peos.ParticipantsExamsID
				LEFT OUTER JOIN rbd_ParticipantsExamPStation peps ON peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID AND peos.StationsExamsID = peps.StationsExamsID
				LEFT OUTER JOIN rbd_Places place ON peps.PlacesID = place.PlacesID AND peps.AuditoriumID = place.AuditoriumID
				LEFT OUTER JOIN rbd_Auditoriums a ON peps.AuditoriumID = a.AuditoriumID
				LEFT OUTER JOIN rbd_StationsExams se ON peos.StationsExamsID = se.StationsExamsID
				LEFT OUTER JOIN rbd_Stations st ON se.StationID = st.StationID
                LEFT OUTER JOIN rbd_ExamPassport ep ON ep.ParticipantsExamsId = pe.ParticipantsExamsId
                                                    AND ep.ExamPassStatus < 8
                LEFT OUTER JOIN rbd_ExamPassport ep2 ON ep2.ParticipantsExamsId = pe.ParticipantsExamsId
                                                    AND ep2.ExamPassStatus = 8
				JOIN dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID 
				JOIN dat_Waves w ON ex.WaveCode = w.WaveCode
				JOIN dat_Subjects subj ON ex.SubjectCode = subj.SubjectCode
				WHERE pe.ParticipantID = :part 
                    and ex.TestTypeCode not in (:TestTypeCode)
                    {
                        (ConfigService.BlockByDateEnabled ? " and COALESCE(l.LockStatusCode, 0) !=  :lockStatus " : String.Empty)
                    }
				order by subj.SubjectCode");
            // The lockStatus parameter is set only when the clause using it was interpolated into
            // the SQL. Both checks read the same ConfigService flag, so they must stay in step.
            if (ConfigService.BlockByDateEnabled)
                query.SetParameter("lockStatus", LockStatusType.Locked);

            // AliasToBean fills StationExamSubjectEntity through its properties, so every column
            // alias in the SELECT must match a property name.
            query.SetResultTransformer(Transformers.AliasToBean<StationExamSubjectEntity>());
            query.SetParameter("part", participantId);

            // The essay (Opus) and «Другое» (Other) exams, which no PPE holds, are excluded from the result.
            query.SetParameterList("TestTypeCode", new[] { TestTypeCode.Opus, TestTypeCode.Other});
            return query.Execute().ToList();
        }

		/// <summary>
		/// Find all objects by participants exams.
		/// </summary>
		/// <param name="exams"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindAllByExams(int[] exams)
		{
			// No slicing here, so the whole exams array goes into one IN list.
			return FindAll(Restrictions.In("ExamGlobalID", exams));
		}

		/// <summary>
		/// Find all objects by station exams.
		/// </summary>
		/// <param name="stationExams"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindAllByStationExams(Guid[] stationExams)
		{
			// An empty input returns at once, so no query with an empty IN list is built.
			if (stationExams.Count() == 0) return new RbdParticipantsExamsOnStation[0];

			// Results are collected in a list, not a set. An id repeated in different slices
			// therefore returns its rows more than once.
			var list = new List<RbdParticipantsExamsOnStation>();

			var slice = new List<Guid>();
			int totalCount = stationExams.Count();
			int current = 0;
			foreach (var station in stationExams)
			{
				current++;
				slice.Add(station);
				if (current % 200 == 0 || current == totalCount)
				{
					// Matches on the station exam's id, with no DeleteType filter.
					var query = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
						.CreateCriteria("StationExam")
						.Add(Restrictions.In("Id", slice.ToArray()));

					list.AddRange(FindAll(query));
					slice.Clear();
				}
			}

			return list.ToArray();
		}

		/// <summary>
		/// Find all objects by stations.
		/// </summary>
		/// <param name="stations"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation[] FindAllByStations(Guid[] stations)
		{

			// Same 200-item slicing as FindAllByStationExams. Here, though, the station must also
			// have DeleteType None.
			if (stations.Count() == 0) return new RbdParticipantsExamsOnStation[0];

			var list = new List<RbdParticipantsExamsOnStation>();

			var slice = new List<Guid>();
			int totalCount = stations.Count();
			int current = 0;
			foreach (var station in stations)
			{
				current++;
				slice.Add(station);
				if (current % 200 == 0 || current == totalCount)
				{
					var query = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
						.CreateCriteria("StationExam")
						.CreateCriteria("Station")
						.Add(Restrictions.In("Id", slice.ToArray()))
						.Add(Restrictions.Eq("DeleteType",DeleteType.None));

					list.AddRange(FindAll(query));
					slice.Clear();
				}
			}

			return list.ToArray();
		}

        /// <summary>
        /// Find all identifier by stations.
        /// </summary>
        /// <param name="stations"></param>
		/// <param name="examGlobalId"></param>
        /// <returns></returns>
        public static IList<Guid> FindAllIDByStations(Guid[] stations, int examGlobalId)
        {
            // An empty station array returns an empty list before any query is built.
            if (stations.Count() == 0) return new List<Guid>();

            var list = new List<Guid>();

            var slice = new List<Guid>();
            var totalCount = stations.Count();
            var current = 0;
            foreach (var station in stations)
            {
                current++;
                slice.Add(station);
                // The slice is queried only after every 200th station or after the last one;
                // otherwise the loop keeps filling it.
                if (current % 200 != 0 && current != totalCount) continue;

                // The projection returns only row ids. The station branch filters by id and
                // DeleteType None, then the chain returns to the root to restrict ExamGlobalID.
                var query = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
                    .SetProjection(Projections.Id())
                    .CreateCriteria("StationExam")
                    .CreateCriteria("Station")
                    .Add(Restrictions.In("Id", slice.ToArray()))
                    .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                    .GetCriteriaByAlias("this")
					.Add(Restrictions.Eq("ExamGlobalID", examGlobalId));

                var q = new ProjectionQuery<RbdParticipantsExamsOnStation,Guid>(query, 
                        Projections.ProjectionList().Add(Projections.Id()));

                list.AddRange(q.Execute());
                slice.Clear();
            }

            // The list is copied to an array, which still satisfies the IList<Guid> return type.
            return list.ToArray();
        }

		public static void DeleteAllByParticipantExams(Guid[] participantsExams)
		{
            // An empty input returns early, so no lookup and no passport update run.
            if (participantsExams.Length == 0)
                return;
		    var participantAssignments = FindAllByParticipantExam(participantsExams);

		    if (KeyCode.IsMoyo)
		    {
                // In MOYO mode, only assignments on stations of the current government are kept.
                // Rows on other governments' stations are left in place.
                participantAssignments = participantAssignments.Where(x => (x.StationExam.Station.Government.Id == KeyCode.MOYOId)).ToArray();
		    }

            var participantsIds = participantAssignments.Select(x => x.ParticipantExam.Id).ToArray();

            // Every kept assignment's participant exam id is passed to
            // RbdExamPassport.DeleteIssueDate before any row is deleted.
            participantsIds.Do(RbdExamPassport.DeleteIssueDate);

		    foreach (var assignmentOnStation in participantAssignments)
		    {
		        // Removing the row from its parent's loaded collection before Delete keeps that
		        // collection from still holding a deleted object during the session.
		        assignmentOnStation.ParticipantExam.ParticipantsExamsOnStation.Remove(assignmentOnStation);
                assignmentOnStation.Delete();
		    }
		}

	    /// <summary>
	    /// Returns distinct station, school and class triples for one exam. The same examGlobalId
	    /// is bound in three places, so the participant exam, the station exam and the row all
	    /// belong to that exam.
	    /// </summary>
	    public static List<StationAutomaticEntity> GetAppointmentsForStations(Guid[] stations, int examGlobalId)
        {
            var query = new SimpleQuery<StationAutomaticEntity>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql,
                $@"
                SELECT
	                 distinct se.StationID as StationId,
	                 s.SchoolID as SchoolId,
	                 p.pClass
                FROM 
	                rbd_ParticipantsExamsOnStation peos
	                JOIN rbd_ParticipantsExams pe
		                ON pe.ParticipantsExamsID = peos.ParticipantsExamsID AND
		                   pe.ExamGlobalID = :examGlobalId 
	                JOIN rbd_Participants p 
		                ON p.ParticipantID = pe.ParticipantID
	                JOIN rbd_Schools s 
		                ON p.SchoolRegistration = s.SchoolID
	                JOIN rbd_StationsExams se 
		                ON se.StationsExamsID = peos.StationsExamsID AND
		                   se.ExamGlobalID = :examGlobalId
                WHERE 
	                s.DeleteType=0 AND 
	                p.DeleteType=0 AND
	                peos.ExamGlobalID = :examGlobalId {(stations.Length > 0 ? " AND se.StationID IN (:stations)" : "")}");

            query.SetResultTransformer(Transformers.AliasToBean<StationAutomaticEntity>());
            // An empty station array means no station filter at all. The IN clause and its
            // parameter are added together, so one never appears without the other.
            if (stations.Length > 0)
            {
                query.SetParameterList("stations", stations);
            }
            query.SetParameter("examGlobalId", examGlobalId);
            

            // Execute the query.
            return query.Execute().ToList();
        }

		/// <summary>
		/// Find by participant and exam.
		/// </summary>
		/// <param name="participantId"></param>
		/// <param name="examGlobalId"></param>
		/// <returns></returns>
		public static RbdParticipantsExamsOnStation FindByParticipantExamAndExam(Guid participantId, int examGlobalId)
		{
			// The exam id is applied twice, once on the participant exam and once on the root row.
			// FindFirst returns only the first match.
			var criteria = DetachedCriteria
				.For<RbdParticipantsExamsOnStation>("this")
				.CreateCriteria("ParticipantExam")
					.Add(Restrictions.Eq("Participant.Id", participantId))
					.Add(Restrictions.Eq("Exam.ExamGlobalID", examGlobalId))
				.GetCriteriaByAlias("this")
				.Add(Restrictions.Eq("Exam.ExamGlobalID", examGlobalId));


			return FindFirst(criteria);
		}

        /// <summary>
        /// Find count ParticipantsExamsOnStation by stationExam which are not seated.
        /// </summary>
        /// <param name="stationExam"></param>
        /// <returns></returns>
        public static int CountUnseatedParticipants(RbdStationsExams stationExam)
        {
            // The left join leaves the binding columns null for rows that have no place. Filtering
            // on a null binding id therefore counts unseated rows of that station exam.
            var query = new ScalarQuery<int>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql,
                @"
				SELECT COUNT(*) FROM rbd_ParticipantsExamsOnStation pes
				left JOIN rbd_ParticipantsExamPStation pea ON 
					pes.ParticipantsExamsOnStationID = pea.ParticipantsExamsOnStationID AND 
					pes.StationsExamsID = pea.StationsExamsID
				WHERE pea.PExamPlacesOnStationID IS NULL AND pes.StationsExamsID = :se            
			");
            query.SetParameter("se", stationExam.Id);
            return query.Execute();
        }

        /// <summary>
        /// Find count ParticipantsExamsOnStation by stationExam.
        /// </summary>
        /// <param name="stationExamId"></param>
        /// <returns></returns>
        public static int CountAppointedParticipants(Guid stationExamId)
        {
            // Counts every row of the station exam, seated or not. Subtracting
            // CountUnseatedParticipants gives the seated count.
            var query = new ScalarQuery<int>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql,
                @"
				SELECT COUNT(*) FROM rbd_ParticipantsExamsOnStation pes
				WHERE pes.StationsExamsID = :se            
			");
            query.SetParameter("se", stationExamId);
            return query.Execute();
        }

        /// <summary>
        /// Заполняет ViewModel данными с PPE2 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="date"></param>
        /// <param name="PPESelected">выбранные пункты для PPE</param> 
        /// <returns></returns>
        public static T[] GetSeatingData<T>(string date, Guid[] PPESelected)
        {
            // The SQL is chosen by comparing full type names with four known types. The column
            // aliases of each branch must match the properties of that type for AliasToBean.
            var sql = "";
            if (typeof(T).FullName == typeof(PPEAuditorySeating).FullName)
            {
                // When no auditorium binding exists, or it points to a different auditorium,
                // PlaceCount is the count of places not marked bad. Otherwise it is the binding's
                // PlacesCount minus rows already seated there. For example, 15 places with 12
                // seated gives 3. AuditoryAppointed is 1 only in the bound case. Stations without
                // exams are kept by the e.ExamGlobalID IS null check.
                sql = @"SELECT  s.StationID AS Station,
						a.AuditoriumCode AS AuditoryCode,
						a.AuditoriumID AS AuditoryID,
						CASE WHEN (sa.AuditoriumID IS NULL OR a.AuditoriumID != sa.AuditoriumID) THEN 
                        a.placeCount
                    else
                        SUM(sa.PlacesCount) -
                            (SELECT COUNT(*) FROM rbd_ParticipantsExamPStation sp WHERE sp.StationExamAuditoryID = sa.StationExamAuditoryID )
                    end	AS PlaceCount,
						a.LimitPotencial AS Limit,
						se.ExamGlobalID AS ExamGlobalId,
						e.SubjectCode as SubjectCode,
						se.StationsExamsID StationExam,
						subj.SubjectName as SubjectName,
		            CASE WHEN (sa.AuditoriumID IS NULL OR a.AuditoriumID != sa.AuditoriumID) THEN 
			            0
		            else
			            1
		            end	AS AuditoryAppointed
			FROM rbd_Stations s
            JOIN (
	            SELECT a.StationID ,a.AuditoriumCode, a.AuditoriumID,a.LimitPotencial, COUNT(p.region) AS placeCount
	            FROM rbd_Auditoriums a 
	            JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID AND p.IsBad = 0
	            GROUP BY a.StationID, a.AuditoriumCode, a.AuditoriumID,a.LimitPotencial
            ) a ON a.StationID = s.StationID
			
            left JOIN rbd_StationsExams se ON s.StationID = se.StationID
			left JOIN rbd_StationExamAuditory sa ON se.StationsExamsID = sa.StationsExamsID 
						AND se.StationID = sa.StationID 
			left JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
			left JOIN dat_Subjects subj ON e.SubjectCode = subj.SubjectCode
			WHERE s.DeleteType = 0 and (e.ExamDate = :date OR e.ExamGlobalID IS null) and s.StationID in (:StationID)
			GROUP BY  a.AuditoriumID,a.placeCount, sa.StationExamAuditoryID, subj.SubjectName, se.StationsExamsID, e.SubjectCode, s.StationCode, s.StationID, a.AuditoriumCode, sa.AuditoriumID,a.LimitPotencial, se.ExamGlobalID";
            }
            else if (typeof(T).FullName == typeof(PPEPartisipantSeating).FullName)
            {
                // Counts participants per station exam with no place binding yet, for the given
                // date. It groups by the participant's LimitPotencial, so differing values split a
                // station exam into several rows.
                sql = @"SELECT s.StationID AS Station, 
                                                            COUNT(cast(pe.ParticipantID as varchar(38))) AS ParticipantCount,
                                                            p.LimitPotencial AS Limit, 
															e.ExamGlobalID AS ExamGlobalId,
															e.SubjectCode as SubjectCode,
															se.StationsExamsID as StationExam,
															subj.SubjectName as SubjectName
													FROM rbd_Stations s
													JOIN rbd_StationsExams se ON s.StationID = se.StationID
													JOIN rbd_ParticipantsExamsOnStation pes ON se.StationsExamsID = pes.StationsExamsID AND se.ExamGlobalID = pes.ExamGlobalID
													JOIN rbd_ParticipantsExams pe ON pes.ExamGlobalID = pe.ExamGlobalID AND pes.ParticipantsExamsID = pe.ParticipantsExamsID
													JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
													JOIN dat_Exams e ON e.ExamGlobalID = pes.ExamGlobalID 
													JOIN dat_Subjects subj ON e.SubjectCode = subj.SubjectCode
													LEFT OUTER JOIN rbd_ParticipantsExamPStation pps ON pps.ParticipantsExamsOnStationID = pes.ParticipantsExamsOnStationID
														AND pps.StationsExamsID = se.StationsExamsID
													WHERE s.DeleteType = 0 AND p.DeleteType = 0 AND COALESCE(pps.IsManual, 0) = 0 and 
														pps.ParticipantsExamsOnStationID IS null and e.ExamDate = :date and s.StationID in (:StationID)
													GROUP BY subj.SubjectName, se.StationsExamsID, e.SubjectCode, s.StationID, p.LimitPotencial, e.ExamGlobalID";
            }
            else if (typeof(T).FullName == typeof(WorkerSeating).FullName)
            {
                // Lists workers on the exam who have no auditorium binding and whose position code
                // is 2. A worker with no subject gets SubjectCode -1, and each subject of a worker
                // yields its own row.
                sql = @"SELECT se.StationID as Station, 
															swe.StationWorkerId as StationWorker, 
															COALESCE(ss.SubjectCode, -1) as SubjectCode,
															e.ExamGlobalID AS ExamGlobalId,
															se.StationsExamsID as StationExam
													FROM rbd_StationWorkerOnExam swe
													JOIN rbd_StationsExams se ON swe.StationsExamsID = se.StationsExamsID
													JOIN rbdc_SWorkerPositions pos ON pos.SWorkerPositionID = swe.SWorkerPositionID
													JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swe.StationWorkerId
													LEFT OUTER JOIN rbd_StationWorkersSubjects ss ON sw.StationWorkerID = ss.StationWorkerID
													LEFT OUTER JOIN dat_Subjects s ON s.SubjectCode = ss.SubjectCode
													JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
													WHERE swe.StationExamAuditoryID is null and sw.DeleteType = 0 and e.ExamDate = :date AND se.StationID IN (:StationID) AND pos.SWorkerPositionCode = 2";
            }
            else if (typeof(T).FullName == typeof(AutomaticAppointmentAlreadySeat).FullName)
            {
                // Counts manually seated participants per auditorium binding. The join on
                // AuditoriumID ties each seat to the binding of its own auditorium.
                sql = @"SELECT COUNT(pps.IsManual) as ParticipantCount,
																se.StationID as Station,
																e.ExamGlobalID as ExamGlobalId,
																e.SubjectCode as SubjectCode,
																sa.AuditoriumID as Auditory,
																se.StationsExamsID StationExam,
																sa.StationExamAuditoryID StationExamAuditory
													FROM rbd_ParticipantsExamPStation pps
													JOIN rbd_ParticipantsExamsOnStation ps ON pps.ParticipantsExamsOnStationID = ps.ParticipantsExamsOnStationID AND pps.StationsExamsID = ps.StationsExamsID
													JOIN rbd_StationsExams se ON ps.StationsExamsID = se.StationsExamsID AND ps.ExamGlobalID = se.ExamGlobalID
													JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
													JOIN rbd_StationExamAuditory sa ON se.StationsExamsID = sa.StationsExamsID AND se.StationID = sa.StationID
														AND pps.AuditoriumID = sa.AuditoriumID
													WHERE pps.IsManual = 1 AND se.StationID IN (:StationID) AND e.ExamDate = :date
													GROUP BY sa.StationExamAuditoryID, se.StationsExamsID, se.StationID, e.ExamGlobalID, e.SubjectCode, sa.AuditoriumID";
            }
            var query = new SimpleQuery<T>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, sql);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(T)));

            // The date goes in as a string and is compared with ExamDate by the database.
            query.SetParameter("date", date);
            query.SetParameterList("StationID", PPESelected.ToArray());

            return query.Execute();
        }

        #region Mass School card output

        /// <summary>
        /// {0} takes the exam id list and {1} takes the WHERE clause. Because of the left join to
        /// place bindings, a row without a place still appears, with a null PExamPlacesOnStationID,
        /// and a row with several bindings appears once per binding.
        /// </summary>
        private static string SQL_FindMassSchoolCard = @"
			SELECT 
				peos.ParticipantsExamsOnStationID AS DtoID,
				peos.ExamGlobalID AS Exam,
				peos.Region AS Region,
				peos.CreateDate,
				peos.UpdateDate,
				se.StationID AS Station,
				pe.ParticipantID AS Participant,
				peps.PExamPlacesOnStationID PExamPlacesOnStationID,
				cast(se.LockOnStation as integer) as LockOnStationInt
			FROM 
				rbd_Participants p
				JOIN rbd_ParticipantsExams pe 
					JOIN rbd_ParticipantsExamsOnStation peos 
						LEFT JOIN rbd_ParticipantsExamPStation peps on peps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
						JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
					On pe.ParticipantsExamsID = peos.ParticipantsExamsID and pe.ExamGlobalId in ({0})
				ON pe.ParticipantId = p.ParticipantId
            WHERE {1}";

        /// <summary>
        /// Create seat data list by participant ids.
        /// </summary>
        /// <param name="examsId"></param>
        /// <param name="participantIds"></param>
        /// <returns></returns>
        public static List<ParticipantsExamsOnStationDto> FindDtoAllBy(IEnumerable<int> examsId, IEnumerable<Guid>participantIds)
		{
			// An empty participant list returns an empty list before any SQL is built.
			if (participantIds.Any() == false)
				return new List<ParticipantsExamsOnStationDto>();

			// Two-step formatting: the first Format writes the exam list into {0} and puts the
			// literal "{0}" into {1}. The second Format below replaces that "{0}" with the
			// participant filter.
			var sql = string.Format(SQL_FindMassSchoolCard, examsId.ListToString(true, ""), "{0}");

			// The participant ids are handed to FindHugeData and bound as the :ids parameter of
			// the WHERE clause.
			return ActiveRecordExtensions.FindHugeData<ParticipantsExamsOnStationDto, RbdParticipantsExamsOnStation, Guid>(participantIds, string.Format(sql, "pe.ParticipantID IN (:ids)"));
		}

		#endregion

		#region Assignments deletion

		/// <summary>
		/// Delete all assignments by participants and exams.
		/// Does not allow to delete the assignments of participants who passed the exam.
		/// </summary>
		/// <param name="participantsId"></param>
		/// <param name="exams"></param>
		public static void DeleteByParticipantAndExam(IEnumerable<Guid> participantsId, IEnumerable<int> exams)
		{
		    // With no participants, nothing is looked up and nothing is deleted.
		    if (participantsId.Any() == false)
		        return;

			var idParticipantExams = RbdParticipantsExams.FindAllByParticipantsExams(participantsId, exams);
			// A participant exam is kept only when the locker does not report it locked for that
			// participant, exam and exam date. Locked ones keep their assignments.
			var unlockedParticipants = idParticipantExams.Where(x => !Locker.IsParticipantExamLocked(x.Participant.Id, x.Exam.ExamGlobalID, x.Exam.ExamDate).AsBool());
			var idUnlockedParticipants = unlockedParticipants.Select(p => p.Id).ToArray();
			DeleteAllByParticipantExams(idUnlockedParticipants);
		}

		public static RbdParticipantsExamsOnStation[] FindAllByParticipantExam(Guid[] participantExamIds)
		{
			if (participantExamIds.Count() == 0) return new RbdParticipantsExamsOnStation[0];

			var list = new List<RbdParticipantsExamsOnStation>();

			var slice = new List<Guid>();
			int totalCount = participantExamIds.Count();
			int current = 0;
			foreach (var station in participantExamIds)
			{
				current++;
				slice.Add(station);
				if (current % 200 == 0 || current == totalCount)
				{
					// Uses the ICriterion array overload of FindAll with the same 200-id slicing.
					// The filter is on the parent's id through the ParticipantExam path.
					var query = new ICriterion[] { Restrictions.In("ParticipantExam.Id", slice.ToArray()) };
					list.AddRange(FindAll(query));
					slice.Clear();
				}
			}

			return list.ToArray();
		}
		#endregion

		#region Find Dto

		/// <summary>
		/// Inner joins require the station, the participant and the registration school to exist,
		/// so rows missing any of them never reach the DTO list. {0} takes the WHERE clause.
		/// </summary>
		private static string SQL_FindDtoAll = @"
            SELECT 
                peos.ParticipantsExamsOnStationID AS DtoID,
                peos.ExamGlobalID AS Exam,
                peos.Region AS Region,
                peos.CreateDate,
                peos.UpdateDate,
                se.StationID AS Station,
                pe.ParticipantID AS Participant
            FROM 
                rbd_ParticipantsExamsOnStation peos 
                JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                JOIN rbd_Stations s ON se.StationID = s.StationID
                JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                JOIN rbd_Schools sch ON sch.SchoolID = p.SchoolRegistration
            WHERE {0}";

        /// <summary>
        /// Create <see cref="ParticipantsExamsOnStationDto"/> who conditioned by moyo government identifier.
        /// </summary>
        /// <param name="governmentId"></param>
        public static List<ParticipantsExamsOnStationDto> FindDtoMyToMy(Guid governmentId)
		{
			// Both the school's and the station's government must equal the parameter. Distinct
			// relies on the DTO's own equality.
			return ActiveRecordExtensions.FindByQuery<ParticipantsExamsOnStationDto, RbdParticipantsExamsOnStation>(
				string.Format(SQL_FindDtoAll, "sch.GovernmentID = :governmentId AND s.GovernmentID = :governmentId"),
				true,
				new KeyValuePair<string, object>("governmentId", governmentId)
				).Distinct().ToList();
		}

		/// <summary>
		/// Create <see cref="ParticipantsExamsOnStationDto"/> who not conditioned by moyo government identifier.
		/// </summary>
		/// <param name="governmentId"></param>
		public static List<ParticipantsExamsOnStationDto> FindDtoNotMyToMy(Guid governmentId)
		{
			// Only the station belongs to the government, so these are other governments'
			// participants placed on its stations.
			return ActiveRecordExtensions.FindByQuery<ParticipantsExamsOnStationDto, RbdParticipantsExamsOnStation>(
				string.Format(SQL_FindDtoAll, "sch.GovernmentID != :governmentId AND s.GovernmentID = :governmentId"),
				true,
				new KeyValuePair<string, object>("governmentId", governmentId)
				).Distinct().ToList();
		}

		/// <summary>
		/// Create <see cref="ParticipantsExamsOnStationDto"/> who not conditioned by moyo government identifier.
		/// </summary>
		/// <param name="governmentId"></param>
		public static List<ParticipantsExamsOnStationDto> FindDtoMyToNotMy(Guid governmentId)
		{
			// Only the school belongs to the government, so these are its participants placed on
			// other governments' stations.
			return ActiveRecordExtensions.FindByQuery<ParticipantsExamsOnStationDto, RbdParticipantsExamsOnStation>(
				string.Format(SQL_FindDtoAll, "sch.GovernmentID = :governmentId AND s.GovernmentID != :governmentId"),
				true,
				new KeyValuePair<string, object>("governmentId", governmentId)
				).Distinct().ToList();
		}

		/// <summary>
		/// Query in the database <see cref="RbdParticipantsExamsOnStation"/> by participant identifiers and return query.
		/// </summary>
		/// <returns></returns>
		public static List<ParticipantsExamsOnStationDto> FindDtoAllByParticipants(IEnumerable<Guid> participantsIds)
		{
			if (participantsIds.Any() == false)
				return new List<ParticipantsExamsOnStationDto>();

			return ActiveRecordExtensions.FindHugeData<ParticipantsExamsOnStationDto, 
				RbdParticipantsExamsOnStation, Guid>(participantsIds, string.Format(SQL_FindDtoAll, "pe.ParticipantID IN (:ids)"));
		}

		/// <summary>
		/// Query in the database <see cref="RbdParticipantsExamsOnStation"/> by station identifiers and return query.
		/// </summary>
		/// <returns></returns>
		public static List<ParticipantsExamsOnStationDto> FindDtoAllByStationsAndExams(IEnumerable<Guid> stationsIds, int[] examsIds)
		{
			if (stationsIds.Any() == false)
				return new List<ParticipantsExamsOnStationDto>();

			// Station ids fill :ids, and the exam array is passed as the extra examsIds parameter.
			return ActiveRecordExtensions.FindHugeData<ParticipantsExamsOnStationDto,
				RbdParticipantsExamsOnStation, Guid>(stationsIds, string.Format(SQL_FindDtoAll, "se.StationID IN (:ids) AND se.ExamGlobalID IN (:examsIds)"), new KeyValuePair<string,object>("examsIds", examsIds));
		}

		/// <summary>
		/// Query in the database <see cref="RbdParticipantsExamsOnStation"/> by participant identifiers and exams identifiers and return query.
		/// </summary>
		/// <returns></returns>
		public static List<ParticipantsExamsOnStationDto> FindDtoAllByParticipantsAndExams(IEnumerable<Guid> participantsIds, int[] examsIds)
		{
			if (participantsIds.Any() == false)
				return new List<ParticipantsExamsOnStationDto>();

			return ActiveRecordExtensions.FindHugeData<ParticipantsExamsOnStationDto,
				RbdParticipantsExamsOnStation, Guid>(participantsIds, string.Format(SQL_FindDtoAll, "pe.ParticipantID IN (:ids) AND se.ExamGlobalID IN (:examsIds)"), new KeyValuePair<string, object>("examsIds", examsIds));
		}

		/// <summary>
		/// Query in the database <see cref="RbdParticipantsExamsOnStation"/> and return <see cref="ParticipantsExamsOnStationDto"/>.
		/// </summary>
		public static List<ParticipantsExamsOnStationDto> FindDtoAllByStations(IEnumerable<Guid> stationsIds)
		{
			if (stationsIds.Any() == false)
				return new List<ParticipantsExamsOnStationDto>();

			return ActiveRecordExtensions.FindHugeData<ParticipantsExamsOnStationDto,
				RbdParticipantsExamsOnStation, Guid>(stationsIds, string.Format(SQL_FindDtoAll, "se.StationID IN (:ids)"));
		}

		public static void DeleteAllByIds(IEnumerable<Guid> ids)
		{
		    // Returns early on an empty id set, so no empty IN list reaches the DELETE.
		    if (!ids.Any()) return;
			var sql = "DELETE FROM rbd_ParticipantsExamsOnStation WHERE ParticipantsExamsOnStationID IN (:ids)";
			// The ids are bound as :ids in a raw SQL DELETE, so NHibernate cascades to place
			// bindings do not run on this path.
			ActiveRecordExtensions.UpdateHugeData<RbdParticipantsExamsOnStation, RbdParticipantsExamsOnStation, Guid>(ids, sql);
		}

		/// <summary>
		/// Query in the database <see cref="RbdParticipantsExamsOnStation"/> and return <see cref="ParticipantsExamsOnStationDto"/>.
		/// </summary>
		public static List<ParticipantsExamsOnStationDto> FindDtoAllByExams(IEnumerable<int> examsIds)
		{
			if (examsIds.Any() == false)
				return new List<ParticipantsExamsOnStationDto>();

			// The ids are copied to an array, and int is used as the id type here instead of Guid.
			return ActiveRecordExtensions.FindHugeData<ParticipantsExamsOnStationDto,
                             RbdParticipantsExamsOnStation, int>(examsIds.ToArray(), string.Format(SQL_FindDtoAll, "peos.ExamGlobalID IN (:ids)"));
		}

		#endregion

        public static void DeleteAllByStationAndExams(Guid stationId, List<int> examsIds)
        {
            // An empty exam list returns before the query, so the IN list is never empty.
            if (examsIds.Count == 0) return;
            // Deletes through raw SQL: the subquery selects rows whose station exam belongs to the
            // station and to one of the listed exams.
            var query = new SimpleQuery<object>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, @"
				DELETE FROM rbd_ParticipantsExamsOnStation
					WHERE ParticipantsExamsOnStationID IN (
						SELECT ps.ParticipantsExamsOnStationID  
                        FROM rbd_ParticipantsExamsOnStation ps
						    JOIN rbd_StationsExams se ON ps.StationsExamsID = se.StationsExamsID 
						    JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID 
						WHERE se.StationID = :stationId and ex.ExamGlobalID IN (:examsIds))");
            query.SetParameter("stationId"         , stationId);
            query.SetParameterList("examsIds", examsIds);


            query.Execute();
        }

    
        /// <summary>
        /// The participant's registration on the exam is appointed to a station in the database.
        /// </summary>
        public static bool KeysPresented(Guid participantId, int examId)
        {
            var query = new ScalarQuery<int>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql,
                @"
				select count(*)
				from rbd_ParticipantsExamsOnStation peos
					join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
				where pe.ParticipantID = :participantId and pe.ExamGlobalID = :examId
			");
            query.SetParameter("participantId", participantId);
            query.SetParameter("examId", examId);
            // True when at least one row links the participant's registration on that exam to a
            // station.
            return query.Execute() > 0;
        }
}
}
