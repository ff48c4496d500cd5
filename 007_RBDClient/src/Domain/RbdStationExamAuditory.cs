/*
 * Maps the assignment of an auditorium to a station's exam and gathers the static queries that
 * read and remove these rows. Most lookups build NHibernate criteria through the Station,
 * Government, School or StationExam associations. Reporting and cleanup queries instead use HQL or
 * native SQL with named parameters, projecting rows into tuples or name entities. Long id lists
 * are split into fixed-size batches before they go into IN clauses. A per-row print flag is kept
 * as a separate property row, which the instance methods at the end read and write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using NHibernate.Transform;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_StationExamAuditory",Lazy=true)]
    public class RbdStationExamAuditory : RBD.Client.Domain.Base.BaseGuidCreateDate<RbdStationExamAuditory>
    {
        /// <summary>
        /// The key is assigned, not generated, so callers must set Id before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, Generator = PrimaryKeyType.Assigned, Column = "StationExamAuditoryID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [BelongsTo("StationsExamsID", NotNull = true)]
        public virtual RbdStationsExams StationExam { get; set; }

        [BelongsTo("StationID", NotNull = true)]
        public virtual RbdStations Station
        {
            // Station is derived from StationExam, so the StationID column written on save always
            // follows the linked station exam. The empty setter drops the value loaded from the
            // column, yet criteria on Station still join through that column.
            get 
            {
                if(StationExam == null)
                    return null;
                return StationExam.Station;
            }
            protected set { }
        }

        [BelongsTo("AuditoriumID", NotNull = true)]
        public virtual RbdAuditoriums Auditorium { get; set; }
        
        [Property()]
        public virtual int PlacesCount {get;set;}
        
        /// <summary>
        /// Является подготовкой
        /// </summary>
        [Property(Column="IsPreparation", ColumnType = "Boolean")]
        public virtual bool IsPreparation { get; set; }


        /// <summary>
        /// Тип формы участия в экзамене (письменно/устно)
        /// </summary>
        [Property(Column = "ExamFormatCode")]
        public virtual ExamFormatCode ExamFormatCode { get; set; }


        [Property(Column = "LimitPotencial")]
        public virtual LimitPotencial LimitPotencial { get; set; }
        
        /// <summary>
        /// Returns every auditorium row for one station exam, matched through the StationExam
        /// foreign key.
        /// </summary>
        public static RbdStationExamAuditory[] FindAll(Guid stationsExamsId)
        {
            return FindAll(Expression.Eq("StationExam.Id", stationsExamsId));
        }

        /// <summary>
        /// Поиск аудиторий по МОУО
        /// </summary>
        public static RbdStationExamAuditory[] FindAllByMOYO(Guid? governmentId, IEnumerable<Guid> areaIds)
        {
            //Если участники не определены
            if (!governmentId.HasValue && !areaIds.Any())
            {
                // With neither a government nor any area there is no filter, and every row in the
                // table is returned.
                return FindAll();
            }

            //Участники по станции.
            var stationQuery =
                DetachedCriteria.For<RbdStationExamAuditory>("this")
                .CreateCriteria("Station");
            if (areaIds.Any())
                stationQuery.Add(Expression.In("Area.Id", areaIds.ToArray()));
            // The Government join and its DeleteType.None condition are added even when only areas
            // are given. Stations whose government is deleted or absent are therefore excluded in
            // that case too, since CreateCriteria joins with an inner join.
            var governmentQuery = stationQuery.CreateCriteria("Government").Add(Expression.Eq("DeleteType", DeleteType.None));
            if (governmentId.HasValue)
                governmentQuery.Add(Expression.Eq("Id", governmentId));
            return FindAll(stationQuery);
        }

		/// <summary>
        /// Поиск аудиторий по МОУО
        /// </summary>
        public static RbdStationExamAuditory[] FindAllByMOYO(Guid? governmentId)
        {
            //Если участники не определены
            if (!governmentId.HasValue)
            {
                // A null id means no filter, so all rows are returned.
                return FindAll();
            }

            //Участники по станции.
            var stationQuery =
                DetachedCriteria.For<RbdStationExamAuditory>("this")
                .CreateCriteria("Station")
                .CreateCriteria("Government")
                .Add(Expression.Eq("Id", governmentId)).Add(Expression.Eq("DeleteType", DeleteType.None));
            return FindAll(stationQuery);
        }

        /// <summary>
        /// Поиск аудиторий по ОУ
        /// </summary>
        public static RbdStationExamAuditory[] FindAllByOY(Guid? schoolId)
        {
            //Если участники не определены
            if (!schoolId.HasValue)
            {
                return FindAll();
            }

            //Участники по станции.
            var stationQuery =
                DetachedCriteria.For<RbdStationExamAuditory>("this")
                .CreateCriteria("Station")
                .CreateCriteria("School")
                .Add(Expression.Eq("Id", schoolId)).Add(Expression.Eq("DeleteType", DeleteType.None));
            // The School join requires a non-deleted school with this id.
            return FindAll(stationQuery);
        }       

        public static void DeleteAll(Guid governmentId)
        {
            // The Guid is converted to a non-null Guid?, so the government filter is always
            // applied here and the unfiltered branch is never taken.
            var objects = FindAllByMOYO(governmentId);
            DeleteAll(objects.Select(c => c.Id).ToArray());
        }     

        public static RBD.Client.Common.Entity.Tuple<Guid, int, Guid>[] FindAllByStationAndDateAndTestTypeCode(Guid[] stations,  int[] examGlobalIds)
        {
            // Each result row holds the station id, station code and auditorium row id under the
            // aliases X1, X2 and X3, which AliasToBean copies into the tuple properties of the
            // same names. The inner join to SubjectCode drops exams that have no subject code.
            var hqlString = string.Format(@"select s.Id as X1, s.StationCode as X2, a.Id as X3 from RbdStationExamAuditory a
                    join a.StationExam se
                    join se.Station s
                    join se.Exam e
                    join e.SubjectCode sub
                    where s.Id in (:stations) 
                        and e.ExamGlobalID in (:examGlobalIds)");
            var sq = new Castle.ActiveRecord.Queries.SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, int, Guid>>(typeof(RbdStationExamAuditory), hqlString);
            sq.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<Guid, int, Guid>)));
            sq.SetParameterList("stations", stations);
            sq.SetParameterList("examGlobalIds", examGlobalIds);
            return sq.Execute();
        }

        public static RBD.Client.Common.Entity.Tuple<Guid, int, Guid>[] FindAllByStationAndDate(Guid[] stations, DateTime examDate)
        {
            var hqlString = @"select s.Id as X1, s.StationCode as X2, a.Id as X3 from RbdStationExamAuditory a
                        join a.StationExam se
                        join se.Station s
                        join se.Exam e
                        where s.Id in (:stations) and e.ExamDate=:examDate";
            var sq = new Castle.ActiveRecord.Queries.SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, int, Guid>>(typeof(RbdStationExamAuditory), hqlString);
            sq.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<Guid, int, Guid>)));
            sq.SetParameterList("stations", stations);
            // The exam date is bound as text in year.month.day form, with any time of day dropped.
            sq.SetParameter("examDate",examDate.ToString("yyyy.MM.dd"));
            return sq.Execute();
        }

        public static RbdStationExamAuditory[] FindAllByAuditory(Guid auditoryId)
        {
            // An empty id returns an empty array without a database call.
            if (auditoryId == Guid.Empty)
                return new RbdStationExamAuditory[0];
            DetachedCriteria stationQuery =
                DetachedCriteria.For<RbdStationExamAuditory>("this")
                .Add(Expression.Eq("Auditorium.Id", auditoryId));
            return FindAll(stationQuery);
        }

        /// <summary>
        /// Поиск всех заготовок, для кот. не назначены аудитории, участники и т.п.
        /// </summary>
        public static Guid[] FindAllEmptyRelations(int? examGlobalId)
        {
            // A row counts as empty only when all four conditions hold. Its station exam has no
            // participant-on-station rows and no station worker rows, no participant row points at
            // this auditorium row, and its station exam has no PlacesCount. The {1} slot sits
            // inside the first subquery and {0} at the end of the outer query.
            var sq = new Castle.ActiveRecord.Queries.SimpleQuery<Guid>(typeof(RbdStationExamAuditory), Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                String.Format(@"
                        select 
                            sea.StationExamAuditoryID as StationExamAuditoryID
                        from
                            rbd_StationExamAuditory sea
                            left join rbd_StationsExams se 
                            on se.stationsexamsid = sea.stationsexamsid
                        where sea.StationExamAuditoryID
                        NOT IN
                        (
                            SELECT sea1.StationExamAuditoryID
                            FROM
                                rbd_StationExamAuditory sea1
                                join rbd_StationsExams se1 
                                on sea1.StationsExamsID = se1.StationsExamsID {1}
                            )
                        AND sea.StationExamAuditoryID NOT IN
                        (
                            SELECT sea2.StationExamAuditoryID
                            FROM
                                rbd_StationExamAuditory sea2
                                join rbd_ParticipantsExamsOnStation peos2
                                on peos2.StationsExamsID = sea2.StationsExamsID
                            )
                        AND sea.StationExamAuditoryID NOT IN
                        (
                            SELECT sea3.StationExamAuditoryID
                            FROM
                                rbd_StationExamAuditory sea3
                                join rbd_StationWorkerOnExam swoe3 
                                on swoe3.StationsExamsID = sea3.StationsExamsID
                            )
                        AND sea.StationExamAuditoryID NOT IN
                        (
                            SELECT sea4.StationExamAuditoryID
                            FROM
                                rbd_StationExamAuditory sea4
                                join rbd_ParticipantsExamPStation peps4
                                on peps4.StationExamAuditoryID = sea4.StationExamAuditoryID
                        ) and se.PlacesCount is null {0}", examGlobalId.HasValue ? " and se.ExamGlobalID = :examGlobalId " : "",
                        // With an exam id, that exam's reservations are checked for participants, workers and
                        // seats; without one, only reservations whose PPE-exam link is gone are taken.
                        examGlobalId.HasValue ? " and se1.ExamGlobalID <> :examGlobalId " : ""));
            // The parameter is bound only when the id is present, because only then do its
            // placeholders appear in the SQL.
            if (examGlobalId.HasValue) { sq.SetParameter("examGlobalId", examGlobalId); }
            return sq.Execute().ToArray();
        }

        public static void DeleteAllEmptyRelations()
        {
            // Passes null, which takes the branch that ignores exam ids.
            DeleteAllEmptyRelations(null);
        }

        public static void DeleteAllEmptyRelations(int? examGlobalId)
        {
            // A new transaction scope wraps both the lookup and the delete, so they run in one
            // transaction apart from any scope the caller holds.
            using (new TransactionScope(TransactionMode.New))
            {
                var ids = FindAllEmptyRelations(examGlobalId);
                DeleteAll(ids);
            }
        }

        public static RbdStationExamAuditory FindByStationExamAndAuditorium(Guid stationExamId, Guid auditoriumId)
        {
            var stationQuery =
                DetachedCriteria.For<RbdStationExamAuditory>("this")
                .Add(Expression.Eq("StationExam.Id", stationExamId))
                .Add(Expression.Eq("Auditorium.Id", auditoriumId));
            // FindFirst gives null when nothing matches, and a single row when several do.
            return FindFirst(stationQuery);
        }

        public static RbdStationExamAuditory[] FindAllByAuditoriums(Guid[] auditoriums)
        {
            // A HashSet collects the results, so a row returned by more than one batch appears
            // once.
            var allObjects = new HashSet<RbdStationExamAuditory>();
            var len = auditoriums.Length;
            var bag = new HashSet<Guid>();
            var i = 0;
            foreach (var x in auditoriums)
            {
                i++;
                bag.Add(x);
                // Ids go out in groups of 200 per IN clause; for 450 ids, queries run after the
                // 200th, 400th and 450th id. Duplicates still advance the counter, so a batch may
                // hold fewer than 200 distinct ids. An empty array runs no query and returns an
                // empty array.
                if (i % 200 == 0 || i == len)
                {
                    var query = DetachedCriteria.For<RbdStationExamAuditory>("this")
                        .Add(Expression.In("Auditorium.Id", bag.ToArray()));
                    allObjects.UnionWith(FindAll(query));
                    bag.Clear();
                }
            }
            return allObjects.ToArray();
        }

        /// <summary>
        /// Удаление экзаменов станций без аудиторий
        /// </summary>
        public static void DeleteByStationExams(Guid[] exams)
        {
            // An empty list means nothing to delete, so no statement runs.
            if (exams.Length == 0)
                return;

            var len = exams.Length;
            var bag = new HashSet<Guid>();
            var i = 0;
            foreach (var x in exams)
            {
                i++;
                bag.Add(x);
                // Batches of 500 ids each; with 1200 ids, statements run after the 500th, 1000th
                // and 1200th id.
                if (i % 500 == 0 || i == len)
                {
                    // The statement deletes by station exam id, not by auditorium row. A given
                    // station exam qualifies when at least one of its auditorium rows has no
                    // StationWorkerOnExam row, and then all of its auditorium rows are removed.
                    var hqlString = @"
                        DELETE FROM rbd_StationExamAuditory
                        WHERE StationsExamsID IN (
	                        SELECT sea.StationsExamsID FROM rbd_StationExamAuditory sea
	                        LEFT OUTER JOIN rbd_StationWorkerOnExam swoe
		                        ON swoe.StationExamAuditoryID = sea.StationExamAuditoryID
	                        WHERE 
	                        swoe.StationExamAuditoryID IS NULL AND
	                        sea.StationsExamsID IN (:sexamId))";
                    // Runs as native SQL, since the statement names tables and columns directly.
                    var sq = new Castle.ActiveRecord.Queries.SimpleQuery<int>(typeof(RbdStationExamAuditory), Castle.ActiveRecord.Queries.QueryLanguage.Sql, hqlString);
                    sq.SetParameterList("sexamId", bag.ToArray());
                    sq.Execute();
                    bag.Clear();
                }
            }
        }

        public static List<INameEntity<Guid>> FindAuditoriumsNameEntity(Guid stationId, int examid, ExamForm? examForm, int? examFormatCode)
        {
            // Name joins auditorium code and name with a hyphen and appends '(спец.)' when
            // LimitPotencial = 1, so code 101 with name A gives '101-A(спец.)'. DISTINCT keeps one
            // line per auditorium when it has several rows for the station exam. Without a format
            // code, the {1} slot restricts the list to LimitPotencial = 1 auditoriums, so every
            // returned name carries the suffix stripped below.
            var hqlString = string.Format(@"
				SELECT  DISTINCT
                        a.AuditoriumID AS ID
                        ,a.AuditoriumCode + '-' +
                        a.AuditoriumName +
                        (CASE
                            WHEN a.LimitPotencial = 1 THEN '(спец.)'
                            ELSE ''
                        END) AS Name
                        ,a.OrganizerOrder AS Data2
				FROM
					rbd_Auditoriums a
				JOIN 
					rbd_StationExamAuditory sea ON a.AuditoriumID = sea.AuditoriumID
				JOIN 
					rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID AND se.StationID = :sid and se.ExamGlobalID = :exam
				WHERE 
					 a.DeleteType = 0 {0} {1}
			", examForm.HasValue ? " and a.ExamForm = :examForm " : "", examFormatCode.HasValue ? " and sea.ExamFormatCode=:ExamFormatCode " : " and a.LimitPotencial = 1 ");

            var sq = new Castle.ActiveRecord.Queries.SimpleQuery<INameEntity<Guid>>(typeof (RbdAuditoriums), Castle.ActiveRecord.Queries.QueryLanguage.Sql, hqlString);
            // Each optional parameter is bound only when its filter was placed into the SQL.
            if (examFormatCode.HasValue) sq.SetParameter("ExamFormatCode", examFormatCode);
            sq.SetParameter("sid", stationId);
            sq.SetParameter("exam", examid);
            if (examForm.HasValue) sq.SetParameter("examForm", examForm.Value);
            // The columns are aliased ID, Name and Data2 so AliasToBean can fill NameEntity<Guid>.
            sq.SetResultTransformer(Transformers.AliasToBean(typeof(NameEntity<Guid>)));
            var r = sq.Execute().ToList();

            //Если поиск по специализированности, исключем, из полей Наименование, признак специализированности '(спец.)'
            if (!examFormatCode.HasValue)
                r.Do(x => x.Name = x.Name.Replace("(спец.)", ""));
            return r;
        }

        public static RbdStationExamAuditory[] FindAllByStationExamIds(Guid stationId, int[] examGlobalIds)
        {
            // An empty exam list returns an empty array without querying.
            if (!examGlobalIds.Any())
                return new RbdStationExamAuditory[0];

            // Station.Id filters on this row's own StationID column, and the StationExam
            // subcriteria then keeps only exams whose global id is in the list.
            DetachedCriteria stationQuery =
                    DetachedCriteria.For<RbdStationExamAuditory>("this")
                    .Add(Expression.Eq("Station.Id", stationId))
                    .CreateCriteria("StationExam")
                    .Add(Expression.In("Exam.ExamGlobalID", examGlobalIds));

            return FindAll(stationQuery);
        }

        public static RbdStationExamAuditory[] FindAllByStations(IEnumerable<Guid> stationsIds)
        {
            // Count() enumerates the sequence, and it is called again below, so the input must
            // yield the same items on every enumeration.
            if (stationsIds.Count() == 0)
            {
                return new RbdStationExamAuditory[]{};
            }
            var res = new List<RbdStationExamAuditory>();
            var list = new List<Guid>();
            int maxIndex = stationsIds.Count();
            int counter = 0;
            foreach (var item in stationsIds)
            {
                counter++;
                list.Add(item);
                // Batches of 200 work as in FindAllByAuditoriums, but results go into a List, so a
                // station id repeated across batches returns its rows twice. Stations whose
                // DeleteType is not None are skipped.
                if (counter % 200 == 0 || counter == maxIndex)
                {
                    var query =
                        DetachedCriteria.For<RbdStationExamAuditory>("this")
                        .CreateCriteria("Station")
                        .Add(Expression.In("Id", list.ToArray()))
                        .Add(Expression.Eq("DeleteType", DeleteType.None));
                    res.AddRange(FindAll(query));
                    list.Clear();
                }
            }
            return res.ToArray();
        }

    
        /// <summary>
        /// The auditorium of the station is appointed on the exam in the database.
        /// </summary>
        public static bool KeysPresented(Guid stationId, string auditoriumCode, int examId)
        {
            // Auditoriums are matched by code rather than id, and any count above zero means the
            // assignment exists.
            var query = new Castle.ActiveRecord.Queries.ScalarQuery<int>(typeof(RbdStationExamAuditory), Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                @"
				select count(*)
				from rbd_StationExamAuditory sea
					join rbd_StationsExams se on se.StationsExamsID = sea.StationsExamsID
					join rbd_Auditoriums a on a.AuditoriumID = sea.AuditoriumID
				where se.StationID = :stationId and se.ExamGlobalID = :examId and a.AuditoriumCode = :auditoriumCode
			");
            query.SetParameter("stationId", stationId);
            query.SetParameter("examId", examId);
            query.SetParameter("auditoriumCode", auditoriumCode);
            return query.Execute() > 0;
        }

        /// <summary>
        /// The auditorium's property "без печати" (property 1 of rbd_StationExamAuditoryProps, value
        /// "1"; the reports read it so).
        /// </summary>
        private const StationExamAuditoryPropertyType NoPrintEvvetiaProperty = (StationExamAuditoryPropertyType)1;

        /// <summary>
        /// Looks up the property by this row's Id. Rows marked IsDeleted are ignored, so a deleted
        /// flag reads as absent.
        /// </summary>
        private RbdStationExamAuditoryProperty FindNoPrintEvvetia()
        {
            return RbdStationExamAuditoryProperty.FindFirst(
                Restrictions.Eq("StationExamAuditoryId", Id),
                Restrictions.Eq("PropertyType", NoPrintEvvetiaProperty),
                Restrictions.Eq("IsDeleted", false));
        }

        public virtual bool GetNoPrintEvvetia()
        {
            var property = FindNoPrintEvvetia();
            // Only a stored value of "1" counts as set; a missing row or any other value gives
            // false.
            return property != null && property.PropertyValue == "1";
        }

        public virtual void SaveNoPrintEvvetia(bool noPrint)
        {
            // An existing non-deleted property is updated in place. Otherwise a new property row
            // with a fresh Guid is created for this auditorium row.
            var property = FindNoPrintEvvetia() ?? new RbdStationExamAuditoryProperty
                                                  {
                                                      Id = Guid.NewGuid(),
                                                      StationExamAuditoryId = Id,
                                                      PropertyType = NoPrintEvvetiaProperty
                                                  };
            property.PropertyValue = noPrint ? "1" : "0";
            // Only the property row is saved here, not this entity.
            property.Save();
        }
}

}
