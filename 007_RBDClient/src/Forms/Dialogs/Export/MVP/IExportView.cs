/*
 * View contract for the main export dialog. It takes the receiver and sender tree types and shows
 * sender data rows for selection. It also shows exam dates and optional collection and planning
 * count columns. The presenter binds rows and columns, listens to row checks, count-load, validate
 * and begin/terminate events, and reads ExportSettings and the selections. It then hands per-key
 * results back through ExportComplete. IShowMessage lets the presenter report messages without
 * touching the form.
 */
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Services.Export;
using RBD.Common.Enums;
using System;
using System.Collections.Generic;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    public interface IExportView : IView, IShowMessage
    {
        void EnableSelectExamData();

        MainTreeType Receiver
        {
            get;
        }

        MainTreeType Sender
        {
            get;
        }

        Form ParentForm
        {
            get;
        }

        string ExportPath
        {
            set;
        }

        string[] SelectedExamDates
        {
            get;
        }

        /// <summary>
        /// Replaces the grid rows; DataSource returns the array currently bound.
        /// </summary>
        void BindExportList(ExportAbstractEntity[] source);

        IEnumerable<IExportObjectId> SelectedExportData
        {
            get;
        }

        void ExportType(MainTreeType reciever, MainTreeType sender);

        void ExportComplete(List<KeyExportResult> result);

        event EventHandler OnExportBegin;

        event EventHandler OnExportTerminate;

        ExportSettings ExportSettings
        {
            get;
        }

        bool ExportExperts
        {
            set;
        }

        /// <summary>
        /// Sets of exam ids, so marking the same exam twice keeps a single entry; UnselectedExams
        /// is settable so the presenter can reset it.
        /// </summary>
        HashSet<int> SelectedExams { get; }
        HashSet<int> UnselectedExams { get; set; }

        void PopulateColumns(List<GridColumnEntity> columns);
        void SetColumnVisible(string column, bool visible);

        /// <summary>
        /// Raised per row check with the row's id and its new checked state.
        /// </summary>
        event Action<IExportObjectId, bool> OnCheckRow;
        event Action<bool> OnRefreshExams;
        void RefreshExamsLabelInfo();

        ExportAbstractEntity[] DataSource { get; }

        event Action OnSborCountsLoad;
        event Action OnPlanningCountsLoad;
        event Action OnBreakBlocks;
        /// <summary>
        /// Lets the presenter veto or flag a step through ValidateEventArgs before it proceeds.
        /// </summary>
        event EventHandler<ValidateEventArgs> OnValidate;

        bool ShowSborColumns { set; }
        bool ShowPlanningColumns { set; }
        bool ShowBreakBlocksButton { set; }

        event Action OnPlanningDataCheckedChanged;
        event Action OnReloadDataSource;

        /// <summary>
        /// checkAll tells the view whether to check every date it populates.
        /// </summary>
        void PopulateExamDates(List<INameEntity<string>> dates, bool checkAll);

        bool AllowExportPlanning { get; set; }

        void HideSbor();
        void HidePlanning();
        void LoadComplete();

        /// <summary>
        /// Write-only status line text.
        /// </summary>
        string StatusTest { set; }
    }
}
