/*
 * Export formats, with Undefined as 0 and therefore the default.
 */
namespace RBD.Common.Enums
{
    public enum ReportExportType
    {
        Undefined = 0,
        Excel = 1,
        Pdf = 2,
        Rtf = 3
    }
}
