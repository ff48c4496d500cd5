/*
 * Report view contract for station appointment, filtered by wave, exam date, government, area and
 * subject, with calls to set the window caption and hide the territory filter.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    public interface IStationAppointmentReport : IReportView, IView
    {
        Nullable<int> SelectedWave {get; set;}

        /// <summary>
        /// The exam date is held as a string, not a DateTime.
        /// </summary>
        string SelectedExamDate { get; set; }

        Nullable<Guid> SelectedGovernment { get; set; }

        Nullable<Guid> SelectedArea { get; set; }

        ReportDataType RerportKind { get; }

        int[] ExamIds { get; }

        void SetWindowCaption(string caption);

        void HideTerritoryFilter();

        int? SelectedSubjectCode { get; }
    }
}
