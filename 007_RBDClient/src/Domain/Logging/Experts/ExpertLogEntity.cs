using System.ComponentModel;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Logging.Experts
{
    /// <summary>
    /// Запись лога для Эксперта
    /// </summary>
    public class ExpertLogEntity : BaseLogEntity
    {
        /// <summary>
        /// Название типа документа
        /// </summary>
        [Description("Тип документа")]
        public string DocumentTypeName { get; set; }

        /// <summary>
        /// Код эксперта
        /// </summary>
        [Description("Код")]
        public int ExpertCode { get; set; }

        /// <summary>
        /// Фамилия эксперта
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Имя эксперта
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Отчество эксперта
        /// </summary>
        public string SecondName { get; set; }

        /// <summary>
        /// Полное ФИО
        /// </summary>
        [Description("ФИО")]
        public string Fio => FioExtensions.GetFullName(Surname, Name, SecondName);

        /// <summary>
        /// Серия документа
        /// </summary>
        public string DocumentSeries { get; set; }

        /// <summary>
        /// Номер документа
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Серия и номер документа объединенные
        /// </summary>
        [Description("Документ")]
        public string Document => DocumentExtensions.GetDocumentName(DocumentSeries, DocumentNumber);

        /// <summary>
        /// Название ученой степени
        /// </summary>
        [Description("Ученая степень")]
        public string EduKindName { get; set; }

        /// <summary>
        /// Должность
        /// </summary>
        [Description("Должность")]
        public string Positions { get; set; }

        /// <summary>
        /// Принимал участие в ГИА прошлых лет
        /// </summary>
        [Description("Принимал участие в ГИА прошлых лет")]
        public bool ThirdVerifyAcc { get; set; }

        /// <summary>
        /// Привлекается на рассмотрение апелляций
        /// </summary>
        [Description("Привлекается на рассмотрение апелляций")]
        public bool InConflictCommission { get; set; }

        /// <summary>
        /// Квалификация
        /// </summary>
        [Description("Квалификация")]
        public string Qualification { get; set; }

        /// <summary>
        /// Пол
        /// </summary>
        [Description("Пол")]
        public Gender Gender => ((Sex ?? false) ? Gender.Male : Gender.Female);

        /// <summary>
        /// Пол (лог Эксперта)
        /// </summary>
        public bool? Sex { get; set; }

        /// <summary>
        /// Год рождения
        /// </summary>
        [Description("Год рождения")]
        public string BirthYear { get; set; }

        /// <summary>
        /// Основное место работы
        /// </summary>
        [Description("Основное место работы")]
        public string NotSchoolJob { get; set; }

        /// <summary>
        /// МСУ
        /// </summary>
        [Description("МСУ")]
        public string GovernmentName { get; set; }

        /// <summary>
        /// ОО
        /// </summary>
        [Description("ОО")]
        public string SchoolName { get; set; }

        /// <summary>
        /// Принимал участие в ЕГЭ прошлых лет
        /// </summary>
        [Description("Принимал участие в ЕГЭ прошлых лет")]
        public int PrecedingYear { get; set; }

        /// <summary>
        /// Стаж работы
        /// </summary>
        [Description("Стаж работы")]
        public int Seniority { get; set; }

        /// <summary>
        /// Уровень профессионального образования
        /// </summary>
        [Description("Уровень профессионального образования")]
        public string EduTypeName { get; set; }
    }
}
