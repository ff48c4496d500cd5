/*
 * Defines the blank code export dialog, split into government and school tabs. Waves and ExamDates
 * are set-only lists whose selections come back as SelectedWave and SelectedExamDate, each with
 * its own change event. Governments and Schools hold the rows for each tab, and SelectedPage with
 * its event tells which tab is active. The two counts and ExportPath are both set and read, and
 * OnExport requests the export.
 */
namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    using System;
    using System.Collections.Generic;

    using RBD.Client.Common.Entity;
    using RBD.Client.Forms.Controls.ControlCommon;
    using RBD.Client.MVP;
    using RBD.Common.Attributes;

    /// <summary>
    /// Identifies the active tab and matches the Governments and Schools row arrays.
    /// </summary>
    [SkipFromCodeGeneration]
    public enum ExportBlankTabPage
    {
        Governments,

        Schools
    }

    [SkipFromCodeGeneration]
    public interface IExportBlankCodesView : IView, IShowMessage
    {
        #region Properties

        List<INameEntity<int>> Waves { set; }

        event EventHandler OnWaveChanged;

        int? SelectedWave { get; }

        List<INameEntity<string>> ExamDates { set; }

        event EventHandler OnExamDateChanged;

        string SelectedExamDate { get; }

        ExportBlankCodeEntity[] Governments { get; set; }

        ExportBlankCodeEntity[] Schools { get; set; }
        
        ExportBlankTabPage SelectedPage { get; }

        long AvailableNumberCount { get; set; }

        long UsedNumberCount { get; set; }

        event EventHandler OnSelectedPageChanged;

        event EventHandler OnExport;

        string ExportPath { get; set; }

        #endregion Properties
    }
}
