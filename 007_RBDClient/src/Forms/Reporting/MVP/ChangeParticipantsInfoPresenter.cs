/*
 * Presents the participant data correction report either as an on-screen preview or as a printed
 * PDF. ShowReport picks the path from the view's NeedPreview flag. On the print path
 * ShowPrintDialog must succeed first, because it stores the chosen PrinterSettings. GeneratePdf
 * then reads the copy count from those settings, and PrintPdf sends them to the printer. The
 * stored settings stay in the field between calls.
 */
namespace RBD.Client.Forms.Reporting.MVP
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    using RBD.Client.Forms.Reporting.Planing.MVP;
    using RBD.Client.MVP;
    using RBD.Client.Services;
    using RBD.Client.Services.Reporting;
    using ReportingService = RBD.Client.Services.Reporting.ReportingService;
    using RBD.Common.Enums;

    public class ChangeParticipantsInfoPresenter : ReportPresenter<INoFilterReport, Form>
    {
        private PrinterSettings _lastPrinterSettings;
        /// <summary>
        /// Initializes a new instance of the ChangeParticipantsInfoPresenter type.
        /// </summary>
        /// <param name="form">
        /// The form.
        /// </param>
        public ChangeParticipantsInfoPresenter(Type form)
            : base(form)
        {
            this.View.FormCaption =
                "ИС-07 Ведомость коррекции персональных данных Участников итогового Сочинения (Изложения)";
        }

        protected override void ShowReport()
        {
            if (this.View.NeedPreview)
            {
                this.PrepareReport(this.ReportName).ShowReport(this.CurrentView);
            }
            else if (this.ShowPrintDialog())
            {
                // The argument is evaluated first, so GeneratePdf runs before PrintPdf, and both
                // use the settings that the dialog just stored.
                this.PrintPdf(this.GeneratePdf());
            }
        }
        protected override string ReportName
        {
            get { return "OP07_ChangeParticipantsInfo"; }
        }

        #region Print

        private string GeneratePdf()
        {
            var lst = new List<string>();

            // Copies are made by exporting the report once per copy and then merging. With Copies
            // = 2 there are two temporary PDFs and one merged file that holds the report twice;
            // the temporary files are deleted and only the merged path is returned.
            for (var i = 0; i < this._lastPrinterSettings.Copies; i++)
            {
                // The GUID file name is appended directly to StationReportPath, so each export
                // gets a distinct name in that folder.
                var resultPath = ServicesPresenter.FolderService.StationReportPath + Guid.NewGuid().ToString() + ".pdf";
                var service = this.PrepareReport(this.ReportName);
                service.ExportReportSilence(resultPath, ReportExportType.Pdf);
                lst.Add(resultPath);
            }

            var resultFinalPath = ServicesPresenter.FolderService.StationReportPath + Guid.NewGuid().ToString() + ".pdf";
            PdfHelper.ConcatenatePdfs(lst.ToArray(), resultFinalPath);

            FileService.DeleteFiles(lst);
            return resultFinalPath;
        }

        private ReportingService PrepareReport(string reportName)
        {
            return ServicesPresenter.ReportingSerivce.LoadReport(reportName);
        }

        private bool PrintPdf(string pdfFileName)
        {
            // The dialog is shown again only when no settings have been stored yet; otherwise the
            // last chosen printer is reused.
            if (this._lastPrinterSettings == null)
            {
                if (!ShowPrintDialog())
                    return false;
            }

            PdfHelper.PrintPdf(pdfFileName, this._lastPrinterSettings);
            return true;
        }

        private bool ShowPrintDialog()
        {
            using (var dialog = new PrintDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this._lastPrinterSettings = dialog.PrinterSettings;
                    return true;
                }
                return false;
            }
        }
        #endregion
        protected override ReportingService Prepare()
        {
            return ServicesPresenter.ReportingSerivce;
        }
    }
}
