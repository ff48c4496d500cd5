/*
 * Pairs a numeric station code with an auditorium code held as text.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class StationAuditoriumTechnologyItem
    {
        public int StationCode { get; set; }
        public string AuditoriumCode { get; set; }
    }
}
