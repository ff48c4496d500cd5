/*
 * For an ImportFst import, turns the nullable GVE flag of each CSV-sourced station worker into a
 * new GVE-type worker property entity. These entities are appended to the data source's
 * StationWorkerProperties list. Workers with a null flag get no property. Each property gets a
 * fresh id, the worker's id and region, and create and update dates from the date-time service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    public static class StationWorkerPropertyCorrector
    {
        public static void ScvFillStationWorkerProperty(this ImportDataSource source)
        {
            if (WizardSettings.Sender != ImportSenderType.ImportFst)
                return;

            // This query is lazy and is evaluated by the foreach below. The null filter guarantees
            // that IsGveWorker has a value inside the loop.
            IEnumerable<StationWorkersDto> stationsExamsDtos = source.StationWorkers
                .Where(x => x.ImportSource.SourceType == SourceType.CVS)
                .Select(x => x.Item)
                .Where(x => x.IsGveWorker != null);

            var props = new List<ImportEntity<StationWorkerPropertyDto>>();

            foreach (var item in stationsExamsDtos)
            {
                // Example: a worker with IsGveWorker true gives PropertyValue "1" and an entity
                // that is not deleted. A worker with false gives "0", and that entity is flagged
                // deleted below.
                var dto = new StationWorkerPropertyDto
                {
                    DtoID = Guid.NewGuid(),
                    StationWorker = item.DtoID,
                    PropertyType = WorkerPropopertyType.Gve,
                    PropertyValue = item.IsGveWorker != null && item.IsGveWorker.Value ? "1" : "0",
                    Region = item.Region,
                    CreateDate = DateTimeService.Now,
                    UpdateDate = DateTimeService.Now
                };

                // The wrapper is given a source file with an empty Guid and SourceType.CVS, so the
                // new entity carries the same CSV source type as the rows it came from.
                var result = dto.ToImportEntity<StationWorkerPropertyDto, ImportEntity<StationWorkerPropertyDto>>(new ImportSourceFile(Guid.Empty, "Параметры работника из CSV", SourceType.CVS));

                dto.IsNew = true;


                // удаляем необходимость Гве
                result.IsDeleted = item.IsGveWorker != null && !item.IsGveWorker.Value;
              
                props.Add(result);
            }

            // The data source list is only extended when at least one property was built.
            if (props.Count > 0)
            {
                source.StationWorkerProperties.AddRange(props);
            }
        }

        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        /// <summary>
        /// Resolved from WinsdorContainer on every access, so each Now read goes through the
        /// container.
        /// </summary>
        private static IDateTimeService DateTimeService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }
    }
}
