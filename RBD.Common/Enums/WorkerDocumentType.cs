/*
 * Enum with no members; any value is a cast int and displays as its number.
 */
namespace RBD.Common.Enums
{
    public enum WorkerDocumentType
    {
    }
}
