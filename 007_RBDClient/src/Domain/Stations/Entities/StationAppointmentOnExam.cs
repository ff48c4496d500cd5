/*
 * Holds a distributed-participant count for one exam global id.
 */
namespace RBD.Client.Domain.Stations.Entities
{
    public class StationAppointmentOnExam
    {
        public int ExamGlobalId { get; set; }

        public int ParticipantDistributed { get; set; }
    }
}
