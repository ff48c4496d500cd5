/*
 * Order scope, by region or by station, with explicit values 1 and 2.
 */
using System.ComponentModel;

namespace RBD.Client.Domain.StuffOrder
{
    public enum RegionQueryTypeCode
    {
        [Description("Заявка по субъекту РФ")]
        ByRegion = 1,

        [Description("Заявка по ППЭ")]
        ByStation = 2
    }
}
