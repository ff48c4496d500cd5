/*
 * Report view contract filtered by government, area, school, wave, a DateTo value and a search
 * match type, plus read-only HasSpravka and LimitPotencial options.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IParticipantSpravkiReport : IReportView, IView
    {
        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        Nullable<Guid> SelectedSchool { get; set; }

        /// <summary>
        /// Nullable, so a third state besides true and false reaches the presenter.
        /// </summary>
        Nullable<bool> HasSpravka { get; }

        Nullable<LimitPotencial> LimitPotencial { get; }

        Nullable<DateTime> DateTo { get; set; }

        SearchEqualType SearchEqualType { get; set; }

        Nullable<int> SelectedWave { get; set; }

        List<INameEntity<int>> WavesList { set; }
    }
}
