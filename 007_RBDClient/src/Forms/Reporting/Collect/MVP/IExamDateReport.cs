/*
 * Report view contract filtered by government, area, school, wave and Gia, exposing the report
 * kind and the participant exam type.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    public interface IExamDateReport : IReportView, IView
    {
        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        Nullable<Guid> SelectedSchool { get; set; }

        Nullable<int> SelectedWave { get; set; }

        ReportDataType RerportKind { get; }

        ParticipantExamType PExamType { get; }

        /// <summary>
        /// These lists are set-only choices, and the picks are read back through SelectedWave and
        /// SelectedGia.
        /// </summary>
        List<INameEntity<int>> WavesList { set;}

        Gia SelectedGia { get; }
        List<INameEntity<int>> GiaList { set;}
    }
}
