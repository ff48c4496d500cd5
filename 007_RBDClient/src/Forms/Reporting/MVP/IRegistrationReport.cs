/*
 * Registration report view contract filtered by MOYO, Oy, ATE and wave, with the wave choices set
 * by the presenter and a read-only report kind.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IRegistrationReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedOy { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        Nullable<int> SelectedWave { get; set; }

        List<INameEntity<int>> WavesList{ set; }

        ReportDataType RerportKind { get; }

    }
}
