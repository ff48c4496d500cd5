/*
 * Pairs a government code and name with its error text in one plain report row.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class GovernmentControlItem
    {
        public string GovernmentCode { get; set; }
        public string GovernmentName { get; set; }
        public string GovernmentErrors { get; set; }
    }
}
