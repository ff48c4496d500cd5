/*
 * A position code paired with its display name for report lists.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class PositionItem
    {
        public int PositionCode { get; set; }

        public string PositionName { get; set; }
    }
}
