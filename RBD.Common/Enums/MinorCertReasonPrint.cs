/*
 * Memberless enum; GetDescription on a value cast from int returns the number itself.
 */
namespace RBD.Common.Enums
{
    public enum MinorCertReasonPrint
    {
    }
}
