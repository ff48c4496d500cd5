/*
 * Flattens the auditorium-in-bunch DTOs of all of a station's bunches into one lazy sequence. Each
 * bunch produces its own DTOs through an AuditoriumInBunchBunchCollector.
 */
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
	public class AuditoriumInBunchStationCollect : IStationCollect<IEnumerable<AuditoriumInBunchDto>>
	{
		public IEnumerable<AuditoriumInBunchDto> Collect(StationEntity station)
		{
			foreach (var aaudBunch in station.AuditroiumBunches)
			{
				// A new collector instance is passed to each bunch.
				foreach (var aaudBunchAudi in aaudBunch.Collect<IEnumerable<AuditoriumInBunchDto>>(new AuditoriumInBunchBunchCollector()))
				{
					yield return aaudBunchAudi;
				}
			}
		}
	}
}
