/*
 * Supplies the region order calculation as a new RegionZakazAlgorithmEge2 instance on every call.
 */
namespace RBD.Client.Forms.StuffOrder.Detail.RegionZakazAlgorithms
{
    public static class RegionZakazAlghoritmFactory
    {
        public static IRegionZakazAlgorithm GetAlghoritm(bool isGia9)
        {
            return new RegionZakazAlgorithmEge2();
        }
    }
}
