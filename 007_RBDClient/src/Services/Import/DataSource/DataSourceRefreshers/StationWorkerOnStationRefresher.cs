/*
 * Reconciles the import state of worker-to-station assignments with the worker-to-exam entries
 * that point to them, both held in DataSource. PrepareToImport works from the exam entries toward
 * their assignments. It excludes or breaks local assignments that only unready exam entries use,
 * breaks ready exam entries whose assignment is not ready, and blocks deleting assignments that
 * unready entries still need. ProcessDeletedBlockedHidden then passes each assignment's
 * crossmunicipal, deleted, broken and hidden state down to its exam entries through
 * RefreshActions.
 */
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    /// <summary>
    /// Обработчик назначений работников в ППЭ
    /// </summary>
    public class StationWorkerOnStationRefresher : DataSourceRefresherBase
    {
        public override void PrepareToImport()
        {
            // Assignments referenced by at least one exam entry that is not ready. The HashSet
            // keeps one copy when several unready exam entries share an assignment.
            var swos_notready_1 = new HashSet<StationWorkerOnStationDto>(DataSource.StationWorkerOnExam.Where(c => !c.ReadyToImport).Select(c => c.Item.StationWorkerOnStationDto));
            var toexclude = new HashSet<StationWorkerOnStationDto>();

            // соберем список назначений работников в ППЭ не готовых к обработке
            foreach (var swos in swos_notready_1)
            {
                // поиск ссылок у готових 
                var reference =
                    DataSource.StationWorkerOnExam.Any(c => c.Item
                                                         .DirtyStationWorkerOnStation()
                                                         .Equals(swos) &&
                                                         c.ReadyToImport);

                // An assignment is kept if any ready exam entry's dirty reference equals it. For
                // example, assignment A used by unready E1 and by ready E2, whose dirty reference
                // is A, is skipped here. An assignment used only by unready entries goes into
                // toexclude.
                if (reference) continue;

                toexclude.Add(swos);
            }

            // Only ready assignments of the Здешний worker type are excluded. Other worker types
            // in toexclude are left unchanged.
            foreach (var by in DataSource.StationWorkerOnStation.Where(c => c.ReadyToImport && c.Item.WorkerType == WorkerType.Здешний && toexclude.Contains(c.Item)))
            {
                var item = by;
                item.IsExcluded = true;
            }

            // Built again rather than reusing swos_notready_1, so it reads the exam entries'
            // ReadyToImport values after the exclusion loop.
            var swos_notready_2 = new HashSet<StationWorkerOnStationDto>(DataSource.StationWorkerOnExam.Where(c => !c.ReadyToImport).Select(c => c.Item.StationWorkerOnStationDto));
            var swosready_1 = new HashSet<StationWorkerOnStationDto>(DataSource.StationWorkerOnExam.Where(c => c.ReadyToImport).Select(c => c.Item.StationWorkerOnStationDto));

            // блокировка за сирот 
            foreach (var by in DataSource.StationWorkerOnStation.Where(c => c.ReadyToImport  && c.Item.WorkerType == WorkerType.Здешний && swos_notready_2.Contains(c.Item) && !swosready_1.Contains(c.Item)))
            {
                var item = by;
                item.IsBroken = true;
                item.AddWarning("Назначение работника на экзамен. Нулевая ссылка - назначение рабоника в ППЭ", true);
            }

            // Ready assignments. This is the reverse check: every ready exam entry must point to
            // one of these.
            var swosready_2 = new HashSet<StationWorkerOnStationDto>(DataSource.StationWorkerOnStation.Where(c => c.ReadyToImport).Select(c => c.Item));

            // блокировка за сирот 
            foreach (var by in DataSource.StationWorkerOnExam.Where(c => c.ReadyToImport && !c.IsDeleted && !swosready_2.Contains(c.Item.StationWorkerOnStationDto)))
            {
                var item = by;
                item.IsBroken = true;
                item.AddWarning("Назначение работника в ППЭ. Нулевая ссылка - назначение работника на экзамен", true);
            }

            // заблокировать удаление работников в ппэ за которых имеют статус заблокированного к удалению в списках работников на экзамене
            var excludedSwos = new HashSet<StationWorkerOnStationDto>(DataSource.StationWorkerOnExam.Where(c => !c.ReadyToImport).Select(c => c.Item.StationWorkerOnStationDto));

            // A deleted assignment that an unready exam entry still references is excluded from
            // import instead of deleted. A warning names the worker and the station.
            foreach (var by in DataSource.StationWorkerOnStation.Where(c => c.IsDeleted && c.ReadyToImport && excludedSwos.Contains(c.Item)))
            {
                var item = by;
                MessageManager.SendWarningMessage(string.Format("Заблокировано к удалению назначение работника {0} в ППЭ {1} из-за исключенного планиварования", item.Item.StationWorkerName, item.Item.StationName));
                RefreshActions.MarkExcludedFromImport(item, "Заблокировано к удалению из-за исключенного планирования");
            }
        }

        public override void ProcessDeletedBlockedHidden()
        {
            // проверка на удаление в принадлежащим сущностям
            var name = typeof(StationWorkerOnStationDto).GetDescription();

            // список ошибочных исключенных станций
            var deletedItems = new HashSet<StationWorkerOnStationDto>(DataSource.StationWorkerOnStation.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.Item));
            // Taken from the assignments' flags as they are now. deletedItems leaves out hidden
            // assignments, which go through hiddenItems instead.
            var brokenItems = new HashSet<StationWorkerOnStationDto>(DataSource.StationWorkerOnStation.Where(c => c.IsBroken).Select(c => c.Item));
            var hiddenItems = new HashSet<StationWorkerOnStationDto>(DataSource.StationWorkerOnStation.Where(c => c.IsHidden).Select(c => c.Item));
            var crossedItems = new HashSet<StationWorkerOnStationDto>(DataSource.StationWorkerOnStation.Where(c => c.IsCrossmunitipal).Select(c => c.Item));

            // The CrossmunitipalType check stops exam entries already marked Удалённые from being
            // marked again.
            foreach (var by in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.Удалённые && crossedItems.Contains(c.Item.StationWorkerOnStationDto)))
            {
                var item = by;
                RefreshActions.MarkCrossExcluded(item, CrossmunitipalType.Удалённые);
            }

            // пометим к удалению тех которые удалены у их родителей
            foreach (var by in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsLocked && !c.IsDeletedByWorkerOnStation && deletedItems.Contains(c.Item.StationWorkerOnStationDto)))
            {
                var item = by;
                RefreshActions.MarkDeletedByParent(item, name, DeletionType.DeletionByWorkerOnStation);
            }

            // пометим к блокировке тех которые вошли в прошлый импорт и не удалились при их родителе
            foreach (var by in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationWorkerOnStationDto)))
            {
                var item = by;
                RefreshActions.MarkBroken(item, name);
            }

            // пометим к скрытию тех которые вошли в прошлый импорт и будут скрыты при их родителе
            foreach (var by in DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsHidden && hiddenItems.Contains(c.Item.StationWorkerOnStationDto)))
            {
                var item = by;
                RefreshActions.MarkHidden(item, name);
            }
        }
    }
}
