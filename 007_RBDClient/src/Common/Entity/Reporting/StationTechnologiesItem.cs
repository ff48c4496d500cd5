/*
 * Holds a station code with integer PRINTKIM and SKAN values.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class StationTechnologiesItem
    {
        public int StationCode { get; set; }
        public int PRINTKIM { get; set; }
        public int SKAN { get; set; }
    }
}
