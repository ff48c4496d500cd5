/*
 * People count report view contract filtered by wave, MOYO, ATE and Gia, with station detail,
 * double grouping and NotEmpty switches.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;
using System.Collections.Generic;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IPeopleCountReport : IReportView, IView
    {
        Nullable<int> SelectedWave { get; set; }

        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        Nullable<bool> StationDetailed { get; set; }

        ReportDataType RerportKind { get; }

        Nullable<bool> DoubleGroup { get; set; }

        bool NotEmpty { get; set; }

        /// <summary>
        /// Both lists are write-only choices, and the matching picks are read through SelectedWave
        /// and SelectedGia.
        /// </summary>
        List<INameEntity<int>> WavesList { set;}

        Gia SelectedGia { get; }
        List<INameEntity<int>> GiaList { set;}
    }
}
