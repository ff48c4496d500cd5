/*
 * Participant quantity report view contract filtered by MOYO, Oy, ATE and wave, with the wave list
 * filled by the presenter and a read-only report kind.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IParticipantsQuantityReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedOy { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        Nullable<int> SelectedWave { get; set; }

        List<INameEntity<int>> WavesList { set; }

        ReportDataType RerportKind { get; }

    }
}
