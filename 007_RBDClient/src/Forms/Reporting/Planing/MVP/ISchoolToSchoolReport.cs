using RBD.Common.Enums;
using System;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс формы печати сопроводительной ведомости ГВЭ-11
    /// </summary>
    public interface ISchoolToSchoolReport : IReportView
    {
        /// <summary>
        /// код экзамена
        /// </summary>
        int? SelectedExam { get; set; }

        /// <summary>
        /// МОУО      
        /// </summary>
        Guid? SelectedMoyo { get; set; }

        /// <summary>
        /// ОУО
        /// </summary>
        Guid? SelectedAte { get; set; }

        /// <summary>
        /// Read-only. ISchoolToStationReport declares the same members with the same types.
        /// </summary>
        ReportDataType RerportKind { get; }
    }
}
