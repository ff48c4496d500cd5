/*
 * Links imported station-worker-on-station records to the database and to their parent workers and
 * stations, then adds existing database records to the import source. The constructor passes the
 * source list to the base linker. BeforeLink may clear the station and worker dictionaries,
 * LinkItem resolves each entity and subscribes its parents' handlers, and AfterLink writes the
 * linked set back when replacing. FillExists collects three sets and Fill merges them into the
 * source: dirty items derived from worker-on-exam records, planned database records chosen by
 * sender type and government, and records whose station or worker is deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
	public class StationWorkerOnStationLinker : LinkerBase<ImportEntity<StationWorkerOnStationDto>, StationWorkerOnStationDto, Guid>
	{
		public StationWorkerOnStationLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
		{
			// This runs inside the constructor, so source.StationWorkerOnStation must already be
			// loaded when the linker is created.
			LinkerFill(source.StationWorkerOnStation);
		}
		//===============================================
		//=             Реализация абстрактных          =
		//===============================================
		//=             больших методов                 =
		//===============================================
		//=              Линковки                       =
		//===============================================
		protected override void BeforeLink(HashSet<ImportEntity<StationWorkerOnStationDto>> items, bool replace)
		{
			// The dictionaries are set to null only when replace is false; when replacing,
			// whatever they hold is kept.
			if (!replace)
			{
				//Обнуляем словари
				_stations_dict = null;
				_workers_dict = null;
			}
		}
		/// <summary>
		/// The database match is attached before any binding. Each bind callback then adds the
		/// parent's ProcessParents to the item's OnProcessParents event. Handlers run in
		/// subscription order, so the worker's handler runs before the station's.
		/// </summary>
		protected override void LinkItem(ImportEntity<StationWorkerOnStationDto> entity)
		{
			//пытаемся найти в источнике (вычислить)
			TryToAttachDbItem(ref entity);
			//подключаем обработчик процесса линковки родителей
			//дополнительно можно иметь доступ к состоянию линковки родителей  
			BindStationWorkers(entity, entity.Item,
				(item, worker) =>
				{
					//подключаем обработчик процесса линковки родителей
					//дополнительно можно иметь доступ к состоянию линковки родителей  
					item.OnProcessParents += worker.ProcessParents;
				}
			);
			//подключаем обработчик процесса линковки родителей
			//дополнительно можно иметь доступ к состоянию линковки родителей  
			BindStations(entity, entity.Item,
				(item, station) =>
				{
					//подключаем обработчик процесса линковки родителей
					//дополнительно можно иметь доступ к состоянию линковки родителей  
					item.OnProcessParents += station.ProcessParents;
				}
			);
		}
		//===============================================
		//=              Для после линковки             =
		//===============================================
		protected override void AfterLink(HashSet<ImportEntity<StationWorkerOnStationDto>> items, bool replace)
		{
			//Заменяем элементы источника
			if (replace) Source.StationWorkerOnStation = items.ToList();
		}
		//===============================================
		//=           Реализация абстрактных методов    =
		//===============================================
		//=           Дополнительного заполнения сущностей     =
		//===============================================
		public override void FillExists()
		{
			// items receives the dirty records, planning receives the database records to add, and
			// oyOfIncludedWorkes is filled only in the Local branch.
			var items = new HashSet<StationWorkerOnStationDto>();
			var planning = new HashSet<StationWorkerOnStationDto>();
			var oyOfIncludedWorkes = new HashSet<Guid>();
			FillDirtyItems(ref items);
			// The per-government branch runs only when Key.IsValnoren is set and the sender is
			// neither Rcois nor Local.
			if (Key.IsValnoren && WizardSettings.Sender!=ImportSenderType.Rcois && WizardSettings.Sender!=ImportSenderType.Local)
			{
				foreach (var governmentId in ProcessedGovermnentsIds)
				{
					// The government's stations are the union of its database stations and the
					// imported stations that carry its Government id.
					var myStationsIds = new HashSet<Guid>();
					myStationsIds.UnionWith(RbdStations.GetAllIdsByGovernment(governmentId));
					myStationsIds.UnionWith(Source.Stations.Where(c => c.Item.Government == governmentId).Select(c => c.DtoId));
					var planningMyToMy = RbdStationWorkerOnStation.FindDtoMyToMy(governmentId);
					planning.UnionWith(planningMyToMy);
					// MyToMy records are always planned; NotMyToMy records are added only for an
					// Rcis sender.
					if (WizardSettings.Sender == ImportSenderType.Rcis)
					{
						var planningNotMyToMy = RbdStationWorkerOnStation.FindDtoNotMyToMy(governmentId);
						planning.UnionWith(planningNotMyToMy);
					}
					var myToNotMy = RbdStationWorkerOnStation.FindDtoMyToNotMy(governmentId);
					if (myToNotMy.Count > 0)
					{
						// Each source record equal to a MyToNotMy dto is cross-excluded if cross
						// exclusions are enabled, and its database dto is planned. SingleOrDefault
						// throws if several dtos in myToNotMy are equal to the item.
						foreach (var item in Source.StationWorkerOnStation.Where(c => myToNotMy.Contains(c.Item)))
						{
							if (WizardSettings.IsCrossExclusionsEnabled) item.MarkCrossExcluded(CrossmunitipalType.BrspFromCerFounded);
							var o = myToNotMy.SingleOrDefault(c => c.Equals(item.Item));
							if (o != null) planning.Add(o);
						}
					}
					if (WizardSettings.IsCrossExclusionsEnabled)
					{
						var myWorkersIds = new HashSet<Guid>();
						myWorkersIds.UnionWith(Source.StationWorkers.Where(c => c.Item.Government.HasValue && governmentId == c.Item.Government.Value).Select(c => c.DtoId));
						// A record is excluded when it is not already crossmunitipal, its worker
						// belongs to this government, and its station is not one of the
						// government's stations.
						foreach (var item in Source.StationWorkerOnStation.Where(c => !c.IsCrossmunitipal && myWorkersIds.Contains(c.Item.StationWorker) && !myStationsIds.Contains(c.Item.Station)))
						{
							item.MarkCrossExcluded(CrossmunitipalType.BrspFromCerFounded);
						}
					}
				}
			}
			else
			{
				if (WizardSettings.Sender == ImportSenderType.Rcois)
				{
					// If the sender chain yields nothing, Guid.Empty is the fallback passed to
					// Return.
					var senderOyId = Source.With(c => c.Sender).With(c => c.SenderOY).Return(c => c.DtoID, Guid.Empty);
					planning.UnionWith(RbdStationWorkerOnStation.FindDtoAllByOY(new[] { senderOyId }));
				}
				else if (WizardSettings.Sender == ImportSenderType.Local)
				{
					oyOfIncludedWorkes.UnionWith(
						Source.Stations.Where(c => c.ImportSource.SourceType == SourceType.Org).Select(c => c.DtoId));
					// When no station comes from an Org source, the stations referenced by
					// Org-sourced station exams are used instead.
					if (oyOfIncludedWorkes.Count == 0)
						oyOfIncludedWorkes.UnionWith(
							Source.StationsExams.Where(c => c.ImportSource.SourceType == SourceType.Org).Select(c => c.Item.Station));
					planning.UnionWith(RbdStationWorkerOnStation.FindDtoAllByStations(oyOfIncludedWorkes));
				}
				else
				{
					planning.UnionWith(RbdStationWorkerOnStation.FindDtoAllByGovernments(ProcessedGovermnentsIds));
				}
			}
			// Planning is pruned to workers imported from Org sources. For example, if records
			// exist for workers A and B but only A is an Org worker, B's record is dropped.
			var workersIds = Source.StationWorkers.Where(x => x.ImportSource.SourceType == SourceType.Org).Select(x => x.Item.DtoID).ToList();
			var needExclItems = planning.Where(x => !workersIds.Contains(x.StationWorker)).ToArray();
			planning.ExceptWith(needExclItems);
			// This must follow the pruning, because workers that already have planned records are
			// not looked up again.
			FillExistsByItems(ref planning);
			if (!WizardSettings.AllowImportPlanning
				|| !Source.HasPlanning
				|| !Source.Sender.ExportSettings.ExportPpeWorkersPlanning)
			{
				// When planning import is off, absent, or not exported, SportsSchool records are
				// dropped if their worker has no record in the source.
				var orgWorkersIds = new HashSet<Guid>(Source.StationWorkerOnStation.Select(c => c.Item.StationWorker));
				var needExcepted = planning
					.Where(c => !orgWorkersIds.Contains(c.StationWorker) && c.WorkerType == WorkerType.SportsSchool).ToList();
				planning.ExceptWith(needExcepted);
			}
			var deleted = new HashSet<StationWorkerOnStationDto>();
			FillByDeletedReferences(ref deleted);
			Fill(items, planning, deleted);
		}
	    private void Fill(HashSet<StationWorkerOnStationDto> dirty, HashSet<StationWorkerOnStationDto> planning, HashSet<StationWorkerOnStationDto> deleted)
	    {
	        var except = new HashSet<StationWorkerOnStationDto>();
            // Deleted dtos are removed from the dirty set first, so they are never inserted as
            // surviving dirty records.
            dirty.ExceptWith(deleted);
            // Only planned dtos that are also dirty go into the first insertion.
            except.UnionWith(planning.Where(dirty.Contains));
            InsertExistentsInSource(except);
	        if(deleted.Any())
	        {
	            // Source items matching a deleted dto and not yet deleted are flagged as both
	            // changed and deleted.
	            foreach (var item in Items.Where(c => !c.IsDeleted && deleted.Contains(c.Item))) item.IsChanged = item.IsDeleted = true;
	        }
	        InsertExistentsInSource(deleted);
            // The planned set is inserted last. Its flag is true only when the sender is not Local
            // and the sender exports workers.
            InsertExistentsInSource(planning, WizardSettings.Sender != ImportSenderType.Local && Source.Sender.ExportSettings.ExportWorkers);
        }



		public void FillDirtyItems(ref HashSet<StationWorkerOnStationDto> dirtyItems)
		{
			// Only worker-on-exam records that are IsNotBrokenHidden, not Forced and not Linked
			// contribute, each projected through DirtyStationWorkerOnStation.
			dirtyItems.UnionWith(
				Source.StationWorkerOnExam.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked)
					.Select(c => c.Item.DirtyStationWorkerOnStation()));
		}
		/// <summary>
		/// A worker counts as missed when some source record of it is unlinked, no record of it is
		/// linked, and it has no planned record. For example, a worker that is unlinked in
		/// StationWorkers but linked in StationWorkerOnStation is not missed.
		/// </summary>
		private void FillExistsByItems(ref HashSet<StationWorkerOnStationDto> planningItems)
		{
			var missedWorkersIds = new HashSet<Guid>();
			var workersIds = new HashSet<Guid>();
			workersIds.UnionWith(Source.StationWorkers.Where(c => c.Linked).Select(c => c.DtoId));
			workersIds.UnionWith(Source.StationWorkerOnStation.Where(c => c.Linked).Select(c => c.Item.StationWorker));
			missedWorkersIds.UnionWith(Source.StationWorkers.Where(c => !c.Linked).Select(c => c.DtoId));
			missedWorkersIds.UnionWith(Source.StationWorkerOnStation.Where(c => !c.Linked).Select(c => c.Item.StationWorker));
			// Worker-on-exam links are counted only when planning is allowed, present, or
			// exported.
			if (WizardSettings.AllowImportPlanning
				|| Source.HasPlanning
				|| Source.Sender.ExportSettings.ExportPpeWorkersPlanning)
			{
				workersIds.UnionWith(Source.StationWorkerOnExam.Where(c => c.Linked).Select(c => c.Item.StationWorker));
				missedWorkersIds.UnionWith(Source.StationWorkerOnExam.Where(c => !c.Linked).Select(c => c.Item.StationWorker));
			}
			missedWorkersIds.ExceptWith(planningItems.Select(c => c.StationWorker));
			missedWorkersIds.ExceptWith(workersIds);
			// A non-Local sender plans every database record of the missed workers. A Local sender
			// plans only those records that already appear in the source.
			if (WizardSettings.Sender != ImportSenderType.Local) planningItems.UnionWith(RbdStationWorkerOnStation.FindDtoAllByWorkers(missedWorkersIds));
			else
			{
				var workersOnStations = new HashSet<StationWorkerOnStationDto>();
				workersOnStations.UnionWith(Source.StationWorkerOnStation.Select(c => c.Item));
				planningItems.UnionWith(
					RbdStationWorkerOnStation.FindDtoAllByWorkers(missedWorkersIds).Where(workersOnStations.Contains));
			}
		}

		private void FillByDeletedReferences(ref HashSet<StationWorkerOnStationDto> deletedItems)
        {
            // Every database record attached to a deleted station or a deleted worker is
            // collected, so a record can match through either reference.
            var deletedStations = Source.Stations.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
            deletedItems.UnionWith(RbdStationWorkerOnStation.FindDtoAllByStations(deletedStations));

            var deletedWorkers = Source.StationWorkers.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);
            deletedItems.UnionWith(RbdStationWorkerOnStation.FindDtoAllByWorkers(deletedWorkers));

        }
    }
}
