/*
 * Stations report view contract where filters and print flags set what to print, events ask to
 * show, export, print or move to the next report, and the presenter feeds step and progress
 * details back into the view.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IStationsReport : IView
    {
        string SelectedExamDate { get; set; }

        GiaForm GiaForm { get; set; }

        /// <summary>
        /// Exam and government selections are arrays, so several can be chosen at once.
        /// </summary>
        int[] SelectedExamGlobalIds { get; set; }

        Guid[] SelectedGovernmentIds { get; set; }

        Guid[] SelectedStations { get; set; }

        bool PrintDirectorFIO { get; set; }

        bool PrintAgentFIO { get; set; }

        bool Ppe132ParticipantAuditoriumsOnly { get; set; }

        bool AudNumber { get; set; }

        /// <summary>
        /// Read-only here, so the presenter cannot set either seating flag through this contract.
        /// </summary>
        bool WithSeating { get; }

        bool WithoutSeating { get; }

        Nullable<TestTypeCode> CurrentTestType { get; set; }

        bool ReportCountByAuditoriums { get; }

        List<int> SelectedVerbalExamsGlobalId { get; set; }

        bool SortBySubject { get; }

        /// <summary>
        /// Есть ли документ для предпросмотра
        /// </summary>
        bool HasPreview { get; set; }

        /// <summary>
        /// Список отчетов
        /// </summary>
        StationsPrm ReportList { get; set; }
       

        /// <summary>
        /// Кол-во выбранных отчетов
        /// </summary>
        int SelectedReports { get; }

        /// <summary>
        /// Событие по нажатию на "Показать"
        /// </summary>
        event EventHandler OnShowReport;

        /// <summary>
        /// Событие по нажатию на кнопку для экспорта
        /// </summary>
        event EventHandler OnShowReportExport;

        event EventHandler OnPrintNext;

        event EventHandler OnPrintNextAll;

        event EventHandler OnNext;

        event EventHandler OnSaveList;

        event EventHandler OnLoadList;

        event EventHandler OnExportReport;

        /// <summary>
        /// stationCode is nullable, so a step can be reported without a station.
        /// </summary>
        void SetStep(int count, int currentStep, Nullable<int> stationCode, string stationName);

        int PrintReport(string rForm);

        List<StationReportListItem> ReportItems { get; }

        /// <summary>
        /// An IEnumerable of the chosen items, beside the full ReportItems list.
        /// </summary>
        IEnumerable<StationReportListItem> SelectedReportItems { get; }

        void SetProgress(int progress);

        void SetProgressTitle(string title);

        /// <summary>
        /// Write-only, so the presenter can switch the busy state on or off but cannot read it
        /// back.
        /// </summary>
        bool InProgress { set; }
    }
}
