/*
 * Answers whether participants, station workers, stations, auditoriums, schools, governments,
 * areas, places and station exams are locked against deletion or change, and whether dates and
 * exams are closed for editing. Some checks are delegated to sub-lockers resolved from the Windsor
 * container, some query the static Rbd* repositories directly, and some build a small checker
 * object per call. Shared state includes preloaded exam-date and opus-blank sets, a per-key cache
 * for exam-date locks, duplicate participant ids and the deletion sets filled by
 * FillLocksForDeletions. Clear resets the sub-lockers and the cache, then reloads through PreLoad;
 * the duplicate and deletion sets change only through their own Fill methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Common.Exceptions;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Private;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.Interfaces;
using RBD.Client.Services.Lockers.Participants;
using RBD.Client.Services.Lockers.StationWorkers;
using RBD.Client.Services.Lockers.Stations;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Services.Lockers
{
    public class Locker : ILocker
    {
        /// <summary>
        /// Cache for IsExamDateLocked: maps a participant, exam date and subject key to whether a
        /// blank or sheet exists for it.
        /// </summary>
        private readonly Dictionary<ExamDateEntity, bool> _examDateCollection = new Dictionary<ExamDateEntity, bool>();
        /// <summary>
        /// Participant ids that have opus blanks, loaded by PreLoad and read by
        /// IsParticipantHasOpusBlanks without another query.
        /// </summary>
        private readonly HashSet<Guid> _participantHasOpusBlanks = new HashSet<Guid>();

        /// <summary>
        /// The sets are created before PreLoad runs, because PreLoad clears and fills them. A
        /// CriticalException is logged and Application.Exit is requested, and the constructor then
        /// returns normally with whatever PreLoad had filled. Any other exception is logged and
        /// rethrown, so construction fails. Because PreLoad is virtual, an override runs here
        /// before a derived class's constructor body.
        /// </summary>
        public Locker()
        {
            ExamDates = new HashSet<DateTime>();
            ExamDatesWithSeating = new HashSet<string>();
            ExamsWithBlanks = new HashSet<int>();
            ParticipantsDouble = new HashSet<Guid>();
            try
            {
                PreLoad();
            }
            catch (CriticalException ex)
            {
                Logger.GetLogger().Error(ex.Message);
                Application.Exit();
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// These helpers are resolved from the container on every access rather than stored in
        /// fields.
        /// </summary>
        private static LockerWorker LockerWorkers => WinsdorContainer.GetContainer.Resolve<LockerWorker>();

        private static LockerParticipant LockerParticipants => WinsdorContainer.GetContainer.Resolve<LockerParticipant>();

        private static LockerStation LockerStations => WinsdorContainer.GetContainer.Resolve<LockerStation>();

        private static LockerAuditory LockerAuditorys => WinsdorContainer.GetContainer.Resolve<LockerAuditory>();

        private static LockerSchool LockerSchools => WinsdorContainer.GetContainer.Resolve<LockerSchool>();

        private static IConfigService ConfigService => WinsdorContainer.GetContainer.Resolve<IConfigService>();

        private static LockerAdress LockerAdress => WinsdorContainer.GetContainer.Resolve<LockerAdress>();

        /// <summary>
        /// Exam dates that have blanks, matched exactly by IsDateLocked, so a value with a time
        /// part only matches an identical value.
        /// </summary>
        public HashSet<DateTime> ExamDates { get; private set; }

        public HashSet<string> ExamDatesWithSeating { get; private set; }

        /// <summary>
        /// Empty until FillParticipantsDouble runs; Clear does not refresh it.
        /// </summary>
        public HashSet<Guid> ParticipantsDouble { get; set; }

        public HashSet<int> ExamsWithBlanks { get; private set; }

        /// <summary>
        /// Rebuilds the preloaded sets in place, so references already handed out to callers see
        /// the new contents. The exam dates come from GetExamDatesWithBlanks, and the seating set
        /// holds dates as strings.
        /// </summary>
        protected virtual void PreLoad()
        {
            ExamDates.Clear();
            ExamDatesWithSeating.Clear();
            ExamsWithBlanks.Clear();
            ExamDatesWithSeating.UnionWith(LockerParticipants.GetExamDatesWithSeating());
            ExamDates.UnionWith(LockerParticipants.GetExamDatesWithBlanks());
            _participantHasOpusBlanks.Clear();
            _participantHasOpusBlanks.UnionWith(RbdParticipants.ParticipantsHasOpusBlanksIds());
        }

        /// <summary>
        /// The methods from here to IsAdressUsed forward to the matching sub-locker. The exceptions
        /// are IsExamDateLocked, which queries and caches here, IsParticipantDouble, which reads
        /// the local set, and the string IsPPEInSeat overload, which parses first.
        /// </summary>
        public void ParticipantAddBlock(Guid id, bool val)
        {
            LockerParticipants.ParticipantAddBlock(id, val);
        }

        public bool IsExamDateLocked(Guid partisipantId, string examDate, int subjectCode)
        {
            // An empty id returns false at once, and that result is not stored in the cache.
            if (partisipantId == Guid.Empty) return false;
            var dict = new ExamDateEntity { ExamDate = examDate, PartisipantId = partisipantId, SubjectCode = subjectCode };
            // Results are cached per participant, exam date and subject, so the two database
            // queries run only once per key. This class only adds entries to the cache, and Clear
            // empties it.
            if (!_examDateCollection.ContainsKey(dict))
            {
                // The key counts as locked if a HumanTests row or a Sheets_R row matches all three
                // fields. Both queries run before the result is stored, even when the first one
                // already finds a row.
                var containsBlank = HumanTests.Exists(Restrictions.Eq("ParticipantFK", partisipantId), Restrictions.Eq("ExamDate", examDate),
                    Restrictions.Eq("SubjectCode", subjectCode));
                var containsSheet = Sheets_R.Exists(Restrictions.Eq("ParticipantID", partisipantId), Restrictions.Eq("ExamDate", examDate),
                Restrictions.Eq("SubjectCode", subjectCode));
                _examDateCollection.Add(dict, containsBlank || containsSheet);
            }
            return _examDateCollection[dict];
        }

        public bool IsWorkerInSeat(Guid workerId)
        {
            return LockerWorkers.IsWorkerInSeat(workerId);
        }

        public bool IsWorkerInSeat(Guid workerId, string date)
        {
            return LockerWorkers.IsWorkerInSeat(workerId, date);
        }
        public bool IsWorkerExportLock(Guid workerId)
        {
            return LockerWorkers.IsWorkerExportLock(workerId);
        }

        public bool IsWorkerExportLock(Guid workerId, DateTime date)
        {
            return LockerWorkers.IsWorkerExportLock(workerId, date);
        }

        public bool IsParticipantHasBlanks(Guid partisipantId)
        {
            return LockerParticipants.IsParticipantHasBlanks(partisipantId);
        }

        public bool IsParticipantHasGiaBlanks(Guid partisipantId)
        {
            return LockerParticipants.IsParticipantHasGiaBlanks(partisipantId);
        }

        public bool IsParticipantHasBlanks(Guid partisipantId, DateTime examDate)
        {
            return LockerParticipants.IsParticipantHasBlanks(partisipantId, examDate);
        }

        public bool IsParticipantInSeatOnExamDate(Guid partisipantId, string examDate)
        {
            return LockerParticipants.IsParticipantInSeatOnExamDate(partisipantId, examDate);
        }

        /// <summary>
        /// Reads the set filled by FillParticipantsDouble, so it returns false for every id until
        /// that method has been called.
        /// </summary>
        public bool IsParticipantDouble(Guid partisipantId)
        {
            return ParticipantsDouble.Contains(partisipantId);
        }
        /// <summary>
        /// Replaces the duplicate ids with a fresh query result. The set object stays the same
        /// unless a caller assigns a new one through the public setter.
        /// </summary>
        public void FillParticipantsDouble()
        {
            ParticipantsDouble.Clear();
            ParticipantsDouble.UnionWith(RbdParticipants.GetDuplicates());
        }
        public bool IsParticipantInSeat(Guid partisipantId)
        {
            return LockerParticipants.IsParticipantInSeat(partisipantId);
        }

        public bool IsParticipantInSeatOnExam(Guid partisipantId, int ExamId)
        {
            return LockerParticipants.IsParticipantInSeatOnExam(partisipantId, ExamId);
        }

        public bool IsParticipantExportLock(Guid participant, DateTime examDate)
        {
            return LockerParticipants.IsParticipantExportLock(participant, examDate);
        }

        public bool IsParticipantExportLock(Guid participant)
        {
            return LockerParticipants.IsParticipantExportLock(participant);
        }

        public bool IsParticipantInvalidResult(Guid partisipantId, int subjectCode)
        {
            return LockerParticipants.IsInvalidResult(partisipantId, subjectCode);
        }

        public bool IsParticipantInvalidResult(Guid partisipantId)
        {
            return LockerParticipants.HasInvalidResult(partisipantId);
        }

        public int[] GetInvalidResults(Guid participantId)
        {
            return LockerParticipants.GetInvalidResults(participantId);
        }

        public int? GetInvalidResultExam(Guid participantId, int subjectCode)
        {
            return LockerParticipants.GetInvalidResultExam(participantId, subjectCode);
        }

        public bool IsSchoolParticipantExportLock(Guid schoolId, DateTime examDate)
        {
            return LockerParticipants.IsSchoolParticipantExportLock(schoolId, examDate);
        }

        public bool IsParticipantInSeatOnExam(Guid partisipantId, int subjectCode, string examDate)
        {
            return LockerParticipants.IsParticipantInSeatOnExam(partisipantId, subjectCode, examDate);
        }

        public bool IsPPEInSeat(Guid stationId)
        {
            return LockerStations.IsPPEInSeat(stationId);
        }

        public bool IsPPEInSeat(Guid stationId, DateTime? examDate, int? subjectCode = null)
        {
            return LockerStations.IsPPEInSeat(stationId, examDate, subjectCode);
        }

        /// <summary>
        /// The subject code is passed as null, so only the station, date and test type reach the
        /// station locker.
        /// </summary>
        public bool IsPPEInSeat(Guid stationId, DateTime? examDate, TestTypeCode testTypeCode)
        {
            return LockerStations.IsPPEInSeat(stationId, examDate, null, testTypeCode);
        }

        public bool IsPPEInSeat(Guid stationId, string examDate)
        {
            // DateTime.TryParse uses the current culture. Text that does not parse returns false,
            // so the station is treated as not seated.
            if (DateTime.TryParse(examDate, out var dt))
            {
                return IsPPEInSeat(stationId, dt, null);
            }
            return false;
        }

        public bool IsAuditoryInSeat(Guid auditoryId)
        {
            return LockerAuditorys.IsAuditoryInSeat(auditoryId);
        }

        public int[] IsAuditoryInExecuteAppoint(Guid auditoryId)
        {
            return LockerAuditorys.IsAuditoryInExecuteAppoint(auditoryId);
        }

        public int[] IsAuditoryInPrepareAppoint(Guid auditoryId)
        {
            return LockerAuditorys.IsAuditoryInPrepareAppoint(auditoryId);
        }

        public bool IsPPEExportLock(Guid stationId)
        {
            return LockerStations.IsPPEExportLock(stationId);
        }

        public bool IsPPEExportLock(Guid stationId, string examDate)
        {
            return LockerStations.IsPPEExportLock(stationId, examDate);
        }

        public bool IsPPEExportParticipantLock(Guid participantId)
        {
            return LockerStations.IsPPEExportParticipantLock(participantId);
        }

        public bool IsParticipantExamLockByDate(Guid participantId, int examGlobalId)
        {
            return LockerParticipants.IsParticipantExamLockByDate(participantId, examGlobalId);
        }

        public bool IsSchoolInSeat(Guid schoolId)
        {
            return LockerSchools.IsSchoolInSeat(schoolId);
        }

        public bool IsAdressUsed(Guid adressId)
        {
            return LockerAdress.IsAdressUsed(adressId);
        }

        /// <summary>
        /// Empties each sub-locker and the exam-date cache, then reloads the preloaded sets.
        /// ParticipantsDouble and the LockedToDelete sets are left as they were.
        /// </summary>
        public void Clear()
        {
            LockerWorkers.Clear();
            LockerStations.Clear();
            LockerParticipants.Clear();
            LockerAuditorys.Clear();
            LockerSchools.Clear();
            LockerAdress.Clear();
            _examDateCollection.Clear();
            PreLoad();
        }

        /// <summary>
        /// Resets only the participant locker; the exam-date cache and the preloaded sets keep
        /// their contents.
        /// </summary>
        public void ParticipantSeatingClear()
        {
            LockerParticipants.Clear();
        }

        /// <summary>
        /// An unparseable string gives false, so an unreadable date is treated as not locked.
        /// </summary>
        public bool IsDateLocked(string date)
        {
            if (DateTime.TryParse(date, out DateTime dt))
            {
                return IsDateLocked(dt);
            }
            return false;
        }

        public bool IsDateLocked(DateTime date)
        {
            // A date is locked if it is in ExamDates or if its day is before today by the date
            // service. Only the day part is compared, so a date later on the same day is not
            // locked by the second rule. For example, yesterday at noon is locked and today at
            // 00:00 is not, unless it is in ExamDates.
            return ExamDates.Contains(date) || date.Date < DateTimeService.Now.Date;
        }

        /// <summary>
        /// Only GIA exams can be locked here. Waves 1 and 2 use the main-wave registration
        /// deadline, wave 3 uses the additional-wave deadline, and any other wave or exam type
        /// returns false.
        /// </summary>
        public bool IsExamLocked(ExamInfoEntity exam)
        {
            if (exam.ExamTypeName == ExamType.GIA)
            {
                switch ((Waves)exam.WaveCode)
                {
                    case Waves.Wave1:
                    case Waves.Wave2:
                        return ExamDateLock(exam.Date, ConfigService.LastDateOfRegistrationOnMainWave);
                    case Waves.Wave3:
                        return ExamDateLock(exam.Date, ConfigService.LastDateOfRegistrationOnAdditionalWave);
                }
            }
            return false;
        }

        /// <summary>
        /// If either date is missing, the exam is not locked.
        /// </summary>
        private bool ExamDateLock(DateTime? examDate, DateTime? lockDate)
        {
            if (!examDate.HasValue || !lockDate.HasValue)
            {
                return false;
            }

            // The cutoff takes the exam's year with the configured lock date's month and day, so
            // the year stored in the lock date does not matter. For example, an exam in year Y and
            // a lock date of month 3, day 1 give a cutoff of 1 March of year Y. The exam locks
            // only once today is strictly after that day, so it is still open on the cutoff day
            // itself.
            var y = examDate.Value.Year;
            var m = lockDate.Value.Month;
            var d = lockDate.Value.Day;
            return DateTimeService.Now.Date > new DateTime(y, m, d);
        }

        #region Методы отчисления

        /// <summary>
        /// Each Is… method returns FirstLock of a new checker and each Get… method returns AllLocks
        /// of another new checker. Each call builds a new object, so nothing is cached between
        /// calls.
        /// </summary>
        public LockType IsParticipantLockedToDropout(Guid participantId) => new ToDropout(participantId).FirstLock();

        public LockType GetParticipantLocksToDropout(Guid participantId) => new ToDropout(participantId).AllLocks();

        /// <summary>
        /// Only participants in future seating count here, and the result is copied into a new set
        /// owned by the caller.
        /// </summary>
        public HashSet<Guid> GetParticipantsLockedToDropout()
        {
            var result = new HashSet<Guid>();
            result.UnionWith(RbdParticipants.ParticipantsInFutureSeatingIds());
            return result;
        }
        
        public LockType IsParticipantLockedToDelete(Guid participantId) => new Participants.ToDelete(participantId).FirstLock();

        public LockType GetParticipantLocksToDelete(Guid participantId) => new Participants.ToDelete(participantId).AllLocks();

        /// <summary>
        /// A participant is in the set if they are in seating, have blanks, were exported to a
        /// station or have opus blanks. Opus blanks are queried again here instead of being read
        /// from the preloaded set.
        /// </summary>
        public HashSet<Guid> GetParticipantsLockedToDelete()
        {
            var result = new HashSet<Guid>();
            result.UnionWith(RbdParticipants.ParticipantsInSeatingIds());
            result.UnionWith(RbdParticipants.ParticipantsHasBlanksIds());
            result.UnionWith(RbdParticipants.ParticipantsExportedToPPEIds());
            result.UnionWith(RbdParticipants.ParticipantsHasOpusBlanksIds());
            return result;
        }

        public virtual LockType IsParticipantLockedToChange(Guid participantId) => new Participants.ToChange(participantId).FirstLock();

        public bool IsParticipantLockedToChangeExtraInfo(Guid participantId) => new ToChangeExtraInfo(participantId).FirstLock().AsBool();

        public LockType GetParticipantLocksToChange(Guid participantId) => new Participants.ToChange(participantId).AllLocks();

        /// <summary>
        /// Has the same sources as the delete set except opus blanks.
        /// </summary>
        public HashSet<Guid> GetParticipantsLockedToChange()
        {
            HashSet<Guid> result = new HashSet<Guid>();
            result.UnionWith(RbdParticipants.ParticipantsInSeatingIds());
            result.UnionWith(RbdParticipants.ParticipantsHasBlanksIds());
            result.UnionWith(RbdParticipants.ParticipantsExportedToPPEIds());
            return result;
        }
        
        public LockType IsParticipantExamLocked(Guid participantId, int examId, string examDate) => new ExamsLocked(participantId, examId, examDate).FirstLock();

        #endregion Методы отчисления

        #region Методы предметов участника

        public LockType IsParticipantProfSubjectsLockedToChange(Guid participantId) => new ProfSubjectsToChange(participantId).FirstLock();

        public LockType GetParticipantProfSubjectsLocksToChange(Guid participantId) => new ProfSubjectsToChange(participantId).AllLocks();

        #endregion Методы предметов участника

        #region Методы изменения предметов участника

        public LockType IsParticipantSubjectsLockedToChange(Guid participantId) => new Participants.SubjectsToChange(participantId).FirstLock();

        public LockType GetParticipantSubjectsLocksToChange(Guid participantId) => new Participants.SubjectsToChange(participantId).AllLocks();

        #endregion Методы изменения предметов участника

        #region Методы образовательных организаций

        /// <summary>
        /// The checks run in order and the first match wins, so a school that is both in seating
        /// and exported reports SeatingDelete. Blanks are checked only when ConfigService reports
        /// an MSSQL connection.
        /// </summary>
        public LockType IsSchoolLockedToDelete(Guid schoolId)
        {
            if (RbdSchools.IsSchoolInSeating(schoolId)) return LockType.SeatingDelete;
            if (ConfigService.MssqlConnection)
            {
                if (RbdSchools.IsSchoolHasBlanks(schoolId)) return LockType.HasBlanks;
            }
            if (RbdSchools.IsSchoolExportedToPPE(schoolId)) return LockType.HasPPEs;
            if (RbdParticipantsExamsOnSchool.IsSchoolLockOnExam(schoolId)) return LockType.ParticipantExam;
            return LockType.NotLocked;
        }

        /// <summary>
        /// The set is the union of seating, blanks (only with an MSSQL connection) and station
        /// export. It does not include the participant-exam check used by IsSchoolLockedToDelete.
        /// </summary>
        public HashSet<Guid> GetSchoolsLockedToDelete()
        {
            var ret = new HashSet<Guid>();
            ret.UnionWith(RbdSchools.SchoolsInSeatingIds());
            if(ConfigService.MssqlConnection) ret.UnionWith(RbdSchools.SchoolsHasBlanksIds());
            ret.UnionWith(RbdSchools.SchoolsExportedToPPEIds());
            return ret;
        }

        public LockType IsVirtualSchoolLockedToChange(Guid schoolId)
        {
            return LockType.NotLocked;
        }

        public HashSet<Guid> GetSchoolsLockedToChangeIsVirtual()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            return ret;
        }

        #endregion Методы образовательных организаций

        #region Методы муниципального образования

        /// <summary>
        /// The order is seating, then blanks, then station export; the first match is returned.
        /// </summary>
        public LockType IsGovernmentLockedToDelete(Guid governmentId)
        {
            if (RbdGovernments.IsGovernmentInSeating(governmentId)) return LockType.SeatingDelete;
            if (RbdGovernments.IsGovernmentHasBlanks(governmentId)) return LockType.HasBlanks;
            if (RbdGovernments.IsGovernmentExportedToPPE(governmentId)) return LockType.HasPPEs;
            return LockType.NotLocked;
        }

        public HashSet<Guid> GetGovernmentsLockedToDelete()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdGovernments.GovernmentsInSeatingIds());
            ret.UnionWith(RbdGovernments.GovernmentsHasBlanksIds());
            ret.UnionWith(RbdGovernments.GovernmentsExportedToPPEIds());
            return ret;
        }

        public LockType IsGovernmentLockedToChange(Guid governmentId)
        {
            return LockType.NotLocked;
        }

        public HashSet<Guid> GetGovernmentsLockedToChange()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            return ret;
        }

        #endregion Методы муниципального образования

        #region Методы округа

        /// <summary>
        /// Station export is checked before blanks, so an area with both reports HasPPEs. The
        /// government check uses the opposite order.
        /// </summary>
        public LockType IsAreaLockedToDelete(Guid areaId)
        {
            if (RbdAreas.IsAreaInSeating(areaId)) return LockType.SeatingDelete;
            if (RbdAreas.IsAreaExportedToPPE(areaId)) return LockType.HasPPEs;
            if (RbdAreas.IsAreaHasBlanks(areaId)) return LockType.HasBlanks;
            return LockType.NotLocked;
        }

        public HashSet<Guid> GetAreasLockedToDelete()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdAreas.AreasInSeatingIds());
            ret.UnionWith(RbdAreas.AreasHasBlanksIds());
            ret.UnionWith(RbdAreas.AreasExportedToPPEIds());
            return ret;
        }

        public LockType IsAreaLockedToChange(Guid areaId)
        {
            return LockType.NotLocked;
        }

        public HashSet<Guid> GetAreasLockedToChange()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            return ret;
        }

        #endregion Методы округа

        #region Методы Мест проведения ЕГЭ

        /// <summary>
        /// A place is locked only when it is in seating. The set form returns place DTOs rather
        /// than ids.
        /// </summary>
        public LockType IsPlaceIsLocked(Guid placeId)
        {
            if (RbdcPlaces.IsPlaceInSeating(placeId)) return LockType.SeatingDelete;
            return LockType.NotLocked;
        }

        public HashSet<PlacesDto> GetPlacesLocked()
        {
            HashSet<PlacesDto> ret = new HashSet<PlacesDto>();
            ret.UnionWith(RbdcPlaces.PlacesInSeating());
            return ret;
        }

        #endregion Методы Мест проведения ЕГЭ

        #region Методы аудиторий

        /// <summary>
        /// Checks seating, then station export, then blanks, and returns the first match.
        /// </summary>
        public LockType IsAuditoriumLockedToDelete(Guid auditoriumId)
        {
            if (RbdAuditoriums.IsAuditoriumInSeating(auditoriumId)) return LockType.SeatingDelete;
            if (RbdAuditoriums.IsAuditoriumExportedToPPE(auditoriumId)) return LockType.HasPPEs;
            if (RbdAuditoriums.IsAuditoriumHasBlanks(auditoriumId)) return LockType.HasBlanks;
            return LockType.NotLocked;
        }

        public HashSet<Guid> GetAuditoriumsLockedToDelete()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdAuditoriums.AuditoriumsInSeatingIds());
            ret.UnionWith(RbdAuditoriums.AuditoriumsExportedToPPEIds());
            ret.UnionWith(RbdAuditoriums.AuditoriumsHasBlanksIds());
            return ret;
        }

        /// <summary>
        /// Runs the same three checks in the same order as IsAuditoriumLockedToDelete.
        /// </summary>
        public LockType IsAuditoriumLockedToChangeCodeDirection(Guid auditoriumId)
        {
            if (RbdAuditoriums.IsAuditoriumInSeating(auditoriumId)) return LockType.SeatingDelete;
            if (RbdAuditoriums.IsAuditoriumExportedToPPE(auditoriumId)) return LockType.HasPPEs;
            if (RbdAuditoriums.IsAuditoriumHasBlanks(auditoriumId)) return LockType.HasBlanks;
            return LockType.NotLocked;
        }

        public HashSet<Guid> GetAuditoriumsLockedToChangeCodeDirection()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            // The seating query is called with true here, while the delete set calls it without
            // arguments.
            ret.UnionWith(RbdAuditoriums.AuditoriumsInSeatingIds(true));
            ret.UnionWith(RbdAuditoriums.AuditoriumsExportedToPPEIds());
            ret.UnionWith(RbdAuditoriums.AuditoriumsHasBlanksIds());
            return ret;
        }

        /// <summary>
        /// The single-auditorium check looks only at blanks. The set form below also includes
        /// auditoriums in seating.
        /// </summary>
        public LockType IsAuditoriumLockedToChangeNameLmit(Guid auditoriumId)
        {
            if (RbdAuditoriums.IsAuditoriumHasBlanks(auditoriumId)) return LockType.HasBlanks;
            return LockType.NotLocked;
        }

        public HashSet<Guid> GetAuditoriumsLockedToChangeNameLmit()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdAuditoriums.AuditoriumsInSeatingIds());
            ret.UnionWith(RbdAuditoriums.AuditoriumsHasBlanksIds());
            return ret;
        }

        #endregion Методы аудиторий

        #region Методы ППЭ

        public LockType IsStationLocked(Guid stationId) => new Stations.Locked(stationId).FirstLock();

        public LockType GetStationLocks(Guid stationId) => new Stations.Locked(stationId).AllLocks();

        /// <summary>
        /// The union of stations in seating, with blanks, or exported to a station. It is used for
        /// the LockedStationsIds set.
        /// </summary>
        public HashSet<Guid> GetStationsLockedIds()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdStations.StationsInSeatingIds());
            ret.UnionWith(RbdStations.StationsHasBlanksIds());
            ret.UnionWith(RbdStations.StationsExportedToPPEIds());
            return ret;
        }

        public LockType IsStationLockedToChange(Guid stationId) => new Stations.ToChange(stationId).FirstLock();

        public LockType GetStationLocksToChange(Guid stationId) => new Stations.ToChange(stationId).AllLocks();

        public LockType IsStationCodeLockedToChange(Guid stationId) => new Stations.CodeLockedToChange(stationId).FirstLock();

        public LockType GetStationCodeLocksToChange(Guid stationId) => new CodeLockedToChange(stationId).AllLocks();

        /// <summary>
        /// Code changes are blocked by seating or station export; blanks are not included.
        /// </summary>
        public HashSet<Guid> GetStationsCodeLockedToChangeIds()
        {
            var ret = new HashSet<Guid>();
            ret.UnionWith(RbdStations.StationsInSeatingIds());
            ret.UnionWith(RbdStations.StationsExportedToPPEIds());
            return ret;
        }

        public HashSet<Guid> GetStationsLockedToChange()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdStations.StationsHasBlanksIds());
            return ret;
        }

        #endregion Методы ППЭ

        #region Методы работников ППЭ

        public LockType IsStationWorkerLockedToDelete(Guid workerId) => new StationWorkers.ToDelete(workerId).FirstLock();

        public LockType GetStationWorkerLocksToDelete(Guid workerId) => new StationWorkers.ToDelete(workerId).AllLocks();

        /// <summary>
        /// A worker is in the set if they are in auto seating, exported to a station, have blanks
        /// or have a certificate. The three Get…Ids methods below each return one of these sources
        /// alone.
        /// </summary>
        public HashSet<Guid> GetStationWorkersLockedToDelete()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdStationWorkers.StationWorkersInAutoSeatingIds());
            ret.UnionWith(RbdStationWorkers.StationWorkersExportedToPPEIds());
            ret.UnionWith(RbdStationWorkers.StationWorkersHasBlanksIds());
            ret.UnionWith(RbdStationWorkers.StationWorkersHasCertificateIds());
            return ret;
        }

        public LockType IsStationWorkerLockedToChange(Guid workerId) => new StationWorkers.ToChange(workerId).FirstLock();

        public LockType GetStationWorkerLocksToChange(Guid workerId) => new StationWorkers.ToChange(workerId).AllLocks();

        public HashSet<Guid> GetStationWorkersLockedByHasBlanksIds()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdStationWorkers.StationWorkersHasBlanksIds());
            return ret;
        }

        public HashSet<Guid> GetStationWorkersLockedByHasCertificateIds()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdStationWorkers.StationWorkersHasCertificateIds());
            return ret;
        }

        public HashSet<Guid> GetStationWorkersInExportPpeIds()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdStationWorkers.StationWorkersExportedToPPEIds());
            return ret;
        }

        public HashSet<Guid> GetStationWorkersInSeatingIds()
        {
            HashSet<Guid> ret = new HashSet<Guid>();
            ret.UnionWith(RbdStationWorkers.StationWorkersInAutoSeatingIds());
            return ret;
        }

        public LockType IsStationWorkerSubjectLocked(Guid workerId, int subjectCode) => new StationWorkers.SubjectsToChange(workerId, subjectCode).FirstLock();

        public LockType GetStationWorkerSubjectLocks(Guid workerId, int subjectCode) => new StationWorkers.SubjectsToChange(workerId, subjectCode).AllLocks();

        public LockType IsStationWorkerOnStationLocked(Guid workerId, Guid stationId)
        {
            return LockType.NotLocked;
        }

        #endregion Методы работников ППЭ

        #region Методы экзаменов на аудиториях

        /// <summary>
        /// The seating check asks for every station exam locked by seating on the given date and
        /// then filters by station, without filtering by exam. The export check uses both the
        /// station and the exam id.
        /// </summary>
        public LockType IsStationExamLocked(Guid stationId, int examId, string examdate)
        {
            var seatopDates = RbdStationsExams.FindDtoAllLockedBySeatingOnDate(examdate);
            if (seatopDates.Any(c => c.Station == stationId)) return LockType.SeatingDelete;
            if (RbdStationsExams.IsExportedToPPE(stationId, examId)) return LockType.HasPPEs;
            // Blank-based locks apply only when consolidation is enabled. In that case the same
            // date-wide query is filtered by station again.
            if (ConsolidationConfig.ConsolidationEnabled)
            {
                seatopDates = RbdStationsExams.FindDtoAllLockedByBlanksOnDate(examdate);
                if (seatopDates.Any(c => c.Station == stationId))
                    return LockType.HasBlanks;
            }
            return LockType.NotLocked;
        }

        /// <summary>
        /// Uses the date-less forms of the same queries, so it covers locked station exams across
        /// all dates. Blanks are included only when consolidation is enabled.
        /// </summary>
        public HashSet<StationsExamsDto> GetStationExamsLocked()
        {
            var ret = new HashSet<StationsExamsDto>();
            ret.UnionWith(RbdStationsExams.FindDtoAllLockedBySeatingOnDate());
            ret.UnionWith(RbdStationsExams.FindDtoAllLockedByExportPPE());
            if (ConsolidationConfig.ConsolidationEnabled)
                ret.UnionWith(RbdStationsExams.FindDtoAllLockedByBlanksOnDate());
            return ret;
        }

        #endregion Методы экзаменов на аудиториях

        /// <summary>
        /// Assigns new set instances on each call, so a set obtained from one of these properties
        /// before the call is not updated afterwards. Until this method first runs, every
        /// LockedToDelete property and LockedStationExams is null.
        /// </summary>
        public void FillLocksForDeletions()
        {
            LockedToDeleteAreasIds = new HashSet<Guid>();
            LockedStationsIds = new HashSet<Guid>();
            LockedToDeleteAuditoriumsIds = new HashSet<Guid>();
            LockedToDeleteSchoolsIds = new HashSet<Guid>();
            LockedToDeleteParticipantsIds = new HashSet<Guid>();
            LockedToDeleteStationWorkersIds = new HashSet<Guid>();
            LockedToDeleteGovernmentsIds = new HashSet<Guid>();
            LockedStationExams = new HashSet<StationsExamsDto>();
            LockedToDeleteAreasIds.UnionWith(GetAreasLockedToDelete());
            LockedStationsIds.UnionWith(GetStationsLockedIds());
            LockedToDeleteAuditoriumsIds.UnionWith(GetAuditoriumsLockedToDelete());
            LockedToDeleteSchoolsIds.UnionWith(GetSchoolsLockedToDelete());
            LockedToDeleteParticipantsIds.UnionWith(GetParticipantsLockedToDelete());
            LockedToDeleteStationWorkersIds.UnionWith(GetStationWorkersLockedToDelete());
            LockedToDeleteGovernmentsIds.UnionWith(GetGovernmentsLockedToDelete());
            LockedStationExams.UnionWith(GetStationExamsLocked());
        }

        public HashSet<Guid> LockedToDeleteAreasIds { get; private set; }
        public HashSet<Guid> LockedStationsIds { get; private set; }
        public HashSet<Guid> LockedToDeleteAuditoriumsIds { get; private set; }
        public HashSet<Guid> LockedToDeleteSchoolsIds { get; private set; }
        public HashSet<Guid> LockedToDeleteParticipantsIds { get; private set; }
        public HashSet<Guid> LockedToDeleteStationWorkersIds { get; private set; }
        public HashSet<Guid> LockedToDeleteGovernmentsIds { get; private set; }
        public HashSet<StationsExamsDto> LockedStationExams { get; private set; }
        /// <summary>
        /// Supplies "today" to IsDateLocked and ExamDateLock in place of the system clock.
        /// </summary>
        protected static IDateTimeService DateTimeService => WinsdorContainer.GetContainer.Resolve<IDateTimeService>();

        /// <summary>
        /// Reflects the state at the last PreLoad, so new opus blanks are not seen until Clear is
        /// called.
        /// </summary>
        public bool IsParticipantHasOpusBlanks(Guid participantId)
        {
            return _participantHasOpusBlanks.Contains(participantId);
        }
    }
}
