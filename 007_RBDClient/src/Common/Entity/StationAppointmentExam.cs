/*
 * Holds one exam's appointment to a station: the seat count, whether it is chosen, and the
 * delivery technologies as one flag set, with subject data looked up from DatExams by ExamGlobalId
 * on every read. The Choose and Places setters keep each other consistent, and the technology
 * booleans are views over the single Technologies field. Change tracking snapshots GetHashCode in
 * InitHashCode and compares it later, so InitHashCode must be called once the record is loaded.
 */
using System;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Common.Enums;
using System.Runtime.CompilerServices;

namespace RBD.Client.Common.Entity
{
    public class StationAppointmentExam : IEquatable<StationAppointmentExam>
    {
        /// <summary>
        /// Never holds zero, because the Places setter stores zero as null.
        /// </summary>
        private int? places;
        private bool _choose;
        /// <summary>
        /// Подавало ли заявление ОУ
        /// </summary>
        private bool _hasWorker;

        /// <summary>
        /// Creates a new, unchosen record with no seats and no technologies, marked as not coming
        /// from the database.
        /// </summary>
        public StationAppointmentExam(int examId)
        {
            ExamGlobalId = examId;
            IsOldRecord = false;
            _hasWorker = false;
        }

        /// <summary>
        /// Builds a record loaded from the database; it is always chosen, and Technologies is
        /// assigned after Choose so the loaded flags are kept. A hasWorker of 1 maps to true, any
        /// other value to false.
        /// </summary>
        public StationAppointmentExam(int examGlobalId, int? placeCount, int participantCount, int hasWorker, ExamTechnology flagTechnologies, bool lockBySeat, bool isMixedLingvo)
        {
            ExamGlobalId = examGlobalId;
            Places = placeCount;
            Choose = true;
            IsOldRecord = true;
            _hasWorker = hasWorker == 1;
            ParticipantsApplied = participantCount;
            Technologies = flagTechnologies;
            LockBySeat = lockBySeat;
            IsMixedLingvo = isMixedLingvo;
        }

        /// <summary>
        /// Подавало ли заявление ОУ
        /// </summary>
        public bool HasWorker
        {
            get { return _hasWorker; }
            set { _hasWorker = value; }
        }

        /// <summary>
        /// Есть ли блокировки по связанным станциям
        /// </summary>
        public bool HasLocks
        {
            // True when a worker has applied, any participant is applied, or the exam is locked by
            // seats.
            get { return _hasWorker || ParticipantsApplied > 0 || LockBySeat; }
        }

        public bool Choose
        {
            get { return _choose; }
            set
            {
                _choose = value;
                // Unchoosing wipes every technology flag, but Places is left as it was.
                if(!_choose)
                    Technologies = ExamTechnology.None;
            }
        }

        public int? Places
        {
            get { return places; }
            set
            {
                // Zero counts as no seats: Places = 0 stores null and leaves Choose alone, while
                // Places = 5 stores 5 and forces Choose to true.
                places = value != 0 ? value : null;
                if (places.HasValue)
                    Choose = true;
            }
        }

        public StationAppointmentEntity Station { get; set; }

        public void InitHashCode()
        {
            Hash = GetHashCode();
        }

        public int ParticipantsApplied { get; set; }

        public bool LockBySeat { get; set; }

        public bool IsMixedLingvo { get; set; }

        public int ExamGlobalId { get; set; }

        public string SubjectName
        {
            get
            {
                // Argument {2} sits before the bracketed test type, so a mixed exam reads as the
                // subject name, a space, "смешанный " and then the test type name in brackets.
                return String.Format("{0} {2}({1})",
                DatExams.Find(ExamGlobalId).SubjectCode.SubjectCodeName, TestTypeName, IsMixedLingvo ? "смешанный " : string.Empty);
            }
        }

        public string TestTypeName
        {
            get { return TestTypeCode.GetDescription(); }
        }

