/*
 * Holds one station's row from the GVE appointment report: distributed participants, auditorium
 * organizers and loaded files for the selected exams.
 */
namespace RBD.Client.Domain.Stations
{
    using System;

    public class StationAppointmentGveOnExam
    {
        public System.Guid StationId { get; set; }


        public int StationCode { get; set; }


        public string StationName { get; set; }


        public int DistributedCount { get; set; }


        public int OrganizatorsCount { get; set; }


        public int LoadedFilesCount { get; set; }
    }
}
