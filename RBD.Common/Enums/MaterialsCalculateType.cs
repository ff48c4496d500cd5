/*
 * Enum without members, so a value cast from int prints as its number.
 */
namespace RBD.Common.Enums
{
    public enum MaterialsCalculateType
    {
    }
}
