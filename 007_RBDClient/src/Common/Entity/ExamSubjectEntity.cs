/*
 * Holds one exam-subject row tied to a participant, a worker and a station. It keeps the exam date
 * as text and turns it into a DateTime only when asked. Equality covers the date text, subject
 * name, ExamID, participant, worker and station, so rows can be compared or deduplicated by value.
 */
using System;

namespace RBD.Client.Common.Entity
{
    public class ExamSubjectEntity : IEquatable<ExamSubjectEntity>
    {
        /// <summary>
        /// Строковое представление даты 
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Имя предмета
        /// </summary>
        public string SubjectName { get; set; }
        
        /// <summary>
        /// ID группы по дистрибуции в разрезе время-предмет
        /// </summary>
        public int ExamID { get; set; }
        /// <summary>
        /// Guid пункта проведения для конкретного экзамена
        /// </summary>
        public Guid StationExam { get; set; }

        /// <summary>
        /// Дата экзамена в формате DateTime
        /// </summary>
        public DateTime Date
        {
            // Parses ExamDate on first access and caches the result in _date. If ExamDate is null
            // or unparsable, the exception is swallowed and DateTime.MinValue is returned. Because
            // MinValue is also the "not yet parsed" marker, the parse is tried again on every
            // later read.
            get
            {
                if (_date == DateTime.MinValue)
                {
                    try
                    {
                        _date = DateTime.Parse(ExamDate);
                    }
                    catch (Exception)
                    { }
                }

                return _date;
            }
        }

        /// <summary>
        /// Guid Пункта проведения
        /// </summary>
        public Guid Station { get; set; }

        /// <summary>
        /// Guid участника
        /// </summary>
        public Guid Participant { get; set; }

        /// <summary>
        /// Guid организатора
        /// </summary>
        public Guid Worker { get; set; }

        #region IEquatable<ExamSubjectEntity> Members

        /// <summary>
        /// ExamDate is compared as text, so two spellings of the same date are not equal.
        /// StationExam and the derived Date are not part of equality.
        /// </summary>
        public bool Equals(ExamSubjectEntity obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj.ExamDate, ExamDate) 
                && Equals(obj.SubjectName, SubjectName)
                && obj.ExamID == ExamID
                && Equals(obj.Participant, Participant)
                && Equals(obj.Worker, Worker)
                && Equals(obj.Station, Station);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(ExamSubjectEntity)) return false;
            return Equals((ExamSubjectEntity)obj);
        }

        /// <summary>
        /// Uses the same six fields as Equals, mixed by multiply-by-397 and XOR, so equal rows
        /// always get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int result = (ExamDate != null ? ExamDate.GetHashCode() : 0);
            result = (result * 397) ^ (SubjectName != null ? SubjectName.GetHashCode() : 0);
            result = (result * 397) ^ ExamID;
            result = (result * 397) ^ Participant.GetHashCode();
            result = (result * 397) ^ Worker.GetHashCode();
            result = (result * 397) ^ Station.GetHashCode();
            return result;
        }
        #endregion

        /// <summary>
        /// MinValue doubles as the "not parsed yet" marker read by Date.
        /// </summary>
        private DateTime _date = DateTime.MinValue;
    }
}
