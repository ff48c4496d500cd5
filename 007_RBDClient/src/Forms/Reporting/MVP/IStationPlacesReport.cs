/*
 * Station places report view contract filtered by MOYO and ATE, with station detail and double
 * grouping switches and a read-only report kind.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IStationPlacesReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        bool StationDetailed { get; set; }

        bool DoubleGroup { get; set; }

        ReportDataType RerportKind { get; }

    }
}
