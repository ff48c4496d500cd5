/*
 * Links imported documents of station workers to worker records in the import source. The
 * constructor always loads the source's StationWorkerDocuments list, and LinkItem matches each
 * entity to a database item before binding it to its worker. FillExists gathers worker ids still
 * lacking linked documents, queries existing documents by worker, and inserts them into the source
 * using the ExportWorkers setting.
 */
namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using TORNETOR.Client.Dto;
    using RBD.Common.Enums;
    using RBD.Client.Extensions;
    using RBD.Client.Domain.DtoQueries;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.Linkers.Base;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;

    /// <summary>
    /// Компоновщик данных для ввода информации о документах работников ППЭ
    /// </summary>
    public class StationWorkerDocumentsLinker : LinkerBase<ImportEntity<StationWorkerDocumentsDto>, StationWorkerDocumentsDto, Guid>
    {
        #region Constructor

        /// <summary>
        /// Компоновщик данных для ввода информации о документах работников ППЭ
        /// </summary>
        /// <param name="source">источник данных</param>
        /// <param name="group">группа импорта</param>
        /// <param name="fillExists">заполнить данными из бд</param>
        public StationWorkerDocumentsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.StationWorkerDocuments);
        }

        #endregion

        #region LinkItem

        /// <summary>
        /// Линковка
        /// </summary>
        /// <param name="entity">элемент</param>
        protected override void LinkItem(ImportEntity<StationWorkerDocumentsDto> entity)
        {
            TryToAttachDbItem(ref entity);
            // The worker's OnProcessParents event gets this entity's ProcessParents as a handler.
            BindStationWorkers(entity, entity.Item, (item, p) => p.OnProcessParents += item.ProcessParents);
        }

        #endregion

        #region FillExists

        /// <summary>
        /// Заполнить уже загруженные объекты в бд
        /// </summary>
        public override void FillExists()
        {
            var linkedIds = new HashSet<Guid>();
            // Workers that already have at least one linked document.
            linkedIds.UnionWith(Source.StationWorkerDocuments.Where(c => c.Linked)
                .Select(c => c.Item.StationWorker));

            var items = new HashSet<Guid>();
            // Non-forced workers with no linked document still need their existing documents
            // loaded.
            items.UnionWith(Source.StationWorkers.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId))
                .Select(c => c.DtoId));

            // Workers referenced by unlinked, non-forced documents are added too; the set keeps
            // each worker id once.
            items.UnionWith(Source.StationWorkerDocuments.Where(c => !c.Forced && !c.Linked)
                .Select(c => c.Item.StationWorker));

            // FindType.ByWorker makes the query select documents by the collected worker ids.
            var existsItems = new StationWorkerDocumentsDtoQuery().FindAll(items, FindType.ByWorker);

            ExistsItems.UnionWith(existsItems);

            InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportWorkers);
        }

        #endregion
    }
}
