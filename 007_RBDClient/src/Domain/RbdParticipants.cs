/*
 * Maps one participant row of rbd_Participants with Castle ActiveRecord over NHibernate, and
 * gathers every query the client runs about participants. Instance members hold the mapped
 * columns, the nested name and document, and child collections (exams, school links, properties,
 * documents). Key/value rows in Properties surface as typed flags such as Blocked or Disability,
 * and setting those flags writes the rows to the database at once. Static members build HQL, SQL
 * or criteria queries for lookups, counts, planning matrices, lock checks and bulk delete-type
 * updates. Optional filters are added as text fragments, and each fragment is paired with a
 * SetParameter call under the same condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using DevExpress.XtraEditors.DXErrorProvider;
using TORNETOR.Client.Components;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using NHibernate.Type;
using RBD.Client.Common;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Components;
using RBD.Client.Domain.Answers;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Consolidation.Appeals;
using RBD.Client.Domain.Consolidation.MarksQueries;
using RBD.Client.Domain.Nested;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.Services;
using RBD.Client.Dto.Attributes;
using RBD.Client.Forms.Controls.MVP;
using ParticipantExecutor = RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Client.Forms.Controls.Planning.FilterControls;
using RBD.Client.Forms.Controls.Planning.FilterControls.MVP;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Services.ValidateChecker;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Fbs;
using Logger = RBD.Client.Components.Logger;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;

namespace RBD.Client.Domain
{
    using Iesi.Collections.Generic;
    [Serializable]
    [DtoClassAttribute(typeof(ParticipantsDto))]
    [Description("Участник")]
    [ActiveRecordAttribute("rbd_Participants", Lazy = true)]
    public partial class RbdParticipants : BaseGuidCreateDate<RbdParticipants>, IChooseExtension, ICloneable, IDeletableItem, IPeople, IDXDataErrorInfo
    {
        /// <summary>
        /// Shared SELECT for ParticipantsDto rows, with a single {0} slot for the WHERE condition
        /// that the FindDto* methods fill. The aliases must match ParticipantsDto property names.
        /// Enum-like columns are cast to INTEGER for the *Property fields. The inner joins to
        /// category, registration school and citizenship drop any participant that lacks one of
        /// them.
        /// </summary>
        public const string FindDtoAll_Query = @"SELECT 
                   p.ParticipantID as DtoID
                  ,p.Region as Region
                  ,p.ParticipantCode as ParticipantCode
                  ,p.Surname as Surname
                  ,p.Name as Name
                  ,p.SecondName as SecondName
                  ,p.DocumentSeries as DocumentSeries
                  ,p.DocumentNumber as DocumentNumber
                  ,p.DocumentTypeCode as DocumentTypeCode
                  ,CAST(p.Sex AS INTEGER) as SexProperty
                  ,CAST(p.Gia AS INTEGER) as GiaProperty
                  ,CAST(p.GiaAccept AS INTEGER) as GiaAcceptProperty
                  ,p.pClass as PClass
                  ,p.BirthDay as BirthDay
                  ,p.Reserve1
                  ,p.Reserve2
                  ,CAST(p.DeleteType AS INTEGER) as DeleteTypeProperty
                  ,CAST(p.LimitPotencial AS INTEGER) as LimitPotencialProperty
                  ,p.ParticipantDouble as ParticipantDouble
                  ,p.FinishRegion as FinishRegion
                  ,p.ParticipantCategoryFK as ParticipantCategory
                  ,p.SchoolRegistration
                  ,p.SchoolOutcoming
                  ,p.Study
                  ,p.CitizenshipID as Citizenship
                  ,csh.CitizenshipCode AS CitizenshipCode
                  ,p.CreateDate
                  ,p.UpdateDate
                  ,pc.CategoryCode as ParticipantCategoryCode
                  ,p.SchoolOutcomingName as SchoolOutcomingName
                FROM rbd_Participants p
                    JOIN rbdc_ParticipantCategories pc ON p.ParticipantCategoryFK = pc.CategoryID
                    JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                    JOIN rbdc_Citizenship csh ON csh.CitizenshipID = p.CitizenshipID
                WHERE {0}";

        /// <summary>
        /// Ids of participants that have a seat record in rbd_ParticipantsExamPStation or in
        /// orl_ParticipantsExamPStation. The same {0} WHERE text is put into both UNION branches,
        /// so a filter has to use only the aliases pe, se and e, which both branches define. An
        /// empty {0} returns every seated participant.
        /// </summary>
        private const string ParticipantInSeating_query = @"
            SELECT DISTINCT 
                pe.ParticipantID
            FROM rbd_StationsExams se
                JOIN rbd_ParticipantsExamPStation peps ON se.StationsExamsID = peps.StationsExamsID
                join rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
                join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
                join dat_Exams e on e.examGlobalId = se.examGlobalId
            {0}            
            union
            SELECT DISTINCT 
                pe.ParticipantID
            FROM rbd_StationsExams se
                JOIN orl_ParticipantsExamPStation peps ON se.StationsExamsID = peps.StationsExamsID
                join rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
                join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
                join dat_Exams e on e.examGlobalId = se.examGlobalId
            {0}";

        /// <summary>
        /// Ids of participants that have rows in res_HumanTests or sht_Sheets_R. {0} filters the
        /// first branch through alias ht, and {1} filters the second through alias sr. The outer
        /// DISTINCT merges ids found in both. Empty fragments return every participant with any
        /// such row.
        /// </summary>
        private const string ParticipantHasBlanks_query = @"
            SELECT DISTINCT 
                t.ParticipantFK
            FROM (
            SELECT 
                ht.ParticipantFK
            FROM res_HumanTests ht
                {0}
            UNION ALL
            SELECT 
                sr.ParticipantID
            FROM sht_Sheets_R sr
                {1}) AS t";

        /// <summary>
        /// Ids of participants whose exam is placed on a station exam with LockOnStation = 1. {0}
        /// is appended after that condition, so any filter must begin with AND.
        /// </summary>
        private const string ParticipantExportedToPPE_query = @"
            SELECT DISTINCT 
                pe.ParticipantID
            FROM rbd_StationsExams se
                join rbd_ParticipantsExamsOnStation ppe on ppe.StationsExamsID = se.StationsExamsID
                join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = ppe.ParticipantsExamsID
            WHERE se.LockOnStation = 1 {0}";

        private string _pClass;

        /// <summary>
        /// Defaults for a participant created in the client: empty child collections, empty name
        /// and document, class "11", Gia11, RF citizenship, and a birthday of January 1 seventeen
        /// years before the current year. Id is not set here.
        /// </summary>
        public RbdParticipants()
        {
            SchoolParticipants = new HashedSet<RbdSchoolParticipant>();
            ParticipantsSubjects = new HashedSet<RbdParticipantsSubject>();
            ParticipantsProfilingSubjects = new HashedSet<RbdParticipantsProfilingSubject>();
            ParticipantsExams = new List<RbdParticipantsExams>();
            Fio = new Fio();
            Document = new Document();
            Properties = new HashedSet<RbdParticipantProperties>();
            Documents = new HashedSet<RbdParticipantDocuments>();
            // Goes through the PClass setter, so the value is stored upper-cased.
            PClass = "11";
            LimitPotencial = LimitPotencial.None;
            GiaAccept = GiaAccept.None;
            Gia = Gia.Gia11;
            BirthDay = new DateTime(DateTime.Today.Year - 17, 1, 1);
            Citizenship = RbdcCitizenship.Rf;
            // Takes the category row whose key is 1. TryFind gives null if no such row exists, and
            // the NotNull mapping of ParticipantCategory then rejects saving until it is set.
            ParticipantCategory = RbdcParticipantCategories.TryFind(1);
            CreateDate = DateTimeService.Now;
        }

        /// <summary>
        /// Builds a light instance from separate values. Only SchoolParticipants of the collections
        /// is created here. Properties, ParticipantsExams and the other sets stay null until
        /// assigned, so members such as the flag properties cannot be used on such an instance
        /// before that.
        /// </summary>
        public RbdParticipants(Guid ParticipantID, string ParticipantCode, string PClass, string Surname,
                               string Name, string SecondName, string DocumentSeries, string DocumentNumber,
                               Gender Sex, DateTime BirthDay, LimitPotencial LimitPotencial, DeleteType DeleteType)
        {
            Fio = new Fio();
            Document = new Document();
            Id = ParticipantID;
            this.ParticipantCode = ParticipantCode;
            // Assigns the field directly, skipping the PClass setter, so the class text is kept
            // exactly as given and not upper-cased.
            _pClass = PClass;
            Fio.Surname = Surname;
            Fio.Name = Name;
            Fio.SecondName = SecondName;
            this.Sex = Sex;
            this.BirthDay = BirthDay;
            this.LimitPotencial = LimitPotencial;
            this.DeleteType = DeleteType;
            SchoolParticipants = new HashedSet<RbdSchoolParticipant>();
        }

        /// <summary>
        /// Wraps a known id with an empty name and document. As with the previous constructor, only
        /// SchoolParticipants is created.
        /// </summary>
        public RbdParticipants(Guid ParticipantID)
        {
            Id = ParticipantID;
            Fio = new Fio();
            Document = new Document();
            SchoolParticipants = new HashedSet<RbdSchoolParticipant>();
        }

        /// <summary>
        /// Not mapped to a column. FindEntityCard fills it with the registration school's code for
        /// display.
        /// </summary>
        public virtual int SchoolCodes { get; set; }
        public virtual int DublicatesCount { get; set; }
        /// <summary>
        /// Not mapped. DeleteTypeName reads it to choose its text, so whoever lists participants
        /// has to set it.
        /// </summary>
        public virtual LockStatusType LockStatusCode { get; set; }
        public virtual string DeleteTypeName
        {
            get
            {
                if (DeleteType == DeleteType.NoSecondWave)
                    return DeleteType.NoSecondWave.GetDescription();
                if (DeleteType == DeleteType.None)
                    return "";

                switch (LockStatusCode)
                {
                    case LockStatusType.Local:
                        return DeleteType.GetDescription();
                    case LockStatusType.Server:
                        return LockStatusType.Server.GetDescription();
                    default:
                        return "";
                }
            }
        }

        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ParticipantID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Self-reference to the participant this row duplicates. It is set by ConvertToDublicate
        /// and cleared by RestoreDouble, and it is queried by FindDoubles, GetDuplicates and
        /// FindAllMainIds. Null means the row is not marked as someone's double.
        /// </summary>
        [BelongsToAttribute("ParticipantDouble", Lazy = FetchWhen.Immediate)]
        public virtual RbdParticipants ParticipantDouble { get; set; }

        [PropertyAttribute]
        public virtual string ParticipantCode { get; set; }

        [NestedAttribute]
        [Description("ФИО участника")]
        public virtual Fio Fio { get; set; }

        [NestedAttribute]
        [NullValidator]
        [Description("Документ участника")]
        public virtual Document Document { get; set; }

        [PropertyAttribute(NotNull = true)]
        public virtual Gender? Sex { get; set; }

        [PropertyAttribute(NotNull = true)]
        public virtual Gia Gia { get; set; }

        /// <summary>
        /// Display text of the Gia enum value, taken from its description.
        /// </summary>
        public virtual string GiaFormName
        {
            get
            {
                return Gia.GetDescription();
            }
        }

        [PropertyAttribute(NotNull = true)]
        public virtual GiaAccept GiaAccept { get; set; }

        /// <summary>
        /// Stored upper-cased so class names compare the same regardless of input case. For example
        /// "11a" is kept as "11A", and null passes through as null.
        /// </summary>
        [PropertyAttribute(Column = "pClass", NotNull = true)]
        public virtual string PClass
        {
            get { return _pClass; }
            set { _pClass = value != null ? value.ToUpper() : null; }
        }

        [PropertyAttribute(Column = "BirthDay", NotNull = true)]
        public virtual DateTime BirthDay { get; set; }

        [PropertyAttribute(Column = "LimitPotencial", NotNull = true)]
        public virtual LimitPotencial LimitPotencial { get; set; }

        [BelongsToAttribute("FinishRegion", Lazy = FetchWhen.Immediate)]
        public virtual RbdRegions FinishRegion { get; set; }

        [BelongsToAttribute("ParticipantCategoryFK", NotNull = true, Lazy = FetchWhen.Immediate)]
        public virtual RbdcParticipantCategories ParticipantCategory { get; set; }

        [PropertyAttribute]
        public virtual DeleteType DeleteType { get; set; }

        [BelongsToAttribute("CitizenshipID", NotNull = true, Lazy = FetchWhen.Immediate)]
        public virtual RbdcCitizenship Citizenship { get; set; }

        public virtual string Reserve1 { get; set; }

        public virtual string Reserve2 { get; set; }

        /// <summary>
        /// Inverse set: the child rows own the foreign key. Because of AllDeleteOrphan, a child
        /// removed from the set is deleted at the next flush.
        /// </summary>
        [HasManyAttribute(Table = "rbd_ParticipantsSubject", ColumnKey = "ParticipantID",
            Cascade = ManyRelationCascadeEnum.AllDeleteOrphan, Lazy = true, Inverse = true, Cache = CacheEnum.Undefined)]
        public virtual ISet<RbdParticipantsSubject> ParticipantsSubjects { get; set; }

        [HasManyAttribute(Table = "rbd_ParticipantsProfSubject", ColumnKey = "ParticipantID",
            Cascade = ManyRelationCascadeEnum.AllDeleteOrphan, Lazy = true, Inverse = true, Cache = CacheEnum.Undefined)]
        public virtual ISet<RbdParticipantsProfilingSubject> ParticipantsProfilingSubjects { get; set; }

        /// <summary>
        /// Ordered list rather than a set. AddExam and UnregisterExam keep it in step with the
        /// database themselves.
        /// </summary>
        [HasManyAttribute(Table = "rbd_ParticipantsExams", ColumnKey = "ParticipantID",
            Cascade = ManyRelationCascadeEnum.AllDeleteOrphan, Lazy = true, Inverse = true)]
        public virtual IList<RbdParticipantsExams> ParticipantsExams { get; set; }

        [BelongsToAttribute("SchoolRegistration", NotNull = true)]
        public virtual RbdSchools SchoolRegistration { get; set; }

        [BelongsToAttribute("SchoolOutcoming")]
        public virtual RbdSchools SchoolOutcoming { get; set; }

        [PropertyAttribute("SchoolOutcomingName")]
        public virtual string SchoolOutcomingName { get; set; }

        [BelongsToAttribute("Study")]
        public virtual RbdcStudy Study { get; set; }

        /// <summary>
        /// Links to every school the participant is attached to, besides SchoolRegistration.
        /// Removing a link from the set deletes it through the orphan cascade.
        /// UpdateSchoolParticipants relies on this.
        /// </summary>
        [HasManyAttribute(Table = "rbd_SchoolParticipant", ColumnKey = "ParticipantID",
           Cascade = ManyRelationCascadeEnum.AllDeleteOrphan, Lazy = true, Inverse = true)]
        public virtual ISet<RbdSchoolParticipant> SchoolParticipants { get; set; }

        /// <summary>
        /// Adds one link per school, in the order given. Each link is inserted immediately, as in
        /// the single-school overload.
        /// </summary>
        public virtual void AddSchoolParticipant(IEnumerable<RbdSchools> schools)
        {
            foreach (var school in schools)
                AddSchoolParticipant(school);
        }

        /// <summary>
        /// Creates the link row in the database before adding it to the set, so the link exists
        /// even if the participant is never saved again. Nothing checks for an existing link to the
        /// same school; UpdateSchoolParticipants filters those out beforehand.
        /// </summary>
        public virtual void AddSchoolParticipant(RbdSchools school)
        {
            var sp = new RbdSchoolParticipant
                         {
                             Id = Guid.NewGuid(),
                             Participant = this,
                             School = school
                         };
            sp.Create();
            SchoolParticipants.Add(sp);
        }

        /// <summary>
        /// Коллекция свойств учатсника
        /// </summary>
        [HasManyAttribute(Table = "rbd_ParticipantProperties", ColumnKey = "ParticipantID",
            Cascade = ManyRelationCascadeEnum.All, Lazy = true, Inverse = true)]
        public virtual ISet<RbdParticipantProperties> Properties { get; set; }

        /// <summary>
        /// Cascade All without orphan deletion. A row taken out of this set, or out of Properties,
        /// is not deleted by NHibernate. This is why RemoveProperty calls Delete itself.
        /// </summary>
        [HasManyAttribute(Table = "rbd_ParticipantDocuments", ColumnKey = "ParticipantID",
            Cascade = ManyRelationCascadeEnum.All, Lazy = true, Inverse = true)]
        public virtual ISet<RbdParticipantDocuments> Documents { get; set; }

        // The grid's exam count: the extra info that UpdateExamCount puts on the listed rows.
        public virtual string ExamCount { get { return DopInfo != null ? DopInfo.ExamCount.ToString() : null; } }
        /// <summary>
        /// Not mapped. It is a display value that callers fill.
        /// </summary>
        public virtual int GovernmentCode { get; set; }
        /// <summary>
        /// Not mapped. GetPropertyError keys its subject-count checks on this property's name, but
        /// reads the counts from DopInfo.
        /// </summary>
        public virtual string SubjectCount { get; set; }
        /// <summary>
        /// Дополнительная информация об участнике
        /// </summary>
        public virtual ParticipanDopInfo DopInfo { get; set; }

        /// <summary>
        /// Constant false for real participants. NullObject is the place where a different answer
        /// would come from.
        /// </summary>
        public virtual bool NotParticipant
        {
            get
            {
                return false;
            }
        }

        public virtual Dictionary<int, string> rbdmarks { get; set; }

        public virtual Dictionary<int, string> marks { get; set; }

        /// <summary>
        /// Resolved from the Windsor container on every access. ExecuteNative uses its Session to
        /// run native SQL inside the current transaction scope.
        /// </summary>
        private static NHSessionFactory SessionFactory
        {
            get { return WinsdorContainer.GetContainer.Resolve<NHSessionFactory>(); }
        }

        #region IChooseExtension

        /// <summary>
        /// Selection mark used by choosing lists. It is not mapped.
        /// </summary>
        public virtual bool Choose { get; set; }

        #endregion

        #region блокировка участника

        /// <summary>
        /// True when a property row of type IsBlocked exists, whatever its Value text.
        /// </summary>
        public virtual bool Blocked
        {
            get { return GetProperty(ParticipantPropopertyType.IsBlocked) != null; }
        }

        /// <summary>
        /// Blocking and releasing go through ParticipantExecutor.ParticipantsBlock with a
        /// one-element id set. The reason text is only passed when blocking.
        /// </summary>
        public static void SetBlock(Guid Id, string reason, bool blocked)
        {
            if (blocked)
                ParticipantExecutor.ParticipantsBlock.Block(reason, new HashSet<Guid>{Id});
            else
                ParticipantExecutor.ParticipantsBlock.Release(new HashSet<Guid> { Id });
        }

        /// <summary>
        /// Parses the stored BlockingDateTime text. If there is no row, the result is null. If a
        /// row's text does not parse, TryParse leaves the result as default(DateTime), and that
        /// value is returned instead of null.
        /// </summary>
        public virtual DateTime? BlockedDate
        {
            get
            {
                var prop = GetProperty(ParticipantPropopertyType.BlockingDateTime);
                if (prop == null) return null;

                DateTime result;
                DateTime.TryParse(prop.Value, out result);
                return result;
            }
        }

        /// <summary>
        /// Missing reason reads as an empty string. Setting a null or empty reason removes the row
        /// through the object overload of SetPropertyValue.
        /// </summary>
        public virtual string BlockedReason
        {
            get
            {
                var prop = GetProperty(ParticipantPropopertyType.BlockingTextID);
                return prop != null ? prop.Value : string.Empty;
            }
            set { SetPropertyValue(ParticipantPropopertyType.BlockingTextID, value); }
        }

        #endregion

        #region флаги свойств

        /// <summary>
        /// Each flag follows the same pattern. True stores a row with Value "1", false removes the
        /// row, and the getter is true only for the exact text "1". Example: HasValidTest = true
        /// creates or updates the VerifiedHumanAttempt row with "1", and HasValidTest = false
        /// deletes that row. All of these writes hit the database immediately.
        /// </summary>
        public virtual bool HasValidTest
        {
            get { return GetPropertyValue(ParticipantPropopertyType.VerifiedHumanAttempt) == "1"; }
            set { SetPropertyValue(ParticipantPropopertyType.VerifiedHumanAttempt, value); }
        }

        public virtual bool GiaAllowed
        {
            get { return GetPropertyValue(ParticipantPropopertyType.GiaAllowed) == "1"; }
            set { SetPropertyValue(ParticipantPropopertyType.GiaAllowed, value); }
        }

        public virtual bool FormationForeignState
        {
            get { return GetPropertyValue(ParticipantPropopertyType.ForeignState) == "1"; }
            set { SetPropertyValue(ParticipantPropopertyType.ForeignState, value); }
        }

        public virtual bool ClosedEducation
        {
            get { return GetPropertyValue(ParticipantPropopertyType.SpecialCondition) == "1"; }
            set { SetPropertyValue(ParticipantPropopertyType.SpecialCondition, value); }
        }

        public virtual bool Disability
        {
            get { return GetPropertyValue(ParticipantPropopertyType.Disability) == "1"; }
            set { SetPropertyValue(ParticipantPropopertyType.Disability, value); }
        }

        public virtual bool Refugee
        {
            get { return GetPropertyValue(ParticipantPropopertyType.Refugee) == "1"; }
            set { SetPropertyValue(ParticipantPropopertyType.Refugee, value); }
        }

        /// <summary>
        /// Free text kept as a property row. An empty value removes the row, so SnilsNumber reads
        /// back as "" rather than null.
        /// </summary>
        public virtual string SnilsNumber
        {
            get { return GetPropertyValue(ParticipantPropopertyType.SnilsNumber); }
            set { SetPropertyValue(ParticipantPropopertyType.SnilsNumber, value); }
        }

        public virtual string Comment
        {
            get { return GetPropertyValue(ParticipantPropopertyType.Comment); }
            set { SetPropertyValue(ParticipantPropopertyType.Comment, value); }
        }

        public virtual bool TwoSubjects
        {
            get { return GetPropertyValue(ParticipantPropopertyType.TwoSubjects) == "1"; }
            set { SetPropertyValue(ParticipantPropopertyType.TwoSubjects, value); }
        }

        /// <summary>
        /// Searches only the loaded Properties set, not the database. It returns the first row of
        /// the given type, or null.
        /// </summary>
        private RbdParticipantProperties GetProperty(ParticipantPropopertyType propopertyType)
        {
            return Properties.FirstOrDefault(x => x.ParticipantPropoperty == propopertyType);
        }

        /// <summary>
        /// Same lookup as GetProperty, but it returns the row's Value text, or "" when no row
        /// exists.
        /// </summary>
        private string GetPropertyValue(ParticipantPropopertyType propopertyType)
        {
            var obj = Properties.FirstOrDefault(x => x.ParticipantPropoperty == propopertyType);
            return obj != null ? obj.Value : string.Empty;
        }

        /// <summary>
        /// Takes the row out of the set and then deletes it explicitly, because the All cascade on
        /// Properties does not delete orphans. Without Delete, the row would stay in
        /// rbd_ParticipantProperties.
        /// </summary>
        private void RemoveProperty(ParticipantPropopertyType propopertyType)
        {
            var obj = GetProperty(propopertyType);
            if (obj != null)
            {
                Properties.Remove(obj);
                obj.Delete();
            }
        }

        /// <summary>
        /// True goes through the object overload with the text "1". False only removes an existing
        /// row, so clearing a flag that was never set does nothing.
        /// </summary>
        private void SetPropertyValue(ParticipantPropopertyType propopertyType, bool value)
        {
            if (value)
            {
                SetPropertyValue(propopertyType, "1");
            }
            else
            {
                var obj = GetProperty(propopertyType);
                if (obj != null)
                {
                    RemoveProperty(propopertyType);
                }
            }
        }

        /// <summary>
        /// Finds the existing row with RbdParticipantProperties.FindAll(Id, type), a database
        /// lookup, rather than in Properties. Removal, however, goes through RemoveProperty, which
        /// works on the loaded set. Non-empty values update and save the found row, or create a new
        /// row when there is none. Values are stored as their ToString text.
        /// </summary>
        private void SetPropertyValue(ParticipantPropopertyType propopertyType, object value)
        {
            var collection = RbdParticipantProperties.FindAll(Id, propopertyType);
            var prop = collection.FirstOrDefault();
            // A null, empty or null-text value removes the property, so blank text is never stored.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                if (prop != null) RemoveProperty(propopertyType);
            }
            else if (prop != null)
            {
                prop.Value = value.ToString();
                prop.Save();
            }
            else
                CreateProperty(propopertyType, value);
        }

        /// <summary>
        /// Builds the row with a fresh Guid, then refuses with ApplicationException if the
        /// participant itself is still new. The property row's foreign key needs an existing
        /// participant. Once created, the row is added to Properties so later reads see it without
        /// reloading.
        /// </summary>
        private void CreateProperty(ParticipantPropopertyType propopertyType, object value)
        {
            var prop = new RbdParticipantProperties
                           {
                               Id = Guid.NewGuid(),
                               Participant = this,
                               ParticipantPropoperty = propopertyType,
                               Value = value.ToString()
                           };
            if (this.IsNew)
            {
                throw new ApplicationException("Попытка сохранить параметр участника, для ещё не существующего в бд участника");
            }
            prop.Create();
            Properties.Add(prop);
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Shallow copy: the clone shares the same Fio, Document and child collections with the
        /// original, so changing them through one object affects the other.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        #region query

        /// <summary>
        /// Выборка участников расширенная указанием ОУ и пунктов. Простая выборка участников
        /// </summary>
        /// <param name="regionNumber">Код региона</param>
        /// <param name="moyoNumber">Код МОЮО</param>
        /// <param name="oyNumber">Код ОУ</param>
        public static RbdParticipants[] FindAll(int? regionNumber, Guid? moyoNumber, Guid? oyNumber)
        {
            // The page size of 0 means no row limit in the five-argument overload.
            return FindAll(regionNumber, moyoNumber, oyNumber, null, 0);
        }

        /// <summary>
        /// Выборка участников расширенная указанием ОУ и пунктов. Простая выборка участников. SQLbased no Front-ends
        /// </summary>
        /// <param name="regionNumber">Код региона</param>
        /// <param name="moyoNumber">Код МОЮО</param>
        /// <param name="oyNumber">Код ОУ</param>
        /// <param name="pageSize"> колличество записей</param>
        /// <returns></returns>
        public static RbdParticipants[] FindAll(int? regionNumber, Guid? moyoNumber, Guid? oyNumber, int pageSize)
        {
            return FindAll(regionNumber, moyoNumber, oyNumber, null, pageSize);
        }

        public static RbdParticipants[] FindAll(int? regionNumber, Guid? moyoNumber, Guid? oyNumber, Guid? areaId)
        {
            return FindAll(regionNumber, moyoNumber, oyNumber, areaId, 0);
        }

        /// <summary>
        /// Matches only codes equal to the empty string. Rows with a null ParticipantCode are not
        /// returned. CorrectAuthCodeByAppAlgorithm covers null, empty and "0".
        /// </summary>
        public static RbdParticipants[] FindAllWithoutCode()
        {
            var criteria = new List<ICriterion>
                               {
                                   Restrictions.Eq("ParticipantCode", string.Empty)
                               };
            return FindAll(criteria.ToArray());
        }

        /// <summary>
        /// Flat list of live participants with their government, area and school codes and an exam
        /// count, for the control screens. The cast columns turn numeric codes into text for
        /// ParticipantControlItem. A4's LEFT JOIN leaves ExamsCount null for participants without
        /// counted exams.
        /// </summary>
        public static ParticipantControlItem[] FindAll(Guid? governmentId, Guid? areaId, Guid? schoolId, int? region)
        {
            // The region fragment {3} is placed twice. In the exam-count subquery, S is the
            // rbd_ParticipantsExams alias. In the outer WHERE, S is rbd_Schools. The other three
            // fragments apply only to the outer school join.
            SimpleQuery<ParticipantControlItem> q = new SimpleQuery<ParticipantControlItem>(typeof(RbdParticipants), QueryLanguage.Sql,
                string.Format(@"
                select 
                    G.GovernmentID as GovernmentId,
                    cast(G.GovernmentCode as varchar(100)) as GovernmentCode,
                    G.GovernmentName as GovernmentName,

                    A.AreaID as AreaId,
                    cast(A.AreaCode as varchar(100)) as AreaCode,
                    A.AreaName as AreaName,

                    S.SchoolID as SchoolId,
                    cast(S.SchoolCode as varchar(100)) as SchoolCode,
                    S.SchoolName as SchoolName,

                    P.ParticipantID as ParticipantId,
                    ParticipantCode,
                    P.Surname as Surname,
                    P.Name as Name,
                    P.SecondName as SecondName,
                    P.DocumentSeries as DocumentSeries,
                    P.DocumentNumber as DocumentNumber,
                    P.DocumentTypeCode as DocumentTypeCode,
                    P.PClass as RoomName,
                    P.ParticipantCategoryFK as CategoryId,
                    A1.ExamsCount as ExamsCount,
                    P.SchoolOutcoming as SchoolOutcomingId,
                    P.Gia
                from 
	                rbd_Participants P
                    inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                    inner join rbd_Areas A on A.AreaID = S.AreaFK
                    left join (
    	                        select
        	                        S.ParticipantID,
                                    count(*) as ExamsCount
                                from rbd_ParticipantsExams S
                                LEFT    JOIN dat_Exams e ON s.ExamGlobalID = e.ExamGlobalID 
                                LEFT    JOIN dat_Subjects sub ON sub.SubjectCode = e.SubjectCode
                                where 
                                    " + SqlHelper.NotOpusSubjects("sub") + @"{3}
                                group by
        	                        S.ParticipantID
                            ) A1 on A1.ParticipantID = P.ParticipantID
                where 
                    P.DeleteType = 0 and S.DeleteType = 0 {0} {1} {2} {3}
                ", governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty,
                                              areaId.HasValue ? " and S.AreaFK = :areaId " : string.Empty,
                                              schoolId.HasValue ? " and S.SchoolID = :schoolId " : string.Empty,
                                              region.HasValue
                                                ? " and S.REGION = :region "
                                                : string.Empty
                                 ));

            // Each SetParameter is guarded by the same HasValue test as its fragment. NHibernate
            // fails on a named parameter that is set but missing from the text, or present but
            // never set, so the pairs must change together.
            if (governmentId.HasValue)
            {
                q.SetParameter("governmentId",governmentId.Value);
            }

            if (areaId.HasValue)
            {
                q.SetParameter("areaId", areaId.Value);
            }

            if (schoolId.HasValue)
            {
                q.SetParameter("schoolId", schoolId.Value);
            }

            if (region.HasValue)
            {
                q.SetParameter("region", region.Value);
            }

            // AliasToBean fills ParticipantControlItem by matching each column alias to a property
            // name. A renamed alias has to be renamed on the item too.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantControlItem)));
            return q.Execute();
        }

        /// <summary>
        /// Live participants whose registration school is missing or marked deleted. The LEFT JOIN
        /// carries S.DeleteType = 0 inside its ON clause, so deleted schools come back as null and
        /// satisfy S.SchoolID is null.
        /// </summary>
        public static SPLinkItem[] FindAllWithoutSchool(int? region)
        {
            SimpleQuery<SPLinkItem> q = new SimpleQuery<SPLinkItem>(typeof(RbdParticipants),
                QueryLanguage.Sql, string.Format(@"
                select 
                    P.ParticipantCode as ParticipantCode,
                    P.Surname as Surname,
                    P.Name as Name,
                    P.SecondName as SecondName,
                    P.DocumentSeries as DocumentSeries,
                    P.DocumentNumber as DocumentNumber
                from 
                    rbd_Participants P
                    left join rbd_Schools S on S.SchoolID = P.SchoolRegistration and S.DeleteType = 0 
                where 
                    P.DeleteType = 0 and S.SchoolID is null {0}
                ", region.HasValue ? " and S.Region = :region " : string.Empty));

            if (region.HasValue)
            {
                q.SetParameter("region", region.Value);
            }

            q.SetResultTransformer(Transformers.AliasToBean(typeof(SPLinkItem)));
            return q.Execute();
        }

        /// <summary>
        /// Ids of main participants: rows that are not doubles themselves but are named as
        /// ParticipantDouble by at least one other row. The HashSet removes any repeated id before
        /// the list is built.
        /// </summary>
        public static List<Guid> FindAllMainIds()
        {
           var users = new HashSet<Guid>();
            SimpleQuery<Guid> hqlQuery = new SimpleQuery<Guid>(typeof(RbdParticipants),
                QueryLanguage.Sql, @" 
                SELECT distinct ParticipantID
                FROM rbd_Participants 
                WHERE ParticipantDouble IS NULL AND ParticipantID IN (
                    select distinct p.ParticipantDouble
                    from rbd_Participants p
                    where p.ParticipantDouble is not null)");
            users.UnionWith(hqlQuery.Execute());

            return users.ToList();
        }

        /// <summary>
        /// Выборка участников расширенная указанием ОУ и пунктов. Простая выборка участников. SQLbased no Front-ends.
        /// </summary>
        /// <param name="regionNumber">Код региона</param>
        /// <param name="moyoNumber">Код МОЮО</param>
        /// <param name="oyNumber">Код ОУ</param>
        /// <param name="pageSize"> колличество записей</param>
        /// <returns></returns>
        public static RbdParticipants[] FindAll(int? regionNumber, Guid? moyoNumber, Guid? oyNumber, Guid? areaId, int pageSize)
        {
            // HQL over the mapped entity, so p.Region and s.Government.Id are mapped paths, not
            // column names. Only live participants of live schools are returned. Each optional
            // filter adds one clause and one parameter under the same HasValue test.
            SimpleQuery<RbdParticipants> q = new SimpleQuery<RbdParticipants>(typeof(RbdParticipants),
                @"
                select p
                from RbdParticipants as p
                join p.SchoolRegistration as s
                where p.DeleteType=0 and s.DeleteType = 0" +
                                                 (regionNumber.HasValue ? " and p.Region = :region " : "") +
                                                 (moyoNumber.HasValue ? " and s.Government.Id = :moyo " : "") +
                                                 (areaId.HasValue ? " and s.Area.Id = :area " : "") +
                                                 (oyNumber.HasValue ? " and s.Id = :oy" : ""));

            if (regionNumber.HasValue)
            {
                q.SetParameter("region", regionNumber.Value);
            }

            if (moyoNumber.HasValue)
            {
                q.SetParameter("moyo", moyoNumber.Value);
            }

            if (areaId.HasValue)
            {
                q.SetParameter("area", areaId.Value);
            }

            if (oyNumber.HasValue)
            {
                q.SetParameter("oy", oyNumber.Value);
            }

            // Results are mapped as participant entities, and the page range starts at row 0. A positive
            // pageSize caps the rows returned.
            q.SetResultTransformer(NHibernate.Transform.Transformers.RootEntity);

            if (pageSize > 0)
            {
                q.SetQueryRange(0, pageSize);
            }
            return q.Execute();
        }
        
        /// <summary>
        /// Counts live participants whose registration school belongs to the given government.
        /// GetCriteriaByAlias("this") moves back to the root after the school join, so the
        /// DeleteType restriction applies to the participant and not to the school.
        /// </summary>
        public static int CountByMoyo(Guid moyoId)
        {
            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipants>("this")
                .CreateCriteria("SchoolRegistration")
                .Add(Restrictions.Eq("Government.Id", moyoId))
                .GetCriteriaByAlias("this")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None));

            return Count(criteria);
        }

        /// <summary>
        /// Same as CountByMoyo, but it filters the registration school by area.
        /// </summary>
        public static int CountByArea(Guid areaId)
        {
            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipants>("this")
                .CreateCriteria("SchoolRegistration")
                .Add(Restrictions.Eq("Area.Id", areaId))
                .GetCriteriaByAlias("this")
                .Add(Restrictions.Eq("DeleteType", DeleteType.None));

            return Count(criteria);
        }

        /// <summary>
        /// Подсчет количества участников, которые относятся к указанному ОО
        /// </summary>
        /// <param name="regionNumber">Код региона</param>
        /// <param name="oyNumber">ОО</param>
        public static int ParticipantsOnStation(int regionNumber, Guid oyNumber)
        {
            // Counts distinct participants of one school that have an exam placed on a live
            // station. The id is cast to varchar(38) before COUNT(DISTINCT). A participant with
            // several placed exams counts once.
            var sq = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
                                          @"
                select
	                count(distinct cast(P.ParticipantID as varchar(38))) as ParticipantCount 
                from
	                rbd_Schools S
                    inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                    inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                    inner join rbd_ParticipantsExamsOnStation PES on 
                            PES.ParticipantsExamsID = PE.ParticipantsExamsID AND 
                            PES.ExamGlobalID = PE.ExamGlobalID
                    inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                    inner join rbd_Stations ST on ST.StationID = SE.StationID
                where
	                S.DeleteType = 0 and P.DeleteType = 0 and ST.DeleteType = 0
                    and S.REGION = :region and S.SchoolID = :school
            ");
            sq.SetParameter("region", regionNumber);
            sq.SetParameter("school", oyNumber);
            return sq.Execute();
        }

        /// <summary>
        /// True when the participant has at least one seat record on an exam with WaveCode = 3.
        /// </summary>
        public static bool HasAdditionalWaveSeating(Guid participant)
        {
            var sq = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
                              @"
				SELECT COUNT(peps.Region)
				FROM rbd_ParticipantsExamPStation AS peps 
				JOIN rbd_ParticipantsExamsOnStation AS peos ON peps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID 
				JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID AND pe.ExamGlobalID = peos.ExamGlobalID
				JOIN dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID
				WHERE ex.WaveCode = 3 AND pe.ParticipantID = :pid
            ");
            sq.SetParameter("pid", participant);
            return sq.Execute() > 0;
        }

        /// <summary>
        /// Подсчет количества участников с бланками, которые относятся к указанному ОО
        /// </summary>
        /// <param name="regionNumber">Код региона</param>
        /// <param name="oyNumber">ОО</param>
        public static int BlockedParticipantsOnStation(int regionNumber, Guid oyNumber)
        {
            // Counts distinct live participants linked to the school through
            // rbd_SchoolParticipant, not only by registration, that have rows in sht_Sheets_R or
            // res_HumanTests.
            var sq = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
                                          @"
                select
	                count(distinct cast(P.ParticipantID as varchar(38))) as ParticipantCount 
                from
	                rbd_Schools S
                    inner join rbd_SchoolParticipant SP on SP.SchoolID = S.SchoolID
                    inner join rbd_Participants P on P.ParticipantID = SP.ParticipantID
                where
	                S.DeleteType = 0 and P.DeleteType = 0
                    and S.REGION = :region and S.SchoolID = :school 
                    and (P.ParticipantID in (select sr.ParticipantID from sht_Sheets_R sr) 
                        or P.ParticipantID in (select ht.ParticipantFK from res_HumanTests ht))");
            sq.SetParameter("region", regionNumber);
            sq.SetParameter("school", oyNumber);
            return sq.Execute();
        }

        /// <summary>
        /// True when res_HumanTests has a row for the participant whose subject and exam date match
        /// an exam with WaveCode = 3.
        /// </summary>
        public static bool IsParticipantHasAdditionalwaveBlanks(Guid pid)
        {
            var sq = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
                @"
				SELECT COUNT(*) 
				FROM res_HumanTests ht 
				JOIN dat_Exams ex ON  ht.SubjectCode = ex.SubjectCode AND ht.ExamDate = ex.ExamDate
				JOIN rbd_Participants p ON ht.ParticipantFK = p.ParticipantID 
				WHERE ex.WaveCode = 3 AND p.ParticipantID = :pid
			");
            sq.SetParameter("pid", pid);
            return sq.Execute() > 0;
        }

        /// <summary>
        /// Row count behind the filtered participant grid. The inner query groups by participant
        /// id, so the joins to exams or doubles cannot count a participant twice. Placeholders:
        /// {0}-{2} region, government, school; {3} DeletedOnly picks DeleteType 10, otherwise 0;
        /// {4}-{8} code, document, name and school code filters; {9} joins exams and {10} filters
        /// their subject; {11} keeps only participants that some other row names as its double.
        /// </summary>
        public static int FilterEntityAllCount(int? number, Guid? moyoNumber, Guid? oyNumber, FilterVals filter,
                                               int pageSize, int currentPage)
        {
            ScalarQuery<int> sq;

            // Runs inside a stateless session scope, so the count does not go through the usual
            // session.
            using (new StatelessSessionScope())
            {
                sq = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
                                 string.Format(@"
				select count(*) from (
					select 
						p.ParticipantID
					from rbd_Participants p 
					{9}
					{11}
					inner join 
						rbd_Schools school on school.SchoolID = p.SchoolRegistration 
					where 
						school.DeleteType=0 {0} {1} {2} {3} {4} {5} {6} {7} {8} {10} 
					group by 
						p.ParticipantID
				) as t
				", number.HasValue ? " and p.Region = :region " : string.Empty,
                    moyoNumber.HasValue ? " and school.GovernmentID = :moyo " : string.Empty,
                    oyNumber.HasValue ? " and school.SchoolID = :oy " : string.Empty,
                    filter != null && filter.DeletedOnly ? " and p.DeleteType = 10 " : "and  p.DeleteType=0 ",
                    filter != null && !string.IsNullOrEmpty(filter.code)
                        ? " and p.ParticipantCode = :fcode "
                        : string.Empty,
                    filter != null && !string.IsNullOrEmpty(filter.docNumber)
                        ? " and p.DocumentNumber = :fdocNumber "
                        : string.Empty,
                    filter != null && !string.IsNullOrEmpty(filter.docSeries)
                        ? " and p.DocumentSeries = :fdocSeries "
                        : string.Empty,
                    filter != null && !string.IsNullOrEmpty(filter.fio)
                        ? GetNameCriteriaString(filter)
                        : string.Empty,
                    filter != null && !string.IsNullOrEmpty(filter.yoCode)
                        ? " and school.SchoolCode = :fyoCode "
                        : string.Empty,
                     filter != null && filter.subj.HasValue ? " inner join rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID inner join dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID " : string.Empty,
                    filter != null && filter.subj.HasValue ? " and ex.SubjectCode = :fsubj " : string.Empty,
                    filter != null && filter.HasDoubles ? " JOIN rbd_Participants pp ON p.ParticipantID = pp.ParticipantDouble " : string.Empty));

                if (number.HasValue)
                {
                    sq.SetParameter("region", number.Value);
                }

                if (moyoNumber.HasValue)
                {
                    sq.SetParameter("moyo", moyoNumber.Value);
                }

                if (oyNumber.HasValue)
                {
                    sq.SetParameter("oy", oyNumber.Value);
                }

                // Mirrors the filter fragments: each parameter is set only when its fragment was
                // added. The name parameters come from SetNameCriteriaParams, which splits the
                // text the same way GetNameCriteriaString does.
                if (filter != null)
                {
                    if (!string.IsNullOrEmpty(filter.code))
                    {
                        sq.SetParameter("fcode", filter.code);
                    }

                    if (!string.IsNullOrEmpty(filter.docNumber))
                    {
                        sq.SetParameter("fdocNumber", filter.docNumber);
                    }

                    if (!string.IsNullOrEmpty(filter.docSeries))
                    {
                        sq.SetParameter("fdocSeries", filter.docSeries);
                    }

                    if (!string.IsNullOrEmpty(filter.fio))
                    {
                        SetNameCriteriaParams(sq, filter);
                    }

                    if (!string.IsNullOrEmpty(filter.yoCode))
                    {
                        sq.SetParameter("fyoCode", filter.yoCode);
                    }

                    if (filter.subj.HasValue)
                    {
                        sq.SetParameter("fsubj", filter.subj.Value.ToString());
                    }
                }

                return sq.Execute();
            }
        }

        /// <summary>
        /// True when a live participant of the given registration school already uses the code.
        /// TryRestore calls this before bringing a row back.
        /// </summary>
        public static bool Exists(string participiantCode, Guid schoolId)
        {
            ScalarQuery<int> sq = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
                @"
                select count(*) from rbd_Participants as p 
                where p.ParticipantCode = :code and p.DeleteType = :delType and p.SchoolRegistration  = :id 
            ");

            sq.SetParameter("code", participiantCode);
            sq.SetParameter("delType", DeleteType.None);
            sq.SetParameter("id", schoolId);
            return sq.Execute() > 0;
        }

        /// <summary>
        /// Same check without the school, across all live participants. GenerateAuthCode uses it to
        /// reject a code that is already taken.
        /// </summary>
        public static bool ExistsByCode(string participiantCode)
        {
            var sq = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
                @"
                select count(*) from rbd_Participants as p 
                where p.ParticipantCode = :code and p.DeleteType = :delType
            ");

            sq.SetParameter("code", participiantCode);
            sq.SetParameter("delType", DeleteType.None);
            return sq.Execute()>0;
        }

        /// <summary>
        /// Loads the participant and copies its registration school's code into SchoolCodes.
        /// SchoolRegistration is not null by mapping, so the copy assumes the loaded row has it.
        /// </summary>
        public static RbdParticipants FindEntityCard(Guid participantId)
        {
            RbdParticipants participant = Find(participantId);
            participant.SchoolCodes = participant.SchoolRegistration.SchoolCode;
            return participant;
        }

        /// <summary>
        /// Participant column set of the appointment matrix for one exam. The query text lives in
        /// QueryRbdParticipants.MatrixQueryColunm with three slots: government list, area list, and
        /// the LimitPotencial restriction. filter.Governments and filter.Areas must be non-null
        /// arrays, because only their Length decides whether a slot is filled.
        /// </summary>
        public static List<ParticipantAppointmentMatrixEntity> ParticipantAppointmentMatrix(IExamMainControl filter, int examGlobalId, bool limitPotencial)
        {
            SimpleQuery<ParticipantAppointmentMatrixEntity> q = new SimpleQuery<ParticipantAppointmentMatrixEntity>(typeof(RbdParticipants),
                QueryLanguage.Sql, string.Format(QueryRbdParticipants.MatrixQueryColunm
                , filter.Governments.Length > 0 ? " and s.GovernmentID in(:governments) " : string.Empty
                , filter.Areas.Length > 0 ? " and s.AreaID in (:areas) " : string.Empty
                , limitPotencial ? " and p.LimitPotencial = :limitPotencial " : ""));
            q.SetParameter("examGlobalID", examGlobalId);
            if (filter.Governments.Length > 0)
            {
                q.SetParameterList("governments", filter.Governments);
            }

            if (filter.Areas.Length > 0)
            {
                q.SetParameterList("areas", filter.Areas);
            }
            if (limitPotencial)
            {
                q.SetParameter("limitPotencial", LimitPotencial.Special);
            }
            q.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantAppointmentMatrixEntity)));
            return q.Execute().ToList();
        }

        /// <summary>
        /// Station row set of the appointment matrix. ShowType.FreeOnly adds "OR se.ExamGlobalID IS
        /// NULL" into slot {0}, which widens the station condition to stations with no exam
        /// attached. The other two slots are the government list and the LimitPotencial filter on
        /// alias a.
        /// </summary>
        public static StationAppointmentMatrixEntity[] StationAppointmentMatrix(IExamMainControl filter, int examGlobalId, bool limitPotencial, ShowType showType)
        {
            SimpleQuery<StationAppointmentMatrixEntity> q = new SimpleQuery<StationAppointmentMatrixEntity>(typeof(RbdParticipants),
                QueryLanguage.Sql, string.Format(QueryRbdParticipants.MatrixQueryRows
                , showType == ShowType.FreeOnly ? "OR se.ExamGlobalID IS NULL" : ""
                , filter.Governments.Length > 0 ? " and s.GovernmentID in(:governments) " : string.Empty
                , limitPotencial ? " and a.LimitPotencial = :limitPotencial" : ""));
            q.SetParameter("examGlobalID", examGlobalId);

            if (filter.Governments.Length > 0)
            {
                q.SetParameterList("governments", filter.Governments);
            }
            if (limitPotencial)
            {
                q.SetParameter("limitPotencial", LimitPotencial.Special);
            }
            q.SetResultTransformer(Transformers.AliasToBean(typeof(StationAppointmentMatrixEntity)));
            return q.Execute();
        }

        /// <summary>
        /// Distribution rows for one school across the selected exams, with filter.Exams bound as a
        /// list. An empty sclass skips the class filter. The special flag adds the literal
        /// LimitPotencial = 1 condition to the query text rather than binding a parameter.
        /// </summary>
        public static List<ParticipantDistributionEntity> ParticipantDistributionMatrix(Guid school, string sclass, bool special, IExamMainControl filter)
        {
            SimpleQuery<ParticipantDistributionEntity> q = new SimpleQuery<ParticipantDistributionEntity>(typeof(RbdParticipants),
                QueryLanguage.Sql, string.Format(QueryRbdParticipants.DistributionMatrixQuery, string.IsNullOrEmpty(sclass) ? string.Empty : " AND p.pClass = :sclass ", special ? " AND p.LimitPotencial = 1 " : string.Empty));
            q.SetParameterList("examGlobalID", filter.Exams);
            q.SetParameter("school", school);
            if (!string.IsNullOrEmpty(sclass))
            {
                q.SetParameter("sclass", sclass);
            }
            q.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantDistributionEntity)));
            return q.Execute().ToList();
        }

        /// <summary>
        /// Class-level distribution across the selected exams, optionally narrowed by government
        /// and area lists and the literal LimitPotencial = 1 condition.
        /// </summary>
        public static ClassDistributionEntity[] ClassDistributionMatrix(IExamMainControl filter, bool special)
        {
            SimpleQuery<ClassDistributionEntity> q = new SimpleQuery<ClassDistributionEntity>(typeof(RbdParticipants),
                QueryLanguage.Sql, string.Format(QueryRbdParticipants.DistributionClassMatrixQuery, filter.Governments.Length > 0 ? " AND s.GovernmentID in (:governmentID) " : string.Empty, filter.Areas.Length > 0 ? " AND s.AreaFK  in (:areafk) " : string.Empty, special ? " AND p.LimitPotencial = 1 " : string.Empty));
            q.SetParameterList("examGlobalID", filter.Exams);
            if (filter.Governments.Length > 0)
            {
                q.SetParameterList("governmentID", filter.Governments);
            }

            if (filter.Areas.Length > 0)
            {
                q.SetParameterList("areafk", filter.Areas);
            }
            q.SetResultTransformer(Transformers.AliasToBean(typeof(ClassDistributionEntity)));
            return q.Execute();
        }

        /// <summary>
        /// Rows for the deleted-objects list of one region and delete type. The HQL joins name
        /// parts and document type, series and number with spaces into ItemName and ItemData.
        /// </summary>
        public static DeletedObjectEntity[] FindDeletedObjects(int region, DeleteType type)
        {
            var q = new SimpleQuery<DeletedObjectEntity>(typeof(RbdParticipants), @"
                select 
					p.Id as Id,		
					p.Fio.Surname||' '||p.Fio.Name||' '||p.Fio.SecondName as ItemName, 
                    p.ParticipantCode as StringCode,
					p.Document.DocumentType.DocumentTypeName||' '||p.Document.DocumentSeries||' '||p.Document.DocumentNumber as ItemData,
					p.UpdateDate as UpdateDate
                from RbdParticipants as p
                where p.DeleteType = :dtype 
                    and p.Region = :region ");
            q.SetResultTransformer(Transformers.AliasToBean(typeof(DeletedObjectEntity)));
            q.SetParameter("dtype", type);
            q.SetParameter("region", region);
            var res = q.Execute().ToList();
            // Codes are returned in the display format produced by ToAuthCodeFormat, the same one
            // AuthCode uses.
            res.ForEach(c => c.StringCode = c.StringCode.ToAuthCodeFormat());
            return res.ToArray();
        }

        /// <summary>
        /// Duplicate check by exact surname, name, second name and registration school among live
        /// participants. Without a school, name or surname it returns false without querying. A
        /// null SecondName is bound as a parameter, and SQL "=" with NULL matches no row.
        /// </summary>
        public static bool ExistsByName(IParticipants participant)
        {
            if (!participant.SchoolsSelected.HasValue || string.IsNullOrEmpty(participant.ParticipantName) ||
                string.IsNullOrEmpty(participant.Surname))
            {
                return false;
            }

            var query =
                @"   
                select count(*) from rbd_Participants as p 
                where p.Name = :name and p.SecondName = :secname and p.Surname = :surname and p.DeleteType = :delType and p.SchoolRegistration = :id ";
            // When editing an existing participant, that participant's own row is excluded so it
            // does not count as its own duplicate.
            if (participant.ParticipantId.HasValue)
            {
                query += " and p.ParticipantID != :pid";
            }

            var sq = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql, query);

            sq.SetParameter("id", participant.SchoolsSelected.Value);
            sq.SetParameter("name", participant.ParticipantName);
            sq.SetParameter("secname", participant.SecondName);
            sq.SetParameter("surname", participant.Surname);
            sq.SetParameter("delType", DeleteType.None);

            if (participant.ParticipantId.HasValue)
            {
                sq.SetParameter("pid", participant.ParticipantId.Value);
            }

            return sq.Execute() > 0;
        }

        /// <summary>
        /// Duplicate check by document type, series and number among live participants. A null type
        /// code returns false without querying. pId excludes the participant being checked, as
        /// CanRestore does with its own Id.
        /// </summary>
        public static bool ExistsByPassport(int? docTypeCode, string docSeries, string docNumber, Guid? pId)
        {
            if (!docTypeCode.HasValue)
            {
                return false;
            }

            var criteria = new List<ICriterion>
                               {
                                   Restrictions.Eq("DeleteType", DeleteType.None),
                                   Restrictions.Eq("Document.DocumentType.DocumentTypeCode", docTypeCode.Value),
                                   Restrictions.Eq("Document.DocumentSeries", docSeries),
                                   Restrictions.Eq("Document.DocumentNumber", docNumber)
                               };

            if (pId.HasValue)
            {
                criteria.Add(Restrictions.Not(Restrictions.Eq("Id", pId.Value)));
            }

            return Exists(criteria.ToArray());
        }

        /// <summary>
        /// Builds the name filter from the space-separated words of filter.fio. Two words match
        /// surname and name in either order. Three or more words try three of the possible orders
        /// of surname, name and second name, and words after the third are ignored. One word
        /// matches any of the three parts. Matching is case-insensitive LIKE.
        /// </summary>
        private static string GetNameCriteriaString(FilterVals filter)
        {
            if (filter == null || string.IsNullOrEmpty(filter.fio))
            {
                return string.Empty;
            }

            // Example: "alpha beta" splits into two words, so later ff = "%alpha%" and ii =
            // "%beta%". RemoveEmptyEntries keeps repeated spaces from producing empty words.
            var fio = filter.fio.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (fio.Count() == 2)
            {
                return
                    " and ( (( upper(p.Surname) like upper(:ff) ) and ( upper(p.Name) like upper(:ii) )) or ((upper(p.Surname) like upper(:ii) ) and ( upper(p.Name) like upper(:ff) )) ) ";
            }

            if (fio.Count() > 2)
            {
                return
                    " and ( ((upper(p.Surname) like upper(:ff) ) and ( upper(p.Name) like upper(:ii) ) and ( upper(p.SecondName) like upper(:oo))) or ((upper(p.Surname) like upper(:ii) ) and ( upper(p.Name) like upper(:ff) ) and ( upper(p.SecondName) like upper(:oo))) or ((upper(p.Surname) like upper(:oo) ) and ( upper(p.Name) like upper(:ff) ) and ( upper(p.SecondName) like upper(:ii))) ) ";
            }

            return
                " and ((upper(p.Surname) like upper(:ffio) ) or (upper(p.Name) like upper(:ffio) ) or (upper(p.SecondName) like upper(:ffio) )) ";
        }

        /// <summary>
        /// Sets the parameters that GetNameCriteriaString placed, splitting the text identically so
        /// the counts agree. For one word, the whole untrimmed fio text goes into ffio, wrapped in
        /// %.
        /// </summary>
        private static void SetNameCriteriaParams(HqlBasedQuery query, FilterVals filter)
        {
            if (filter == null || string.IsNullOrEmpty(filter.fio))
            {
                return;
            }

            var fio = filter.fio.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (fio.Count() == 2)
            {
                query.SetParameter("ff", string.Format("%{0}%", fio[0]));
                query.SetParameter("ii", string.Format("%{0}%", fio[1]));
            }
            else if (fio.Count() > 2)
            {
                query.SetParameter("ff", string.Format("%{0}%", fio[0]));
                query.SetParameter("ii", string.Format("%{0}%", fio[1]));
                query.SetParameter("oo", string.Format("%{0}%", fio[2]));
            }
            else
            {
                query.SetParameter("ffio", string.Format("%{0}%", filter.fio));
            }
        }

        public static RbdParticipants[] FindDeleted(string surname, string name, string secondName, string docSeries, string docNumber)
        {
            var types = new[] { DeleteType.CheckExport, DeleteType.OtherRegion, DeleteType.NoSecondWave };

            var criteria = new List<ICriterion>
                               {
                                   Restrictions.Eq("Fio.Surname", surname),
                                   Restrictions.Eq("Fio.Name", name),
                                   Restrictions.Eq("Fio.SecondName", secondName),
                                   Restrictions.Eq("Document.DocumentSeries", docSeries),
                                   Restrictions.Eq("Document.DocumentNumber", docNumber),
                                   Restrictions.In("DeleteType", types)
                               };

            return FindAll(criteria.ToArray());
        }

        /// <summary>
        /// Найти всех дирликатов для текущего участника
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<RbdParticipants> FindDoubles()
        {
            // Every row whose ParticipantDouble is this participant, whatever its DeleteType.
            var criteria = new List<ICriterion>
                               {
                                   Restrictions.Eq("ParticipantDouble", this)
                               };

            return FindAll(criteria.ToArray());
        }

        /// <summary>
        /// Turns a double back into an independent live row. The change is not saved here.
        /// </summary>
        public virtual void RestoreDouble()
        {
            DeleteType = DeleteType.None;
            ParticipantDouble = null;
        }

        /// <summary>
        /// Restoring is refused when a live participant other than this one has the same document.
        /// Without a document type the check is skipped and restore is allowed.
        /// </summary>
        public virtual List<RestoredInfo> CanRestore()
        {
            if (Document.DocumentType != null)
            {
                if (ExistsByPassport(Document.DocumentType.DocumentTypeCode, Document.DocumentSeries,
                                     Document.DocumentNumber, Id))
                {
                    return RestoredInfo.FailOne(this, RestoreResult.DublicateByDocument);
                }
            }
            return RestoredInfo.SuccessfulOne(this);
        }

        /// <summary>
        /// Checks that the code is free, then sets DeleteType and saves. If there is no code, the
        /// check is skipped.
        /// </summary>
        public virtual List<RestoredInfo> TryRestore(DeleteType deleteType)
        {
            if (ParticipantCode != null)
            {
                // The code must be free among the live participants of the participant's school.
                if (Exists(ParticipantCode, SchoolRegistration.Id))
                {
                    return RestoredInfo.FailOne(this, RestoreResult.DublicateByCode);
                }
            }
            // An active lock on the participant makes the restored row Locked instead of None.
            DeleteType = RbdLocks.IsActiveLocks(Id, ObjectTypeCode.Participant) ? DeleteType.Locked : DeleteType.None;
            Save();
            return RestoredInfo.SuccessfulOne(this);
        }

        /// <summary>
        /// Deletes the row only when its current DeleteType equals the one expected, so a row whose
        /// state changed meanwhile is left alone.
        /// </summary>
        public static void Remove(Guid id, DeleteType deleteType)
        {
            RbdParticipants obj = Find(id);
            if (obj.DeleteType == deleteType)
            {
                obj.Delete();
            }
        }

        public static RbdParticipants[] FindAllByMOYO(Guid? governmentId)
        {
            return FindAllByMOYO(governmentId, new Guid[0]);
        }

        /// <summary>
        /// Participants whose registration school matches the government and/or any of the areas,
        /// excluding Locked rows.
        /// </summary>
        public static RbdParticipants[] FindAllByMOYO(Guid? governmentId, IEnumerable<Guid> areaIds)
        {
            // With neither filter given, every participant row is returned, including Locked and
            // deleted ones.
            if (!governmentId.HasValue && !areaIds.Any())
            {
                return FindAll();
            }

            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipants>("this")
                .Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.Locked)))
                .CreateCriteria("SchoolRegistration");

            if (governmentId.HasValue)
            {
                criteria.Add(Restrictions.Eq("Government.Id", governmentId));
            }

            if (areaIds.Any())
            {
                criteria.Add(Restrictions.In("Area.Id", areaIds.ToArray()));
            }

            return FindAll(criteria);
        }

        /// <summary>
        /// Same filter as FindAllByMOYO, but it goes through the SchoolParticipants links, so
        /// participants attached to a matching school only by link are included too.
        /// </summary>
        public static RbdParticipants[] FindAllLinkedBySchoolParticipantsByMOYO(Guid governmentId, IEnumerable<Guid> areaIds)
        {
            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipants>("this")
                .Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.Locked)))
                .CreateCriteria("SchoolParticipants")
                .CreateCriteria("School")
                .Add(Restrictions.Eq("Government.Id", governmentId));

            if (areaIds.Any())
            {
                criteria.Add(Restrictions.In("Area.Id", areaIds.ToArray()));
            }

            return FindAll(criteria);
        }

        public static RbdParticipants[] FindAllLinkedBySchoolParticipantsByMOYO(Guid governmentId)
        {
            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipants>("this")
                .Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.Locked)))
                .CreateCriteria("SchoolParticipants")
                .CreateCriteria("School")
                .CreateCriteria("Government")
                .Add(Restrictions.Eq("Id", governmentId));

            return FindAll(criteria);
        }

        /// <summary>
        /// A null school id returns every participant row without the Locked exclusion, as in
        /// FindAllByMOYO.
        /// </summary>
        public static RbdParticipants[] FindAllBySchool(Guid? schoolId)
        {
            if (!schoolId.HasValue)
            {
                return FindAll();
            }

            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipants>("this")
                .Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.Locked)))
                .CreateCriteria("SchoolRegistration")
                .Add(Restrictions.Eq("Id", schoolId));

            return FindAll(criteria);
        }

        /// <summary>
        /// Participants whose outgoing school is the given one, excluding Locked rows.
        /// </summary>
        public static RbdParticipants[] FindAllBySchoolOutcoming(Guid schoolId)
        {
            DetachedCriteria criteria = DetachedCriteria.For<RbdParticipants>("this")
                .Add(Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.Locked)))
                .CreateCriteria("SchoolOutcoming")
                .Add(Restrictions.Eq("Id", schoolId));

            return FindAll(criteria);
        }

        /// <summary>
        /// Bulk SQL update: every participant linked to the school through rbd_SchoolParticipant
        /// gets the new DeleteType, whatever its current value. It bypasses the session, so
        /// participant objects already loaded keep their old DeleteType in memory.
        /// </summary>
        public static void DeleteSchool(Guid schoolId, DeleteType deleteType)
        {
            SimpleQuery<RbdParticipants> q = new SimpleQuery<RbdParticipants>(QueryLanguage.Sql, @"UPDATE rbd_Participants
					SET DeleteType = :deleteType
					WHERE ParticipantID IN
					(
						SELECT sp.ParticipantID
						FROM rbd_Schools s
						JOIN rbd_SchoolParticipant sp ON s.SchoolID = sp.SchoolID
						WHERE s.SchoolID = :schoolId
					)");
            q.SetParameter("deleteType", deleteType);
            q.SetParameter("schoolId", schoolId);
            q.Execute();
        }

        /// <summary>
        /// Bulk SQL update of every participant whose registration school belongs to the
        /// government.
        /// </summary>
        public static void SetDeleteTypeGoverment(Guid govermentId, DeleteType deleteType)
        {
            SimpleQuery<RbdParticipants> q = new SimpleQuery<RbdParticipants>(QueryLanguage.Sql,
                                                                              @"UPDATE rbd_Participants
					SET DeleteType = :deleteType
					WHERE ParticipantID IN
					(
						SELECT p.ParticipantID
	                    FROM rbd_Schools s
	                    JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID
	                    JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
						WHERE g.GovernmentID = :govermentId
					)");
            q.SetParameter("deleteType", deleteType);
            q.SetParameter("govermentId", govermentId);
            q.Execute();
        }

        /// <summary>
        /// Same as the two-argument version, but only rows currently at OlddeleteType change. For
        /// example it can move Locked rows back to None and leave other delete types untouched.
        /// </summary>
        public static void SetDeleteTypeGoverment(Guid govermentId, DeleteType NewdeleteType, DeleteType OlddeleteType)
        {
            SimpleQuery<RbdParticipants> q = new SimpleQuery<RbdParticipants>(QueryLanguage.Sql,
                                                                              @"UPDATE rbd_Participants
					SET DeleteType = :deleteType
					WHERE DeleteType = :OlddeleteType and ParticipantID IN
					(
						SELECT p.ParticipantID
	                    FROM rbd_Schools s
	                    JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID
	                    JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
						WHERE g.GovernmentID = :govermentId
					)");
            q.SetParameter("deleteType", NewdeleteType);
            q.SetParameter("OlddeleteType", OlddeleteType);
            q.SetParameter("govermentId", govermentId);
            q.Execute();
        }

        /// <summary>
        /// Returns the subset of the given ids that have a HumanTests row, a Sheets_R row or a seat
        /// record. Ids are queried in batches to keep each IN list short. An empty input runs no
        /// query and returns an empty set.
        /// </summary>
        public static HashSet<Guid> GetParticipantsWithBlanksOrSeat(Guid[] participants)
        {
            HashSet<Guid> result = new HashSet<Guid>();
            HashSet<Guid> part = new HashSet<Guid>();
            int countElement = participants.Length;

            string sqlQuery = @"   
            select ht.ParticipantFK AS ParticipantId  
            from res_HumanTests ht
            where ht.ParticipantFK IN (:ids)

            union all
            
            select sr.ParticipantID AS ParticipantId 
            from sht_Sheets_R sr
            where sr.ParticipantID IN (:ids)

            union all

            SELECT pe.ParticipantID
            FROM rbd_ParticipantsExamPStation peps
            JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
            where pe.ParticipantID IN (:ids)";
          
            int count = 0;
            foreach (Guid participant in participants)
            {
                count++;
                part.Add(participant);
                // Batching trace: 450 ids send queries after the 200th, 400th and 450th id. The
                // final partial batch is caught by count == countElement. Because part is a set, a
                // repeated id within a batch is sent once.
                if (count % 200 == 0 || count == countElement)
                {
                    var hqlQuery = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, sqlQuery);
                    hqlQuery.SetParameterList("ids", part.ToArray());
                    result.UnionWith(hqlQuery.Execute());
                    part.Clear();
                }
            }
            return result;
        }

        /// <summary>
        /// Выбирает коллекцию участников имеющих блокировку из переданных
        /// </summary>
        /// <param name="participants">Начальная коллекция id участников</param>
        /// <returns>Список id участников с блокировкой</returns>
        public static HashSet<Guid> GetParticipantsWithBlanksOrSeatLocal(Guid[] participants)
        {
            // Same batching as GetParticipantsWithBlanksOrSeat, but it tests for property rows of
            // type SchoolDistribution or SchoolSeating instead of blanks or seats.
            HashSet<Guid> result = new HashSet<Guid>();
            HashSet<Guid> part = new HashSet<Guid>();
            int countElement = participants.Length;

            string sqlQuery =
                @"SELECT pp.ParticipantId
            FROM rbd_ParticipantProperties pp
            WHERE pp.Property IN (:properties)
	            AND pp.ParticipantId IN (:ids)";

            int count = 0;
            foreach (Guid participant in participants)
            {
                count++;
                part.Add(participant);
                if (count % 200 == 0 || count == countElement)
                {
                    var hqlQuery = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, sqlQuery);
                    hqlQuery.SetParameterList("ids", part.ToArray());
                    // The enum values are bound as the property list on every batch, together with
                    // that batch's ids.
                    hqlQuery.SetParameterList("properties", new[] {ParticipantPropopertyType.SchoolDistribution, ParticipantPropopertyType.SchoolSeating});
                    result.UnionWith(hqlQuery.Execute());
                    part.Clear();
                }
            }
            return result;
        }

        /// <summary>
        /// Ids of every row marked as a double, with no DeleteType filter.
        /// </summary>
        public static Guid[] GetDuplicates()
        {
            string sqlQuery =
                @"SELECT p.ParticipantID
				      FROM rbd_Participants p
                      WHERE p.ParticipantDouble is not null";
            var hqlQuery = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, sqlQuery);
            return hqlQuery.Execute();
        }

        /// <summary>
        /// Participants registered for one exam, filtered by government, area and categories. The
        /// three result flags are joined with OR into slot {2}.
        /// </summary>
        public static IEnumerable<ExamRegistryEntity> ExamRegistrations(DatExams examSelected, IFilterPPEControl filterPPE, bool minimalMark, bool russianMathMinimalMark, bool registryNotSucess, bool annulResult, List<int> categories)
        {
            string strtop = string.Empty;
            // Example: minimalMark and registryNotSucess true, annulResult false gives
            // "MinimalMark or RegistryNotSuccess" fragments. With all three false, " 1 =1 " is
            // used so the slot is never empty.
            strtop = minimalMark ? QueryRbdParticipants.ParticipantExamRegistrator_MinimalMark : string.Empty;
            strtop += annulResult && strtop != string.Empty ? " or " : string.Empty;
            strtop += annulResult ? QueryRbdParticipants.ParticipantExamRegistrator_AnnulResult : string.Empty;
            strtop += registryNotSucess && strtop != string.Empty ? " or " : string.Empty;
            strtop += registryNotSucess ? QueryRbdParticipants.ParticipantExamRegistrator_RegistryNotSuccess : string.Empty;

            strtop += strtop == string.Empty ? " 1 =1 " : "";

            // The Russian/maths flag fills two slots: a condition on t.mCount, and the extra text
            // from ParticipantExamRegistrator_RussianMathMinimalMark.
            var sqlQuery = string.Format(QueryRbdParticipants.ParticipantExamRegistrator,
                                         filterPPE.SelectedGovernment.HasValue ? " and s.GovernmentID = :governmentID" : "",
                                         filterPPE.SelectedArea.HasValue ? " and s.AreaFK = :area" : "",
                                         strtop,
                                         russianMathMinimalMark ? " AND (t.mCount != 2 OR t.mCount IS null) " : "",
                                         russianMathMinimalMark ? QueryRbdParticipants.ParticipantExamRegistrator_RussianMathMinimalMark : "",
                                         categories != null && categories.Count > 0 ? " and p.ParticipantCategoryFK in (:cats)" : string.Empty
                                         );
            var mq = new SimpleQuery<ExamRegistryEntity>(typeof(RbdParticipants), QueryLanguage.Sql, sqlQuery);
            mq.SetParameter("examGlobalID", examSelected.ExamGlobalID);
            mq.SetParameter("subjectCode", examSelected.SubjectCode.SubjectCode);
            if (categories != null && categories.Count > 0)
            {
                mq.SetParameterList("cats", categories);
            }
            if (filterPPE.SelectedGovernment.HasValue)
            {
                mq.SetParameter("governmentID", filterPPE.SelectedGovernment.Value);
            }

            if (filterPPE.SelectedArea.HasValue)
            {
                mq.SetParameter("area", filterPPE.SelectedArea.Value);
            }
            mq.SetResultTransformer(Transformers.AliasToBean(typeof(ExamRegistryEntity)));
            // Results are sorted by FIO in memory after the query.
            return mq.Execute().OrderBy(x=>x.FIO);
           
        }

        /// <summary>
        /// Builds the re-registration check list in two queries. The first counts per participant:
        /// human tests, blocking properties, certificates, tests and sheets on WaveCode 3, seats
        /// and exams on WaveCode 3. The second collects certificate statuses, which are then
        /// attached to rows that have certificates.
        /// </summary>
        public static IList<ReregistrationCheckEntity> FindReregistrations(PPEControl ppeFilter, List<Guid> schools, List<int> participantcategory,
                                        bool additionalWaveOnly, bool dontShowBlocked, bool withHumanTestOnly, bool withFbsCertOnly, DateTime checkDate, List<string> statuses)
        {

            // The HAVING clause ends with "( {6} or {7} )". Each of those slots is "1 = 0" unless
            // its flag is set, so with both withHumanTestOnly and withFbsCertOnly false no row
            // passes. Slot {4} turns the query into one over participants with a WaveCode 3 exam.
            const string hql = @"
					SELECT  
						min(s.SchoolCode) as SchoolCode,
						MIN(g.GovernmentCode) as GovernmentCode,
						p.ParticipantID AS ParticipantId,
						p.Surname as Surname,
						p.Name as Name,
						p.SecondName as SecondName,
						p.DocumentSeries as DocumentSeries,
						p.DocumentNumber as DocumentNumber,
						COUNT(ht.ProcessCondition) as HumanTestCount,
						COUNT(pp.PValue) as Block,
						COUNT(cert.Status) AS CertCount,
						COUNT(ht2.ProcessCondition) as HumanTestAdditionalCount,
						COUNT(planning.ExamGlobalID) AS PlanningCount,
						COUNT(aw.ExamGlobalID) AS AdditionalWaveExamsCount
					FROM rbd_Participants p
					{4}
					LEFT JOIN rbd_ParticipantProperties  pp ON p.ParticipantID = pp.ParticipantID and pp.Property = 0
					LEFT JOIN ( 
						SELECT ht1.ParticipantFK,  ht1.ProcessCondition  FROM res_HumanTests ht1  JOIN dat_Exams ex1 ON ht1.ExamDate = ex1.ExamDate  
						WHERE ht1.ProcessCondition < 100 AND ex1.WaveCode IN (1,2)
					) AS ht ON ht.ParticipantFK = p.ParticipantID
					LEFT JOIN ( 
						SELECT ht3.ParticipantFK AS ParticipantFK,  ht3.ProcessCondition AS ProcessCondition  FROM res_HumanTests ht3  JOIN dat_Exams ex3 ON ht3.ExamDate = ex3.ExamDate  
						WHERE ht3.ProcessCondition < 100 AND ex3.WaveCode = 3
							UNION ALL
						SELECT sh.ParticipantID AS ParticipantFK, 0 AS ProcessCondition FROM sht_Sheets_R sh JOIN dat_Exams ex5 ON sh.ExamDate = ex5.ExamDate 
						WHERE  ex5.WaveCode = 3		
					) AS ht2 ON ht2.ParticipantFK = p.ParticipantID
					LEFT JOIN (
						SELECT pe.ParticipantID, pe.ExamGlobalID FROM rbd_ParticipantsExamPStation peps 
						JOIN rbd_ParticipantsExamsOnStation peos ON peps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID 
						JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID AND pe.ExamGlobalID = peos.ExamGlobalID
						JOIN dat_Exams ex3 ON pe.ExamGlobalID = ex3.ExamGlobalID 
						WHERE ex3.WaveCode = 3
					) AS planning ON p.ParticipantID = planning.ParticipantID
					LEFT JOIN (
						SELECT pe.ParticipantID, pe.ExamGlobalID FROM rbd_ParticipantsExams pe 
						JOIN dat_Exams ex3 ON pe.ExamGlobalID = ex3.ExamGlobalID 
						WHERE ex3.WaveCode = 3
					) AS aw ON p.ParticipantID = aw.ParticipantID					
					LEFT JOIN fbs_ExamCertificates cert ON p.ParticipantID = cert.ParticipantID
					JOIN rbd_SchoolParticipant sp ON p.ParticipantID = sp.ParticipantID
					JOIN rbd_Schools s ON sp.SchoolID = s.SchoolID
					JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
					WHERE p.DeleteType = 0 AND s.DeleteType = 0 {0} {1} {2}	{3} {8} {9}
					GROUP BY g.GovernmentCode, p.ParticipantID, p.Surname, p.Name, p.SecondName, p.DocumentSeries, p.DocumentNumber
					having 1=1 {5} and ( {6} or {7} )
				";
            // Slot order follows the template: areas, governments, schools, categories, the
            // WaveCode 3 join, the blocked filter, the two HAVING alternatives, then the
            // certificate date and status filters in the WHERE.
            var query = new SimpleQuery<ReregistrationCheckEntity>(typeof(RbdParticipants), QueryLanguage.Sql,
                                            string.Format(hql,
                                                  ppeFilter.SelectedAreasList != null && ppeFilter.SelectedAreasList.Count > 0 ? " and s.AreaFK IN (:area) " : string.Empty,
                                                  ppeFilter.SelectedGovernmentsList != null && ppeFilter.SelectedGovernmentsList.Count > 0 ? " and s.GovernmentID IN (:gov)" : string.Empty,
                                                  schools != null && schools.Count > 0 ? " and s.SchoolID in (:schools)" : string.Empty,
                                                  participantcategory != null && participantcategory.Count > 0 ? " and p.ParticipantCategoryFK in (:pcat) " : string.Empty,
                                                  additionalWaveOnly ? " JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID JOIN dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID AND ex.WaveCode = 3 " : string.Empty,
                                                  dontShowBlocked ? " AND COUNT(pp.PValue) = 0 " : string.Empty,
                                                  withHumanTestOnly ? " COUNT(ht.ProcessCondition) > 0 " : " 1 = 0 ",
                                                  withFbsCertOnly ? " COUNT(cert.Status) > 0 " : " 1 = 0 ",
                                                  withFbsCertOnly ? " AND (cert.ImportDate is null or cert.ImportDate > convert(datetime, :importdate, 112))" : string.Empty,
                                                  withFbsCertOnly && statuses!=null && statuses.Count>0? " and (cert.Status is null or cert.Status IN ( :statuses ) )" : string.Empty
                                                  ));
            query.SetResultTransformer(Transformers.AliasToBean(typeof (ReregistrationCheckEntity)));
            if (schools != null && schools.Count > 0)
            {
                query.SetParameterList("schools", schools.ToArray());
            }
            if (ppeFilter.SelectedAreasList != null && ppeFilter.SelectedAreasList.Count > 0)
            {
                var ar = ppeFilter.SelectedAreasList.ToArray();
                query.SetParameterList("area", ar);
            }

            if (ppeFilter.SelectedGovernmentsList != null && ppeFilter.SelectedGovernmentsList.Count > 0)
            {
                var go = ppeFilter.SelectedGovernmentsList.ToArray();
                query.SetParameterList("gov", go);
            }

            if (participantcategory != null && participantcategory.Count > 0)
            {
                query.SetParameterList("pcat", participantcategory);
            }
            // The first query gets checkDate as text in "yyyy.MM.dd" form for the convert() call
            // in the SQL. The second query below binds the DateTime itself.
            if (withFbsCertOnly)
            {
                query.SetParameter("importdate", checkDate.ToString("yyyy.MM.dd"));
                if (statuses != null && statuses.Count > 0)
                {
                    query.SetParameterList("statuses", statuses);
                }
            }
            
            // Sorted by SchoolCode in memory, then materialized so CertStatuses can be set on each
            // row.
            var result = query.Execute().OrderBy(x => x.SchoolCode).ToList();

            // Status query with the same filters as the first, but only rows whose certificate
            // status is not null, grouped per participant and status. Its slot numbers differ from
            // the first template: the date and status filters here are {6} and {7}.
            var queryCertificates = new SimpleQuery<INameEntity<Guid>>(typeof (RbdParticipants), QueryLanguage.Sql,
                                            string.Format(@"
					SELECT  
						p.ParticipantID AS ID, 
						cert.Status as Name
					FROM rbd_Participants p
					{4}
					LEFT JOIN rbd_ParticipantProperties  pp ON p.ParticipantID = pp.ParticipantID and pp.Property = 0
					LEFT JOIN fbs_ExamCertificates cert ON p.ParticipantID = cert.ParticipantID
					JOIN rbd_SchoolParticipant sp ON p.ParticipantID = sp.ParticipantID
					JOIN rbd_Schools s ON sp.SchoolID = s.SchoolID
					JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
					WHERE p.DeleteType = 0 AND s.DeleteType = 0 and cert.Status is not null {0} {1} {2}	{3} {6} {7}
					group by p.ParticipantID, cert.Status
					having 1 = 1 {5}",
                                                  ppeFilter.SelectedAreasList != null && ppeFilter.SelectedAreasList.Count > 0 ? " and s.AreaFK IN (:area) " : string.Empty,
                                                  ppeFilter.SelectedGovernmentsList != null && ppeFilter.SelectedGovernmentsList.Count > 0 ? " and s.GovernmentID IN (:gov)" : string.Empty,
                                                  schools != null && schools.Count > 0 ? " and s.SchoolID in (:schools)" : string.Empty,
                                                  participantcategory != null && participantcategory.Count > 0 ? " and p.ParticipantCategoryFK in (:pcat) " : string.Empty,
                                                  additionalWaveOnly ? " JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID JOIN dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID AND ex.WaveCode = 3 " : string.Empty,
                                                  dontShowBlocked ? " AND COUNT(pp.PValue) = 0 " : string.Empty,
                                                  withFbsCertOnly ? " AND (cert.ImportDate > :importdate )" : string.Empty,
                                                  withFbsCertOnly && statuses != null && statuses.Count > 0 ? " and (cert.Status IN ( :statuses ) )" : string.Empty
                                                  ));
            queryCertificates.SetResultTransformer(Transformers.AliasToBean(typeof (NameEntity<Guid>)));
            if (schools != null && schools.Count > 0)
            {
                queryCertificates.SetParameterList("schools", schools.ToArray());
            }
            if (ppeFilter.SelectedAreasList != null && ppeFilter.SelectedAreasList.Count > 0)
            {
                var ar = ppeFilter.SelectedAreasList.ToArray();
                queryCertificates.SetParameterList("area", ar);
            }

            if (ppeFilter.SelectedGovernmentsList != null && ppeFilter.SelectedGovernmentsList.Count > 0)
            {
                var go = ppeFilter.SelectedGovernmentsList.ToArray();
                queryCertificates.SetParameterList("gov", go);
            }

            if (participantcategory != null && participantcategory.Count > 0)
            {
                queryCertificates.SetParameterList("pcat", participantcategory);
            }

            if (withFbsCertOnly)
            {
                queryCertificates.SetParameter("importdate", checkDate.Date);
                if (statuses != null && statuses.Count > 0)
                {
                    queryCertificates.SetParameterList("statuses", statuses);    
                } 
            }

            var queryResult = queryCertificates.Execute();
            // Only rows with at least one certificate get a status list. Each list is the distinct
            // statuses found for that participant id.
            foreach (var item in result.Where(x => x.CertCount > 0))
            {
                item.CertStatuses = queryResult.Where(x => x.ID == item.ParticipantId).Select(x => x.Name).Distinct().ToList();
            }
            return result;
        }

        /// <summary>
        /// Doubles of one main participant with their linked school codes and registration dates,
        /// limited to rows with DeleteType MarkLikeDouble. Guid.Empty returns an empty array
        /// without querying. Joining SchoolParticipants gives one row per linked school.
        /// </summary>
        public static ParticipantDublicationItemExt[] FindDoubles(Guid participantId)
        {
            if (participantId == Guid.Empty)
            {
                return new ParticipantDublicationItemExt[0];
            }

            var q = new SimpleQuery<ParticipantDublicationItemExt>(typeof(RbdParticipants), @"
                select p.Id as ParticipantID, p.Fio.Surname as Surname, p.Fio.Name as Name, p.Fio.SecondName as SecondName,
							p.Document.DocumentSeries as DocumentSeries, p.Document.DocumentNumber as DocumentNumber, cast(school.School.SchoolCode as string) as SchoolCode, 
							school.RegistrationDate as RegistrationDate, p.BirthDay as BirthDay
                from RbdParticipants as p
                join p.SchoolParticipants as school
                where p.DeleteType = :del and p.ParticipantDouble.Id = :pid
                group by p.Id, p.Fio.Surname, p.Fio.Name, p.Fio.SecondName, p.Document.DocumentSeries, p.Document.DocumentNumber, school.School.SchoolCode, school.RegistrationDate, p.BirthDay
			");
            q.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantDublicationItemExt)));
            q.SetParameter("pid", participantId);
            q.SetParameter("del", DeleteType.MarkLikeDouble);
            return q.Execute();
        }

        public static OpusExamResult[] GetOpusResult(Guid participantId)
        {
            return new OpusResultsQuery(participantId).Execute();
        }

        /// <summary>
        /// Counts rows pointing at the participant as their double with DeleteType 10. HQL count
        /// returns long, which is cast to int.
        /// </summary>
        public static int DoublesCount(Guid participantId)
        {
            var sq = new ScalarQuery<long>(typeof(RbdParticipants), @"
                select count(*)
                from RbdParticipants as p
                where p.DeleteType = 10 and p.ParticipantDouble.Id = :pid
			");
            sq.SetParameter("pid", participantId);
            return (int)sq.Execute();
        }

        /// <summary>
        /// Ids in scope for the current key. The Valnoren role gets all ids, a Moyo key gets
        /// participants registered at its government's schools, a School key gets those registered
        /// at its school, and any other key gets none. No DeleteType filter is applied.
        /// </summary>
        public static IEnumerable<Guid> GetAllMineIds()
        {
            return Key.IsValnoren 
                ? GetAllIds() 
                : Key.IsMoyo
                    ? ActiveRecordExtensions.FindByQuery<Guid, RbdParticipants>(@"SELECT p.ParticipantID 
                      FROM rbd_Participants p JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration
                      WHERE s.GovernmentID = :governmentId", false, 
                      new KeyValuePair<string, object>("governmentId", Key.MOYOId)) 
                     : Key.IsSchool 
                         ? ActiveRecordExtensions.FindByQuery<Guid, RbdParticipants>(@"SELECT ParticipantID FROM rbd_Participants WHERE SchoolRegistration = :schoolId", false,
                           new KeyValuePair<string, object>("schoolId", Key.OYId))
                         : Enumerable.Empty<Guid>();
        }

        /// <summary>
        /// Resolved from the Windsor container on each access.
        /// </summary>
        public static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// The outer Format puts "p.REGION = {0}" into the query. The second Format then puts the
        /// region number into the query text itself rather than binding a parameter.
        /// </summary>
        public static TORNETOR.Client.Dto.ParticipantsDto[] FindDtoAllByRegion(int regionId)
        {
            return ActiveRecordExtensions.FindByQuery<ParticipantsDto, RbdParticipants>(string.Format(string.Format(FindDtoAll_Query, "p.REGION = {0}"), regionId)).ToArray();
        }

        public static TORNETOR.Client.Dto.ParticipantsDto FindDtoById(Guid participantId)
        {
            // Single-id lookup through FindHugeData and the :ids list form of the query. It
            // returns null when the id is not found.
            return ActiveRecordExtensions.FindHugeData<ParticipantsDto, RbdParticipants, Guid>(new[] { participantId }, string.Format(FindDtoAll_Query, "p.ParticipantID IN (:ids)")).FirstOrDefault();
        }

        /// <summary>
        /// An empty id list returns an empty list at once and sends no query with an empty IN list.
        /// </summary>
        public static List<TORNETOR.Client.Dto.ParticipantsDto> FindAllByIds(IEnumerable<Guid> participantsIds)
        {
            if (!participantsIds.Any())
            {
                return new List<ParticipantsDto>();
            }
            return ActiveRecordExtensions.FindHugeData<ParticipantsDto, RbdParticipants, Guid>(participantsIds, string.Format(FindDtoAll_Query, "p.ParticipantID IN (:ids)"));
        }

        /// <summary>
        /// Participants by registration school, with the same empty-list shortcut.
        /// </summary>
        public static List<TORNETOR.Client.Dto.ParticipantsDto> FindDtoAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            if (!schoolsIds.Any())
            {
                return new List<ParticipantsDto>();
            }
            
            return ActiveRecordExtensions.FindHugeData<ParticipantsDto, RbdParticipants, Guid>(schoolsIds, string.Format(FindDtoAll_Query, "p.SchoolRegistration IN (:ids)"));
        }

        public static List<TORNETOR.Client.Dto.ParticipantsDto> FindDtoAllByOutcomingSchools(IEnumerable<Guid> schoolsIds)
        {
            if (!schoolsIds.Any())
            {
                return new List<ParticipantsDto>();
            }

            return ActiveRecordExtensions.FindHugeData<ParticipantsDto, RbdParticipants, Guid>(schoolsIds, string.Format(FindDtoAll_Query, "p.SchoolOutcoming IN (:ids)"));
        }

        public static List<TORNETOR.Client.Dto.ParticipantsDto> FindDtoAllByGovernments(IEnumerable<Guid> governmentsIds)
        {
            if (!governmentsIds.Any())
            {
                return new List<ParticipantsDto>();
            }

            // Filters on alias s, the registration school joined inside FindDtoAll_Query.
            return ActiveRecordExtensions.FindHugeData<ParticipantsDto, RbdParticipants, Guid>(governmentsIds, string.Format(FindDtoAll_Query, "s.GovernmentID IN (:ids)"));
        }

        /// <summary>
        /// Live participants that are not marked as doubles, mapped straight to ParticipantsDto by
        /// alias.
        /// </summary>
        public static List<TORNETOR.Client.Dto.ParticipantsDto> FindDtoAllWithoutDuplicate()
        {
            var query = new SimpleQuery<ParticipantsDto>(typeof(RbdParticipants), QueryLanguage.Sql, string.Format(FindDtoAll_Query, " p.DeleteType = 0 AND p.ParticipantDouble IS NULL"));
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ParticipantsDto)));
            return query.Execute().ToList();
        }

        /// <summary>
        /// Appeals are read only when consolidation is enabled. Otherwise an empty list is returned
        /// without touching the consolidation data.
        /// </summary>
        public virtual IList<ParticipantAppels> FindApells()
        {
            return ConfigService.IsConsolidationEnabled
                       ? new AppealByParticipantIdQuery(Id).Execute()
                       : new List<ParticipantAppels>();
        }

        public virtual IList<AnswersMain> FindAnswers()
        {
            return new AnswersByParticipantIdQuery(Id).Execute();
        }

        /// <summary>
        /// Resets every exam of the participant to ExamPassType.Cleared after personal data
        /// changes. A participant with an empty Id is skipped, since no exam rows can belong to it.
        /// </summary>
        public virtual void PersonalInfoChanged()
        {
            if (Id == Guid.Empty)
            {
                return;
            }

            RbdParticipantsExams.FindAllByParticipant(Id).Do(x => x.SetExamPassStatus(ExamPassType.Cleared));
        }

        #endregion

        #region планирование

        /// <summary>
        /// Counts live participants of live schools registered for the exam that filter resolves
        /// for the subject.
        /// </summary>
        public static int GetParticipantTotal(IExamMainControl filter, bool participantLimit, int subject)
        {
            // Each optional fragment ends with "and" because it sits before the fixed
            // "p.DeleteType = 0" condition. When date blocking is enabled, rows whose lock status
            // is Local are left out, and a missing lock counts as 0 through COALESCE.
            ScalarQuery<int> q = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
                string.Format(@"
                select 
                    count(cast(p.ParticipantID as varchar(38)))
                from rbd_Participants as p
				join rbd_Schools s on s.SchoolID = p.SchoolRegistration
				join rbd_ParticipantsExams pe on pe.ParticipantID = p.ParticipantID
                left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
				join dat_Exams exam on exam.ExamGlobalID = pe.ExamGlobalID
				where {0} {1} {2} {3} p.DeleteType = 0 and s.DeleteType = 0 and exam.ExamGlobalID = :examGlobalID
				", filter.Areas.Length > 0 ? "s.AreaFK IN (:area) and" : "",
                     filter.Governments.Length > 0 ? "s.GovernmentID IN (:gov) and" : "",
                     participantLimit ? "p.LimitPotencial = 1 and" : "",
                     RbdParticipants.ConfigService.BlockByDateEnabled ? " COALESCE(l.LockStatusCode, 0) !=  :lockStatus and" : ""));

            q.SetParameter("examGlobalID", filter.ExamGlobalId(subject));

            if (filter.Areas.Length > 0)
            {
                q.SetParameterList("area", filter.Areas);
            }

            if (filter.Governments.Length > 0)
            {
                q.SetParameterList("gov", filter.Governments);
            }

            if (ConfigService.BlockByDateEnabled)
            {
                q.SetParameter("lockStatus", LockStatusType.Local);
            }

            return q.Execute();
        }

        /// <summary>
        /// Brings the school links in line with schoolIds and returns whether anything changed.
        /// Example: links {A, B} and schoolIds {B, C} remove A and add C. Removed links go out of
        /// the set and are deleted by the orphan cascade on flush. New links are created at once by
        /// AddSchoolParticipant.
        /// </summary>
        public virtual bool UpdateSchoolParticipants(Guid[] schoolIds)
        {
            var availableIds = SchoolParticipants.Select(x => x.School.Id);
            var forDelIds = availableIds.Except(schoolIds);
            // Materialized before the set changes, because availableIds is a lazy query over
            // SchoolParticipants. Evaluating it after the removal would see different data.
            var forAddingIds = schoolIds.Except(availableIds).ToArray();
            if (!forDelIds.Any() && !forAddingIds.Any()) return false;

            var deleted = SchoolParticipants.Where(x => forDelIds.Contains(x.School.Id)).ToList();
            SchoolParticipants.ExceptWith(deleted);

            var schools = RbdSchools.FindAll(forAddingIds);
            AddSchoolParticipant(schools);

            return true;
        }

        /// <summary>
        /// Marks this row as a double of the given participant and clears distribution on every
        /// distributed exam. Nothing is saved here.
        /// </summary>
        public virtual void ConvertToDublicate(RbdParticipants participant)
        {
            ParticipantDouble = participant;
            DeleteType = DeleteType.MarkLikeDouble;
            ParticipantsExams.Where(x => x.IsDistributed).Do(x => x.ClearDistributed());
        }

        #endregion
        
        #region new

        /// <summary>
        /// The exam row is created in the database before it is added to the list. The participant
        /// should already be saved so the foreign key resolves.
        /// </summary>
        public virtual RbdParticipantsExams AddExam(DatExams exam)
        {
            var examObj = new RbdParticipantsExams
                              {
                                  Participant = this,
                                  Exam = exam
                              };

            examObj.Create();
            ParticipantsExams.Add(examObj);
            return examObj;
        }

        /// <summary>
        /// Registration school plus every linked school, with duplicates merged by the HashSet. If
        /// SchoolRegistration is null, null is in the set.
        /// </summary>
        public virtual HashSet<RbdSchools> AllSchoolRegistration
        {
            get
            {
                var res = new HashSet<RbdSchools> { SchoolRegistration };
                res.UnionWith(SchoolParticipants.Select(x => x.School));
                return res;
            }
        }

        #endregion

        #region блокировки

        /// <summary>
        /// Seating lock check limited to exams dated after now. Both sides compare exam date text
        /// in the ToExamDateString form.
        /// </summary>
        public static LockType IsParticipantInFeatureSeating(Guid participantId)
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                string.Format(ParticipantInSeating_query,
@"WHERE pe.ParticipantID = :participantId 
                                                          and  e.examDate >  :dateExam       ")
                                 );
            sq.SetParameter("participantId", participantId);
            sq.SetParameter("dateExam", DateTimeService.Now.ToExamDateString());

            return sq.Execute().Length > 0 ? LockType.Seating : LockType.NotLocked;
        }

        /// <summary>
        /// Every participant seated on an exam dated after now.
        /// </summary>
        public static List<Guid> ParticipantsInFutureSeatingIds()
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
               string.Format(ParticipantInSeating_query, @"WHERE e.examDate >  :dateExam  "));
            sq.SetParameter("dateExam", DateTimeService.Now.ToExamDateString());

            return sq.Execute().ToList();
        }

        /// <summary>
        /// Seating lock check on any exam, past or future.
        /// </summary>
        public static LockType IsParticipantInSeating(Guid participantId)
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                                          string.Format(ParticipantInSeating_query,
@"WHERE pe.ParticipantID = :participantId")
                                 );
            sq.SetParameter("participantId", participantId);

            return sq.Execute().Length > 0 ? LockType.Seating : LockType.NotLocked;
        }

        /// <summary>
        /// Passes an empty fragment, so every seated participant is returned.
        /// </summary>
        public static List<Guid> ParticipantsInSeatingIds()
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                string.Format(ParticipantInSeating_query, @""));

            return sq.Execute().ToList();
        }

        /// <summary>
        /// True only for manual seat records (IsManual = 1) on exams of the given date. The date is
        /// normalized with ToExamDateString before binding.
        /// </summary>
        public static bool IsParticipantInManualSeatOnExamDate(Guid participantId, string examDate)
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
               @"
            SELECT  
                pe.ParticipantID
            FROM rbd_StationsExams se
                JOIN rbd_ParticipantsExamPStation peps ON se.StationsExamsID = peps.StationsExamsID
                join rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
                join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
                JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
            WHERE peps.IsManual = 1 AND pe.ParticipantID = :participantId AND e.ExamDate = :examDate");
            sq.SetParameter("participantId", participantId);
            sq.SetParameter("examDate", examDate.ToExamDateString());

            return sq.Execute().Length > 0;
        }

        /// <summary>
        /// Seating check for one exam. A null isManual ignores the manual flag, while true or false
        /// limits the check to manual or automatic seats.
        /// </summary>
        public static LockType IsParticipantInSeatOnExam(Guid participantId, int examGlobalId, bool? isManual = null)
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                                          string.Format(@"
            SELECT  
                pe.ParticipantID
            FROM rbd_StationsExams se
                JOIN rbd_ParticipantsExamPStation peps ON se.StationsExamsID = peps.StationsExamsID
                join rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
                join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
            WHERE pe.ParticipantID = :participantId AND pe.ExamGlobalID = :examGlobalId {0}", isManual.HasValue ? "AND peps.IsManual = :isManual" : string.Empty)
                                 );
            sq.SetParameter("participantId", participantId);
            sq.SetParameter("examGlobalId", examGlobalId);

            if (isManual.HasValue)
            {
                sq.SetParameter("isManual", isManual);
            }

            return sq.Execute().Length > 0 ? LockType.Seating : LockType.NotLocked;
        }

        /// <summary>
        /// Blanks check across both blank sources for one participant.
        /// </summary>
        public static LockType IsParticipantHasBlanks(Guid participantId)
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, 
                string.Format(ParticipantHasBlanks_query, "WHERE ht.ParticipantFK = :participantId", 
                "WHERE sr.ParticipantID = :participantId"));
            sq.SetParameter("participantId", participantId);
            return sq.Execute().Length > 0 ? LockType.HasBlanks : LockType.NotLocked;
        }

        /// <summary>
        /// Every participant with any blank row.
        /// </summary>
        public static List<Guid> ParticipantsHasBlanksIds()
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                            string.Format(ParticipantHasBlanks_query, "", ""));
            return sq.Execute().ToList();
        }

        /// <summary>
        /// Uses the subjects whose TestTypeCode is 4 or 5. If no subject qualifies, the helper gets
        /// an empty array and returns every participant with blanks.
        /// </summary>
        public static List<Guid> ParticipantsHasGiaBlanksIds()
        {
            // Формы 1.1, 1.3
            var codes = DatSubjects.FindAll().Where(x => x.TestTypeCode == 4 || x.TestTypeCode == 5).Select(x => x.SubjectCode).ToArray();
            return ParticipantsHasBlanksIdsBySubject(codes);
        }

        /// <summary>
        /// For the Valnoren key, the blanks are looked up by subject. For other keys, participants
        /// with a SchoolSeating or SchoolDistribution property row are returned instead.
        /// </summary>
        public static List<Guid> ParticipantsHasOpusBlanksIds()
        {
            if (Key.IsValnoren)
            {
                // Формы БО 
                var codes = DatSubjects.GetOpusSubjectCodes();
                return ParticipantsHasBlanksIdsBySubject(codes);
            }
            // бланки ОПУС фактически удалены, проверка бланков происходит по св-вам участника
            var ids = new List<Guid>();
            var strQuery = @" SELECT ParticipantID FROM rbd_ParticipantProperties  WHERE Property IN (:codes) ";
            var idsQuery = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, strQuery);
            idsQuery.SetParameterList("codes", new[] { (int) ParticipantPropopertyType.SchoolSeating, (int)ParticipantPropopertyType.SchoolDistribution });
            ids = idsQuery.Execute().Distinct().ToList();
            return ids;
        }

        /// <summary>
        /// An empty subject array drops the subject filter from both branches, so every participant
        /// with any blank comes back.
        /// </summary>
        private static List<Guid> ParticipantsHasBlanksIdsBySubject(int[] sub)
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                            string.Format(ParticipantHasBlanks_query, 
                            sub.Length > 0 ? " WHERE ht.SubjectCode in (:subjects) " : "", 
                            sub.Length > 0 ? " where sr.SubjectCode in (:subjects) " : ""));
            if (sub.Length > 0)
                sq.SetParameterList("subjects", sub);
            return sq.Execute().ToList();
        }

        /// <summary>
        /// Blanks check limited to one exam date in both sources.
        /// </summary>
        public static LockType IsParticipantHasBlanksOnDate(Guid participantId, string examDate)
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                                         string.Format(ParticipantHasBlanks_query, 
                                         " WHERE ht.ParticipantFK = :participantId AND ht.ExamDate = :examDate ", 
                                         " WHERE sr.ParticipantID = :participantId AND sr.ExamDate = :examDate "));
            sq.SetParameter("participantId", participantId);
            sq.SetParameter("examDate", examDate.ToExamDateString());

            return sq.Execute().Length > 0 ? LockType.HasBlanks : LockType.NotLocked;
        }

        /// <summary>
        /// Gives BlockedByOpusBlank rather than HasBlanks. Valnoren checks blank rows for the
        /// subjects from GetOpusSubjectCodes. Other keys check the same two property types as
        /// ParticipantsHasOpusBlanksIds.
        /// </summary>
        public static LockType IsParticipantHasOpusBlanks(Guid participantId)
        {
            if (Key.IsValnoren)
            {
                var codes = DatSubjects.GetOpusSubjectCodes();
                var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                                              string.Format(ParticipantHasBlanks_query, " WHERE ht.ParticipantFK = :participantId AND ht.SubjectCode in (:subjects) ",
                                              " WHERE sr.ParticipantID = :participantId AND sr.SubjectCode in (:subjects) "));
                sq.SetParameter("participantId", participantId);
                sq.SetParameterList("subjects", codes);
                return sq.Execute().Length > 0 ? LockType.BlockedByOpusBlank : LockType.NotLocked;
            }
            
            var strQuery =  @" SELECT ParticipantID FROM rbd_ParticipantProperties  WHERE Property IN (:propCode) and ParticipantID = :PartID ";
            var idsQuery = new SimpleQuery<Guid>(typeof (RbdParticipants), QueryLanguage.Sql, strQuery);
            idsQuery.SetParameter("PartID", participantId);
            idsQuery.SetParameterList("propCode", new[] { (int) ParticipantPropopertyType.SchoolSeating, (int) ParticipantPropopertyType.SchoolDistribution });
            var ids = idsQuery.Execute();
            return ids.Length > 0 ? LockType.BlockedByOpusBlank : LockType.NotLocked;
        }

        /// <summary>
        /// Unlike ParticipantsHasGiaBlanksIds, an empty subject set here means not locked, and no
        /// query is run.
        /// </summary>
        public static LockType IsParticipantHasGiaBlanks(Guid participantId)
        {
            var codes = DatSubjects.FindAll().Where(x => x.TestTypeCode == 4 || x.TestTypeCode == 5).Select(x => x.SubjectCode).ToArray();
            if (codes.Length < 1) return LockType.NotLocked;

            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                                          string.Format(ParticipantHasBlanks_query, 
                                          " WHERE ht.ParticipantFK = :participantId AND ht.SubjectCode in (:subjects) ", 
                                          " WHERE sr.ParticipantID = :participantId AND sr.SubjectCode in (:subjects) "));
            sq.SetParameter("participantId", participantId);
            sq.SetParameterList("subjects", codes);

            return sq.Execute().Length > 0 ? LockType.HasBlanks : LockType.NotLocked;
        }

        /// <summary>
        /// Lock check against station exams locked on station (LockOnStation = 1).
        /// </summary>
        public static LockType IsParticipantExportedToPPE(Guid participantId)
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, 
                string.Format(ParticipantExportedToPPE_query, "AND pe.ParticipantID = :participantId"));
            sq.SetParameter("participantId", participantId);

            return sq.Execute().Length > 0 ? LockType.HasPPEs : LockType.NotLocked;
        }

        public static List<Guid> ParticipantsExportedToPPEIds()
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql,
                string.Format(ParticipantExportedToPPE_query, ""));

            return sq.Execute().ToList();
        }

        /// <summary>
        /// Same lock check, limited to one exam.
        /// </summary>
        public static LockType IsParticipantExportedToPPEByExam(Guid participantId, int examGlobalId)
        {
            var sq = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, @"
            SELECT  
                pe.ParticipantID
            FROM rbd_StationsExams se
                join rbd_ParticipantsExamsOnStation ppe on ppe.StationsExamsID = se.StationsExamsID
                join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = ppe.ParticipantsExamsID
            WHERE se.LockOnStation = 1 AND pe.ParticipantID = :participantId AND
				se.ExamGlobalID = :examGlobalId");
            sq.SetParameter("participantId", participantId);
            sq.SetParameter("examGlobalId", examGlobalId);
            return sq.Execute().Length > 0 ? LockType.HasPPEs : LockType.NotLocked;
        }

        /// <summary>
        /// Заполнить или обновить поля, касающиеся бланков регистрации по данным серификата ФБС
        /// </summary>
        /// <param name="checkResults">Результат из выгрузки ФБС</param>
        /// <returns></returns>
        public static bool SetFbsCertificate(checkResults checkResults)
        {
            // The whole certificate set is sent to usp_LoadCertificate_fromXml in XML chunks. Any
            // exception is logged and turned into false, so callers only see success or failure.
            try
            {
                ExecuteNative(checkResults.certificate, "exec usp_LoadCertificate_fromXml :xml");
                return true;
            }
            catch (Exception err) {Logger.GetLogger().Error(err.Message, err); }
            return false;
        }

        #endregion

        #region Обработка ошибок

        /// <summary>
        /// An unknown school id leaves the participant unchanged and unsaved.
        /// </summary>
        public virtual void ChangeSchoolRegistration(Guid schoolId)
        {
            var school = RbdSchools.TryFind(schoolId);
            if (school != null)
            {
                ChangeSchoolRegistration(school);
            }
        }

        /// <summary>
        /// Перезаписывает ОО РЕГИСТРАЦИИ участника
        /// </summary>
        public virtual void ChangeSchoolRegistration(RbdSchools school)
        {
            // When the outgoing school equals the registration school, it moves together with it.
            // A different outgoing school is kept.
            if (SchoolRegistration == SchoolOutcoming)
            {
                SchoolOutcoming = school;
            }

            SchoolRegistration = school;
            Save();
        }

        /// <summary>
        /// Sends the items as serialized XML in chunks of 100, each through its own native SQL
        /// call, all inside one TransactionScope. Example: 250 items go out as 100, 100 and 50.
        /// </summary>
        private static void ExecuteNative<M>(IEnumerable<M> dto, string command)
            where M : class
        {
            var list = new List<M>(dto);

            using (new TransactionScope())
            {
                int count = 0;
                while (list.Count > 0)
                {
                    M[] chunk = list.Take(100).ToArray();
                    count += chunk.Length;

                    string dtoSerial = Serializer.Serialize(chunk);
                    // Except drops the sent items by equality and returns distinct elements, so an
                    // item repeated beyond the first chunk is sent only once.
                    list = list.Except(chunk).ToList();

                    ISQLQuery query = SessionFactory.Session.CreateSQLQuery(command);
                    query.SetParameter(@"xml", dtoSerial, NHibernateUtil.StringClob);
                    query.ExecuteUpdate();
                }
            }
        }

        /// <summary>
        /// Удаление распределения участника
        /// </summary>
        public virtual void DeletePlanning()
        {
            // Clearing, flushing and cleanup run in one transaction. The flush writes the cleared
            // distribution first, so the two DeleteAllEmptyRelations calls see the relations as
            // empty.
            using (new TransactionScope())
            {
                ParticipantsExams.Do(x => x.ClearDistributed());
                SaveAndFlush();
                RbdStationExamAuditory.DeleteAllEmptyRelations();
                RbdStationsExams.DeleteAllEmptyRelations();
            }
        }

        /// <summary>
        /// Runs the MassGenerateParticipantCodes script in a transaction. Errors are logged and not
        /// rethrown.
        /// </summary>
        public static void CorrectAuthCodeByStoredProcedure()
        {
            try
            {
                using (new TransactionScope())
                {
                    string sqlQuery = DataValidatorScripts.MassGenerateParticipantCodes;
                    var hqlQuery = new SimpleQuery<RbdParticipants>(typeof(RbdParticipants), QueryLanguage.Sql, sqlQuery);
                    hqlQuery.Execute();
                }
            }
            catch (Exception err)
            {
                Logger.GetLogger().Error(err.Message, err);
            }
        }

        /// <summary>
        /// Generates and saves a code for each participant whose code is null, empty or "0", one at
        /// a time inside a single transaction. Errors are logged and not rethrown.
        /// </summary>
        public static void CorrectAuthCodeByAppAlgorithm()
        {
            try
            {
                using (new TransactionScope())
                {
                    var sqlQuery =
                        @"SELECT p 
                        FROM RbdParticipants p
                        WHERE coalesce(p.ParticipantCode, '') = ''
                            or p.ParticipantCode = '0'";
                    var hqlQuery = new SimpleQuery<RbdParticipants>(typeof(RbdParticipants), QueryLanguage.Hql, sqlQuery);
                    var participants = hqlQuery.Execute();
                    participants.Do(x =>
                                        {
                                            x.GenerateAuthCode();
                                            x.SaveAndFlush();
                                        });
                }
            }
            catch (Exception err)
            {
                Logger.GetLogger().Error(err.Message, err);
            }
        }

        /// <summary>
        /// School keys make no change. Valnoren uses the stored script, and any other key uses the
        /// in-app generator.
        /// </summary>
        public static void CorrectAuthCode()
        {
            if (Key.IsSchool)
                return;

            if (Key.IsValnoren)
                CorrectAuthCodeByStoredProcedure();
            else
                CorrectAuthCodeByAppAlgorithm();
        }

        /// <summary>
        /// Displays the participant by name only.
        /// </summary>
        public override string ToString()
        {
            return Fio.ToString();
        }

        /// <summary>
        /// Removes the participant's registration for one exam. A missing exam does nothing. Only
        /// the first school-placement record and the first station record are deleted before the
        /// exam row itself.
        /// </summary>
        public virtual void UnregisterExam(int examGlobalId)
        {
            RbdParticipantsExams exam = ParticipantsExams.FirstOrDefault(x => x.Exam.ExamGlobalID == examGlobalId);
            if (exam == null) return;

            if (exam.ParticipantsExamsOnSchool.Any())
            {
                var reg = exam.ParticipantsExamsOnSchool.First();
                exam.ParticipantsExamsOnSchool.Remove(reg);
                reg.Delete();
            }

            if (exam.ParticipantsExamsOnStation.Any())
            {
                var plan = exam.ParticipantsExamsOnStation.First();
                exam.ParticipantsExamsOnStation.Remove(plan);
                plan.Delete();
            }

            ParticipantsExams.Remove(exam);
            exam.Delete();
        }

        /// <summary>
        /// One string per live participant: type code, then series (an empty string when NULL),
        /// then number.
        /// </summary>
        public static string[] GetAllDocumentsString()
        {
            var query = "SELECT CAST(DocumentTypeCode AS VARCHAR(10)) + COALESCE(DocumentSeries, '') + DocumentNumber FROM rbd_Participants WHERE DeleteType = 0";
            var sq = new SimpleQuery<string>(typeof(RbdParticipants), QueryLanguage.Sql, query);
            return sq.Execute();
        }

        /// <summary>
        /// Needs a document, otherwise it throws. It regenerates until ExistsByCode finds the code
        /// free, checking at most ten codes. If all are taken, an error is logged, no exception is
        /// raised, and ParticipantCode keeps the last generated value.
        /// </summary>
        public virtual void GenerateAuthCode()
        {
            if (Document == null)
            {
                throw new ApplicationException("Документ не может быть NULL");
            }
            ParticipantCode = ParticipantAuthCodeGenerator.GenerateAuthCode(Document);
            for (var i = 0; i < 10; i++)
            {
                if (!ExistsByCode(ParticipantCode))
                {
                    return;
                }
                ParticipantCode = ParticipantAuthCodeGenerator.GenerateAuthCode(Document);
            }
            string msg = string.Format("Не удалось создать уникальный код участника (number={0})", Document.DocumentNumber);
            Logger.GetLogger().Error(msg);
        }

        #endregion 

        /// <summary>
        /// Shared instance provided by AsSingleton.
        /// </summary>
        public static NullParticipant NullObject
        {
            get { return AsSingleton<NullParticipant>(); }
        }

        /// <summary>
        /// Validation text for the grid's SubjectCount cell, built from DopInfo (or
        /// ParticipanDopInfo.Empty when null). Example: 5 subjects with 1 required subject gives
        /// both the "fewer than 2 required" and "more than 4" messages, and ErrorType ends as
        /// Critical because that check runs last. 3 subjects with Disability false gives the "fewer
        /// than 4" warning.
        /// </summary>
        public virtual void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (propertyName == "SubjectCount")
            {
                var messages = new MessageList();
                var dopinfo = DopInfo ?? ParticipanDopInfo.Empty;
                if (dopinfo.SubjectCount < 4 && Disability == false)
                {
                    messages.AddMessage("Выбрано менее 4 предметов");
                    info.ErrorType = ErrorType.Warning;
                }
                if (dopinfo.RequiredSubjectCount < 2)
                {
                    messages.AddMessage("Выбрано менее 2 обязательных предметов");
                    info.ErrorType = ErrorType.Warning;
                }
                if (dopinfo.SubjectCount > 4)
                {
                    messages.AddMessage("Выбрано более 4 предметов");
                    info.ErrorType = ErrorType.Critical;
                }
                if (messages.HasMessages)
                {
                    info.ErrorText = messages.ToString();
                }
            }
        }

        /// <summary>
        /// No row-level errors are reported.
        /// </summary>
        public virtual void GetError(ErrorInfo info)
        {
        }

        /// <summary>
        /// Code in the display format used by FindDeletedObjects.
        /// </summary>
        public virtual string AuthCode
        {
            get
            {
                return ParticipantCode.ToAuthCodeFormat();
            }
        }
    }
}
