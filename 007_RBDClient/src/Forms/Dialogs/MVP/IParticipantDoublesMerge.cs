/*
 * View contract for finding and merging duplicate participants in a tree of merge nodes. The
 * presenter reads the search method, the match options and the auto-general rule. It reacts to
 * per-node clicks, select-all toggles, find, auto-general, merge and undo-last-merge. After
 * changes it calls RefreshData and ExpandAll.
 */
using System;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IParticipantDoublesMerge: IView
    {
        void ExpandAll();
        void RefreshData();

        /// <summary>
        /// Per-node clicks on each column pass the clicked node so the presenter can update it.
        /// </summary>
        event Action<ParticipantMergeNode> OnSchoolsClick;
        event Action<ParticipantMergeNode> OnExamsClick;
        event Action<ParticipantMergeNode> OnGroupClick;
        event Action<ParticipantMergeNode> OnGeneralRecordClick;
        event Action<ParticipantMergeNode> OnMergeClick;
        event Action<ParticipantMergeNode> OnFioClick;
        /// <summary>
        /// The bool is the new state for the select-all checkbox of the group or merge column.
        /// </summary>
        event Action<bool> OnSelectAllGroup;
        event Action<bool> OnSelectAllRecordToMerge;
        event Action OnFindDoubles;
        event Action OnAutoGeneral;
        event Action OnDoublesMerge;
        event Action OnCancelLastDoublesMerge;

        ParticipantMergeNodes DataSource { get; set; }
        AutoGeneralRule GeneralRule { get; }
        FindDoublesMethod FindMethod { get; }
        /// <summary>
        /// Matching options read when OnFindDoubles fires.
        /// </summary>
        bool CharMergeOption { get; }
        bool WithoutSpacesOption { get; }
        /// <summary>
        /// Lets the presenter enable undo only after a merge it can cancel.
        /// </summary>
        bool AllowCancelLastMerged { set; }
        bool AllowSelectAllForMerge { set; }
        /// <summary>
        /// The underlying control, for hosting or owning dialogs.
        /// </summary>
        Control ViewControl { get; }
        // Параметр для скрытия/показа помеченных на удаление
        bool IsParticipantDropout { get; }
    }
}
