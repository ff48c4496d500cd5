/*
 * Worker control report view contract with a single optional exam filter.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;

namespace RBD.Client.Forms.Reporting.MVP

{
    public interface ITotalWorkerControlReport : IReportView, IView
    {
        Nullable<int> SelectedExam { get; set; }
    }
}
