using Aspose.Cells;

namespace RBD.Client.Services
{
    /// <summary>
    /// What is done with a report just exported to Excel (ReportingService.OpenSaveExcelDelegate).
    /// </summary>
    public static class AutomaticDeletingHeaders
    {
        /// <summary>Opens the exported workbook and saves it again, so that it is written by the
        /// spreadsheet library rather than left as the report renderer wrote it.</summary>
        public static void OpenAndSaveMSExcel(string fileName)
        {
            new Workbook(fileName).Save(fileName);
        }

        /// <summary>Leaves the exported file as it is.</summary>
        public static void ExportWithoutChanges(string fileName)
        {
        }
    }
}
