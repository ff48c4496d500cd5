/*
 * Exposes the export format, file splitting flag and target folder as read-only values.
 */
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IVerifyReportExportSettings
    {
        ReportExportType ExportType { get; }
        bool SplitFiles { get; }
        string ExportPath { get; }
    }
}
