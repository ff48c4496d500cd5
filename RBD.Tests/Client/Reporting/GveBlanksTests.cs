using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors;
using FirebirdSql.Data.FirebirdClient;
using iTextSharp.text.pdf;
using NUnit.Framework;
using RBD.Client.Forms.Reporting;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Client.Reporting
{
    /// <summary>
    /// GVE-01: the blanks of the region's GVE code range exported as PDF by the dialog's presenter (the export's work, in
    /// the folder the user picked), on a fresh local database.
    /// </summary>
    [TestFixture]
    public class GveBlanksTests : CollectDatabase
    {
        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbd_CodeRanges (CodeRangeID, StartCode, EndCode, CurrentCode, CodeRangeType, CurrentRegionID, CodeRangeOwner, CreateDate, REGION) VALUES (@p0, 410001, 410100, 410001, 2, @p1, 0, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), Region);
        }

        [Test]
        public void TwoSetsAreExportedWithTheRangesFirstCodesAndTheManualBlanksBeside()
        {
            var presenter = new GveBlankPresenter(typeof(GveBlankDialog));
            var dialog = presenter.CurrentView;
            ((SpinEdit)dialog.Controls.Find("seBaseCount", true)[0]).Value = 2;
            ((CheckEdit)dialog.Controls.Find("chAdditioanalComplect", true)[0]).Checked = true;
            ((SpinEdit)dialog.Controls.Find("seAdditioanalCount", true)[0]).Value = 1;
            const BindingFlags member = BindingFlags.NonPublic | BindingFlags.Instance;
            // The export names its files "<folder>\\name.pdf": in the picked folder under MONO_IOMAP, else beside it.
            typeof(BlankPresenter).GetField("ExportPath", member).SetValue(presenter, Directory.CreateDirectory(Path.Combine(Folder, "picked")).FullName);
            typeof(BlankPresenter).GetField("_worker", member).SetValue(presenter, new BackgroundWorker { WorkerReportsProgress = true });
            var work = new DoWorkEventArgs(null);

            typeof(BlankPresenter).GetMethod("worker_DoExportWork", member).Invoke(presenter, new object[] { null, work });

            Assert.IsNull(work.Result, work.Result?.GetType().GetProperty("QuasiReport").GetValue(work.Result) as string);
            // Each set: the registration blank, the empty left page, the writing blank's two sides; codes 410001, 410002
            // with their check digits.
            Assert.AreEqual(8, new PdfReader(Exported("GveBlank_4100010-4100027.pdf")).NumberOfPages);
            Assert.AreEqual(2, new PdfReader(Exported("GveManualBlank.pdf")).NumberOfPages);
            dialog.Dispose();
        }

        /// <summary>
        /// «Отмена» pressed while the export runs: no further set is made and no code of the range is taken.
        /// </summary>
        [Test]
        public void ACancelledExportTakesNoMoreCodesOfTheRange()
        {
            var presenter = new GveBlankPresenter(typeof(GveBlankDialog));
            var dialog = presenter.CurrentView;
            ((SpinEdit)dialog.Controls.Find("seBaseCount", true)[0]).Value = 2;
            const BindingFlags member = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(BlankPresenter).GetField("ExportPath", member).SetValue(presenter, Directory.CreateDirectory(Path.Combine(Folder, "picked")).FullName);
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            typeof(BlankPresenter).GetField("_worker", member).SetValue(presenter, worker);
            var codes = (RBD.Client.Services.CodeRanges.ICodeRangeService)typeof(BlankPresenter).GetField("CodeRange", member).GetValue(presenter);
            var remaining = codes.GetRemainingCodes();
            worker.CancelAsync();

            typeof(BlankPresenter).GetMethod("worker_DoExportWork", member).Invoke(presenter, new object[] { null, new DoWorkEventArgs(null) });

            Assert.AreEqual(remaining, codes.GetRemainingCodes());
            dialog.Dispose();
        }

        /// <summary>
        /// An export that fails outside its loop (the work ends with an error): the progress window closes.
        /// </summary>
        [Test]
        public void AnExportEndingInAnErrorClosesTheProgressWindow()
        {
            var presenter = new GveBlankPresenter(typeof(GveBlankDialog));
            const BindingFlags member = BindingFlags.NonPublic | BindingFlags.Instance;
            var progress = new BlankProgressDilalog();
            typeof(BlankPresenter).GetField("_blankProgressDilalog", member).SetValue(presenter, progress);
            progress.Show();

            typeof(BlankPresenter).GetMethod("WorkerOnRunWorkerCompleted", member).Invoke(presenter, new object[] { null, new RunWorkerCompletedEventArgs(null, new IOException("Диск недоступен"), false) });

            Assert.IsFalse(progress.Visible);
            presenter.CurrentView.Dispose();
        }

        private string Exported(string name)
        {
            return Directory.GetFiles(Folder, "*" + name, SearchOption.AllDirectories).Single();
        }
    }
}
