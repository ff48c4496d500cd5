/*
 * Builds the read-only result grid of the GIA data collection load from the collections held by
 * DataSourceManager.DataSource. Fill turns selection off, sets the columns and binds the rows that
 * GetSource builds. GetSource reflects over the public instance properties of ImportDataSource
 * that carry GridItemAttribute and makes one row for each non-empty collection, with its counts
 * written as strings. A click on a Broken or Excluded cell filters the same collection again by
 * its property name and lists the matching records in a view-only dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter;
using RBD.Common.Extensions;

namespace RBD.Client.Services.Import.Bulk.Wizard
{
    /// <summary>
    /// Result step of the GIA data collection import: one row per kind of object the archives
    /// held, with the rows loaded into the database and the records left out as broken or
    /// excluded; a click on those counts lists the records with their reasons. Nothing is chosen
    /// here.
    /// </summary>
    public class GiaDataCollectObjectsSelectorStepPresenter : StepPresenterBase<IObjectsSelectorStep>
    {
        public GiaDataCollectObjectsSelectorStepPresenter()
            : base(typeof(ObjectsSelectorStep))
        {
            // The handler is static and reads DataSourceManager.DataSource when the click happens,
            // so it always sees the current load rather than presenter state.
            View.OnCellClick += View_OnCellClick;
        }

        public override void Fill(bool restore)
        {
            // The restore flag is not read: the grid is rebuilt from the current data source on
            // every Fill.
            View.SelectionsDisabled = true;
            View.PopulateColumns(GridColumnsBuilder.BuildGridGiaDataCollectObjectsSelectorStepColumns());
            View.SetDataSource(GetSource());
        }

        private IEnumerable<ImportTypeEntity> GetSource()
        {
            var source = new List<ImportTypeEntity>();
            // With no data source the grid is bound to an empty list, and no reflection call is
            // made on null.
            if (DataSourceManager.DataSource == null) return source;
            foreach (var cfg in typeof(ImportDataSource).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!GridItemHelper.IsGridItemType(cfg, typeof(GridItemAttribute))) continue;
                // A property whose type is not a collection, or whose value is null, fails this
                // cast and gives no row.
                var items = cfg.GetValue(DataSourceManager.DataSource, null) as ICollection;
                if (items == null) continue;
                var value = items.OfType<IImportEntity>().ToList();
                // Only IImportEntity items are counted, so a collection without any gives no row.
                if (value.Count == 0) continue;
                // Excluded counts only records that are not broken, so a record that is both
                // counts once, under Broken. For example, 3 broken records (one of them also
                // excluded) plus 2 records that are only excluded give Broken 3 and Excluded 2.
                // Uploaded adds up each record's counter; it is not the number of records.
                source.Add(new ImportTypeEntity
                               {
                                   IsDisabled = true,
                                   Name = GridItemHelper.GetGridItemDescription(cfg, typeof(GridItemAttribute)),
                                   PropertyName = cfg.Name,
                                   ExportTypeName = GridItemHelper.GetImportGroupTypeName(cfg, typeof(GridItemAttribute)),
                                   Uploaded = value.Sum(c => UploadedCount(c)).ToString(),
                                   Broken = value.Count(c => c.IsBroken).ToString(),
                                   Excluded = value.Count(c => !c.IsBroken && c.IsExcluded).ToString()
                               });
            }
            // Rows are ordered by display name, not by property order.
            return source.OrderBy(c => c.Name);
        }

        /// <summary>The rows loaded that a record counts (only the load's hidden counter has any).</summary>
        private static int UploadedCount(IImportEntity entity)
        {
            // The property is looked up by name on the runtime type, so records of a type without
            // it add 0.
            var property = entity.GetType().GetProperty("GiaUploadedItemsCount");
            return property != null ? (int)property.GetValue(entity, null) : 0;
        }

        private static void View_OnCellClick(ImportTypeEntity entity, ImportObjectCategory category)
        {
            // Clicks on any other column do nothing.
            if (category != ImportObjectCategory.Broken && category != ImportObjectCategory.Excluded) return;
            // This filter repeats the rule used for the Broken and Excluded counts, so the list
            // has as many records as the cell that was clicked.
            var items = DataSourceHelper.GetCollectionByPropertyName(DataSourceManager.DataSource, entity.PropertyName)
                .Where(c => category == ImportObjectCategory.Broken ? c.IsBroken : !c.IsBroken && c.IsExcluded)
                .ToList();
            // When nothing matches, no dialog opens.
            if (!items.Any()) return;
            // ChooseVisible false asks for a list without check boxes. The grid caption joins the
            // category description to the row name.
            var settings = new ViewObjectsParamsEntity
                               {
                                   Title = "Результат загрузки",
                                   ChooseVisible = false,
                                   ObjectsCategory = category.GetDescription(),
                                   DialogInfoVisible = false,
                                   GridInfoTitle = string.Format("{0} {1}", category.GetDescription(), entity.Name)
                               };
            new CsvObjectsViewPresenter(typeof(ImportObjectsViewDialog)).ShowDialog(items, settings);
        }
    }
}
