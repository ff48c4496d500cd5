    /*
     * Order kinds whose Description attributes hold the display labels.
     */
    using System.ComponentModel;

namespace RBD.Client.Forms.StuffOrder.OrderList
{
    public enum StuffOrderType
    {
        [Description("ЭМ")]
        Em,
        [Description("КИМ")]
        Evvetia
    }
}
