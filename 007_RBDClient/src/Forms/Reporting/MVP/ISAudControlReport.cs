/*
 * Report view contract filtered by government, area, station and region, exposing a read-only
 * report kind to the presenter.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface ISAudControlReport : IReportView, IView
    {
        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        Nullable<Guid> SelectedStation { get; set; }

        ReportDataType RerportKind { get; }

        Nullable<int> SelectedRegion { get; set; }
    }
}
