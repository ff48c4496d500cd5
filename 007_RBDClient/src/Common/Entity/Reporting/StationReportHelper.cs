/*
 * Checks whether a report subject code belongs to a fixed set of computer-report codes.
 */
using System.Linq;

namespace RBD.Client.Common.Entity.Reporting
{
    public static class StationReportHelper
    {
        public static bool IsComputerReport(int subjectCode)
        {
            // Only 25 and 28 match; every other value, including zero, returns false.
            return new[] { 25, 28 }.Contains(subjectCode);
        }
    }
}
