/*
 * Carries a participant count for one station-exam pairing, keyed by two Guids.
 */
using System;

namespace RBD.Client.Common.Entity
{
    public class StationExamParticipantCountEntity
    {
        public Guid StationsExamsID { get; set; }
        public Guid StationID { get; set; }
        public int ParticipantCount { get; set; }
    }
}
