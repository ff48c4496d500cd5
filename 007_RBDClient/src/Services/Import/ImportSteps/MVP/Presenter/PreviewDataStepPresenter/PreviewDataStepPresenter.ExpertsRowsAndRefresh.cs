/*
 * Builds the expert rows of the import preview grid and keeps the expert, OY and planning views in
 * step with which experts are marked ReadyToProcess. InsertExpert counts one group's experts, all
 * of them against those ready to process, and appends one summary row. ExpertsDialogProcessing and
 * RefreshExpertsAfterGridCheck pick experts by whether School or Government is set and by the
 * sender type. They push expert state into the planning tree through
 * ObjectsTreeRefreshers.RefreshPlanningTree and then call RefreshExperts(false), which rebuilds
 * the experts, OY and planning filters and sources in that order. All of these methods read the
 * shared DataSourceManager.DataSource.Experts collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Controls;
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


        #region Вспомогательные функции

        /// <summary>
        /// Добавляет эксперта в список значений грида
        /// </summary>
        /// <param name="result">Список, в который вставляется эксперт</param>
        /// <param name="filteredExperts">Список экспертов, из которого выполняется выборка</param>
        /// <param name="grouppedId">Идентификатор для эксперта</param>
        /// <param name="disabled">Признак запрета взаимодействия</param>
        /// <param name="code">Код эксперта</param>
        /// <param name="name">Имя эксперта</param>
        /// <param name="filteredExpression">Выражение для выборки</param>
        private static void InsertExpert(ref List<ImportEntityGridItem> result, IEnumerable<ImportExpertEntity> filteredExperts, Guid grouppedId, bool disabled, string code, string name, 
            Func<ImportExpertEntity, bool> filteredExpression)
        {
            // experts comes from the passed filteredExperts, while the included, broken and
            // critical figures below come from the whole DataSourceManager.DataSource.Experts
            // list, so the two halves of each "all (included)" pair can come from different
            // collections.
            var experts = filteredExperts.Where(filteredExpression).ToList(); // Все эксперты группы  
            var includedExperts = DataSourceManager.DataSource.Experts.Where(c => c.ReadyToProcess).Where(filteredExpression).ToList(); // Только включаемые эксперты группы
            // Counts every matching expert with IsAnyBroken, ready or not; the Broken cell shows
            // it as "0 (n)", with the first number fixed at zero.
            var has_not_processed_СBroken_DataExpert = DataSourceManager.DataSource.Experts.Where(filteredExpression).Count(c => c.IsAnyBroken); // Есть нерешенные эксперты с проблемами с данными
            var hasCryticalExperts = DataSourceManager.DataSource.Experts.Where(filteredExpression).Count(c => c.HasCrytical) > 0; // Есть эксперты с ошибками, критичными для специалиста (ФИО, Пол, Дата рождения, Адрес проживания)
            var includedCount = includedExperts.Count;
            // Any on an empty list is false, so a group with no included experts, or with only
            // locked ones, gets IsDisabled set even when disabled is false.
            bool interactive = includedExperts.Any(c => !c.IsLockedInInterface); // для блокключения кнопок интерфейса
            var allCount = experts.Count;
            
            MessageManager.DoProgressStep();

            // Example: a group of 10 experts, 4 of them ready to process, with 5 new experts of
            // which 3 are ready, gets Count "10 (4)" and New "5 (3)". DbEqualented repeats the
            // included count in both places.
            result.Add(new ImportEntityGridItem
            {
                Id = grouppedId,
                Choose = CommonHelper.GetChooseState(includedCount, allCount),
                IsDisabled = disabled || (!interactive),
                HasCrytical = hasCryticalExperts ,
                ImportObjectType = MainTreeType.Expert,
                Code = code,
                Name = name,
                Count = string.Format("{0} ({1})", allCount, includedCount),
                New = string.Format("{0} ({1})", experts.Count(x => x.IsNew), includedExperts.Count(x => x.IsNew)),
                Changed = string.Format("{0} ({1})", experts.Count(x => x.IsChanged), includedExperts.Count(x => x.IsChanged)),
                DbEqualented = string.Format("{0} ({0})", includedExperts.Count(x => x.DbEqualented)),
                Deleted = string.Format("{0} ({1})", experts.Count(x => x.IsDeleted), includedExperts.Count(x => x.IsDeleted)),
                Broken = string.Format("0 ({0})", has_not_processed_СBroken_DataExpert),
                Format = string.Format("{0} ({1})", experts.Count(x => x.IsCryticalFormat), includedExperts.Count(x => x.IsCryticalFormat)),
                Obsolete = string.Format("{0} ({1})", experts.Count(x => x.IsObsolete), includedExperts.Count(x => x.IsObsolete)),
                CodeChanged = string.Format("{0} ({1})", experts.Count(x => x.IsCodeChanged), includedExperts.Count(x => x.IsCodeChanged)),
                CodeNonUnique = string.Format("{0} ({1})", experts.Count(x => x.IsCodeNonUnique), includedExperts.Count(x => x.IsCodeNonUnique)),
                ExpertWithoutSpec = string.Format("{0} ({1})", experts.Count(x => x.ExpertWithoutSpec), includedExperts.Count(x => x.ExpertWithoutSpec)),
                ExpertWithChangedPersData = string.Format("{0} ({1})", experts.Count(x => x.ExpertWithChangedPersData), includedExperts.Count(x => x.ExpertWithChangedPersData))
            });
        }


        /// <summary>
        /// Общая процедура по отображению диалога списка данных для экспертов
        /// </summary>
        /// <param name="parms">Объект с входными параметрами диалога</param>
        /// <param name="entity">Объект с данными</param>
        /// <param name="category">Категория экспертов для обработки</param>
        private void ExpertsDialogProcessing(ViewObjectsParamsEntity parms, ImportEntityGridItem entity, ImportObjectCategory category)
        {
            var dialog = new ImportCommonViewPresenter<ImportExpertEntity>(typeof(ImportObjectsViewDialog));
            // parms is changed in place, so the caller's object keeps this title, which is the
            // category text followed by the word for experts.
            parms.GridInfoTitle = parms.ObjectsCategory + " эксперты";

            Func<ImportExpertEntity, bool> expertSchoolGovErts = null;

            // Id is cast to Guid, so it must hold one. Guid.Empty stands for experts with neither
            // School nor Government. Any other Id selects the School-linked experts when the
            // sender is TestingCore and the Government-linked ones otherwise, whatever the exact
            // Guid is.
            if ((Guid)entity.Id == Guid.Empty)
                expertSchoolGovErts = c => (!c.Item.School.HasValue && !c.Item.Government.HasValue);
            else if (WizardSettings.Sender == ImportSenderType.TestingCore)
                expertSchoolGovErts = c => (c.Item.School.HasValue);
            else
                expertSchoolGovErts = c => (c.Item.Government.HasValue);


            // The group filter is applied first, and the filtered list and the category then go to
            // DataSourceHelper.GetExpertsItems, whose result feeds the dialog.
            var expertsSource = DataSourceHelper.GetExpertsItems<ImportExpertEntity>(DataSourceManager.DataSource.Experts.
                                                                                        Where(expertSchoolGovErts), category);

            // An empty result shows no dialog and leaves the grid and planning tree as they are.
            if (!expertsSource.Any()) return;


            if (dialog.ShowDialog(expertsSource.OfType<ImportExpertEntity>(), parms) == System.Windows.Forms.DialogResult.OK)
            {
                // If nothing was checked or unchecked in the dialog, the tree and grid refresh
                // below is skipped.
                if (dialog.Unselections.Count == 0 && dialog.Selections.Count == 0) return;

                // The planning tree is refreshed for every expert in the data source, not only the
                // dialog's group: first true for each ready expert, then false for each one not
                // ready.
                foreach (var expert in DataSourceManager.DataSource.Experts.Where(c => c.ReadyToProcess))
                {
                    ObjectsTreeRefreshers.RefreshPlanningTree(expert, true);
                }


                foreach (var expert in DataSourceManager.DataSource.Experts.Where(c => !c.ReadyToProcess))
                {
                    ObjectsTreeRefreshers.RefreshPlanningTree(expert, false);
                }

                // force is false, so RefreshExperts rebuilds the experts quick filter before it
                // fetches the sources.
                RefreshExperts(false);
            }
        }

        /// <summary>
        /// Процедура по обновлению быстрых фильтров для экспертов
        /// </summary>
        /// <param name="force">Признак полного обновления грида</param>
        private void RefreshExperts(bool force)
        {
            // With more than 300 experts the tab is disabled during the refresh. The final
            // EnableDisableTab(true) turns it back on and also runs for smaller lists.
            if (DataSourceManager.DataSource.Experts.Count > 300)
                View.EnableDisableTab(false);

            // Only a non-forced refresh rebuilds the experts filter first; the OY and planning
            // filters below are rebuilt in both cases.
            if (!force)
                RefreshExpertsFilter();

            var expertsSource = GetExpertsSource(force, false);

            // A null source leaves the view's current experts source in place; the OY and planning
            // sources below follow the same rule.
            if (expertsSource != null)
                View.SetExpertsSource(expertsSource);




            RefreshOYFilter();

            var oySource = GetOYSource(force, false);

            if (oySource != null)
            {
                View.SetOYSource(oySource);
                View.ProcessEvents();
            }


            // Planning comes last, after the experts and OY sources are set. Once its source is
            // set, exam counts and conflicts are recalculated before events are processed.
            RefreshPlanningFilter();
            var planningSource = GetPlanningSource(force);

            if (planningSource != null)
            {
                View.SetPlanningSource(planningSource);
                UpdatePlanningExamsCount();
                UpdatePlanningConflicts();
                View.ProcessEvents();
            }

            View.EnableDisableTab(true);
        }


        
        /// <summary>
        /// Процедура по обновлению быстрых фильтров для экспертов
        /// </summary>
        /// <param name="ids">Идентификаторы выбранных записей</param>
        /// <param name="excluded">Признак выброса экспертов</param>
        private void RefreshExpertsAfterGridCheck(IEnumerable<Guid> ids, bool excluded)
        {
            Func<ImportExpertEntity, bool> expertSchoolGovErts = null;

            // If any id is empty, the no-School-no-Government filter is used, joined with the
            // other groups' filter when other ids are also present.
            if (ids.Any(x => x == Guid.Empty))
            {
                var withOthers = ids.Any(x => x != Guid.Empty);
                var testingCore = WizardSettings.Sender == ImportSenderType.TestingCore;
                // Example: ids {Guid.Empty, g1} with a sender other than TestingCore selects ready
                // experts with neither School nor Government, plus ready experts with Government.
                // Only whether the ids are empty or not matters, never their values.
                expertSchoolGovErts = c => (c.ReadyToProcess && ((!c.Item.School.HasValue && !c.Item.Government.HasValue) ||
                                                                 (withOthers && (testingCore ? c.Item.School.HasValue : c.Item.Government.HasValue))));
            }
            else if (WizardSettings.Sender == ImportSenderType.TestingCore)
                expertSchoolGovErts = c => (c.ReadyToProcess && c.Item.School.HasValue);
            else
                expertSchoolGovErts = c => (c.ReadyToProcess && c.Item.Government.HasValue);


            // When ids holds no Guid.Empty, including when ids itself is empty, the sender-based
            // filter is used, so every ready School- or Government-linked expert is touched.
            // Locked experts are skipped, and only ready experts can match.
            foreach (var expert in DataSourceManager.DataSource.Experts.Where(c => !c.IsLockedInInterface).Where(expertSchoolGovErts))
            {
                // The same excluded flag goes to RefreshPlanningTree for every matching expert,
                // whereas the dialog path passes each expert's own ready state.
                ObjectsTreeRefreshers.RefreshPlanningTree(expert, excluded);
            }

            RefreshExperts(false);
        }
        #endregion
    }
}
