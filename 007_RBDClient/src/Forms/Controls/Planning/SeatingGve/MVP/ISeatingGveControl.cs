/*
 * View for the Gve seating screen. It exposes a grid controller, filter parameters and an exam
 * filter. It raises three events: one for loading a report and two for generating reports, one of
 * them as PDF.
 */
#region

using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.MVP;

#endregion

namespace RBD.Client.Forms.Controls.Planning.SeatingGve.MVP
{
    public interface ISeatingGveControl : IView, IShowMessage
    {
        GridController<SeatingGveAppointmentEntity> GridController { get; }
        ISeatingGveParams FilterParams { get; }
        Planning.MVP.IExamMainControl ExamFilter { get; }
        event EventHandler OnLoadReportGveClick;
        event EventHandler OnGenerateReportsGve;
        event EventHandler OnGenerateReportsGvePdf;
    }
}
