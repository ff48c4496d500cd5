/*
 * Report view contract for exam-date results control, filtered by government, area, school and
 * wave, with a switch to keep only rows without results.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    public interface IExamDateControlResultReport : IReportView, IView
    {
        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        Nullable<Guid> SelectedSchool { get; set; }

        Nullable<int> SelectedWave { get; set; }

        ReportDataType RerportKind { get; }

        bool OnlyWithoutResults { get; set; }

        /// <summary>
        /// Write-only, so the presenter fills the wave choices and reads the user's pick back
        /// through SelectedWave.
        /// </summary>
        List<INameEntity<int>> WavesList { set;}
    }
}
