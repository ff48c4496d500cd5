using System;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс формы печати "План работников ППЭ"
    /// </summary>
    public interface ISWorkerSettingReport : IReportView
    {
        /// <summary>
        /// Поток
        /// </summary>
        int? SelectedWave { get; set; }

        /// <summary>
        /// коды экзаменов
        /// </summary>
        int[] ExamIds { get; }

        /// <summary>
        /// Выбранный МОУО
        /// </summary>
        Guid? SelectedMoyo { get; set; }

        /// <summary>
        /// ОУО
        /// </summary>
        Guid? SelectedAte { get; set; }

        /// <summary>
        /// Выбранная должность, если null то по всем
        /// </summary>
        int? SelectedSWorkerPosition { get; }

        /// <summary>
        /// Read-only; only the view supplies the source kind.
        /// </summary>
        ReportDataType RerportKind { get; }

        /// <summary>
        /// Read-only flag with no other member depending on it in this interface.
        /// </summary>
        bool ExamFirst { get; }
    }
}
