/*
 * Maps one exam station row of table rbd_Stations through Castle ActiveRecord and holds the static
 * queries that read stations and their related exam, auditorium, worker and participant data. On
 * the instance side, mapped columns sit next to read-only counts derived from lazily loaded
 * collections. Boolean properties toggle single bits in ExamForm and StationFlags, and typed
 * name/value rows in the Properties set are read and written through one private lookup. On the
 * static side, NHibernate criteria or raw SQL is built by putting optional fragments into {n}
 * slots with string.Format, binding only the named parameters whose fragment was inserted, and
 * mapping result columns onto DTO properties by alias. Several lookups branch on the current role
 * exposed by Key, which is resolved from the container on every access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using Iesi.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Common;
using RBD.Client.Common.Attributes;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.SeatingQueries;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain.Stations.Auditory;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;
using RBD.Client.Common.FilterEntity;

namespace RBD.Client.Domain
{
    /// <summary>
    /// ППЭ
    /// </summary>
    [System.Serializable]
    [Description("ППЭ")]
    [ActiveRecord("rbd_Stations", Lazy = true)]
    public class RbdStations : BaseGuidCreateDate<RbdStations>, ICloneable, IDeletableItem
    {
        /// <summary>
        /// Fragment for slot {0} of the automatic-appointment queries when only unappointed
        /// stations are wanted. It keeps only station-exam rows for which no worker on that exam
        /// has an auditorium yet. It starts with AND and names the alias se, so the host query must
        /// already have a WHERE clause and must alias rbd_StationsExams as se.
        /// </summary>
        const string ShowUnappointedOnlySql = @"
                AND NOT EXISTS(SELECT 1
                    FROM rbd_StationWorkerOnExam swoe
                    WHERE swoe.AuditoriumID IS NOT NULL
                        AND swoe.StationsExamsID = se.StationsExamsID)";

        /// <summary>
        /// Returns ids of stations that are not deleted and that have at least one participant,
        /// seated in one of the station's exams, with a row in res_HumanTests or in sht_Sheets_R.
        /// The CASE tests DeleteType first, so a deleted station yields 0 before either EXISTS
        /// subquery runs. Slot {0} comes after the closing parenthesis, so any filter put there
        /// must begin with AND; an empty slot returns every matching station.
        /// </summary>
        const string has_blanks_query = @"SELECT s.StationID
FROM rbd_Stations s
WHERE (CASE WHEN DeleteType != 0 THEN 0
		WHEN EXISTS(SELECT *
                FROM res_HumanTests ht
	            JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = ht.ParticipantFK
	            JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                JOIN rbd_ParticipantsExamPStation peps ON peps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
                JOIN rbd_StationsExams se ON se.StationsExamsID = peps.StationsExamsID
				WHERE se.StationID = s.StationID) THEN 1
		WHEN EXISTS(SELECT *
                FROM sht_Sheets_R sr
	            JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = sr.ParticipantID
	            JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                JOIN rbd_ParticipantsExamPStation peps ON peps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
                JOIN rbd_StationsExams se ON se.StationsExamsID = peps.StationsExamsID
				WHERE se.StationID = s.StationID) THEN 1 ELSE 0 END = 1) {0}";

        /// <summary>
        /// Returns distinct ids of stations that have at least one station-exam row with
        /// LockOnStation = 1. Slot {0} follows an existing WHERE, so its fragment must begin with
        /// AND.
        /// </summary>
        const string exported_to_ppe_query = @"
                SELECT DISTINCT se.StationID
                FROM rbd_StationsExams se
                WHERE se.LockOnStation = 1 {0}";
        /// <summary>
        /// Returns distinct ids of stations that have at least one seating row in
        /// rbd_ParticipantsExamPStation. Unlike the two queries above, this text has no WHERE, so a
        /// filter put into {0} must supply its own "where" keyword, as IsStationInSeating does.
        /// </summary>
        private const string stations_in_seating_query = @"
                select DISTINCT se.StationID
                from rbd_ParticipantsExamPStation peps
                    join rbd_StationsExams se on se.StationsExamsID = peps.StationsExamsID                
                {0}";


        /// <summary>
        /// Declared static readonly rather than const, so other assemblies that reference it read
        /// the value at run time instead of compiling a copy into themselves.
        /// </summary>
        public static readonly int StaffAuditoryCode = 7777;

        /// <summary>
        /// Pairs a station id with a station worker id. GetStationWorkerLock fills it from SQL rows
        /// through AliasToBeanResultTransformer, which needs the parameterless constructor and the
        /// public setters.
        /// </summary>
        public class StationWorkerLock : IEquatable<StationWorkerLock>
        {
            public Guid StationId { get; set; }
            public Guid StationWorkerId { get; set; }

            public StationWorkerLock() { }
            public StationWorkerLock(Guid stationId, Guid workerId)
            {
                StationId = stationId;
                StationWorkerId = workerId;
            }

            /// <summary>
            /// Value equality on both ids: two locks are equal only when the station id and the
            /// worker id both match. A null argument gives false.
            /// </summary>
            public bool Equals(StationWorkerLock other)
            {
                return other != null && other.StationId == StationId && other.StationWorkerId == StationWorkerId;
            }
        }

        /// <summary>
        /// Starts a new station with empty auditorium, exam and property collections, so it can be
        /// filled before its first save without null checks. StationWorkerOnExam and
        /// StationWorkerOnStation are not set here, which is why StationWorkersCount checks for
        /// null.
        /// </summary>
        public RbdStations()
        {
            Auditoriums = new List<RbdAuditoriums>();
            StationExams = new List<RbdStationsExams>();
            Properties = new HashedSet<RbdStationPropeties>();
        }

        private Guid id;

        /// <summary>
        /// The key uses the Assigned generator, so ActiveRecord generates no value and code must
        /// set Id before the row is created. AddExam follows the same rule for station exams by
        /// setting Guid.NewGuid itself.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "StationID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Area is required at the column level. AreaName and AreaCode below fall back to an empty
        /// string and 0 when Area is null, so display code never dereferences a missing area.
        /// </summary>
        [BelongsTo("AreaID", NotNull = true)]
        public virtual RbdAreas Area { get; set; }

        public virtual string AreaName { get { return Area != null ? Area.AreaName : string.Empty; } }

        public virtual int AreaCode { get { return Area != null ? Area.AreaCode : 0; } }

        private int stationCode;
        [OnlyDigitValidator]
        [Property(NotNull = true)]
        [Description("Код ППЭ")]
        [SizeValidator(1, 4)]
        public virtual int StationCode
        {
            get { return stationCode; }
            set { stationCode = value; }
        }

        private string stationName;
        [SizeValidator(1, 255)]
        [NullValidator]
        [Property(NotNull = true)]
        [Description("Наименование ППЭ")]
        [NameValidator]
        public virtual string StationName
        {
            get { return stationName; }
            set { stationName = value; }
        }

        private string stationAddress;
        [Property(NotNull = true)]
        [NameValidator]
        [NullValidator]
        [NotOnlyDigitValidator]
        [Description("Адрес ППЭ")]
        public virtual string StationAddress
        {
            get { return stationAddress; }
            set { stationAddress = value; }
        }

        [BelongsTo("SchoolFK")]
        public virtual RbdSchools School { get; set; }

        /// <summary>
        /// Returns null rather than 0 when no school is linked, so callers can tell "no school"
        /// apart from a real code. AreaCode and GovernmentCode instead fall back to 0.
        /// </summary>
        public virtual int? SchoolCode { get { return School != null? (int?) School.SchoolCode : null; } }

        /// <summary>
        /// The backing field is mapped to column AuditoriumsCount, but the property is named
        /// AuditoriumsCountNeeded. It stores a planned number that is entered directly and is not
        /// derived from the Auditoriums collection.
        /// </summary>
        private int auditoriumsCount;
        [NullValidator]
        [SizeValidator(1, 2)]
        [Property("AuditoriumsCount")]
        [Description("Количество аудиторий ППЭ")]
        public virtual int AuditoriumsCountNeeded
        {
            get { return auditoriumsCount; }
            set { auditoriumsCount = value; }
        }

        /// <summary>
        /// Counts StationWorkerOnExam rows, meaning per-exam assignments, not distinct workers: one
        /// worker appointed to three exams adds 3. Reading it loads the lazy collection, and it
        /// gives 0 when the collection was never set.
        /// </summary>
        public virtual int StationWorkersCount
        {
            get { return StationWorkerOnExam != null ? StationWorkerOnExam.Count : 0; }
        }

        /// <summary>
        /// Sums Size over the auditoriums collection, which the mapping limits to rows with
        /// DeleteType = 0. Example: auditoriums of sizes 15, 15 and 12 give 42. Reading it loads
        /// the lazy collection; a null collection yields 0.
        /// </summary>
        public virtual int PlacesCount
        {
            get
            {
                var count = 0;
                if (Auditoriums != null)
                {
                    count = Auditoriums.Sum(c => c.Size);
                }

                return count;
            }
        }

        /// <summary>
        /// Counts loaded non-deleted auditoriums with IsLab set. StationHasLaboratories answers a
        /// similar question with a direct database query instead of loading this collection.
        /// </summary>
        public virtual int LabCount
        {
            get
            {
                var count = 0;
                if (Auditoriums != null)
                {
                    count = Auditoriums.Count(c => c.IsLab);
                }

                return count;
            }
        }

        /// <summary>
        /// An auditorium counts only when its ExamForm contains every bit of
        /// ExamForm.StandartVerbal, because the masked value is compared with the whole constant
        /// rather than tested for non-zero.
        /// </summary>
        public virtual int StandardVerbalCount
        {
            get
            {
                var count = 0;
                if (Auditoriums != null)
                {
                    count = Auditoriums.Count(c => (c.ExamForm & ExamForm.StandartVerbal) == ExamForm.StandartVerbal);
                }

                return count;
            }
        }

        /// <summary>
        /// Government is required at the column level; the name and code wrappers below fall back
        /// to an empty string and 0 when it is null.
        /// </summary>
        [BelongsTo("GovernmentID", NotNull = true)]
        public virtual RbdGovernments Government { get; set; }

        /// <summary>
        /// Наименование МОУО
        /// </summary>
        public virtual string GovernmentName { get { return Government != null ? Government.GovernmentName : string.Empty; } }

        /// <summary>
        /// Код МОУО
        /// </summary>
        public virtual int GovernmentCode { get { return Government != null ? Government.GovernmentCode : 0; } }

        /// <summary>
        /// Property without an explicit name, so ActiveRecord maps it to a column named after the
        /// property, sVolume.
        /// </summary>
        private int volume;
        [Description("Вместимость")]
        [Property]
        [SizeValidator(1, 4)]
        [NullValidator]
        public virtual int sVolume
        {
            get { return volume; }
            set { volume = value; }
        }

        private bool _isActive;
        [Property]
        public virtual bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        private string phones;
        [Property]
        [NameValidator]
        [Description("Телефоны ППЭ")]
        [SizeValidator(1, 80)]
        public virtual string Phones
        {
            get { return phones; }
            set { phones = value; }
        }

        private string mails;
        [Property]
        [SizeValidator(1, 255)]
        [Description("Адреса электронной почты")]
        [NameValidator]
        [NullValidator]
        [EmailValidator]
        public virtual string Mails
        {
            get { return mails; }
            set { mails = value; }
        }

        /// <summary>
        /// The processing centre is optional. PCenterName falls back to an empty string and
        /// PCenterCode to null when no centre is linked.
        /// </summary>
        [BelongsTo("PCenterID")]
        public virtual RbdPCenters PCenter { get; set; }

        public virtual string PCenterName { get { return PCenter != null ? PCenter.PCenterName : string.Empty; } }

        public virtual int? PCenterCode { get { return PCenter != null ? (int ?) PCenter.PCenterCode : null; } }

        /// <summary>
        /// Soft-delete marker. The finders in this class treat DeleteType.None as a live row. The
        /// Exists checks also count DeleteType.Locked as occupying a code or a name, and
        /// FindDeleted treats every value other than None as deleted.
        /// </summary>
        [Property(NotNull = true)]
        public virtual DeleteType DeleteType { get; set; }

        [Property(NotNull = true)]
        public virtual bool IsTOM { get; set; }

        /// <summary>
        /// Loads only auditoriums with DeleteType=0, ordered by AuditoriumCode. Cascade All makes
        /// saving the station save its auditoriums too. With Inverse = true the auditorium side
        /// owns the StationID column, so an auditorium added here needs its own Station reference
        /// set, or the link is not written.
        /// </summary>
        [HasMany(Table = "rbd_Auditoriums", Where = "DeleteType=0", OrderBy = "AuditoriumCode", Cascade = ManyRelationCascadeEnum.All, ColumnKey = "StationID", Inverse = true, Lazy = true)]
        public virtual IList<RbdAuditoriums> Auditoriums { get; set; }

        /// <summary>
        /// Cascade None and a protected setter: saving the station never writes these rows, and
        /// outside code can read the collection but cannot replace it.
        /// </summary>
        [HasMany(Table = "rbd_StationWorkerOnExam", Cascade = ManyRelationCascadeEnum.None, ColumnKey = "StationID", Lazy = true)]
        public virtual IList<RbdStationWorkerOnExam> StationWorkerOnExam { get; protected set; }

        [HasMany(Table = "rbd_StationWorkerOnStation", Cascade = ManyRelationCascadeEnum.None, ColumnKey = "StationID", Lazy = true)]
        public virtual IList<RbdStationWorkerOnStation> StationWorkerOnStation { get; set; }

        /// <summary>
        /// Inverse with no cascade, so saving the station does not save new station exams. AddExam
        /// therefore calls Create on each new station exam itself before adding it here.
        /// </summary>
        [HasMany(Table = "rbd_StationsExams", ColumnKey = "StationID", Inverse = true, Lazy = true)]
        public virtual IList<RbdStationsExams> StationExams { get; set; }

        [Property(NotNull = true)]
        public virtual bool VideoControl { get; set; }

        [Property(NotNull = true)]
        public virtual ExamForm ExamForm { get; set; }

        /// <summary>
        /// Exposes the Voice bit of ExamForm as a boolean. Setting true ORs the bit in, and setting
        /// false clears it with AND NOT, leaving all other bits as they were. Example: with
        /// Preparation already set, assigning true gives Preparation | Voice, and assigning false
        /// afterwards gives back Preparation alone.
        /// </summary>
        public virtual bool HasExecuteVerbalAuditorium
        {
            get { return ExamForm.ContainsFlag(ExamForm.Voice); }
            set
            {
                ExamForm = value ? ExamForm | ExamForm.Voice : ExamForm & ~ExamForm.Voice;
            }
        }

        /// <summary>
        /// Same pattern as HasExecuteVerbalAuditorium, but for the Preparation bit; the two flags
        /// can be set together or apart.
        /// </summary>
        public virtual bool HasPreparationVerbalAuditorium
        {
            get { return ExamForm.ContainsFlag(ExamForm.Preparation); }
            set
            {
                ExamForm = value ? ExamForm | ExamForm.Preparation : ExamForm & ~ExamForm.Preparation;
            }
        }

        /// <summary>
        /// Адрес
        /// </summary>
        [BelongsTo("AddressID")]
        [Description("Адрес")]
        [NullValidator]
        public virtual RbdAddress Address { get; set; }

        /// <summary>
        /// Bit set behind the boolean wrappers in the Flags region. Each wrapper reads and writes
        /// exactly one bit of this value, so the wrappers never change each other's state.
        /// </summary>
        [Property("StationFlags", NotNull = true)]
        public virtual StationFlags StationFlags { get; set; }

        [BelongsTo("TimeZoneId")]
        public virtual RbdcTimeZones TimeZone { get; set; }


        #region Flags
        /// <summary>
        /// Each flag property reads its bit through ContainsFlag and writes it by OR on true and
        /// AND NOT on false. Setting the same value twice leaves StationFlags unchanged. Assigning
        /// StationFlags directly replaces every flag at once.
        /// </summary>
        public virtual bool CanScanInPPE
        {
            get { return StationFlags.ContainsFlag(StationFlags.CanScanInPPE); }
            set { StationFlags = value ? StationFlags | StationFlags.CanScanInPPE : StationFlags & ~StationFlags.CanScanInPPE; }
        }

        public virtual bool CanUseEge
        {
            get { return StationFlags.ContainsFlag(StationFlags.CanUseEGE); }
            set { StationFlags = value ? StationFlags | StationFlags.CanUseEGE : StationFlags & ~StationFlags.CanUseEGE; }
        }

        public virtual bool CanUseGve
        {
            get { return StationFlags.ContainsFlag(StationFlags.CanUseGVE); }
            set { StationFlags = value ? StationFlags | StationFlags.CanUseGVE : StationFlags & ~StationFlags.CanUseGVE; }
        }

        public virtual bool CanPrintEvvetia
        {
            get { return StationFlags.ContainsFlag(StationFlags.CanPrintEvvetia); }
            set { StationFlags = value ? StationFlags | StationFlags.CanPrintEvvetia : StationFlags & ~StationFlags.CanPrintEvvetia; }
        }

        public virtual bool CanUseNationalLanguageAndLiterature
        {
            get { return StationFlags.ContainsFlag(StationFlags.CanUseNationalLanguageAndLiterature); }
            set { StationFlags = value ? StationFlags | StationFlags.CanUseNationalLanguageAndLiterature : StationFlags & ~StationFlags.CanUseNationalLanguageAndLiterature; }
        }

        /// <summary>
        /// The station-kind flags below follow the same pattern. Nothing here stops a caller from
        /// setting several of them on one station at the same time.
        /// </summary>
        public virtual bool IsFarawayPPE {
            get { return StationFlags.ContainsFlag(StationFlags.IsFarawayPPE); }
            set { StationFlags = value ? StationFlags | StationFlags.IsFarawayPPE : StationFlags & ~StationFlags.IsFarawayPPE; }
        }

        public virtual bool IsBackingPPE {
            get { return StationFlags.ContainsFlag(StationFlags.IsBackingPPE); }
            set { StationFlags = value ? StationFlags | StationFlags.IsBackingPPE : StationFlags & ~StationFlags.IsBackingPPE; }
        }

        public virtual bool IsHomePPE {
            get { return StationFlags.ContainsFlag(StationFlags.IsHomePPE); }
            set { StationFlags = value ? StationFlags | StationFlags.IsHomePPE : StationFlags & ~StationFlags.IsHomePPE; }
        }

        public virtual bool IsNCP {
            get { return StationFlags.ContainsFlag(StationFlags.IsNCP); }
            set { StationFlags = value ? StationFlags | StationFlags.IsNCP : StationFlags & ~StationFlags.IsNCP; }
        }

        public virtual bool IsHospitalPpe {
            get { return StationFlags.ContainsFlag(StationFlags.IsHospitalPpe); }
            set { StationFlags = value ? StationFlags | StationFlags.IsHospitalPpe : StationFlags & ~StationFlags.IsHospitalPpe; }
        }

        public virtual bool IsJailPpe {
            get { return StationFlags.ContainsFlag(StationFlags.IsJailPpe); }
            set { StationFlags = value ? StationFlags | StationFlags.IsJailPpe : StationFlags & ~StationFlags.IsJailPpe; }
        }
        #endregion

        /// <summary>
        /// MemberwiseClone makes a shallow copy: the clone has the same Id and shares the Area,
        /// Government and School references and the same collection instances as the original.
        /// Adding an auditorium through the clone therefore also changes the original's list.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Parameterless finder limited to live stations. Stations in any other DeleteType, Locked
        /// included, are left out.
        /// </summary>
        public static RbdStations[] FindAll()
        {
            return FindAll(Restrictions.Eq("DeleteType", DeleteType.None));
        }

        /// <summary>
        /// Получить все пункты проведения экзаменов
        /// </summary>
        /// <returns></returns>
        public static StationsEntity[] FindAllEx(Guid[] governmentIds, Guid? areaId, int? region, Guid schoolId)
        {
            // Lightweight projection of live stations with their government and area codes. The
            // school is left-joined only when it is not deleted, so with a school filter a station
            // whose school is deleted drops out, because S.SchoolId is then NULL. governmentIds
            // must not be null, since Any() is called on it; an empty array means "all
            // governments".
            var q = @"
                select 
                    ST.StationId as Id,
                    ST.StationCode,
                    G.GovernmentCode,
                    A.AreaCode,
                    ST.StationName
                from 
                    rbd_Stations ST
                    inner join rbd_Governments G on G.GovernmentId = ST.GovernmentId
                    inner join rbd_Areas A on A.AreaId = ST.AreaId
                    left join rbd_Schools S on S.SchoolId = ST.SchoolFK and S.DeleteType = 0
                where 
                    ST.DeleteType = 0 {0} {1} {2}
                ";

            // Each fragment is inserted only when its argument is set, and the binding lines below
            // test the same conditions. Both places must change together, so that each inserted
            // :name has a value and no value is bound for a name missing from the text.
            q = string.Format(q, 
                governmentIds.Any() ? " and G.GovernmentId in (:governmentIds)" : string.Empty,
                areaId.HasValue ? " and A.AreaId = :areaId" : string.Empty,
                schoolId != Guid.Empty ? " and S.SchoolId = :schoolId" : string.Empty);

            var sq = new SimpleQuery<StationsEntity>(typeof(RbdStationWorkerOnStation), QueryLanguage.Sql, q);

            if (governmentIds.Any()) sq.SetParameterList("governmentIds", governmentIds);
            if (areaId.HasValue) sq.SetParameter("areaId", areaId.Value);
            if(schoolId != Guid.Empty) sq.SetParameter("schoolId", schoolId);

            // The SQL aliases Id, StationCode, GovernmentCode, AreaCode and StationName are the
            // names the transformer uses to fill StationsEntity properties.
            sq.SetResultTransformer(new AliasToBeanResultTransformer(typeof(StationsEntity)));

            return sq.Execute();
        }

        /// <summary>
        /// получить все ППЭ по указанным МОУО и ОО
        /// </summary>
        /// <param name="governmentId"></param>
        /// <param name="areaId"></param>
        /// <param name="region"></param>
        /// <param name="school"></param>
        /// <returns></returns>
        public static RbdStations[] FindAll(Guid? governmentId, Guid? areaId, int? region, Guid school)
        {
            // Starts from live stations and adds one equality per supplied filter. A null Guid? or
            // int? adds nothing, and Guid.Empty for school means no school filter. The school
            // filter goes through CreateCriteria("School"), a join on the association, so it also
            // removes stations that have no school.
            var criteria = DetachedCriteria.For<RbdStations>()
                .Add(Restrictions.Eq("DeleteType", DeleteType.None));

            if (region.HasValue)
            {
                criteria.Add(Restrictions.Eq("Region", region.Value));
            }

            if (governmentId.HasValue)
            {
                criteria.Add(Restrictions.Eq("Government.Id", governmentId.Value));
            }

            if (areaId.HasValue)
            {
                criteria.Add(Restrictions.Eq("Area.Id", areaId.Value));
            }

            if (school != Guid.Empty)
            {
                criteria.CreateCriteria("School")
                    .Add(Restrictions.Eq("Id", school));
            }

            return FindAll(criteria);
        }

        #region Property
        /// <summary>
        /// Holds the station's typed name/value rows. The constructor gives a new station an empty
        /// set; for loaded stations the set is filled lazily. Each helper below looks a row up by
        /// PropertyType and expects at most one row per type.
        /// </summary>
        private Iesi.Collections.Generic.ISet<RbdStationPropeties> properties;

        [HasMany(Table = "rbd_StationProperties", ColumnKey = "StationID", Cascade = ManyRelationCascadeEnum.All, Lazy = true, Inverse = true)]
        public virtual Iesi.Collections.Generic.ISet<RbdStationPropeties> Properties { get { return properties; } set { properties = value; } }

        /// <summary>
        /// Returns the first row with the given type, or null when there is none. Properties must
        /// not be null, which the constructor or the mapping ensures.
        /// </summary>
        private RbdStationPropeties GetProperty(StationPropertyType propopertyType)
        {
            return Properties.FirstOrDefault(x => x.PropertyType == propopertyType);
        }

        /// <summary>
        /// Takes the row out of the in-memory set and deletes its database row at once through
        /// Delete. An absent type is a silent no-op.
        /// </summary>
        private void RemoveProperty(StationPropertyType propopertyType)
        {
            var p = GetProperty(propopertyType);
            if (p != null)
            {
                Properties.Remove(p);
                p.Delete();
            }
        }

        /// <summary>
        /// Creates nothing when value.ToString() is empty, so an empty string never becomes a row.
        /// A null value throws on ToString. The row is written with Create before it is added to
        /// the set, so it exists in the database even if the station is never saved afterwards.
        /// </summary>
        private void CreateProperty(StationPropertyType propertyType, object value)
        {
            if (string.IsNullOrEmpty(value.ToString())) return;
            var p = new RbdStationPropeties
                        {
                            Station = this,
                            PropertyType = propertyType,
                            PropertyValue = value.ToString()
                        };
            p.Create();
            Properties.Add(p);
        }

        /// <summary>
        /// Always creates a row; the date goes into PropertyDate and PropertyValue is left unset,
        /// so string readers such as StaffAuditoryName see nothing useful in date rows.
        /// </summary>
        private void CreateProperty(StationPropertyType propertyType, DateTime value)
        {
            var p = new RbdStationPropeties
            {
                Station = this,
                PropertyType = propertyType,
                PropertyDate = value
            };
            p.Create();
            Properties.Add(p);
        }

        /// <summary>
        /// Наименование служебной площадки
        /// </summary>
        public virtual string StaffAuditoryName
        {
            // Reads back an empty string when no row exists. The setter passes a string, which
            // binds to the object overload of SetPropertyValue. As a result "" creates no row when
            // none exists, but an existing row is overwritten with "" and stays. A null value
            // throws.
            get { var p = GetProperty(StationPropertyType.StaffAuditoryName); return p != null ? p.PropertyValue : ""; }
            set
            {
                SetPropertyValue(StationPropertyType.StaffAuditoryName, value);
            }
        }

        /// <summary>
        /// Признак оффлайн служебной площадки
        /// </summary>
        public virtual bool IsOfflineStaffAuditory
        {
            // True only when a row exists and its text is exactly "1"; any other stored text
            // counts as false.
            get
            {
                var p = GetProperty(StationPropertyType.IsOfflineStaffAuditory);
                return p != null && p.PropertyValue == "1";
            }
            set
            {
                // A bool argument binds to the bool overload: true stores "1", and false deletes
                // the row, so an absent row and false mean the same thing.
                SetPropertyValue(StationPropertyType.IsOfflineStaffAuditory, value);
            }
        }


        /// <summary>
        /// Turns a boolean into "row present with text 1" or "no row". Setting true twice keeps a
        /// single row, because the object overload updates an existing row instead of creating a
        /// second one.
        /// </summary>
        private void SetPropertyValue(StationPropertyType propopertyType, bool value)
        {
            if (value)
            {
                // The string "1" binds to the object overload, which updates or creates the row.
                SetPropertyValue(propopertyType, "1");
            }
            else
            {
                var p = GetProperty(propopertyType);
                if (p != null)
                {
                    RemoveProperty(propopertyType);
                }
            }
        }

        /// <summary>
        /// Updates the date of an existing row only on the in-memory object, while the create path
        /// writes a new row at once through Create. Callers that change an existing date still need
        /// the station or the property row to be saved.
        /// </summary>
        private void SetPropertyValue(StationPropertyType propopertyType, DateTime value)
        {
            var p = GetProperty(propopertyType);
            if (p != null) p.PropertyDate = value;
            else CreateProperty(propopertyType, value);
        }

        /// <summary>
        /// Same update-or-create split for text values. An existing row is updated in memory even
        /// with an empty string; only the create path skips empty values, as CreateProperty shows.
        /// </summary>
        private void SetPropertyValue(StationPropertyType propopertyType, object value)
        {
            var p = GetProperty(propopertyType);
            if (p != null) p.PropertyValue = value.ToString();
            else CreateProperty(propopertyType, value);
        }
        #endregion

        /// <summary>
        /// получить пункты проведения экзаменов по идентификаторам 
        /// </summary>
        public static RbdStations[] FindAllByIds(Guid[] ids)
        {
            // An empty id array returns an empty result without a query; a null array throws at
            // Count(). No DeleteType filter is applied, so deleted stations are returned as well.
            if (ids.Count() == 0)
            {
                return new RbdStations[0];
            }
            List<RbdStations> result = new List<RbdStations>();
            List<Guid> partResult = new List<Guid>();

            int allCount = ids.Count();
            int curCount = 0;
            // Ids are sent in batches of 200 so that no single IN list holds more than 200 values.
            // Example: 450 ids trigger queries after the 200th, the 400th and the 450th id, the
            // last one holding 50 ids. Results are appended batch by batch, and a duplicated id
            // only repeats a value inside an IN list.
            foreach (var id in ids)
            {
                curCount++;
                partResult.Add(id);
                if ((curCount % 200 == 0) || (curCount == allCount))
                {
                    var criteria = DetachedCriteria.For<RbdStations>()
                        .Add(Restrictions.In("Id", partResult.ToArray()));
                    result.AddRange(FindAll(criteria));
                    partResult.Clear();
                }

            }

            return result.ToArray();
        }

        /// <summary>
        /// Получить список удаленных ППЭ по идентификатору
        /// </summary>
        public static RbdStations[] FindDeleted(int code)
        {
            // Matches the code together with any DeleteType other than None, so Locked stations
            // count as "deleted" here as well.
            var q = new List<ICriterion>
                        {
                            Restrictions.Eq("StationCode", code), 
                            Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.None))
                        };
            var list = FindAll(q.ToArray());

            return list;
        }

        /// <summary>
        /// Получить все ППЭ 
        /// </summary>
        /// <returns></returns>
        public static RbdStations[] FindAll(Guid? MoyoNumber, Guid regionGuid)
        {
            // Each CreateCriteria returns the criteria for the joined association, so q ends up
            // pointing at Government's CurrentRegion. That is why the optional government filter
            // is added through the "Government" alias rather than on q. Both the station and its
            // government must be live, and the government's region must equal regionGuid.
            var q = DetachedCriteria.For<RbdStations>().Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .CreateCriteria("Government", "Government").Add(Restrictions.Eq("DeleteType", DeleteType.None))
                .CreateCriteria("CurrentRegion").Add(Restrictions.Eq("Id", regionGuid));

            if (MoyoNumber.HasValue)
            {
                q.GetCriteriaByAlias("Government").Add(Restrictions.Eq("Id", MoyoNumber.Value));
            }
            return FindAll(q);
        }

        /// <summary>
        /// Все ППЭ МОУО
        /// </summary>
        /// <returns></returns>
        public static RbdStations[] FindByGovernmentRelation(Guid governmentId)
        {
            // Live stations of one government. The relation finders below follow the same pattern,
            // each with a different foreign-key path.
            return FindAll(Restrictions.Eq("DeleteType", DeleteType.None), Restrictions.Eq("Government.Id", governmentId));
        }

        /// <summary>
        /// Все ППЭ АТЕ
        /// </summary>
        /// <returns></returns>
        public static RbdStations[] FindByATERelation(Guid ate)
        {
            return FindAll(Restrictions.Eq("DeleteType", DeleteType.None), Restrictions.Eq("Area.Id", ate));
        }

        /// <summary>
        /// Все ППЭ центра обработки полученной информации
        /// </summary>
        /// <param name="pcenterId"></param>
        /// <returns></returns>
        public static RbdStations[] FindByPCenterRelation(Guid pcenterId)
        {
            return FindAll(Restrictions.Eq("DeleteType", DeleteType.None), Restrictions.Eq("PCenter.Id", pcenterId));
        }

        /// <summary>
        /// все ППЭ образовательного учреждения
        /// </summary>
        /// <param name="schoolId"></param>
        /// <returns></returns>
        public static RbdStations[] FindBySchoolRelation(Guid schoolId)
        {
            return FindAll(Restrictions.Eq("DeleteType", DeleteType.None), Restrictions.Eq("School.Id", schoolId));
        }

        /// <summary>
        /// Найти ппе по данным для поиска ппэ по параметрам назначения
        /// учассников, которые ждут перенос
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static IEnumerable<PPEAppointmentEntity> FindByAppiontmentFilter(PPEAppointmentFilterEntity filter)
        {
            // Pipeline: the appointment query produces the candidate stations, and the HashSet
            // collapses rows that PPEAppointmentEntity treats as equal. Every entry is then
            // stamped with the filter's exam id and enriched in place by the two calculators, in
            // this order. filter.Exam must not be null, because both this method and
            // RegistrationCountCalculate read from it.
            HashSet<PPEAppointmentEntity> ppeAppointmentList;

            ppeAppointmentList = new HashSet<PPEAppointmentEntity>(new OnlyAppiontmentStationsQuery(filter)
                .Execute());


            ppeAppointmentList.Do(x => x.ExamGlobalId = filter.Exam.ExamGlobalID);


            AppointedToOtherExamsCalculate(ppeAppointmentList, filter);

            RegistrationCountCalculate(ppeAppointmentList, filter);

            return ppeAppointmentList;
        }

        /// <summary>
        /// Получить информацию о назначенных участниках из других экзаменов
        /// </summary>
        /// <param name="ppeAppointmentList"></param>
        /// <param name="filter"></param>
        public static void AppointedToOtherExamsCalculate(HashSet<PPEAppointmentEntity> ppeAppointmentList, PPEAppointmentFilterEntity filter)
        {
            // An empty set returns at once, so no SQL is run and no value is written.
            if (!ppeAppointmentList.Any()) return;

            // For the written and mixed-language exams the seats taken by other exams are the larger of
            // the fixed places and the other-exam participants. Other forms count only
            // participants in verbal subjects of other exams on the same date.
            if (filter.GiaForm == GiaForm.Written || filter.GiaForm == GiaForm.StandardAndVoice)
            {
                // Example: FixStationPlaces 30 and ParticipantOtherExam 25 give
                // AppointedToOtherExams = 30; with 20 and 25 it gives 25.
                ppeAppointmentList.Do(item => item.AppointedToOtherExams = Math.Max(item.FixStationPlaces, item.ParticipantOtherExam));
            }
            else

            {
                ///мешаем заняты только устные аудитории
                string q = string.Format(@"select se.StationsExamsID, 
                    se.StationID, 
                    COUNT(peos.ParticipantsExamsOnStationID) as ParticipantCount 
                from rbd_StationsExams se 
                join dat_Exams e on se.ExamGlobalID = e.ExamGlobalID
                join rbd_ParticipantsExamsOnStation peos on se.StationsExamsID = peos.StationsExamsID 
                join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
                join rbd_Participants p on p.ParticipantID = pe.ParticipantID
                where e.ExamDate = :ExamDate 
	                and e.SubjectCode != :SubjectCode 
                    and e.SubjectCode in (:verbalCodes)
                    {0} 
                group by se.StationsExamsID, se.StationID", 
            filter.IsSpecialPlaces ? "and p.LimitPotencial = 1" : string.Empty);

                // Counts participants per station exam for other verbal subjects held on the same
                // date. Only codes in VoiceSubjectCodes count, and the current subject is
                // excluded. With IsSpecialPlaces set, only participants with LimitPotencial = 1
                // are counted. The query is not restricted to the listed stations; the in-memory
                // loop below picks out their rows.
                var query = new SimpleQuery<StationExamParticipantCountEntity>(typeof(RbdStations), QueryLanguage.Sql, q);

                query.SetResultTransformer(new AliasToBeanResultTransformer(typeof(StationExamParticipantCountEntity)));
                query.SetParameter("ExamDate", filter.ExamDate);
                query.SetParameter("SubjectCode", filter.SubjectCode);
                query.SetParameterList("verbalCodes", DatSubjectsExtensions.VoiceSubjectCodes);

                var appointedData = query.Execute();

                // Each station-exam count is first passed through RoundToBiggerNumber and then
                // summed per station. A station with no matching rows gets 0, since Sum over no
                // rows is 0.
                foreach (var item in ppeAppointmentList)
                {
                    var data = appointedData.Where(y => y.StationID == item.StationID);
                    item.AppointedToOtherExams = data.Sum(y => PreparationAuditoryVolumePolicy.RoundToBiggerNumber(y.ParticipantCount, filter.IsSpecialPlaces));
                }
            }
        }

        /// <summary>
        /// Количество записавшихся участнков по формам на ппе
        /// </summary>
        /// <param name="ppeAppointmentList"></param>
        /// <param name="filter"></param>
        public static void RegistrationCountCalculate(HashSet<PPEAppointmentEntity> ppeAppointmentList, PPEAppointmentFilterEntity filter)
        {
            // Skipped for an empty set, which also keeps an empty StationIds list from reaching
            // the query.
            if (!ppeAppointmentList.Any()) return;

            // The participant-limit fragment is inserted only when both conditions hold, special
            // places and the written form. For other forms registrations are counted without that
            // restriction even if IsSpecialPlaces is set.
            var q = string.Format(QueryRbdStations.RegistrationCountQuery, 
                (filter.IsSpecialPlaces && filter.GiaForm == GiaForm.Written) ? 
                    " and p.LimitPotencial = 1 " : 
                    string.Empty);

            var query = new SimpleQuery<StationRegistrationCount>(typeof(RbdStations), QueryLanguage.Sql, q);
            query.SetResultTransformer(new AliasToBeanResultTransformer(typeof(StationRegistrationCount)));

            var ids = ppeAppointmentList.Select(x => x.StationID).ToArray();
            query.SetParameterList("StationIds", ids);
            // The date comes from filter.Exam.ExamDate, while AppointedToOtherExamsCalculate uses
            // filter.ExamDate. Both must describe the same day for the two figures to match.
            query.SetParameter("ExamDate", filter.Exam.ExamDate);
            var data = query.Execute();

            foreach (var entity in ppeAppointmentList)
            {
                // Every station receives a list, which is empty when the query returned nothing
                // for it, so later code can iterate without a null check.
                entity.StationRegistrationCountList = data.Where(x => x.StationID == entity.StationID).ToList();
            }
        }


        /// <summary>
        /// Загрузка аудиторий для вкладки предметы - для назначения
        /// </summary>
        /// <param name="filter">Фильтр по экзаменам, датам и территории</param>
        /// <param name="limitAuditoriumsOnly">Признак - назначать только в ограниченые аудитории</param>
        /// <param name="excludeSpec">Исключая спец. потребности</param>
        /// <param name="videoControlOnly">Только аудитории с видео контролем</param>
        /// <param name="excludeExecuteAuditorium">Только аудитории для выполнения устной части</param>
        /// <returns>Список аудиторий для назначения</returns>
        public static AuditoriumExamsApointmentEntity[] GetStationAuditoriumsAppointments(IExamMainControl filter,
            bool limitAuditoriumsOnly, bool excludeSpec, bool videoControlOnly, bool excludeExecuteAuditorium, bool gveAuditoryOnly)
        {
            // For the mixed standard-and-voice form, the selected exams are swapped for their
            // voice counterparts through TryFindVoiceExam. In that case the query gets two id
            // sets: the written exams in ExamGlobalIds and the voice exams in VoiceExamGlobalIds.
            // For all other forms both sets are the same array.
            var subjectExamIds = filter.Exams;

            if (filter.GiaForm == GiaForm.StandardAndVoice)
            {
                subjectExamIds = DatExams.FindAll(subjectExamIds).Select(x => x.TryFindVoiceExam().ExamGlobalID).ToArray();
            }

            var q = new StationExamAuditoryAppointmentsQuery
                        {
                            ExamGlobalIds = filter.Exams,
                            VoiceExamGlobalIds = subjectExamIds,
                            GovernmentIds = filter.Governments,
                            AreasIds = filter.Areas,
                            ExamDate = (filter.ExamDate ?? DateTime.Now).ToExamDateString(),
                            ExcludeSpec = excludeSpec,
                            LimitAuditoriumsOnly = limitAuditoriumsOnly,
                            VideoControlOnly = videoControlOnly,
                            ExcludeExecuteAuditorium = excludeExecuteAuditorium,
                            GveAuditoryOnly = gveAuditoryOnly,
                            TestTypeCode = filter.TestType,
                            MixedLingvo = filter.GiaForm == GiaForm.StandardAndVoice
                        };

            // The query returns one row per station exam; rows are grouped by station.
            // Station-level figures are taken from the first row of each group, so the query must
            // repeat them on every row of a station. ReservedPlaceCount is summed: rows reserving
            // 5 and 3 give 8. Each row becomes one AuditoriumExamsItem.
            var rows = q.Execute();
            return rows.GroupBy(x => x.StationID).Select(items => 
                new AuditoriumExamsApointmentEntity
                            {
                                StationLocked = items.First().StationLocked,
                                StationCode = items.First().StationCode,
                                StationID = items.Key,
                                StationName = items.First().StationName,
                                Volume = items.First().Volume,
                                ReservedPlaceCount = items.Sum(x => x.ReservedPlaceCount),
                                
                                AppliedAuditoriumsCount = items.First().tmp_AppliedAuditoriumsCount,
                                AppliedAuditoriumsPlacesCount = items.First().tmp_AppliedAuditoriumsPCnt,
                                ExecuteVerbalVolume = 
                                    PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(items.First().TotalExecuteVerbalVolume, 
                                        limitAuditoriumsOnly ? LimitPotencial.Special : LimitPotencial.None),

                                PrepareVerbalVolume = items.First().TotalPrepareVerbalVolume,
                                WrittenVolume = items.First().TotalWrittenVolume,

                                PrepareVerbalAuditoriumCount = items.First().PrepareVerbalAuditoriumCount,
                                WrittenAuditoriumCount = items.First().WrittenAuditoriumCount,

                                AppPrepareVerbalVolume = items.First().AppPrepareVerbalVolume,
                                ExecuteVerbalAuditoriumCount = items.First().ExecuteVerbalAuditoriumCount,
                                AppExecuteVerbalVolume = items.First().AppExecuteVerbalVolume,
                                AppWrittenVolume = items.First().AppWrittenVolume,

                                AuditoriumItems = items.Select(item => new AuditoriumExamsItem
                                            {
                                                StationsExamsID = item.tmp_StationsExamsID,
                                                ExamGlobalID = item.tmp_ExamGlobalID,

                                                AppliedParticipantsCount = item.tmp_AppliedParticipantsCount,
                                                AppliedAuditoriumsCount = item.tmp_AppliedAuditoriumsCount,
                                                AppliedAuditoriumsPlacesCount = item.tmp_AppliedAuditoriumsPCnt,
                                                AppliedParticipantsTotalCount = item.tmp_AppliedParticipantsTotal,

                                                UsedExecuteVerbalVolume = item.UsedExecuteVerbalVolume,
                                                UsedPrepareVerbalVolume = item.UsedPrepareVerbalVolume,
                                                UsedWrittenVolume = item.UsedWrittenVolume,
                                                AppliedParticipantsLimitCount = item.tmp_ParticipantsLimitCount
                                            }).ToList()
                            }).ToArray();
        }

        /// <summary>
        /// существует ли ППЭ с данным идентификатором или кодом
        /// </summary>
        /// <param name="stationId"></param>
        /// <param name="stationCode"></param>
        /// <returns></returns>
        public static bool Exists(Guid stationId, int stationCode)
        {
            // True when a different station (Id not equal to stationId) that is live or Locked
            // already uses this code. Passing the station's own Id keeps a station from
            // conflicting with itself, and TryRestore relies on this.
            return Exists(Restrictions.Not(Restrictions.Eq("Id", stationId)),
                Restrictions.In("DeleteType", new[] { DeleteType.None, DeleteType.Locked }),
                Restrictions.Eq("StationCode", stationCode));
        }

        /// <summary>
        /// существует ли ппе с данным именем
        /// </summary>
        /// <param name="stationName"></param>
        /// <returns></returns>
        public static bool Exists(string stationName)
        {
            // Has no Id exclusion, so a saved station finds itself; use the Guid overload below
            // when checking an existing station.
            return Exists(Restrictions.In("DeleteType", new[] { DeleteType.None, DeleteType.Locked }),
                Restrictions.Eq("StationName", stationName));
        }

        /// <summary>
        /// существует ли такой ппе ("достиг ли ppe максимума")
        /// </summary>
        /// <param name="stationId"></param>
        /// <param name="stationName"></param>
        /// <returns></returns>
        public static bool Exists(Guid stationId, string stationName)
        {
            // Same check as the code overload but by exact name; Locked stations also block the
            // name.
            return Exists(Restrictions.Not(Restrictions.Eq("Id", stationId)),
                Restrictions.In("DeleteType", new[] { DeleteType.None, DeleteType.Locked }),
                Restrictions.Eq("StationName", stationName));
        }

        /// <summary>
        /// Counts live stations of one area; Locked and deleted stations are not counted.
        /// </summary>
        public static int CountByArea(Guid areaId)
        {
            DetachedCriteria dc = DetachedCriteria.For<RbdStations>("this").Add(Restrictions.Eq("Area.Id", areaId)).Add(Restrictions.Eq("DeleteType", DeleteType.None));
            return Count(dc);
        }

        /// <summary>
        /// Получить список удаленных объектов ППЭ
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public static DeletedObjectEntity[] FindDeletedObjects(int region)
        {
            // Lists stations whose DeleteType equals DeleteType.RbdStations exactly, not every
            // non-None value. The region is formatted into the SQL text as an integer, while the
            // delete type is bound as :del.
            var q = new SimpleQuery<DeletedObjectEntity>(typeof(RbdStations), QueryLanguage.Sql, @"
                select s.StationID as Id, 
					s.StationName as ItemName, 
					s.StationCode as ItemCode, 
					s.StationAddress as ItemData,
					s.UpdateDate as UpdateDate
                from rbd_Stations as s
                where s.DeleteType =:del and s.REGION = " + region);
            q.SetParameter("del", DeleteType.RbdStations);
            q.SetResultTransformer(new AliasToBeanResultTransformer(typeof(DeletedObjectEntity)));
            
            return q.Execute();
        }

        /// <summary>
        /// Поиск по критерию DeleteType ППЭ, принадлежащих к определенному центру обработки информации
        /// </summary>
        /// <param name="pcenter"></param>
        /// <param name="deleteType"></param>
        /// <returns></returns>
        public static RbdStations[] FindAllDeletedByPCenter(Guid pcenter, DeleteType deleteType)
        {
            // Exact-match filter on the given DeleteType for one processing centre; passing
            // DeleteType.None returns live stations.
            return FindAll(
                Restrictions.Eq("PCenter.Id", pcenter),
                Restrictions.Eq("DeleteType", deleteType)
                );
        }

        /// <summary>
        /// Поиск по критерию DeleteType ППЭ, принадлежащих к определенному МОУО
        /// </summary>
        /// <param name="governmentId">Id МОУО</param>
        /// <param name="deleteType">Тип удаления</param>
        /// <returns>ППЭ, принадлежащие к определенному МОУО</returns>
        public static RbdStations[] FindAllDeletedByGov(Guid governmentId, DeleteType deleteType)
        {
            return FindAll(
                Restrictions.Eq("DeleteType", deleteType),
                Restrictions.Eq("Government.Id", governmentId));
        }

        /// <summary>
        /// Always reports a single success for this station; the duplicate checks happen only in
        /// TryRestore.
        /// </summary>
        public virtual List<RestoredInfo> CanRestore()
        {
            return RestoredInfo.SuccessfulOne(this);
        }

        /// <summary>
        /// Проверка возможности восстановления
        /// </summary>
        public virtual List<RestoredInfo> TryRestore(DeleteType deleteType)
        {
            // The duplicate code check runs before the name check, and the first failure returns a
            // single failed entry without changing anything. After both pass, the auditoriums
            // deleted with the same deleteType are restored and their results collected. The
            // station itself is then saved, and its success entry comes last. Example: two
            // restored auditoriums give two auditorium entries followed by the station's entry.
            if (Exists(Id, StationCode))
            {
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByCode);
            }
            if (Exists(Id, StationName))
            {
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByName);
            }

            var infoItems = new List<RestoredInfo>();
            var auds = RbdAuditoriums.FindDeletedByStation(Id, deleteType);
            if (auds.Any())
            {
                foreach (var au in auds)
                {
                    var audsInfos = au.TryRestore(deleteType);
                    infoItems.AddRange(audsInfos);
                }
                auds.ToList().ForEach(x => x.TryRestore(deleteType));
            }

            // A station that still has active locks comes back as Locked rather than None, so
            // lock-dependent rules keep applying after the restore.
            DeleteType = RbdLocks.IsActiveLocks(Id, ObjectTypeCode.StationType)
                          ? DeleteType.Locked
                          : DeleteType.None;
            Save();
            infoItems.Add(RestoredInfo.Successful(this));
            return infoItems;
        }

        /// <summary>
        /// Фрмальное удаление
        /// </summary>
        /// <param name="id"></param>
        /// <param name="deleteType"></param>
        public static void Remove(Guid id, DeleteType deleteType)
        {
            //Сам ппе не удалаем, а только его содержимое (аудитории)
        }

        /// <summary>
        /// Получить список пунктов проведения экзаменов по типу привязки
        /// </summary>
        /// <param name="appiontmentType"></param>
        /// <param name="itemId"></param>
        /// <param name="selectedSubject"></param>
        /// <param name="selectedExamDate"></param>
        /// <returns></returns>
        public static Guid[] GetAvaliblePPE(ParticipantAppointmentTypeOrder appiontmentType, string itemId, int? selectedSubject, string selectedExamDate, string pClass)
        {

            // Builds the query text from the appointment type: by school, by school plus class, or
            // by a single participant. Each variant returns the distinct stations where the
            // matching participants have exams. The participant join requires both ExamGlobalID
            // and ParticipantsExamsID to match.
            string q = "";
            switch (appiontmentType)
            {
                case ParticipantAppointmentTypeOrder.School:
                    q = @"SELECT
						 DISTINCT se.StationID
					FROM rbd_ParticipantsExams pe
					JOIN rbd_ParticipantsExamsOnStation pes ON 
							pe.ExamGlobalID = pes.ExamGlobalID AND 
							pe.ParticipantsExamsID = pes.ParticipantsExamsID
					JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
					JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
					JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
					JOIN dat_Exams exam ON exam.ExamGlobalID = pe.ExamGlobalID
					where s.DeleteType=0 and s.SchoolID=:itemId {0} {1}";
                    break;
                case ParticipantAppointmentTypeOrder.Class:
                    q = @"SELECT
						 DISTINCT se.StationID 
					FROM rbd_ParticipantsExams pe
					JOIN rbd_ParticipantsExamsOnStation pes ON 
							pe.ExamGlobalID = pes.ExamGlobalID AND 
							pe.ParticipantsExamsID = pes.ParticipantsExamsID
					JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
					JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
					JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
					JOIN dat_Exams exam ON exam.ExamGlobalID = pe.ExamGlobalID
					where s.DeleteType=0 and p.DeleteType=0 and s.SchoolID=:itemId {0} {1} and p.pClass=:pClass";
                    break;
                case ParticipantAppointmentTypeOrder.Participant:
                    q = @"SELECT
						 DISTINCT se.StationID 
					FROM rbd_ParticipantsExams pe
					JOIN rbd_ParticipantsExamsOnStation pes ON 
							pe.ExamGlobalID = pes.ExamGlobalID AND 
							pe.ParticipantsExamsID = pes.ParticipantsExamsID
					JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
					JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
					JOIN dat_Exams exam ON exam.ExamGlobalID = pe.ExamGlobalID
					where p.DeleteType=0 and p.ParticipantID=:itemId {0} {1}";
                    break;
            }

            // Slot {0} puts the subject code into the text as an integer, and slot {1} adds the
            // date condition bound as :examDate. The date parameter is bound only when that
            // fragment was inserted.
            var query = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, string.Format(q, selectedSubject.HasValue ? " and exam.SubjectCode=" + selectedSubject.Value : "", !string.IsNullOrEmpty(selectedExamDate) ? " and exam.ExamDate=:examDate" : ""));
            if (!string.IsNullOrEmpty(selectedExamDate))
            {
                query.SetParameter("examDate", selectedExamDate);
            }
            query.SetParameter("itemId", itemId);
            if (appiontmentType == ParticipantAppointmentTypeOrder.Class)
            {
                // Only the Class query contains :pClass; a null class is bound as an empty string,
                // which matches only participants whose pClass is empty.
                query.SetParameter("pClass", pClass ?? string.Empty);
            }


            return query.Execute();
        }


        /// <summary>
        /// Получить список ППЭ ате увылодя
        /// </summary>
        /// <param name="filter">Параметры фильтра выбранных экзаменов </param>
        /// <param name="showunappointedonly">Только неназначенные</param>
        /// <returns>Данные для ате выгодя </returns>
        public static IList<AutomaticAppointmentEntity> AutomaticAppointmentList(IExamMainControl filter, bool showunappointedonly)
        {

            // Three projections are run with the same filter and merged in memory by StationId:
            // core rows, subject rows and auditorium rows. The worker warnings query uses only the
            // station ids from the core rows, so stations outside the core result never
            // contribute.
            var result = AutomaticAppointmentQuery<AutomaticAppointmentEntity>(QueryRbdStations.AutomaticAppointmentCoreData, filter, showunappointedonly);
            var subjectsData = AutomaticAppointmentQuery<AutomaticAppointmentEntitySubjects>(QueryRbdStations.AutomaticAppointmentSubjectsData, filter, showunappointedonly);
            var auditoriumsData = AutomaticAppointmentQuery<AutomaticAppointmentEntityData<long>>(QueryRbdStations.AutomaticAppointmentAuditoryData, filter, showunappointedonly);
            var stationIds = result.Select(x => x.StationId).ToArray();

            var workersAppointmentData = new GetStationWorkerPositionWithSpecQuery(filter.GetExamGlobalIds(), stationIds).Execute().ToList();

            var participantsWithoutDecisionCountData = new List<RBD.Client.Common.Entity.Tuple<Guid, int>>();
            var negativeDesionCountData = new List<RBD.Client.Common.Entity.Tuple<Guid, int>>();
            // Decision counts are fetched only for the VALNOREN role and only when there are stations,
            // so no query gets an empty IN list.
            if (Key.IsValnoren && stationIds.Any())
            {
                negativeDesionCountData.AddRange(new StationsWithNegativeDesions(stationIds, filter.Exams).Execute());
                var notRespectfulParticipantsData = new StationParticpanExamProcessCondition(stationIds, filter.Exams).Execute();
                participantsWithoutDecisionCountData
                    .AddRange(notRespectfulParticipantsData
                    .GroupBy(x => x.StationId)
                    .Select(x => new RBD.Client.Common.Entity.Tuple<Guid, int>(x.Key, x.Sum(y => y.ParticipantCount))));
            }

            foreach (var appointmentEntity in result)
            {
                // Joins the station's subjects as "code-name, " and trims the tail. Example: rows
                // (1, A) and (2, B) build "1-A, 2-B, ", which becomes "1-A, 2-B". TrimEnd also
                // removes any commas or spaces at the end of the last name.
                appointmentEntity.Subjects = subjectsData
                    .Where(x => x.StationId == appointmentEntity.StationId)
                    .Aggregate(string.Empty, (total, next) => total + string.Format("{0}-{1}, ", next.SubjectCode, next.SubjectName))
                    .TrimEnd(',', ' ');
                appointmentEntity.AuditoriumsAppointed = auditoriumsData
                    .Where(x => x.StationId == appointmentEntity.StationId)
                    .Aggregate(string.Empty, (total, next) => total + string.Format("{0}({1}), ", next.SubjectName, next.DataName))
                    .TrimEnd(',', ' ');

                // Receives the number of warning rows for the station, not a yes/no value; 0 means
                // no warnings.
                appointmentEntity.IsWorkersSpecializationWarnings = workersAppointmentData
                    .Count(x => x.StationId == appointmentEntity.StationId);

                // Key is resolved again on each pass of the loop. When the role check is false
                // these two properties are not assigned at all; when it is true, stations without
                // rows get 0.
                if (Key.IsValnoren)
                {
                    appointmentEntity.NotRespectfulParticipantWithoutDecision = participantsWithoutDecisionCountData.Where(x => x.X1 == appointmentEntity.StationId).Sum(x => x.X2);
                    appointmentEntity.NegativeDesionCount = negativeDesionCountData.Where(x => x.X1 == appointmentEntity.StationId).Sum(x => x.X2);
                }

            }

            return result;
        }

        /// <summary>
        /// Кол-во не назначенных участников по ппэ
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static IList<RBD.Client.Common.Entity.Tuple<Guid, int, int>> AutomaticUnAppointed(IExamMainControl filter)
        {
            // Same helper with unappointed-only filtering off. The transformer fills the tuple by
            // property name, so the query's column aliases must match the tuple's property names.
            var result = AutomaticAppointmentQuery<RBD.Client.Common.Entity.Tuple<Guid, int, int>>(QueryRbdStations.AutomaticAppointmentParticipantSeated, filter, false);
           
            return result;
        }

        /// <summary>
        /// Данные для ате выгрузки
        /// </summary>
        /// <param name="query">Текст запроса</param>
        /// <param name="filter">Параметры фильтра выбранных экзаменов </param>
        /// <param name="showunappointedonly">Только неназначенные</param>
        /// <typeparam name="T">Возвращаемый тип</typeparam>
        /// <returns>Данные для ате выгодя </returns>
        public static IList<T> AutomaticAppointmentQuery<T>(string query, IExamMainControl filter, bool showunappointedonly)
        {
            // Query text contract: {0} takes the unappointed-only fragment, {1} the government
            // filter and {2} the area filter. The text must also use :examGlobalIds,
            // :IsMixedLingvo and :MixedLingvoProperty, which are always bound. filter.Governments
            // and filter.Areas must not be null, because their Length is read.
            var sq = new SimpleQuery<T>(typeof(RbdStations), QueryLanguage.Sql, 
                string.Format(
                    query,
                    showunappointedonly ? ShowUnappointedOnlySql : string.Empty,
                    filter.Governments.Length > 0 ? " and st.GovernmentID in (:sgov) " : string.Empty,
                    filter.Areas.Length > 0 ? " and st.AreaID in (:sarea) " : string.Empty));

            if (filter.Governments.Length > 0)
            {
                sq.SetParameterList("sgov", filter.Governments);
            }

            if (filter.Areas.Length > 0)
            {
                sq.SetParameterList("sarea", filter.Areas);
            }

            var examIds = filter.GetExamGlobalIds();

            if (filter.GiaForm == GiaForm.StandardAndVoice)
            {
                // For the mixed form only the voice exams among the selected ones are kept. If
                // none of them is a voice exam, the bound id list is empty.
                examIds = DatExams.FindAll(examIds).Where(x => x.IsVoice).Select(x => x.ExamGlobalID).ToArray();
            }

            sq.SetParameterList("examGlobalIds", examIds);
            sq.SetParameter("IsMixedLingvo", StationExamPropertyType.IsMixedLingvo);
            // Bound as 1 for the mixed form and 0 otherwise, next to the property type
            // :IsMixedLingvo, so the query can compare a station exam's property row against both
            // values.
            sq.SetParameter("MixedLingvoProperty", filter.GiaForm == GiaForm.StandardAndVoice ? 1 : 0);
            sq.SetResultTransformer(new AliasToBeanResultTransformer(typeof(T)));

            return sq.Execute();
        }

        /// <summary>
        /// Получить все данные для экспорта
        /// </summary>
        /// <param name="governmentId">Id МОУО</param>
        /// <param name="examIds">Список экзаменов</param>
        /// <returns>Список объектов</returns>
        public static IEnumerable<ExportAbstractEntity> FinExportEntity(Guid governmentId, int[] examIds)
        {
            // Slot {0} adds the exam filter inside every subquery, {1} is always empty, {2} adds
            // it to the outer join, and {3} adds the government. All counts are limited to the
            // ЕГЭ (Ege) test type.
            var query = string.Format(@"SELECT 
                    s.StationID AS Id,
                    s.StationCode AS Code,
                    s.StationName AS Name,
                    g.GovernmentCode AS MoyoCode,
                    a.AreaCode AS Ate,                    	
                    (SELECT COUNT(*) 
                        FROM rbd_StationsExams sub_se JOIN dat_Exams sub_e ON sub_se.ExamGlobalID = sub_e.ExamGlobalID
                        WHERE sub_se.StationID = s.StationID AND sub_se.LockOnStation = 1 and sub_e.TestTypeCode = :ttcode {0}) AS PPELockedProperty,
                    (SELECT COUNT(DISTINCT sub_se.ExamGlobalID) 
                        FROM rbd_StationsExams sub_se JOIN dat_Exams sub_e ON sub_se.ExamGlobalID = sub_e.ExamGlobalID
                        WHERE sub_se.StationID = s.StationID and sub_e.TestTypeCode = :ttcode {0}) AS ExamPlannedCount,	
                    (SELECT COUNT(*) 
                        FROM rbd_StationsExams sub_se JOIN dat_Exams sub_e ON sub_se.ExamGlobalID = sub_e.ExamGlobalID
                        WHERE sub_se.StationID = s.StationID and sub_e.TestTypeCode = :ttcode {0}) AS PPEPlannedCount,	
                    (SELECT COUNT(*) 
                        FROM rbd_StationExamAuditory sub_sea
                            JOIN rbd_StationsExams sub_se ON sub_se.StationsExamsID = sub_sea.StationsExamsID			
                            JOIN dat_Exams sub_e ON sub_se.ExamGlobalID = sub_e.ExamGlobalID
                        WHERE sub_se.StationID = s.StationID and sub_e.TestTypeCode = :ttcode {0}) AS AuditoriumPlannedCount,
                    (SELECT COUNT(*) 
                        FROM rbd_ParticipantsExamsOnStation sub_peos
                            JOIN rbd_ParticipantsExams sub_pe ON sub_pe.ParticipantsExamsID = sub_peos.ParticipantsExamsID
                            JOIN rbd_Participants sub_p ON sub_p.ParticipantID = sub_pe.ParticipantID                            
                            JOIN rbd_StationsExams sub_se ON sub_se.StationsExamsID = sub_peos.StationsExamsID			
                            JOIN dat_Exams sub_e ON sub_se.ExamGlobalID = sub_e.ExamGlobalID
                        WHERE sub_p.ParticipantDouble IS NULL AND 
                                sub_se.StationID = s.StationID and sub_e.TestTypeCode = :ttcode {0}) AS ParticipantPlannedCount, 
                    (SELECT COUNT(*) 
                        FROM rbd_ParticipantsExamsOnStation sub_peos
                            JOIN rbd_ParticipantsExams sub_pe ON sub_pe.ParticipantsExamsID = sub_peos.ParticipantsExamsID
                            JOIN rbd_Participants sub_p ON sub_p.ParticipantID = sub_pe.ParticipantID
                            left JOIN rbdc_ParticipantCategories sub_pc ON sub_p.ParticipantCategoryFK = sub_pc.CategoryID 
                            left JOIN rbd_ParticipantProperties sub_pp  ON sub_p.ParticipantID = sub_pp.ParticipantId 
                                    AND sub_pp.Property = :ppCode                             
                            JOIN rbd_StationsExams sub_se ON sub_se.StationsExamsID = sub_peos.StationsExamsID			
                            JOIN dat_Exams sub_e ON sub_se.ExamGlobalID = sub_e.ExamGlobalID
                        WHERE sub_p.ParticipantDouble IS NULL AND 
                                COALESCE(sub_pp.PValue,  0) = :ppValue  AND  
                                sub_pc.CategoryCode = :CurrentYearCategory  AND 
                                sub_se.StationID = s.StationID and sub_e.TestTypeCode = :ttcode {0}) AS ParticipantWithoutGiaCount, 
                        (SELECT COUNT(*) 
                        FROM rbd_StationWorkerOnExam sub_swoe
                            JOIN rbd_StationsExams sub_se ON sub_se.StationsExamsID = sub_swoe.StationsExamsID			
                            JOIN dat_Exams sub_e ON sub_se.ExamGlobalID = sub_e.ExamGlobalID
                        WHERE sub_se.StationID = s.StationID and sub_e.TestTypeCode = :ttcode {0}) AS WorkerPlannedCount		                    		
                FROM 
                    rbd_Stations s
                    JOIN rbd_Governments g ON g.GovernmentID = s.GovernmentID
                    JOIN rbd_Areas a ON s.AreaID = a.AreaID
                    JOIN rbd_StationsExams se ON se.StationID = s.StationID
                    JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE 1=1 AND e.TestTypeCode = :ttcode {2} {3}

                GROUP BY s.StationID, s.StationCode, s.StationName, g.GovernmentCode, a.AreaCode {1}
                ORDER BY StationCode", examIds.Length > 0 ? " AND sub_e.ExamGlobalID IN (:examIds) " : "",
                "",examIds.Length > 0 ? "AND e.ExamGlobalID IN (:examIds) " : "",
                (governmentId != Guid.Empty) ? " and s.GovernmentID = :governmentID" : "");


            // The main query joins every station to its ЕГЭ (Ege) exams and groups by station. A
            // station with no such exam, or none among examIds when ids are given, is therefore
            // left out of the export. Rows are ordered by station code.
            var q = new SimpleQuery<ExportAbstractEntity>(typeof(RbdStations), QueryLanguage.Sql, query);

            if (governmentId != Guid.Empty) q.SetParameter("governmentID", governmentId);

            // The exam id list is bound only when ids were given, matching the two fragments that
            // use :examIds.
            if (examIds.Length > 0) q.SetParameterList("examIds", examIds);
            // ParticipantWithoutGiaCount counts participants with no ParticipantDouble, in the
            // current-year base category, whose StateProvider property equals Norm. A missing
            // property row is read as 0 through COALESCE before the comparison.
            q.SetParameter("ppCode", (int)ParticipantPropertyType.StateProvider);
            q.SetParameter("ppValue", (int)LibYearsBase2Presence.Norm);
            q.SetParameter("CurrentYearCategory", RbdcParticipantCategories.ParticipantBaseOoCurrentYear);
            q.SetParameter("ttcode", (int)TestTypeCode.Ege);
            q.SetResultTransformer(new AliasToBeanResultTransformer(typeof(ExportAbstractEntity)));


            return q.Execute();
        }

        /// <summary>
        /// Разблокировать ппэ
        /// </summary>
        /// <param name="stationId">ID Ппэ</param>
        /// <param name="selectedDate">Список выбранных дат</param>
        public static void UnlockStationExam(Guid stationId, List<string> selectedDate)
        {
            DetachedCriteria dc = DetachedCriteria.For<RbdStationsExams>("this").Add(Restrictions.Eq("Station.Id", stationId));
            if (selectedDate != null && selectedDate.Count > 0)
            {
                // Without dates, every exam assignment of the station is unlocked whatever its
                // test type; with dates, only ЕГЭ (Ege) exams on those dates.
                dc.CreateCriteria("Exam").Add(Restrictions.Eq("TestTypeCode", (int)TestTypeCode.Ege)).Add(Restrictions.In("ExamDate", selectedDate));
            }

            //запускание виртуальной сессии (без передачи параметров в БД). Используется для локального кэширования объектов
            using (new SessionScope())
            {
                // Each matching station exam is unlocked and flushed one by one, and then its
                // Station is reloaded from the database. If a later flush fails, the exams already
                // flushed stay unlocked.
                var Exams = RbdStationsExams.FindAll(dc);
                foreach (RbdStationsExams stationExam in Exams)
                {
                    stationExam.LockOnStation = false;
                    stationExam.SaveAndFlush();
                    stationExam.Station.Refresh();
                    
                }
            }//итоговое сохранение в базу 
        }

        /// <summary>
        /// Counts live stations that name this school in SchoolFK; deleted stations are ignored.
        /// </summary>
        public static int StationsCountInSchool(Guid schoolId)
        {
            var query = new ScalarQuery<int>(typeof(RbdStations), QueryLanguage.Sql, @"
				select count(*)
				from rbd_Stations
				WHERE SchoolFK = :schoolId AND DeleteType = 0
			");

            query.SetParameter("schoolId", schoolId);
            var results = query.Execute();
            return results;
        }

        /// <summary>
        /// Получить количество мест в аудиториях по пунктам проведения экзаменов
        /// </summary>
        /// <param name="stationsIds"> Пункты проведения экзамена </param>
        /// <returns> Список объектов аудиторий ППЭ </returns>
        public static List<StationAuditoryPlacesEntity> GetPlacesCountInFact(IEnumerable<Guid> stationsIds)
        {
            // One row per live auditorium of each live station in the list. FactPlaces counts
            // places with IsBad = 0, and FactVerbalPlaces counts those of them with PlaceType = 1,
            // so the verbal figure is never larger than the total.
            var sql = @"SELECT s.StationID as StationId,
                    a.AuditoriumCode as AuditoriumCode,

	                (SELECT COUNT(*) 
	                FROM rbd_Places p 
	                WHERE p.IsBad = 0 
		                AND p.AuditoriumID = a.AuditoriumID) AS FactPlaces,
		
	                (SELECT COUNT(*) 
	                FROM rbd_Places p 
	                WHERE p.IsBad = 0 
		                AND p.PlaceType = 1
		                AND p.AuditoriumID = a.AuditoriumID) AS FactVerbalPlaces

                FROM rbd_Stations s
                JOIN rbd_Auditoriums a ON s.StationID = a.StationID
                WHERE s.DeleteType = 0 
	                AND a.DeleteType = 0 
	                AND s.StationID IN (:ids)";

            return stationsIds.FindHugeData<StationAuditoryPlacesEntity, RbdStations, Guid>(sql);
        }

        /// <summary>
        /// Получить список участников определенного ППЭ
        /// </summary>
        /// <param name="StationId">Id ППЭ</param>
        /// <returns>Список участников</returns>
        public static StationParticipantEntity[] FindStationParticipant(Guid StationId)
        {
            // One row per participant exam seated at the station, joined on both StationsExamsID
            // and ExamGlobalID. Deleted participants and deleted schools are excluded. Rows are
            // ordered by exam, then school code, then surname.
            var query =
                @"SELECT 
	                    pe.ExamGlobalID AS ExamGlobalId,
	                    sc.SchoolID AS SchoolId,
	                    p.ParticipantID AS ParticipantId,
	                    sc.SchoolCode AS SchoolCode,
	                    sc.SchoolName AS SchoolName,
	                    p.Surname,
                        p.Name,
                        p.SecondName 
                    FROM rbd_Stations s
                    JOIN rbd_StationsExams se ON s.StationID = se.StationID
                    JOIN rbd_ParticipantsExamsOnStation pes ON se.StationsExamsID = pes.StationsExamsID AND se.ExamGlobalID = pes.ExamGlobalID
                    JOIN rbd_ParticipantsExams pe ON pes.ExamGlobalID = pe.ExamGlobalID AND pes.ParticipantsExamsID = pe.ParticipantsExamsID
                    JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                    JOIN rbd_Schools sc ON p.SchoolRegistration = sc.SchoolID
                    WHERE p.DeleteType = 0 AND sc.DeleteType = 0 AND s.StationID = :StationID
                    ORDER BY pe.ExamGlobalID, sc.SchoolCode, p.Surname";

            var q = new SimpleQuery<StationParticipantEntity>(typeof(RbdStations), QueryLanguage.Sql, query);

            q.SetParameter("StationID", StationId);
            q.SetResultTransformer(new AliasToBeanResultTransformer(typeof(StationParticipantEntity)));

            var result = q.Execute();

            return result;
        }

        /// <summary>
        /// Получить список идентификаторов всех станций
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Guid> GetAllIds()
        {
            // No DeleteType filter: the result includes deleted and Locked stations.
            var q = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, @"SELECT StationID FROM rbd_Stations");
            return q.Execute();
        }

        /// <summary>
        /// Role checks run in order and the first match wins: IsValnoren sees every station, IsMoyo
        /// only its own government's, IsSchool only those of its school. Any other role gets an
        /// empty sequence. None of the branches filters by DeleteType.
        /// </summary>
        public static IEnumerable<Guid> GetAllMineIds()
        {
            if (Key.IsValnoren)
            {
                return GetAllIds();
            }
            
            if (Key.IsMoyo)
            {
                return ActiveRecordExtensions.FindByQuery<Guid, RbdStations>(
                    "SELECT StationID FROM rbd_Stations WHERE GovernmentID = :governmentId", false,
                    new KeyValuePair<string, object>("governmentId", Key.MOYOId));
            }

            if (Key.IsSchool)
            {
                return ActiveRecordExtensions.FindByQuery<Guid, RbdStations>(
                    "SELECT StationID FROM rbd_Stations WHERE SchoolFK = :schoolId", false,
                    new KeyValuePair<string, object>("schoolId", Key.OYId));
            }

            return Enumerable.Empty<Guid>();
        }


        /// <summary>
        /// Same query as the IsMoyo branch of GetAllMineIds, but for any government id; deleted
        /// stations are included.
        /// </summary>
        public static List<Guid> GetAllIdsByGovernment(Guid governmentId)
        {
            return ActiveRecordExtensions.FindByQuery<Guid, RbdStations>(
                "SELECT StationID FROM rbd_Stations WHERE GovernmentID = :governmentId", false, 
                new KeyValuePair<string, object>("governmentId", governmentId));
        }

        /// <summary>
        /// При изменении пунта проведения, результаты тестирования участников сбрасываются
        /// </summary>
        public virtual void PPEPassInfoChanged()
        {
            // Resets the pass status of every participant exam placed on this station to NonExist.
            // This method does not save the changed participant exams itself.
            var stationExams = RbdParticipantsExamsOnStation.FindAllByStations(new[] { Id });
            stationExams.Do(x => x.ParticipantExam.SetExamPassStatus(ExamPassType.NonExist));
        }

        /// <summary>
        /// Проверка пункта проведения на рассадку
        /// </summary>
        /// <param name="stationId">ID пункта проведения</param>
        /// <returns>Статус блокировки</returns>
        public static LockType IsStationInSeating(Guid stationId)
        {
            // Here the slot carries its own "where", since stations_in_seating_query has none. Any
            // seating row for the station yields LockType.Seating.
            var query = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, string.Format(stations_in_seating_query, "where se.StationID = :stationId"));
            query.SetParameter("stationId", stationId);

            return query.Execute().Length > 0 ? LockType.Seating : LockType.NotLocked;
        }

        /// <summary>
        /// Проверка пункта проведения на экспорт в приложение ППЭ
        /// </summary>
        /// <param name="stationId">ID пункта проведения</param>
        /// <returns>Статус блокировки</returns>
        public static LockType IsStationExportedToPPE(Guid stationId)
        {
            // Any station exam with LockOnStation = 1 yields LockType.HasPPEs; otherwise the
            // station is reported as NotLocked.
            var query = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, string.Format(exported_to_ppe_query,"AND se.StationID = :stationId"));
            query.SetParameter("stationId", stationId);

            return query.Execute().Length > 0 ? LockType.HasPPEs : LockType.NotLocked;
        }

        /// <summary>
        /// Проверка пункта проведения на импорт ресурсных файлов из приложения ППЭ
        /// </summary>
        /// <param name="stationId">ID пункта проведения</param>
        /// <returns>Статус блокировки</returns>
        public static LockType IsStationHasBlanks(Guid stationId)
        {
            // A station gets LockType.HasBlanks when it is not deleted and at least one
            // participant seated there has test or sheet data.
            var query = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, string.Format(has_blanks_query, "AND s.StationID = :stationId"));
            query.SetParameter("stationId", stationId);

            return query.Execute().Length > 0 ? LockType.HasBlanks : LockType.NotLocked;
        }

        /// <summary>
        /// The empty slot turns the lock checks into set queries; these three methods return every
        /// station that would get the matching lock type.
        /// </summary>
        public static Guid[] StationsHasBlanksIds()
        {
            var query = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, string.Format(has_blanks_query, ""));
            return query.Execute();
        }

        public static Guid[] StationsExportedToPPEIds()
        {
            var query = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, string.Format(exported_to_ppe_query, ""));
            return query.Execute();
        }

        public static Guid[] StationsInSeatingIds()
        {
            var query = new SimpleQuery<Guid>(typeof(RbdStations), QueryLanguage.Sql, string.Format(stations_in_seating_query, ""));
            return query.Execute();
        }

        /// <summary>
        /// Calls Resolve on every access, so the role it reports is looked up again each time Key
        /// is read.
        /// </summary>
        protected static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Получить расписание пунктов проведения экзаменов
        /// </summary>
        /// <param name="filter"> Фильтр выбранных экзаменов </param>
        /// <param name="ignoreExams">false граничное условие - экзамен должен быть назначен на ппэ, нет - отображать любые ппэ</param>
        /// <returns> Расписание пунктов проведения экзаменов </returns>
        public static StationSheduleEntity[] GetStationsShedule(IExamMainControl filter, bool ignoreExams)
        {
            
            // Slot {0} ties station exams to the listed exams unless ignoreExams is set. Slots {1}
            // and {2} add the government filter and a school join only for the IsValnoren role
            // with governments selected. Slot {3} adds the area filter. A null filter leaves all
            // optional slots empty and binds no list parameters.
            var q = new SimpleQuery<StationSheduleEntity>(typeof(RbdStations), QueryLanguage.Sql, 
                string.Format(QueryRbdStations.StationShedule,
                ignoreExams ? "" : " and se.ExamGlobalID = e.ExamGlobalID ", 
                ( filter != null && filter.Governments.Length > 0 && Key.IsValnoren) ? " and g.GovernmentID in (:governmentID)" : "",
                ( filter != null && filter.Governments.Length > 0 && Key.IsValnoren) ? " left JOIN rbd_Schools sh ON sh.SchoolID = s.SchoolFK " : "",
                (filter != null && filter.Areas.Length > 0) ? " and s.AreaID in (:area)" : ""
                ), new object[0]);

            q.SetResultTransformer(new AliasToBeanResultTransformer(typeof(StationSheduleEntity)));
            if (filter != null && filter.Exams.Length > 0)
            {
                q.SetParameterList("Exams", filter.Exams);
            }
            if (filter != null
                && filter.Governments.Length > 0
                && Key.IsValnoren)
            {
                q.SetParameterList("governmentID", filter.Governments);
            }
            if (filter != null && filter.Areas.Length > 0)
            {
                q.SetParameterList("area", filter.Areas);
            }

            var result = q.Execute();
            return result;
        }

        public static IEnumerable<IDictionary> GetStationWorkSchedule(Guid stationID, int wave)
        {
            // One row per station exam in the given wave, with correlated subqueries counting
            // participants, auditoriums and workers and summing PlacesCount as Seats. Seats is
            // NULL when the exam has no auditoriums. The inner join to dat_Exams and the wave
            // filter leave a station without exams in that wave with no rows. Rows come back as
            // dictionaries keyed by the quoted aliases.
            var query = string.Format(@"SELECT        dat_Exams.ExamDate as ""ExamDate"", dat_Subjects.SubjectCode as ""SubjectCode"",
                        rbd_Stations.StationCode as ""Code"", rbd_Stations.StationName as ""Name"", dat_Subjects.SubjectName as ""Subject"",
                             (SELECT        COUNT(*) AS Expr1
                               FROM            rbd_ParticipantsExamsOnStation
                               WHERE        (rbd_StationsExams.StationsExamsID = StationsExamsID)) AS ""Participants"",
                             (SELECT        SUM(PlacesCount) AS Expr1
                               FROM            rbd_StationExamAuditory
                               WHERE        (rbd_StationsExams.StationsExamsID = StationsExamsID)) AS ""Seats"",
                             (SELECT        COUNT(*) AS Expr1
                               FROM            rbd_StationExamAuditory
                               WHERE        (rbd_StationsExams.StationsExamsID = StationsExamsID)) AS ""Classrooms"",
                             (SELECT        COUNT(*) AS Expr1
                               FROM            rbd_StationWorkerOnExam
                               WHERE        (rbd_StationsExams.StationsExamsID = StationsExamsID)) AS ""Experts""
                         FROM   rbd_Stations LEFT OUTER JOIN
                         rbd_StationsExams ON rbd_StationsExams.StationID = rbd_Stations.StationID INNER JOIN
                         dat_Exams ON rbd_StationsExams.ExamGlobalID = dat_Exams.ExamGlobalID LEFT JOIN
                         dat_Subjects ON dat_Exams.SchemeVersionID = dat_Subjects.SchemeVersionID AND dat_Exams.SubjectCode = dat_Subjects.SubjectCode
            WHERE rbd_Stations.StationID = :stationID AND dat_Exams.WaveCode = :waveCode");
            var q = new SimpleQuery<IDictionary>(typeof(RbdStations), QueryLanguage.Sql, query);
            q.SetParameter("stationID", stationID);
            q.SetParameter("waveCode", wave);
            q.SetResultTransformer(Transformers.AliasToEntityMap);
            var result = q.Execute().ToList();
            return result;
        }

        public static StationParticipantEntity[] GetStationParticipants(Guid stationID, int wave)
        {
            // The inner joins to participants and schools drop station exams that have no
            // participants. Unlike FindStationParticipant, this query applies no DeleteType filter
            // and no ordering.
            var query = @"SELECT
                            dat_Exams.ExamGlobalID,
                            p.Surname,
                            p.Name,
                            p.SecondName,
                            s.SchoolName,
                            p.ParticipantID,
                            s.SchoolID,
                            s.SchoolCode
                         FROM  rbd_Stations LEFT OUTER JOIN
                         rbd_StationsExams ON rbd_StationsExams.StationID = rbd_Stations.StationID LEFT OUTER JOIN
                         dat_Exams ON rbd_StationsExams.ExamGlobalID = dat_Exams.ExamGlobalID LEFT OUTER JOIN
                         rbd_ParticipantsExamsOnStation AS rbd_ParticipantsExamsOnStation_1 ON 
                         rbd_ParticipantsExamsOnStation_1.StationsExamsID = rbd_StationsExams.StationsExamsID LEFT OUTER JOIN
                         dat_Subjects ON dat_Exams.SchemeVersionID = dat_Subjects.SchemeVersionID AND dat_Exams.SubjectCode = dat_Subjects.SubjectCode LEFT OUTER JOIN
                         rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = rbd_ParticipantsExamsOnStation_1.ParticipantsExamsID AND pe.ExamGlobalID = rbd_ParticipantsExamsOnStation_1.ExamGlobalID
                        INNER JOIN
                         rbd_Participants p ON pe.ParticipantID = p.ParticipantID 
                        INNER JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
            WHERE rbd_Stations.StationID = :stationID AND dat_Exams.WaveCode = :waveCode";
            var q = new SimpleQuery<StationParticipantEntity>(typeof(RbdStations), QueryLanguage.Sql, query);
            q.SetParameter("stationID", stationID);
            q.SetParameter("waveCode", wave);
            q.SetResultTransformer(new AliasToBeanResultTransformer(typeof(StationParticipantEntity)));
            var result = q.Execute();
            return result;
        }

        public static IEnumerable<IDictionary> GetStationUsedAuditories(Guid stationID, int wave)
        {
            // One row per auditorium assignment, with StationExamAuditoryID in the GROUP BY.
            // SeatedCount and WorkersCount count distinct ids cast to text, so the extra joins do
            // not repeat them. The wave filter on e drops stations without exams in that wave,
            // despite the outer joins. Rows come back as dictionaries keyed by the aliases.
            var q = new SimpleQuery<IDictionary>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@" 
				SELECT        
					e.ExamDate as ""ExamDate"", 
					subj.SubjectName AS ""Subject"", 
					a.AuditoriumCode as ""Code"", 
					a.AuditoriumName as ""Name"", 
					se.StationsExamsID as ""StationsExamsID"", 
					a.RowsCount as ""RowsCount"", 
					a.ColsCount as ""ColsCount"",
					COUNT(CAST(p.PlacesID AS VARCHAR(38)))  AS ""BadPlaces"",
					sea.PlacesCount as ""PlacesCount"",
					COUNT( DISTINCT CAST(peps.PExamPlacesOnStationID AS VARCHAR(38))) AS ""SeatedCount"",
					COUNT( DISTINCT CAST(swe.StationWorkerOnExamID AS VARCHAR(38)))  AS ""WorkersCount""
				FROM            
					rbd_Stations s
				LEFT OUTER JOIN
					rbd_StationsExams se ON s.StationID = se.StationID
				LEFT OUTER JOIN
					dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
				LEFT OUTER JOIN
					dat_Subjects subj ON e.SchemeVersionID = subj.SchemeVersionID AND e.SubjectCode = subj.SubjectCode
				LEFT OUTER JOIN
					rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
				LEFT OUTER JOIN
					rbd_StationWorkerOnExam swe ON sea.StationExamAuditoryID = swe.StationExamAuditoryID AND sea.StationsExamsID = swe.StationsExamsID AND sea.AuditoriumID = swe.AuditoriumID 
				LEFT OUTER JOIN
					rbd_ParticipantsExamPStation peps ON sea.StationExamAuditoryID = peps.StationExamAuditoryID AND sea.StationsExamsID = peps.StationsExamsID AND sea.AuditoriumID = peps.AuditoriumID					
				LEFT OUTER JOIN 
					rbd_Auditoriums a  ON sea.AuditoriumID = a.AuditoriumID					
				LEFT OUTER JOIN 
					rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 1 
				WHERE 
					s.StationID = :stationID AND e.WaveCode = :waveCode					
				GROUP BY 				
					e.ExamDate, subj.SubjectName, a.AuditoriumCode, a.AuditoriumName, se.StationsExamsID, a.RowsCount, a.ColsCount,sea.PlacesCount, sea.StationExamAuditoryID
			"), new object[0]);
            
            q.SetParameter("stationID", stationID);
            q.SetParameter("waveCode", wave);
            q.SetResultTransformer(Transformers.AliasToEntityMap);
            var result = q.Execute().ToList();
            return result;
        }

        public static IEnumerable<IDictionary> GetStationExperts(Guid stationID, int wave)
        {
            // One row per worker assignment on the station's exams in the wave, carrying position,
            // worker name parts and the worker's school. Worker, position, school and subject
            // details are left-joined, so missing references give nulls rather than lost rows.
            var query = string.Format(@"SELECT        rbd_Stations.StationID AS ""Station"", dat_Exams.ExamDate as ""ExamDate"", dat_Subjects.SubjectCode as ""SubjectCode"", rbd_Stations.StationCode AS ""Code"",
                        dat_Subjects.SubjectName AS ""Subject"", rbdc_SWorkerPositions.SWorkerPositionName as ""WorkerPosition"", rbd_StationWorkers.Surname as ""Surname"", rbd_StationWorkers.Name AS ""Name"", 
                         rbd_StationWorkers.SecondName as ""SecondName"", rbd_StationWorkers.NotSchoolJob as ""NotSchoolJob"", rbd_Schools.SchoolCode as ""SchoolCode"", rbd_Schools.SchoolName as ""SchoolName""
                            FROM rbd_Stations INNER JOIN
                         rbd_StationsExams ON rbd_StationsExams.StationID = rbd_Stations.StationID LEFT OUTER JOIN
                         rbd_Governments ON rbd_Stations.GovernmentID = rbd_Governments.GovernmentID INNER JOIN
                         dat_Exams ON rbd_StationsExams.ExamGlobalID = dat_Exams.ExamGlobalID INNER JOIN
                         rbd_StationWorkerOnExam ON rbd_StationsExams.StationsExamsID = rbd_StationWorkerOnExam.StationsExamsID LEFT OUTER JOIN
                         rbdc_SWorkerPositions ON rbdc_SWorkerPositions.SWorkerPositionID = rbd_StationWorkerOnExam.SWorkerPositionID LEFT OUTER JOIN
                         rbd_StationWorkers ON rbd_StationWorkerOnExam.StationWorkerId = rbd_StationWorkers.StationWorkerID LEFT OUTER JOIN
                         rbd_Schools ON rbd_StationWorkers.SchoolID = rbd_Schools.SchoolID LEFT OUTER JOIN
                         dat_Subjects ON dat_Exams.SchemeVersionID = dat_Subjects.SchemeVersionID AND dat_Exams.SubjectCode = dat_Subjects.SubjectCode
            WHERE rbd_Stations.StationID = :stationID AND dat_Exams.WaveCode = :waveCode");
            var q = new SimpleQuery<IDictionary>(typeof(RbdStations), QueryLanguage.Sql, query);
            q.SetParameter("stationID", stationID);
            q.SetParameter("waveCode", wave);
            q.SetResultTransformer(Transformers.AliasToEntityMap);
            var result = q.Execute().ToList();
            return result;
        }

        /// <summary>
        /// Проверка совпадения родной ОО участника и аутбаунда работника
        /// </summary>
        /// <param name="stationId">Id ППЭ</param>
        /// <param name="examDate">Дата экзамена</param>
        /// <param name="workerId">Id работника</param>
        /// <returns>Совпадение родной ОО участника и аутбаунда работника</returns>
        public static bool IsWorkerAndParticipantSchoolEqual(Guid stationId, string examDate, Guid workerId)
        {
            // Counts participants at the station's exams on that date whose SchoolOutcoming equals
            // the worker's SchoolID. A worker with no school, or an unknown worker id, makes the
            // subquery NULL, so nothing matches and the result is false.
            var query = new ScalarQuery<int>(typeof(RbdStations), QueryLanguage.Sql, @"
				select count(*)
				from rbd_StationsExams se
				join dat_Exams de on de.ExamGlobalID = se.ExamGlobalID
				join rbd_ParticipantsExamsOnStation peos on peos.StationsExamsID = se.StationsExamsID
				join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
				join rbd_Participants p on p.ParticipantID = pe.ParticipantID
				where se.StationID = :StationID
					and de.ExamDate = :ExamDate
					and p.SchoolOutcoming = (select SchoolID 
											from rbd_StationWorkers 
											where StationWorkerID = :StationWorkerID)
            ");

            query.SetParameter("StationID", stationId);
            query.SetParameter("ExamDate", examDate);
            query.SetParameter("StationWorkerID", workerId);
            
            var results = query.Execute();
            
            return results > 0;
        }


        /// <summary>
        /// Получить список назначений работников по ППЭ
        /// </summary>
        /// <param name="stationId">ID пункта проведения</param>
        /// <returns>Список назначений работников</returns>
        public static StationExamsAppointments GetStationAppointments(Guid stationId)
        {
            var appointments = new StationAppointmentsQuery(stationId).Execute();
            
            return new StationExamsAppointments(appointments);
        }

        /// <summary>
        /// Set version of IsWorkerAndParticipantSchoolEqual: for one date, it returns every
        /// station/worker pair where a participant seated at that station comes from the worker's
        /// school. GROUP BY reduces the pairs to one row each.
        /// </summary>
        public static StationWorkerLock[] GetStationWorkerLock(string examDate)
        {
            var query = new SimpleQuery<StationWorkerLock>(typeof(RbdStations), QueryLanguage.Sql, @"
                select se.StationID, sw.StationWorkerID
                from rbd_StationsExams se
                join dat_Exams de on de.ExamGlobalID = se.ExamGlobalID
                join rbd_ParticipantsExamsOnStation peos on peos.StationsExamsID = se.StationsExamsID
                join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
                join rbd_Participants p on p.ParticipantID = pe.ParticipantID
                join rbd_StationWorkers sw ON p.SchoolOutcoming = sw.SchoolID
                where de.ExamDate = :ExamDate
                GROUP BY se.StationID, sw.StationWorkerID
                HAVING count(*) > 0
            ");

            query.SetParameter("ExamDate", examDate);
            query.SetResultTransformer(new AliasToBeanResultTransformer(typeof(StationWorkerLock)));

            return query.Execute();
        }

        /// <summary>
        /// Queries the database directly for a live auditorium with IsLab set, without loading this
        /// station's Auditoriums collection.
        /// </summary>
        public static bool StationHasLaboratories(Guid stationId)
        {
            var auditories = RbdAuditoriums.FindAll(
                Restrictions.Eq("Station.Id", stationId),
                Restrictions.Eq("DeleteType", DeleteType.None),
                Restrictions.Eq("IsLab", true));

            return auditories.Any();
        }

        /// <summary>
        /// Loads every auditorium that references this station, whatever its DeleteType, and
        /// deletes them through RbdAuditoriums.DeleteAll. Both delete overrides call this before
        /// the base delete, so the auditoriums are removed before the station row.
        /// </summary>
        private void PreDelete()
        {
            RbdAuditoriums[] auditories = RbdAuditoriums.FindAll(
                Restrictions.Eq("Station.Id", this.Id) );
            var auditoriesIds = auditories.Select(x => x.Id);
            RbdAuditoriums.DeleteAll(auditoriesIds);
        }

        public override void Delete()
        {
            PreDelete();
            base.Delete();
        }

        public override void DeleteAndFlush()
        {
            PreDelete();
            base.DeleteAndFlush();
        }

        /// <summary>
        /// Auto-appointment variant: no place count and IsAutoAppoint set to true.
        /// </summary>
        public virtual RbdStationsExams AddExamAutoAppoint(DatExams exam)
        {
            return AddExam(exam, null, true);
        }

        public virtual RbdStationsExams AddExam(DatExams exam, int? placesCount)
        {
            return AddExam(exam, placesCount, false);
        }

        public virtual RbdStationsExams AddExam(DatExams exam, int? placesCount, bool isAutoAppoint)
        {
            // The station exam gets a fresh id and empty child sets, so it can be filled right
            // away, and is written at once with Create. Because StationExams is inverse, the
            // Station reference set here is what links the row. Only after the row exists are the
            // day's workers copied onto it by AddAllDayWorkers.
            var stationExam = new RbdStationsExams
                                  {
                                      Id = Guid.NewGuid(), PlacesCount = placesCount,
                                      Exam = exam,
                                      Station = this,
                                      Properties = new HashedSet<RbdStationsExamsProperties>(),
                                      ParticipantsExamsOnStation = new HashedSet<RbdParticipantsExamsOnStation>(),
                                      StationExamAuditories = new HashedSet<RbdStationExamAuditory>(),
                                      RbdStationWorkersOnExam = new HashedSet<RbdStationWorkerOnExam>(),
                                      IsAutoAppoint = isAutoAppoint
                                  };
            stationExam.Create();

            StationExams.Add(stationExam);

            AddAllDayWorkers(stationExam);

            return stationExam;
        }

        /// <summary>
        /// Добавить всем дневным работникам назначение на экзамен
        /// </summary>
        /// <param name="stationExam">Назначение ППЭ на предмет</param>
        public static void AddAllDayWorkers(RbdStationsExams stationExam)
        {
            // Reads the exam date and station from the new station exam, which must already have
            // Exam and Station set. Each worker already appointed at this station on that date is
            // then appointed to the new exam with the same position code and role.
            var examDete = stationExam.Exam.ExamDate;
            var stationId = stationExam.Station.Id;

            var examWorkers = StationExamWorkers.GetAllExamsWorkers(stationId, examDete);

            foreach (var worker in examWorkers)
            {
                var dayWorker = RbdStationWorkers.Find(worker.WorkerId);
                dayWorker.AppointOnExam(stationExam, worker.PositionCode, worker.SWorkerRole);
            }
        }

        /// <summary>
        /// Shows only the station code, for example a station with code 1234 prints as "1234"; name
        /// and address are not part of the text.
        /// </summary>
        public override string ToString()
        {
            return StationCode.ToString();
        }
    }
}
