/*
 * View contract for the preview step. It merges the six check interfaces and adds six grids: OY,
 * participants, stations, station workers, experts and planning. Each grid has a Set…Source
 * method, an Is…Active flag and an OnRefresh… event, and five of them also have a duplicates flag.
 * The step also manages import templates identified by Guid and shows six conflict texts.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.ImportSteps.PreviewDataStep;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;


namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IPreviewDataStep : IView,
                                        IOyChecks,
                                        IParticipantsChecks,
                                        IStationsChecks,
                                        IStationWorkersChecks,
                                        IExpertsChecks,
                                        IPlanningChecks
    {
        /// <summary>
        /// The six conflict strings are write-only: the presenter pushes text and cannot read it
        /// back through this interface.
        /// </summary>
        string ParticipantsPlanningConflictsMessage { set; }
        string WorkersPlanningConflictsMessage { set; }
        string WorkersPositionPlanningConflictsMessage { set; }
        string WorkersStationsPlanningConflictsMessage { set; }
        string AuditoriumStationPlanningConflictMessage { set; }
        string OneAuditoriumOnOneVerbalExamInTwoForm { set; }

        void EnableDisableTab(bool enabled);
        /// <summary>
        /// TabPages is nested in the PreviewDataStep class, which has the same name as its
        /// namespace, hence the doubled qualifier.
        /// </summary>
        void OnOffTab(bool enabled, PreviewDataStep.PreviewDataStep.TabPages page);
        void ShowHideTab(bool show, PreviewDataStep.PreviewDataStep.TabPages page);

        /// <summary>
        /// The template list and the Guid to preselect arrive together. SelectedTemplateId is
        /// read-only, so selection changes reach the presenter through OnSelectedTemplateChanged.
        /// </summary>
        void BindTemplates(List<INameEntity<Guid>> templates, Guid id);
        Guid SelectedTemplateId { get; }
        void HideImportTemplates();

        event Action OnSaveTemplateChanges;
        event Action<Guid> OnSelectedTemplateChanged;
        event Action OnSaveAsNewTemplate;
        event Action<Guid> OnEditImportTemplate;
        event Action<Guid> OnDeleteImportTemplate;
        void ProcessEvents();
        bool DisableCheckEvents { get; set; }
        void ShowHideAuditoriumsCorrection(bool show);

        void SetOYSource(IEnumerable<ImportEntityGridItem> source);
        void SetParticipantSource(IEnumerable<ImportEntityGridItem> source);
        void SetStationSource(IEnumerable<ImportEntityGridItem> source);
        void SetStationWorkersSource(IEnumerable<ImportEntityGridItem> source);
        void SetExpertsSource(IEnumerable<ImportEntityGridItem> source);
        void SetPlanningSource(IEnumerable<ImportEntityGridItem> source);

        /// <summary>
        /// OnCellClick pairs one row with an ImportObjectCategory, while OnChoose passes a batch of
        /// rows with a single checked state.
        /// </summary>
        event Action<ImportEntityGridItem, ImportObjectCategory> OnCellClick;
        event Action<IEnumerable<ImportEntityGridItem>, bool> OnChoose;
        event Action OnRefreshOY;
        event Action OnRefreshParticipants;
        event Action OnRefreshStations;
        event Action OnRefreshStationWorkers;
        event Action OnRefreshExperts;
        event Action OnRefreshPlanning;
        event Action OnDialogExams;
        /// <summary>
        /// ShowDuplicatesDialog takes a MainTreeType argument instead of having a separate event
        /// for each grid.
        /// </summary>
        event Action<MainTreeType> ShowDuplicatesDialog;
        event Action ShowCorrectAuditoriumsDialog;

        bool IsOYActive { get; set; }
        bool IsParticipantsActive { get; set; }
        bool IsStationsActive { get; set; }
        bool IsStationWorkersActive { get; set; }
        bool IsExpertsActive { get; set; }
        bool IsPlanningActive { get; set; }

        bool IsPepsVisible { get; set; }
        bool IsPvepsVisible { get; set; }

        /// <summary>
        /// Only the five entity grids have a duplicates flag; planning has no counterpart.
        /// </summary>
        bool OyHasDuplicates { get; set; }
        bool ParticipantsHasDuplicates { get; set; }
        bool StationsHasDuplicates { get; set; }
        bool WorkersHasDuplicates { get; set; }
        bool ExpertsHasDuplicates { get; set; }
        string ExamsInfoText { set; }
        void ShowHideSaveChangesTemplateButton(bool show);
    }
}
