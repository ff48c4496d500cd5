/*
 * View contract that adds government selection, a from-own-government flag and four write-only
 * counters to the inherited exam filter, and raises Appoint, Unappoint and Recount.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning.FilterControls.MVP;
using RBD.Common.EventArgs;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IAutomaitGekAppointment : IFilterExamsControl, IView, IShowMessage
    {
        Guid[] SelectedGovernments
        {
            get;
        }

        /// <summary>
        /// Separate from the inherited DateSelected, so an implementer must supply both String
        /// members.
        /// </summary>
        String SelectedDate
        {
            get;
        }

        bool AppointGekFromYourGov
        {
            get;
        }

        int PPECount
        {
            set;
        }

        int NeedAppoint
        {
            set;
        }

        int Appointed
        {
            set;
        }

        int Available
        {
            set;
        }

        event EventHandler Appoint;
        event EventHandler Unappoint;
        event EventHandler Recount;

        void SetGovernment(Guid Government);
    }
}
