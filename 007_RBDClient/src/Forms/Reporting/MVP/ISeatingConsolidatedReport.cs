/*
 * Seating report view contract in which the exam ids are settable, while ATE, MOYO, stations and
 * exam date are read-only selections.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface ISeatingConsolidatedReport : IReportView, IView
    {
        int[] SelectedExamIds { get; set; }

        Nullable<Guid> SelectedAte { get; }

        Nullable<Guid> SelectedMoyo { get; }

        Guid[] SelectedStations { get; }

        string SelectedExamDate { get; }
    }
}
