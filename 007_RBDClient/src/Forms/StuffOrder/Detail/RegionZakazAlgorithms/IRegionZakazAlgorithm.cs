    /*
     * Strategy contract that returns two integer day-formula results, common and reserve, computed
     * from one order.
     */
    using RBD.Client.Domain.StuffOrder.Entities;

namespace RBD.Client.Forms.StuffOrder.Detail.RegionZakazAlgorithms
{
    public interface IRegionZakazAlgorithm
    {
        int GetRegionZakazCommonDayFormula(StuffOrderListEntity order);
        int GetRegionZakazRezervDayFormula(StuffOrderListEntity order);
    }
}
