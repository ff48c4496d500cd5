/*
 * Filters worker rows to a single position code and returns a new list sorted by auditorium code,
 * then by full name.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting
{
    public static class SRWorkerItemExtensions
    {
        public static List<SRWorkerItem> ByPosition(this List<SRWorkerItem> workers, WorkerPositionCode position)
        {
            return workers.Where(x => x.SWorkerPositionCode == (int)position)
                .OrderBy(x => x.AuditoriumCode)
                .ThenBy(x => x.FullFIO).ToList();
        }
    }
}