        public TestTypeCode TestTypeCode
        {
            get { return (TestTypeCode)DatExams.Find(ExamGlobalId).TestTypeCode; }
        }

        public int SubjectCode
        {
            get { return DatExams.Find(ExamGlobalId).SubjectCode.SubjectCode; }
        }

        /// <summary>
        /// Запись взята из базы (была первоначально)
        /// </summary>
        public bool IsOldRecord { get; private set; }

        private int Hash { get; set; }

        // В случае, когда есть изменения что-то в записи
        public bool HasChange
        {
            // If InitHashCode was never called the snapshot is 0, so the record reports a change
            // unless its current hash is also 0.
            get { return Hash != GetHashCode(); }
        }

        public ExamTechnology Technologies { get; set; }

        public string TechnologyNames { get { return Technologies.GetDescription(); } }

        /// <summary>
        /// Сканирование с использованием оборудования ППЭ.
        /// </summary>
        public bool ScanInStation
        {
            get { return Technologies.ContainsFlag(ExamTechnology.ScanInPpe); }
            set { Technologies = value ? Technologies | ExamTechnology.ScanInPpe : Technologies & ~ExamTechnology.ScanInPpe; }
        }

        /// <summary>
        /// Печать КИМ на станции.
        /// </summary>
        public bool PrintEvvetia
        {
            // Voice subjects report true even without the flag, so clearing PrintEvvetia through
            // the setter does not make the getter false for them.
            get { return Technologies.ContainsFlag(ExamTechnology.PrintEvvetia) || DatSubjectsExtensions.VoiceSubjectCodes.Contains(SubjectCode); }
            set { Technologies = value ? Technologies | ExamTechnology.PrintEvvetia : Technologies & ~ExamTechnology.PrintEvvetia; }
        }

        /// <summary>
        /// Стандартный способ.
        /// </summary>
        public bool StandardTechnology
        {
            get { return Technologies.ContainsFlag(ExamTechnology.Standard); }
            set { Technologies = value ? Technologies | ExamTechnology.Standard : Technologies & ~ExamTechnology.Standard; }
        }

        /// <summary>
        /// Признак, что технологии не выбраны
        /// </summary>
        public bool NotChooseTechnology { get { return !VoiceTechnology && !StandardTechnology && !PrintEvvetia; } }

        /// <summary>
        /// Проверка устной ОГЭ (Иностранные языки, русский язык)
        /// </summary>
        public bool VoiceTechnology { get { return DatSubjectsExtensions.VoiceSubjectCodes.Contains(SubjectCode); } }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact type, so an instance of a subclass never equals a
            // StationAppointmentExam through this overload.
            if (obj.GetType() != typeof(StationAppointmentExam)) return false;
            return Equals((StationAppointmentExam)obj);
        }

        public bool Equals(StationAppointmentExam other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Equality covers choice, seats, exam, applied count and technologies; HasWorker,
            // LockBySeat and IsMixedLingvo play no part.
            return other.Choose.Equals(Choose) && other.Places.Equals(Places)
                && other.ExamGlobalId == ExamGlobalId && other.ParticipantsApplied == ParticipantsApplied
                && other.Technologies == Technologies ;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The result is built from mutable state and changes whenever any of these values
                // changes, which is what HasChange detects; a null Places hashes the same as 0.
                var result = 397 ^ Choose.GetHashCode();
                result = (result * 397) ^ (Places.HasValue ? Places.Value : 0);
                result = (result * 397) ^ ExamGlobalId;
                result = (result * 397) ^ ParticipantsApplied;
                result = (result * 397) ^ (int)Technologies;
                // The station's tmp_Technologies is mixed in only when Station is set, so a change
                // there also marks this exam as changed.
                if (Station != null)
                    result = (result * 397) ^ Station.tmp_Technologies.GetHashCode();
                return result;
            }
        }
    }
}
