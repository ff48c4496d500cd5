/*
 * Room control report view contract filtered by exam, MOYO and ATE, with nullable WantOnly, double
 * grouping and station detail switches and a read-only report kind.
 */
using System;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Client.Forms.Reporting.Planing.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IRoomControlReport : IReportView, IView
    {
        Nullable<int> SelectedExam { get; set; }

        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        Nullable<bool> WantOnly { get; set; }

        ReportDataType RerportKind { get; }

        Nullable<bool> DoubleGroup { get; set; }

        Nullable<bool> StationDetailed { get; set; }
    }
}
