/*
 * Expert report view contract filtered by MOYO, area and the SelectedSpecs list, with AllSpecs, a
 * split mode and a ThirdCheck switch.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IExpertsReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        List<int> SelectedSpecs { get; }

        bool AllSpecs { get; }

        StationWorkersReportSplit ReportSplit { get; }

        bool ThirdCheck { get; set; }
    }
}
