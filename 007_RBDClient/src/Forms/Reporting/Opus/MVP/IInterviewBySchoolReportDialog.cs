using System;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{
    /// <summary>
    /// Интерфейс формы печати отчета по устной практической части
    /// </summary>
    public interface IInterviewBySchoolReportDialog : IReportView
    {
        /// <summary>
        /// МОУО      
        /// </summary>
        Guid? SelectedMoyo { get; set; }

        /// <summary>
        /// ОУО
        /// </summary>
        Guid? SelectedAte { get; set; }

        ///<summary>
        /// ОО
        /// </summary>
        Guid[] SchoolIds { get; set; }

        /// <summary>
        /// код экзамена
        /// </summary>
        int? SelectedExam { get; }

        /// <summary>
        /// Read-only; the view alone picks the source kind.
        /// </summary>
        ReportDataType RerportKind { get; }

        /// <summary>
        /// Write-only and nullable, so a presenter may also push null here.
        /// </summary>
        int? ParticipantCount { set; }

        /// <summary>
        /// Raised by the view when its parameters change; this event is not part of IReportView.
        /// </summary>
        event EventHandler OnParamsChanged;

        bool ParticipantCountVisible { get; set; }

        string FormTitle { set; }

        /// <summary>
        /// Unlike ParticipantCount, PageCount is a plain int and can be read back, so it always
        /// holds a number.
        /// </summary>
        int PageCount { get; set; }

        bool PageCountVisible { get; set; }
    }
}
