    /*
     * Report view contract in which a presenter sets and reads the report kind, test type, wave,
     * exam date and unit selections, and reads the exam ids, position and document flag.
     */
    using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public interface IPl06aReport : IReportView, RBD.Client.MVP.IView, IShowMessage
    {
        /// <summary>
        /// Сообщение (одно для IReportView и IShowMessage)
        /// </summary>
        new void ShowInfoMessage(string message);

        ReportDataType RerportKind { get; set; }
        TestTypeCode  SelectedTestType { get; set; }
        int? SelectedWave { get; set; }
        string SelectedExamDate { get; set; }

        /// <summary>
        /// Read-only: the exam ids come from the view and the presenter cannot assign them.
        /// </summary>
        int[] ExamIds { get; }
        Guid? SelectedMoyo { get; set; }
        Guid? SelectedStation { get; set; }
        Guid? SelectedSchool { get; set; }
        int? SelectedSWorkerPosition { get; }
        bool IsDocumentFill { get; }
    }
}
