/*
 * Maps a row of rbd_Schools (an educational organisation) through Castle ActiveRecord and holds
 * the static queries that read, count, soft-delete, purge and restore such rows. Deletion is soft:
 * DeleteType None marks a live school, and most finders add that filter, but FindByArea,
 * FindAllByIds and the id lists do not. Three SQL templates share the SchoolIds helper, which
 * either fills their {0} slot with a filter on one school and binds :schoolId, or leaves it empty
 * to list every matching school. Each Is... method is the one-school form of the matching ...Ids
 * list. Restoring checks that the code is unique in the region through Exists before DeleteType is
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Common.Attributes;
using RBD.Client.Domain.Base;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Образовательная организация (ОО)
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_Schools", Lazy = true)]
    [Description("ОО")]
    public partial class RbdSchools : BaseGuidCreateDate<RbdSchools>, ICloneable, IDeletableItem
    {
        /// <summary>
        /// {0} — пусто (все ОО) или дополнительный фильтр по s.SchoolID с параметром :schoolId.
        /// ОО в рассадке, если её участник рассажен в ППЭ или её работник назначен на экзамен
        /// с автоматической рассадкой.
        /// </summary>
        private const string SchoolInSeating_query = @"SELECT s.SchoolID
FROM rbd_Schools s
WHERE s.DeleteType = 0
    {0}
    AND CASE WHEN EXISTS(SELECT *
                    FROM rbd_ParticipantsExamPStation peps
                    JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
                    JOIN rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
                    JOIN rbd_Participants p on pe.ParticipantID = p.ParticipantID
                    WHERE p.SchoolRegistration = s.SchoolID) THEN 1
            WHEN EXISTS(SELECT *
                    FROM rbd_StationsExams se
                    JOIN rbd_ParticipantsExamPStation peps ON se.StationsExamsID = peps.StationsExamsID
                    JOIN rbd_StationWorkerOnExam swoe ON swoe.StationsExamsID = se.StationsExamsID
                    JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swoe.StationWorkerId
                    WHERE sw.SchoolID = s.SchoolID
                        AND COALESCE(peps.IsManual, 0) = 0) THEN 1 ELSE 0 END = 1";

        /// <summary>
        /// Тот же {0}. У ОО есть бланки, если есть бланки регистрации или результаты её участников.
        /// </summary>
        private const string SchoolHasBlanks_query = @"SELECT s.SchoolID
FROM rbd_Schools s
WHERE s.DeleteType = 0
    {0}
    AND CASE WHEN EXISTS(SELECT *
            FROM rbd_Participants p
            JOIN res_HumanTests ht ON ht.ParticipantFK = p.ParticipantID
            WHERE p.SchoolRegistration = s.SchoolID) THEN 1
        WHEN EXISTS(SELECT *
            FROM sht_Sheets_R sr
            JOIN rbd_Participants p ON p.ParticipantID = sr.ParticipantID
            WHERE p.SchoolRegistration = s.SchoolID) THEN 1 ELSE 0 END = 1";

        /// <summary>
        /// {0} — фильтр по s.SchoolID. ОО выгружена в ППЭ, если её участник распределён на экзамен
        /// ППЭ, заблокированный выгрузкой, или ОО — место ППЭ с такой блокировкой.
        /// </summary>
        private const string SchoolExportedToPPE_query = @"
            SELECT DISTINCT t.SchoolID
            FROM (
                SELECT s.SchoolID
                FROM rbd_StationsExams se
                    JOIN rbd_ParticipantsExamsOnStation ppe on ppe.StationsExamsID = se.StationsExamsID
                    JOIN rbd_ParticipantsExams pe on pe.ParticipantsExamsID = ppe.ParticipantsExamsID
                    JOIN rbd_Participants p on pe.ParticipantID = p.ParticipantID
                    JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                WHERE se.LockOnStation = 1 {0}
                UNION
                SELECT s.SchoolID
                FROM rbd_StationsExams se
                    JOIN rbd_Stations st ON se.StationID = st.StationID
                    JOIN rbd_Schools s ON st.SchoolFK = s.SchoolID
                WHERE se.LockOnStation = 1 {0}) t";

        /// <summary>
        /// Starts Addresses as an empty set so a new school can take addresses before it is saved;
        /// the mapping cascades All, so they are written along with the school.
        /// </summary>
        public RbdSchools()
        {
            Addresses = new Iesi.Collections.Generic.HashedSet<RbdSchoolAddress>();
        }

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the Addresses set and every referenced
        /// entity (Government, Area and the rest) with the original, so changing the set through
        /// one changes it for both.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The Generator named argument is Assigned, so code must set the Guid before the first
        /// save; NHibernate does not produce it.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "SchoolID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        /// <summary>
        /// Required link to the government; GovernmentCode reads through it.
        /// </summary>
        [BelongsTo("GovernmentID", NotNull = true)]
        [Description("МСУ")]
        public virtual RbdGovernments Government { get; set; }

        /// <summary>
        /// Код МСУ
        /// </summary>
        public virtual int GovernmentCode
        {
            // Without a loaded Government the code reads as 0 instead of throwing, so 0 also
            // results from a missing link.
            get { return Government != null ? Government.GovernmentCode : 0; }
        }

        [BelongsTo("AreaFK", NotNull = true)]
        [Description("АТЕ")]
        public virtual RbdAreas Area { get; set; }

        [BelongsTo("SchoolKindFK", NotNull = true)]
        [Description("Вид ОО")]
        public virtual RbdcSchoolKinds SchoolKind { get; set; }

        [BelongsTo("SchoolPropertyFk", NotNull = true)]
        [Description("Организационно-правовая форма")]
        public virtual RbdcSchoolProperties SchoolProperty { get; set; }

        [BelongsTo("TownTypeFK", NotNull = true)]
        [Description("Тип населённого пункта")]
        public virtual RbdcTownTypes TownType { get; set; }

        [BelongsTo("TownshipFK")]
        [Description("Населённый пункт")]
        public virtual RbdTownships Township { get; set; }

        /// <summary>
        /// Inverse = true means this collection does not write the SchoolID key; it is written from
        /// the address side. Lazy delays loading the set until first access.
        /// </summary>
        [HasMany(Table = "rbd_SchoolAddress", ColumnKey = "SchoolID", Inverse = true, Lazy = true, Cascade = ManyRelationCascadeEnum.All)]
        public virtual Iesi.Collections.Generic.ISet<RbdSchoolAddress> Addresses { get; set; }

        /// <summary>
        /// Код ОО
        /// </summary>
        [Property(NotNull = true)]
        [OnlyDigitValidator]
        [SizeValidator(1, 6)]
        [Description("Код ОО")]
        public virtual int SchoolCode { get; set; }

        [Property(NotNull = true)]
        [NullValidator]
        [NameValidator]
        [SizeValidator(1, 500)]
        [Description("Полное наименование ОО")]
        public virtual string SchoolName { get; set; }

        [Property]
        [NameValidator]
        [SizeValidator(0, 255)]
        [Description("Краткое наименование ОО")]
        public virtual string ShortName { get; set; }

        [Property]
        [NameValidator]
        [NotOnlyDigitValidator]
        [SizeValidator(0, 255)]
        [Description("Юридический адрес")]
        public virtual string LawAddress { get; set; }

        [Property]
        [NameValidator]
        [NotOnlyDigitValidator]
        [SizeValidator(0, 255)]
        [Description("Фактический адрес")]
        public virtual string Address { get; set; }

        [Property]
        [SizeValidator(0, 150)]
        [Description("Должность руководителя")]
        public virtual string DPosition { get; set; }

        [Property]
        [SizeValidator(0, 150)]
        [Description("ФИО руководителя")]
        public virtual string FIO { get; set; }

        [Property]
        [SizeValidator(0, 80)]
        [Description("Телефоны")]
        public virtual string Phones { get; set; }

        [Property]
        [SizeValidator(0, 80)]
        [Description("Факсы")]
        public virtual string Faxs { get; set; }

        [Property]
        [EmailValidator]
        [SizeValidator(0, 80)]
        [Description("E-mail")]
        public virtual string Mails { get; set; }

        [Property(NotNull = true)]
        [Description("Количество выпускников 11 классов")]
        public virtual int People11 { get; set; }

        [Property(NotNull = true)]
        [Description("Количество выпускников 9 классов")]
        public virtual int People9 { get; set; }

        [Property]
        [SizeValidator(0, 150)]
        [Description("ФИО ответственного")]
        public virtual string ChargeFIO { get; set; }

        [Property]
        [SizeValidator(0, 80)]
        [Description("Телефоны ответственного")]
        public virtual string ChargePhones { get; set; }

        [Property]
        [SizeValidator(0, 80)]
        [Description("E-mail ответственного")]
        public virtual string ChargeMails { get; set; }

        [Property]
        [UrlValidator]
        [SizeValidator(0, 255)]
        [Description("Адрес WWW-сайта")]
        public virtual string WWW { get; set; }

        [Property]
        [Description("Номер лицензии")]
        public virtual string LicNum { get; set; }

        [Property]
        [Description("Регистрационный номер лицензии")]
        public virtual string LicRegNo { get; set; }

        [Property]
        [Description("Дата выдачи лицензии")]
        public virtual DateTime? LicIssueDate { get; set; }

        [Property]
        [Description("Дата окончания лицензии")]
        public virtual DateTime? LicFinishingDate { get; set; }

        [Property]
        [Description("Номер свидетельства об аккредитации")]
        public virtual string AccCertNum { get; set; }

        [Property]
        [Description("Регистрационный номер свидетельства об аккредитации")]
        public virtual string AccCertRegNo { get; set; }

        [Property]
        [Description("Дата выдачи свидетельства об аккредитации")]
        public virtual DateTime? AccCertIssueDate { get; set; }

        [Property]
        [Description("Дата окончания свидетельства об аккредитации")]
        public virtual DateTime? AccCertFinishingDate { get; set; }

        [Property("isVirtualSchool", NotNull = true)]
        [Description("Виртуальная ОО")]
        public virtual bool IsVirtualSchool { get; set; }

        [Property(NotNull = true)]
        [Description("ТОМ")]
        public virtual bool IsTOM { get; set; }

        /// <summary>
        /// Признаки ОО (SchoolFlags)
        /// </summary>
        [Property(NotNull = true)]
        public virtual int SchoolFlags { get; set; }

        /// <summary>
        /// DeleteType.None marks a live school; any other value is a soft deletion of that kind,
        /// which FindDeleted, FindAllDeletedByMOYO, Remove and TryRestore read.
        /// </summary>
        [Property(NotNull = true)]
        public virtual DeleteType DeleteType { get; set; }

        /// <summary>
        /// ОО на дому: признак SchoolFlags.IsCountry, с которым телефоны, почта, должность и ФИО
        /// руководителя и ответственных не обязательны (как при проверке импорта).
        /// </summary>
        public virtual bool IsHome
        {
            // Tests only the IsCountry bit of SchoolFlags; other bits do not affect the result.
            get { return (SchoolFlags & (int)RBD.Common.Enums.SchoolFlags.IsCountry) != 0; }
            // Sets or clears just that bit and keeps the rest. With IsCountry already set,
            // assigning true leaves SchoolFlags unchanged, and assigning false removes only that
            // bit.
            set { SchoolFlags = value ? SchoolFlags | (int)RBD.Common.Enums.SchoolFlags.IsCountry : SchoolFlags & ~(int)RBD.Common.Enums.SchoolFlags.IsCountry; }
        }

        public override string ToString()
        {
            // Shows the numeric code rather than the name: a SchoolCode of 123 gives "123".
            return SchoolCode.ToString();
        }

        public static RbdSchoolsNull NullObject
        {
            get { return AsSingleton<RbdSchoolsNull>(); }
        }

        #region Поиск

        /// <summary>
        /// Неудалённые ОО; каждый фильтр необязателен (null — без отбора).
        /// </summary>
        public static RbdSchools[] FindAll(Guid? governmentId, Guid? areaId, Guid? schoolId, int? region)
        {
            // The not-deleted filter is always present, and each non-null argument adds one more
            // equality, combined with AND. For example, region 77 and an area id with the rest
            // null gives the live schools of region 77 in that area.
            var criteria = DetachedCriteria.For<RbdSchools>().Add(Restrictions.Eq("DeleteType", DeleteType.None));
            if (region.HasValue)
                criteria.Add(Restrictions.Eq("Region", region.Value));
            if (governmentId.HasValue)
                criteria.Add(Restrictions.Eq("Government.Id", governmentId.Value));
            if (areaId.HasValue)
                criteria.Add(Restrictions.Eq("Area.Id", areaId.Value));
            if (schoolId.HasValue)
                criteria.Add(Restrictions.Eq("Id", schoolId.Value));
            return FindAll(criteria);
        }

        /// <summary>
        /// Все ОО АТЕ (в том числе удалённые)
        /// </summary>
        public static RbdSchools[] FindByArea(RbdAreas area)
        {
            // No DeleteType filter, so deleted schools of the area come back too; area must not be
            // null because its Id is read here.
            return FindAll(Restrictions.Eq("Area.Id", area.Id));
        }

        /// <summary>
        /// Удалённые ОО с кодом code
        /// </summary>
        public static RbdSchools[] FindDeleted(int code)
        {
            // Matches every deletion kind, that is, any DeleteType other than None.
            return FindAll(Restrictions.Eq("SchoolCode", code),
                Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.None)));
        }

        /// <summary>
        /// ОО МСУ, удалённые с видом удаления deleteType
        /// </summary>
        public static RbdSchools[] FindAllDeletedByMOYO(Guid governmentId, DeleteType deleteType)
        {
            // Unlike FindDeleted, this matches one exact deletion kind; passing DeleteType.None
            // returns the government's live schools.
            return FindAll(Restrictions.Eq("DeleteType", deleteType),
                Restrictions.Eq("Government.Id", governmentId));
        }

        /// <summary>
        /// Пометить ОО МСУ удалёнными (deleteType); уже удалённые не меняются.
        /// </summary>
        public static void DeleteMOYO(Guid governmentId, DeleteType deleteType)
        {
            // Only live schools are selected, so a school already deleted with another kind keeps
            // that kind.
            foreach (var school in FindAll(Restrictions.Eq("Government.Id", governmentId),
                Restrictions.Eq("DeleteType", DeleteType.None)))
            {
                school.DeleteType = deleteType;
                // Each school is saved and flushed on its own, one write per school.
                school.SaveAndFlush();
            }
        }

        /// <summary>
        /// ОО по идентификаторам, пачками по 200 (в том числе удалённые).
        /// </summary>
        public static RbdSchools[] FindAllByIds(IEnumerable<Guid> ids)
        {
            // Duplicates are dropped first, so no id is queried twice and the batch count is based
            // on distinct ids.
            var idArray = ids.Distinct().ToArray();
            var result = new List<RbdSchools>();
            // Batches of at most 200 keep each IN list short. For example, 450 distinct ids give
            // batches starting at 0, 200 and 400, holding 200, 200 and 50 ids. An empty input runs
            // no query and returns an empty array.
            for (var i = 0; i < idArray.Length; i += 200)
            {
                var portion = idArray.Skip(i).Take(200).ToArray();
                // No DeleteType filter is applied, and ids with no row are simply absent from the
                // result; the result order is not tied to the input order.
                result.AddRange(FindAll(DetachedCriteria.For<RbdSchools>().Add(Restrictions.In("Id", portion))));
            }
            return result.ToArray();
        }

        /// <summary>
        /// ОО удаляемых АТЕ (для проверки импорта)
        /// </summary>
        public static TORNETOR.Client.Dto.SchoolsDto[] FindAllByAreas(IEnumerable<Guid> areaIds)
        {
            // The set removes duplicate area ids; an empty set returns an empty array before any
            // query, so no IN with an empty list is built.
            var ids = new HashSet<Guid>(areaIds);
            if (ids.Count == 0)
            {
                return new TORNETOR.Client.Dto.SchoolsDto[0];
            }
            // Deleted schools are included, since there is no DeleteType filter.
            return FindAll(Restrictions.In("Area.Id", ids.ToArray())).ToDto();
        }

        /// <summary>
        /// ОО удаляемых МСУ (для проверки импорта)
        /// </summary>
        public static TORNETOR.Client.Dto.SchoolsDto[] FindAllByGovernments(IEnumerable<Guid> governmentIds)
        {
            // Same pattern as FindAllByAreas, keyed on the government instead of the area.
            var ids = new HashSet<Guid>(governmentIds);
            if (ids.Count == 0)
            {
                return new TORNETOR.Client.Dto.SchoolsDto[0];
            }
            return FindAll(Restrictions.In("Government.Id", ids.ToArray())).ToDto();
        }

        /// <summary>
        /// new hides the inherited GetAllIds; the raw SQL returns every SchoolID, deleted rows
        /// included.
        /// </summary>
        public new static IEnumerable<Guid> GetAllIds()
        {
            var query = new SimpleQuery<Guid>(typeof(RbdSchools), QueryLanguage.Sql, "SELECT SchoolID FROM rbd_Schools");
            return query.Execute();
        }

        public static List<Guid> GetAllIdsByGovernment(Guid governmentId)
        {
            // Deleted schools of the government are included too; the id is bound as :governmentId
            // rather than written into the SQL text.
            var query = new SimpleQuery<Guid>(typeof(RbdSchools), QueryLanguage.Sql,
                "SELECT SchoolID FROM rbd_Schools WHERE GovernmentID = :governmentId");
            query.SetParameter("governmentId", governmentId);
            return query.Execute().ToList();
        }

        /// <summary>
        /// Краткие (или полные, если краткого нет) наименования всех ОО
        /// </summary>
        public static Dictionary<Guid, string> GetAllNames()
        {
            // COALESCE picks ShortName whenever it is not null, so an empty but non-null short
            // name is kept as it is.
            var query = new SimpleQuery<object[]>(typeof(RbdSchools), QueryLanguage.Sql,
                "SELECT SchoolID, COALESCE(ShortName, SchoolName) FROM rbd_Schools");
            var result = new Dictionary<Guid, string>();
            foreach (var row in query.Execute())
            {
                // The driver may return the key as a Guid or as another type; the fallback parses
                // its text form, which must be a valid Guid string.
                var id = row[0] is Guid ? (Guid)row[0] : new Guid(row[0].ToString());
                // A null name becomes an empty string, and a repeated id overwrites the earlier
                // entry.
                result[id] = row[1] as string ?? string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Количество неудалённых участников, зарегистрированных в ОО
        /// </summary>
        public static int ParticipantsCountInSchool(Guid schoolId)
        {
            // Counts only participants whose DeleteType is 0 and whose SchoolRegistration is this
            // school.
            var query = new ScalarQuery<int>(typeof(RbdSchools), QueryLanguage.Sql,
                @"SELECT COUNT(*) FROM rbd_Participants p
                    WHERE p.SchoolRegistration = :schoolId AND p.DeleteType = 0");
            query.SetParameter("schoolId", schoolId);
            return query.Execute();
        }

        #endregion

        #region Блокировки

        /// <summary>
        /// Fills the template's {0} either with a filter on s.SchoolID, binding :schoolId, or with
        /// an empty string to list every matching school. string.Format replaces every {0}, so
        /// SchoolExportedToPPE_query, which has two, gets the filter in both UNION branches, each
        /// using the same :schoolId parameter.
        /// </summary>
        private static List<Guid> SchoolIds(string queryFormat, Guid? schoolId)
        {
            var query = new SimpleQuery<Guid>(typeof(RbdSchools), QueryLanguage.Sql,
                string.Format(queryFormat, schoolId.HasValue ? "AND s.SchoolID = :schoolId" : string.Empty));
            if (schoolId.HasValue)
            {
                query.SetParameter("schoolId", schoolId.Value);
            }
            return query.Execute().ToList();
        }

        /// <summary>
        /// With the filter on one SchoolID the result holds at most one id, so any row means the
        /// school is in seating.
        /// </summary>
        public static bool IsSchoolInSeating(Guid schoolId)
        {
            return SchoolIds(SchoolInSeating_query, schoolId).Count > 0;
        }

        /// <summary>
        /// A null schoolId leaves {0} empty, so the list covers all live schools that meet the
        /// seating conditions.
        /// </summary>
        public static List<Guid> SchoolsInSeatingIds()
        {
            return SchoolIds(SchoolInSeating_query, null);
        }

        /// <summary>
        /// Same zero-or-one check, run against the blanks template.
        /// </summary>
        public static bool IsSchoolHasBlanks(Guid schoolId)
        {
            return SchoolIds(SchoolHasBlanks_query, schoolId).Count > 0;
        }

        public static List<Guid> SchoolsHasBlanksIds()
        {
            return SchoolIds(SchoolHasBlanks_query, null);
        }

        /// <summary>
        /// DISTINCT over the UNION keeps the result to one id even when both branches match the
        /// school.
        /// </summary>
        public static bool IsSchoolExportedToPPE(Guid schoolId)
        {
            return SchoolIds(SchoolExportedToPPE_query, schoolId).Count > 0;
        }

        public static List<Guid> SchoolsExportedToPPEIds()
        {
            return SchoolIds(SchoolExportedToPPE_query, null);
        }

        #endregion

        #region Восстановление

        /// <summary>
        /// Есть другая неудалённая ОО региона с тем же кодом
        /// </summary>
        public static bool Exists(int schoolCode, int region, Guid exceptId)
        {
            // Excludes exceptId so that a school does not collide with itself; only live schools
            // with the same code in the same Region count.
            return Exists(Restrictions.Not(Restrictions.Eq("Id", exceptId)),
                Restrictions.Eq("DeleteType", DeleteType.None),
                Restrictions.Eq("SchoolCode", schoolCode),
                Restrictions.Eq("Region", region));
        }

        /// <summary>
        /// ОО региона, удалённые с видом удаления type (список восстановления)
        /// </summary>
        public static RBD.Client.Common.Entity.DeletedObjectEntity[] FindDeletedObjects(int region, DeleteType type)
        {
            // Column aliases must match DeletedObjectEntity property names, because AliasToBean
            // fills the objects by alias; the legal address goes into ItemData.
            var query = new SimpleQuery<RBD.Client.Common.Entity.DeletedObjectEntity>(typeof(RbdSchools), QueryLanguage.Sql,
            @"
                select s.SchoolID as Id,
                        s.SchoolName as ItemName,
                        s.SchoolCode as ItemCode,
                        s.LawAddress as ItemData,
                        s.UpdateDate as UpdateDate
                from rbd_Schools as s
                where s.DeleteType = :dtype
                        and s.REGION = :region");
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.DeletedObjectEntity)));
            query.SetParameter("dtype", type);
            query.SetParameter("region", region);
            return query.Execute();
        }

        /// <summary>
        /// Окончательно удалить ОО, если она удалена с видом удаления deleteType
        /// </summary>
        public static void Remove(Guid id, DeleteType deleteType)
        {
            // The hard delete runs only when the school's current DeleteType equals the requested
            // kind, so a live school, or one deleted with another kind, stays in place.
            var school = Find(id);
            if (school.DeleteType == deleteType)
            {
                school.Delete();
            }
        }

        /// <summary>
        /// No precondition is checked here: every call reports success for this one item, and the
        /// code check happens in TryRestore.
        /// </summary>
        public virtual List<RestoredInfo> CanRestore()
        {
            return RestoredInfo.SuccessfulOne(this);
        }

        /// <summary>
        /// Восстановить ОО, если код не занят другой неудалённой ОО региона.
        /// </summary>
        public virtual List<RestoredInfo> TryRestore(DeleteType deleteType)
        {
            // The school's own Id is passed as exceptId so that it is not counted against itself.
            if (Exists(SchoolCode, Region, Id))
            {
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByCode);
            }
            // Reached only when no live school of the region holds the code.
            DeleteType = DeleteType.None;
            Save();
            return RestoredInfo.SuccessfulOne(this);
        }

        #endregion
    }
}
