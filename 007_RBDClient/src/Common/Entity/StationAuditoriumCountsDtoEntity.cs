/*
 * Holds a station's lab auditorium counts and picks the one used for worker assignments.
 */
using System;

namespace RBD.Client.Common.Entity
{
    public class StationAuditoriumCountsDtoEntity
    {
        public Guid StationID { get; set; }

        public int LabAuditoryCount { get; set; }

        public int LabAuditoryAppoint { get; set; }

        public int GetAuditoriumsForWorkers()
        {
            // A positive appointed count wins. With 0 appointed and 4 available the result is 4;
            // with 3 appointed it is 3.
            if (LabAuditoryAppoint > 0)
            {
                return LabAuditoryAppoint;
            }
            else
            {
                return LabAuditoryCount;
            }
        }
    }
}
