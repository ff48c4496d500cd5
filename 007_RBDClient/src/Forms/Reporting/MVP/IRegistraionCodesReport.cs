/*
 * Registration code report view contract filtered by MOYO, Oy, ATE and wave, exposing a read-only
 * report kind.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IRegistraionCodesReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedOy { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        Nullable<int> SelectedWave { get; set; }

        ReportDataType RerportKind { get; }
    }
}
