/*
 * Maps a seat assignment to the database through Castle ActiveRecord and holds the static queries
 * that read, count and delete such assignments. A seat assignment links a participant's exam
 * registration at a station to a station-exam auditory and a place (row and column) in an
 * auditorium, and it can own seating property rows. Most readers build raw SQL or HQL with IN
 * lists and send it in fixed-size batches: 300 ids, 200 station exams, 150 (key, date) pairs or 10
 * exams per statement. The results of the batches are merged into a HashSet. SQL_FindDtoAll is one
 * shared SELECT template, and the FindDto methods fill its WHERE clause to project rows into
 * ParticipantsExamPlacesOnStationDto. Several methods split seats by government, comparing the
 * government of the participant's school with the government of the station.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using Castle.Core.Internal;
using TORNETOR.Client.Dto;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Queryes;
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Domain
{
    [ActiveRecord("RBD_PARTICIPANTSEXAMPSTATION", Lazy = true)]
	public partial class RbdParticipantsExamPlacesOnStation : BaseGuidKey<RbdParticipantsExamPlacesOnStation>
    {
        private const int Step = 1000; 
        
        #region Mapping
        
        #region Id

		/// <summary>
		/// Backing field for the primary key. The mapping declares an assigned key, so the code
		/// that creates a seat must set the Guid before saving, because nothing generates it.
		/// </summary>
		private Guid id;

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "PExamPlacesOnStationID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
			get { return id; }
			set { id = value; }
		}
        #endregion

        #region StationExamAuditory
        /// <summary>
        /// Gets or sets the station exam auditory.
        /// </summary>
        /// <value>The station exam auditory.</value>
        [global::Castle.ActiveRecord.BelongsTo("StationExamAuditoryID", NotNull = true)]
        public virtual RbdStationExamAuditory StationExamAuditory
        {
            get { return stationExamAuditory; }
            set { this.stationExamAuditory = value; }
		}
		private RbdStationExamAuditory stationExamAuditory;
		#endregion

		#region StationsExams
		/// <summary>
		/// StationsExamsID is not stored on its own. When the row is written, its value comes from
		/// this getter through StationExamAuditory, so a seat always carries its auditory's station
		/// exam. Because the column is mapped, queries can still filter on StationsExams.Id.
		/// </summary>
		[BelongsTo("StationsExamsID", NotNull = true)]
		public virtual RbdStationsExams StationsExams
		{
			get { return StationExamAuditory == null ? null : StationExamAuditory.StationExam; }
			
            // The setter throws away whatever value is loaded. To move a seat to another station
            // exam, assign a different StationExamAuditory.
            protected set { }
		}
		#endregion

        #region Places
        /// <summary>
        /// Gets or sets the places.
        /// </summary>
        /// <value>The places.</value>
        [global::Castle.ActiveRecord.BelongsTo(Column = "PlacesID", NotNull = true)]
        public virtual RbdcPlaces PlacesID
        {
            get { return places; }
            set { this.places = value; }
		}
		private RbdcPlaces places;
		#endregion

		#region AuditoriumID
		/// <summary>
		/// AuditoriumID is derived the same way, here from the place's auditorium. A seat's
		/// auditorium column therefore follows PlacesID and can't be set on its own.
		/// </summary>
		[BelongsTo(Column = "AuditoriumID", NotNull = true)]
		public virtual RbdAuditoriums AuditoriumID
		{
			get { return PlacesID == null ? null : PlacesID.Auditorium; }			
			protected set { }
		}
		#endregion

        #region ParticipantsExamsOnStation 

        /// <summary>
        /// Reference to the participant's exam registration at the station. The criteria and HQL
        /// below reach the participant, school and exam through it.
        /// </summary>
        [BelongsTo("ParticipantsExamsOnStationID", NotNull = true)]
        public virtual RbdParticipantsExamsOnStation ParticipantsExamsOnStation 
        {
            get { return participantsExamsOnStation; }
            set { participantsExamsOnStation = value; }
		}
		private RbdParticipantsExamsOnStation participantsExamsOnStation;
		#endregion

        #region Properties 

        /// <summary>
        /// With Inverse set, the RbdSeatingProperty side writes PExamPlacesOnStationID. The cascade
        /// saves and removes property rows along with the seat only through the session. The raw
        /// SQL deletes in this class don't trigger it, which is why DeleteAllByIds deletes property
        /// rows itself.
        /// </summary>
        [HasMany(Table = "rbd_SeatingProperty", ColumnKey = "PExamPlacesOnStationID", Lazy = true,Inverse = true, Cascade = ManyRelationCascadeEnum.AllDeleteOrphan)]
        public virtual IList<RbdSeatingProperty> Properties
        {
            get { return properties; }
            set { properties = value; }
		}
		private IList<RbdSeatingProperty> properties;
		#endregion

        #region IsManual

        /// <summary>
        /// Stored as a boolean column. SQL_FindDtoAll reads it back cast to an integer under the
        /// alias IsManualProperty.
        /// </summary>
        [Property]
        public virtual bool IsManual 
        {
            get { return isManual; }
            set { isManual = value; }
		}
		private bool isManual;
		#endregion
		#endregion

        /// <summary>
        /// Returns the seats linked to the given government in two ways: seats at any of its
        /// stations, and seats of its own schools' participants at other governments' stations. The
        /// two parts are built so that no seat matches both.
        /// </summary>
        public static RbdParticipantsExamPlacesOnStation[] FindAllByMOYO(Guid governmentId)
		{
            // The participant branch ends at SchoolRegistration with no restriction, so as an
            // inner join it only drops seats whose participant has no school. GetCriteriaByAlias
            // returns to PEOS, so the station branch joins from the registration rather than from
            // SchoolRegistration.
            var criteria = DetachedCriteria.For<RbdParticipantsExamPlacesOnStation>("this")
                .CreateCriteria("ParticipantsExamsOnStation", "PEOS")
                    .CreateCriteria("ParticipantExam")
                        .CreateCriteria("Participant")
                            .CreateCriteria("SchoolRegistration")

                    .GetCriteriaByAlias("PEOS")
                        .CreateCriteria("StationExam")
                            .CreateCriteria("Station")
                                .Add(Restrictions.Eq("Government.Id", governmentId));

            var result = new HashSet<RbdParticipantsExamPlacesOnStation>();
            // The first set requires the station to belong to the government, and FindMyToNotMy
            // requires it not to. The union therefore adds the participants of this government who
            // sit outside it.
            result.UnionWith(FindAll(criteria));
            result.UnionWith(FindMyToNotMy(governmentId));

            return result.Distinct().ToArray();
		}        
        /// <summary>
        /// Loads every seat that FindAllByMOYO finds, then hands the entities to the inherited
        /// DeleteAll overload. All of those rows are loaded into memory before anything is removed.
        /// </summary>
        public static void DeleteAll(Guid governmentId)
        {
            RbdParticipantsExamPlacesOnStation[] items = FindAllByMOYO(governmentId);
            DeleteAll(items.ToArray());
        }
        /// <summary>
        /// Filters on the derived StationsExams property, that is, on the StationsExamsID column
        /// written from the auditory's station exam.
        /// </summary>
        public static RbdParticipantsExamPlacesOnStation[] FindAllByStationExam(Guid stationExam)
        {
            
            var criteria = DetachedCriteria.For<RbdParticipantsExamPlacesOnStation>("this")
                .Add(Restrictions.Eq("StationsExams.Id", stationExam));
            
            return FindAll(criteria);
        }
        /// <summary>
        /// Same restriction as FindAllByStationExam, but the database counts the rows instead of
        /// returning entities.
        /// </summary>
        public static int CountByStationExam(Guid stationExam)
        {
            var criteria = DetachedCriteria.For<RbdParticipantsExamPlacesOnStation>("this")
                .Add(Restrictions.Eq("StationsExams.Id", stationExam));

            return Count(criteria);
        }
        /// <summary>
        /// Removes one seat row by primary key with a direct SQL statement, so no entity is loaded
        /// and no session cascade runs.
        /// </summary>
        public static void DeleteItem(Guid pp)
        {
            var query = new SimpleQuery<object>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql,
                @"
				DELETE FROM rbd_ParticipantsExamPStation
					WHERE PExamPlacesOnStationID = :pp");
            query.SetParameter("pp", pp);
            query.Execute();
        }

        /// <summary>
        /// Of the given participant ids, returns those that have at least one seat in any exam. The
        /// HQL runs through Execute in batches of 300 ids, and each id comes back once.
        /// </summary>
        public static Guid[] GetParticipantSeat(Guid[] participantsId)
        {
            var query = @"select p.Id
							from RbdParticipantsExamPlacesOnStation pp
							join pp.ParticipantsExamsOnStation pes
							join pes.ParticipantExam pe
							join pe.Participant p
							where p.Id in (:participantsId)";
            return Execute<RbdParticipantsExamPlacesOnStation>(query, "participantsId", participantsId);
        }



        /// <summary>
        /// Returns the (participant, exam) pairs in which a given participant holds a seat in any
        /// exam that falls on the same date as one of the requested exams. Matching is by date, not
        /// by exam id.
        /// </summary>
        public static ParticipantExamsEntity[] GetParticipantExamSeat(List<Guid> participantsId, List<int> examsId)
        {
            // With no exams there are no dates to put in the IN list, so the method returns at
            // once.
            if(examsId.Count == 0)
            return new ParticipantExamsEntity[0];
            var query = @"
                    select pe.ParticipantID as ParticipantIdString,
                           ex.ExamGlobalID as ExamGlobalId
                    from
                        rbd_ParticipantsExamPStation peps
                        join rbd_ParticipantsExamsOnStation peos on peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
                        join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
                        join rbd_Participants p on p.ParticipantID = pe.ParticipantID
                        join dat_Exams ex on pe.ExamGlobalID = ex.ExamGlobalID
					where pe.ParticipantID in (:participantsId) and ex.ExamDate in (:dates)";


            var parId = new HashSet<Guid>();
            var list = new HashSet<ParticipantExamsEntity>();
            // Loads the whole exam list into memory to turn exam ids into dates. For example, exam
            // ids 5 and 7 that share one date give a dates array with a single element.
            var e = DatExams.FindAll();
            var dates =
                e.Where(c => examsId.Contains(c.ExamGlobalID))
                    .Select(c => c.ExamDate)
                    .Distinct().ToArray();

            for (var i = 0; i < participantsId.Count; i++)
            {
                parId.Add(participantsId[i]);
                // Sends one query per 300 participants and one for the remainder. For 650 ids, the
                // queries run at i = 299, 599 and 649, carrying 300, 300 and 50 ids. An empty
                // participant list sends no query and returns an empty array.
                if ((i + 1) % 300 == 0 || i == participantsId.Count - 1)
                {
                    var elements = new SimpleQuery<ParticipantExamsEntity>(typeof (RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql, query);
                    elements.SetParameterList("participantsId", parId.ToArray());
                    elements.SetParameterList("dates", dates);
                    // AliasToBean fills ParticipantExamsEntity properties from the column aliases,
                    // so the aliases ParticipantIdString and ExamGlobalId must match property
                    // names on that type.
                    elements.SetResultTransformer(Transformers.AliasToBean(typeof (ParticipantExamsEntity)));
                    var result = elements.Execute();
                    list.UnionWith(result);
                    parId.Clear();
                }
            }
            return list.Distinct().ToArray();
        }
        /// <summary>
        /// Shared batching helper for HQL that selects Guids and has a single IN-list parameter
        /// named paramName. It sends up to 300 values per statement and collects the results in a
        /// HashSet, so ids returned by several batches appear once.
        /// </summary>
        public static Guid[] Execute<T>(string query, string paramName, Guid[] paramValue)
        {
            var parId = new HashSet<Guid>();
            var lst = new HashSet<Guid>();
            for (int i = 0; i < paramValue.Length; i++)
            {
                // The batch is a HashSet, so repeated input ids shrink a batch instead of being
                // sent twice. An empty input runs no query and returns an empty array.
                parId.Add(paramValue[i]);
                if ((i + 1) % 300 == 0 || i == paramValue.Length - 1)
                {
                    // This SimpleQuery overload without QueryLanguage treats the text as HQL.
                    // typeof(T) picks the ActiveRecord model whose session runs it.
                    var elements = new SimpleQuery<Guid>(typeof(T), query);
                    elements.SetParameterList(paramName, parId.ToArray());
                    lst.UnionWith(elements.Execute());
                    parId.Clear();
                }
            }

            return lst.ToArray();
        }
        /// <summary>
        /// Of the given school ids, returns those whose registered participants hold at least one
        /// seat. It is batched through Execute like GetParticipantSeat.
        /// </summary>
        public static Guid[] GetSchoolsSeat(Guid[] schoolsId)
        {
            var query = @"select sc.Id
							from RbdParticipantsExamPlacesOnStation pp
							join pp.ParticipantsExamsOnStation pes
							join pes.ParticipantExam pe
							join pe.Participant p
							join p.SchoolRegistration sc
							where sc.Id in (:schoolsId)
							";
            return Execute<RbdParticipantsExamPlacesOnStation>(query, "schoolsId", schoolsId);
        }
        /// <summary>
        /// Of the given station ids, returns those that have at least one seat. The path runs from
        /// the auditory's station exam, not from the participant registration.
        /// </summary>
        public static Guid[] GetStationSeat(Guid[] stationsId)
        {
            var query = @"select s.Id
							from RbdParticipantsExamPlacesOnStation pp
							join pp.StationExamAuditory sa
							join sa.StationExam se
							join se.Station s
							where s.Id in (:stationsId)
							";
            return Execute<RbdParticipantsExamPlacesOnStation>(query, "stationsId", stationsId);
        }
        /// <summary>
        /// Returns the auditorium id of every seat in one unbatched query without DISTINCT, so an
        /// auditorium appears once per seat in it.
        /// </summary>
        public static Guid[] GetAuditorySeat()
        {
            var query = @"select a.Id
							from RbdParticipantsExamPlacesOnStation pp
							join pp.StationExamAuditory sa
							join sa.Auditorium a";
            var elements = new SimpleQuery<Guid>(typeof(RbdParticipantsExamPlacesOnStation), query);
            return elements.Execute();
        }
        public static void DeleteAllByStationAndExams(Guid stationId, List<int> examsIds)
        {
            // Returns early so that an empty exam list is never bound to the IN parameter.
            if (examsIds.Count == 0)
                return;
            // The subquery picks the seat ids whose station exam belongs to the station and to one
            // of the exams. Only seat rows are removed, and no property rows are touched.
            var query = new SimpleQuery<object>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql,
                @"
				DELETE FROM rbd_ParticipantsExamPStation
					WHERE PExamPlacesOnStationID IN (
						SELECT ps.PExamPlacesOnStationID  
                        FROM rbd_ParticipantsExamPStation ps
						    JOIN rbd_StationsExams se ON ps.StationsExamsID = se.StationsExamsID 
						    JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID 
						WHERE se.StationID = :stationId and ex.ExamGlobalID IN (:examsIds))");
            query.SetParameter("stationId", stationId);
            query.SetParameterList("examsIds", examsIds);
            query.Execute();
        }

        /// <summary>
        /// Shared projection for the FindDto methods. Column aliases match
        /// ParticipantsExamPlacesOnStationDto, and {0} takes a WHERE condition over the aliases
        /// pepos, se, s, pe, sch, sea, pl and a. Inner joins drop seats that lack a school, place
        /// or auditorium. The LEFT JOIN keeps seats without seating properties, with null property
        /// columns, and gives one row per property when there are several.
        /// </summary>
        private static string SQL_FindDtoAll = @"SELECT 
                pepos.PExamPlacesOnStationID AS DtoID,    
                se.StationID as Station, 
                pe.ParticipantID as Participant,
                a.AuditoriumCode as AuditoriumCode,
                pl.""Row"",
                pl.Col,
                se.ExamGlobalID as Exam,
                CAST(pepos.IsManual AS INTEGER) as IsManualProperty,
                pepos.Region,
                sp.RegistrationCode,
                sp.CreateDate,
                sp.UpdateDate
            FROM 
                rbd_ParticipantsExamPStation pepos 
                JOIN rbd_ParticipantsExamsOnStation peos ON pepos.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
                JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                JOIN rbd_Stations s ON se.StationID = s.StationID
                JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                JOIN rbd_Schools sch ON sch.SchoolID = p.SchoolRegistration    
                JOIN rbd_StationExamAuditory sea ON pepos.StationExamAuditoryID = sea.StationExamAuditoryID
                JOIN rbd_Places pl ON pl.PlacesID = pepos.PlacesID  
                JOIN rbd_Auditoriums a ON a.AuditoriumID = pl.AuditoriumID
                LEFT JOIN rbd_SeatingProperty sp ON sp.PExamPlacesOnStationID = pepos.PExamPlacesOnStationID
            WHERE {0}";

        /// <summary>
        /// Deletes seats by id together with their seating properties. An empty id sequence returns
        /// before any statement is built.
        /// </summary>
        public static void DeleteAllByIds(IEnumerable<Guid> ids)
        {
            if (!ids.Any()) return;

            //сначала свойства 
            string deleteQuery = "DELETE FROM rbd_SeatingProperty WHERE PExamPlacesOnStationID IN (:ids)";
            // Property rows point at seats through PExamPlacesOnStationID, so they go first and no
            // property row is left referring to a removed seat. UpdateHugeData receives the
            // statement with its ":ids" list parameter.
            ids.UpdateHugeData<RbdSeatingProperty, RbdSeatingProperty, Guid>(deleteQuery);

            deleteQuery = @"DELETE FROM rbd_ParticipantsExamPStation WHERE PExamPlacesOnStationID IN (:ids)";
            ids.UpdateHugeData<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation, Guid>(deleteQuery);

        }

        /// <summary>
        /// Deletes the seats of the given participant exam registrations, using the statement held
        /// in QueryRbdParticipants.DeleteByParticipantExams. An empty array returns without a
        /// query.
        /// </summary>
        public static void DeleteAllByParticipantExams(Guid[] participantsExams)
        {
            if (participantsExams.Length == 0)
                return;

            // When KeyCode.IsMoyo is set, an extra condition on s.GovernmentID is formatted into
            // the statement. Otherwise the placeholder is filled with an empty string.
            var query = new SimpleQuery<object>
                (typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql,
                string.Format(QueryRbdParticipants.DeleteByParticipantExams,
                               (RbdParticipantsExamPlacesOnStation.KeyCode.IsMoyo? " AND s.GovernmentID = :governmentID " : string.Empty))
                  );

            query.SetParameterList("participantsExamsId", participantsExams);

            // This check must match the one used when the SQL was built. The governmentID
            // parameter is bound only when its placeholder exists in the statement.
            if (RbdParticipantsExamPlacesOnStation.KeyCode.IsMoyo)
                query.SetParameter("governmentID", RbdParticipantsExamPlacesOnStation.KeyCode.MOYOId);
            query.Execute();
        }
        /// <summary>
        /// Deletes every seat row whose StationsExamsID is in the given array, 200 ids per
        /// statement. An empty array returns at once.
        /// </summary>
        public static void DeleteByStationExams(Guid[] sexams)
        {
            if (sexams.Length == 0)
            { return; }
            var max = sexams.Length;
            var list = new HashSet<Guid>();
            var cursor = 0;
            foreach (var item in sexams)
            {
                cursor++;
                list.Add(item);
                // cursor counts the items read so far. For 450 ids, statements run at cursor 200,
                // 400 and 450, with 200, 200 and 50 ids, minus any duplicates the HashSet has
                // merged.
                if (cursor % 200 == 0 || cursor == max)
                {
                    string sql2 =
                        @"
                          DELETE FROM rbd_ParticipantsExamPStation
				          WHERE StationsExamsID IN (:ids)";
                    var q2 = new SimpleQuery<int>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql, sql2);
                    q2.SetParameterList("ids", list.ToArray());
                    q2.Execute();
                    list.Clear();
                }
            }
        }

        /// <summary>
        /// For each (station, exam) pair, returns the seated participants of every exam held at
        /// that station on that exam's date, with subject and date. Because the match is by date,
        /// other exams on the same day at that station are included.
        /// </summary>
        public static ExamSubjectEntity[] GetSeatByExamID(StationsExamsDto[] stationsExamsDtos)
        {
            if (!stationsExamsDtos.Any())
            {
                return new ExamSubjectEntity[0];           
            }
            var result = new HashSet<ExamSubjectEntity>();

            string sql1 =
                       @"SELECT distinct e.ExamDate as ExamDate, s.SubjectName as SubjectName, e.ExamGlobalID as ExamID,
								se.StationID as StationID,
                                se.StationsExamsID as StationsExamsID,
                                pe.ParticipantID as ParticipantID
							  FROM rbd_ParticipantsExamPStation pp
							  JOIN rbd_StationsExams se ON pp.StationsExamsID = se.StationsExamsID
                              JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = pp.ParticipantsExamsOnStationID
                              JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID AND pe.ExamGlobalID = peos.ExamGlobalID
							  JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
							  JOIN dat_Subjects s ON e.SubjectCode = s.SubjectCode
							WHERE ";
            var e = DatExams.FindAll();    
            var query = new StringBuilder();
            var parameters = new Dictionary<string, object>();
            for (var i = 0; i < stationsExamsDtos.Length; i++)
            {
                if (i != 0)
                {
                    query.Append(" or");
                }
                // Parameter names carry the global index i, so each name is unique inside one
                // statement, even after the builder has been reset.
                query.AppendFormat(" (se.StationID=:station{0} and e.ExamDate=:date{0}) ", i);
                parameters.Add("station" + i, stationsExamsDtos[i].Station);
                // Each Exam must be in DatExams exactly once, because SingleOrDefault throws on
                // duplicates. A null ExamDate is bound as an empty string and then matches no exam
                // date.
                parameters.Add("date" + i, e.SingleOrDefault(c=>c.ExamGlobalID == stationsExamsDtos[i].Exam).ExamDate ?? string.Empty);
                // A statement holds 150 OR-ed pairs. For 320 pairs, statements go out at i = 149,
                // 299 and 319.
                if ((i + 1) % 150 == 0 || (i == stationsExamsDtos.Length - 1))
                {
                    var temp = query.ToString().Trim();
                    // After a reset, the next i is not 0, so its fragment still begins with " or".
                    // Trimming and removing those two letters keeps the WHERE clause valid, for
                    // example at i = 150.
                    if (temp.StartsWith("or"))
                    {
                        temp = temp.Substring(2);
                    }
                    var q = new SimpleQuery<ExamSubjectEntity>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql, sql1 + temp);
                    foreach (var parameter in parameters)
                    {
                        q.SetParameter(parameter.Key, parameter.Value);
                    }
                    q.SetResultTransformer(Transformers.AliasToBean(typeof(ExamSubjectEntity)));
                    result.UnionWith(q.Execute());
                    query = new StringBuilder();
                    parameters.Clear();
                }
            }

            return result.Distinct().ToArray();
        }

        /// <summary>
        /// Returns seated participants at the given government's stations for the listed exam ids,
        /// with subject and date. An empty exams array sends no query and returns an empty array.
        /// </summary>
        public static ExamSubjectEntity[] GetSeatInMoyoByExams(Guid governmentId, int[] exams)
        {
            var result = new HashSet<ExamSubjectEntity>();
            string sql1 =
                      @"SELECT distinct e.ExamDate as ExamDate, s.SubjectName as SubjectName, e.ExamGlobalID as ExamID,
								se.StationID as StationID,
                                se.StationsExamsID as StationsExamsID,
                                pe.ParticipantID as ParticipantID
							  FROM rbd_ParticipantsExamPStation pp
							  JOIN rbd_StationsExams se ON pp.StationsExamsID = se.StationsExamsID
                              JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = pp.ParticipantsExamsOnStationID
                              JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID AND pe.ExamGlobalID = peos.ExamGlobalID
                              JOIN rbd_Stations st on se.StationID = st.StationID
							  JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
							  JOIN dat_Subjects s ON e.SubjectCode = s.SubjectCode
							WHERE st.GovernmentID = :governmentId and ( ";
            var query = new StringBuilder();
            var parameters = new Dictionary<string, object>();
            for (var i = 0; i < exams.Length; i++)
            {
                if (i != 0)
                {
                    query.Append(" or");
                }
                query.AppendFormat(" e.ExamGlobalID=:exam{0} ", i);
                parameters.Add("exam" + i, exams[i]);
                // Only 10 exam conditions go into each statement. The closing parenthesis added to
                // the SQL closes the OR group opened after the government condition, so the OR
                // can't escape the government filter.
                if ((i + 1) % 10 == 0 || (i == exams.Length - 1))
                {
                    var temp = query.ToString().Trim();
                    if (temp.StartsWith("or"))
                    {
                        temp = temp.Substring(2);
                    }
                    var q = new SimpleQuery<ExamSubjectEntity>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql, sql1 + temp + ")");
                    q.SetParameter("governmentId", governmentId);
                    foreach (var parameter in parameters)
                    {
                        q.SetParameter(parameter.Key, parameter.Value);
                    }
                    q.SetResultTransformer(Transformers.AliasToBean(typeof(ExamSubjectEntity)));
                    result.UnionWith(q.Execute());
                    query = new StringBuilder();
                    parameters.Clear();
                }
            }

            return result.Distinct().ToArray();
        }

        /// <summary>
        /// For each registration, returns that participant's seats in every exam on the same date
        /// as the registration's exam. Each Exam must appear exactly once in DatExams, as in
        /// GetSeatByExamID.
        /// </summary>
        public static ExamSubjectEntity[] GetSeatByParticipantID(ParticipantsExamsOnStationDto[] peos)
        {
            if (peos.Length == 0)
            {
                return new ExamSubjectEntity[0];
            }
            var result = new HashSet<ExamSubjectEntity>();
            string sql1 =
                    @"SELECT distinct 
                                e.ExamDate as ExamDate, s.SubjectName as SubjectName, 
                                e.ExamGlobalID as ExamID, se.StationID as StationID, 
                                se.StationsExamsID as StationsExamsID,
                                pe.ParticipantID as ParticipantID
							  FROM rbd_ParticipantsExamPStation pp
							  JOIN rbd_StationsExams se ON pp.StationsExamsID = se.StationsExamsID
                              JOIN rbd_ParticipantsExamsOnStation peos on peos.ParticipantsExamsOnStationID = pp.ParticipantsExamsOnStationID                          
                              JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID AND pe.ExamGlobalID = peos.ExamGlobalID
							  JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
							  JOIN dat_Subjects s ON e.SubjectCode = s.SubjectCode
							WHERE ";

            var e = DatExams.FindAll();
            var query = new StringBuilder();
            var parameters = new Dictionary<string, object>();
            for (var i = 0; i < peos.Length; i++)
            {
                if (i != 0)
                {
                    query.Append(" or");
                }
                // Each pair uses its own participant{i} and date{i} parameters, 150 pairs per
                // statement, with the leading "or" removed after each reset.
                query.AppendFormat(" (pe.ParticipantID=:participant{0} and e.ExamDate = :date{0})", i);
                parameters.Add("participant" + i, peos[i].Participant);
                parameters.Add("date" + i, e.SingleOrDefault(c => c.ExamGlobalID == peos[i].Exam).ExamDate ?? string.Empty);
                if ((i + 1) % 150 == 0 || (i == peos.Length - 1))
                {
                    var temp = query.ToString().Trim();
                    if (temp.StartsWith("or"))
                    {
                        temp = temp.Substring(2);
                    }
                    var q = new SimpleQuery<ExamSubjectEntity>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql, sql1 + temp);
                    foreach (var parameter in parameters)
                    {
                        q.SetParameter(parameter.Key, parameter.Value);
                    }
                    q.SetResultTransformer(Transformers.AliasToBean(typeof(ExamSubjectEntity)));
                    result.UnionWith(q.Execute());
                    query = new StringBuilder();
                    parameters.Clear();
                }
            }

            return result.Distinct().ToArray();
        }

        /// <summary>
        /// Same batching and date matching as the seat lookups, but it reads worker assignments to
        /// station-exam auditories and returns WorkerID in place of ParticipantID.
        /// </summary>
        public static ExamSubjectEntity[] GetSeatByWorkerID(StationWorkerOnExamDto[] swoe)
        {
            if (swoe.Length == 0)
            {
                return new ExamSubjectEntity[0];
            }
            var result = new HashSet<ExamSubjectEntity>();
            // This query doesn't touch seat rows. The type passed to SimpleQuery only picks the
            // ActiveRecord session.
            string sql1 =
                       @"SELECT distinct 
                                e.ExamDate as ExamDate, s.SubjectName as SubjectName, 
                                e.ExamGlobalID as ExamID, se.StationID as StationID, 
                                se.StationsExamsID as StationsExamsID,
                               swoe.StationWorkerId as WorkerID
							  FROM rbd_StationWorkerOnExam swoe
                          JOIN rbd_StationExamAuditory sea ON swoe.StationExamAuditoryID = sea.StationExamAuditoryID
							  JOIN rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                          JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
                          JOIN dat_Subjects s ON e.SubjectCode = s.SubjectCode
							WHERE ";
 
            var e = DatExams.FindAll();
            var query = new StringBuilder();
            var parameters = new Dictionary<string, object>();
            for (var i = 0; i < swoe.Length; i++)
            {
                if (i != 0)
                {
                    query.Append(" or");
                }
                query.AppendFormat(" (swoe.StationWorkerId=:worker{0} and e.ExamDate = :date{0})", i);
                parameters.Add("worker" + i, swoe[i].StationWorker);
                parameters.Add("date" + i, e.SingleOrDefault(c => c.ExamGlobalID == swoe[i].Exam).ExamDate ?? string.Empty);
                if ((i + 1) % 150 == 0 || (i == swoe.Length - 1))
                {
                    var temp = query.ToString().Trim();
                    if (temp.StartsWith("or"))
                    {
                        temp = temp.Substring(2);
                    }
                    var q = new SimpleQuery<ExamSubjectEntity>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql, sql1 + temp);
                    foreach (var parameter in parameters)
                    {
                        q.SetParameter(parameter.Key, parameter.Value);
                    }
                    q.SetResultTransformer(Transformers.AliasToBean(typeof(ExamSubjectEntity)));
                    result.UnionWith(q.Execute());
                    query = new StringBuilder();
                    parameters.Clear();
                }
            }

            return result.Distinct().ToArray();
        }

        /// <summary>
        /// Finds the seat of one participant in one exam within a given station-exam auditory. If
        /// several rows match, FindFirst returns the first.
        /// </summary>
        public static RbdParticipantsExamPlacesOnStation Find(Guid participantId, int examGlobalId, Guid stationExamAuditory)
		{
            // GetCriteriaByAlias("this") returns to the root so the auditory restriction applies
            // to the seat itself, not to the participant exam.
            var criteria = DetachedCriteria.For<RbdParticipantsExamPlacesOnStation>("this")
                .CreateCriteria("ParticipantsExamsOnStation")
                    .CreateCriteria("ParticipantExam")
                        .Add(Restrictions.Eq("Participant.Id", participantId))
                        .Add(Restrictions.Eq("Exam.ExamGlobalID", examGlobalId))
                .GetCriteriaByAlias("this")
                    .Add(Restrictions.Eq("StationExamAuditory.Id", stationExamAuditory));
            return FindFirst(criteria);
		}

        public static int NotAppointed(IExamMainControl examFilter)
        {
            // Counts distinct participants who are registered for the filtered exams, are not
            // deleted (DeleteType = 0) and have no ParticipantsExamsOnStation row. The LEFT JOIN
            // with IS NULL keeps only registrations without one. Optional area, government and
            // lock conditions fill {0}, {1} and {2}. COALESCE treats a missing lock row as status
            // 0, so a participant without a lock row is never excluded by the lock condition.
            var query = string.Format(@"SELECT COUNT(DISTINCT CAST(pe.ParticipantID AS VARCHAR(38))) 
                            FROM rbd_ParticipantsExams pe
                            left outer join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                            JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                            LEFT JOIN rbd_ParticipantsExamsOnStation pes ON pes.ParticipantsExamsID = pe.ParticipantsExamsID
                            WHERE p.DeleteType = 0 and pe.ExamGlobalID IN (:ExamGlobalID) AND pes.ParticipantsExamsOnStationID is null {0} {1} {2}",
             (examFilter.Areas.Length > 0 ? " AND s.AreaFK IN (:area)" : ""),
             (examFilter.Governments.Length > 0 ? " AND s.GovernmentID IN (:gov)" : ""),
             (BaseGuidKey<RbdParticipantsExamPlacesOnStation>.ConfigService.BlockByDateEnabled ? " and COALESCE(l.LockStatusCode, 0) !=  :lockStatus " : string.Empty)
             );

            // The result is one integer, so a ScalarQuery is used instead of a list query.
            var q = new ScalarQuery<int>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql, query);

            // Each optional parameter below is bound under exactly the condition that added its
            // placeholder to the SQL.
            q.SetParameterList("ExamGlobalID", examFilter.Exams);
            if (examFilter.Areas.Length > 0)
            {
                q.SetParameterList("area", examFilter.Areas);
            }
            if (examFilter.Governments.Length > 0)
            {
                q.SetParameterList("gov", examFilter.Governments);
            }
            if (BaseGuidKey<RbdParticipantsExamPlacesOnStation>.ConfigService.BlockByDateEnabled)
            {
                q.SetParameter("lockStatus", RBD.Common.Enums.LockStatusType.Locked);
            }
            return q.Execute();
        }

        /// <summary>
        /// Seats of this government's school participants at this government's stations.
        /// </summary>
        public static List<ParticipantsExamPlacesOnStationDto> FindDtoMyToMy(Guid governmentId)
        {            
            return ActiveRecordExtensions.FindByQuery<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation>(
                string.Format(SQL_FindDtoAll, "sch.GovernmentID = :governmentId AND s.GovernmentID = :governmentId"),
                true,
                new KeyValuePair<string, object>("governmentId", governmentId)
                );
        }
        /// <summary>
        /// Seats of participants from other governments' schools at this government's stations.
        /// </summary>
        public static List<ParticipantsExamPlacesOnStationDto> FindDtoNotMyToMy(Guid governmentId)
        {
            return ActiveRecordExtensions.FindByQuery<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation>(
                string.Format(SQL_FindDtoAll, "sch.GovernmentID != :governmentId AND s.GovernmentID = :governmentId"),
                true,
                new KeyValuePair<string, object>("governmentId", governmentId)
                );
        }
        /// <summary>
        /// Seats of this government's school participants at other governments' stations. Together
        /// with the two methods above, this covers every combination that involves the government.
        /// </summary>
        public static List<ParticipantsExamPlacesOnStationDto> FindDtoMyToNotMy(Guid governmentId)
        {
            return ActiveRecordExtensions.FindByQuery<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation>(
                string.Format(SQL_FindDtoAll, "sch.GovernmentID = :governmentId AND s.GovernmentID != :governmentId"),
                true,
                new KeyValuePair<string, object>("governmentId", governmentId)
                );
        }

        /// <summary>
        /// Returns DTO rows for the given participants. The ids go to FindHugeData as the ":ids"
        /// list, and an empty sequence returns an empty list without a query.
        /// </summary>
        public static List<ParticipantsExamPlacesOnStationDto> FindDtoAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            if (!participantsIds.Any())
                return new List<ParticipantsExamPlacesOnStationDto>();

            return ActiveRecordExtensions.FindHugeData<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation, Guid>
                (
                    participantsIds,
                    string.Format(SQL_FindDtoAll, "pe.ParticipantID IN (:ids)")
                );
        }

        public static List<ParticipantsExamPlacesOnStationDto> FindDtoAllByStations(IEnumerable<Guid> stationsIds)
        {
            if (!stationsIds.Any())
                return new List<ParticipantsExamPlacesOnStationDto>();

            return ActiveRecordExtensions.FindHugeData<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation, Guid>
                (
                    stationsIds,
                    string.Format(SQL_FindDtoAll, "se.StationID IN (:ids)")
                );
        }

        /// <summary>
        /// Only the station ids are checked for emptiness and passed as the ":ids" list. The exam
        /// ids are bound as one extra parameter on every statement.
        /// </summary>
        public static List<ParticipantsExamPlacesOnStationDto> FindDtoAllByStationsAndExams(IEnumerable<Guid> stationsIds, IEnumerable<int> examsIds)
        {
            if (!stationsIds.Any())
                return new List<ParticipantsExamPlacesOnStationDto>();
            return ActiveRecordExtensions.FindHugeData<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation, Guid>
                (
                    stationsIds,
                    string.Format(SQL_FindDtoAll, "se.StationID IN (:ids) AND se.ExamGlobalID IN (:examsIds)"),
                    new KeyValuePair<string,object>("examsIds", examsIds.ToArray())
                );
        }
        
        public static List<ParticipantsExamPlacesOnStationDto> FindDtoAllByParticipantsAndExams(IEnumerable<Guid> participantsIds, IEnumerable<int> examsIds)
        {
            if (!participantsIds.Any()) return new List<ParticipantsExamPlacesOnStationDto>();
            
            return ActiveRecordExtensions.FindHugeData<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation, Guid>
                (
                    participantsIds,
                    string.Format(SQL_FindDtoAll, "pe.ParticipantID IN (:ids) AND se.ExamGlobalID IN (:examsIds)"),
                    new KeyValuePair<string, object>("examsIds", examsIds.ToArray())
                );
        }

        /// <summary>
        /// Filters on the place's auditorium (pl.AuditoriumID), so each seat is matched by the room
        /// its place is in.
        /// </summary>
        public static List<ParticipantsExamPlacesOnStationDto> FindDtoAllByAuditoriums(IEnumerable<Guid> auditoriumsIds)
        {
            if (!auditoriumsIds.Any())
                return new List<ParticipantsExamPlacesOnStationDto>();

            return ActiveRecordExtensions.FindHugeData<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation, Guid>
                (
                    auditoriumsIds,
                    string.Format(SQL_FindDtoAll, "pl.AuditoriumID IN (:ids)")
                );
        }

        /// <summary>
        /// Filters on the station-exam auditory (sea.AuditoriumID) and the exam ids, unlike
        /// FindDtoAllByAuditoriums, which uses the place's auditorium.
        /// </summary>
        public static List<ParticipantsExamPlacesOnStationDto> FindDtoAllByAuditoriumsAndExams(IEnumerable<Guid> auditoriumsIds, IEnumerable<int> examsIds)
        {
            if (!auditoriumsIds.Any())
                return new List<ParticipantsExamPlacesOnStationDto>();

            return ActiveRecordExtensions.FindHugeData<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation, Guid>
                (
                    auditoriumsIds,
                    string.Format(SQL_FindDtoAll, "sea.AuditoriumID IN (:ids) AND se.ExamGlobalID IN (:examsIds)"),
                    new KeyValuePair<string, object>("examsIds", examsIds.ToArray())
                );
        }

        public static List<ParticipantsExamPlacesOnStationDto> FindDtoAllByPlaces(IEnumerable<Guid> placesIds)
        {
            if (!placesIds.Any())
                return new List<ParticipantsExamPlacesOnStationDto>();

            return ActiveRecordExtensions.FindHugeData<ParticipantsExamPlacesOnStationDto, RbdParticipantsExamPlacesOnStation, Guid>
                (
                    placesIds,
                    string.Format(SQL_FindDtoAll, "pl.PlacesID IN (:ids)")
                );
        }
        
        /// <summary>
        /// Entity version of FindDtoMyToMy: seats where both the station and the participant's
        /// school belong to the government. It reuses the PEOS alias to branch twice from one
        /// registration.
        /// </summary>
        public static RbdParticipantsExamPlacesOnStation[] FindMyToMy(Guid? governmentId)
        {
            var criteria = DetachedCriteria.For<RbdParticipantsExamPlacesOnStation>("this")
                .CreateCriteria("ParticipantsExamsOnStation", "PEOS")
                    .CreateCriteria("StationExam")
                        .CreateCriteria("Station")
                            .Add(Restrictions.Eq("Government.Id", governmentId))
                    .GetCriteriaByAlias("PEOS")
                        .CreateCriteria("ParticipantExam")
                            .CreateCriteria("Participant")
                                .CreateCriteria("SchoolRegistration")
                                    .Add(Restrictions.Eq("Government.Id", governmentId));

            return FindAll(criteria);
        }
        /// <summary>
        /// Entity version of FindDtoMyToNotMy: seats of this government's school participants at
        /// stations whose government differs. FindAllByMOYO adds these seats to its result.
        /// </summary>
        public static RbdParticipantsExamPlacesOnStation[] FindMyToNotMy(Guid? governmentId)
        {
            var criteria = DetachedCriteria.For<RbdParticipantsExamPlacesOnStation>("this")
                .CreateCriteria("ParticipantsExamsOnStation", "PEOS")
                    .CreateCriteria("StationExam")
                        .CreateCriteria("Station")
                            .Add(Restrictions.Not(Restrictions.Eq("Government.Id", governmentId)))
                    .GetCriteriaByAlias("PEOS")
                        .CreateCriteria("ParticipantExam")
                            .CreateCriteria("Participant")
                                .CreateCriteria("SchoolRegistration")
                                    .Add(Restrictions.Eq("Government.Id", governmentId));

            return FindAll(criteria);
        }
    }
}
