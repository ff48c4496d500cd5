/*
 * Holds one row of a station worker's change history. Raw name parts, document parts and the Sex
 * flag are stored as set, and Fio, Document and Gender are computed from them on each read.
 * Description attributes give shown properties their Russian captions.
 */
using System.ComponentModel;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Logging.Workers
{
    public class WorkerLogEntity : BaseLogEntity
    {
        [Description("Тип документа")]
        public string DocumentTypeName { get; set; }

        [Description("Код")]
        public int StationWorkerCode { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        [Description("ФИО")]
        public string Fio => FioExtensions.GetFullName(Surname,Name,SecondName);
        public string DocumentSeries { get; set; }
        public string DocumentNumber { get; set; }
        [Description("Документ")]
        public string Document => DocumentExtensions.GetDocumentName(DocumentSeries, DocumentNumber);
        [Description("Пол")]
        public Gender Gender => Sex == true ? Gender.Male : Gender.Female;
        public bool? Sex { get; set; }
        [Description("Год рождения")]
        public int BirthYear { get; set; }
        [Description("Должность по основному месту работы")]
        public string SchoolPosition { get; set; }
        [Description("Основное место работы")]
        public string NotSchoolJob { get; set; }
        [Description("Признак удаления")]
        public DeleteType DeleteType { get; set; }
        [Description("МСУ")]
        public string GovernmentName { get; set; }
        [Description("ОО")]
        public string SchoolName { get; set; }
        [Description("Возможная должность в ППЭ")]
        public string SWorkerPositionName { get; set; }
        /// <summary>
        /// Nullable, as is Seniority, so a missing value stays null rather than becoming zero.
        /// </summary>
        [Description("Участвовал в ЕГЭ ранее")]
        public int? PrecedingYear { get; set; }
        [Description("Стаж работы")]
        public int? Seniority { get; set; }
        [Description("Уровень образования")]
        public string EduTypeName { get; set; }
        [Description("Квалификация")]
        public string SWorkerCategory { get; set; }
        [Description("Телефоны")]
        public string Phones { get; set; }
        [Description("Адреса электронной почты")]
        public string Mails { get; set; }
    }
}
