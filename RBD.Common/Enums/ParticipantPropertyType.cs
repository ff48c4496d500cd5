/*
 * One property type, StateProvider = 1; a value of 0 names no member.
 */
namespace RBD.Common.Enums
{
    public enum ParticipantPropertyType
    {
        StateProvider = 1
    }
}
