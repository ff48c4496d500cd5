using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Client.Common.Extensions;
using RBD.Client.Domain.Reporting;
using RBD.Client.Extensions;

namespace RBD.Client.Domain.Reporting
{
    /// <summary>
    /// Flat row for an OPUS school report: municipality and school codes, exam date as text, and
    /// subject.
    /// </summary>
    public class OpusSchoolInfo
    {
        /// <summary>
        /// Код МСУ
        /// </summary>
        public int MsuCode { get; set; }
        /// <summary>
        /// Код ОУ
        /// </summary>
        public int SchoolCode { get; set; }
        /// <summary>
        /// ФИО руководителя
        /// </summary>
        public string ChargeFio { get; set; }
        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string ExamDate { get; set; }
        /// <summary>
        /// Название предмета
        /// </summary>
        public string SubjectName { get; set; }
        /// <summary>
        /// Код предмета
        /// </summary>
        public int SubjectCode { get; set; }

        public string ShortName
        {
            get
            {
                // Depends on ChargeFio being set; a null name reaches GetShortName unchanged.
                return ChargeFio.GetShortName();
            }
        }
    }
}
