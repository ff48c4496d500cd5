/*
 * Chooses an order item's auditorium count by technology code: 8 gives PrepareAuditoriumCount, 10
 * gives ComputerAuditoriumCount, and any other code gives AuditoriumCount.
 */
namespace RBD.Client.Domain.StuffOrder.Queries
{
    public static class StuffOrderRegionDataForCalcOrderItemExtensions
    {
        public static int GetAuditoriumCount(this StuffOrderRegionDataForCalcOrderItem item, int technologyCode)
        {
            if (technologyCode == 8)
                return item.PrepareAuditoriumCount;
            if (technologyCode == 10)
                return item.ComputerAuditoriumCount;
            return item.AuditoriumCount;
        }
    }
}
