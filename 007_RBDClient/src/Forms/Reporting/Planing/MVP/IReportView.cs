using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс для окна выбора данных для печати ведомости
    /// </summary>
    public interface IReportView : IView
    {
        /// <summary>
        /// Every report dialog derives from this interface, so each raises both events and can show
        /// an info message.
        /// </summary>
        event EventHandler OnShowReport;
        event EventHandler OnExportReport;
        void ShowInfoMessage(string message);
    }
}
