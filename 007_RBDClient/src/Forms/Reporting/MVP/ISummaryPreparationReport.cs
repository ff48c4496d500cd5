/*
 * Summary report view contract filtered by wave and test type, both picked from lists the
 * presenter sets, with a read-only report kind.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface ISummaryPreparationReport : IReportView, IView
    {
        Nullable<int> SelectedWave { get; set; }

        List<INameEntity<int>> WavesList { set; }

        List<INameEntity<int>> TestTypesList { set; }

        int? SelectedType { get; set; }

        ReportDataType RerportKind { get; }
    }
}
