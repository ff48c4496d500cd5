/*
 * Builds the school rows of the import preview grid and redraws every preview tab after the user
 * changes which schools are chosen. InsertSchool condenses the schools matching a predicate into
 * one summary row of "chosen (total)" counts and appends it to the caller's list.
 * OYDialogProcessing and RefreshSchoolsAfterGridCheck both react to a selection change the same
 * way: they refresh the planning tree of each affected school through ObjectsTreeRefreshers, then
 * call RefreshOY. RefreshOY rebuilds each tab's filter and grid source in a fixed order: schools,
 * participants, stations, station workers, experts, planning. All data is read from the shared
 * DataSourceManager.DataSource.Schools collection, and progress is reported through
 * MessageManager.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;

#endregion

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        #region Private Methods

        #region OY

        /// <summary>
        /// Appends one row to result that sums up the schools matching filteredExpression. The
        /// chosen state comes from CommonHelper.GetChooseState, which compares the total count with
        /// the chosen count.
        /// </summary>
        private static void InsertSchool(ref List<ImportEntityGridItem> result,
            IEnumerable<ImportSchoolEntity> filteredSchools, Guid grouppedId, bool disabled, string code, string name,
            Func<ImportSchoolEntity, bool> filteredExpression)
        {
            // chsch is the chosen subset taken from the caller's filteredSchools. allschools is
            // every ReadyToProcess school in the whole data source that matches the same
            // predicate. These give the first and second numbers of each "x (y)" column.
            var chsch = filteredSchools.Where(filteredExpression).ToList();
            var allschools = DataSourceManager.DataSource.Schools.Where(c => c.ReadyToProcess).Where(filteredExpression)
                .ToList();

            // Broken, excluded and critical are counted over all matching schools, not only
            // ReadyToProcess ones. For that reason Excluded and Broken show a fixed "0" as their
            // first number.
            var bkCount = DataSourceManager.DataSource.Schools.Where(filteredExpression).Count(c => c.IsAnyBroken);
            var exCount = DataSourceManager.DataSource.Schools.Where(filteredExpression).Count(c => c.IsAnyExcluded);
            var hasCrytical =
                DataSourceManager.DataSource.Schools.Where(filteredExpression).Count(c => c.HasCrytical) > 0;

            var allCount = allschools.Count;
            var chCount = chsch.Count;

            // Example: 3 chosen out of 10 ready schools gives Count "3 (10)". The row is disabled
            // when the caller asks for it or when no ready school is unlocked. This also covers an
            // empty allschools, because Any is then false. DbEqualented repeats the allschools
            // count in both places, for example "4 (4)".
            var entity = new ImportEntityGridItem
                             {
                                 Id = grouppedId,
                                 Choose = CommonHelper.GetChooseState(allCount, chCount),
                                 IsDisabled = disabled || !allschools.Any(c => !c.IsLockedInInterface),
                                 HasCrytical = hasCrytical,
                                 ImportObjectType = MainTreeType.School,
                                 Code = code,
                                 Name = name,
                                 Count = string.Format("{0} ({1})", chCount, allCount),
                                 New = string.Format("{0} ({1})", chsch.Count(x => x.IsNew), allschools.Count(x => x.IsNew)),
                                 Deleted =
                                     string.Format("{0} ({1})", chsch.Count(x => x.IsDeleted),
                                         allschools.Count(x => x.IsDeleted)),
                                 Excluded = string.Format("0 ({0})", exCount),
                                 Broken = string.Format("0 ({0})", bkCount),
                                 Changed =
                                     string.Format("{0} ({1})", chsch.Count(x => x.IsChanged),
                                         allschools.Count(x => x.IsChanged)),
                                 DbEqualented =
                                     string.Format("{0} ({0})", allschools.Count(x => x.DbEqualented)),
                                 Format = string.Format("{0} ({1})", chsch.Count(x => x.IsCryticalFormat),
                                     allschools.Count(x => x.IsCryticalFormat)),
                                 Obsolete = string.Format("{0} ({1})", chsch.Count(x => x.IsObsolete),
                                     allschools.Count(x => x.IsObsolete)),

                                 CodeChanged = string.Format("{0} ({1})", chsch.Count(x => x.IsCodeChanged),
                                     allschools.Count(x => x.IsCodeChanged)),

                                 CodeNonUnique = string.Format("{0} ({1})", chsch.Count(x => x.IsCodeNonUnique),
                                     allschools.Count(x => x.IsCodeNonUnique)),

                                 DeletedOYWithParticipants =
                                     string.Format("{0} ({1})", chsch.Count(x => x.DeletedOYWithParticipants),
                                         allschools.Count(x => x.DeletedOYWithParticipants)),

                                 DeletedOYWithSbor =
                                     string.Format("{0} ({1})", chsch.Count(x => x.DeletedOYWithSbor),
                                         allschools.Count(x => x.DeletedOYWithSbor)),

                                 DeletedOYWithPlanning =
                                     string.Format("{0} ({1})",
                                         chsch.Count(x => x.DeletedOYWithPlanning),
                                         allschools.Count(x => x.DeletedOYWithPlanning))
                             };


            result.Add(entity);
            // One progress step is taken per inserted row, so the caller's progress total has to
            // include one step for each row.
            MessageManager.DoProgressStep();
        }


        /// <summary>
        /// Opens the objects dialog for the schools under a grid row in the given category. If the
        /// user confirms an actual change, the planning trees are refreshed and the whole preview
        /// is rebuilt.
        /// </summary>
        private void OYDialogProcessing(ViewObjectsParamsEntity parms, ImportEntityGridItem entity,
            ImportObjectCategory category)
        {
            IImportCommonViewPresenter<ImportSchoolEntity> dialog =
                new ImportCommonViewPresenter<ImportSchoolEntity>(typeof (ImportObjectsViewDialog));

            parms.GridInfoTitle = parms.ObjectsCategory + " школы";

            // The predicate depends on the sender. For manually entered schools, the row id is a
            // group id, and the schools must sit directly under MassiveId. Otherwise the row id is
            // the parent id, and schools parented by MassiveId are left out.
            // RefreshSchoolsAfterGridCheck splits the two cases the same way.
            var filteredExpression = ImportSenderType.ManuallySchools == WizardSettings.Sender
                                         ? (Func<ImportSchoolEntity, bool>) (
                                               c =>
                                               c.GroupId == entity.Id && c.ParentId == DataSourceHelper.MassiveId)
                                         : (c => c.ParentId == entity.Id && c.ParentId != DataSourceHelper.MassiveId);

            var gridEntities = DataSourceHelper.GetSchoolItems(
                DataSourceManager.DataSource.Schools.Where(filteredExpression), category);


            // With no schools in this category, no dialog is shown and nothing is refreshed.
            if (!gridEntities.Any())
                return;

            var showedWindow =
                dialog.ShowDialog(gridEntities.OfType<ImportSchoolEntity>(), parms);

            if (showedWindow == DialogResult.OK)
            {
                // OK with neither selections nor unselections counts as no change, so the costly
                // refresh is skipped.
                if (dialog.Unselections.Count == 0 && dialog.Selections.Count == 0)
                    return;

                // These loops select schools by OrgStructureId, not by the predicate used for the
                // dialog. Every matching school is refreshed with true before any school is
                // refreshed with false.
                foreach (ImportSchoolEntity oySchool in
                    DataSourceManager.DataSource.Schools.Where(c => c.OrgStructureId == entity.Id))
                {
                    ImportSchoolEntity schl = oySchool;

                    ObjectsTreeRefreshers.RefreshPlanningTree(schl, true);
                }

                foreach (ImportSchoolEntity oySchool in
                    DataSourceManager.DataSource.Schools.Where(c => c.OrgStructureId == entity.Id))
                {
                    ImportSchoolEntity schl = oySchool;

                    ObjectsTreeRefreshers.RefreshPlanningTree(schl, false);
                }

                RefreshOY(false);
            }
        }

        /// <summary>
        /// force is passed to each Get*Source call. The schools filter is rebuilt only when force
        /// is false, while the filters of the other tabs are always rebuilt. The order of the steps
        /// is fixed, and the schools tab comes first.
        /// </summary>
        private void RefreshOY(bool force)
        {
            // For more than 500 schools, the tabs are disabled while the grids rebuild. The call
            // at the end of the method re-enables them in every case.
            if (DataSourceManager.DataSource.Schools.Count > 500)
                View.EnableDisableTab(false);

            if (!force)
                RefreshOYFilter();

            IEnumerable<ImportEntityGridItem> oyView = GetOYSource(force, false);

            // A null source leaves that grid's current data in place. ProcessEvents is called
            // after each grid is set, before the next source is built.
            if (oyView != null)
            {
                View.SetOYSource(oyView);
                View.ProcessEvents();
            }


            RefreshParticipantsFilter();

            IEnumerable<ImportEntityGridItem> participantsView = GetParticipantsSource(force, false);

            if (participantsView != null)
            {
                View.SetParticipantSource(participantsView);
                View.ProcessEvents();
            }


            RefreshStationsFilter();

            IEnumerable<ImportEntityGridItem> stationsView = GetStationsSource(force, false);

            if (stationsView != null)
            {
                View.SetStationSource(stationsView);
                View.ProcessEvents();
            }

            RefreshStationWorkersFilter();

            IEnumerable<ImportEntityGridItem> stationWorkersView = GetStationWorkersSource(force, false);

            if (stationWorkersView != null)
            {
                View.SetStationWorkersSource(stationWorkersView);
                View.ProcessEvents();
            }

            RefreshExpertsFilter();

            IEnumerable<ImportEntityGridItem> expertsView = GetExpertsSource(force, false);

            if (expertsView != null)
            {
                View.SetExpertsSource(expertsView);
                View.ProcessEvents();
            }


            RefreshPlanningFilter();

            IEnumerable<ImportEntityGridItem> planningView = GetPlanningSource(force);

            // The planning exam count and conflicts are recalculated only when a new planning
            // source was returned.
            if (planningView != null)
            {
                View.SetPlanningSource(planningView);
                UpdatePlanningExamsCount();
                UpdatePlanningConflicts();
                View.ProcessEvents();
            }


            View.EnableDisableTab(true);
        }

        /// <summary>
        /// ids are the grid row ids whose check state changed. excluded is passed on to
        /// RefreshPlanningTree for each affected school that is not locked in the interface.
        /// </summary>
        private void RefreshSchoolsAfterGridCheck(IEnumerable<Guid> ids, bool excluded)
        {
            var schools = new HashSet<Guid>();

            Func<ImportSchoolEntity, bool> expression = null;

            // In manual mode, a school matches either by its own DtoId or through its group when
            // it sits under MassiveId. Otherwise it matches through its parent row.
            if (ImportSenderType.ManuallySchools == WizardSettings.Sender)
                expression =
                    c =>
                    ids.Contains(c.DtoId) ||
                    (ids.Contains(c.GroupId) && c.ParentId == DataSourceHelper.MassiveId);
            else
                expression = c => ids.Contains(c.ParentId) && c.ParentId != DataSourceHelper.MassiveId;

            // This query is lazy and is enumerated again at each use, so it re-reads Schools each
            // time.
            var schoolsUpdate = DataSourceManager.DataSource.Schools.Where(c => !c.IsLockedInInterface).Where(expression);


            schools.UnionWith(schoolsUpdate.Select(c => c.DtoId));
            if (DataSourceManager.DataSource.HasPlanning)
            {
                View.EnableDisableTab(false);

                // The total is the school count plus one, matching one step per school and one
                // final step. For example, 4 schools give 5 steps. The progress is set up only
                // when the data source has planning, but the steps are taken either way.
                MessageManager.SetUpProgress(schoolsUpdate.Count() + 1);
            }
            foreach (ImportSchoolEntity school in schoolsUpdate)
            {
                ObjectsTreeRefreshers.RefreshPlanningTree(school, excluded);
                MessageManager.DoProgressStep();
            }

            MessageManager.DoProgressStep();
            // false makes RefreshOY rebuild the schools filter, so the new check states appear in
            // the rows.
            RefreshOY(false);
        }
        #endregion
        #endregion
    }
}
