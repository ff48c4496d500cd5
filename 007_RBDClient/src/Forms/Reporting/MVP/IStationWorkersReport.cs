/*
 * Station worker report view contract filtered by MOYO, area, station and Oy, plus read-only
 * position, role and Specs selections and a split mode.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using System.Collections.Generic;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IStationWorkersReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        Nullable<Guid> SelectedStation { get; set; }

        Nullable<Guid> SelectedOy { get; set; }

        /// <summary>
        /// Positions and Specs come back as lists, while roles come back as an array.
        /// </summary>
        List<int> SelectedPositions { get; }

        int[] SelectedRoles { get; }

        List<int> SelectedSpecs { get; }

        bool AllSpecs { get; }

        StationWorkersReportSplit ReportSplit { get; }
    }
}
