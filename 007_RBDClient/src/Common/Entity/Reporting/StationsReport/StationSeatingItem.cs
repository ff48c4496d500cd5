/*
 * Holds one station row of the seating-control report, giving its government, station, subject
 * names as a single string, distributed participant counts and auto versus manual seating counts,
 * with dates as text.
 */
namespace RBD.Client.Common.Entity.Reporting.StationsReport
{
    public class StationSeatingItem
    {
        public int GovernmentCode { get; set; }
        public string GovernmentName { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public string SubjectNames { get; set; }
        public int DistributedTotal { get; set; }
        public int DistributedLimit { get; set; }
        public int SeatedAuto { get; set; }
        public int SeatedManual { get; set; }
        public string SeatingDate { get; set; }
        public string ReportPrintDate { get; set; }
    }
}
