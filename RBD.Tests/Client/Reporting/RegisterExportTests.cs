/*
 * Seeds a document type, a worker position and two station workers under Government, then creates
 * the workers card view through its presenter and, inside OnForm, records the visible column
 * captions and exports the grid to an .xls file in Folder. The file is then read back with NPOI,
 * and the header row and the name cells are compared with what the grid showed.
 */
using System;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using FirebirdSql.Data.FirebirdClient;
using NPOI.HSSF.UserModel;
using NUnit.Framework;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Client.Reporting
{
    /// <summary>
    /// «Экспорт в Excel» (Ctrl+E) of a register: its grid written as the reporting service writes it, read back as an
    /// .xls workbook.
    /// </summary>
    [TestFixture]
    public class RegisterExportTests : CollectDatabase
    {
        /// <summary>
        /// Both workers share Government, so the card created for Government is expected to list
        /// exactly these two rows.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (1, 'Паспорт')");
            Exec(connection, "INSERT INTO rbdc_SWorkerPositions (SWorkerPositionID, SWorkerPositionCode, SWorkerPositionName) VALUES (1, 1, 'Организатор')");
            // Each tuple is (worker code, surname, document number); the first name 'Пётр' is
            // shared, which gives the FIO cells "Петров Пётр" and "Сидоров Пётр".
            foreach (var worker in new[] { Tuple.Create(1, "Петров", "100001"), Tuple.Create(2, "Сидоров", "100002") })
                Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, StationWorkerCode, Surname, Name, DocumentTypeCode, DocumentSeries, DocumentNumber, BirthYear, GovernmentID, WorkerPositionID, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, @p1, @p2, 'Пётр', 1, '4500', @p3, 1980, @p4, 1, 0, 0, CURRENT_TIMESTAMP, 1)",
                    Guid.NewGuid(), worker.Item1, worker.Item2, worker.Item3, Government);
        }

        [Test]
        public void TheWorkbookHoldsTheVisibleCaptionsAndBothRowsAsShown()
        {
            var view = (PPEWorkersCardControl)PPEWorkersCardPresenter.Create(typeof(PPEWorkersCardControl), 1, Government, null).CurrentView;
            string file = Path.Combine(Folder, "workers.xls");
            string[] captions = null;
            OnForm(view, () =>
            {
                // Only visible columns are kept, in VisibleIndex order, because the test expects
                // the sheet's header row to match the on-screen column order exactly.
                captions = view.GridView.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => c.Caption).ToArray();
                view.GridControl.ExportToXls(file, new XlsExportOptions { ExportHyperlinks = true, ShowGridLines = true, UseNativeFormat = false });
            });

            using (var stream = File.OpenRead(file))
            {
                var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                // Row 0 is the header; the two data rows may come in either order, hence
                // AreEquivalent, and Trim ignores leading or trailing spaces in the cells.
                CollectionAssert.AreEqual(captions, sheet.GetRow(0).Cells.Select(c => c.StringCellValue).ToArray());
                int fio = Array.IndexOf(captions, "ФИО");
                CollectionAssert.AreEquivalent(new[] { "Петров Пётр", "Сидоров Пётр" }, new[] { 1, 2 }.Select(r => sheet.GetRow(r).GetCell(fio).StringCellValue.Trim()));
                // A missing fourth row shows the sheet holds one header and exactly two data rows.
                Assert.IsNull(sheet.GetRow(3));
            }
        }
    }
}
