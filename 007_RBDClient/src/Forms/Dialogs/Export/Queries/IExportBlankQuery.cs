/*
 * Fetches blank code rows for one exam: set ExamGlobalId first, then call Execute to get the
 * array.
 */
using RBD.Common.Attributes;
using RBD.Client.Forms.Dialogs.Export.MVP;
namespace RBD.Client.Forms.Dialogs.Export.Queries
{
    [SkipFromCodeGeneration]
    public interface IExportBlankQuery
    {
        int ExamGlobalId { get; set; }

        ExportBlankCodeEntity[] Execute();
    }
}
