/*
 * Report view contract: the presenter fills the exam-date choices through SetExamDates, then reads
 * the selected Moyo, Ate, schools, date string and split mode.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;
using System;
using System.Collections.Generic;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IVoiceApprobationResultsReport : IReportView
    {
        Guid? SelectedMoyo { get; set; }

        Guid[] SelectedSchoolIds { get; set; }

        Guid? SelectedAte { get; set; }

        string ExamDate { get; }

        void SetExamDates(List<INameEntity<string>> items);

        StationWorkersReportSplit ReportSplit { get; }
    }
}
