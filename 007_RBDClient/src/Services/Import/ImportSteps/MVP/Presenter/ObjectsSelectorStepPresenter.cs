/*
 * Drives the import wizard step where the user picks which object types from the import data
 * source will be loaded. Fill restores relation exclusions, applies settings to the view and
 * builds a grid with one row per qualifying public property of ImportDataSource. Each row shows
 * counts of new, deleted, changed, equal, broken and excluded items. Choosing or clearing a row
 * sets or clears the type exclusion flag on that collection's eligible items and spreads the
 * change to related items, then rebuilds the grid. Select-all repeats this for each grid property
 * with progress reporting, and clicking a cell opens a dialog listing the items of the clicked
 * category.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORNETOR.Client.Dto;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using CommonHelper = RBD.Client.Services.Import.Common.CommonHelper;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter
{
    /// <summary>
    /// Презентер для шага выбора объектов для загрузки.
    /// </summary>
    public class ObjectsSelectorStepPresenter : StepPresenterBase<IObjectsSelectorStep>
    {
        public ObjectsSelectorStepPresenter()
            : base(typeof(ObjectsSelectorStep))
        {
            // The three view events are subscribed once here, so View must already be available
            // when the base constructor returns.
            View.OnChoose += ChooseItems;
            View.OnCellClick += View_OnCellClick;
            View.OnSelectAll += View_OnSelectAll;
        }

        /// <summary>
        /// The restore argument is not used: every call restores exclusions and rebuilds columns
        /// and rows.
        /// </summary>
        public override void Fill(bool restore)
        {
            // Runs before the grid is built so that the row counts reflect the restored exclusion
            // state.
            DataSourceManager.DataSource.RestoreExcludedRelationByTypeAndParent(
                ImportGroup.Commons, ImportGroup.Participants, ImportGroup.Technologies);
            // When true, this flag later forces IsDisabled on every row, whatever its item count.
            View.SelectionsDisabled = WizardSettings.BlockTypeSelections || WizardSettings.Sender == ImportSenderType.FisBackup;
            // Columns are set before the data source so that the rows bind to the current column
            // set.
            View.PopulateColumns(GridColumnsBuilder.BuildGridObjectsSelectorStepColumns());
            RefreshGrid();
        }

        /// <summary>
        /// Rebuilds all rows from scratch. It is called after every exclusion change, so the
        /// statistics are recalculated each time.
        /// </summary>
        private void RefreshGrid()
        {
            var source = GetSource(typeof(GridItemAttribute));
            View.SetDataSource(source);
        }

        /// <summary>
        /// Uses reflection over the public instance properties of ImportDataSource and keeps those
        /// carrying a grid item attribute of the given type. It then drops those hidden by settings
        /// or modules, builds one row per remaining collection and returns the rows sorted by name.
        /// It returns an empty list when no data source is loaded.
        /// </summary>
        private IEnumerable<ImportTypeEntity> GetSource(Type type)
        {
            var source = new List<ImportTypeEntity>();
            if (DataSourceManager.DataSource == null) return source;
            var properties = typeof(ImportDataSource).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var cfg in properties)
            {
                // The try is per property, so a collection that fails is reported and skipped
                // while the other rows are still built.
                try
                {
                    var gridItemAttribute = GridItemHelper.GetGridItemAttribute(cfg, type);
                    if (gridItemAttribute == null) continue;
                    // Under the school key, the two station properties named here are never shown.
                    if (Key.IsSchool &&
                        (cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(x => x.StationWorkerOnExam)
                        || cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(x => x.StationExamAuditory))
                       ) continue;
                    // Technologies rows appear only when planning import is allowed or the data
                    // source already has planning.
                    if (!WizardSettings.AllowImportPlanning && !DataSourceManager.DataSource.HasPlanning && GridItemHelper.GetImportGroupType(cfg, type) == ImportGroup.Technologies) continue;
                    if (cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(x => x.StationWorkerOnStation) && WizardSettings.Sender == ImportSenderType.FisStation) continue;
                    if ((cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(x => x.Experts)
                         ||cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(x => x.ExpertsSubjects)
                         ||cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(x => x.ExpertsExams)) 
                        && !WizardSettings.ExpertsIsVisible) continue;
                    // This row is hidden only when the setting hides it and the collection is
                    // empty; a non-empty collection is still shown.
                    if (
                        cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(x => x.ParticipantsExamPlacesOnStation)
                        &&
                        !WizardSettings.PepsIsVisible &&
                        DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Count == 0) continue;
                    if (
                        cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(x => x.ParticipantsVerbalExamPlacesOnStation)
                        &&
                        !WizardSettings.PvepsIsVisible &&
                        DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation.Count == 0) continue;
                    if (cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(x => x.ParticipantDocuments) && !Modules.ParticipantDocuments) continue;

                    // The two auditorium bunch rows require the IsUltimateGia9 module.
                    if (!Modules.IsUltimateGia9 && (cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(c => c.AuditoriumBunch) || cfg.Name == TypeExtensions.PropertyName<ImportDataSource>(c => c.AuditoriumInBunch))) continue;

                    // A property value that is not a collection, or is null, throws here and lands
                    // in the catch. Elements that do not implement IImportEntity are dropped.
                    var value = ((ICollection) cfg.GetValue(DataSourceManager.DataSource, null)).OfType<IImportEntity>().ToList();
                    // Only items eligible for exclusion by object type count toward this total. A
                    // zero count disables the row.
                    var count = value.Count(c => c.IsReadyForExclusionsByObjectsTypes);
                    var excluded = value.Count(c => c.IsAnyExcluded);
                    var broken = value.Count(c => c.IsAnyBroken);
                    // UncheckNeeded is true when every eligible item is ready and unlocked, for
                    // example 5 of 5. It is also true when both counts are zero.
                    var uncheck = value.Count(c => c.ReadyToImport && !c.IsLockedInInterface);
                    var viewDisable = View.SelectionsDisabled;
                    // Under the school key, Technologies rows are read-only even if selections are
                    // otherwise allowed.
                    if (Key.IsSchool &&
                        GridItemHelper.GetImportGroupType(cfg, type) == ImportGroup.Technologies)
                    {
                        viewDisable = true;
                    }
                    if (gridItemAttribute.LockUnselect) viewDisable = true;
                    // Each statistic is shown as "ready (total)". For example, 10 items with 7
                    // ready to process, 3 of them new and 2 of those ready, give Count "7 (10)"
                    // and New "2 (3)". The Deleted total only counts items whose underlying IItem
                    // is also deleted.
                    var entity = new ImportTypeEntity
                                     {
                                         IsDisabled = count == 0 || viewDisable,
                                         Choose = CommonHelper.GetChooseState(value, c => c.ReadyToImport),
                                         Name = GridItemHelper.GetGridItemDescription(cfg, type),
                                         PropertyName = cfg.Name,
                                         ExportTypeName = GridItemHelper.GetImportGroupTypeName(cfg, type),
                                         UncheckNeeded = uncheck == count,
                                         Count = string.Format("{0} ({1})", value.Count(c => c.ReadyToProcess), value.Count),
                                         New = string.Format("{0} ({1})", value.Count(c => c.ReadyToProcess && c.IsNew), value.Count(c => c.IsNew)),
                                         Deleted = string.Format("{0} ({1})", value.Count(c => c.ReadyToProcess && c.IsDeleted), value.Count(c => c.IsDeleted && c.IItem.IsDeleted)),
                                         Changed = string.Format("{0} ({1})", value.Count(c => c.ReadyToProcess && c.IsChanged), value.Count(c => c.IsChanged)),
                                         DbEqualented = string.Format("{0} ({1})", value.Count(c => c.ReadyToProcess && c.DbEqualented), value.Count(c => c.DbEqualented)),
                                         Broken = broken.ToString(),
                                         Excluded = excluded.ToString()
                                     };
                    source.Add(entity);
                }

                catch (Exception exception)
                {
                    MessageManager.SendExceptionMessage(
                        "Возникла ошибка при попытке извлечения объектов из коллекции " + cfg.Name, exception);
                }
            }

            // Sorting by display name makes the row order independent of the order in which
            // reflection returns the properties.
            return source.OrderBy(c => c.Name);
        }

        public override void Validate()
        {
        }

        /// <summary>
        /// A true exclude value removes the type from import. With more than 500 schools the view
        /// is disabled during the work, and it is re-enabled afterwards in every case.
        /// </summary>
        private void ChooseItems(string propertyName, bool exclude)
        {
            if (DataSourceManager.DataSource.Schools.Count > 500 ) View.EnableDisable(false);
            ExcludeItems(propertyName, exclude);
            View.EnableDisable(true);
        }

        private void ExcludeItems(string propertyName, bool exclude)
        {
            // Without a data source nothing changes and the grid is not refreshed.
            if (DataSourceManager.DataSource == null) return;
            var portion =
                DataSourceHelper.GetCollectionByPropertyName(DataSourceManager.DataSource,
                                                                      propertyName);
            // Only eligible items whose overall or by-type exclusion differs from the requested
            // state are processed. For example, with exclude true, an item already excluded for
            // another reason but not by type still receives the type flag.
            foreach (var enumerable in
                portion.Where(c => c.IsReadyForExclusionsByObjectsTypes && (c.IsExcluded != exclude || !(c.IsExcludedByType == exclude))))
            {
                if (exclude)
                {
                    // The bitwise OR keeps any other exclusion flags already present on the item.
                    enumerable.Exclusion |= ExclusionType.ExclusionOfType;
                    enumerable.AddInfo("Исключено по типу");
                    // The branches are checked in order: deleted, new, auditorium, participant. A
                    // deleted new item therefore only takes the deleted branch. Deleted items pass
                    // the exclusion to ProcessParentsForced, limited to eligible deleted items.
                    if (enumerable.IsDeleted)
                    {
                        enumerable.ProcessParentsForced(ExclusionType.ExclusionOfType, "Исключено по типу", true, c => c.IsReadyForExclusionsByObjectsTypes && c.IsDeleted);
                    }
                    else if (enumerable.IsNew)
                    {
                        enumerable.ExcludeLeafs(ExclusionType.ExclusionOfType, "Исключено по типу", false, true, c => c.IsReadyForExclusionsByObjectsTypes);
                    }
                    else if (enumerable as ImportEntity<AuditoriumsDto> != null)
                    {
                        // Auditoriums and participants that are neither deleted nor new pass a
                        // location exclusion to their leaves, each with its own note.
                        enumerable.ExcludeLeafs(ExclusionType.ExclusionOfParticipantLocation, "Исключено по аудитории", false, true, c => c.IsReadyForExclusionsByObjectsTypes);
                    }
                    else if (enumerable as ImportEntity<ParticipantsDto> != null)
                    {
                        enumerable.ExcludeLeafs(ExclusionType.ExclusionOfParticipantLocation, "Исключено по участнику", false, true, c => c.IsReadyForExclusionsByObjectsTypes);
                    }
                }
                else
                {
                    // The AND NOT clears only the type flag and leaves other exclusion reasons in
                    // place.
                    enumerable.Exclusion &= ~ExclusionType.ExclusionOfType;
                    enumerable.RemoveInfo("Исключено по типу");
                    // This reverses the exclude branch: deleted items now work through leaves, and
                    // new items work through ProcessParentsForced.
                    if (enumerable.IsDeleted)
                    {
                        enumerable.ExcludeLeafs(~ExclusionType.ExclusionOfType, "Исключено по типу", false, false, c => c.IsReadyForExclusionsByObjectsTypes);
                    }
                    else if (enumerable.IsNew)
                    {
                        enumerable.ProcessParentsForced(~ExclusionType.ExclusionOfType, "Исключено по типу", false, c => c.IsReadyForExclusionsByObjectsTypes && c.IsNew && c.IsExcluded);
                        // Under the school key, new items also clear the type flag on their
                        // leaves.
                        if (Key.IsSchool)
                        {
                            enumerable.ExcludeLeafs(~ExclusionType.ExclusionOfType, "Исключено по типу", false, false, c => c.IsReadyForExclusionsByObjectsTypes);
                        }
                    }
                    else if (enumerable as ImportEntity<AuditoriumsDto> != null)
                    {
                        enumerable.ExcludeLeafs(~ExclusionType.ExclusionOfParticipantLocation, "Исключено по аудитории", false, false,c => c.IsReadyForExclusionsByObjectsTypes);
                    }
                    else if (enumerable as ImportEntity<ParticipantsDto> != null)
                    {
                        enumerable.ExcludeLeafs(~ExclusionType.ExclusionOfParticipantLocation, "Исключено по участнику", false, false, c => c.IsReadyForExclusionsByObjectsTypes);
                    }
                }
            }
            
            // The grid is refreshed once, after all items of the collection have been updated.
            RefreshGrid();
        }

        /// <summary>
        /// A true select value means include, so ChooseItems gets exclude set to false. The
        /// progress total equals the number of grid-attributed properties, with one step for each.
        /// </summary>
        private void View_OnSelectAll(bool select)
        {
            var properties = typeof(ImportDataSource).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            MessageManager.SetUpProgress(properties.Count(c => GridItemHelper.IsGridItemType(c, typeof(GridItemAttribute))));
            foreach (var cfg in properties)
            {
                // Only the attribute check applies here, not the other row filters of GetSource.
                // Each ChooseItems call also rebuilds the grid.
                if (!GridItemHelper.IsGridItemType(cfg, typeof(GridItemAttribute))) continue;
                ChooseItems(cfg.Name, !select);
                MessageManager.DoProgressStep();
            }
        }

        /// <summary>
        /// Opens a read-only list of the clicked row's items that belong to the clicked category.
        /// Selection and info controls are hidden in the dialog.
        /// </summary>
        private static void View_OnCellClick(ImportTypeEntity entity, ImportObjectCategory category)
        {
            var settings =
                new ViewObjectsParamsEntity
                    {
                        Title = "Просмотр экземпляров объектов",
                        ChooseVisible = false,
                        ObjectsCategory = category.GetDescription(),
                        DialogInfoVisible = false
                    };
            var temp = DataSourceHelper.GetCollectionByPropertyName(DataSourceManager.DataSource,
                                                                    entity.PropertyName);
            var collecton = DataSourceHelper.GetItems<IImportEntity>(temp, category);
            // When the category has no items, no dialog is shown.
            if (!collecton.Any()) return;
            var viewForm = new CsvObjectsViewPresenter(typeof (ImportObjectsViewDialog));
            // The grid title combines the category description with the DtoName of the first item
            // in the row's whole collection.
            settings.GridInfoTitle = string.Format("{0} {1}", settings.ObjectsCategory, temp.First().IItem.DtoName);
            viewForm.ShowDialog(collecton.OfType<IImportEntity>(), settings);
        }
    }
}
