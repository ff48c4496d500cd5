/*
 * Lazily yields a station's auditoriums by walking its auditorium bunches in order and collecting
 * each bunch's auditoriums. Nothing runs until the result is enumerated, and an auditorium found
 * in two bunches is yielded twice.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;
using RBD.Client.Domain.Stations.Entities;
using StationAuditoriumEntity = RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    #region UseAuditoriumsStationCollect

    public class UseAuditoriumsStationCollect : IStationCollect<IEnumerable<StationAuditoriumEntity>>
    {
        public IEnumerable<StationAuditoriumEntity> Collect(StationEntity station)
        {
            foreach (AuditoriumBunchBase bunch in station.AuditroiumBunches)
            {
                // Each bunch gets its own new BunchAuditoriumCollector; the collector instance is
                // not shared between bunches.
                foreach (StationAuditoriumEntity auditorium in bunch.Collect((new BunchAuditoriumCollector())))
                    yield return auditorium;
            }
        }
    }

    #endregion
}
