/*
 * Runs the same search as MinimizePlacesAlternative but ranks qualifying variants by fewest rooms
 * first, then by fewest places. For 50 needed, {60} beats {30,20}, while the base class picks
 * {30,20}.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class MinimizeAuditoriumsAlternative: MinimizePlacesAlternative
    {
        public MinimizeAuditoriumsAlternative(IList<StationAuditoriumEntity> auditoriums)
            :base(auditoriums)
        {          
        }

        protected override AuditoriumSet GetBestVariant(IEnumerable<AuditoriumSet> variants)
        {
            return variants
                .OrderBy(x => x.AuditoriumCount)
                .ThenBy(x => x.SummaryPlaces)
                .First();
        }
    }
}
