/*
 * Report view contract filtered by MOYO, ATE and a station array, with station detail and double
 * grouping switches.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IParamsVolumeAuditoriumsReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        Guid[] SelectedStations { get; set; }

        bool StationDetailed { get; set; }

        bool DoubleGroup { get; set; }

        ReportDataType RerportKind { get; }

    }
}
