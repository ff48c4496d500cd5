/*
 * Maps the rbd_StationWorkerOnStation table, which links a station worker to an exam station with
 * a worker type and a position, and holds the static queries and deletes that run over it. Entity
 * lookups use NHibernate criteria rooted at the alias "this"; the DTO lookups fill the WHERE
 * clause of one shared raw SQL template and return StationWorkerOnStationDto lists. The government
 * filters compare the worker's government with the station's, giving own-to-own, own-to-other and
 * other-to-own sets. The two loops over id arrays send them in batches of 200, and several raw SQL
 * checks and deletes work through the exam assignment rows in rbd_StationWorkerOnExam.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Разпределение на работници на изпитни станции.
    /// </summary>
    [ActiveRecord("rbd_StationWorkerOnStation", Lazy = true)]
    public class RbdStationWorkerOnStation : BaseGuidCreateDate<RbdStationWorkerOnStation>
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public RbdStationWorkerOnStation()
        {
            // The list starts empty so a new assignment can take exam rows before it is saved. The
            // mapping is inverse, so each exam row must also point back to this assignment, or the
            // link is not written; cascade All carries saves and deletes on to those rows.
            this.StationWorkerOnExams = new List<RbdStationWorkerOnExam>();
        }

        /// <summary>
        /// Уникален идентификатор.
        /// </summary>
        [PrimaryKey(
            PrimaryKeyType.Assigned,
            Column = "StationWorkerOnStationID",
            UnsavedValue = "00000000-0000-0000-0000-000000000000",
            Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Станция.
        /// </summary>
        [BelongsTo(Column = "StationId", NotNull = true)]
        public virtual RbdStations Station { get; set; }

        /// <summary>
        /// Работник.
        /// </summary>
        [BelongsTo(Column = "StationWorkerId", NotNull = true)]
        public virtual RbdStationWorkers StationWorker { get; set; }

        /// <summary>
        /// Вид работник.
        /// </summary>
        [Property("WorkerType", NotNull = true)]
        public virtual WorkerType WorkerType { get; set; }

        /// <summary>
        /// Длъжност.
        /// </summary>
        [BelongsTo(Column = "SWorkerPositionID", NotNull = true)]
        public virtual RbdcSWorkerPositions WorkerPosition { get; set; }

        /// <summary>
        /// Листа с разпределения по изпити.
        /// </summary>
        [HasMany(
            Table = "rbd_StationWorkerOnExam",
            ColumnKey = "StationWorkerOnStationID",
            Lazy = true,
            Inverse = true,
            Cascade = ManyRelationCascadeEnum.All)]
        public virtual IList<RbdStationWorkerOnExam> StationWorkerOnExams { get; set; }

        /// <summary>
        /// Брои разпределенията на подадените работници, които имат аудитория.
        /// </summary>
        /// <param name="workerId">Уникалния идентификатор на работник</param>
        /// <returns>Броя на присъстващите резултати</returns>
        public static int IsWorkerOnAuditory(Guid[] workerId)
        {
            // This counts exam assignment rows, not distinct workers: one worker with two rows
            // that have an auditorium adds 2. Rows whose Auditorium is null are left out.
            return RbdStationWorkerOnExam.Count(
                Restrictions.In("StationWorker.Id", workerId), Restrictions.IsNotNull("Auditorium.Id"));
        }

        /// <summary>
        /// Returns the worker id of every exam assignment row that joins to an existing auditorium.
        /// </summary>
        public static Guid[] GetWorkerOnAuditory()
        {
            // The inner joins drop rows whose worker or auditorium row is missing, and with no
            // DISTINCT a worker appears once per matching exam row.
            var sql = @"
                select w.StationWorkerID
                from rbd_StationWorkerOnExam we
                    join rbd_StationWorkers w on we.StationWorkerID = w.StationWorkerID
                    join rbd_Auditoriums a on a.AuditoriumID = we.AuditoriumID";
            // The raw SQL runs through the ActiveRecord session for RbdStationWorkerOnExam and
            // maps the single selected column to Guid.
            var query = new SimpleQuery<Guid>(typeof(RbdStationWorkerOnExam), QueryLanguage.Sql, sql);
            return query.Execute();
        }

        /// <summary>
        /// Filters only on the worker's government, so the station may belong to any government.
        /// </summary>
        public static RbdStationWorkerOnStation[] FindAllByMOYO(Guid governmentId)
        {
            // CreateCriteria joins to StationWorker, and the restriction after it applies to the
            // worker's Government.Id, not to the assignment's own columns.
            var crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                .CreateCriteria("StationWorker")
                                .Add(Restrictions.Eq("Government.Id", governmentId));
            return FindAll(crit);
        }

        /// <summary>
        /// Показва записите, при които работник от моята община е на станция от моята община.
        /// </summary>
        /// <param name="governmentId">Уникалния идентификатор на община</param>
        /// <returns>Списък с всички записи</returns>
        public static RbdStationWorkerOnStation[] FindMyToMy(Guid governmentId)
        {
            // After joining Station and filtering its government, GetCriteriaByAlias("this")
            // returns to the root, so StationWorker is joined from the assignment and not from the
            // station. Both joins must match the same governmentId.
            var crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                .CreateCriteria("Station")
                                    .Add(Restrictions.Eq("Government.Id", governmentId))
                                .GetCriteriaByAlias("this")
                                .CreateCriteria("StationWorker")
                                    .Add(Restrictions.Eq("Government.Id", governmentId));
            return FindAll(crit);
        }

        /// <summary>
        /// Показва записите, при които работник от моята община е на станция от друга община.
        /// </summary>
        /// <param name="governmentId">Уникалния идентификатор на община</param>
        /// <returns>Списък с всички записи</returns>
        public static RbdStationWorkerOnStation[] FindMyToNotMy(Guid governmentId)
        {
            // Restrictions.Not on an equality becomes SQL "<>", so a station with a null
            // government matches neither this nor the equality and is left out.
            var crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                .CreateCriteria("StationWorker")
                                    .Add(Restrictions.Eq("Government.Id", governmentId))
                                .GetCriteriaByAlias("this")
                                .CreateCriteria("Station")
                                    .Add(Restrictions.Not(Restrictions.Eq("Government.Id", governmentId)))
                                .SetResultTransformer(Transformers.DistinctRootEntity);
            // DistinctRootEntity keeps each assignment once even if the joins return it on several
            // rows.
            return FindAll(crit);
        }

        /// <summary>
        /// Показва записите, при които работник от друга община или без община е на станция от моята община.
        /// </summary>
        /// <param name="governmentId">Уникалния идентификатор на община</param>
        /// <returns>Списък с всички записи</returns>
        public static RbdStationWorkerOnStation[] FindNotMyToMy(Guid governmentId)
        {
            // The disjunction lets in workers of another government and workers with no government
            // at all; the IsNull branch is needed because "<>" alone never matches NULL.
            var crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                .CreateCriteria("StationWorker")
                                    .Add(Restrictions.Disjunction()
                                                .Add(Restrictions.Not(Restrictions.Eq("Government.Id", governmentId)))
                                                .Add(Restrictions.IsNull("Government.Id")))
                                .GetCriteriaByAlias("this")
                                .CreateCriteria("Station")
                                    .Add(Restrictions.Eq("Government.Id", governmentId))
                                .SetResultTransformer(Transformers.DistinctRootEntity);
            return FindAll(crit);
        }

        /// <summary>
        /// Filters by the worker's School.Id only, regardless of station or government.
        /// </summary>
        public static RbdStationWorkerOnStation[] FindAllByOY(Guid schoolId)
        {
            var crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                .CreateCriteria("StationWorker")
                                    .Add(Restrictions.Eq("School.Id", schoolId));
            return FindAll(crit);
        }

        public static RbdStationWorkerOnStation[] FindAllByStation(Guid stationId)
        {
            // Restricts the foreign key column directly, with no join to the station.
            var crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                .Add(Restrictions.Eq("Station.Id", stationId));
            return FindAll(crit);
        }

        /// <summary>
        /// Записите, при които и станцията, и работникът са от общината.
        /// </summary>
        /// <param name="governmentId">Указание Id към община</param>
        /// <returns>Масива със запитави</returns>
        public static RbdStationWorkerOnStation[] FindAllBy(Guid governmentId)
        {
            var crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                .CreateCriteria("Station")
                                .Add(Restrictions.Eq("Government.Id", governmentId))
                                .GetCriteriaByAlias("this")
                                .CreateCriteria("StationWorker")
                                .Add(Restrictions.Eq("Government.Id", governmentId));
            return FindAll(crit);
        }

        /// <summary>
        /// Deletes every assignment whose worker belongs to the government, wherever the station
        /// is.
        /// </summary>
        public static void DeleteAll(Guid governmentId)
        {
            // The rows are loaded first only to collect their ids.
            var s = FindAllByMOYO(governmentId);
            // Each Guid id is turned into a string and passed to the base DeleteAll overload that
            // takes an id array.
            DeleteAll(s.Select(c => c.Id.ToString()).ToArray());
        }

        /// <summary>
        /// Намира връзките по станция и работници, по избор и по вид работник.
        /// </summary>        
        /// <param name="stationid">Уникалния идентификатор на изпитна станция</param>
        /// <param name="workerids">Масив от уникални идентификатори на работници</param>
        /// <param name="wtype">Вид работник (по избор)</param>
        /// <returns>Списък с всички обекти</returns>
        public static RbdStationWorkerOnStation[] FindByStationAndWorker(Guid stationid, Guid[] workerids, WorkerType? wtype)
        {
            // Builds an OR of one equality per worker id, so ids {a, b} give StationWorker.Id = a
            // OR StationWorker.Id = b.
            var dj = Restrictions.Disjunction();
            workerids.ToList().ForEach(x => dj.Add(Restrictions.Eq("StationWorker.Id", x)));

            DetachedCriteria crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                                    .Add(Restrictions.Eq("Station.Id", stationid))
                                                    .Add(dj);
            // Without a value, assignments of every worker type at the station are returned.
            if (wtype.HasValue)
            {
                crit.Add(Restrictions.Eq("WorkerType", wtype));
            }

            return FindAll(crit);
        }

        /// <summary>
        /// Calls the three-argument overload with no worker type, so no type filter is applied.
        /// </summary>
        public static RbdStationWorkerOnStation[] FindByStationAndWorker(Guid stationid, Guid[] workerids)
        {
            return FindByStationAndWorker(stationid, workerids, null);
        }

        /// <summary>
        /// FindFirst returns a single match; no order is set, so if several rows fit, any one of
        /// them may come back.
        /// </summary>
        public static RbdStationWorkerOnStation FindByStationAndWorker(Guid stationid, Guid workerid)
        {
            DetachedCriteria crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                                    .Add(Restrictions.Eq("Station.Id", stationid))
                                                    .Add(Restrictions.Eq("StationWorker.Id", workerid));
            return FindFirst(crit);
        }

        /// <summary>
        /// Same as the two-id lookup, with the worker type added as a third condition.
        /// </summary>
        public static RbdStationWorkerOnStation FindByStationAndWorker(Guid stationid, Guid workerid, WorkerType wtype)
        {
            DetachedCriteria crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                                    .Add(Restrictions.Eq("Station.Id", stationid))
                                                    .Add(Restrictions.Eq("WorkerType", wtype))
                                                    .Add(Restrictions.Eq("StationWorker.Id", workerid));
            return FindFirst(crit);
        }

        /// <summary>
        /// Despite the plural name, the parameter is a single worker id; only ExamStation
        /// assignments are returned.
        /// </summary>
        public static RbdStationWorkerOnStation[] FindByWorker(Guid workerids)
        {
            // The query is cacheable, so repeated calls with the same id can be answered from the
            // NHibernate query cache when it is enabled.
            DetachedCriteria crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                                    .Add(Restrictions.Eq("StationWorker.Id", workerids))
                                                    .Add(Restrictions.Eq("WorkerType", WorkerType.ExamStation))
                                                    .SetCacheMode(CacheMode.Normal)
                                                    .SetCacheable(true);

            return FindAll(crit);
        }

        /// <summary>
        /// Намира записите по работници, на части по 200
        /// </summary>
        /// <param name="workers">Указани масив от уникални идентификатори</param>
        /// <returns>Масив от записи</returns>
        public static RbdStationWorkerOnStation[] FindAllByWorkers(Guid[] workers)
        {
            // An empty array returns an empty result at once, so no query with an empty IN list is
            // built.
            if (workers.Count() == 0)
            {
                return new RbdStationWorkerOnStation[] { };
            }

            List<RbdStationWorkerOnStation> station = new List<RbdStationWorkerOnStation>();
            List<Guid> wrkIdLst = new List<Guid>();

            // The total is needed so the last partial batch is sent when the loop reaches the
            // final id.
            int countworkers = workers.Count();
            int indexer = 0;
            foreach (var item in workers)
            {
                indexer++;
                wrkIdLst.Add(item);
                // A query goes out every 200 ids and once more at the last id: 450 ids give
                // queries of 200, 200 and 50. When the total is a multiple of 200, the last id
                // matches both tests but still sends only one query.
                if (indexer % 200 == 0 || indexer == countworkers)
                {
                    // The restrictions apply to the joined worker: only workers whose DeleteType
                    // is None count, and Id here is the worker's id.
                    var crit = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                                               .CreateCriteria("StationWorker")
                                               .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                                               .Add(Restrictions.In("Id", wrkIdLst.ToArray()));
                    station.AddRange(FindAll(crit));
                    // The buffer is cleared after each query so the next batch starts empty.
                    wrkIdLst.Clear();
                }
            }

            return station.ToArray();
        }

        /// <summary>
        /// Deletes, across all stations, every assignment with WorkerType 1 that has no row in
        /// rbd_StationWorkerOnExam.
        /// </summary>
        public static void DeleteExamEmptyRelations()
        {
            // The LEFT OUTER JOIN with "IS NULL" on the exam side picks the assignments that have
            // no exam row; the outer DELETE then removes them by id.
            var sql = @"
                  DELETE FROM rbd_StationWorkerOnStation
				  WHERE StationWorkerOnStationID IN (
                        SELECT swos.StationWorkerOnStationID
                        FROM rbd_StationWorkerOnStation swos
                        LEFT OUTER JOIN rbd_StationWorkerOnExam swoe
                        ON swos.StationWorkerOnStationID = swoe.StationWorkerOnStationID
                        WHERE swos.WorkerType = 1 AND swoe.StationWorkerOnStationID IS NULL)";

            SimpleQuery<int> query = new SimpleQuery<int>(typeof(RbdStationWorkerOnStation), QueryLanguage.Sql, sql);
            // Execute only runs the statement; its result is not used.
            query.Execute();
        }

        /// <summary>
        /// Изтриване по списък със станции
        /// </summary>
        public static void DeleteByStationExams(Guid[] sexams)
        {
            // An empty array returns without any query, which also keeps an empty IN list out of
            // the SQL.
            if (sexams.Length == 0)
            {
                return;
            }

            // The array is compared with Station.Id, so its values are station ids; only stations
            // that have at least one station exam row pass on to the delete.
            var dc = DetachedCriteria.For<RbdStationsExams>("this")
                                     .Add(Restrictions.In("Station.Id", sexams));

            // Distinct collapses the repeated station id of a station with several exams into one
            // entry.
            var stids = RbdStationsExams.FindAll(dc).Select(c => c.Station.Id).Distinct().ToArray();
            int count = stids.Length;
            var sum = new HashSet<Guid>();
            int counter = 0;
            foreach (var item in stids)
            {
                counter++;
                sum.Add(item);
                // Batches of 200 as in FindAllByWorkers: 450 station ids give three DELETE
                // statements of 200, 200 and 50 ids.
                if (counter % 200 == 0 || counter == count)
                {
                    // Only assignments with WorkerType 0 that have no exam assignment are picked,
                    // and the outer delete matches on their ids, so other rows of the same station
                    // are kept.
                    var sql = @"
                        DELETE FROM rbd_StationWorkerOnStation
                        WHERE StationWorkerOnStationID IN (
                            SELECT swos.StationWorkerOnStationID
                            FROM rbd_StationWorkerOnStation swos
                            LEFT OUTER JOIN rbd_StationWorkerOnExam swoe
                            ON swos.StationWorkerOnStationID = swoe.StationWorkerOnStationID
                            WHERE swos.WorkerType = 0 AND swoe.StationWorkerOnStationID IS NULL AND
		                        swos.StationId IN (:stationId))";
                    var query = new SimpleQuery<int>(typeof(RbdStationWorkerOnExam), QueryLanguage.Sql, sql);
                    // SetParameterList expands :stationId into one bound value per id of the
                    // current batch.
                    query.SetParameterList("stationId", sum.ToArray());
                    query.Execute();
                    // Clearing after each execute keeps one batch's ids out of the next.
                    sum.Clear();
                }
            }
        }

        /// <summary>
        /// Shared SELECT for the DTO lookups; string.Format puts each caller's condition in place
        /// of {0}. The inner joins drop any assignment whose position, station or worker row is
        /// missing, and the s and sw aliases are what the callers' conditions refer to.
        /// </summary>
        private static string SQL_FindDtoAll = @"                
            SELECT 
                swos.StationWorkerOnStationID as DtoID,
                swos.StationId as Station,
                swos.StationWorkerId as StationWorker,
                swos.WorkerType as WorkerTypeProperty,
                pos.SWorkerPositionCode as WorkerPositionCode,
                swos.Region as Region,
                swos.CreateDate,
                swos.UpdateDate
			FROM rbd_StationWorkerOnStation swos
                JOIN rbdc_SWorkerPositions pos ON pos.SWorkerPositionID = swos.SWorkerPositionID
                JOIN rbd_Stations s ON s.StationID = swos.StationId
                JOIN rbd_StationWorkers sw ON swos.StationWorkerId = sw.StationWorkerID
            WHERE {0}";

        /// <summary>
        /// Selects the assignments of workers whose government is in the given list.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoAllByGovernments(IEnumerable<Guid> governmentsIds)
        {
            var retVal = new List<StationWorkerOnStationDto>();

            // An empty id list returns the empty list before any SQL is built or sent.
            if (!governmentsIds.Any())
            {
                return retVal;
            }

            var sql = string.Format(SQL_FindDtoAll, "sw.GovernmentID IN (:ids)");

            // The id list and the SQL with its :ids placeholder go to FindHugeData; Distinct then
            // drops duplicate DTOs as judged by the DTO's equality.
            return ActiveRecordExtensions.FindHugeData<StationWorkerOnStationDto, RbdStationWorkerOnStation, Guid>(governmentsIds, sql).Distinct().ToList();
        }

        /// <summary>
        /// Same as the government lookup, with the worker's SchoolID as the filter.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoAllByOY(IEnumerable<Guid> schoolsIds)
        {
            var retVal = new List<StationWorkerOnStationDto>();

            if (!schoolsIds.Any())
            {
                return retVal;
            }

            var sql = string.Format(SQL_FindDtoAll, "sw.SchoolID IN (:ids)");

            return ActiveRecordExtensions.FindHugeData<StationWorkerOnStationDto, RbdStationWorkerOnStation, Guid>(schoolsIds, sql).Distinct().ToList();
        }

        /// <summary>
        /// Filters on the assignment's own StationId, so the join to rbd_Stations only has to find
        /// a matching row.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoAllByStations(IEnumerable<Guid> stationsIds)
        {
            var retVal = new List<StationWorkerOnStationDto>();

            if (!stationsIds.Any())
            {
                return retVal;
            }

            var sql = string.Format(SQL_FindDtoAll, "swos.StationId IN (:ids)");

            return ActiveRecordExtensions.FindHugeData<StationWorkerOnStationDto, RbdStationWorkerOnStation, Guid>(stationsIds, sql).Distinct().ToList();
        }

        /// <summary>
        /// Filters on the assignment's own StationWorkerId.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoAllByWorkers(IEnumerable<Guid> workersIds)
        {
            var retVal = new List<StationWorkerOnStationDto>();

            if (!workersIds.Any())
            {
                return retVal;
            }

            var sql = string.Format(SQL_FindDtoAll, "swos.StationWorkerId IN (:ids)");

            return ActiveRecordExtensions.FindHugeData<StationWorkerOnStationDto, RbdStationWorkerOnStation, Guid>(workersIds, sql).Distinct().ToList();
        }

        /// <summary>
        /// Both the worker's and the station's government must equal governmentId; the named
        /// parameter is used twice and bound once.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoMyToMy(Guid governmentId)
        {
            var sql = string.Format(SQL_FindDtoAll, "sw.GovernmentID = :governmentId AND s.GovernmentID = :governmentId");
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnStationDto, RbdStationWorkerOnStation>(sql, true,
                new KeyValuePair<string, object>("governmentId", governmentId)).Distinct().ToList();
        }

        /// <summary>
        /// Adds that the station's area must be among areaIds; the array is bound to :areaId.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoMyToMy(Guid governmentId, IEnumerable<Guid> areaIds)
        {
            var sql = string.Format(SQL_FindDtoAll, "sw.GovernmentID = :governmentId AND s.GovernmentID = :governmentId AND s.AreaID IN (:areaId)");
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnStationDto, RbdStationWorkerOnStation>(sql, true,
                new KeyValuePair<string, object>("governmentId", governmentId),
                new KeyValuePair<string, object>("areaId", areaIds.ToArray())).Distinct().ToList();
        }

        /// <summary>
        /// The "IS NULL" branch keeps workers with no government, since "!=" never matches NULL in
        /// SQL.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoNotMyToMy(Guid governmentId)
        {
            var sql = string.Format(SQL_FindDtoAll, "(sw.GovernmentID != :governmentId OR sw.GovernmentID IS NULL) AND s.GovernmentID = :governmentId");
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnStationDto, RbdStationWorkerOnStation>(sql, true,
                new KeyValuePair<string, object>("governmentId", governmentId)).Distinct().ToList();
        }

        /// <summary>
        /// As FindDtoNotMyToMy, with the station's area required to be among areaIds.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoNotMyToMy(Guid governmentId, IEnumerable<Guid> areaIds)
        {
            var sql = string.Format(SQL_FindDtoAll, "(sw.GovernmentID != :governmentId OR sw.GovernmentID IS NULL) AND s.GovernmentID = :governmentId AND s.AreaID IN (:areaId)");
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnStationDto, RbdStationWorkerOnStation>(sql, true,
                new KeyValuePair<string, object>("governmentId", governmentId),
                new KeyValuePair<string, object>("areaId", areaIds.ToArray())).Distinct().ToList();
        }

        /// <summary>
        /// A station whose GovernmentID is NULL fails "!=" in SQL, so such stations are left out.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoMyToNotMy(Guid governmentId)
        {
            var sql = string.Format(SQL_FindDtoAll, "sw.GovernmentID = :governmentId AND s.GovernmentID != :governmentId");
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnStationDto, RbdStationWorkerOnStation>(sql, true,
                new KeyValuePair<string, object>("governmentId", governmentId)).Distinct().ToList();
        }

        /// <summary>
        /// Unlike the other two area variants, this one keeps stations whose area is NOT in
        /// areaIds.
        /// </summary>
        public static List<StationWorkerOnStationDto> FindDtoMyToNotMy(Guid governmentId, IEnumerable<Guid> areaIds)
        {
            var sql = string.Format(SQL_FindDtoAll, "sw.GovernmentID = :governmentId AND s.GovernmentID != :governmentId AND s.AreaID NOT IN (:areaId)");
            return ActiveRecordExtensions.FindByQuery<StationWorkerOnStationDto, RbdStationWorkerOnStation>(sql, true,
                new KeyValuePair<string, object>("governmentId", governmentId),
                new KeyValuePair<string, object>("areaId", areaIds.ToArray())).Distinct().ToList();
        }

        /// <summary>
        /// Проверка дали работник има автоматично разпределение в ППЕ за конкретна станция
        /// </summary>
        public static bool IsStationWorkerInAuthoSeatingInPPE(Guid workerId, Guid stationId)
        {
            // The join goes through StationsExamsID, so any one such row among the station exams
            // the worker is assigned to is enough.
            var sql = @"
            SELECT swoe.StationWorkerId
            FROM rbd_StationWorkerOnExam swoe	            
	            JOIN rbd_ParticipantsExamPStation peps ON swoe.StationsExamsID = peps.StationsExamsID
            WHERE swoe.StationId = :stationId AND swoe.StationWorkerId = :workerId 
                AND (peps.IsManual = 0 OR peps.IsManual IS NULL)";

            var query = new SimpleQuery<Guid>(typeof(RbdStationWorkerOnStation), QueryLanguage.Sql, sql);
            query.SetParameter("workerId", workerId);
            query.SetParameter("stationId", stationId);

            // Only whether any row came back matters; the worker ids themselves are not used.
            return query.Execute().Length > 0;
        }

        /// <summary>
        /// Проверка дали работника има бланки в станция
        /// </summary>
        public static bool IsStationWorkerOnStationHasBlanks(Guid workerId, Guid stationId)
        {
            // UNION ALL puts together the matches from both tables without removing duplicates;
            // since only the row count is checked, duplicates do not change the result. The join
            // to dat_Exams requires the exam row to exist.
            var sql = @"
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
                WHERE se.StationID = :stationId AND swoe.StationWorkerId = :workerId
            UNION ALL
            SELECT 
                swoe.StationWorkerId
            FROM sht_Sheets_R sr
                JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = sr.ParticipantID
                JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                JOIN rbd_StationWorkerOnExam swoe ON peos.StationsExamsID = swoe.StationsExamsID
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE se.StationID = :stationId AND swoe.StationWorkerId = :workerId) AS t";

            var query = new SimpleQuery<Guid>(typeof(RbdStationWorkerOnStation), QueryLanguage.Sql, sql);
            query.SetParameter("workerId", workerId);
            query.SetParameter("stationId", stationId);

            // Any row from either branch of the union makes the result true.
            return query.Execute().Length > 0;
        }

        /// <summary>
        /// Проверка дали работника е записван в експорт към ППЕ
        /// </summary>
        public static bool IsStationWorkerOnStationExportedToPPE(Guid workerId, Guid stationId)
        {
            // The inner join to dat_Exams means only station exams with an existing exam row are
            // counted.
            var sql = @"
            SELECT swoe.StationWorkerId
            FROM rbd_StationWorkerOnExam swoe
                JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
                JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID
            WHERE se.StationID = :stationId AND se.LockOnStation = 1 AND swoe.StationWorkerId = :workerId";

            var query = new SimpleQuery<Guid>(typeof(RbdStationWorkersSubjects), QueryLanguage.Sql, sql);
            query.SetParameter("workerId", workerId);
            query.SetParameter("stationId", stationId);

            // As in the other checks, the answer depends only on whether at least one row was
            // returned.
            return query.Execute().Length > 0;
        }
    }
}
