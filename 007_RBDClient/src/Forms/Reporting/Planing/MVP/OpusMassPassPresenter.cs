using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Reporting;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Notices for the final essay (OP03_OpusPass) of the participants chosen in the list, as
    /// MassPassPresenter for PL07_Pass: the filter is hidden, the notices are those of the given
    /// participants, previewed, printed or exported as in OpusPassPresenter.
    /// </summary>
    public class OpusMassPassPresenter : OpusPassPresenter
    {
        private readonly Guid[] _participantIds;

        public OpusMassPassPresenter(Type form, List<RbdParticipants> participants)
            : base(form)
        {
            _participantIds = participants.Select(x => x.Id).ToArray();
            View.FormState = OpusPassReportDialogState.HideFilter;
        }

        protected override List<OpusPassReportItem> GetItems()
        {
            return OpusPassReport.GetItems(View.SelectedWave, _participantIds, View.PrintNewOnly, View.PrintNoActual, View.PrintAllParcipantPass, View.ExamIds);
        }

        /// <summary>
        /// The participants are given: no stage needs to be chosen
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            return true;
        }
    }
}
