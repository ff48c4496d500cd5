namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Base;
    using Common.Entities;
    using Common.Entities.ImportEntities;
    using RBD.Client.Domain;
    using DataSource;
    using Extensions;

    using TORNETOR.Client.Dto;

    using RBD.Common.Enums;

    /// <summary>
    /// Работники ППЭ и их предметы сдачи.
    /// </summary>
    public class StationWorkersSubjectsLinker : LinkerBase<ImportEntity<StationWorkersSubjectsDto>, StationWorkersSubjectsDto, Guid>
    {
        /// <summary>
        /// Инициализация класса <see cref="StationWorkersSubjectsLinker"/>.
        /// </summary>
        /// <param name="source">Данные.</param>
        public StationWorkersSubjectsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // Registers the loaded worker-subject links with the base linker, which walks them
            // through correction and linking.
            LinkerFill(source.StationWorkersSubjects);
        }

        /// <summary>
        /// The stored row is attached before binding, so the worker hook is set on the entity that
        /// results from the attach.
        /// </summary>
        protected override void LinkItem(ImportEntity<StationWorkersSubjectsDto> entity)
        {
            TryToAttachDbItem(ref entity);
            // The hook ties each worker's OnProcessParents event to this item's ProcessParents, so
            // work on a worker's parents also reaches its subject links.
            BindStationWorkers(entity, entity.Item, (item, worker) => { worker.OnProcessParents += item.ProcessParents; });
        }

        protected override void AfterLink(HashSet<ImportEntity<StationWorkersSubjectsDto>> items, bool replace)
        {
            // The loaded list is swapped for the linked set only on replace; otherwise it is left
            // as it was.
            if (replace)
                Source.StationWorkersSubjects = items.ToList();
        }

        public override void FillExists()
        {
            // создаем набор Dto ссылок с подгруженными работниками
            var linkedIds = new HashSet<Guid>();
            // Workers already linked by at least one subject row in the file; their subjects are
            // not fetched from the base again.
            linkedIds.UnionWith(Source.StationWorkersSubjects.Where(c => c.Linked).Select(c => c.Item.StationWorker));

            // набор Guid не добавленных в источник работников
            var stationWorkerIds = new HashSet<Guid>();
            // Workers that are not forced and have no linked subject row get their stored subjects
            // looked up, since the file gives none for them.
            stationWorkerIds.UnionWith(Source.StationWorkers.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.DtoId));

            // набор Guid ссылок на работников неуказанных в загружаемом файле
            stationWorkerIds.UnionWith(Source.StationWorkersSubjects.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.StationWorker));

            // ищем в базе предметы работников по их Guid
            var existsItems = RbdStationWorkersSubjects.FindDtoAllByStationWorkers(stationWorkerIds);

            // сохраняем найденные элементы
            ExistsItems.UnionWith(existsItems);

            // добавляем найденное в источник
            InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportWorkers);
        }
    }
}
