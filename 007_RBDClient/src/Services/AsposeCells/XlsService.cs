/*
 * Wraps Aspose.Cells for whole-file workbook tasks: merging workbooks, writing a blank one and
 * making the first sheet landscape, all under a license that the static constructor applies once.
 */
using System;
using Aspose.Cells;
using RBD.Client.Components;

namespace RBD.Client.Services.AsposeCells
{
    public static class XlsService
    {
        static XlsService()
        {
            License license = new License();

            license.SetLicense("Aspose.Cells.lic");
        }

        public static void Combine(string resFileName, params string[] fileNames)
        {
            Workbook workBook = new Workbook();
            // Drops the default sheet a new workbook starts with, so the result holds only the
            // inputs' sheets, in argument order.
            workBook.Worksheets.Clear();

            foreach (var fileName in fileNames)
            {
                Workbook cbWorkBook = new Workbook(fileName);
                workBook.Combine(cbWorkBook);
            }
            workBook.Save(resFileName);
        }

        public static void Create(string fileName)
        {
            Workbook workBook = new Workbook();

            workBook.Save(fileName);
        }

        public static void ChangePageOrientationToLandscape(string fileName)
        {
            try
            {
                // Only the first sheet is changed; any error is logged and not rethrown, so
                // callers cannot tell whether it worked.
                Workbook workBook = new Workbook(fileName);
                Worksheet workSheet = workBook.Worksheets[0];

                workSheet.PageSetup.Orientation = PageOrientationType.Landscape;

                workBook.Save(fileName);
            }
            catch (Exception e)
            {
                Logger.GetLogger().Error(e.Message, e);
            }
        }
    }
}
