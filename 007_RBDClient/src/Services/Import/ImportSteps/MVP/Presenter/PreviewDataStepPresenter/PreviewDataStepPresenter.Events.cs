/*
 * Handles the preview step's grid events and the include/exclude filtering behind them.
 * SeparateCollection rebuilds a filtered list of import entities and grows a set of excluded DTO
 * ids when a category is checked or unchecked. View_OnCellClick and View_ShowDuplicatesDialog
 * build dialog parameters and pass them to a per-type dialog method chosen by the object type.
 * View_OnChoose routes a grid check to a per-type refresh method. An object type with no matching
 * case falls through the switch and nothing happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    /// <summary>
    /// Представитель для обработки предварительного просмотра данных
    /// </summary>
    public partial class PreviewDataStepPresenter
    {
        /// <summary>
        /// Выделяет из записей независимую от всех других коллекцию
        /// </summary>
        /// <typeparam name="TEntityType">Тип сущности импорта</typeparam>
        /// <typeparam name="TDtoType">Тип сущности</typeparam>
        /// <param name="filtered">Коллекция выделяемых элементов</param>
        /// <param name="check">Признак включения в импорт/исключения из импорта</param>
        /// <param name="expression">Условие для выделения прилагаемой коллекции</param>
        /// <param name="unexpression">Условие для выделения "чистой" коллекции</param>
        /// <param name="items">Коллекция, которую будем фильтровать</param>
        /// <param name="excludedIds">Коллекция идентификаторов заблокированных записей</param>
        private HashSet<Guid> SeparateCollection<TEntityType, TDtoType>(
            ref List<TEntityType> filtered,
            bool? check,
            Func<TEntityType, bool> expression,
            Func<TEntityType, bool> unexpression,
            List<TEntityType> items,
            HashSet<Guid> excludedIds)
            where TEntityType : ImportEntity<TDtoType>
            where TDtoType : DtoBase
        {
            // A null check means no change: the set is returned as given and filtered is left
            // untouched.
            if (!check.HasValue)
            {
                return excludedIds;
            }
            if (!check.Value)
            {
                // On exclusion, the ids of every matching record not locked in the interface are
                // added to the caller's set, which is changed in place and also returned. For
                // example, items A (unlocked, matching) and B (locked, matching) add only A's
                // DtoId.
                excludedIds.UnionWith(
                    items.Where(c => !c.IsLockedInInterface).Where(expression).Select(c => c.DtoId));
                // исключим из коллекции те элементы, которые относились к текущему типу
                filtered = filtered.Where(unexpression).ToList();
            }
            else if (check.Value)
            {
                // On inclusion the list is rebuilt from three parts: records not excluded,
                // excluded records of the current type, and records matching unexpression. An
                // excluded record matching neither condition drops out.
                var filteredWithoutExcluded = filtered.Where(c => !c.IsExcluded);
                var filteredOnlyWithCurrentExcluded = filtered.Where(c => c.IsExcluded).Where(expression);
                var exclude = filtered.Where(unexpression);
                // выделим из полного набора только относящиеся к типу элементы
                filtered = filteredWithoutExcluded.Union(filteredOnlyWithCurrentExcluded).Union(exclude).ToList();
                // найдем элементы, которые больше не в списке исключенных, если таковые имеются
                var toExclude =
                    items.Where(c => !c.IsLockedInInterface).Where(c => c.ReadyToProcess && c.IsExcluded).Where(expression);
                // Unlocked items of the current type that are excluded but ready to process are
                // added back. Anything whose DtoId is still in excludedIds is then removed, so an
                // id already in the set wins over this inclusion. Union drops repeats by the
                // entity's equality.
                filtered = filtered.Union(toExclude).Where(c => !excludedIds.Contains(c.DtoId)).ToList();
            }
            return excludedIds;
        }

        /// <summary>
        /// Обработчик события выбора (перемещения) копии объекта 
        /// </summary>
        /// <param name="entity">Объект-источник</param>
        private void View_OnCellClick(ImportEntityGridItem entity, ImportObjectCategory category)
        {
            // Choosing is offered only for categories other than Broken and DbEqualented. Each
            // case below also requires that type's tab to be active, so a cell on an inactive tab
            // opens its dialog with ChooseVisible false.
            var viewParams = new ViewObjectsParamsEntity
            {
                Title = "Выбор экземпляров объектов",
                DialogInfoTitle = "Выбор экземпляров объектов для импорта",
                DialogInfoVisible = true,
                ChooseVisible =
                    !(category == ImportObjectCategory.Broken || category == ImportObjectCategory.DbEqualented),
                CodeName = string.Format("{0} - {1}", entity.Code, entity.Name),
                ObjectsCategory = category.GetDescription()
            };
            switch (entity.ImportObjectType)
            {
                case MainTreeType.ImportSchoolContent:
                    // отдельно обновим чекер вывода в зависимости от активности вкладки
                    viewParams.ChooseVisible = viewParams.ChooseVisible && View.IsOYActive;
                    OYDialogProcessing(viewParams, entity, category);
                    break;
                case MainTreeType.ImportParticipantContent:
                    viewParams.ChooseVisible = viewParams.ChooseVisible && View.IsParticipantsActive;
                    ParticipantsDialogProcessing(viewParams, entity, category);
                    break;
                case MainTreeType.ImportStationContent:
                    viewParams.ChooseVisible = viewParams.ChooseVisible && View.IsStationsActive;
                    StationsDialogProcessing(viewParams, entity, category);
                    break;
                case MainTreeType.ImportStationWorkerContent:
                    viewParams.ChooseVisible = viewParams.ChooseVisible && View.IsStationWorkersActive;
                    StationWorkersDialogProcessing(viewParams, entity, category);
                    break;
                case MainTreeType.ImportExpertContent:
                    viewParams.ChooseVisible = viewParams.ChooseVisible && View.IsExpertsActive;
                    ExpertsDialogProcessing(viewParams, entity, category);
                    break;
                case MainTreeType.Plan:
                    viewParams.ChooseVisible = viewParams.ChooseVisible && View.IsPlanningActive;
                    // Planning checks IsPlanningActive, which Fill grants under a different key
                    // rule than the other tabs.
                    PlanningDialogProcessing(viewParams, entity, category);
                    break;
            }
        }

        /// <summary>
        /// Обработчик события показа дублирующихся объектов
        /// </summary>
        /// <param name="objectType">Тип объекта</param>
        private void View_ShowDuplicatesDialog(MainTreeType objectType)
        {
            // Duplicate dialogs always allow choosing, unlike the cell-click dialog; only the
            // titles differ per type. MainTreeType.Plan has no case here, so no duplicate dialog
            // opens for planning.
            var viewParams = new ViewObjectsParamsEntity
            {
                DialogInfoTitle = "Выбор дубликатов объектов для импорта",
                DialogInfoVisible = false,
                ChooseVisible = true
            };

            switch (objectType)
            {
                case MainTreeType.ImportSchoolContent:
                    viewParams.Title = "Корректировка дубликатов школ";
                    viewParams.GridInfoTitle = "Дубликаты школ";
                    ShowOyDuplicatesDialog(viewParams);
                    break;
                case MainTreeType.ImportParticipantContent:
                    viewParams.Title = "Корректировка дубликатов участников";
                    viewParams.GridInfoTitle = "Дубликаты участников";
                    ShowParticipantsDuplicatesDialog(viewParams);
                    break;
                case MainTreeType.ImportStationContent:
                    viewParams.Title = "Корректировка дубликатов ППЭ";
                    viewParams.GridInfoTitle = "Дубликаты ППЭ";
                    ShowStationsDuplicatesDialog(viewParams);
                    break;
                case MainTreeType.ImportStationWorkerContent:
                    viewParams.Title = "Корректировка дубликатов работников";
                    viewParams.GridInfoTitle = "Дубликаты работников";
                    ShowWorkersDuplicatesDialog(viewParams);
                    break;
                case MainTreeType.ImportExpertContent:
                    viewParams.Title = "Корректировка дубликатов экспертов";
                    viewParams.GridInfoTitle = "Дубликаты экспертов";
                    ShowExpertsDuplicatesDialog(viewParams);
                    break;
            }
        }

        /// <summary>
        /// Обработчик события включения/исключения записей из импорта (нажатие на чекер в гриде)
        /// </summary>
        /// <param name="entities">Коллекция затрагиваемых записей</param>
        /// <param name="excluded">Флаг включения/исключения из импорта</param>
        private void View_OnChoose(IEnumerable<ImportEntityGridItem> entities, bool excluded)
        {
            // пустая коллекция
            if (!entities.Any())
            {
                // Returning here keeps First below from throwing on an empty collection.
                return;
            }
            // Each Id must be a Guid, or Cast throws. Cast is deferred, so the cast runs only when
            // the refresh method enumerates the ids, and again on every enumeration.
            var idsToFilter = entities.Select(x => x.Id).Cast<Guid>();
            // The whole batch is routed by the first entity's type: entities of other types in the
            // same batch go to that same handler. The excluded flag is passed on unchanged.
            switch (entities.First().ImportObjectType)
            {
                case MainTreeType.ImportSchoolContent:
                    RefreshSchoolsAfterGridCheck(idsToFilter, excluded);
                    break;
                case MainTreeType.ImportParticipantContent:
                    RefreshParticipantsAfterGridCheck(idsToFilter, excluded);
                    break;
                case MainTreeType.ImportStationContent:
                    RefreshStationsAfterGridCheck(idsToFilter, excluded);
                    break;
                case MainTreeType.ImportStationWorkerContent:
                    RefreshStationWorkersAfterGridCheck(idsToFilter, excluded);
                    break;
                case MainTreeType.ImportExpertContent:
                    RefreshExpertsAfterGridCheck(idsToFilter, excluded);
                    break;
                case MainTreeType.Plan:
                    RefreshPlanningAfterGridCheck(idsToFilter, excluded);
                    break;
            }
        }
    }
}
