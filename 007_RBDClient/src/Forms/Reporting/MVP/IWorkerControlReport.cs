using System;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Filter contract for the worker control report. Every selection except SelectedTestType is
    /// nullable, so handlers must allow any of them to be unset.
    /// </summary>
    public interface IWorkerControlReport : IReportView
    {
        /// <summary>
        /// Поток
        /// </summary>
        int? SelectedWave { get; set; }

        /// <summary>
        /// Дата ЭГ
        /// </summary>
        string SelectedExamDate { get; set; }

        int? SelectedExam { get; set; }

        /// <summary>
        /// Тип тестов.
        /// </summary>
        TestTypeCode SelectedTestType { get; set; }

        /// <summary>
        /// МОУО      
        /// </summary>
        Guid? SelectedMoyo { get; set; }

        /// <summary>
        /// ОУО
        /// </summary>
        Guid? SelectedAte { get; set; }

        /// <summary>
        /// Заполнить только с признаком имется в ППЭ
        /// </summary>
        bool? WantOnly { get; set; }
        /// <summary>
        /// Обычное распределение
        /// </summary>
        bool? Regular { get; set; }
        /// <summary>
        /// Like WantOnly and Regular, these flags are nullable, so each has an unset state besides
        /// true and false.
        /// </summary>
        bool? DoubleGroup { get; set; }

        bool? StationDetailed { get; set; }

        /// <summary>
        /// Read-only; only the view decides the source kind.
        /// </summary>
        ReportDataType RerportKind { get; }
    }
}
