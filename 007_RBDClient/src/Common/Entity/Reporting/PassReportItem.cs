using System;
using System.Collections.Generic;

namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// Admission pass for one school, holding every exam of its students; Clone lets Split make one
    /// pass per exam.
    /// </summary>
    public class PassReportItem : ICloneable
    {
        #region Properties

        /// <summary>
        /// Код региона
        /// </summary>
        public int RegionCode { get; set; }

        /// <summary>
        /// Код ОИВ
        /// </summary>
        public int GovernmentCode { get; set; }

        /// <summary>
        /// ID ОО
        /// </summary>
        public Guid SchoolId { get; set; }

        /// <summary>
        /// Код ОО
        /// </summary>
        public int SchoolCode { get; set; }

        /// <summary>
        /// Название ОО
        /// </summary>
        public string SchoolName { get; set; }

        /// <summary>
        /// Признак пропуска ГИА
        /// </summary>
        public bool IsGia { get; set; }

        /// <summary>
        /// Список предметов
        /// </summary>
        public List<PassReportExamItem> Exams { get; set; }

        #endregion
        
        #region Methods implementation
        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the same Exams list object, so Split must
        /// assign a fresh list before changing it.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
