using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Stations control report by moyo, ate and region code.
    /// </summary>
    public interface IStationsControlReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        ReportDataType RerportKind { get; }

        Nullable<int> SelectedRegion { get; set; }

    }
}
