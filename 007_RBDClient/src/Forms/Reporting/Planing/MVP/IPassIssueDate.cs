using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс формы печати пропускных документов
    /// </summary>
    public interface IPassIssueDate : IView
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
        /// Nullable, so handlers must allow for no date being set.
        /// </summary>
        DateTime? IssueDate { get; set; }

        /// <summary>
        /// This view extends IView, not IReportView, so OnExecute is its only event.
        /// </summary>
        event EventHandler OnExecute;
    }
}
