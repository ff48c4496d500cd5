/*
 * Report row naming a government, an area and a station by code and name, with PRINTKIM and SKAN
 * as long values, Voice and Paper as ints, and auditorium codes in one string.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class StationExamsTechnologyItem
    {
        public int GovernmentCode { get; set; }
        public string GovernmentName { get; set; }
        public int AreaCode { get; set; }
        public string AreaName { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public long PRINTKIM { get; set; }
        public long SKAN { get; set; }
        public int Voice { get; set; }
        public int Paper { get; set; }
        public string AppointAuditoriumCodes { get; set; }
    }
}
