/*
 * Participant handling for the preview-data step: it builds the participant summary rows of the
 * grid, applies choices made in the participants dialog or by a grid check, and reloads the
 * participant, OY and planning views. When the sender is Valnoren, only participants with
 * EcheloonNumber 1 are offered or changed. Each choice is pushed to a participant through
 * ObjectsTreeRefreshers.RefreshPlanningTree with an excluded flag. RefreshParticipants then
 * rebuilds the filters and view sources from DataSourceManager.DataSource. Progress is reported
 * through MessageManager, and the tab is disabled during long refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// Appends one summary row for a participant group to result. Most columns read "listed
        /// (total)": the first number counts filteredParticipants that match filteredExpression,
        /// and the second counts ready-to-process participants in the whole data source that match
        /// it.
        /// </summary>
        private static void InsertPartitipant(ref List<ImportEntityGridItem> result, IEnumerable<ImportParticipantEntity> filteredParticipants, Guid grouppedId, Boolean disabled, String code, String name, Func<ImportParticipantEntity, Boolean> filteredExpression)
        {
            var list = filteredParticipants.Where(filteredExpression).ToList();
            // Only this total is limited to ReadyToProcess; the broken, excluded and critical
            // figures below count every matching participant in the data source.
            var participants = DataSourceManager.DataSource.Participants.Where(c => c.ReadyToProcess).Where(filteredExpression).ToList();
            var brokens = DataSourceManager.DataSource.Participants.Where(filteredExpression).Count(c => c.IsAnyBroken);
            var excluded = DataSourceManager.DataSource.Participants.Where(filteredExpression).Count(c => c.IsAnyExcluded);
            Boolean critical = DataSourceManager.DataSource.Participants.Where(filteredExpression).Count(c => c.HasCrytical) > 0;

            var allParticipantsCount = participants.Count;
            // If no ready participant is unlocked, including when there are none, the row is
            // disabled even when disabled is false.
            var isAtLeastAccessible = participants.Any(c => !c.IsLockedInInterface);

            int listCount = list.Count;
            // One progress step is taken per inserted row, so callers must reserve a step for each
            // group.
            MessageManager.DoProgressStep();

            // Example: 3 listed of 10 ready gives Count "3 (10)" and Choose from
            // GetChooseState(10, 3). DbEqualented repeats a single number, as in "4 (4)", while
            // Excluded and Broken always start with "0".
            result.Add(new ImportEntityGridItem
            {
                Id = grouppedId,
                Choose = CommonHelper.GetChooseState(allParticipantsCount, listCount),
                IsDisabled = disabled || !isAtLeastAccessible,
                HasCrytical = critical,
                ImportObjectType = MainTreeType.Participant,
                Code = code,
                Name = name,
                Count = String.Format("{0} ({1})", listCount, allParticipantsCount),
                New = String.Format("{0} ({1})", list.Count(x => x.IsNew), participants.Count(x => x.IsNew)),
                Changed = String.Format("{0} ({1})", list.Count(x => x.IsChanged), participants.Count(x => x.IsChanged)),
                DbEqualented = String.Format("{0} ({0})", participants.Count(x => x.DbEqualented)),
                Excluded = String.Format("0 ({0})", excluded),
                Deleted = String.Format("{0} ({1})", list.Count(x => x.IsDeleted), participants.Count(x => x.IsDeleted)),
                Broken = String.Format("0 ({0})", brokens),
                Format = String.Format("{0} ({1})", list.Count(x => x.IsCryticalFormat), participants.Count(x => x.IsCryticalFormat)),
                Obsolete = String.Format("{0} ({1})", list.Count(x => x.IsObsolete), participants.Count(x => x.IsObsolete)),
                BlockedByDate = String.Format("{0} ({1})", list.Count(x => x.BlockedByDate), participants.Count(x => x.BlockedByDate)),
                CodeChanged = String.Format("{0} ({1})", list.Count(x => x.IsCodeChanged), participants.Count(x => x.IsCodeChanged)),
                CodeNonUnique = String.Format("{0} ({1})", list.Count(x => x.IsCodeNonUnique), participants.Count(x => x.IsCodeNonUnique)),
                ParticipantWithDeletedExams = String.Format("{0} ({1})", list.Count(x => x.ParticipantWithDeletedExams), participants.Count(x => x.ParticipantWithDeletedExams)),
                ParticipantWithoutExams = String.Format("{0} ({1})", list.Count(x => x.ParticipantWithoutExams), participants.Count(x => x.ParticipantWithoutExams)),
                ParticipantPersonalDataChanged = String.Format("{0} ({1})", list.Count(x => x.ParticipantPersonalDataChanged), participants.Count(x => x.ParticipantPersonalDataChanged)),
                CryticalPlanningChanges = String.Format("{0} ({1})", list.Count(x => x.CryticalPlanningChanges), participants.Count(x => x.CryticalPlanningChanges)),
            });
        }

        /// <summary>
        /// Opens the participants dialog for one category. When the data source yields no items for
        /// that category, it returns without showing the dialog.
        /// </summary>
        private void ParticipantsDialogProcessing(ViewObjectsParamsEntity parms, ImportEntityGridItem entity, ImportObjectCategory category)
        {
            var dialog = new ImportParticipantsViewPresenter(typeof(Common.Controls.ImportParticipantsViewDialog));
            // The dialog title is the category name followed by a fixed suffix.
            parms.GridInfoTitle = parms.ObjectsCategory + " участники";

            Func<ImportParticipantEntity, bool> result;
            if (WizardSettings.Sender == ImportSenderType.Valnoren)
                result = c => c.EcheloonNumber == 1;
            else
                result = c => true;
             
            var items = DataSourceHelper.GetParticipantsItems(DataSourceManager.DataSource.Participants.Where(result), category);
            if (!items.Any())
                return;

            if (dialog.ShowDialog(items.OfType<ImportParticipantEntity>(), DataSourceManager.DataSource.ParticipantsExams, DataSourceManager.DataSource.Subjects, parms) == System.Windows.Forms.DialogResult.OK)
            {
                // An OK with no selections and no unselections changes nothing, so the full
                // refresh is skipped.
                if (dialog.Unselections.Count == 0 && dialog.Selections.Count == 0)
                    return;

                // Unselected participants are marked excluded before selected ones are marked
                // included. A DtoId present in both lists therefore ends up included, because its
                // second call runs last.
                foreach (var participant in DataSourceManager.DataSource.Participants.Where(c => dialog.Unselections.Contains(c.DtoId)))
                {
                    ImportParticipantEntity t = participant;
                    ObjectsTreeRefreshers.RefreshPlanningTree(t, true);
                }
                foreach (var participant in DataSourceManager.DataSource.Participants.Where(c => dialog.Selections.Contains(c.DtoId)))
                {
                    ImportParticipantEntity t = participant;
                    ObjectsTreeRefreshers.RefreshPlanningTree(t, false);
                }

                // After the dialog changes, the filters are rebuilt as well, since force is false.
                RefreshParticipants(false);
            }
        }

        /// <summary>
        /// Reloads the participant, OY and planning sources in that order. When force is false,
        /// each filter is rebuilt before its source is fetched. A source is pushed to the view only
        /// when its getter returns non-null.
        /// </summary>
        private void RefreshParticipants(Boolean force)
        {
            // With more than 5000 participants, the tab is disabled while the sources load. It is
            // re-enabled at the end in every case.
            if (DataSourceManager.DataSource.Participants.Count > 5000)
                View.EnableDisableTab(false);

            if (!force)
                RefreshParticipantsFilter();

            var participantsSource = GetParticipantsSource(force, false);
            if (participantsSource != null)
            {
                View.SetParticipantSource(participantsSource);
            }

            RefreshOYFilter();
            var oySource = GetOYSource(force, false);
            if (oySource != null)
            {
                View.SetOYSource(oySource);
                View.ProcessEvents();
            }

            RefreshPlanningFilter();
            var planningSource = GetPlanningSource(force);
            if (planningSource != null)
            {
                View.SetPlanningSource(planningSource);
                // Exam counts and conflicts are recomputed only when a new planning source was
                // set.
                UpdatePlanningExamsCount();
                UpdatePlanningConflicts();
                View.ProcessEvents();
            }

            View.EnableDisableTab(true);
        }

        /// <summary>
        /// Applies a grid check to every unlocked participant that passes the sender filter, not
        /// only the ones that were clicked. Each participant is excluded or included according to
        /// excluded.
        /// </summary>
        private void RefreshParticipantsAfterGridCheck(IEnumerable<Guid> ids, Boolean excluded)
        {
            if (DataSourceManager.DataSource.Participants.Count > 5000)
            {
                View.EnableDisableTab(false);
                // Large data sets get a two-step progress bar. One step is taken here and the
                // other after the loop.
                MessageManager.SetUpProgress(2);
                MessageManager.DoProgressStep();
            }

            var changedParticipantsId = new HashSet<Guid>();
            Func<ImportParticipantEntity, bool> result;
            if (WizardSettings.Sender == ImportSenderType.Valnoren)
                result = x => x.EcheloonNumber == 1;
            else
                result = x => true;

            // This query is lazy and is enumerated three times: for the id set, for the progress
            // count and by the loop.
            var filteredParticipants = DataSourceManager.DataSource.Participants.Where(c => !c.IsLockedInInterface).Where(result);
            changedParticipantsId.UnionWith(filteredParticipants.Select(c => c.DtoId));
            
            if (DataSourceManager.DataSource.HasPlanning)
            {
                View.EnableDisableTab(false);
                // With planning, the progress bar is reset to one step per participant plus two.
                // For example, 100 participants give 102 steps, and the loop takes 100 of them.
                MessageManager.SetUpProgress(filteredParticipants.Count() + 2);
            }

            foreach (var participant in filteredParticipants)
            {
                ImportParticipantEntity t = participant;
                ObjectsTreeRefreshers.RefreshPlanningTree(t, excluded);
                MessageManager.DoProgressStep();
            }

            MessageManager.DoProgressStep();

            // Rebuilds the views with the new exclusion state, which also re-enables the tab.
            RefreshParticipants(false);
        }
    }
}
