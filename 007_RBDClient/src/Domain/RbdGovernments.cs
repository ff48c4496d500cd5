/*
 * Maps rows of rbd_Governments to an ActiveRecord/NHibernate entity. Its static finders mostly
 * drop soft-deleted rows through DeleteType, and its Exists overloads check code or name
 * uniqueness within a region. Three raw SQL templates report whether a government already has
 * seated participants, printed answer sheets or exams locked on a station. Each template has a {0}
 * slot: the single-id methods fill it with a GovernmentID filter bound to a named parameter, and
 * the list methods fill it with an empty string to get every matching id. TryRestore checks name
 * and code duplicates, then restores the government's deleted schools and stations, and only then
 * clears its own DeleteType and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using NHibernate;
using NHibernate.Type;
using NHibernate.Dialect;
using NHibernate.Driver;
using NHibernate.Cfg;
using NHibernate.Engine;
using NHibernate.Criterion;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain.Base;
using RBD.Client.Common.Attributes;
using RBD.Client.Extensions;
using RBD.Common.Enums;
namespace RBD.Client.Domain
{
    /// <summary>
    /// Mapped with Lazy = true, so NHibernate may hand out proxies; that is why every mapped member
    /// is virtual and must stay so.
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_Governments", Lazy = true)]
    [global::System.ComponentModel.DescriptionAttribute("МСУ")]
    public class RbdGovernments : BaseGuidCreateDate<RbdGovernments>, ICloneable, IDeletableItem
    {
        /// <summary>
        /// Returns ids of non-deleted governments for which any of three EXISTS branches holds: a
        /// station of the government has an auditory placement; a station worker of the government
        /// works on a station exam that has a placement whose IsManual is 0 or null; or a
        /// participant registered in one of its schools has a placement. The CASE ... END = 1 acts
        /// as an OR of the branches. Because the text goes through string.Format, any literal brace
        /// added later must be doubled.
        /// </summary>
        private const string GovernmentInSeating_query = @"SELECT g.GovernmentID
FROM rbd_Governments g
WHERE g.DeleteType = 0
    {0}
    AND case when EXISTS(SELECT *
                    FROM rbd_StationExamAuditory sea
                    JOIN rbd_ParticipantsExamPStation peps ON sea.StationsExamsID = peps.StationsExamsID
                    JOIN rbd_Stations s ON sea.StationID = s.StationID
                    WHERE s.GovernmentID = g.GovernmentID) THEN 1
            WHEN  EXISTS(SELECT *
                    FROM rbd_StationsExams se
                    JOIN rbd_ParticipantsExamPStation peps ON se.StationsExamsID = peps.StationsExamsID
                    JOIN rbd_StationWorkerOnExam swoe ON swoe.StationsExamsID = se.StationsExamsID
                    JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swoe.StationWorkerId
                    WHERE sw.GovernmentID = g.GovernmentID 
                        AND COALESCE(peps.IsManual, 0) = 0) THEN 1
            WHEN EXISTS(SELECT *
                    FROM rbd_StationsExams se
                    JOIN rbd_ParticipantsExamPStation peps ON se.StationsExamsID = peps.StationsExamsID
                    JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
                    JOIN rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
                    JOIN rbd_Participants p on pe.ParticipantID = p.ParticipantID
                    JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                    WHERE s.GovernmentID = g.GovernmentID) THEN 1 ELSE 0 END = 1";

        /// <summary>
        /// Returns ids of non-deleted governments with test material for any of five routes. A
        /// school participant has a res_HumanTests or a sht_Sheets_R row. A participant assigned to
        /// an exam on one of its stations has either kind of row. Or a worker from one of its
        /// schools works on a station exam where a placed participant has a sheet or human test row
        /// with the same ExamDate and SubjectCode as the exam. Only the worker branch matches by
        /// date and subject; the others accept any row for the participant.
        /// </summary>
        private const string GovernmentHasBlanks_query = @"select g.GovernmentID
from rbd_Governments g
where g.DeleteType = 0
    {0}
    AND CASE WHEN exists(select *
            from rbd_Schools s
            join rbd_Participants p on p.SchoolRegistration = s.SchoolID 
            join res_HumanTests ht on ht.ParticipantFK = p.ParticipantID 
            where s.GovernmentID = g.GovernmentID) THEN 1 
        WHEN exists(SELECT *
            FROM sht_Sheets_R sr
            JOIN rbd_Participants p ON p.ParticipantID = sr.ParticipantID 
            JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration 
            where s.GovernmentID = g.GovernmentID) THEN 1
        WHEN exists(SELECT *
            FROM sht_Sheets_R sr
            JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = sr.ParticipantID 
            JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID 
            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID 
            JOIN rbd_Stations s ON se.StationID = s.StationID 
            where s.GovernmentID = g.GovernmentID) THEN 1
        WHEN exists(SELECT *
            FROM res_HumanTests ht
            JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = ht.ParticipantFK 
            JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID 
            JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID 
            JOIN rbd_Stations s ON se.StationID = s.StationID 
            where s.GovernmentID = g.GovernmentID) THEN 1
        WHEN EXISTS(SELECT *
            FROM rbd_Schools s 
            JOIN rbd_StationWorkers sw ON s.SchoolID = sw.SchoolID
            JOIN rbd_StationWorkerOnExam swoe ON sw.StationWorkerID = swoe.StationWorkerId
            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
            WHERE s.GovernmentID = g.GovernmentID
                AND (EXISTS(SELECT *
                    FROM rbd_ParticipantsExamsOnStation peos
                    JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                    JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
                    join sht_Sheets_R sr ON pe.ParticipantID = sr.ParticipantID AND e.ExamDate = sr.ExamDate AND e.SubjectCode = sr.SubjectCode
                    WHERE se.StationsExamsID = peos.StationsExamsID)
                OR EXISTS(SELECT *
                    FROM rbd_ParticipantsExamsOnStation peos
                    JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                    JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
                    join res_HumanTests ht ON pe.ParticipantID = ht.ParticipantFK AND e.ExamDate = ht.ExamDate AND e.SubjectCode = ht.SubjectCode
                    WHERE se.StationsExamsID = peos.StationsExamsID))) THEN 1 ELSE 0 END = 1";

        /// <summary>
        /// Collects government ids of locked station exams (LockOnStation = 1) two ways: through
        /// the registration school of each participant placed there, and through the station
        /// itself. {0} appears in both halves of the UNION and gets the same text. The filter uses
        /// alias s, which is rbd_Schools in the first half and rbd_Stations in the second; both
        /// have a GovernmentID column. The named parameter occurs twice but is bound once by name.
        /// </summary>
        private const string GovernmentExportedToPPE_query = @"
            SELECT DISTINCT t.GovernmentID
            FROM (
                SELECT  
                    s.GovernmentID
                FROM rbd_StationsExams se
                    join rbd_ParticipantsExamsOnStation ppe on ppe.StationsExamsID = se.StationsExamsID
                    join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = ppe.ParticipantsExamsID
                    JOIN rbd_Participants p on pe.ParticipantID = p.ParticipantID
                    join rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                WHERE se.LockOnStation = 1 {0}
                UNION
                SELECT  
                    s.GovernmentID
                FROM rbd_StationsExams se
                    JOIN rbd_Stations s ON se.StationID = s.StationID
                WHERE se.LockOnStation = 1 {0}) AS t";

        /// <summary>
        /// Starts with an empty set so a new, unsaved government can be enumerated or filled
        /// without a null check.
        /// </summary>
        public RbdGovernments()
        {
            SchoolCollection = new Iesi.Collections.Generic.HashedSet<RbdSchools>();
        }

        /// <summary>
        /// Shallow copy: the clone has the same Id and shares the same CurrentRegion object and
        /// SchoolCollection set as the original, so changing the set through one changes it for
        /// both.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// The named Generator = Assigned means NHibernate does not generate this key; it uses
        /// whatever has been put into the id field before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "GovernmentID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override System.Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// NotNull on RegionID: a government cannot be saved without a region.
        /// </summary>
        [BelongsTo("RegionID", NotNull = true)]
        public virtual RbdCurrentRegion CurrentRegion
        {
            get { return _currentRegion; }
            set { _currentRegion = value; }
        }

        /// <summary>
        /// Inverse = true makes the school side's GovernmentID own the link, so adding a school to
        /// this set alone does not persist the relation. Soft-deleted schools are excluded by the
        /// Where clause, and the rest come ordered by SchoolCode.
        /// </summary>
        [HasMany(Table = "rbd_Schools", ColumnKey = "GovernmentID", Inverse = true, Lazy = true, Where = "DeleteType=0", OrderBy = "SchoolCode")]
        public virtual Iesi.Collections.Generic.ISet<RbdSchools> SchoolCollection { get; set; }

        /// <summary>
        /// Filled by a subquery when the row is loaded, so it reflects non-deleted schools in the
        /// database at load time, not schools added to SchoolCollection since. Setting it has no
        /// effect on the database.
        /// </summary>
        [Property(Formula = "(SELECT COUNT(1) FROM rbd_Schools s WHERE s.DeleteType=0 and s.GovernmentID = GovernmentID)")]
        public virtual long SchoolCount { get; set; }

        /// <summary>
        /// Код ОИВ
        /// </summary>
        [UniqueValidator(GroupColumn = "CurrentRegion")]
        [SizeValidator(1, 3)]
        [Property(NotNull = true)]
        [global::System.ComponentModel.DescriptionAttribute("Код ОИВ")]
        public virtual int GovernmentCode
        {
            get;
            set;
        }

        /// <summary>
        /// Полное наименование ОИВ
        /// </summary>
        [NullValidator]
        [NotOnlyDigitValidator]
        [Property(NotNull = true)]
        [global::System.ComponentModel.DescriptionAttribute("Полное наименование ОИВ")]
        [SizeValidator(0, 255)]
        [NameValidator]
        public virtual string GovernmentName
        {
            get;
            set;
        }

        /// <summary>
        /// Юридический адрес
        /// </summary>
        [NameValidator]
        [NullValidator]
        [NotOnlyDigitValidator]
        [Property(NotNull = true)]
        [global::System.ComponentModel.DescriptionAttribute("Юридический адрес")]
        [SizeValidator(0, 255)]
        public virtual string LawAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Фактический адрес
        /// </summary>
        [Property]
        [NameValidator]
        [NotOnlyDigitValidator]
        [global::System.ComponentModel.DescriptionAttribute("Фактический адрес")]
        [SizeValidator(0, 255)]
        public virtual string Address
        {
            get;
            set;
        }

        /// <summary>
        /// ФИО руководителя ОИВ
        /// </summary>
        [SizeValidator(0, 150)]
        [Property(NotNull = true)]
        [global::System.ComponentModel.DescriptionAttribute("ФИО руководителя ОИВ")]
        [CyrillicValidator]
        public virtual string ChargeFIO
        {
            get;
            set;
        }

        /// <summary>
        /// Телефоны ОИВ
        /// </summary>
        [SizeValidator(0, 80)]
        [NullValidator]
        [Property(NotNull = true)]
        [global::System.ComponentModel.DescriptionAttribute("Телефоны ОИВ")]
        [NameValidator]
        public virtual string Phones
        {
            get;
            set;
        }

        /// <summary>
        /// E-mail ОИВ
        /// </summary>
        [EmailValidator]
        [NullValidator]
        [Property(NotNull = true)]
        [global::System.ComponentModel.DescriptionAttribute("E-mail ОИВ")]
        [SizeValidator(0, 80)]
        [NameValidator]
        [NotOnlyDigitValidator]
        public virtual string Mails
        {
            get;
            set;
        }

        /// <summary>
        /// Адрес WWW-сайта
        /// </summary>
        [SizeValidator(0, 255)]
        [UrlValidator]
        [NotOnlyDigitValidator]
        [Property]
        [global::System.ComponentModel.DescriptionAttribute("Адрес WWW-сайта")]
        [NameValidator]
        public virtual string WWW
        {
            get;
            set;
        }

        /// <summary>
        /// Должность руководителя ОИВ
        /// </summary>
        [Property(NotNull = true)]
        [SizeValidator(0, 150)]
        [NameValidator]
        [NullValidator]
        [NotOnlyDigitValidator]
        [global::System.ComponentModel.DescriptionAttribute("Должность руководителя ОИВ")]
        public virtual string ChargePosition
        {
            get;
            set;
        }

        /// <summary>
        /// Факсы ОИВ
        /// </summary>
        [NullValidator]
        [global::System.ComponentModel.DescriptionAttribute("Факсы ОИВ")]
        [NameValidator]
        [Property]
        [SizeValidator(0, 80)]
        public virtual string Faxes
        {
            get;
            set;
        }

        /// <summary>
        /// Уровень органа местного самоуправления
        /// </summary>
        [Property(NotNull = true)]
        [RangeValidator(RBD.Common.Enums.MOYOType.GEK, RBD.Common.Enums.MOYOType.MOYO)]
        [global::System.ComponentModel.DescriptionAttribute("Уровень ОИВ")]
        [SizeValidator(0, 1)]
        public virtual RBD.Common.Enums.MOYOType GType
        {
            get;
            set;
        }

        /// <summary>
        /// ФИО ответственного за ЕГЭ
        /// </summary>
        [SizeValidator(0, 150)]
        [CyrillicValidator]
        [Property(NotNull = true)]
        [global::System.ComponentModel.DescriptionAttribute("ФИО ответственного за ЕГЭ")]
        public virtual string SpecialistFIO
        {
            get;
            set;
        }

        /// <summary>
        /// E-mail ответственного за ЕГЭ
        /// </summary>
        [EmailValidator]
        [Property]
        [global::System.ComponentModel.DescriptionAttribute("E-mail ответственного за ЕГЭ")]
        [SizeValidator(0, 80)]
        [NameValidator]
        [NotOnlyDigitValidator]
        public virtual string SpecialistMails
        {
            get;
            set;
        }

        /// <summary>
        /// Телефоны ответственного за ЕГЭ
        /// </summary>
        [SizeValidator(0, 255)]
        [global::System.ComponentModel.DescriptionAttribute("Телефоны ответственного за ЕГЭ")]
        [NameValidator]
        [Property]
        public virtual string SpecialistPhones
        {
            get;
            set;
        }

        /// <summary>
        /// Soft-delete marker. Most finders filter on it, but FindAllByIds, FindAllByGovernments,
        /// GetCount and the school branch of FinExportEntity pass no DeleteType filter.
        /// </summary>
        [Property]
        public virtual DeleteType DeleteType
        {
            get;
            set;
        }

        /// <summary>
        /// Поиск по кодам региона и МСУ
        /// </summary>
        public static RbdGovernments Find(int? region, int? governmentCode)
        {
            // Returns null without querying when either code is missing. Otherwise it returns the
            // first non-deleted row with both codes; no ordering is given, so if several rows
            // matched, which one comes back is left to the database.
            return region == null || governmentCode == null
                       ? (RbdGovernments)null
                       : RbdGovernments.FindFirst(new ICriterion[] 
						{Restrictions.Eq("Region", region.Value)
						,Restrictions.Eq("GovernmentCode", governmentCode.Value)
						,Restrictions.Eq("DeleteType", DeleteType.None) });
        }

        /// <summary>
        /// Поиск первого объекта по уровню ОИВ и региону
        /// </summary>
        public static RbdGovernments Find(RBD.Common.Enums.MOYOType GType, int regionId)
        {
            // No ordering is applied, so if a region has several non-deleted governments of the
            // same level, any one of them may be returned.
            return FindFirst(new ICriterion[]
                                 {
                                     Restrictions.Eq("GType", GType),
                                     Restrictions.Eq("Region", regionId),
                                     Restrictions.Eq("DeleteType", DeleteType.None)
                                 });
        }

        /// <summary>
        /// Поиск удалённых объектов
        /// </summary>
        static public RBD.Client.Common.Entity.DeletedObjectEntity[] FindDeletedObjects(int region, DeleteType type)
        {
            // Unlike the other finders, this one returns rows whose DeleteType equals the
            // argument, restricted by the REGION column. Each SQL alias (Id, ItemName, ItemCode,
            // ItemData, UpdateDate) must match a property of DeletedObjectEntity.
            SimpleQuery<RBD.Client.Common.Entity.DeletedObjectEntity> query = new SimpleQuery<RBD.Client.Common.Entity.DeletedObjectEntity>(typeof(RbdGovernments), QueryLanguage.Sql,
            @"
                select g.GovernmentID Id, 
						g.GovernmentName as ItemName, 
						g.GovernmentCode as ItemCode, 
						g.LawAddress as ItemData,
						g.UpdateDate as UpdateDate
                from rbd_Governments as g
                where g.DeleteType = :dtype 
						and g.REGION = :region");
            // AliasToBean copies each column into the property named like its alias, so renaming
            // an entity property requires changing the alias too.
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.DeletedObjectEntity)));
            query.SetParameter("dtype", type);
            query.SetParameter("region", region);
            return query.Execute();
        }

        public static RbdGovernments[] FindAll()
        {
            // Every non-deleted government, sorted by GovernmentCode ascending.
            return RbdGovernments.FindAll(Order.Asc("GovernmentCode"), new ICriterion[]{Restrictions.Eq("DeleteType", DeleteType.None)});
        }

        public static RbdGovernments[] FindAll(Guid region)
        {
            // A null level means no exclusion, so this returns all non-deleted governments of the
            // region.
            return FindAll(region, (RBD.Common.Enums.MOYOType?) null);
        }

        public static RbdGovernments[] FindAll(int? regionId, Guid? moyoId)
        {
            // Each null argument drops its filter. For example, (null, null) gives every
            // non-deleted government, and (77, someId) gives that one government only if it
            // belongs to region 77.
            DetachedCriteria detachedCriteria = DetachedCriteria.For<RbdGovernments>("main");

            if (moyoId != null)
            {
                detachedCriteria.Add(Restrictions.Eq("Id", moyoId.Value));
            }

            if (regionId != null)
            {
                detachedCriteria.Add(Restrictions.Eq("Region", regionId.Value));
            }

            detachedCriteria.Add(Restrictions.Eq("DeleteType", DeleteType.None));

            return RbdGovernments.FindAll(detachedCriteria);
        }

        public static RbdGovernments[] FindAll(Guid region, RBD.Common.Enums.MOYOType? NOTtype)
        {
            // The region here is matched by CurrentRegion.Id (a Guid), not by the int Region used
            // elsewhere. The " and g.GType<> :govtype " clause is added only when NOTtype has a
            // value. It excludes that level, unlike the FindAll(int, MOYOType) overload, which
            // keeps only that level.
            SimpleQuery<RbdGovernments> query = new SimpleQuery<RbdGovernments>(typeof(RbdGovernments),
                @"
                select g
                from RbdGovernments as g
                where g.DeleteType=0 and g.CurrentRegion.Id = :region 
                " + (!NOTtype.HasValue ? string.Empty : " and g.GType<> :govtype ") +
                   @"   
                order by g.GovernmentCode
           ");

            query.SetParameter("region", region);

            // The parameter is bound under the same condition that added it to the query text; the
            // two must stay in step, since binding an absent parameter or leaving a present one
            // unbound makes NHibernate fail.
            if (NOTtype.HasValue)
                query.SetParameter("govtype", NOTtype);

            // DistinctRootEntity removes repeated root entities from the result list while keeping
            // the GovernmentCode order.
            query.SetResultTransformer(NHibernate.Transform.Transformers.DistinctRootEntity);
            return query.Execute();
        }

        /// <summary>
        /// Поиск не удалённых объектов
        /// </summary>
        public static RbdGovernments[] FindAll(int regionId, RBD.Common.Enums.MOYOType type)
        {
            // Keeps only governments of exactly the given level in the region; no ordering is
            // applied.
            return RbdGovernments.FindAll(new ICriterion[]{Restrictions.Eq("Region", regionId), Restrictions.Eq("DeleteType", DeleteType.None), Restrictions.Eq("GType", type)});
        }

        public static bool Exists(int governCode, int regionId, RBD.Common.Enums.MOYOType moyoType)
        {
            // True when a non-deleted government in the region has both this code and this level;
            // a government with the same code but another level does not count.
            return BaseGuidKey<RbdGovernments>.Exists(new ICriterion[] { Restrictions.Eq("DeleteType", DeleteType.None), Restrictions.Eq("GovernmentCode", governCode), Restrictions.Eq("GType", moyoType), Restrictions.Eq("Region", regionId) });
        }

        public static bool Exists(int governCode, int regionId, Guid sId)
        {

            // Excludes the row with id sId, so an existing government is not counted as its own
            // duplicate. TryRestore relies on this.
            return BaseGuidKey<RbdGovernments>.Exists(new ICriterion[] 
			{Restrictions.Not(Restrictions.Eq("Id", sId))
			,Restrictions.Eq("DeleteType", DeleteType.None)
			,Restrictions.Eq("GovernmentCode", governCode)
			,Restrictions.Eq("Region", regionId)});
        }

        public static bool Exists(int governCode, int regionId)
        {

            // No id is excluded here, so an already saved government with this code counts as a
            // match against itself.
            return BaseGuidKey<RbdGovernments>.Exists(new ICriterion[] 
			{ Restrictions.Eq("DeleteType", DeleteType.None)
			, Restrictions.Eq("GovernmentCode", governCode)
			, Restrictions.Eq("Region", regionId)});
        }

        public static bool Exists(string governName, int regionId, Guid sId)
        {

            // Name counterpart of the code check above; the name must match exactly as the
            // database compares strings.
            return BaseGuidKey<RbdGovernments>.Exists(new ICriterion[] 
			{Restrictions.Not(Restrictions.Eq("Id", sId))
			,Restrictions.Eq("DeleteType", DeleteType.None)
			,Restrictions.Eq("GovernmentName", governName)
			,Restrictions.Eq("Region", regionId)});
        }

        public static bool Exists(string governName, int regionId)
        {
            return BaseGuidKey<RbdGovernments>.Exists(new ICriterion[]
			{ Restrictions.Eq("DeleteType", DeleteType.None)
			, Restrictions.Eq("GovernmentName", governName)
			, Restrictions.Eq("Region", regionId)});
        }

        /// <summary>
        /// Calls Count with no criteria, so soft-deleted rows are included.
        /// </summary>
        public static int GetCount()
        {
            return RbdGovernments.Count();
        }

        static public IEnumerable<RBD.Client.Common.Entity.ExportEntity> FinExportEntity()
        {
            // Used only when KeyCode.IsSchool is true. It selects the single government whose Id
            // equals KeyCode.MOYOId, with no DeleteType filter.
            DetachedCriteria criteria = DetachedCriteria.For<RbdGovernments>("this")
                .Add(Restrictions.Eq("Id", RbdGovernments.KeyCode.MOYOId));

            // In the school case at most one government is exported; otherwise every non-deleted
            // one, ordered by code.
            RbdGovernments[] res = RbdGovernments.KeyCode.IsSchool ? RbdGovernments.FindAll(criteria) : FindAll();

            // The Select is deferred: each enumeration of the result builds new ExportEntity
            // objects, so Choose changes on one pass are lost on the next. The AT field is always
            // "-".
            return res.Select(p => new RBD.Client.Common.Entity.ExportEntity(p.Id)
            {
                Choose = false,
                Code = p.GovernmentCode,
                DataName = p.GovernmentName,
                Ate = "-"
            });
        }

        public static void Remove(Guid id, DeleteType deleteType)
        {
        }

        /// <summary>
        /// Выбор количества заблокированных участников для определённого региона и МСУ
        /// </summary>
        /// <param name="regionNumber">Код региона</param>
        /// <param name="moyo">ИД МСУ</param>
        /// <returns>Количество участников</returns>
        static public int BlockedParticipantsInMOYO(int regionNumber, Guid moyo)
        {
            // Counts distinct non-deleted participants linked through rbd_SchoolParticipant to
            // non-deleted schools of this government in this region that have at least one
            // sht_Sheets_R or res_HumanTests row. A participant linked to two such schools is
            // counted once because of DISTINCT.
            ScalarQuery<int> query = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
@"
                select
	                count(distinct cast(P.ParticipantID as varchar(38)) ) as ParticipantCount 
                from
	                rbd_Schools S
                    inner join rbd_SchoolParticipant SP on SP.SchoolID = S.SchoolID
                    inner join rbd_Participants P on P.ParticipantID = SP.ParticipantID
                where
	                S.DeleteType = 0 and P.DeleteType = 0
                    and S.REGION = :region and S.GovernmentID = :moyo 
                    and (P.ParticipantID in (select sr.ParticipantID from sht_Sheets_R sr) 
                        or P.ParticipantID in (select ht.ParticipantFK from res_HumanTests ht))");

            query.SetParameter("region", regionNumber);

            query.SetParameter("moyo", moyo);

            return query.Execute();
        }

        /// <summary>
        /// Выбор общего кода количества участников для определённого МСУ
        /// </summary>
        /// <param name="moyo">ИД МСУ</param>
        /// <returns>Количество участников</returns>
        static public int GetParticipantsCount(Guid moyo)
        {
            // Counts non-deleted participants by their SchoolRegistration school rather than
            // through rbd_SchoolParticipant, and does not check the schools' DeleteType. A
            // participant with no registration school is not counted.
            ScalarQuery<int> query = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
            @"
					SELECT COUNT(1) 
						FROM rbd_Schools s 
						JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID AND p.DeleteType = 0
						WHERE s.GovernmentID = :moyo
					 ");
            query.SetParameter("moyo", moyo);
            // The scalar result is turned into a string and parsed back to int via
            // StringExtension.To.
            return StringExtension.To<int>(query.Execute().ToString());
        }

        /// <summary>
        /// Проверка на существование объектов на пункте проведения экзамена для определённого МСУ
        /// </summary>
        public static bool IsGovernmentInSeating(Guid governmentId)
        {
            // Fills the template with an id filter. The result holds at most that one id, so a
            // non-empty array means yes.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdGovernments), QueryLanguage.Sql,
                string.Format(GovernmentInSeating_query, "AND g.GovernmentID = :governmentId"));

            query.SetParameter("governmentId", governmentId);

            return query.Execute().Length > 0;
        }

        /// <summary>
        /// Список id  государственных муниципальных органов с напечатанными ПАК
        /// </summary>
        public static List<Guid> GovernmentsInSeatingIds()
        {
            // The empty filter makes the query scan every non-deleted government.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdGovernments), QueryLanguage.Sql,
                string.Format(GovernmentInSeating_query, ""));

            return query.Execute().ToList();
        }

        /// <summary>
        /// Проверка на наличие распечатанных бланков для определённого МСУ
        /// </summary>
        public static bool IsGovernmentHasBlanks(Guid governmentId)
        {
            // Same single-id pattern as IsGovernmentInSeating, over the printed-blanks template.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdGovernments), QueryLanguage.Sql,
                string.Format(GovernmentHasBlanks_query, "AND g.GovernmentID = :governmentId"));

            query.SetParameter("governmentId", governmentId);

            return query.Execute().Length > 0;
        }

        /// <summary>
        /// Список id  государственных муниципальных органов с распечатанными бланками
        /// </summary>
        public static List<Guid> GovernmentsHasBlanksIds()
        {
            // Empty filter: ids of all non-deleted governments that satisfy any of the five
            // branches.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdGovernments), QueryLanguage.Sql,
                string.Format(GovernmentHasBlanks_query, ""));

            return query.Execute().ToList();
        }

        /// <summary>
        /// Проверка на существование объектов на пункте проведения экзамена для определённого МСУ
        /// </summary>
        public static bool IsGovernmentExportedToPPE(Guid governmentId)
        {
            // Tests the locked-station-exam template, not seating. The filter is written with
            // alias s so that it applies in both halves of the UNION.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdGovernments), QueryLanguage.Sql,
                string.Format(GovernmentExportedToPPE_query, "AND s.GovernmentID = :governmentId"));

            query.SetParameter("governmentId", governmentId);

            return query.Execute().Length > 0;
        }

        /// <summary>
        /// Список id  государственных муниципальных органов с напечатанными ПАК
        /// </summary>
        public static List<Guid> GovernmentsExportedToPPEIds()
        {
            // Every government id reached from a locked station exam. The template does not check
            // DeleteType, so deleted governments can appear.
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof(RbdGovernments), QueryLanguage.Sql,
                string.Format(GovernmentExportedToPPE_query, ""));

            return query.Execute().ToList();
        }

        /// <summary>
        /// A null array throws at ids.Length. An empty array returns an empty result without a
        /// query.
        /// </summary>
        public static RbdGovernments[] FindAllByIds(Guid[] ids)
        {
            if (ids.Length == 0) return new RbdGovernments[0];

            List<RbdGovernments> res = new List<RbdGovernments>();
            List<Guid> guidIds = new List<Guid>();

            // Ids are sent in IN lists of at most 200. For 450 ids, queries run when i reaches
            // 200, 400 and 450 (the i == c case), with 200, 200 and 50 ids. The result follows
            // batch order and database order within each batch, not the input order.
            int c = ids.Count();
            int i = 0;
            foreach (Guid id in ids)
            {
                i++;
                guidIds.Add(id);
                if (i % 200 == 0 || i == c)
                {
                    // No DeleteType filter: deleted governments are returned too. The same id
                    // repeated in different batches yields the government more than once.
                    DetachedCriteria crit = DetachedCriteria.For<RbdGovernments>().Add(Restrictions.In("Id", guidIds.ToArray()));
                    res.AddRange(RbdGovernments.FindAll(crit));
                    // Clearing after each query starts the next batch empty; without it the IN
                    // lists would grow and repeat earlier ids.
                    guidIds.Clear();
                }
            }
            return res.ToArray();
        }

        public static IEnumerable<TORNETOR.Client.Dto.GovernmentsDto> FindAllByGovernments(
            IEnumerable<TORNETOR.Client.Dto.GovernmentsDto> governments)
        {
            // A HashSet collapses duplicate input ids and makes each lookup constant time; the
            // input sequence is enumerated once here.
            var governmentsIds = new HashSet<Guid>(governments.Select(c => c.DtoID));

            // Loads every government row, deleted ones included, converts them with ToDto, and
            // keeps those whose DtoID was requested. Ids with no matching row are simply absent
            // from the result.
            var res = ActiveRecordBase<RbdGovernments>.FindAll().ToDto().Where(x => governmentsIds.Contains(x.DtoID));

            return res;
        }

        public override string ToString()
        {
            // The code alone is the display text, so government 5 shows as "5" wherever the object
            // is rendered as a string.
            return GovernmentCode.ToString();
        }

        private Guid id;
        private RbdCurrentRegion _currentRegion;

        public static RbdGovernmentsNull NullObject
        {
            get { return AsSingleton<RbdGovernmentsNull>(); }
        }


        #region TryToDelete Restore
        /// <summary>
        /// Reports success for this object alone, without checks; the duplicate checks happen in
        /// TryRestore.
        /// </summary>
        public virtual List<RestoredInfo> CanRestore()
        {
            return RestoredInfo.SuccessfulOne(this);
        }

        public virtual List<RestoredInfo> TryRestore(DeleteType deleteType)
        {
            // Name is checked before code, so a government duplicated by both reports only
            // DublicateByName. Either failure returns before any school, station or this row is
            // changed.
            if (RbdGovernments.Exists(GovernmentName, Region, Id)) // дублирование по имени
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByName);
            if (RbdGovernments.Exists(GovernmentCode, Region, Id))// дублирование по коду
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByCode);


            List<RestoredInfo> res = new List<RestoredInfo>();
            // Only schools deleted with the same deleteType are restored. Their results, failures
            // included, are collected but do not stop the government's own restore.
            RbdSchools[] ssArr = RbdSchools.FindAllDeletedByMOYO(this.Id, deleteType);
            foreach (var schools in ssArr)
            {
                List<RestoredInfo> schoolRes = schools.TryRestore(deleteType);
                res.AddRange(schoolRes);
            }

            // Stations are handled after schools in the same way. A failed station still leaves
            // the government restored below.
            RbdStations[] stationsArr = RbdStations.FindAllDeletedByGov(this.Id, deleteType);
            foreach (var item in stationsArr)
            {
                List<RestoredInfo> res2 = item.TryRestore(deleteType);
                res.AddRange(res2);
            }

            // The government is marked and saved only after its children have been processed, and
            // its own success entry goes last in the returned list.
            this.DeleteType = DeleteType.None;
            this.Save();
            res.Add(RestoredInfo.Successful(this));

            return res;
        }

        #endregion
    }
}
