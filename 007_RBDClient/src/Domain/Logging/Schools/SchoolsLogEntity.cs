using System.ComponentModel;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Logging.Schools
{
    /// <summary>
    /// Доменный класс ОО
    /// из архива
    /// </summary>
    public class SchoolsLogEntity : BaseLogEntity
    {
        /// <summary>
        /// МСУ
        /// </summary>
        [Description("МСУ")]
        public string GovernmentName { get; set; }

        /// <summary>
        /// Код ОО
        /// </summary>
        [Description("Код ОО")]
        public int SchoolCode { get; set; }

        /// <summary>
        /// Полное наименование ОО
        /// </summary>
        [Description("Полное наименование ОО")]
        public string SchoolName { get; set; }

        /// <summary>
        /// Вид ОО
        /// </summary>
        [Description("Вид ОО")]
        public string SchoolKindName { get; set; }

        /// <summary>
        /// Тип собстевнности ОО
        /// </summary>
        [Description("Тип собстевнности ОО")]
        public string SchoolPropertyName { get; set; }

        /// <summary>
        /// АТЕ
        /// </summary>
        [Description("АТЕ")]
        public string AreaName { get; set; }

        /// <summary>
        /// Тип населенного пункта
        /// </summary>
        [Description("Тип населенного пункта")]
        public string TownTypeName { get; set; }

        /// <summary>
        /// Юридический адрес ОО
        /// </summary>
        [Description("Юридический адрес ОО")]
        public string LawAddress { get; set; }

        /// <summary>
        /// Фактический адрес ОО
        /// </summary>
        [Description("Фактический адрес ОО")]
        public string Address { get; set; }

        /// <summary>
        /// Должность руководителя ОО
        /// </summary>
        [Description("Должность руководителя ОО")]
        public string DPosition { get; set; }

        /// <summary>
        /// ФИО ответственного за ЕГЭ
        /// </summary>
        [Description("ФИО ответственного за ЕГЭ")]
        public string Fio { get; set; }

        /// <summary>
        /// Телефоны
        /// </summary>
        [Description("Телефоны")]
        public string Phones { get; set; }

        /// <summary>
        /// Факсы
        /// </summary>
        [Description("Факсы")]
        public string Faxs { get; set; }

        /// <summary>
        /// E-mail
        /// </summary>
        [Description("E-mail")]
        public string Mails { get; set; }

        /// <summary>
        /// Обучающиеся в выпускных классах
        /// </summary>
        [Description("Обучающиеся в выпускных классах")]
        public int People11 { get; set; }

        /// <summary>
        /// Обучающиеся в предвыпускных классах
        /// </summary>
        [Description("Обучающиеся в предвыпускных классах")]
        public int People9 { get; set; }

        /// <summary>
        /// ФИО руководителя ОО
        /// </summary>
        [Description("ФИО руководителя ОО")]
        public string ChargeFio { get; set; }

        /// <summary>
        /// Адрес WWW-сайта
        /// </summary>
        [Description("Адрес WWW-сайта")]
        public string Www { get; set; }

        /// <summary>
        /// Номер лицензии
        /// </summary>
        [Description("Номер лицензии")]
        public string LicNum { get; set; }

        /// <summary>
        /// Номер лицензии
        /// </summary>
        [Description("Номер лицензии")]
        public string LicRegNo { get; set; }

        /// <summary>
        /// Дата выдачи лицензии
        /// </summary>
        [Description("Дата выдачи лицензии")]
        public string LicIssueDate { get; set; }

        /// <summary>
        /// Дата окончания лицензии
        /// </summary>
        [Description("Дата окончания лицензии")]
        public string LicFinishingDate { get; set; }

        /// <summary>
        /// Номер свидетельства
        /// </summary>
        [Description("Номер свидетельства")]
        public string AccCertNum { get; set; }

        /// <summary>
        /// Номер свидетельства о гос. аккредитации
        /// </summary>
        [Description("Номер свидетельства о гос. аккредитации")]
        public string AccCertRegNo { get; set; }

        /// <summary>
        /// Дата выдачи свидетельства о гос. аккредитации
        /// </summary>
        [Description("Дата выдачи свидетельства о гос. аккредитации")]
        public string AccCertIssueDate { get; set; }

        /// <summary>
        /// Дата окончания действия свидетельства о гос. аккредитации
        /// </summary>
        [Description("Дата окончания действия свидетельства о гос. аккредитации")]
        public string AccCertFinishingDate { get; set; }

        /// <summary>
        /// Виртуальное ОО
        /// </summary>
        [Description("Виртуальное ОО")]
        public bool IsVirtualSchool { get; set; }

        /// <summary>
        /// Признак удаления
        /// </summary>
        [Description("Признак удаления")]
        public DeleteType DeleteType { get; set; }

        /// <summary>
        /// Расположено в ТОМ
        /// </summary>
        [Description("Расположено в ТОМ")]
        public bool IsTom { get; set; }

        /// <summary>
        /// Сокращенное наименование
        /// </summary>
        [Description("Сокращенное наименование")]
        public string ShortName { get; set; }

        /// <summary>
        /// Район
        /// </summary>
        [Description("Район")]
        public string TownshipName { get; set; }

        /// <summary>
        /// Признаки ОО
        /// </summary>
        [Description("Признаки ОО")]
        public SchoolFlags SchoolFlags { get; set; }
    }
}
