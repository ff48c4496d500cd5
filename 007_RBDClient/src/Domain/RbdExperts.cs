/*
 * Maps the rbd_Experts table as an ActiveRecord entity for an expert, with nested name and
 * document parts, linked dictionaries, school and government references, and child exam and
 * subject lists saved by cascade. Static finders build NHibernate criteria, HQL or SQL, and many
 * of them keep only rows whose IsDeleted flag is false, narrowing by subject, school, region or
 * government. Deletion through DeleteType is a flag: it maps onto IsDeleted, and TryRestore clears
 * the flag only after checking that no live expert shares the code or document. The scope of the
 * container-resolved key decides which ids GetAllMineIds returns, and id or school lists feed the
 * DTO loaders that fill one shared SQL template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Nested;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_Experts", Lazy = true)]
    [Description("Эксперт")]
    public class RbdExperts : BaseGuidCreateDate<RbdExperts>, ICloneable, IChooseExtension, IPeople, IDeletableItem
    {
        /// <summary>
        /// Gives every new expert empty exam and subject lists and blank name and document parts,
        /// so code reading them right after construction finds objects rather than null; the
        /// category dictionary lookup runs on each construction.
        /// </summary>
        public RbdExperts()
        {
            ExpertsExams = new List<RbdExpertsExams>();
            ExpertsSubjects = new List<RbdExpertsSubjects>();
            Fio = new Fio();
            Document = new Document();
            ExpertCategory = RbdcDictionary<RbdcExpertCategories>.Find(RbdcExpertCategories.FistCategory);
        }

        #region Свойства

        /// <summary>
        /// The key is assigned by the application rather than generated by the database, so Id must
        /// be set before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column = "ExpertID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [Description("Код эксперта")]
        [Property(NotNull = true)]
        [SizeValidator(1, 6)]
        public virtual int ExpertCode { get; set; }

        [FioValidator]
        [Nested]
        [Description("ФИО эксперта")]
        public virtual Fio Fio { get; set; }

        [Description("Документ эксперта")]
        [Nested]
        [DocumentValidator]
        [NullValidator]
        public virtual Document Document { get; set; }

        [Property]
        public virtual Gender? Sex { get; set; }

        [Description("Профессиональное образование")]
        [BelongsTo("EduTypeFK")]
        public virtual RbdcEducationTypes EducationType { get; set; }

        [Description("Стаж работы")]
        [Property]
        public virtual int Seniority { get; set; }

        [Property("Positions")]
        [NotOnlyDigitValidator]
        [SizeValidator(1, 255)]
        [Description("Должность по основному месту работы")]
        [NullValidator]
        public virtual string Position { get; set; }

        /// <summary>
        /// The 0 to 1 range makes this a yes/no flag stored as a number, not a year.
        /// </summary>
        [RangeValidator(0, 1)]
        [Property]
        [Description("Участвовал в ЕГЭ ранее")]
        public virtual int? PrecedingYear { get; set; }

        /// <summary>
        /// Kept as a string and checked by the year rule, not stored as a number.
        /// </summary>
        [Property]
        [YearValidator]
        [NullValidator]
        [Description("Год рождения")]
        public virtual string BirthYear { get; set; }

        [Property]
        [NullValidator]
        [Description("Допуск к третьей проверке")]
        public virtual bool ThirdVerifyAcc { get; set; }
        
        [BelongsTo("EduKindFK")]
        [Description("Ученая степень")]
        public virtual RbdcEducationKinds EducationKind { get; set; }

        [HasMany(Table = "rbd_ExpertsExams", Lazy = true, Cascade = ManyRelationCascadeEnum.All, ColumnKey = "ExpertID")]
        public virtual IList<RbdExpertsExams> ExpertsExams { get; set; }

        /// <summary>
        /// Inverse means the subject rows own the foreign key, so each RbdExpertsSubjects must
        /// point back to this expert for the link to be saved; the exams list is not inverse, so
        /// the expert side writes its key.
        /// </summary>
        [HasMany(Table = "rbd_ExpertsSubjects", Lazy = true, Cascade = ManyRelationCascadeEnum.All, ColumnKey = "ExpertID", Inverse = true)]
        public virtual IList<RbdExpertsSubjects> ExpertsSubjects { get; set; }

        /// <summary>
        /// Exists only for validation: it yields message text when no subject is chosen and null
        /// otherwise, so the attached validator has something to report only in the empty case.
        /// </summary>
        [Description("Количество выбранных предметов")]
        [DirectMessageValidator]
        public virtual string SubjectsCount
        {
            get
            {
                return (this.ExpertsSubjects.Count == 0) ? "не выбрано ни одного предмета" : null;
            }
        }

        [Property("IsDeleted")]
        [Description("Эксперт удален из системы")]
        [NullValidator]
        public virtual bool IsDeleted { get; set; }

        [BelongsTo("SchoolID")]
        public virtual RbdSchools School { get; set; }

        /// <summary>
        /// For example, school code 12 with name "Lyceum" gives "12_Lyceum"; no school gives an
        /// empty string.
        /// </summary>
        public virtual string SchoolCodeName
        {
            get
            {
                return (School != null)
                    ? School.SchoolCode + "_" + School.SchoolName
                    : string.Empty;
            }
        }

        [Property]
        [NotOnlyDigitValidator]
        [Description("Основное место работы")]
        [SizeValidator(1, 255)]
        public virtual string NotSchoolJob { get; set; }

        /// <summary>
        /// True only when NotSchoolJob has non-blank text and a school is also set; the range rule
        /// demands false, so an expert may have a school or a separate main job but not both. A job
        /// of "  " with a school still counts as false, because trimming leaves length 0.
        /// </summary>
        [Description("Основное место работы")]
        [RangeValidator(false, ErrorMessage = "поле не должно быть заполнено, т.к. указана ОО")]
        public virtual bool MainAndMoreWorkExist
        {
            get { return (NotSchoolJob != null && NotSchoolJob.Trim().Length > 0 && School != null); }
        }

        [BelongsTo("GovernmentID")]
        public virtual RbdGovernments Government { get; set; }

        [Property("Qualification")]
        public virtual string Qualification { get; set; }

        [Property(NotNull = true)]
        public virtual bool InConflictCommission { get; set; }

        [BelongsTo("ExpertCategoryID")]
        public virtual RbdcExpertCategories ExpertCategory { get; set; }

        /// <summary>
        /// Has no mapping attribute, so the selection mark is held in memory only and never
        /// persisted.
        /// </summary>
        public virtual bool Choose { get; set; }
        #endregion Свойства

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the same Fio, Document, lists and referenced
        /// entities with the original.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// With a subject code, joins through ExpertsSubjects to Subject and matches SubjectCode;
        /// without one, returns every expert not flagged deleted.
        /// </summary>
        public static RbdExperts[] FindAll(int? subject)
        {
            if (subject.HasValue)
            {
                DetachedCriteria criteria = DetachedCriteria.
                    For<RbdExperts>()
                    .Add(Restrictions.Eq("IsDeleted", false))
                    .CreateCriteria("ExpertsSubjects")
                    .CreateCriteria("Subject")
                    .Add(Restrictions.Eq("SubjectCode", subject.Value));
                return FindAll(criteria);
            }

            return FindAll(Restrictions.Eq("IsDeleted", false));
        }

        /// <summary>
        /// Same as FindAll(subject), with the extra restriction that the expert's school id matches
        /// schoolId.
        /// </summary>
        public static RbdExperts[] FindBySchoolRelation(int? subject, Guid schoolId)
        {
            if (subject.HasValue)
            {
                DetachedCriteria criteria = DetachedCriteria.
                    For<RbdExperts>()
                    .Add(Restrictions.Eq("IsDeleted", false))
                    .Add(Restrictions.Eq("School.Id", schoolId))
                    .CreateCriteria("ExpertsSubjects")
                    .CreateCriteria("Subject")
                    .Add(Restrictions.Eq("SubjectCode", subject.Value));
                return FindAll(criteria);
            }

            return FindAll(Restrictions.Eq("IsDeleted", false), Restrictions.Eq("School.Id", schoolId));
        }
        /// <summary>
        /// The region restriction is added to the same criteria only when a region is given;
        /// otherwise all non-deleted experts are returned.
        /// </summary>
        public static RbdExperts[] FindAllWithoutDeleted(int? region)
        {
            var criteria = DetachedCriteria.For<RbdExperts>()
                .Add(Restrictions.Eq("IsDeleted", false));
            if (region.HasValue)
            {
                criteria.Add(Restrictions.Eq("Region", region.Value));
            }
            return FindAll(criteria);
        }

        public static RbdExperts[] FindBySchoolRelation(Guid schoolId)
        {
            return FindAll(Restrictions.Eq("IsDeleted", false), Restrictions.Eq("School.Id", schoolId));
        }

        /// <summary>
        /// HQL builds display text by joining surname, name and second name with spaces, and
        /// document type, series and number likewise, for deleted experts of one region only;
        /// AliasToBean fills DeletedObjectEntity properties by alias name, so aliases must match
        /// them.
        /// </summary>
        public static DeletedObjectEntity[] FindDeletedObjects(int region)
        {
            var query = new SimpleQuery<DeletedObjectEntity>(typeof(RbdExperts),
                @"
                select
					e.Id as Id, 
					e.Fio.Surname||' '||e.Fio.Name||' '||e.Fio.SecondName as ItemName, 
					e.ExpertCode as ItemCode,
					e.Document.DocumentType.DocumentTypeName||' '||e.Document.DocumentSeries||' '||e.Document.DocumentNumber as ItemData,
					e.UpdateDate as UpdateDate
                from RbdExperts as e
                where 
					e.IsDeleted = 1 " + " and e.Region = :region");
            query.SetParameter("region", region);

            query.SetResultTransformer(Transformers.AliasToBean(typeof(DeletedObjectEntity)));

            return query.Execute();
        }

        /// <summary>
        /// Проверка существует ли эксперт в РБД с заданным кодом экспертом и кодом региона
        /// </summary>
        public static bool Exists(int expertCode, int regionId)
        {
            // Deleted experts are ignored, so a deleted record never blocks a code check.
            return Exists(Restrictions.Eq("IsDeleted", false), Restrictions.Eq("ExpertCode", expertCode), Restrictions.Eq("Region", regionId));
        }

        #region IDeleteableItem Members

        /// <summary>
        /// Any value other than None sets IsDeleted; reading gives back only DeletedByUser or None,
        /// so which kind of deletion was set is not kept.
        /// </summary>
        public virtual DeleteType DeleteType
        {
            get { return IsDeleted ? DeleteType.DeletedByUser : DeleteType.None; }
            set { IsDeleted = value != DeleteType.None; }
        }

        /// <summary>
        /// Reports success without checks; the duplicate checks happen in TryRestore.
        /// </summary>
        public virtual List<RestoredInfo> CanRestore()
        {
            return RestoredInfo.SuccessfulOne(this);
        }

        /// <summary>
        /// Checks run before anything is saved: code duplicates within the current key's region
        /// first, so a record clashing on both code and document reports DublicateByCode; the
        /// document check is skipped when no document type is set, and excludes this expert's own
        /// id.
        /// </summary>
        public virtual List<RestoredInfo> TryRestore(DeleteType deleteType)
        {
            if (Exists(ExpertCode, Key.RegionCode))
            {
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByCode);
            }

            if (Document.DocumentType != null)
            {
                if (ExistsByPassport(Document.DocumentType.DocumentTypeCode, Document.DocumentSeries, Document.DocumentNumber, Id))
                {
                    return RestoredInfo.FailOne(this, RestoreResult.DublicateByDocument);
                }
            }
            // Only after both checks pass is the flag cleared and the row saved.
            IsDeleted = false;
            Save();
            return RestoredInfo.SuccessfulOne(this);
        }

        /// <summary>
        /// Loads the expert by id and deletes the row through ActiveRecord's Delete, unlike the
        /// flag set through DeleteType.
        /// </summary>
        public static void Remove(Guid id, DeleteType deleteType)
        {
            var expert = Find(id);
            expert.Delete();
        }

        #endregion IDeleteableItem Members

        public static int ExpertsCountInSchool(Guid schoolId)
        {
            // Plain SQL count over the table, excluding deleted rows.
            var query = new ScalarQuery<int>(typeof(RbdExperts), QueryLanguage.Sql,
                @"
				select count(*)
				from rbd_Experts
				WHERE SchoolID = :schoolId AND IsDeleted = 0
			");
            query.SetParameter("schoolId", schoolId);

            return query.Execute();
        }

        /// <summary>
        /// Проверяет существует ли в базе РБД хоть один эксперт с документом заданного типа.
        /// ИСКЛЮЧИТЬ ЭКСПЕРТА С ID, ПЕРЕДАННЫМ В ПАРАМЕТРЕ
        /// </summary>
        /// <param name="docType">Тип документа</param>
        /// <param name="series">Серия</param>
        /// <param name="number">Номер</param>
        /// <param name="id">ID эксперта для исключения</param>
        public static bool ExistsByPassport(int docType, string series, string number, Guid? id)
        {
            // All four conditions must match: live row, same document type code, series and
            // number.
            var conditions = new List<ICriterion>{
                Restrictions.Eq("IsDeleted", false),
                Restrictions.Eq("Document.DocumentType.DocumentTypeCode", docType),                
                Restrictions.Eq("Document.DocumentSeries", series),
                Restrictions.Eq("Document.DocumentNumber", number)
            };
            // Excluding the given id lets an expert being edited or restored avoid matching
            // itself; a null id checks against all live experts.
            if (id.HasValue)
            {
                conditions.Add(Restrictions.Not(Restrictions.Eq("Id", id)));
            }
            return Exists(conditions.ToArray());
        }

        public static int CountByMoyo(Guid moyoId)
        {
            // Joins to School and matches the school's government, so experts without a school, or
            // linked only through their own Government field, are not counted; deleted experts are
            // not filtered out here.
            var criteria = DetachedCriteria.For<RbdExperts>("this")
                                           .CreateCriteria("School")
                                           .Add(Restrictions.Eq("Government.Id", moyoId));
            return Count(criteria);
        }

        public static RbdExperts[] FindByMoyo(Guid moyoId)
        {
            var criteria = DetachedCriteria.For<RbdExperts>("this")
                                           .CreateCriteria("School")
                                           .Add(Restrictions.Eq("Government.Id", moyoId));
            return FindAll(criteria);
        }

        public static int CountByArea(Guid areaId)
        {
            // Counts through the school's Area; experts without a school are not counted.
            var criteria = DetachedCriteria.For<RbdExperts>("this")
                                           .CreateCriteria("School")
                                           .Add(Restrictions.Eq("Area.Id", areaId));
            return Count(criteria);
        }
        public override string ToString()
        {
            // Text form is just the name, as formatted by Fio.
            return Fio.ToString();
        }

        public static RbdExpertsNull NullObject
        {
            get
            {
                // Returns the RbdExpertsNull instance obtained through AsSingleton.
                return AsSingleton<RbdExpertsNull>();
            }
        }

        /// <summary>
        /// Shared SELECT whose {0} callers fill with a WHERE condition through string.Format;
        /// boolean columns are cast to integers under *Property aliases, and the left joins keep
        /// experts lacking an education kind or type, giving null codes.
        /// </summary>
        private const string FindDtoAll_Query = @"SELECT 
                   e.ExpertID as DtoID
                  ,e.REGION as REGION
                  ,e.ExpertCode as ExpertCode
                  ,e.Surname
                  ,e.Name
                  ,e.SecondName
                  ,e.DocumentSeries
                  ,e.DocumentNumber
                  ,e.DocumentTypeCode
                  ,CAST(e.Sex AS INTEGER) as SexProperty
                  ,e.EduTypeFK as EducationType
                  ,e.EduKindFK as EducationKind
                  ,e.Seniority
                  ,e.PrecedingYear
                  ,e.BirthYear
                  ,CAST(e.IsDeleted AS INTEGER) as IsDeletedProperty
                  ,e.Positions as PositionProperty
                  ,e.SchoolID as School
                  ,e.GovernmentID as Government
                  ,e.NotSchoolJob
                  ,CAST(e.ThirdVerifyAcc AS INTEGER) as ThirdVerifyAccProperty
                  ,e.CreateDate
                  ,e.UpdateDate
                  ,ek.EduKindCode as EducationKindCode
                  ,et.EduTypeCode as EducationTypeCode
                  ,e.Qualification AS Qualification
                  ,CAST(e.InConflictCommission AS INTEGER) as InConflictCommissionProperty
                  ,ExpertCategoryID AS ExpertCategory  
                FROM rbd_Experts e
                   LEFT JOIN rbdc_EducationKinds ek ON ek.EduKindID = e.EduKindFK
                   LEFT JOIN rbdc_EducationTypes et ON et.EduTypeID = e.EduTypeFK
              WHERE {0}";
        

        public static IEnumerable<Guid> GetAllIds()
        {
            // Returns every id in the table, deleted rows included.
            var query = new SimpleQuery<Guid>(typeof(RbdExperts), QueryLanguage.Sql, @"SELECT ExpertID FROM rbd_Experts");
            return query.Execute();
        }

        /// <summary>
        /// Picks the id set by the scope checked in order: the IsValnoren scope gets all ids, a
        /// government scope gets experts tied to it directly or through their school, a school
        /// scope gets that school's experts, and any other scope gets an empty sequence.
        /// </summary>
        public static IEnumerable<Guid> GetAllMineIds()
        {   
            if (Key.IsValnoren)
            {   //все школы
                return GetAllIds();
            }

            if(Key.IsMoyo)
            {
                // A HashSet merges both government queries, so an expert matched both by its own
                // GovernmentID and through its school appears once.
                var expertIds = new HashSet<Guid>();

                expertIds.UnionWith(ActiveRecordExtensions.FindByQuery<Guid, RbdStationWorkers>(@"SELECT ExpertID FROM rbd_Experts WHERE GovernmentID = :governmentId", false, new KeyValuePair<string, object>("governmentId", Key.MOYOId)));
                expertIds.UnionWith(ActiveRecordExtensions.FindByQuery<Guid, RbdStationWorkers>(@"SELECT e.ExpertID 
                      FROM rbd_Experts e JOIN rbd_Schools s ON s.SchoolID = e.SchoolID
                      WHERE s.GovernmentID = :governmentId", false, new KeyValuePair<string, object>("governmentId", Key.MOYOId)));

                return expertIds;
            }

            if (Key.IsSchool)
            {
                return ActiveRecordExtensions.FindByQuery<Guid, RbdStationWorkers>(@"SELECT ExpertID FROM rbd_Experts WHERE SchoolID = :schoolId", false, new KeyValuePair<string, object>("schoolId", Key.OYId));
            }

            return Enumerable.Empty<Guid>();
        }

        /// <summary>
        /// Resolved from the container on every access; nothing is cached here.
        /// </summary>
        protected static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Поиск экспертов по списку идентификаторов
        /// </summary>
        /// <param name="expertsIds">Список экспертов</param>
        /// <returns>Найденные записи</returns>
        public static HashSet<ExpertsDto> FindDtoAllByExperts(IEnumerable<Guid> expertsIds)
        {
            var expertsList = new HashSet<ExpertsDto>();
            // An empty id list returns an empty set without running any query.
            if (!expertsIds.Any())
                return expertsList;
            // The template's condition becomes "ExpertID IN (:ids)" and FindHugeData supplies the
            // ids for :ids; the HashSet drops DTOs that compare equal.
            expertsList.UnionWith(ActiveRecordExtensions.FindHugeData<ExpertsDto, RbdExperts, Guid>(expertsIds, string.Format(FindDtoAll_Query, "ExpertID IN (:ids)")));
            return expertsList;
        }

        public static HashSet<ExpertsDto> FindDtoAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            var expertsList = new HashSet<ExpertsDto>();
            if (!schoolsIds.Any())
                return expertsList;
            // Same as the id loader, but matches experts by school id, so schools without experts
            // add nothing.
            expertsList.UnionWith(ActiveRecordExtensions.FindHugeData<ExpertsDto, RbdExperts, Guid>(schoolsIds, string.Format(FindDtoAll_Query, "e.SchoolID IN (:ids)")));
            return expertsList;
        }

        [Obsolete]
        public static ExpertsDto[] FindDtoAllByRegion(int regionId)
        {
            var expertsList = new HashSet<ExpertsDto>();
            // Formats twice: the first call puts "e.REGION = {0}" into the template, the second
            // replaces that new {0}; for regionId 77 the query ends "WHERE e.REGION = 77".
            expertsList.UnionWith(ActiveRecordExtensions.FindByQuery<ExpertsDto, RbdExperts>(
                string.Format(string.Format(FindDtoAll_Query, "e.REGION = {0}"), regionId)));
            return expertsList.ToArray();
        }
    }
}
