/*
 * Participant duplicate report view that inherits the match switches from IParticipantDublication
 * and adds government, school and region filters.
 */
using System;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.FormatControl.MVP
{
    public interface IParticipantDublicationReport : IParticipantDublication, IReportView, IView
    {
        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedSchool { get; set; }

        Nullable<int> SelectedRegion { get; set; }

        
    }
}
