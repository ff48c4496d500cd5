/*
 * Holds one row of a participant distribution: a school, a class, a count and a station, tied to
 * an exam by ExamGlobalID. The school and station fields are plain settable data, while the exam
 * date and subject values are looked up through Domain.DatExams.Find when read. Equals and
 * GetHashCode cover the identifying fields but not Key, so two rows with the same data compare
 * equal even though each instance has its own Key.
 */
using System;
using RBD.Common.Extensions;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Entity for distribution Participant By Class
    /// </summary>
    public class ClassDistributionEntity : IEquatable<ClassDistributionEntity>
    {
        /// <summary>
        /// Each new instance gets a fresh Key, which Equals and GetHashCode both ignore.
        /// </summary>
        public ClassDistributionEntity()
        {
            Key = Guid.NewGuid();
        }

        /// <summary>
        /// Unique key of the entity
        /// </summary>
        public Guid Key { get; private set; }

        public Guid SchoolID { get; set; }
        public int SchoolCode { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// Joins code and short name with a hyphen: SchoolCode 15 and ShortName "A" give "15-A",
        /// while a null or empty ShortName gives just "15".
        /// </summary>
        public string SchoolCodeName
        {
            get
            {
                if (string.IsNullOrEmpty(ShortName))
                    return SchoolCode.ToString();
                return string.Format("{0}-{1}", SchoolCode, ShortName);
            }
        }
        public string Class { get; set; }
        public int pCount { get; set; }
        public Guid StationID { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public int ExamGlobalID { get; set; }
        /// <summary>
        /// Дата экзамена
        /// </summary>
        string examDate = null;
        /// <summary>
        /// The exam is looked up only while examDate is null; if the stored date does not parse,
        /// examDate stays null, so every later read repeats the lookup and again returns null.
        /// </summary>
        public string ExamDate
        {
            get
            {
                if (examDate != null)
                    return examDate;
                Domain.DatExams exam = Domain.DatExams.Find(ExamGlobalID);
                DateTime eTime;
                if (DateTime.TryParse(exam.ExamDate, out eTime))
                {
                    examDate = eTime.ToShortDate();
                }
                return examDate;
            }
        }
        /// <summary>
        /// Unlike ExamDate, these three properties are not cached, so each read calls DatExams.Find
        /// again.
        /// </summary>
        public int SubjectCode
        {
            get { return RBD.Client.Domain.DatExams.Find(ExamGlobalID).SubjectCode.SubjectCode; }
        }
        public string SubjectName
        {
            get { return RBD.Client.Domain.DatExams.Find(ExamGlobalID).SubjectCode.SubjectName; }
        }
        public string SubjName
        {
            get { return RBD.Client.Domain.DatExams.Find(ExamGlobalID).SubjectCode.SubjectCodeName; }
        }

        #region IEquatable<ClassDistributionEntity> Members

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // An exact type check, so an instance of a derived type never equals a
            // ClassDistributionEntity.
            if (obj.GetType() != typeof(ClassDistributionEntity))
            {
                return false;
            }
            return Equals((ClassDistributionEntity)obj);
        }

        public bool Equals(ClassDistributionEntity other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // The cached examDate is left out: ExamGlobalID decides it, and reading ExamDate must
            // not change equality.
            return other.SchoolID.Equals(SchoolID) && Equals(other.Class, Class) && other.pCount == pCount && other.StationID.Equals(StationID) && other.ExamGlobalID == ExamGlobalID;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The cached examDate is not hashed, so reading ExamDate keeps an instance
                // findable in a hash set.
                int result = SchoolID.GetHashCode();
                // Multiplying by 397 before each XOR makes the result depend on field order; a
                // null Class contributes 0.
                result = (result * 397) ^ (Class != null ? Class.GetHashCode() : 0);
                result = (result * 397) ^ pCount;
                result = (result * 397) ^ StationID.GetHashCode();
                result = (result * 397) ^ ExamGlobalID;
                return result;
            }
        }
        #endregion
    }
}
