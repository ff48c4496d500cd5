/*
 * Maps a station worker to the rbd_StationWorkers table through Castle ActiveRecord and groups the
 * queries and writes around it. Static finders count, search and list workers with NHibernate
 * criteria or raw SQL. The lock checks run one of four SQL templates through a shared helper,
 * which either tests one worker or returns every matching id. Instance members issue a
 * certificate, appoint the worker to an exam at a station, and expose two flags and a role that
 * are stored as rows in a separate parameters table. Those values are cached on first read and
 * their changes are tracked. The changes are written only after the worker row itself, so they are
 * stored only when the worker is persisted through CreateAndFlush or SaveAndFlush.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Certificates;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Nested;
using RBD.Client.Domain.StationWorkers;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Работник ППЭ
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_StationWorkers", Lazy = true)]
    [Description("Работник ППЭ")]
    public partial class RbdStationWorkers : BaseGuidCreateDate<RbdStationWorkers>, ICloneable, IDeletableItem, IPeople
    {
        /// <summary>
        /// {0} — пусто (все работники) или фильтр по sw.StationWorkerID с параметром :workerId.
        /// Работник в автоматической рассадке, если назначен на экзамен ППЭ, где есть
        /// автоматически рассаженные участники.
        /// </summary>
        private const string WorkerInAutoSeating_query = @"SELECT DISTINCT sw.StationWorkerID
            FROM rbd_StationWorkers sw
            JOIN rbd_StationWorkerOnExam swoe ON swoe.StationWorkerId = sw.StationWorkerID
            JOIN rbd_ParticipantsExamPStation peps ON peps.StationsExamsID = swoe.StationsExamsID
            WHERE COALESCE(peps.IsManual, 0) = 0 {0}";

        /// <summary>
        /// Работник с бланками: назначен на экзамен ППЭ, по которому у участников ППЭ есть бланки
        /// регистрации или результаты с той же датой и предметом.
        /// </summary>
        private const string WorkerHasBlanks_query = @"SELECT DISTINCT sw.StationWorkerID
            FROM rbd_StationWorkers sw
            JOIN rbd_StationWorkerOnExam swoe ON sw.StationWorkerID = swoe.StationWorkerId
            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
            WHERE (EXISTS(SELECT *
                    FROM rbd_ParticipantsExamsOnStation peos
                    JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                    JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
                    JOIN sht_Sheets_R sr ON pe.ParticipantID = sr.ParticipantID AND e.ExamDate = sr.ExamDate AND e.SubjectCode = sr.SubjectCode
                    WHERE se.StationsExamsID = peos.StationsExamsID)
                OR EXISTS(SELECT *
                    FROM rbd_ParticipantsExamsOnStation peos
                    JOIN rbd_ParticipantsExams pe ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                    JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
                    JOIN res_HumanTests ht ON pe.ParticipantID = ht.ParticipantFK AND e.ExamDate = ht.ExamDate AND e.SubjectCode = ht.SubjectCode
                    WHERE se.StationsExamsID = peos.StationsExamsID)) {0}";

        /// <summary>
        /// Работник выгружен в ППЭ: назначен на экзамен ППЭ, заблокированный выгрузкой.
        /// </summary>
        private const string WorkerExportedToPPE_query = @"SELECT DISTINCT swoe.StationWorkerId
            FROM rbd_StationWorkerOnExam swoe
            JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
            JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swoe.StationWorkerId
            WHERE se.LockOnStation = 1 {0}";

        /// <summary>
        /// Работнику выдан сертификат.
        /// </summary>
        private const string WorkerHasCertificate_query = @"SELECT DISTINCT ci.StationWorkerID
            FROM rbd_CertificatesIssued ci
            JOIN rbd_StationWorkers sw ON sw.StationWorkerID = ci.StationWorkerID
            WHERE 1 = 1 {0}";

        /// <summary>
        /// Creates empty nested Fio and Document objects and empty child lists, so a new worker can
        /// be filled in at once. ToString, which reads Fio, and AppointOnExam, which searches
        /// StationWorkerOnStation, then work before anything is loaded.
        /// </summary>
        public RbdStationWorkers()
        {
            Fio = new Fio();
            Document = new Document();
            StationWorkersSubjects = new List<RbdStationWorkersSubjects>();
            StationWorkerOnStation = new List<RbdStationWorkerOnStation>();
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone shares Fio, Document, the related
        /// entities, the child lists, and even the _changedProperties set with the original, so a
        /// change to a shared object through one copy is seen by the other.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The Assigned generator means the application sets the Id before the record is created,
        /// as AppointOnExam does with Guid.NewGuid for the rows it creates.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "StationWorkerID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [Property]
        [Description("Код работника")]
        public virtual int? StationWorkerCode { get; set; }

        [Nested]
        [FioValidator]
        [Description("ФИО работника")]
        public virtual Fio Fio { get; set; }

        [Nested]
        [DocumentValidator]
        [NullValidator]
        [Description("Документ работника")]
        public virtual Document Document { get; set; }

        [Property]
        [Description("Пол")]
        public virtual Gender? Sex { get; set; }

        [Property(NotNull = true)]
        [YearValidator]
        [NullValidator]
        [Description("Год рождения")]
        public virtual int BirthYear { get; set; }

        [Property]
        [SizeValidator(0, 255)]
        [Description("Должность в ОО")]
        public virtual string SchoolPosition { get; set; }

        [Property]
        [SizeValidator(0, 255)]
        [Description("Место работы (не ОО)")]
        public virtual string NotSchoolJob { get; set; }

        [BelongsTo("GovernmentID")]
        [Description("МСУ")]
        public virtual RbdGovernments Government { get; set; }

        [BelongsTo("SchoolID")]
        [Description("ОО")]
        public virtual RbdSchools School { get; set; }

        [BelongsTo("WorkerPositionID")]
        [Description("Должность в ППЭ")]
        public virtual RbdcSWorkerPositions WorkerPosition { get; set; }

        [BelongsTo("EducationTypeID")]
        [Description("Образование")]
        public virtual RbdcEducationTypes EducationType { get; set; }

        /// <summary>
        /// When set, the value can only be 0 or 1, because the range validator rejects anything
        /// else.
        /// </summary>
        [Property]
        [RangeValidator(0, 1)]
        [Description("Участвовал ранее")]
        public virtual int? PrecedingYear { get; set; }

        [Property]
        [Description("Стаж")]
        public virtual int? Seniority { get; set; }

        [Property("SWorkerCategory", NotNull = true)]
        [Description("Категория")]
        public virtual int WorkerCategory { get; set; }

        [Property]
        [SizeValidator(0, 80)]
        [Description("Телефоны")]
        public virtual string Phones { get; set; }

        [Property]
        [EmailValidator]
        [SizeValidator(0, 80)]
        [Description("E-mail")]
        public virtual string Mails { get; set; }

        [Property]
        [Description("СНИЛС")]
        public virtual string Snils { get; set; }

        /// <summary>
        /// DeleteType.None marks a live worker and any other value is a soft deletion. The finders
        /// below test this with Eq or Not Eq against None.
        /// </summary>
        [Property(NotNull = true)]
        public virtual DeleteType DeleteType { get; set; }

        /// <summary>
        /// These collections are inverse, so the child rows own the foreign key and adding to this
        /// list alone writes nothing. AppointOnExam therefore creates the child row itself and only
        /// then adds it here.
        /// </summary>
        [HasMany(Table = "rbd_StationWorkersSubjects", ColumnKey = "StationWorkerID", Inverse = true, Lazy = true)]
        public virtual IList<RbdStationWorkersSubjects> StationWorkersSubjects { get; set; }

        [HasMany(Table = "rbd_StationWorkerOnStation", ColumnKey = "StationWorkerID", Inverse = true, Lazy = true)]
        public virtual IList<RbdStationWorkerOnStation> StationWorkerOnStation { get; set; }

        public virtual int GovernmentCode
        {
            // Returns 0 instead of failing when no Government is linked.
            get { return Government != null ? Government.GovernmentCode : 0; }
        }

        public virtual string GovernmentName
        {
            // Returns an empty string when no Government is linked.
            get { return Government != null ? Government.GovernmentName : string.Empty; }
        }

        public override string ToString()
        {
            // Relies on Fio being non-null, which the constructor ensures for new objects.
            return Fio.ToString();
        }

        #region Поиск

        /// <summary>
        /// Работники ОО (в том числе удалённые)
        /// </summary>
        public static RbdStationWorkers[] FindBySchoolRelation(Guid schoolId)
        {
            // Matches through the School.Id property path, which compares the SchoolID foreign
            // key, and no DeleteType restriction is added.
            return FindAll(Restrictions.Eq("School.Id", schoolId));
        }

        /// <summary>
        /// Количество неудалённых работников МСУ
        /// </summary>
        public static int Count(Guid governmentId)
        {
            // The base Count combines both restrictions with AND, so only rows of this government
            // with DeleteType.None are counted.
            return Count(Restrictions.Eq("Government.Id", governmentId),
                Restrictions.Eq("DeleteType", DeleteType.None));
        }

        /// <summary>
        /// Количество неудалённых работников ОО АТЕ
        /// </summary>
        public static int CountByArea(Guid areaId)
        {
            // The inner join drops workers with no SchoolID, and the deletion test compares the
            // stored column with 0 directly in SQL.
            var query = new ScalarQuery<int>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                @"SELECT COUNT(*)
                    FROM rbd_StationWorkers sw
                    JOIN rbd_Schools s ON s.SchoolID = sw.SchoolID
                    WHERE s.AreaFK = :areaId AND sw.DeleteType = 0");
            query.SetParameter("areaId", areaId);
            return query.Execute();
        }

        /// <summary>
        /// Количество неудалённых работников ОО
        /// </summary>
        public static int WorkersCountInSchool(Guid schoolId)
        {
            // Counts straight from the worker table, so a schoolId that matches no row gives 0.
            var query = new ScalarQuery<int>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                @"SELECT COUNT(*) FROM rbd_StationWorkers sw
                    WHERE sw.SchoolID = :schoolId AND sw.DeleteType = 0");
            query.SetParameter("schoolId", schoolId);
            return query.Execute();
        }

        /// <summary>
        /// Удалённые работники с теми же ФИО и документом
        /// </summary>
        public static RbdStationWorkers[] FindDeleted(string surname, string name, string secondName, string docSeries, string docNumber)
        {
            // All five values must match exactly. Not(Eq None) accepts any kind of deletion, so a
            // worker deleted in any way with the same name and document is returned.
            return FindAll(Restrictions.Eq("Fio.Surname", surname),
                Restrictions.Eq("Fio.Name", name),
                Restrictions.Eq("Fio.SecondName", secondName),
                Restrictions.Eq("Document.DocumentSeries", docSeries),
                Restrictions.Eq("Document.DocumentNumber", docNumber),
                Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.None)));
        }

        /// <summary>
        /// Есть другой неудалённый работник с тем же документом
        /// </summary>
        public static bool ExistsByPassport(int? docTypeCode, string docSeries, string docNumber, Guid? workerId)
        {
            // With no document type code there is nothing to compare, so the method reports no
            // duplicate.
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
            // Excluding workerId stops a worker from matching its own row. For example, TryRestore
            // passes its own Id, so it is blocked only by a different live worker with the same
            // type, series and number.
            if (workerId.HasValue)
            {
                criteria.Add(Restrictions.Not(Restrictions.Eq("Id", workerId.Value)));
            }
            // Exists is true when any row satisfies all criteria together.
            return Exists(criteria.ToArray());
        }

        /// <summary>
        /// Удалённые работники региона для журнала удалённых объектов
        /// </summary>
        public static DeletedObjectEntity[] FindDeletedObjects(int region)
        {
            // The journal text is built in SQL. The name joins surname, name and second name with
            // spaces, and ItemData joins series and number; a missing second name or series
            // becomes an empty string.
            var query = new SimpleQuery<DeletedObjectEntity>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                @"SELECT sw.StationWorkerID AS Id,
                        sw.Surname || ' ' || sw.Name || ' ' || COALESCE(sw.SecondName, '') AS ItemName,
                        sw.StationWorkerCode AS ItemCode,
                        COALESCE(sw.DocumentSeries, '') || ' ' || sw.DocumentNumber AS ItemData,
                        sw.UpdateDate AS UpdateDate
                    FROM rbd_StationWorkers sw
                    WHERE sw.DeleteType <> 0 AND sw.REGION = :region");
            query.SetParameter("region", region);
            // AliasToBean fills DeletedObjectEntity by matching each column alias (Id, ItemName,
            // ItemCode, ItemData, UpdateDate) to the property of the same name. Renaming either
            // side breaks the mapping.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(DeletedObjectEntity)));
            return query.Execute();
        }

        /// <summary>
        /// Окончательное удаление работника
        /// </summary>
        public static void Remove(Guid id, DeleteType deleteType)
        {
            // TryFind yields null for an unknown id, so removing a missing worker does nothing.
            // Delete removes the row itself rather than setting DeleteType.
            var worker = TryFind(id);
            if (worker != null)
            {
                worker.Delete();
            }
        }

        /// <summary>
        /// Работники для назначения на экзамен даты examDate в ППЭ stationId.
        /// </summary>
        public static PPEWorkerEntity[] FindEntityForExam(IEnumerable<Guid> governmentIds, Guid stationId, int? workerPositionId, string examDate, bool onlyUnappointed)
        {
            // A null governmentIds becomes an empty array, so the query object never receives
            // null. The selection itself is done by WorkerEntityForAppointQuery.
            return new WorkerEntityForAppointQuery
                       {
                           GovernmentIds = governmentIds == null ? new Guid[0] : governmentIds.ToArray(),
                           StationId = stationId,
                           WorkerPositionId = workerPositionId,
                           ExamDate = examDate,
                           OnlyUnappointed = onlyUnappointed
                       }.Execute();
        }


        /// <summary>
        /// Работники МСУ governmentIds для прикрепления к ППЭ stationId.
        /// </summary>
        public static PPEWorkerEntity[] FindEntity(IEnumerable<Guid> governmentIds, Guid stationId, int? workerPositionId, bool onlyUnappointed)
        {
            // Applies the same null-to-empty rule as FindEntityForExam, but with no exam date.
            return new WorkerEntityForStationQuery
                       {
                           GovernmentIds = governmentIds == null ? new Guid[0] : governmentIds.ToArray(),
                           StationId = stationId,
                           WorkerPositionId = workerPositionId,
                           OnlyUnappointed = onlyUnappointed
                       }.Execute();
        }

        /// <summary>
        /// Работники для назначения на экзамены exams в ППЭ stationId, ещё не назначенные на них.
        /// </summary>
        public static PPEWorkerEntity[] FindEntityOnStationForApplyOnExam(IEnumerable<DatExams> exams, Guid stationId, WorkerType workerType, Guid? governmentId)
        {
            // exams must not be null, because Select is called on it directly.
            var examIds = exams.Select(x => x.ExamGlobalID).ToArray();
            // An empty exam list is replaced by the single id -1, so the query always receives at
            // least one id rather than an empty list.
            return new WorkerEntityForExamsQuery
                       {
                           ExamGlobalIds = examIds.Length > 0 ? examIds : new[] { -1 },
                           StationId = stationId,
                           WorkerType = workerType,
                           GovernmentId = governmentId
                       }.Execute();
        }

        #endregion

        #region Сертификат

        private RbdCertificatesIssued FindIssuedCertificate()
        {
            // FindAll loads every issue row of this worker and the first is taken. No ordering
            // criterion is given here.
            return RbdCertificatesIssued.FindAll(Restrictions.Eq("StationWorker.Id", Id)).FirstOrDefault();
        }

        /// <summary>
        /// Сертификат, выданный работнику (rbd_CertificatesIssued), или null.
        /// </summary>
        public virtual TornetorCertificate Certificate
        {
            get
            {
                // Runs the lookup query on every read, because nothing is cached.
                var issued = FindIssuedCertificate();
                return issued == null ? null : issued.Certificate;
            }
        }

        /// <summary>
        /// Сертификат работника из его данных (X.509): данные прежнего сертификата работника
        /// заменяются, иначе сертификат заводится и привязывается к работнику (статус 3 «Привязан»).
        /// </summary>
        public virtual void SetCertificate(byte[] rawData)
        {
            // The data is parsed before the transaction starts, so bytes that are not a valid
            // certificate throw before any row is touched.
            var x509 = new X509Certificate2(rawData);
            // The certificate row and its issue record are saved within one ActiveRecord
            // transaction scope.
            using (new TransactionScope())
            {
                var issued = FindIssuedCertificate();
                // With an existing issue record, its certificate row is reused and overwritten in
                // place. Otherwise a new certificate row is started with an empty token serial.
                var certificate = issued == null
                    ? new TornetorCertificate { CreateDate = DateTime.Now, TokenSn = string.Empty }
                    : issued.Certificate;
                certificate.RawData = rawData;
                // RegNumber takes the serial number as X509Certificate2 reports it, which is a
                // hexadecimal string.
                certificate.RegNumber = x509.SerialNumber;
                // The certificate is saved first because a new issue record refers to it.
                certificate.Save();
                if (issued == null)
                {
                    issued = new RbdCertificatesIssued
                    {
                        Certificate = certificate,
                        StationWorker = this,
                        Status = RbdcDictionary<RbdcCertificateStatuses>.Find(3),
                        StatusDate = DateTime.Now,
                        CreateDate = DateTime.Now
                    };
                }
                // UpdateDate is refreshed on both paths, so replacing the data of an existing
                // certificate also marks its issue record as changed.
                issued.UpdateDate = DateTime.Now;
                issued.Save();
            }
        }

        #endregion

        #region Блокировки

        /// <summary>
        /// Each template ends in a {0} slot inside its WHERE clause, and all four templates here
        /// name the worker table sw, so one filter text fits them all. With a workerId the result
        /// is that id when the condition holds, or empty otherwise. With null the slot is emptied
        /// and every matching id is returned.
        /// </summary>
        private static List<Guid> WorkerIds(string queryFormat, Guid? workerId)
        {
            var query = new SimpleQuery<Guid>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                string.Format(queryFormat, workerId.HasValue ? "AND sw.StationWorkerID = :workerId" : string.Empty));
            // The parameter is set only when the filter text, and so :workerId, is part of the
            // query.
            if (workerId.HasValue)
            {
                query.SetParameter("workerId", workerId.Value);
            }
            return query.Execute().ToList();
        }

        public static LockType IsStationWorkerInAutoSeating(Guid workerId)
        {
            // For example, a worker appointed to a station exam where one participant has IsManual
            // null or 0 yields its own id. The count is 1 and AutoSeating is returned. With only
            // manual seating the list is empty and NotLocked is returned.
            return WorkerIds(WorkerInAutoSeating_query, workerId).Count > 0 ? LockType.AutoSeating : LockType.NotLocked;
        }

        public static List<Guid> StationWorkersInAutoSeatingIds()
        {
            // Null means no filter, so the list holds every worker id that meets the auto-seating
            // condition, each only once because of DISTINCT.
            return WorkerIds(WorkerInAutoSeating_query, null);
        }

        public static LockType IsStationWorkerHasBlanks(Guid workerId)
        {
            // Locked when either EXISTS branch finds a participant of one of the worker's station
            // exams with a matching participant, exam date and subject code. The worker filter is
            // ANDed after both branches.
            return WorkerIds(WorkerHasBlanks_query, workerId).Count > 0 ? LockType.HasBlanks : LockType.NotLocked;
        }

        public static List<Guid> StationWorkersHasBlanksIds()
        {
            return WorkerIds(WorkerHasBlanks_query, null);
        }

        public static LockType IsStationWorkerExportedToPPE(Guid workerId)
        {
            // Locked only when some station exam the worker is appointed to has LockOnStation
            // equal to 1.
            return WorkerIds(WorkerExportedToPPE_query, workerId).Count > 0 ? LockType.HasPPEs : LockType.NotLocked;
        }

        public static List<Guid> StationWorkersExportedToPPEIds()
        {
            return WorkerIds(WorkerExportedToPPE_query, null);
        }

        public static LockType IsStationWorkerHasCertificate(Guid workerId)
        {
            // Any issue row for the worker locks it, whatever the issue status.
            return WorkerIds(WorkerHasCertificate_query, workerId).Count > 0 ? LockType.HasCertificateValnorenWorker : LockType.NotLocked;
        }

        public static List<Guid> StationWorkersHasCertificateIds()
        {
            return WorkerIds(WorkerHasCertificate_query, null);
        }

        /// <summary>
        /// Работник назначен хотя бы на один экзамен
        /// </summary>
        public static LockType IsStationWorkerBusyOnExam(Guid workerId)
        {
            var query = new ScalarQuery<int>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                "SELECT COUNT(*) FROM rbd_StationWorkerOnExam swoe WHERE swoe.StationWorkerId = :workerId");
            query.SetParameter("workerId", workerId);
            // Counts appointment rows of the worker across all exams, so a single appointment is
            // enough to return HaveGiaOrAppointment.
            return query.Execute() > 0 ? LockType.HaveGiaOrAppointment : LockType.NotLocked;
        }

        /// <summary>
        /// Назначить работника на экзамен ППЭ в должности (и роли). Работник без связи с этим ППЭ
        /// получает её, как при назначении членов ГЭК; назначение записывается сразу.
        /// </summary>
        public virtual RbdStationWorkerOnExam AppointOnExam(RbdStationsExams stationExam, WorkerPositionCode position, WorkerRoleCode? role = null)
        {
            // The position is looked up once and used for both the station link and the exam
            // appointment.
            var workerPosition = RbdcSWorkerPositions.Find(position);
            // Reading the collection may load it lazily. A link counts as existing when its
            // station id equals the id of stationExam.Station, which must not be null.
            var workerOnStation = StationWorkerOnStation.FirstOrDefault(x => x.Station.Id == stationExam.Station.Id);
            if (workerOnStation == null)
            {
                workerOnStation = new RbdStationWorkerOnStation
                {
                    Id = Guid.NewGuid(),
                    WorkerPosition = workerPosition,
                    WorkerType = WorkerType.WithYaAppointment,
                    StationWorker = this,
                    Station = stationExam.Station
                };
                // The link is created and flushed before the appointment so the appointment row
                // can refer to it. It is then added to the in-memory list, so a later call for the
                // same station on this object reuses it instead of creating another link.
                workerOnStation.CreateAndFlush();
                StationWorkerOnStation.Add(workerOnStation);
            }

            // Every call writes a new appointment row with a fresh id. A role is looked up only
            // when one is given; otherwise SWorkerRole stays null.
            var workerOnExam = new RbdStationWorkerOnExam
            {
                Id = Guid.NewGuid(),
                StationExam = stationExam,
                WorkerPosition = workerPosition,
                StationWorkerOnStation = workerOnStation,
                SWorkerRole = role.HasValue ? RbdcSWorkerRoles.Find(role.Value) : null
            };
            workerOnExam.CreateAndFlush();
            return workerOnExam;
        }

        #endregion

        #region Параметры работника (rbd_StationWorkerProperties)

        /// <summary>
        /// Per-object caches of parameter rows, where null means not read yet. The role needs the
        /// separate _workerRoleLoaded flag, because null is also a valid role value meaning no
        /// role.
        /// </summary>
        private bool? _isNeedCertificate;
        private bool? _isGveWorker;
        private int? _workerRoleId;
        private bool _workerRoleLoaded;
        /// <summary>
        /// Holds the parameter types set since the last write. SaveChangedProperties writes only
        /// these and then clears the set.
        /// </summary>
        private readonly HashSet<WorkerPropopertyType> _changedProperties = new HashSet<WorkerPropopertyType>();

        /// <summary>
        /// Аккредитации работника
        /// </summary>
        public virtual RbdStationWorkersAccreditation[] GetAccreditations
        {
            // A new worker has no saved rows yet, so an empty array is returned without a query.
            get { return IsNew ? new RbdStationWorkersAccreditation[0] : RbdStationWorkersAccreditation.FindByWorker(this); }
        }

        /// <summary>
        /// Отпуска (периоды отсутствия) работника
        /// </summary>
        public virtual RbdStationWorkerskersHolidays[] GetHolidays
        {
            // Like GetAccreditations, skips the query for a new worker.
            get { return IsNew ? new RbdStationWorkerskersHolidays[0] : RbdStationWorkerskersHolidays.FindByWorker(this); }
        }

        /// <summary>
        /// Нужен сертификат: строка параметров NeedCertificate со значением "1".
        /// Записывается при сохранении работника.
        /// </summary>
        public virtual bool IsNeedCertificate
        {
            get
            {
                // Read once and cached. A missing row, or any value other than "1", reads as
                // false.
                if (!_isNeedCertificate.HasValue) _isNeedCertificate = GetPropertyValue(WorkerPropopertyType.NeedCertificate) == "1";
                return _isNeedCertificate.Value;
            }
            // Setting only updates the cache and marks the type as changed. Nothing is written
            // until CreateAndFlush or SaveAndFlush.
            set { _isNeedCertificate = value; _changedProperties.Add(WorkerPropopertyType.NeedCertificate); }
        }

        /// <summary>
        /// Работник ГВЭ: строка параметров Gve со значением "1" (как её читает отбор работников ГВЭ).
        /// </summary>
        public virtual bool IsGveWorker
        {
            get
            {
                // Cached the same way as IsNeedCertificate.
                if (!_isGveWorker.HasValue) _isGveWorker = GetPropertyValue(WorkerPropopertyType.Gve) == "1";
                return _isGveWorker.Value;
            }
            set { _isGveWorker = value; _changedProperties.Add(WorkerPropopertyType.Gve); }
        }

        /// <summary>
        /// Роль работника: код из строки параметров WorkerRole; нет строки — роль не задана.
        /// </summary>
        public virtual int? WorkerRoleId
        {
            get
            {
                if (!_workerRoleLoaded)
                {
                    int role;
                    // A missing row and a non-integer value both give null. For example, "5" gives
                    // 5 and "abc" gives null.
                    _workerRoleId = int.TryParse(GetPropertyValue(WorkerPropopertyType.WorkerRole), out role) ? role : (int?) null;
                    _workerRoleLoaded = true;
                }
                return _workerRoleId;
            }
            // Setting null marks the role for removal, and SaveChangedProperties then deletes its
            // rows.
            set { _workerRoleId = value; _workerRoleLoaded = true; _changedProperties.Add(WorkerPropopertyType.WorkerRole); }
        }

        private string GetPropertyValue(WorkerPropopertyType type)
        {
            // A worker without an Id cannot have parameter rows, so null is returned without a
            // query.
            if (Id == Guid.Empty) return null;
            // Rows flagged IsDeleted are skipped, and the first remaining row supplies the value.
            var row = RbdStationWorkerProperties.FindAll(Id, type).FirstOrDefault(x => !x.IsDeleted);
            return row != null ? row.ParamValue : null;
        }

        /// <summary>
        /// Записать изменённые параметры: флаги — "1"/"0", роль — её код; снятая роль удаляет строку.
        /// </summary>
        private void SaveChangedProperties()
        {
            // Values are read through the getters, which return the cached values just set. Any
            // type other than the two flags is written as the role.
            foreach (var type in _changedProperties)
            {
                string value;
                switch (type)
                {
                    case WorkerPropopertyType.NeedCertificate: value = IsNeedCertificate ? "1" : "0"; break;
                    case WorkerPropopertyType.Gve: value = IsGveWorker ? "1" : "0"; break;
                    default: value = WorkerRoleId.HasValue ? WorkerRoleId.Value.ToString() : null; break;
                }
                // No IsDeleted filter is applied here. A row flagged as deleted can therefore be
                // picked below and revived by setting IsDeleted to false.
                var rows = RbdStationWorkerProperties.FindAll(Id, type);
                if (value == null)
                {
                    // A null value, which only the role can produce, removes every row of that
                    // type.
                    foreach (var row in rows) row.DeleteAndFlush();
                    continue;
                }
                // The first existing row is updated in place. A new row is made only when none
                // exists.
                var stored = rows.FirstOrDefault() ?? new RbdStationWorkerProperties
                {
                    StationWorker = this,
                    ParamCode = type,
                    CreateDate = DateTime.Now
                };
                stored.ParamValue = value;
                stored.IsDeleted = false;
                stored.UpdateDate = DateTime.Now;
                stored.SaveAndFlush();
            }
            // The set is cleared only after every type has been written. If an exception occurs
            // midway, the set is kept and written again on the next save.
            _changedProperties.Clear();
        }

        public override void CreateAndFlush()
        {
            // The worker row is created first, so the parameter rows, which reference this worker,
            // have a parent to point to.
            base.CreateAndFlush();
            SaveChangedProperties();
        }

        public override void SaveAndFlush()
        {
            // Uses the same order as CreateAndFlush: first the worker row, then the changed
            // parameters.
            base.SaveAndFlush();
            SaveChangedProperties();
        }

        #endregion

        #region Восстановление

        public virtual List<RestoredInfo> CanRestore()
        {
            // Reports success without any check; the duplicate test is done in TryRestore.
            return RestoredInfo.SuccessfulOne(this);
        }

        /// <summary>
        /// Восстановить работника, если его документ не занят другим неудалённым работником.
        /// </summary>
        public virtual List<RestoredInfo> TryRestore(DeleteType deleteType)
        {
            // A worker with no document type skips the duplicate test and is restored.
            if (Document.DocumentType != null &&
                ExistsByPassport(Document.DocumentType.DocumentTypeCode, Document.DocumentSeries, Document.DocumentNumber, Id))
            {
                // Nothing is changed when the document is taken; the result carries
                // DublicateByDocument.
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByDocument);
            }
            // For example, a worker whose document type, series and number belong to no other live
            // worker is set back to None, saved, and reported as restored.
            DeleteType = DeleteType.None;
            Save();
            return RestoredInfo.SuccessfulOne(this);
        }

        #endregion
    }
}
