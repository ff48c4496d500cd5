/*
 * Holds a count for one combination of station, auditory and school identifiers, all set through
 * the constructor.
 */
using System;

namespace RBD.Client.Services.SeatingServices.Entity {
    public class StationAuditorySchoolEntity {
        public StationAuditorySchoolEntity(Guid stationId, Guid auditoryId, Guid schoolId, int count) {
            Station = stationId;
            Auditory = auditoryId;
            School = schoolId;
            Count = count;
        }

        public Guid Station { get; set; }

        public Guid Auditory { get; set; }

        public Guid School { get; set; }

        public int Count { get; set; }
    }
}
