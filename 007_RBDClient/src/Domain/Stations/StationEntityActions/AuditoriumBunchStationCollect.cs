/*
 * Turns each auditorium bunch of a station into an AuditoriumBunchDto. The station's ID and the
 * region code from the container-resolved key are stamped on each DTO. Results are produced lazily
 * as the caller enumerates.
 */
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
	public class AuditoriumBunchStationCollect : IStationCollect<IEnumerable<AuditoriumBunchDto>>
	{
		/// <summary>
		/// Resolved from the Windsor container on every access, so each yielded DTO triggers its
		/// own Resolve call.
		/// </summary>
		static TORNETOR.Client.Dto.Interfaces.IKeyCode Key
		{
			get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>(); }
		}
		public IEnumerable<AuditoriumBunchDto> Collect(StationEntity station)
		{
			foreach (var aaudBunch in station.AuditroiumBunches)
			{                
                yield return new AuditoriumBunchDto 
				{ 
					DtoID = aaudBunch.Id,
					Region = Key.RegionCode,
					BunchName = aaudBunch.GroupName,
                    BunchType = (int)aaudBunch.BunchType,
					BunchDescription = aaudBunch.GroupDescription,
					ExamDate = aaudBunch.ExamDate,
					Station = station.StationId,
					LimitPotencial = ((aaudBunch.BunchType == RBD.Client.Domain.Stations.AuditoriumBunchType.Migration)?RBD.Common.Enums.LimitPotencial.Special:RBD.Common.Enums.LimitPotencial.None)
				};
			}
		}
	}
}
