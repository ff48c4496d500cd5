/*
 * Maps the rbd_Areas table to an ActiveRecord entity for an area, together with static lookups,
 * duplicate checks and raw SQL status checks. Area lists come either from criteria queries
 * filtered by region and the IsDeleted flag, or from a shared cache that Update and UpdateAndFlush
 * clear before saving. Three SQL templates decide whether an area has seating, answer data or
 * locked station exams, each run with a single-area filter or with none to get every matching id.
 * Restoring an area first checks its name and code against other live areas, then restores its
 * schools and stations, and then saves the area.
 */
using System;
using System.Collections.Generic;
using NHibernate.Transform;
using RBD.Client.BL;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using System.ComponentModel;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using NHibernate.Criterion;
using RBD.Client.Common.Attributes;
using RBD.Client.Domain.Base;
using System.Linq;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Информация об ATE
    /// </summary>
    [ActiveRecord("rbd_Areas", Lazy = true)]
    [Description("АТЕ")]
    public class RbdAreas : BaseGuidKey<RbdAreas>, ICloneable, IDeletableItem
    {
        #region Queries
        /// <summary>
        /// An area matches when it is not deleted and one of three things holds: a station in the
        /// area has seating rows; a worker from one of the area's schools works on a station exam
        /// that has seating rows with IsManual null or 0; or a participant registered at one of the
        /// area's schools has a seating row. The {0} slot follows the WHERE parenthesis, so text
        /// put there is ANDed onto the whole condition.
        /// </summary>
        private const string AreaInSeating_query =
                @"SELECT a.AreaID
FROM rbd_Areas a
WHERE (CASE WHEN a.IsDeleted = 1 THEN 0
    WHEN EXISTS(SELECT *
			FROM rbd_Stations s
			JOIN rbd_StationExamAuditory sea ON sea.StationID = s.StationID
			JOIN rbd_ParticipantsExamPStation peps ON sea.StationsExamsID = peps.StationsExamsID
			WHERE s.AreaID = a.AreaID) THEN 1
	WHEN EXISTS(SELECT *
			FROM rbd_StationsExams se
            JOIN rbd_ParticipantsExamPStation peps ON se.StationsExamsID = peps.StationsExamsID
            JOIN rbd_StationWorkerOnExam swoe ON swoe.StationsExamsID = se.StationsExamsID
            JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swoe.StationWorkerId	
            JOIN rbd_Schools s ON sw.SchoolID = s.SchoolID
			WHERE s.AreaFK = a.AreaID
				AND COALESCE(peps.IsManual, 0) = 0) THEN 1
	WHEN EXISTS(SELECT *
            FROM rbd_ParticipantsExamPStation peps
            JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
            JOIN rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
            JOIN rbd_Participants p on pe.ParticipantID = p.ParticipantID
            JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
			WHERE s.AreaFK = a.AreaID) THEN 1 ELSE 0 END = 1) {0}";

        /// <summary>
        /// An area matches when it is not deleted and res_HumanTests or sht_Sheets_R hold rows for
        /// any of these: participants registered at its schools, participants seated at its
        /// stations, or participants on station exams worked by staff from its schools. A deleted
        /// area never matches, because the first CASE branch returns 0 before any EXISTS is
        /// checked.
        /// </summary>
        private const string AreaHasBlanks_query =
            @"SELECT a.AreaID 
FROM rbd_Areas a
WHERE (CASE WHEN a.IsDeleted = 1 THEN 0
		WHEN EXISTS(SELECT s.AreaFK
					FROM res_HumanTests ht
					JOIN rbd_Participants p ON p.ParticipantID = ht.ParticipantFK
					JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration
					WHERE s.AreaFK = a.AreaID) THEN 1
			WHEN EXISTS(SELECT *
					FROM sht_Sheets_R sr
					JOIN rbd_Participants p ON p.ParticipantID = sr.ParticipantID
					JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration
					WHERE s.AreaFK = a.AreaID) THEN 1
			WHEN EXISTS(SELECT *
					FROM res_HumanTests ht
					JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = ht.ParticipantFK
					JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
					JOIN rbd_ParticipantsExamPStation peps ON peps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
					JOIN rbd_StationsExams se ON se.StationsExamsID = peps.StationsExamsID
					JOIN rbd_Stations s ON se.StationID = s.StationID
					WHERE s.AreaID = a.AreaID) THEN 1
			WHEN EXISTS(SELECT *
					FROM sht_Sheets_R sr
					JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = sr.ParticipantID
					JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
					JOIN rbd_ParticipantsExamPStation peps ON peps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
					JOIN rbd_StationsExams se ON se.StationsExamsID = peps.StationsExamsID
					JOIN rbd_Stations s ON se.StationID = s.StationID
					WHERE s.AreaID = a.AreaID) THEN 1
			WHEN EXISTS(SELECT *
					FROM rbd_Schools s 
					JOIN rbd_StationWorkers sw ON s.SchoolID = sw.SchoolID
					JOIN rbd_StationWorkerOnExam swoe ON sw.StationWorkerID = swoe.StationWorkerId
					JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
					WHERE s.AreaFK = a.AreaID
						AND (EXISTS(SELECT *
							FROM rbd_ParticipantsExamsOnStation peos
							JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
							join sht_Sheets_R sr ON pe.ParticipantID = sr.ParticipantID
							WHERE se.StationsExamsID = peos.StationsExamsID)
						OR EXISTS(SELECT *
							FROM rbd_ParticipantsExamsOnStation peos
							JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
							join res_HumanTests ht ON pe.ParticipantID = ht.ParticipantFK
							WHERE se.StationsExamsID = peos.StationsExamsID))) THEN 1 ELSE 0 END = 1) {0}";

        /// <summary>
        /// An area matches when it is not deleted and a station exam with LockOnStation = 1 is
        /// linked to it in one of three ways: held at one of its stations, worked by staff from one
        /// of its schools, or holding participants registered at one of its schools.
        /// </summary>
        private const string AreaExportedToPPE_query =
            @"SELECT a.AreaID 
FROM rbd_Areas a
WHERE (CASE WHEN a.IsDeleted = 1 THEN 0
		WHEN EXISTS(SELECT *
                FROM rbd_StationsExams se
		        JOIN rbd_Stations s ON se.StationID = s.StationID
				WHERE s.AreaID = a.AreaID
					AND se.LockOnStation = 1) THEN 1
		WHEN EXISTS(SELECT *
				FROM rbd_StationsExams se
				JOIN rbd_StationWorkerOnExam swoe ON swoe.StationsExamsID = se.StationsExamsID
				JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swoe.StationWorkerId
				join rbd_Schools s ON sw.SchoolID = s.SchoolID
				WHERE s.AreaFK = a.AreaID
					AND se.LockOnStation = 1) THEN 1
		WHEN EXISTS(SELECT *
                FROM rbd_StationsExams se
                join rbd_ParticipantsExamsOnStation ppe on ppe.StationsExamsID = se.StationsExamsID
                join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = ppe.ParticipantsExamsID
                JOIN rbd_Participants p on pe.ParticipantID = p.ParticipantID
                join rbd_Schools s ON p.SchoolRegistration = s.SchoolID
				WHERE s.AreaFK = a.AreaID
					AND se.LockOnStation = 1) THEN 1 ELSE 0 END = 1) {0}";

        /// <summary>
        /// The column aliases must match AreasDto members: AreaID becomes DtoID, and the bit
        /// IsDeleted is cast to an integer as IsDeletedProperty. The caller supplies the whole
        /// WHERE condition through {0}.
        /// </summary>
        private const string FindDtoAll_Query = @"SELECT 
               AreaID as DtoID
              ,Region
              ,AreaCode
              ,AreaName
              ,LawAddress
              ,Address
              ,ChargeFIO
              ,Phones
              ,Mails
              ,WWW
              ,CAST(IsDeleted AS INTEGER) as IsDeletedProperty
            FROM rbd_Areas
            WHERE {0}";

        #endregion


        #region Properties

        /// <summary>
        /// Properties in this class are virtual because the mapping is declared with Lazy = true,
        /// and NHibernate lazy proxies can only intercept virtual members.
        /// </summary>
        private Guid _id;
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "AreaID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// SizeValidator(1, 3) and the NotNull mapping constrain the code. Together with Region and
        /// IsDeleted, it is what the code-based Exists overloads compare.
        /// </summary>
        private int _areaCode;
        /// <summary>
        /// Код АТЕ
        /// </summary>
        [Description("Код АТЕ")]
        [Property(NotNull = true)]
        [SizeValidator(1, 3)]
        public virtual int AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; }
        }

        /// <summary>
        /// The name is required and may not be digits only. The name-based Exists overloads use it,
        /// together with Region and IsDeleted, to find duplicates.
        /// </summary>
        private string _areaName;
        /// <summary>
        /// Наименование АТЕ
        /// </summary>
        [Description("Наименование АТЕ")]
        [NameValidator]
        [SizeValidator(1, 255)]
        [NullValidator]
        [NotOnlyDigitValidator]
        [Property(NotNull = true)]
        public virtual string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }

        /// <summary>
        /// Юридический адрес 
        /// </summary>
        [Property]
        public virtual string LawAddress
        {
            get { return String.Empty; }
            set { }
        }

        private string _address;
        /// <summary>
        /// Фактический адрес
        /// </summary>
        [Property]
        public virtual string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        private string _chargeFIO;
        /// <summary>
        /// ФИО ответственного за ЕГЭ
        /// </summary>
        [Property]
        [CyrillicValidator]
        [SizeValidator(0, 150)]
        [Description("ФИО ответственного за ЕГЭ")]
        public virtual string ChargeFIO
        {
            get { return _chargeFIO; }
            set { _chargeFIO = value; }
        }

        private string _phones;
        /// <summary>
        /// Телефоны ответственного за ЕГЭ
        /// </summary>
        [Property]
        [NameValidator]
        [SizeValidator(0, 80)]
        [Description("Телефоны ответственного за ЕГЭ")]
        public virtual string Phones
        {
            get { return _phones; }
            set { _phones = value; }
        }

        private string _mails;
        /// <summary>
        /// E-mail ответственного за ЕГЭ
        /// </summary>
        [Property]
        [EmailValidator]
        [Description("E-mail ответственного за ЕГЭ")]
        [SizeValidator(0, 255)]
        [NameValidator]
        [NotOnlyDigitValidator]
        public virtual string Mails
        {
            get { return _mails; }
            set { _mails = value; }
        }

        private string _www;
        /// <summary>
        /// Адрес в сети Интернет
        /// </summary>
        [Property]
        public virtual string WWW
        {
            get { return _www; }
            set { _www = value; }
        }

        /// <summary>
        /// This is a soft-delete flag. Queries in this class leave out rows where it is true,
        /// except FindDeletedObjects, which selects only those rows.
        /// </summary>
        private Boolean _isDeleted;
        /// <summary>
        /// Удалена ли запись
        /// </summary>
        [Property]
        public virtual Boolean IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        /// <summary>
        /// The CacheDictionary is resolved from the container on every access, so all callers share
        /// whatever instance the container returns.
        /// </summary>
        public static CacheDictionary Cache
        {
            get { return WinsdorContainer.GetContainer.Resolve<CacheDictionary>(); }
        }

        #endregion

        #region IClonable Members
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone keeps the same Id and the same string
        /// references as the original.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
        #endregion

        #region Static queries

        /// <summary>
        /// возвращает объекты, помеченные как удаленные
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public static DeletedObjectEntity[] FindDeletedObjects(int region)
        {
            // Returns every area with IsDeleted = 1 in the given region.
            var query = new SimpleQuery<DeletedObjectEntity>(typeof(RbdAreas),
                @"
                select 
					g.Id as Id, 
					g.AreaName as ItemName, 
					g.AreaCode as ItemCode
                from RbdAreas as g
                where g.IsDeleted = 1 and g.Region = :region
			");

            query.SetParameter("region", region);

            query.SetResultTransformer(Transformers.AliasToBean(typeof(DeletedObjectEntity)));

            return query.Execute();
        }

        /// <summary>
        /// Вохвращает количество пунктов приема экзамена в данном Ate, 
        /// не включая помеченные на удаление
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        public static long SchoolCount(RbdAreas area)
        {
            // Only schools with DeleteType = 0 are counted, and only while the area itself is not
            // deleted. A deleted area therefore yields 0 even if it still has live schools.
            var query = new ScalarQuery<long>(typeof(RbdAreas),
                                              QueryLanguage.Hql,
                                              "select count(a.AreaCode) from RbdSchools s join s.Area a where s.DeleteType = 0 and a.IsDeleted = 0 and a = :a"
                );

            query.SetParameter("a", area);

            return query.Execute();
        }

        /// <summary>
        /// одинаковый ли код
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public static bool Exists(int Code, int regionId)
        {
            // This is a code clash check against every live area in the region. Example: if area
            // code 5 already exists undeleted in region 77, Exists(5, 77) returns true.
            return Exists(Restrictions.Eq("IsDeleted", false),
                          Restrictions.Eq("AreaCode", Code),
                          Restrictions.Eq("Region", regionId)
                );
        }

        /// <summary>
        /// одинаковый ли код
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public static bool Exists(int Code, int regionId, Guid id)
        {
            // Same as the two-argument check, except the record with this id is left out. This
            // lets an area that is being edited or restored keep its own code without counting as
            // its own duplicate.
            return Exists(Restrictions.Not(Restrictions.Eq("Id", id)),
                          Restrictions.Eq("IsDeleted", false),
                          Restrictions.Eq("AreaCode", Code),
                          Restrictions.Eq("Region", regionId)
                );
        }

        /// <summary>
        /// одинаковое ли имя
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public static bool Exists(string Name, int regionId)
        {
            // The name comparison uses Restrictions.Eq, so it is an exact match against AreaName
            // and the database collation decides whether case matters.
            return Exists(Restrictions.Eq("IsDeleted", false),
                          Restrictions.Eq("AreaName", Name),
                          Restrictions.Eq("Region", regionId)
                );
        }

        /// <summary>
        /// одинаковое ли имя
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public static bool Exists(string Name, int regionId, Guid id)
        {
            // TryRestore uses this overload so that only other live areas in the same region count
            // as a name clash.
            return Exists(Restrictions.Not(Restrictions.Eq("Id", id)),
                          Restrictions.Eq("IsDeleted", false),
                          Restrictions.Eq("AreaName", Name),
                          Restrictions.Eq("Region", regionId)
                );
        }


        public static RbdAreas[] FindAll(int regionId)
        {
            return FindAll(Restrictions.Eq("Region", regionId), Restrictions.Eq("IsDeleted", false));
        }

        /// <summary>
        /// When an area id is given, the region argument is not used. The result then holds at most
        /// that one area, and it is empty if the area is deleted.
        /// </summary>
        public static RbdAreas[] FindAll(int regionId, Guid? areaId)
        {
            if (areaId == null)
                return FindAll(regionId);

            return FindAll(Restrictions.Eq("Id", areaId.Value), Restrictions.Eq("IsDeleted", false));
        }

        public static RbdAreas[] FindAllWithoutDeleted()
        {
            return FindAll(Restrictions.Eq("IsDeleted", false));
        }

        /// <summary>
        /// Unlike the other FindAll overloads, this one reads from the shared cache and returns a
        /// set. It covers whatever the cache loads for RbdAreas, not a single region.
        /// </summary>
        public static HashSet<RbdAreas> FindAll()
        {
            return Cache.FindAll<RbdAreas>();
        }

        /// <summary>
        /// The cache is cleared before the base update, so the next call to FindAll() reloads the
        /// data instead of returning stale areas.
        /// </summary>
        public override void Update()
        {
            Cache.Clear<RbdAreas>();
            base.Update();
        }

        /// <summary>
        /// This clears the cache in the same way as Update, before the change is flushed.
        /// </summary>
        public override void UpdateAndFlush()
        {
            Cache.Clear<RbdAreas>();
            base.UpdateAndFlush();
        }

        /// <summary>
        /// This returns only the stations of the given area whose DeleteType equals the requested
        /// type. Stations deleted in another way are not restored along with the area.
        /// </summary>
        private static RbdStations[] GetDeletedStations(Guid areaId, DeleteType deleteType)
        {
            DetachedCriteria criteria = DetachedCriteria.For<RbdStations>()
                                                        .Add(Restrictions.Eq("DeleteType", deleteType))
                                                        .Add(Restrictions.Eq("Area.Id", areaId));


            return ActiveRecordBase<RbdStations>.FindAll(criteria);
        }

        /// <summary>
        /// This reports success for this area alone and runs no checks against the database.
        /// </summary>
        public virtual List<RestoredInfo> CanRestore()
        {
            return RestoredInfo.SuccessfulOne(this);
        }

        /// <summary>
        /// The duplicate checks run first. If either one fails, a single failure entry is returned
        /// and none of the schools, stations or the area itself are changed. Example: if another
        /// live area in the region has the same name, the result is one DublicateByName entry.
        /// </summary>
        public virtual List<RestoredInfo> TryRestore(DeleteType deleteType)
        {
            if (RbdAreas.Exists(AreaName, Region, Id))
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByName);
            if (RbdAreas.Exists(AreaCode, Region, Id))
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByCode);

            List<RestoredInfo> result = new List<RestoredInfo>();

            // Every school found for this area is asked to restore. Each school's own TryRestore
            // receives deleteType and decides what to do, and its results are appended in order.
            foreach (RbdSchools rbdSchools in RbdSchools.FindByArea(this))
            {
                var schoolInfo = rbdSchools.TryRestore(deleteType);
                result.AddRange(schoolInfo);
            }

            foreach (RbdStations rbdStation in GetDeletedStations(Id, deleteType))
            {
                List<RestoredInfo> stationsInfo = rbdStation.TryRestore(deleteType);
                result.AddRange(stationsInfo);
            }

            // The area's own success entry is added after all child results, so it is always the
            // last element of a successful result.
            IsDeleted = false;

            result.Add(RestoredInfo.Successful(this));

            // Save runs only after the children have been processed and IsDeleted has been
            // cleared.
            Save();

            return result;
        }

        public static void Remove(Guid id, DeleteType ateDelete)
        {}
       
        #endregion

        /// <summary>
        /// This returns the instance provided by AsSingleton for RbdAreasNull.
        /// </summary>
        public static RbdAreasNull NullObject
        {
            get { return AsSingleton<RbdAreasNull>(); }
        }

        public static bool IsAreaInSeating(Guid areaId)
        {
            // The {0} slot receives an AND filter on one area id, so the query returns at most
            // that area's id. A non-empty result means the area has seating.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdAreas), QueryLanguage.Sql, String.Format(AreaInSeating_query, "AND a.AreaID = :areaId"));
            query.SetParameter("areaId", areaId);
            return query.Execute().Length > 0;
        }

        public static List<Guid> AreasInSeatingIds()
        {
            // An empty string in {0} leaves the query unfiltered, so it returns the id of every
            // non-deleted area that has seating.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdAreas), QueryLanguage.Sql, String.Format(AreaInSeating_query, String.Empty));
            return query.Execute().ToList();
        }

        public static bool IsAreaHasBlanks(Guid areaId)
        {
            // This works like IsAreaInSeating but runs the answer-data template. Any returned row
            // means the area has test results or answer sheets.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdAreas), QueryLanguage.Sql, String.Format(AreaHasBlanks_query, "AND a.AreaID = :areaId"));
            query.SetParameter("areaId", areaId);
            return query.Execute().Length > 0;
        }

        public static List<Guid> AreasHasBlanksIds()
        {
            // This returns the ids of all non-deleted areas that match the answer-data template.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdAreas), QueryLanguage.Sql, String.Format(AreaHasBlanks_query, String.Empty));
            return query.Execute().ToList();
        }


        public static bool IsAreaExportedToPPE(Guid areaId)
        {
            // A non-empty result means at least one linked station exam of this area has
            // LockOnStation = 1.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdAreas), QueryLanguage.Sql, String.Format(AreaExportedToPPE_query, "AND a.AreaID = :areaId"));
            query.SetParameter("areaId", areaId);
            return query.Execute().Length > 0;
        }

        public static List<Guid> AreasExportedToPPEIds()
        {
            // This returns the ids of all non-deleted areas that have a locked linked station
            // exam.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdAreas), QueryLanguage.Sql, String.Format(AreaExportedToPPE_query, String.Empty));
            return query.Execute().ToList();
        }

        public static List<AreasDto> FindAllByIds(ICollection<Guid> areasIds)
        {
            // An empty id collection returns an empty list at once, without running a query that
            // would have an empty IN list.
            if (!areasIds.Any())
                return new List<AreasDto>();

            // The :ids parameter in the IN clause is filled from areasIds by FindHugeData, and the
            // rows are projected into AreasDto through the aliases in FindDtoAll_Query.
            return ActiveRecordExtensions.FindHugeData<AreasDto, RbdAreas, Guid>(areasIds, String.Format(FindDtoAll_Query, "AreaID IN (:ids)"));
        }

        public override string ToString()
        {
            // Only the numeric code is shown. For example, code 7 becomes "7", with no padding and
            // no name.
            return AreaCode.ToString();
        }


        /// <summary>
        /// DeleteType is stored only as the IsDeleted flag. Any value other than None sets the
        /// flag, and reading it back always gives DeletedByUser. For example, if another non-None
        /// type is assigned, the getter then returns DeletedByUser.
        /// </summary>
        public virtual DeleteType DeleteType
        {
            get { return IsDeleted ? DeleteType.DeletedByUser : DeleteType.None; }
            set { IsDeleted = value != DeleteType.None; }
        }
    }

    /// <summary>
    /// RbdAreasNull adds no members. It is an RbdAreas marked with INull, and it is the type that
    /// NullObject returns.
    /// </summary>
    public class RbdAreasNull : RbdAreas, INull
    {
    }
}
