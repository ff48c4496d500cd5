using RBD.Common.Enums;
using System;
using System.Collections.Generic;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс формы печати "Ведомости работников ППЭ"
    /// </summary>
    public interface ISWorkerExReport : IReportView
    {
        /// <summary>
        /// Дата ГВЭ-11
        /// </summary>
        string SelectedExamDate { get; set; }

        /// <summary>
        /// МОУО      
        /// </summary>
        Guid? SelectedMoyo { get; set; }

        /// <summary>
        /// ОУО
        /// </summary>
        Guid? SelectedAte { get; set; }

        /// <summary>
        /// выбранные должности       
        /// </summary>
        List<int> SelectedPositions { get; }

        /// <summary>
        /// отчет по назначенным сотрудникам или резерва
        /// </summary>
        StationWorkerType SWorkerType { get; }

        /// <summary>
        /// источник данных
        /// </summary>
        ReportDataType RerportKind { get; }

        /// <summary>
        /// установка фильтра по экзаменам
        /// </summary>
        void SetExamFilter(Func<DatExams, bool> filter);

        /// <summary>
        /// установка заголовка формы
        /// </summary>
        void SetCaption(string caption);

        /// <summary>
        /// Visibility can be set and read. SelectedStations is a Guid array that the presenter can
        /// also preset.
        /// </summary>
        bool StationsSelectorVisible { get; set; }

        /// <summary>
        /// Settable, so a presenter can preset stations. SelectedPositions is get-only by contrast,
        /// so callers receive the view's list, and changes to that list affect the view's own data.
        /// </summary>
        Guid[] SelectedStations { get; set; }

        ///<summary>
        /// коды экзаменов
        ///</summary>
        int[] ExamIds { get; }
    }
}
