using System;

namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// Представляет собой результат выборки для формы работающих в ППЭ(квалификация)
    /// </summary>
    public class SWorkerCertControlItem
    {
        /// <summary>
        /// ID области
        /// </summary>
        public Guid? GovernmentId { get; set; }

        /// <summary>
        /// Код области
        /// </summary>
        public int GovernmentCode { get; set; }

        /// <summary>
        /// Наименование области
        /// </summary>
        public string GovernmentName { get; set; }

        /// <summary>
        /// Гуид работника ППЭ
        /// </summary>
        public Guid StationWorkerId { get; set; }

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public int? StationWorkerCode { get; set; }

        /// <summary>
        /// Фамилия в паспорте
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Имя в паспорте
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Отчество в паспорте
        /// </summary>
        public string SecondName { get; set; }

        /// <summary>
        /// Серия документа
        /// </summary>
        public string DocumentSeries { get; set; }

        /// <summary>
        /// Номер документа
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Группировки количества проверок на ПК по категориям за время работы в ППЭ
        /// </summary>
        public int printkim { get; set; }

        /// <summary>
        /// Группировки количества проверок на звук по категориям за время работы в ППЭ
        /// </summary>
        public int voice { get; set; }

        /// <summary>
        /// Группировки количества проверок со сканом по категориям за время работы в ППЭ
        /// </summary>
        public int skan { get; set; }

        /// <summary>
        /// Статус сертификата(пригоден, непригоден, непригоден неверные данные)
        /// </summary>
        public int CertificateStatusID { get; set; }

        /// <summary>
        /// Наименование статуса
        /// </summary>
        public string CertificateStatusName { get; set; }

        /// <summary>
        /// Регистрационный номер
        /// </summary>
        public string CertificateRegNumber { get; set; }

        /// <summary>
        /// Фамилия и Имя и Отчество
        /// </summary>
        public string FIO { get { return Surname + " " + Name + (!string.IsNullOrEmpty(SecondName) ? (" " + SecondName) : string.Empty); } }

        /// <summary>
        /// Серия и номер
        /// </summary>
        public string Doc
        {
            get
            {
                // Series "45" and number "123" give "45-123"; a number alone gives "-123", as Trim
                // removes only spaces.
                return ((!string.IsNullOrEmpty(DocumentSeries) ? DocumentSeries : string.Empty) +
                       (!string.IsNullOrEmpty(DocumentNumber) ? "-" + DocumentNumber : string.Empty)).Trim();
            }
        }

        /// <summary>
        /// Перечень экзаменов, в котором был задействован назначенный организатор
        /// </summary>
        public string Exams { get; set; }

        /// <summary>
        /// Заголовок группы по месту работы
        /// </summary>
        public string SchoolGroupHeader
        {
            // Only a missing SchoolCode moves a worker to the other-jobs group; a code with no
            // name still counts as a school.
            get { return SchoolCode.HasValue ? SchoolName : "Прочие места работы (не ОО)"; }
        }

        /// <summary>
        /// Группировка по месту работы
        /// </summary>
        public string SchoolGroup
        {
            // The same sort trick as ExpertItem: "!!!!!" sorts before "99999", so non-school
            // workers come last.
            get { return SchoolCode.HasValue ? ("!!!!!" + SchoolCode + " - " + SchoolName) : "99999"; }
        }

        /// <summary>
        /// Код ОО по основному месту работы
        /// </summary>
        public int? SchoolCode { get; set; }

        /// <summary>
        /// Наименование ОО
        /// </summary>
        public string SchoolName { get; set; }

        /// <summary>
        /// Прочее основное место работы (не ОО)
        /// </summary>
        public string NotSchoolJob { get; set; }

        /// <summary>
        /// Место работы
        /// </summary>
        public string WorkerJob
        {
            // Without a school code the free-text NotSchoolJob is shown, which may be null.
            get { return SchoolCode.HasValue ? SchoolCode.Value + " - " + SchoolName : NotSchoolJob; }
        }

        /// <summary>
        /// Должность
        /// </summary>
        public string SchoolPosition { get; set; }

        /// <summary>
        /// Линк на Основное место работы
        /// </summary>
        public string LinkToStation { get; set; }

        /// <summary>
        /// Предметы
        /// На каждый предмет назначен хотя бы 1 раз
        /// </summary>
        public string Subjects { get; set; }

        /// <summary>
        /// Дата назначения в последний ППЭ
        /// </summary>
        public DateTime AppointDate { get; set; }
    }
}
