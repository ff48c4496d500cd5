/*
 * When the view raises OnShow, the presenter loads the station schedule for the view's exam filter
 * and IgnoreDates flag and assigns it as the view's DataSource.
 */
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using System;
using System.Windows.Forms;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public class PPESchedulePresenter : Presenter<IPPEScheduleControl, UserControlBase>
    {
        public PPESchedulePresenter(Type form)
            : base(form)
        {
            View.OnShow += new EventHandler(View_OnShow);
        }

        void View_OnShow(object sender, EventArgs e)
        {
            View.DataSource = RbdStations.GetStationsShedule(View.ExamFilter, View.IgnoreDates);
        }
    }
}
