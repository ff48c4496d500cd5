/*
 * Three-state answer with Wait as 0, so an unset value reads as Wait.
 */
namespace RBD.Common.Enums
{
    public enum ParticipantSearchTriplet
    {
        Wait = 0,
        No = 1,
        Yes = 2
    }
}
