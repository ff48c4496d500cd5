/*
 * One export kind, Makeup = 1; a value of 0 names no member.
 */
namespace RBD.Common.Enums
{
    public enum ExportDataType
    {
        Makeup = 1
    }
}
