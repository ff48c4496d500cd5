/*
 * Technology codes 7 and 8 count as network delivery, and every other code does not.
 */
namespace RBD.Client.Forms.StuffOrder
{
    public static class TechnologyHelper
    {
        public static bool IsNetworkDelivery(int technologyCode)
        {
            return technologyCode == 7 ||
                   technologyCode == 8;
        }
    }
}
