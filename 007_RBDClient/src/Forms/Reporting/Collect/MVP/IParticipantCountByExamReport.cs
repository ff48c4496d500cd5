/*
 * Report view contract counting participants by exam, filtered by wave, government and area, with
 * Detailed and NotEmpty switches.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    public interface IParticipantCountByExamReport : IReportView, IView
    {
        Nullable<int> SelectedWave {get; set;}

        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        bool Detailed { get; set; }

        ReportDataType RowType { get; }

        ReportDataType RerportKind { get; }

        bool NotEmpty { get; set; }

        /// <summary>
        /// Read-only, and the chosen exam dates come back as strings, so any date parsing falls to
        /// the caller.
        /// </summary>
        IEnumerable<string> ExamDates { get; }

        Gia SelectedGia { get; }
    }
}
