/*
 * Report item for a subject; Subject joins code and name, e.g. "2 - Name".
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class StationAppointmentSubjectItem
    {
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }
        public string Subject { get { return SubjectCode + " - " + SubjectName; } }
    }
}
