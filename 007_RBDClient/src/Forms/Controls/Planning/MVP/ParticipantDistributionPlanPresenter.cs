/*
 * When the view asks to show the distribution, the presenter builds the participant
 * class-distribution matrix from the view's exam filter and SpecialSeatsOnly flag.
 */
using System;

using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using System.Windows.Forms;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using NHibernate;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public class ParticipantDistributionPlanPresenter : Presenter<IParticipantDistributionPlanView, UserControlBase>
    {
        public ParticipantDistributionPlanPresenter(Type form)
            : base(form)
        {
            View.OnDistributionShow += View_OnDistributionShow;
        }

        private void View_OnDistributionShow(object sender, EventArgs e)
        {
            // Without an exam filter the handler does nothing, so whatever matrix the view already
            // holds stays in place.
            if (View.ExamFilter != null)
            {
                View.ParticipantsMatrix = RbdParticipants.ClassDistributionMatrix(View.ExamFilter, View.SpecialSeatsOnly);
            }
        }
    }
}
