/*
 * Distribution kinds numbered 0 to 6. Gia9SelvoTor2016 carries the [Gia9] marker attribute, which
 * EnumExtensions.HasAttribute can test on a value.
 */
using RBD.Common.Attributes;

namespace RBD.Common.Enums
{
    public enum DistribType
    {
        None = 0,
        DistribNumberDemo = 1,
        DistribNumberEge = 2,
        [Gia9]
        Gia9SelvoTor2016 = 3,
        Training = 4,
        UEGE2015 = 5,
        VpnDistribution = 6
    }
}
