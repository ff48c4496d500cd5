/*
 * Links imported worker positions (SWorkerPositionsDto, int keys) to the database. The constructor
 * fills from source.SWorkerPositions, and Corrections requires an SWorkerPositionName. FillExists
 * loads every stored position for matching. AfterLink stores the items in the import source when
 * dictionary import is allowed, or otherwise in the shared data source.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class WorkerPositionsLinker : LinkerBase<ImportEntity<SWorkerPositionsDto>, SWorkerPositionsDto, int>
    {
        public WorkerPositionsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            // Filling happens during construction, so the constructor must keep the (source,
            // group, bool) shape that Activator in CreateLinker calls.
            LinkerFill(source.SWorkerPositions);
        }

        protected override void Corrections(ImportEntity<SWorkerPositionsDto> entity)
        {
            base.Corrections(entity);
            CheckMandatoryField(ref entity, entity.Item.SWorkerPositionName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<SWorkerPositionsDto>> items, bool replace)
        {
            if (WizardSettings.AllowImportDictionaries)
                Source.SWorkerPositions = Items.ToList();
            else
                DataSourceManager.DataSource.SWorkerPositions = Items.ToList();
        }

        public override void FillExists()
        {
            var existsDictionary = new HashSet<SWorkerPositionsDto>();
            // Reads the whole positions table with no filter. Duplicates equal by the DTO's
            // equality collapse in the set before insertion.
            existsDictionary.UnionWith(RbdcSWorkerPositions.FindAll().ToDto());

            InsertExistentsInSource(existsDictionary, false, false);
        }
    }
}
