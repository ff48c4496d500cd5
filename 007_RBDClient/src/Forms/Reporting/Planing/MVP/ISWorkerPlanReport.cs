using System;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс формы печати "План работников ППЭ"
    /// </summary>
    public interface ISWorkerPlanReport : IReportView
    {
        /// <summary>
        /// Тип тестов.
        /// </summary>
        RBD.Common.Enums.TestTypeCode SelectedTestType { get; set; }
        /// <summary>
        /// Поток
        /// </summary>
        int? SelectedWave { get; set; }
        /// <summary>
        /// Дата ГВЭ-11
        /// </summary>
        string SelectedExamDate { get; set; }
        /// <summary>
        /// коды экзаменов
        /// </summary>
        int[] ExamIds { get; }

        /// <summary>
        /// Выбранный МОУО
        /// </summary>
        Guid? SelectedMoyo { get; set; }
        /// <summary>
        /// Выбранная должность, если null то по всем
        /// </summary>
        int? SelectedSWorkerPosition { get; }
        /// <summary>
        /// сформировать список с пометкой ОУ резерва
        /// </summary>
        bool SchoolGroup { get; }

        /// <summary>
        /// Read-only flag. Unlike ISWorkerSettingReport, this view has no Ate filter and no
        /// RerportKind, so callers must not expect either.
        /// </summary>
        bool IsDocumentFill { get; }
    }
}
