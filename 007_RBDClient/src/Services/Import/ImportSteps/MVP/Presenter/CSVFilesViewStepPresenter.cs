/*
 * Builds the import wizard step that summarises the CSV import sources in a grid and opens a
 * detail dialog for a clicked count cell. Fill adds one error row per invalid source and one
 * summary row per entity collection of the valid source that has file-sourced items. The wizard
 * settings decide which collections appear. A cell click maps the clicked column to a filtered
 * item list through GetItems and shows it in a read-only dialog. Validate blocks the step when no
 * valid source remains, and the choose handler toggles a source's exclusion flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.ImportSteps.Base;
using System.Windows.Forms;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common;
using RBD.Common.Enums;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Common.Controls;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter
{
    public class CSVFilesViewStepPresenter : StepPresenterBase<IFilesSelectorStep>
    {
        /// <summary>
        /// The base constructor receives the step's view type; View is used right after it, so the
        /// handlers are wired once per presenter instance.
        /// </summary>
        public CSVFilesViewStepPresenter()
            : base(typeof(FilesSelectorStep))
        {
            View.OnCellClick += View_OnCellClick;
            View.OnChoose += View_OnChoose;
        }

        /// <summary>
        /// The columns are set up before the early return, so the grid keeps its layout even when
        /// no valid source exists. In that case no rows are pushed to the view.
        /// </summary>
        public override void Fill(bool restore)
        {
            View.HideChooseColumn();
            View.PopulateSborColumns(GridColumnsBuilder.BuildCsvFilesViewStepColumns(DataSourceManager.DeserializedSourcesHasErrors));

            if (DataSourceManager.DeserializedSources.Count(c => c.IsValid) == 0)
                return;

            List<SborDeserializedEntity> sborDeserializedEntityCollection = new List<SborDeserializedEntity>();

            // Each invalid source becomes one excluded row with zeroed counts and no PropertyName.
            // View_OnCellClick uses the empty PropertyName to ignore clicks on these rows.
            foreach (DeserializedData data in DataSourceManager.DeserializedSources.Where(c => !c.IsValid))
            {
                sborDeserializedEntityCollection.Add(new SborDeserializedEntity()
                {
                    FileName = data.Source.Name,
                    FileStatus = "Исключён",
                    PropertyName = string.Empty,
                    ObjectsCount = "0",
                    ObjectsExcludedCount = "0",
                    DbEqualented = "0",
                    ObjectsFromDbCount = "0",
                    Errors = string.Join("\r\n", data.Errors.Select(x => "- " + x.Message).ToArray())
                });
            }

            // Only one valid source is expected here. SingleOrDefault throws if more than one
            // source is valid.
            DeserializedData sourceData = DataSourceManager.DeserializedSources.SingleOrDefault(c => c.IsValid);
            if (sourceData != null)
            {
                // The names passed here must match what
                // DataSourceHelper.GetCollectionByPropertyName resolves, because a later cell
                // click looks the collection up again by this name.
                InsertEntity(sourceData.Data.Areas.OfType<IImportEntity>(), "Areas", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.Auditoriums.OfType<IImportEntity>(), "Auditoriums", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.CurrentRegions.OfType<IImportEntity>(), "CurrentRegions", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.Experts.OfType<IImportEntity>(), "Experts", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.ExpertsSubjects.OfType<IImportEntity>(), "ExpertsSubjects", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.Governments.OfType<IImportEntity>(), "Governments", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.Participants.OfType<IImportEntity>(), "Participants", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.ParticipantsProfilingSubjects.OfType<IImportEntity>(), "ParticipantsProfilingSubjects", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.ParticipantsExams.OfType<IImportEntity>(), "ParticipantsExams", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.PCenters.OfType<IImportEntity>(), "PCenters", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.Places.OfType<IImportEntity>(), "Places", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.SchoolParticipants.OfType<IImportEntity>(), "SchoolParticipants", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.Schools.OfType<IImportEntity>(), "Schools", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.Stations.OfType<IImportEntity>(), "Stations", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.StationWorkers.OfType<IImportEntity>(), "StationWorkers", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.StationWorkersSubjects.OfType<IImportEntity>(), "StationWorkersSubjects", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.StationWorkersAccreditations.OfType<IImportEntity>(), "StationWorkersAccreditations", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.Address.OfType<IImportEntity>(), "Address", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.CurrentRegionAddress.OfType<IImportEntity>(), "CurrentRegionAddress", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.SchoolAddress.OfType<IImportEntity>(), "SchoolAddress", ref sborDeserializedEntityCollection);
                InsertEntity(sourceData.Data.ParticipantsExamsOnSchool.OfType<IImportEntity>(), "ParticipantsExamsOnSchool", ref sborDeserializedEntityCollection);

                // StationWorkerOnStation is added under exactly one of two exclusive branches.
                // Outside a stations import only workers of type Ppe are listed; in a stations
                // import all of them are listed.
                if (WizardSettings.Sender != ImportSenderType.StationsImport)
                {
                    InsertEntity(sourceData.Data.StationWorkerOnStation.Where(c => c.Item.WorkerType == WorkerType.Ppe).OfType<IImportEntity>(), "StationWorkerOnStation", ref sborDeserializedEntityCollection);
                }

                // The planning collections are shown only when planning import is allowed.
                // Otherwise they get no row.
                if (WizardSettings.AllowImportPlanning)
                {
                    InsertEntity(sourceData.Data.StationsExams.OfType<IImportEntity>(), "StationsExams", ref sborDeserializedEntityCollection);
                    InsertEntity(sourceData.Data.StationExamAuditory.OfType<IImportEntity>(), "StationExamAuditory", ref sborDeserializedEntityCollection);
                    InsertEntity(sourceData.Data.ParticipantsExamsOnStation.OfType<IImportEntity>(), "ParticipantsExamsOnStation", ref sborDeserializedEntityCollection);
                    InsertEntity(sourceData.Data.StationWorkerOnExam.OfType<IImportEntity>(), "StationWorkerOnExam", ref sborDeserializedEntityCollection);
                    InsertEntity(sourceData.Data.ExpertsExams.OfType<IImportEntity>(), "ExpertsExams", ref sborDeserializedEntityCollection);
                }
                if (WizardSettings.Sender == ImportSenderType.StationsImport)
                {
                    InsertEntity(sourceData.Data.StationWorkerOnStation.OfType<IImportEntity>(), "StationWorkerOnStation", ref sborDeserializedEntityCollection);
                    InsertEntity(sourceData.Data.ParticipantsExamPlacesOnStation.OfType<IImportEntity>(), "ParticipantsExamPlacesOnStation", ref sborDeserializedEntityCollection);
                    InsertEntity(sourceData.Data.ParticipantsVerbalExamPlacesOnStation.OfType<IImportEntity>(), "ParticipantsVerbalExamPlacesOnStation", ref sborDeserializedEntityCollection);
                }
            }

            View.SetSborSource(sborDeserializedEntityCollection);
        }

        /// <summary>
        /// Adds a summary row only when at least one item of the collection came from a file, so
        /// collections loaded only from the database produce no row.
        /// </summary>
        private void InsertEntity(IEnumerable<IImportEntity> datasource, string propertyName, ref List<SborDeserializedEntity> collection)
        {
            List<IImportEntity> datasourceFromFile = datasource
                .Where(c => c.ImportSource.SourceType == SourceType.File).ToList();
            if (datasourceFromFile.Count > 0)
            {
                // The file name and status are taken from the first file-sourced item, so the row
                // reflects that item's source.
                collection.Add(new SborDeserializedEntity()
                {
                    FileName = datasourceFromFile.First().ImportSource.Name,
                    FileStatus = datasourceFromFile.First().ImportSource.IsBroken ? "Исключён" : "OK",
                    PropertyName = propertyName,
                    ObjectsCount = string.Format("{0} ({1})", datasource.Count(c => !c.IsHidden && !c.IsBroken), datasourceFromFile.Count),
                    ObjectsFromDbCount = datasource.Count(c => c.ImportSource.SourceType == SourceType.Db).ToString(),
                    DbEqualented = datasource.Count(c => c.DbEqualented).ToString(),
                    ObjectsExcludedCount = datasource.Count(c => c.IsAnyExcluded).ToString(),
                });
            }
        }

        /// <summary>
        /// Fails the step with a message when every source is invalid or none was found. Fill
        /// returns early in the same case.
        /// </summary>
        public override void Validate()
        {
            if (DataSourceManager.DeserializedSources.Count(c => c.IsValid) == 0)
                AddValidationMessage("Все источники исключены или не найдены");
        }

        #region Events

        /// <summary>
        /// The fieldName is the clicked grid column. Only the four count columns handled in
        /// GetItems lead to a dialog.
        /// </summary>
        void View_OnCellClick(ChooseEntity entity, string fieldName)
        {
            SborDeserializedEntity sborDeserializedEntity = entity as SborDeserializedEntity;
            if (sborDeserializedEntity != null)
            {
                if (DataSourceManager.DeserializedSources.Count(c => c.IsValid) == 0)
                    return;

                // Rows for invalid sources carry no PropertyName, so clicks on them stop here.
                if (string.IsNullOrEmpty(sborDeserializedEntity.PropertyName))
                    return;
                // Here First is used to pick the valid source, where Fill uses SingleOrDefault.
                DeserializedData sourceData = DataSourceManager.DeserializedSources.First(c => c.IsValid);
                ImportDataSource dataSource = sourceData.Data;
                // The collection is resolved again from the row's PropertyName. For
                // StationWorkerOnStation this can include items that Fill filtered out by worker
                // type.
                IEnumerable<IImportEntity> importEntityCollection = DataSourceHelper.GetCollectionByPropertyName(dataSource, sborDeserializedEntity.PropertyName);
                List<IImportEntity> items = GetItems(importEntityCollection, fieldName);

                // Columns not handled in GetItems, and counts that match no item, return an empty
                // list. In that case no dialog opens.
                if (items.Count == 0)
                    return;

                ViewObjectsParamsEntity paramsEntity = new ViewObjectsParamsEntity()
                {
                    Title = "Просмотр экземпляров объектов",
                    ObjectsCategory = "Коллекция - ",
                    DialogInfoTitle = "Файл импорта",
                    FileName = sourceData.Source.Name,
                    ChooseVisible = false,
                };
               CsvObjectsViewPresenter presenter = new CsvObjectsViewPresenter(typeof(ImportObjectsViewDialog));
               // The grid caption is taken from the first item's DtoName, which is safe because
               // the list was checked as non-empty.
               paramsEntity.GridInfoTitle = items.First().IItem.DtoName + ", содержащиеся в файле импорта";
               // ChooseVisible is false, so the dialog is for viewing only.
               presenter.ShowDialog(items, paramsEntity, true);
            }
        }

        /// <summary>
        /// Maps a count column name to the same filter used to compute that count in InsertEntity.
        /// The exception is "ObjectsCount", which returns every item, including hidden, broken and
        /// database ones. Any other name returns an empty list.
        /// </summary>
        private List<IImportEntity> GetItems(IEnumerable<IImportEntity> items, string fieldName)
        {
            switch (fieldName)
            {
                case "ObjectsCount":
                    return items.ToList();
                case "ObjectsFromDbCount":
                    return items.Where(c => c.ImportSource.SourceType == SourceType.Db).ToList();
                case "DbEqualented":
                    return items.Where(c => c.DbEqualented).ToList();
                case "ObjectsExcludedCount":
                    return items.Where(c => c.IsAnyExcluded).ToList();
            }
            return new List<IImportEntity>();
        }

        /// <summary>
        /// The sourceId is unboxed to Guid, so a value of any other type throws. Only a valid
        /// source with that Id is affected; otherwise nothing changes.
        /// </summary>
        void View_OnChoose(object sourceId, bool choose)
        {
            DeserializedData deserializedData = DataSourceManager.DeserializedSources.SingleOrDefault(c => c.IsValid && c.Source.Id == (Guid)sourceId);
            if (deserializedData != null)
                deserializedData.IsExcluded = !choose;
        }

        #endregion
    }
}
