using System;

namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// A school attached to a station. ExamGlobalId and StationId tie it to the matching exam-day
    /// station item.
    /// </summary>
    public class StationsReportSchoolsItem
    {
        public int ExamGlobalId { get; set; }
        /// <summary>
        /// Идентификатор ППЭ из редактируемого справочника
        /// </summary>
        public Guid StationId { get; set; }
        /// <summary>
        /// Идентификатор учреждения
        /// </summary>
        public Guid SchoolId { get; set; }
        /// <summary>
        /// Код учреждения
        /// </summary>
        public int SchoolCode { get; set; }
        /// <summary>
        /// Короткое название учреждения
        /// </summary>
        public string SchoolShortName { get; set; }
        /// <summary>
        /// Название учреждения
        /// </summary>
        public string SchoolName { get; set; }
        /// <summary>
        /// Адрес учреждения
        /// </summary>
        public string Address { get; set; }

    }
}
