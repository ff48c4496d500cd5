/*
 * Cascades the state of areas in the import data source onto their stations and schools. It
 * gathers three sets of area ids: deleted and not hidden, new and broken, and hidden. It then
 * marks each matching station and school, recording the AreasDto description as the source. Last
 * it asks the station and school refreshers to pass those marks further down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    public class AreasRefresher : DataSourceRefresherBase
    {
        /// <summary>
        /// Пометка удаленных и сломанных источников данных, в том числе каскадное удаление дочерних записей
        /// </summary>
        public override void ProcessDeletedBlockedHidden()
        {
            // A deleted area that is also hidden is left out of this set, so its children are only
            // hidden below, not marked deleted by area.
            var deletedIds = new HashSet<Guid>();
            deletedIds.UnionWith(
                DataSource.Areas.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.DtoId));

            // An area counts as broken here only if it is also new.
            var brokenIds = new HashSet<Guid>();
            brokenIds.UnionWith(
                DataSource.Areas.Where(c => c.IsNew && c.IsBroken).Select(c => c.DtoId));

            var hiddenIds = new HashSet<Guid>();
            hiddenIds.UnionWith(
                DataSource.Areas.Where(c => c.IsHidden).Select(c => c.DtoId));

            var fileName = typeof(AreasDto).GetDescription();

            // Locked stations and those already flagged deleted by area are skipped, and
            // DeleteType is set before MarkDeletedByParent is called.
            foreach (var stationEntity in DataSource.Stations.Where(c => !c.IsLocked && !c.IsDeletedByArea && deletedIds.Contains(c.Item.Area)))
            {
                //Нужно помечать, т.к. эта сущность еще будет нужна. Просто ее надо будет перебросить на станцию-одиночку 3ей зоны
                stationEntity.Item.DeleteType = DeleteType.MarkedNotReleatedToArea;
                stationEntity.MarkDeletedByParent(fileName, DeletionType.DeletionByArea);
            }

            foreach (var schoolEntity in DataSource.Schools.Where(c => !c.IsLocked && !c.IsDeletedByArea && deletedIds.Contains(c.Item.Area)))
            {
                //Нужно помечать, т.к. эта сущность еще будет нужна. Просто ее надо будет перебросить на станцию-одиночку 3ей зоны
                schoolEntity.Item.DeleteType = DeleteType.MarkedNotReleatedToArea;
                schoolEntity.MarkDeletedByParent(fileName, DeletionType.DeletionByArea);
            }

            // The broken passes run after the deletion passes and skip children that are already
            // broken or whose IsDeletedByParent is set.
            foreach (var station in DataSource.Stations.Where(c => !c.IsBroken && !c.IsDeletedByParent && brokenIds.Contains(c.Item.Area)))
            {
                station.MarkBroken(fileName);
            }

            foreach (var school in DataSource.Schools.Where(c => !c.IsBroken && !c.IsDeletedByParent && brokenIds.Contains(c.Item.Area)))
            {
                school.MarkBroken(fileName);
            }

            // Hiding has no lock or deletion filter: any station of a hidden area that is not yet
            // hidden gets marked.
            foreach (var station in DataSource.Stations.Where(c => !c.IsHidden && hiddenIds.Contains(c.Item.Area)))
            {
                station.MarkHidden(fileName);
            }

            foreach (var school in DataSource.Schools.Where(c => !c.IsHidden && hiddenIds.Contains(c.Item.Area)))
            {
                school.MarkHidden(fileName);
            }

            // The station and school refreshers run here so the marks just set reach their own
            // children; ProcessDeletedBlockedHiddenAll calls both again after Areas.
            DataSourceManager.Refreshers.Stations.ProcessDeletedBlockedHidden();
            DataSourceManager.Refreshers.Schools.ProcessDeletedBlockedHidden();
        }
    }
}
