using System;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{
    /// <summary>
    /// Участники ГВЭ-11 (ОО)
    /// </summary>
    public interface IParticipantBySchoolReport : IReportView
    {
        /// <summary>
        /// МОУО      
        /// </summary>
        Guid? SelectedMoyo { get; set; }

        /// <summary>
        /// ОУО
        /// </summary>
        Guid? SelectedAte { get; set; }

        /// <summary>
        /// Nullable like Moyo and Ate. Unlike the interview dialog, SelectedExam here can be set as
        /// well as read.
        /// </summary>
        Guid? SelectedOy { get; set; }

        /// <summary>
        /// код экзамена
        /// </summary>
        int? SelectedExam { get; set; }

        /// <summary>
        /// Read-only; only the view supplies the source kind.
        /// </summary>
        ReportDataType RerportKind { get; }
    }
}
