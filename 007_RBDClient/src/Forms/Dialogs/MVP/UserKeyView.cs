/*
 * Defines the contract between a dialog view and its presenter. Write-only properties let the
 * presenter push in waves, planning dates, the import source and the current file. Read-only
 * properties return the user's choices. Events report submit clicks, file and wave changes, and
 * requests to generate file names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Takes the name of the file to preview and the report data type to use for it.
    /// </summary>
    public delegate void PreviewKeyClick(string fileName, ReportDataType previewObject);

    public interface IUserKey : Client.MVP.IView
    {
        bool SaveCurrentData { get; }
        bool DisableAll { set; }
        bool WithPreview { get; set; }
        ImportSource ImportSource { set; }
        string CurrenFile { set; }
        string FolderPath { get; }
        int[] ExportExamSelectedHash { get; }
        List<INameEntity<Int32>> WavesList { set; }
        List<PlanningExamDate> ExamDatesPlanning { set; }
        HashSet<Int32> GlobalIdExamSelected { get; }
        ImportPlanningType ImportPlanningType { get; }
        ImportPlanningMethod ImportPlanningMethod { get; }
        ImportObjectType ImportType { get; }

        void   AddHistory(string historyItem);

        event EventHandler OnSubmitKeyClick;
        event GenerateImportFileNames OnGenerateImportFileNames;
        event EventHandler<CustomHandler<string>> OnCurrenFile;
        event EventHandler<CustomHandler<int>> OnWaveChange;
    }

    /// <summary>
    /// The handler returns the preview entries for the given path, so the subscriber's result goes
    /// back to the code that raised the event.
    /// </summary>
    public delegate List<PreviewFileItem> GenerateImportFileNames(string path);
}
