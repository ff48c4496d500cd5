/*
 * Worker control report view contract filtered by government, school and region, and unlike its
 * siblings it names the kind property ReportKind.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface ISWorkersControlReport : IReportView, IView
    {
        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedSchool { get; set; }

        ReportDataType ReportKind { get; }

        Nullable<int> SelectedRegion { get; set; }
    }
}
