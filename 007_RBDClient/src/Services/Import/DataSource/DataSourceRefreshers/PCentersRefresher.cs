/*
 * Clears or flags the links from imported stations to PCenters records that will not be imported.
 * PrepareToImport collects the DtoIds of deleted PCenters and of new ones not ready to import,
 * then unlinks every station that points at any of them. ProcessDeletedBlockedHidden builds three
 * id sets (deleted and visible, new and broken, hidden). For each set it unlinks, marks broken or
 * marks hidden the matching stations through RefreshActions, then calls the stations refresher's
 * own pass.
 */
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
   public class PCentersRefresher:DataSourceRefresherBase
    {
       public override void PrepareToImport()
       {
           // A HashSet keeps the Contains check in the station filter cheap, and an id that
           // matches both conditions is kept only once.
           var unprocessedIds = 
               new System.Collections.Generic.HashSet<System.Guid>(this.DataSource.PCenters
                   .Where(c => c.IsDeleted)
                   .Select(c => c.DtoId));
           // A new record whose ReadyToImport is false is treated the same as a deleted one.
           unprocessedIds.UnionWith(this.DataSource.PCenters
                   .Where(c => c.IsNew && c.ReadyToImport == false)
                   .Select(c => c.DtoId));

           foreach (var station in this.DataSource.Stations.Where(c => c.Item.PCenter.HasValue && unprocessedIds.Contains(c.Item.PCenter.Value)))
           {
               // Both the id and the loaded Dto are cleared, and IsChanged is set, so the station
               // keeps no PCenter reference.
               station.IsChanged = true;
               station.Item.PCenter = null;
               station.Item.PCenterDto = null;
               station.AddInfo("Удалена связка с удаленным ППОИ");
           }


       }
	
		public override void ProcessDeletedBlockedHidden()
        {
       
            // Deleted records that are also hidden are left out here, so their stations go through
            // the hidden pass below instead of losing the link.
            var deletedIds = new System.Collections.Generic.HashSet<System.Guid>(this.DataSource.PCenters
                .Where(c => c.IsDeleted == true && c.IsHidden == false)
                .Select(c => c.DtoId));
            var brokenIds = new System.Collections.Generic.HashSet<System.Guid>(this.DataSource.PCenters
                .Where(c => c.IsNew == true && c.IsBroken == true)
                .Select(c => c.DtoId));
            var hiddenIds = new System.Collections.Generic.HashSet<System.Guid>(this.DataSource.PCenters
                .Where(c => c.IsHidden == true)
                .Select(c => c.DtoId));
            // The PCentersDto type description is the name shown in the info messages added to
            // stations.
            var parent = typeof(PCentersDto).GetDescription();

            // Locked or already deleted stations keep their link.
            foreach (var station in this.DataSource.Stations
                .Where(c => c.IsLocked == false && c.IsDeleted == false && c.Item.PCenter.HasValue && deletedIds.Contains(c.Item.PCenter.Value)))
            {
                station.IsChanged = true;
                station.Item.PCenter = null;
                station.Item.PCenterDto = null;
                station.AddInfo("Удалена связка с удаленным ППОИ");
            }

            // Stations already broken or deleted by parent are skipped, so MarkBroken is not
            // applied to them again.
            foreach (var station in this.DataSource.Stations
                .Where(c => c.IsDeletedByParent == false && c.IsBroken == false && c.Item.PCenter.HasValue && brokenIds.Contains(c.Item.PCenter.Value) ))
            {
                RefreshActions.MarkBroken(station, parent);
            }

            foreach (var station in this.DataSource.Stations
                .Where(c => c.IsHidden == false && c.Item.PCenter.HasValue && hiddenIds.Contains(c.Item.PCenter.Value)))
            {
                RefreshActions.MarkHidden(station, parent);
            }

            // И довкручиваем аудиторный фонд...
           DataSourceManager.Refreshers.Stations.ProcessDeletedBlockedHidden();
        }
	}

}
