/*
 * Result report view contract filtered by MOYO, Oy, ATE, a wave and a LimitPotencial value, with
 * the wave list set by the presenter.
 */
using System;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;
using System.Collections.Generic;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IPResultReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedOy { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        /// <summary>
        /// The wave is a string here, which matches the INameEntity&lt;string&gt; items in
        /// WavesList.
        /// </summary>
        string SelectedWave { get; set; }

        Nullable<LimitPotencial> IsLimitPotencial { get; set; }

        List<INameEntity<string>> WavesList { set; }

        ReportDataType RerportKind { get; }
    }
}
