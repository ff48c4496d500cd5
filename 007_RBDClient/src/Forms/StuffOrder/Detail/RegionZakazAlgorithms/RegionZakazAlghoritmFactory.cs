namespace RBD.Client.Forms.StuffOrder.Detail.RegionZakazAlgorithms
{
    public static class RegionZakazAlghoritmFactory
    {
        /// <summary>
        /// Returns the Oge algorithm when isGia9 is set, else the Ege2 algorithm.
        /// </summary>
        public static IRegionZakazAlgorithm GetAlghoritm(bool isGia9)
        {
            return isGia9 ? (IRegionZakazAlgorithm)new RegionZakazAlgorithmOge() : new RegionZakazAlgorithmEge2();
        }
    }
}
