/*
 * Builds the experts grid for the import preview step. The view's nine expert filter flags are
 * copied into the current import template. Those same flags then drive a chain of
 * SeparateCollection calls over the ready-filtered experts, threading a shared ignore set from one
 * call to the next. After that, the planning tree is refreshed where needed, and the surviving
 * import-ready experts are grouped into grid items by school (Ps sender) or by government.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// Copies all nine view checkboxes into the template before reading IsChanged, so the
        /// save-template button reflects the flags just assigned.
        /// </summary>
        public void RefreshExpertsTemplate()
        {
            CurrentImportTemplate.ExpertsTemplate.ExpertNew = View.ExpertNew;
            CurrentImportTemplate.ExpertsTemplate.ExpertChanged = View.ExpertChanged;
            CurrentImportTemplate.ExpertsTemplate.ExpertObsolete = View.ExpertObsolete;
            CurrentImportTemplate.ExpertsTemplate.ExpertDeleted = View.ExpertDeleted;

            CurrentImportTemplate.ExpertsTemplate.ExpertCryticalFormat = View.ExpertCryticalFormat;
            CurrentImportTemplate.ExpertsTemplate.ExpertWithoutSpec = View.ExpertWithoutSpec;
            CurrentImportTemplate.ExpertsTemplate.ExpertWithChangedPersData = View.ExpertWithChangedPersData;
            CurrentImportTemplate.ExpertsTemplate.ExpertCodeChanged = View.ExpertCodeChanged;
            CurrentImportTemplate.ExpertsTemplate.ExpertCodeNonUnique = View.ExpertCodeNonUnique;

            View.ShowHideSaveChangesTemplateButton(CurrentImportTemplate.IsChanged);
        }


        /// <summary>
        /// Returns the experts to show in the grid, or null when force is set, nothing needed a
        /// tree refresh, and this is not the first call; callers treat null as "leave the grid as
        /// it is".
        /// </summary>
        private IEnumerable<ImportExpertEntity> GetSeparatedExpertsCollection(bool force, bool firstcall)
        {
            // Materialized as a list because it is passed by ref to every SeparateCollection call,
            // later used in Except, and appended to with AddRange.
            var expertsCollectionFiltered = 
                DataSourceManager.DataSource.Experts.Where(c => c.IsReadyFiltered).ToList();

            // The template is synced first so it matches the flags used by the separation calls
            // below.
            RefreshExpertsTemplate();

            // Starts empty; each call's returned set becomes the input of the next, so the order
            // of the nine calls below is part of the result.
            var ignoreList = new HashSet<Guid>();

            ignoreList = SeparateCollection<ImportExpertEntity, ExpertsDto>(ref expertsCollectionFiltered, 
                                            View.ExpertNew, c => c.IsNew, c => !c.IsNew, 
                                            DataSourceManager.DataSource.Experts, ignoreList);

            ignoreList = SeparateCollection<ImportExpertEntity, ExpertsDto>(ref expertsCollectionFiltered, 
                                            View.ExpertChanged, c => c.IsChanged, c => !c.IsChanged, 
                                            DataSourceManager.DataSource.Experts, ignoreList);

            ignoreList = SeparateCollection<ImportExpertEntity, ExpertsDto>(ref expertsCollectionFiltered, 
                                            View.ExpertObsolete, c => c.IsObsolete, c => !c.IsObsolete, 
                                            DataSourceManager.DataSource.Experts, ignoreList);

            ignoreList = SeparateCollection<ImportExpertEntity, ExpertsDto>(ref expertsCollectionFiltered, 
                                            View.ExpertDeleted, c => c.IsDeleted, c => !c.IsDeleted, 
                                            DataSourceManager.DataSource.Experts, ignoreList);

            ignoreList = SeparateCollection<ImportExpertEntity, ExpertsDto>(ref expertsCollectionFiltered, 
                                            View.ExpertCryticalFormat, c => c.IsCryticalFormat, c => !c.IsCryticalFormat, 
                                            DataSourceManager.DataSource.Experts, ignoreList);

            ignoreList = SeparateCollection<ImportExpertEntity, ExpertsDto>(ref expertsCollectionFiltered, 
                                            View.ExpertWithoutSpec, c => c.ExpertWithoutSpec, c => !c.ExpertWithoutSpec, 
                                            DataSourceManager.DataSource.Experts, ignoreList);

            ignoreList = SeparateCollection<ImportExpertEntity, ExpertsDto>(ref expertsCollectionFiltered, 
                                            View.ExpertWithChangedPersData, c => c.ExpertWithChangedPersData, c => !c.ExpertWithChangedPersData, 
                                            DataSourceManager.DataSource.Experts, ignoreList);

            ignoreList = SeparateCollection<ImportExpertEntity, ExpertsDto>(ref expertsCollectionFiltered, 
                                            View.ExpertCodeChanged, c => c.IsCodeChanged, c => !c.IsCodeChanged,
                                            DataSourceManager.DataSource.Experts, ignoreList);

            ignoreList = SeparateCollection<ImportExpertEntity, ExpertsDto>(ref expertsCollectionFiltered, 
                                            View.ExpertCodeNonUnique, c => c.IsCodeNonUnique, c => !c.IsCodeNonUnique,
                                            DataSourceManager.DataSource.Experts, ignoreList);
            // With force, excluded experts left in the filtered list are refreshed with false.
            // Ready-filtered experts no longer in that list are refreshed with true. If neither
            // loop runs on a non-first call, the method stops early with null.
            if (force)
            {
                bool needForceRefresh = false;
                foreach (var expert in expertsCollectionFiltered.Where(c => c.IsExcluded))
                {
                    needForceRefresh = true;
                    ObjectsTreeRefreshers.RefreshPlanningTree(expert, false);
                }
                // Compares against the list as modified by the separation calls, so this yields
                // ready-filtered experts that the separation no longer keeps in it.
                var otherExperts = DataSourceManager.DataSource.Experts.Where(c => c.IsReadyFiltered).Except(expertsCollectionFiltered);
                foreach (var expert in otherExperts)
                {
                    needForceRefresh = true;
                    ObjectsTreeRefreshers.RefreshPlanningTree(expert, true);
                }
                //If there is not force refresh needed it means that everything is alright
                if (!needForceRefresh && !firstcall)
                    return null;
            }
            // Adds experts that are ready to process and not excluded, and that either must be
            // loaded or are locked in the interface.
            var expertsCollection = DataSourceManager.DataSource.Experts.Where(c => (c.ReadyToProcess && c.IsMustBeLoad && !c.IsExcluded) ||
                                                                                    (c.ReadyToProcess && c.IsLockedInInterface && !c.IsExcluded));
            // Appended without merging, so an expert already in the filtered list can be added
            // again.
            expertsCollectionFiltered.AddRange(expertsCollection);
            // Only ReadyToImport entities reach the grid; ToList fixes the result before grouping.
            IEnumerable<ImportExpertEntity> result = expertsCollectionFiltered.Where(c => c.ReadyToImport).ToList();
            return result;
        }

        /// <summary>
        /// Non-main duplicates are refreshed in the planning tree with true before separation runs.
        /// A null from separation is passed straight through, and the Ps sender chooses school
        /// grouping over government grouping.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> GetExpertsSource(bool force, bool firstcall)
        {
            var duplicates = DataSource.Experts.Where(c => c.IsDuplicate && !c.IsMainEntity);
            foreach (var importExpertEntity in duplicates)
                ObjectsTreeRefreshers.RefreshPlanningTree(importExpertEntity, true);
            var experts = GetSeparatedExpertsCollection(force, firstcall);
            if (experts == null)
                return null;
            return (WizardSettings.Sender == ImportSenderType.Ps)
                       ? ExpertsGrouppedByOY(experts.ToList())
                       : ExpertsGrouppedByGovernments(experts.ToList());

        }

        /// <summary>
        /// Adds one InsertExpert group per school, matched on the expert's School id. The group's
        /// flag is true for a new school that is not ready to import.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> ExpertsGrouppedByOY(IEnumerable<ImportExpertEntity> filteredExperts)
        {
            var schools = DataSourceManager.DataSource.Schools.ToList();
            // Progress is sized by the school count, not the expert count. For example, 600
            // experts and 40 schools give 40 progress steps, while 500 experts give no progress at
            // all.
            if (DataSourceManager.DataSource.Experts.Count > 500)
                MessageManager.SetUpProgress(schools.Count);
            // Lets the view handle pending events before the grouping loop runs.
            View.ProcessEvents();
            var itemsToSource = new List<ImportEntityGridItem>();
            foreach (var school in schools)
                InsertExpert(ref itemsToSource, filteredExperts,
                             school.DtoId,
                             !school.ReadyToImport && school.IsNew,
                             school.Item.SchoolCode.ToString(),
                             school.Item.SchoolName,
                             c => (c.Item.School == school.DtoId));
            // Checked against all ready-to-process experts rather than the filtered set. It adds a
            // "---" group under Guid.Empty for experts without a school.
            if (DataSourceManager.DataSource.Experts.Count(c => c.ReadyToProcess && !c.Item.School.HasValue) > 0)
                InsertExpert(ref itemsToSource, filteredExperts,
                             Guid.Empty,
                             false,
                             "---",
                             "---",
                             c => !c.Item.School.HasValue);
            return itemsToSource;
        }

        /// <summary>
        /// Same layout as the school grouping, but groups by the expert's Government id with a
        /// threshold of 300 experts. For example, 301 experts and 12 governments give 12 progress
        /// steps.
        /// </summary>
        private IEnumerable<ImportEntityGridItem> ExpertsGrouppedByGovernments(IEnumerable<ImportExpertEntity> filteredExperts)
        {
            var governments = DataSourceManager.DataSource.Governments.ToList();
            if (DataSourceManager.DataSource.Experts.Count > 300)
                MessageManager.SetUpProgress(governments.Count);
            View.ProcessEvents();
            var itemsToSource = new List<ImportEntityGridItem>();
            foreach (var government in governments)
                InsertExpert(ref itemsToSource, filteredExperts,
                             government.DtoId,
                             !government.ReadyToImport && government.IsNew,
                             government.Item.GovernmentCode.ToString(),
                             government.Item.GovernmentName,
                             c => (c.Item.Government == government.DtoId));
            // The fallback group takes only experts with neither a school nor a government. An
            // expert with a school but no government matches no government group and is not in
            // this group either.
            if (DataSourceManager.DataSource.Experts.Count(c => c.ReadyToProcess && !c.Item.School.HasValue && !c.Item.Government.HasValue) > 0)
                InsertExpert(ref itemsToSource, filteredExperts,
                             Guid.Empty,
                             false,
                             "---",
                             "---",
                             c => (!c.Item.School.HasValue && !c.Item.Government.HasValue));
            return itemsToSource;
        }
    }
}
