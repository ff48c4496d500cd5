/*
 * Readiness report view contract filtered by exam, MOYO and ATE, with a nullable Regular switch
 * and a read-only report kind.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IReadyToExamReport : IReportView, IView
    {
        Nullable<int> SelectedExam { get; set; }

        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        Nullable<bool> Regular { get; set; }

        ReportDataType RerportKind { get; }
    }
}
