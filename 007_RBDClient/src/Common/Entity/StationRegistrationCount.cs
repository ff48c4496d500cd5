namespace RBD.Client.Common.Entity
{
    using System;

    using RBD.Client.Domain;

    /// <summary>
    /// Сущность для распределения регистрации ППЭ по школам
    /// </summary>
    public class StationRegistrationCount
    {
        /// <summary>
        /// Gets or sets Идентификатор ППЭ
        /// </summary>
        public Guid StationID { get; set; }

        /// <summary>
        /// Gets or sets Код предмета (ЕГЭ)
        /// </summary>
        public int ExamGlobalID { get; set; }

        /// <summary>
        /// Gets or sets Количество участников одной школы
        /// </summary>
        public int RegistrationCount { get; set; }

        /// <summary>
        /// Gets or sets Код МСУ 
        /// </summary>
        public int GovernmentCode { get; set; }

        /// <summary>
        /// Gets or sets Код школы
        /// </summary>
        public int SchoolCode { get; set; }

        /// <summary>
        /// Gets or sets Короткое наименование школы
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// Gets Экспорт в словокое представление
        /// </summary>
        /// <returns>Наименование</returns>
        public override string ToString()
        {
            // Assumes DatExams.Find always returns an exam for ExamGlobalID; the result is
            // dereferenced without any check.
            var subject = DatExams.Find(ExamGlobalID).SubjectCode.SubjectName;
            // Produces text like "Математика (12)", where the number is the registration count.
            return string.Format("{0} ({1})", subject, RegistrationCount);
        }

        /// <summary>
        /// Представление для комментарии регистрирования ФБД
        /// </summary>
        /// <returns>Представление</returns>
        public string RegistrationSchoolCountText()
        {
            // A missing short name falls back to the generic label "ОО", so the line stays
            // readable.
            var shortName = string.IsNullOrEmpty(ShortName) ? "ОО" : ShortName;
            // Example: government 5, school 123, count 7 gives "5 МСУ – 123 ОО (7)" when the
            // school has no short name.
            return string.Format("{0} МСУ – {1} {2} ({3})", GovernmentCode, SchoolCode, shortName, RegistrationCount);
        }
    }
}
