/*
 * Participant control report view contract filtered by government, area, school and region,
 * exposing a read-only report kind.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IParticipantControlReport : IReportView, IView
    {
        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        Nullable<Guid> SelectedSchool { get; set; }

        ReportDataType RerportKind { get; }

        Nullable<int> SelectedRegion { get; set; }
    }
}
