/*
 * Report view contract filtered by MOYO and ATE, exposing a read-only report kind.
 */
using RBD.Client.MVP;
using System;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface INotParticipantEGEReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        ReportDataType RerportKind { get; }
    }
}
