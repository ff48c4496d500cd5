/*
 * Picks one StationAuditoriumEntity from a sequence for a given integer volume.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumBunches
{
    public interface IAuditoriumByVolumeSelector
    {
        StationAuditoriumEntity Find(IEnumerable<StationAuditoriumEntity> auditoriums, int volume);
    }
}
