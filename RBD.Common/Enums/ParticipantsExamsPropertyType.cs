/*
 * Enum without members, so values exist only through int casts and print as numbers.
 */
namespace RBD.Common.Enums
{
    public enum ParticipantsExamsPropertyType
    {
    }
}
