using System;
using RBD.Common.Extensions;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// A participant's placement on a station for one exam; equality ignores the exam and the codes
    /// and names.
    /// </summary>
    public class ParticipantDistributionEntity : IEquatable<ParticipantDistributionEntity>
    {
        /// <summary>
        /// Ид учебного заведения
        /// </summary>
        public Guid SchoolID { get; set; }
        /// <summary>
        /// Код учебного заведения
        /// </summary>
        public int SchoolCode { get; set; }
        /// <summary>
        /// Короткое название учабного заведения
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// Класс
        /// </summary>
        public string Class { get; set; }
        /// <summary>
        /// Код учебного заведения и короткое название
        /// </summary>
        public string SchoolCodeName
        {
            // With no short name only the code is shown, for example 105 gives "105" rather than
            // "105-".
            get
            {
                if (string.IsNullOrEmpty(ShortName))
                    return SchoolCode.ToString();
                return string.Format("{0}-{1}", SchoolCode, ShortName);
            }
        }
        /// <summary>
        /// Регистрация участника
        /// </summary>
        public Guid ParticipantID { get; set; }
        /// <summary>
        /// Код участника
        /// </summary>
        public string ParticipantCode { get; set; }
        /// <summary>
        /// Write-only parts of the name; read only through ParticipantFIO.
        /// </summary>
        public string Surname { private get; set; }
        public string Name { private get; set; }
        public string SecondName { private get; set; }
        /// <summary>
        /// Ид пункта проведения экзаменов
        /// </summary>
        public Guid StationID { get; set; }
        /// <summary>
        /// Код пункта проведения экзамена
        /// </summary>
        public int StationCode { get; set; }
        /// <summary>
        /// Имя пункта проведения экзамена
        /// </summary>
        public string StationName { get; set; }
        /// <summary>
        /// Экзамен, глобальный ИД
        /// </summary>
        public int ExamGlobalID { get; set; }
        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string ExamDate
        {
            // Each read looks up the exam again, and the result of Find is not null-checked.
            get { return RBD.Client.Domain.DatExams.Find(ExamGlobalID).ExamDateParsed; }
        }
        /// <summary>
        /// Код предмета
        /// </summary>
        public int SubjectCode
        {
            get { return RBD.Client.Domain.DatExams.Find(ExamGlobalID).SubjectCode.SubjectCode; }
        }
        /// <summary>
        /// Название предмета
        /// </summary>
        public string SubjectName
        {
            get { return RBD.Client.Domain.DatExams.Find(ExamGlobalID).SubjectCode.SubjectName; }
        }
        /// <summary>
        /// ФИО
        /// </summary>
        public string ParticipantFIO
        {
            // Missing parts leave extra spaces, for example "Smith  " when Name and SecondName are
            // null.
            get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); }
        }
        /// <summary>
        /// Код и имя предмета
        /// </summary>
        public string SubjName
        {
            // Example: code 2 named Physics gives "2-Physics".
            get { return string.Format("{0}-{1}", SubjectCode, SubjectName); }
        }

        #region IEquatable<ParticipantDistributionEntity> Members

        public bool Equals(ParticipantDistributionEntity obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj.SchoolID, SchoolID)
                && Equals(obj.ParticipantID, ParticipantID)
                && Equals(obj.Class, Class)
                && Equals(obj.StationID, StationID);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(ParticipantDistributionEntity)) return false;
            return Equals((ParticipantDistributionEntity)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = SchoolID.GetHashCode();
                result = (result * 397) ^ ParticipantID.GetHashCode();
                result = (result * 397) ^ (Class != null ? Class.GetHashCode() : 0);
                result = (result * 397) ^ StationID.GetHashCode();

                return result;
            }
        }

        #endregion
    }
}
