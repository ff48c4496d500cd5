/*
 * Before import, this code reconciles worker-on-exam assignments with the station-exam and
 * organizer-role records they depend on. PrepareToImport works in three passes over DataSource.
 * First it keeps records alive that blocked assignments still reference. Then it unlinks
 * assignments from roles that are still marked deleted. ProcessDeletedBlockedHidden clears role
 * links that point at any deleted role and flags cross-municipal worker-on-station records. When
 * it flags any, it reruns the StationWorkerOnStation refresher.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    public class StationWorkerOnExamRefresher : DataSourceRefresherBase
    {
        public override void PrepareToImport()
        {
            // Station exams used by any assignment that is not ready to import. Deleting them is
            // blocked so those assignments keep their exam.
            var excludedSe = new HashSet<StationsExamsDto>();
            excludedSe.UnionWith(DataSource.StationWorkerOnExam.Where(c => !c.ReadyToImport).Select(c => c.Item.StationExamDto));
            foreach (var item in DataSource.StationsExams.Where(c => c.IsDeleted && c.ReadyToImport && excludedSe.Contains(c.Item)))
                RefreshActions.MarkExcludedFromImport(item, "Заблокировано к удалению из-за исключенного планирования");

            // Only changed, non-importable assignments that have a stored role code count here.
            // Deleting that role is blocked because the database row still points at it.
            var notUpdatedCodes = new HashSet<int>();
            notUpdatedCodes.UnionWith(DataSource.StationWorkerOnExam.Where(c => !c.ReadyToImport && c.IsChanged && c.DbItem != null && c.DbItem.OrganizationRoleCode.HasValue).Select(c => c.DbItem.OrganizationRoleCode.Value));
            foreach (var item in DataSource.OrganizationRoles.Where(c => notUpdatedCodes.Contains(c.Item.OrgRoleCode) && c.IsDeleted))
            {
                RefreshActions.MarkExcludedFromImport(item, "Исключено по заблокированному назначению работника на экзамен");
            }

            // The DTO's code wins over the plain code field. The HasValue-or-DTO guard keeps
            // .Value from running on a null code.
            var unprocessedCodes = new HashSet<int>();
            unprocessedCodes.UnionWith(DataSource.OrganizationRoles.Where(c => c.IsDeleted).Select(c => c.Item.OrgRoleCode));
            foreach (var next in DataSource.StationWorkerOnExam.Where(c => (c.Item.OrganizationRoleCode.HasValue || c.Item.OrganizationRoleDto != null) && unprocessedCodes.Contains(c.Item.OrganizationRoleDto != null ? c.Item.OrganizationRoleDto.OrgRoleCode : c.Item.OrganizationRoleCode.Value)))
            {
                next.IsChanged = true;
                next.Item.OrganizationRoleCode = null;
                next.Item.OrganizationRoleDto = null;
                next.AddInfo("Удалена связка с неимпортируемой ролью организатора вне аудитории");
            }
        }

        public override void ProcessDeletedBlockedHidden()
        {
            // This query is lazy and is re-evaluated for each Contains check below. Locked or
            // deleted assignments keep their role link.
            var deletedCodes = DataSource.OrganizationRoles.Where(c => c.IsAnyDeleted).Select(c => c.Item.OrgRoleCode);
            foreach (var next in DataSource.StationWorkerOnExam.Where(c => !c.IsLocked && !c.IsDeleted && c.Item.OrganizationRoleCode.HasValue && deletedCodes.Contains(c.Item.OrganizationRoleCode.Value)))
            {
                next.IsChanged = true;
                next.Item.OrganizationRoleCode = null;
                next.Item.OrganizationRoleDto = null;
                next.AddInfo("Удалена связка с удаленным кодом роли организатора");
            }

            var needRefreshVisibility = false;
            var crossedItems = new HashSet<StationWorkerOnStationDto>();
            // A worker-on-station record is flagged if any cross-municipal assignment references
            // it. Records already flagged this way or permanently deleted are skipped, so a record
            // is never marked twice.
            crossedItems.UnionWith(DataSource.StationWorkerOnExam.Where(c => c.IsCrossmunitipal).Select(c => c.Item.StationWorkerOnStationDto));
            foreach (var item in DataSource.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.IsWorkerOnStation && crossedItems.Contains(c.Item)))
            {
                needRefreshVisibility = true;
                RefreshActions.MarkCrossExcluded(item, CrossmunitipalType.IsWorkerOnStation);
            }

            // The second refresher runs only if something was flagged, so it can process the newly
            // excluded records.
            if (needRefreshVisibility)
                DataSourceManager.Refreshers.StationWorkerOnStation.ProcessDeletedBlockedHidden();
        }
    }
}
