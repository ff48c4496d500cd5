using System;
using RBD.Client.Forms.Reporting.Planing.MVP;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{
    /// <summary>
    /// Интерфейс формы печати отчета "Сводная ведомость выдачи материалов ГВЭ-11 (ОО)"
    /// </summary>
    public interface ISchoolTotalCheckReport : IReportView
    {
        /// <summary>
        /// МОУО      
        /// </summary>
        Guid? SelectedMoyo { get; set; }

        /// <summary>
        /// ОУО
        /// </summary>
        Guid? SelectedArea { get; set; }

        /// <summary>
        /// ОО
        /// </summary>
        Guid[] SelectedOy { get; set; }

        /// <summary>
        /// код экзамена
        /// </summary>
        int? SelectedExam { get; set; }

        /// <summary>
        /// Write-only title set by the presenter. This view takes an array of Oy ids and declares
        /// no RerportKind, unlike the other report views here.
        /// </summary>
        string DialogTitle { set; }
    }
}
