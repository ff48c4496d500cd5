/*
 * Pairs one station worker id with one position name, as the logins report's role query maps its
 * columns.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class StationWorkerPositionItem
    {
        public Guid StationWorkerId { get; set; }
        public string SWorkerPositionName { get; set; }

    }
}
