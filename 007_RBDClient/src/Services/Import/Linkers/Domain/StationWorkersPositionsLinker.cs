namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using TORNETOR.Client.Dto;

    using RBD.Client.Domain;
    using RBD.Client.Extensions;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.Linkers.Base;
    using RBD.Common.Enums;

    /// <summary>
    /// Класс связывания импортируемых данных с базой данных для статусов видеонаблюдения организаторов
    /// </summary>
    public class StationWorkersPositionsLinker : LinkerBase<ImportEntity<StationWorkersPositionsDto>, StationWorkersPositionsDto, Guid>
    {
        /// <summary>
        /// Инициализирует экземпляр класса
        /// </summary>
        /// <param name="source">
        /// Источник импорта
        /// </param>
        /// <param name="group">
        /// Группа импорта
        /// </param>
        /// <param name="fillExists">
        /// Заполнить список существующими записями
        /// </param>
        public StationWorkersPositionsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            this.LinkerFill(source.StationWorkersPositions);
        }

        /// <summary>
        /// Действие на этапе связывания
        /// </summary>
        /// <param name="entity">
        /// Обработчик
        /// </param>
        protected override void LinkItem(ImportEntity<StationWorkersPositionsDto> entity)
        {
            // The stored record is attached before the worker binding, so the binding sees the
            // linked entity.
            this.TryToAttachDbItem(ref entity);

            // Пробуем проставить родительские элементы
            this.BindStationWorkers(entity, entity.Item, (item, worker) =>
                {
                    // The direction is the reverse of the auditorium linker: this item's
                    // ProcessParents listens to the worker's event, so processing the worker also
                    // processes its position.
                    worker.OnProcessParents += item.ProcessParents;
                });
        }

        /// <summary>
        /// Действие после выполнения связывания
        /// </summary>
        /// <param name="items">
        /// Множество
        /// </param>
        /// <param name="replace">
        /// Признак перезаиси таблицы
        /// </param>
        protected override void AfterLink(HashSet<ImportEntity<StationWorkersPositionsDto>> items, bool replace)
        {
            // записываем данные в глобальный импорт
            if (replace)
                this.Source.StationWorkersPositions = items.ToList();
        }

        /// <summary>
        /// Заполнить массив существующими записями
        /// </summary>
        public override void FillExists()
        {
            // Находим все id организаторов ППЭ
            var linkedIds = new HashSet<Guid>();
            // Workers already covered by a linked position record are skipped so their stored
            // positions are not merged in twice.
            linkedIds.UnionWith(
                this.Source.StationWorkersPositions
                    .Where(c => c.Linked)
                    .Select(c => c.Item.StationWorker));

            var workersIds = new HashSet<Guid>();
            // Ids come from unforced imported workers that have no linked position, plus, in the
            // next step, from unforced position records that did not link.
            workersIds.UnionWith(
                this.Source.StationWorkers
                    .Where(c => !c.Forced && !linkedIds.Contains(c.DtoId))
                    .Select(c => c.DtoId));

            workersIds.UnionWith(
                this.Source.StationWorkersPositions
                    .Where(c => !c.Forced && !c.Linked)
                    .Select(c => c.Item.StationWorker));

            // Получаем все статусы ВН организаторов с найденными id в ППЭ
            var dto = RbdStationWorkersPositions.FindDtoAllByStationWorkers(workersIds);

            // ExistsItems keeps anything added before this call; the set removes duplicates only
            // as far as the DTO's equality allows.
            this.ExistsItems.UnionWith(dto);

            // также ориентируемся на настройку сбора данных по станциям, которая настраивается оператором МСРГУ
            this.InsertExistentsInSource(ExistsItems, this.Source.Sender.ExportSettings.ExportWorkers);
        }
    }
}
