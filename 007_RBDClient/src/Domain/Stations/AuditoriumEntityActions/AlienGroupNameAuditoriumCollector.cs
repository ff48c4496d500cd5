/*
 * Finds the group name of another bunch on the auditorium's station that already contains this
 * auditorium, or returns null when none does.
 */
using System;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;

namespace RBD.Client.Domain.Stations.AuditoriumEntityActions
{
    public class AlienGroupNameAuditoriumCollector : RBD.Client.Domain.Private.Queryes.Entities.IAuditoriumCollector<string>
    {
        private readonly Guid _bunchId;

        public AlienGroupNameAuditoriumCollector(Guid bunchId)
        {
            _bunchId = bunchId;
        }
        public string Collect(Entities.StationAuditoriumEntity auditorium)
        {
            // Bunches are checked in station order and the first match wins; the bunch with the
            // given id is skipped so an auditorium is not reported as taken by its own group.
            foreach (var otherBunch in auditorium.Station.AuditroiumBunches.Where(x => x.Id != _bunchId))
            {
                var bunchAuditoriumIds = otherBunch.Collect(new AuditoriumInBunchIdsBunchCollector());

                if (bunchAuditoriumIds.Contains(auditorium.AuditoriumId))
                {
                    var bunchName = otherBunch.GroupName;

                    return bunchName;
                }
            }

            return null;
        }
    }
}
