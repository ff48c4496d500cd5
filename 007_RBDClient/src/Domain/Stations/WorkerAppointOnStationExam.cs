/*
 * Carries, for one station and subject, the subject's code and name and a worker count.
 */
namespace RBD.Client.Domain.Stations
{
    using System;

    public class WorkerAppointOnStationExam
    {
        public Guid StationId { get; set; }

        public int SubjectCode { get; set; }

        public string SubjectName { get; set; }

        public int WorkerCount { get; set; }
    }
}
