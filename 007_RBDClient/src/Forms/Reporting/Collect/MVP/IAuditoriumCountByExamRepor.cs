/*
 * Supplies the filters for an auditorium count report: optional government, area and wave, plus
 * the exam date, GIA kind, report data type and the selected exam ids.
 */
namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    using System;

    using RBD.Client.Forms.Reporting.Planing.MVP;
    using RBD.Client.MVP;
    using RBD.Common.Attributes;
    using RBD.Common.Enums;

    [SkipFromCodeGeneration]
    public interface IAuditoriumCountByExamRepor : IReportView, IView
    {
        Guid? SelectedGovernment { get; }

        Guid? SelectedArea { get; }

        ReportDataType RerportKind { get; }

        string ExamDate { get; }

        int? SelectedWave { get; }

        Gia SelectedGia { get; }

        int[] ExamGlobalIds { get; }
    }
}
