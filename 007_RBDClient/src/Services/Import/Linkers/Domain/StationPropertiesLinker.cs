/*
 * Links imported station-properties entities to existing database records and can preload those
 * records for the stations being imported. The constructor passes the source's station properties
 * to LinkerFill. FillExists collects station ids from the import, loads matching database records
 * and inserts them into the source. LinkItem attaches each entity and binds its stations, and
 * AfterLink writes the linked items back to the source.
 */
using System;
using TORNETOR.Client.Dto;
using System.Linq;
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Domain.DtoQueries;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
	public class StationPropertiesLinker : LinkerBase<ImportEntity<StationPropertiesDto>, StationPropertiesDto, Guid>
	{
		public StationPropertiesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
		{
			LinkerFill(source.StationProperties);
		}

		public override void FillExists()
		{
			// Stations whose properties are already linked are left out of the database lookup
			// below.
			var linkedIds = new HashSet<Guid>(Source.StationProperties
				.Where(c => c.Linked)
				.Select(c => c.Item.Station));

			var stationsIds = new HashSet<Guid>(Source.Stations
				.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId))
				.Select(c => c.DtoId));

			var founds = new HashSet<StationPropertiesDto>();

			var governmentIds = new HashSet<Guid>(Source.Stations
				.Where(c => !c.Forced && !c.Linked)
				.Select(c => c.Item.Government));

			// Stations referenced by unforced, unlinked property entities are added even when
			// their own station entity was excluded above.
			stationsIds.UnionWith(Source.StationProperties
				.Where(c => !c.Forced && !c.Linked)
				.Select(c => c.Item.Station));

			if (stationsIds.Count > 100)
			{
				stationsIds.UnionWith(new StationsDtoQuery().FindAll(governmentIds, FindType.ByGovernmentId)
				    .Where(c => stationsIds.Contains(c.DtoID))
				    .Select(x => x.DtoID));
			}
			
			var founded = new HashSet<Guid>(founds.Select(c => c.Station));

			founds.UnionWith(RbdStationPropeties.FindDtoAllByStations(
			 stationsIds.Where(c => !founded.Contains(c))));

			InsertExistentsInSource(founds, true);
		}

		protected override void LinkItem(ImportEntity<StationPropertiesDto> entity)
		{
				// The entity is passed by ref, so BindStations works on whatever entity the attach
				// step leaves in it.
				TryToAttachDbItem(ref entity);
				BindStations(entity, entity.Item,
							 (item, station) =>
							 {
							 });
		}

		protected override void AfterLink(HashSet<ImportEntity<StationPropertiesDto>> items, bool replace)
		{
			// Without replace, the source keeps its previous station-properties list.
			if (replace)
				Source.StationProperties = Items.ToList();
		}

	}
}
