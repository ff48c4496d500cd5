/*
 * Pushes the state of government records in the import data source down to the station workers,
 * experts, stations and schools that reference them by id. PrepareToImport strips worker and
 * expert links to governments that are deleted, or new but not ready to import.
 * ProcessDeletedBlockedHidden builds three id sets from the governments: deleted but visible, new
 * and broken, and hidden. It then unlinks, deletes, marks broken or marks hidden the dependent
 * rows, and finally runs the same step on the school, station and station-worker refreshers once
 * its own flags are set.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using TORNETOR.Client.Dto;
using RBD.Resources;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    /// <summary>
    /// Keeps no fields of its own; every step reads and writes the shared DataSource and goes
    /// through RefreshActions for marking.
    /// </summary>
    public class GovernmentsRefresher : DataSourceRefresherBase
    {
        /// <summary>
        /// Вызывается перед обработкой
        /// </summary>
        public override void PrepareToImport()
        {
            // A government that is both deleted and new-but-not-ready lands in the set once, so
            // its dependents are still unlinked only once.
            var unprocessedIds = new HashSet<Guid> { };
            unprocessedIds.UnionWith(DataSource.Governments.Where(c => c.IsDeleted).Select(c => c.DtoId));
            unprocessedIds.UnionWith(DataSource.Governments.Where(c => c.IsNew && !c.ReadyToImport).Select(c => c.DtoId));

            // Lock state is not checked here, unlike the later pass. The id and its cached dto are
            // cleared together so they never disagree, and IsChanged flags the row as modified.
            foreach (var worker in DataSource.StationWorkers.Where(c => c.Item.Government.HasValue && unprocessedIds.Contains(c.Item.Government.Value)))
            {
                worker.IsChanged = true;
                worker.Item.Government = null;
                worker.Item.GovernmentDto = null;
                worker.AddInfo("Удалена связка с удаленным МСУ");
            }

            // Experts get the same unlinking and info message as station workers.
            foreach (var expert in DataSource.Experts.Where(c => c.Item.Government.HasValue && unprocessedIds.Contains(c.Item.Government.Value)))
            {
                expert.IsChanged = true;
                expert.Item.Government = null;
                expert.Item.GovernmentDto = null;
                expert.AddInfo("Удалена связка с удаленным МСУ");
            }
        }

        public override void ProcessDeletedBlockedHidden()
        {
            var deletedIds = new HashSet<Guid> { };
            // A government that is both deleted and hidden goes only into hiddenIds, so its
            // dependents are marked hidden below rather than unlinked or deleted.
            deletedIds.UnionWith(DataSource.Governments.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.DtoId));

            var brokenIds = new HashSet<Guid> { };
            // Only new governments that are broken count; a broken government that already existed
            // is not propagated here.
            brokenIds.UnionWith(DataSource.Governments.Where(c => c.IsNew && c.IsBroken).Select(c => c.DtoId));

            var hiddenIds = new HashSet<Guid> { };
            hiddenIds.UnionWith(DataSource.Governments.Where(c => c.IsHidden).Select(c => c.DtoId));

            // The description of the government dto type is passed to every mark call as the
            // source of the change.
            var type = typeof(GovernmentsDto).GetDescription();

            // удаляем связки сотрудников станций с удаленными ГосОрганами
            // связки обработываем только специальным образом, так как их поля
            // не указываются при выводе ошибок
            foreach (var worker in DataSource.StationWorkers.Where(c => !c.IsLocked && !c.IsDeleted && c.Item.Government.HasValue && deletedIds.Contains(c.Item.Government.Value)))
            {
                // Locked workers and workers already deleted are skipped, so their government link
                // is left as it is.
                worker.IsChanged = true;
                worker.Item.Government = null;
                worker.Item.GovernmentDto = null;
                worker.AddInfo("Удалена связка с удаленным МСУ");
            }

            // общеобразовательные организации с удаленными ГосОрганами
            foreach (var station in DataSource.Stations.Where(c => !c.IsLocked && !c.IsDeletedByGovernment && deletedIds.Contains(c.Item.Government)))
            {
                // Stations under a deleted government are removed completely; the
                // IsDeletedByGovernment filter keeps a repeated run from marking the same station
                // twice.
                station.Item.DeleteType = DeleteType.Complete;
                RefreshActions.MarkDeletedByParent(station, type, DeletionType.DeletionByGovernment);
            }

            // образовательные учреждения с удаленными ГосОрганами
            foreach (var school in DataSource.Schools.Where(c => !c.IsLocked && !c.IsDeletedByGovernment && deletedIds.Contains(c.Item.Government)))
            {
                // Schools follow the same complete-deletion rule as stations.
                school.Item.DeleteType = DeleteType.Complete;
                RefreshActions.MarkDeletedByParent(school, type, DeletionType.DeletionByGovernment);
            }

            // связки сотрудников станций с заблокированными ИОГВ
            foreach (var worker in DataSource.StationWorkers.Where(c => !c.IsDeletedByParent && !c.IsBroken && c.Item.Government.HasValue && brokenIds.Contains(c.Item.Government.Value)))
            {
                // Rows already deleted by a parent or already broken are skipped, so a deletion
                // outranks the broken mark and each row is marked once.
                RefreshActions.MarkBroken(worker, type);
            }

            // связки экспертов с заблокированными ИОГВ
            foreach (var expert in DataSource.Experts.Where(c => !c.IsDeletedByParent && !c.IsBroken && c.Item.Government.HasValue && brokenIds.Contains(c.Item.Government.Value)))
            {
                RefreshActions.MarkBroken(expert, type);
            }

            // общеобразовательные организации с заблокированными ИОГВ
            foreach (var station in DataSource.Stations.Where(c => !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Government)))
            {
                RefreshActions.MarkBroken(station, type);
            }

            // образовательные учреждения с заблокированными ИОГВ
            foreach (var school in DataSource.Schools.Where(c => !c.IsDeletedByParent && !c.IsBroken && brokenIds.Contains(c.Item.Government)))
            {
                RefreshActions.MarkBroken(school, type);
            }

            // связки сотрудников станций с ИОГВ, которые будут отсутсовать в следующей импходе

            foreach (var worker in DataSource.StationWorkers.Where(c => !c.IsHidden && c.Item.Government.HasValue && hiddenIds.Contains(c.Item.Government.Value)))
            {
                // Hidden marking has no lock or deletion filter; only rows that are already hidden
                // are skipped.
                RefreshActions.MarkHidden(worker, type);
            }

            // связки экспертов с ИОГВ, которые будут отсутсовать в следующей импходе
            foreach (var expert in DataSource.Experts.Where(c => !c.IsHidden && c.Item.Government.HasValue && hiddenIds.Contains(c.Item.Government.Value)))
            {
                RefreshActions.MarkHidden(expert, type);
            }

            // общеобразовательные организации с ИОГВ, которые будут отсутсовать в следующей импходе
            foreach (var station in DataSource.Stations.Where(c => !c.IsHidden && hiddenIds.Contains(c.Item.Government)))
            {
                RefreshActions.MarkHidden(station, type);
            }

            // образовательные учреждения с ИОГВ, которые будут отсутсовать в следующей импходе
            foreach (var school in DataSource.Schools.Where(c => !c.IsHidden && hiddenIds.Contains(c.Item.Government)))
            {
                RefreshActions.MarkHidden(school, type);
            }

            // Schools, then stations, then station workers run their own deleted, broken and
            // hidden step, after every flag in this method has been set.
            DataSourceManager.Refreshers.Schools.ProcessDeletedBlockedHidden();
            DataSourceManager.Refreshers.Stations.ProcessDeletedBlockedHidden();
            DataSourceManager.Refreshers.StationWorkers.ProcessDeletedBlockedHidden();
        }
    }
}
