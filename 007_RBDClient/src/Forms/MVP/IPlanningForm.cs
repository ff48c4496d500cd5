/*
 * Planning form contract with an optional startup section, an exam filter, the current planning
 * control and an event for when that control changes.
 */
using RBD.Client.Forms.Controls.Planning.MVP;
using System;
using System.Windows.Forms;
using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    public enum PlanningFormStartupItem { PPE, Participants, Workers, Appointment, Experts }

    public interface IPlanningForm : IView, IChildOfMainForm
    {
        PlanningFormStartupItem? StartupItem { get; set; }

        IExamMainControlExt ExamFilter { get; }

        UserControl CurrentPlanningView { get; }

        event EventHandler OnChangePlanningView;
    }
}
