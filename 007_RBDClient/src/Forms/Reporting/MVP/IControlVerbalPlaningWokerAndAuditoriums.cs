/*
 * Report view contract filtered by exam, MOYO and ATE, exposing a read-only report kind to the
 * presenter.
 */
using System;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IControlVerbalPlaningWokerAndAuditoriums :IReportView, IView
    {
        Nullable<int> SelectedExam { get; set; }

        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        ReportDataType RerportKind { get; }
    }
}
