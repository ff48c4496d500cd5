/*
 * Report view contract filtered by MOYO, ATE, wave, Gia and test type, with school detail and
 * double grouping switches.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IPeopleCategoriesReport : IReportView, IView
    {
        Nullable<Guid> SelectedMoyo { get; set; }

        Nullable<Guid> SelectedAte { get; set; }

        Nullable<int> SelectedWave { get; set; }

        bool SchoolDetailed { get; set; }

        bool DoubleGroup { get; set; }
        
        ReportDataType RerportKind { get; }

        Gia SelectedGia { get; }

        TestTypeCode SelectedType { get; }

        /// <summary>
        /// Write-only, so the presenter supplies the test type choices and reads the pick back as
        /// SelectedType.
        /// </summary>
        IEnumerable<INameEntity<int>> TestTypesList { set;}
    }
}
