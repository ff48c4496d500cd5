/*
 * Report view contract that takes seat results as AutomaticSeatingReportPresenter.ReportItems, a
 * not-seated text and custom error lines, all write-only, and a Setup call with an isVoice flag.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IAutomaticSeatingReport : IView
    {
        IEnumerable<AutomaticSeatingReportPresenter.ReportItems> SeatResult
        {
            set;
        }

        String NotSeatReport
        {
            set;
        }

        IEnumerable<String> CustomErrorText
        {
            set;
        }

        void Setup(Boolean isVoice);
    }
}
