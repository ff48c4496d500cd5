/*
 * Lists converter kinds; BoolToTriplet, fixed at 0, is the only one.
 */
namespace RBD.Client.Common {
    public enum ValueConverterEnum {
        BoolToTriplet = 0,
    }
}
