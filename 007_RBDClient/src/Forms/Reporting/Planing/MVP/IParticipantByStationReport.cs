using System;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс формы печати отчета "Выдача материалов участникам ГВЭ-11 (ППЭ)"
    /// </summary>
    public interface IParticipantByStationReport : IReportView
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
        /// код экзамена
        /// </summary>
        int? SelectedExam { get; set; }

        /// <summary>
        /// Nullable like the other selections, so Oy may be unset.
        /// </summary>
        Guid? SelectedOy { get; set; }

        /// <summary>
        /// Read-only; only the view supplies the source kind.
        /// </summary>
        ReportDataType RerportKind { get; }
    }
}
