/*
 * Wraps a report manager that owns one inline report slot. LoadReport reads a named template from
 * resources, renders it into a document and reports the load to an observer. The show, print and
 * export methods then output that loaded state. Data sources and parameters are kept on the
 * instance, and parameter values reach the report through the slot's GetReportParameter event,
 * matched by name. Because rendering happens inside LoadReport, the order is: add data sources and
 * parameters, call LoadReport, then make one output call. The output methods that check for a
 * loaded document call Clear in finally, even on failure, so each output needs a fresh load; grid
 * export and image printing use none of this state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;
using PerpetuumSoft.Framework.Localization;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export;
using PerpetuumSoft.Reporting.Export.Excel;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Export.Rtf;
using PerpetuumSoft.Reporting.View;
using RBD.Client.Components;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Resources;
using Document = PerpetuumSoft.Reporting.DOM.Document;

namespace RBD.Client.Services.Reporting
{
    public class ReportingService : IReportingService
    {
        /// <summary>
        /// Name given to the single slot; the slot keeps this name whatever template is loaded into
        /// it.
        /// </summary>
        private const string defautReportName = "report";

        /// <summary>
        /// The one slot that all rendering, printing and preview go through; the constructor
        /// registers it with _reportManager and hooks its parameter event.
        /// </summary>
        private readonly InlineReportSlot _inlineReportSlot = new InlineReportSlot();
        /// <summary>
        /// Parameter values by name, read by GetReportParameterHandler; Clear empties it and puts
        /// the distribution flags back.
        /// </summary>
        private readonly ParameterCollection _params = new ParameterCollection();
        private readonly ReportManager _reportManager;
        /// <summary>
        /// Document rendered by the last LoadReport; null means nothing is loaded, and Clear sets
        /// it back to null after each output.
        /// </summary>
        private Document reportDocument;

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the three
        /// export filter factories are registered once rather than per instance.
        /// </summary>
        static ReportingService()
        {
            ExportFilter.RegisterExportFilter(ExcelExportFilterFactory.Factory);
            ExportFilter.RegisterExportFilter(RtfExportFilterFactory.Factory);
            ExportFilter.RegisterExportFilter(PdfExportFilterFactory.Factory);
        }

        /// <summary>
        /// Sets the reporting library's process-wide current language from the bundled localization
        /// file. Every new instance sets it again. The distribution flags are added as default
        /// parameters, and Clear adds them again after emptying the parameter collection.
        /// </summary>
        public ReportingService()
        {
            _reportManager = new ReportManager();
            var local = new LocalizationFile();
            local.Read(ResourceWrapper.GetReporterLangXmlReader());
            var language = new Language();
            language.AddLocalizationFile(local);
            Language.CurrentLanguage = language;
            _inlineReportSlot.ReportName = defautReportName;
            _inlineReportSlot.GetReportParameter += GetReportParameterHandler;
            _reportManager.Reports.Add(_inlineReportSlot);
            AddDistributionParams();
        }

        /// <summary>
        /// Adds four flags read from the configuration and module state at the moment of the call;
        /// IsGiaVersion and IsGia both get ConfigService.IsDistribGia9. Because AddParam replaces
        /// existing values, running this again after Clear yields the same four names with current
        /// values.
        /// </summary>
        private void AddDistributionParams()
        {
            AddParam("IsGiaVersion", ConfigService.IsDistribGia9);
            AddParam("IsGia", ConfigService.IsDistribGia9);
            AddParam("IsGia77Version", Modules.IsUltimateGia9);
            AddParam("IsRennefen", Modules.IsRennefenGia9);
        }

        #region IReportingService Members

        /// <summary>
        /// Exports a pivot grid straight to an .xls file picked in a save dialog, outside the
        /// report state. The suggested name is initName, an underscore and the current time as
        /// yyyy-MM-dd-HH-mm, so initName "grid" gives "grid_" followed by year, month, day, hour
        /// and minute. Cancelling writes nothing.
        /// </summary>
        public void ExportGrDtoBaseExcel(PivotGridControl grid, string initName)
        {
            try
            {
                var saveFileDialog1 = new SaveFileDialog
                                          {
                                              RestoreDirectory = true,
                                              FileName = string.Format("{0}_{1:yyyy-MM-dd-HH-mm}", initName, DateTime.Now),
                                              Filter = "Файл Excel|*.xls",
                                              FilterIndex = 1
                                          };
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // After OK, FileName already holds a full path, and Path.Combine returns a
                    // rooted second argument unchanged, so the result is the chosen path.
                    string defaultFileName = Path.Combine(saveFileDialog1.InitialDirectory, saveFileDialog1.FileName);
                    grid.ExportToXls(defaultFileName, new DevExpress.XtraPrinting.XlsExportOptions
                    {
                        ExportHyperlinks = true,
                        ShowGridLines = true,
                        UseNativeFormat = false
                    });
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось экспортировать grid");
                Logger.GetLogger().Error(ex.Message, ex);
                // The message is shown and the error logged first, then throw; rethrows the same
                // exception with its stack, so the caller still has to handle it.
                throw;
            }
        }

        /// <summary>
        /// Same as the pivot grid overload, for a plain grid control; the dialog, name pattern,
        /// export options and error handling match.
        /// </summary>
        public void ExportGrDtoBaseExcel(GridControl grid, string initName)
        {
            try
            {
                var saveFileDialog1 = new SaveFileDialog
                                          {
                                              RestoreDirectory = true,
                                              FileName = string.Format("{0}_{1:yyyy-MM-dd-HH-mm}", initName, DateTime.Now),
                                              Filter = "Файл Excel|*.xls",
                                              FilterIndex = 1
                                          };
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string defaultFileName = Path.Combine(saveFileDialog1.InitialDirectory, saveFileDialog1.FileName);
                    grid.ExportToXls(defaultFileName, new DevExpress.XtraPrinting.XlsExportOptions
                    {
                        ExportHyperlinks = true,
                        ShowGridLines = true,
                        UseNativeFormat = false
                    });
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось экспортировать grid");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Печать изображений
        /// </summary>
        /// <param name="images"></param>
        /// <param name="prSettings"></param>
        public void PrintImages(List<string> images, PrinterSettings prSettings)
        {

            // Each path becomes its own PrintDocument and its own print job, all sharing
            // prSettings; the file is opened only when its page is printed and is disposed right
            // after drawing.
            foreach (var image in images)
            {
                var printDocument = new PrintDocument { PrinterSettings = prSettings };
                // The handler draws one page per job, since HasMorePages is never set. The image
                // is stretched into a rectangle at (15, 15) whose width is 7.677165354330708 × 100
                // = 767.7, rounded to 768, and whose height is 10.857480314960629 × 100 = 1085.7,
                // rounded to 1086. The image's own aspect ratio is not kept.
                printDocument.PrintPage += (o, e) =>
                                               {
                                                   // Отрисовка.
                                                   using (Image imageFor = Image.FromFile(image))
                                                   {
                                                       // Смещение по указанным координатам относительно
                                                       // левого верхнего угла [15, 15] 
                                                       var destPoint = new Point
                                                                           {
                                                                               X = 15,
                                                                               Y = 15
                                                                           };

                                                       // Размер (в сотых долях дюйма), соответствующий A4 
                                                       // 210x297 мм (7.677165354330708 х 10.857480314960629 дюйма)
                                                       var destSize = new Size
                                                                          {
                                                                              Width = (int) Math.Round(
                                                                                  (7.677165354330708)*
                                                                                  100),
                                                                              Height = (int) Math.Round(
                                                                                  (10.857480314960629)*
                                                                                  100)
                                                                          };

                                                       // Сам прямоугольник
                                                       var destRect = new Rectangle(destPoint, destSize);

                                                       // Отрисовка.
                                                       e.Graphics.DrawImage(imageFor, destRect);
                                                   }
                                               };
                printDocument.Print();
            }
        }

        /// <summary>
        /// Same page layout as the path overload, but the images are drawn as given; this method
        /// does not dispose them, so they stay owned by the caller.
        /// </summary>
        public void PrintImages(List<Image> images, PrinterSettings prSettings)
        {
            foreach (Image image in images)
            {
                var printDocument = new PrintDocument { PrinterSettings = prSettings };
                printDocument.PrintPage += (o, e) =>
                                               {
                                                   // Смещение по указанным координатам относительно
                                                   // левого верхнего угла [15, 15] 
                                                   var destPoint = new Point
                                                                       {
                                                                           X = 15,
                                                                           Y = 15
                                                                       };

                                                   // Размер (в сотых долях дюйма), соответствующий A4 
                                                   // 210x297 мм (7.677165354330708 х 10.857480314960629 дюйма)
                                                   var destSize = new Size
                                                                      {
                                                                          Width =
                                                                              (int)
                                                                              Math.Round((7.677165354330708)*
                                                                                         100),
                                                                          Height =
                                                                              (int)
                                                                              Math.Round((10.857480314960629)*
                                                                                         100)
                                                                      };

                                                   // Сам прямоугольник
                                                   var destRect = new Rectangle(destPoint, destSize);

                                                   e.Graphics.DrawImage(image, destRect);
                                               };
                printDocument.Print();
            }
        }

        /// <summary>
        /// Prints straight to prSettings without a dialog. The job is read from _inlineReportSlot;
        /// reportDocument serves only as the loaded check. Clear runs in finally even when printing
        /// fails, so the next print needs another LoadReport.
        /// </summary>
        public void PrintReport(PrinterSettings prSettings)
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед просмотром");
                }
                var reportPrintDocument = new ReportPrintDocument { PrinterSettings = prSettings, Source = _inlineReportSlot };
                reportPrintDocument.Print();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            finally
            {
                Clear();
            }
        }

        /// <summary>
        /// Like the overload with settings, but asks for the printer in a dialog; cancelling prints
        /// nothing yet still runs Clear, so the loaded report is dropped either way.
        /// </summary>
        public void PrintReport()
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед просмотром");
                }
                using (var printDialog = new PrintDialog())
                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        var reportPrintDocument = new ReportPrintDocument
                                                      {
                                                          PrinterSettings = printDialog.PrinterSettings,
                                                          Source = _inlineReportSlot
                                                      };
                        reportPrintDocument.Print();
                    }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            finally
            {
                Clear();
            }
        }

        /// <summary>
        /// Loads reportName only when no document is loaded; if one is already loaded, that one is
        /// shown and reportName is ignored. The inner ShowReport clears the state itself, and this
        /// finally clears it again.
        /// </summary>
        public void ShowReport(string reportName, Form ownerForm)
        {
            try
            {
                if (reportDocument == null)
                {
                    LoadReport(reportName);
                }
                ShowReport(ownerForm);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            finally
            {
                Clear();
            }
        }

        /// <summary>
        /// Opens a maximized, non-modal preview over the slot with the menu and the open, save,
        /// refresh, contents, navigator and designer items hidden. Show returns at once, so Clear
        /// in finally runs while the preview is still open.
        /// </summary>
        public void ShowReport(Form ownerForm)
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед просмотром");
                }
                _reportManager.OwnerForm = ownerForm;
                var reportViewer1 = new PreviewForm(_inlineReportSlot);

                // KeyPreview lets the form receive key presses before the focused control inside
                // the viewer, so Esc closes the preview from anywhere in it.
                reportViewer1.KeyPreview = true;
                reportViewer1.KeyPress += (sender, e) =>
                                              {
                                                  if (e.KeyChar == 27)//esc
                                                  {
                                                      (sender as Form).Close();
                                                  }
                                              };
                reportViewer1.WindowState = FormWindowState.Maximized;

                reportViewer1.ShowMenu = false; //убираем Меню
                ReportViewer rv = reportViewer1.ReportViewer;

                rv.ShowOpen = false;
                rv.ShowSave = false; //убираем "Сохранить"
                rv.ShowRefresh = false; //убираем "Обновить"
                rv.ShowContent = false; //убираем "Содержание"
                rv.ShowNavigator = false; //убираем "Навигация"
                rv.ShowDesigner = false; //убираем "Конструктор отчетов"

                // Only a document the viewer already holds is renamed; the null check keeps this
                // step from failing when the viewer has none yet.
                if (rv.Document != null)
                {
                    rv.Document.Name = "Отчет";
                    rv.Document.Title = "";
                }
                reportViewer1.Show();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            finally
            {
                Clear();
            }
        }

        /// <summary>
        /// Builds the title, an underscore and the time to the minute, e.g. title "Sales" gives
        /// "Sales_" followed by yyyy-MM-dd-HH-mm. Returns an empty string when nothing is loaded
        /// and, unlike the output methods, leaves the state as it is.
        /// </summary>
        public string GenerateFileName()
        {
            if (reportDocument == null) return string.Empty;
            string defaultFileName = string.Format("{0}_{1:yyyy-MM-dd-HH-mm}", reportDocument.Title, DateTime.Now);
            return defaultFileName;
        }

        /// <summary>
        /// Exports the loaded document to filePath with no dialog, choosing the filter from
        /// exportType. A value outside the three cases leaves the filter null, so nothing is
        /// written, no error is raised, and Clear still runs.
        /// </summary>
        public void ExportReportSilence(string filePath, ReportExportType exportType)
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед экспортом");
                }
                ExportFilter exportFilter = null;
                switch (exportType)
                {
                    case ReportExportType.Excel:
                    {
                        exportFilter = new ExcelExportFilter();
                        break;
                    }
                    case ReportExportType.Pdf:
                    {
                        exportFilter = new PdfExportFilter();
                        break;
                    }
                    case ReportExportType.Rtf:
                    {
                        exportFilter = new RtfExportFilter();
                        break;
                    }
                }
                if (exportFilter != null)
                {
                    exportFilter.Export(reportDocument, filePath, false);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            finally
            {
                Clear();
            }
        }

        /// <summary>
        /// Called with the full path of the written file, after the export and only for the Excel
        /// choice in ExportReport.
        /// </summary>
        public delegate void OpenSaveExcelDelegate(string fileName);

        /// <summary>
        /// Asks for a PDF path, suggesting the document title and the time to the minute, then
        /// hands the path to ExportToPdf(string), which does the check, the export and Clear.
        /// Cancelling skips that call, so nothing is cleared.
        /// </summary>
        public void ExportToPdf()
        {
            var saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = string.Format("{0}_{1:yyyy-MM-dd-HH-mm}", reportDocument.Title, DateTime.Now);
            saveFileDialog1.Filter = "Файл PDF|*.pdf";
            saveFileDialog1.FilterIndex = 1;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string defaultFileName = Path.Combine(saveFileDialog1.InitialDirectory, saveFileDialog1.FileName);
                ExportToPdf(defaultFileName);
            }
        }

        /// <summary>
        /// Writes the loaded document as PDF to fileName without a dialog. On failure it uses the
        /// standard message box instead of the one the other methods use, then logs and rethrows;
        /// Clear runs either way.
        /// </summary>
        public void ExportToPdf(string fileName)
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед экспортом");
                }
                var exportFilter = new PdfExportFilter();
                exportFilter.Export(reportDocument, fileName, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            finally
            {
                Clear();
            }
        }

        /// <summary>
        /// Default entry point: passes AutomaticDeletingHeaders.OpenAndSaveMSExcel as the step run
        /// on a written Excel file.
        /// </summary>
        public void ExportReport(string defaultFileName)
        {
            ExportReport(defaultFileName, AutomaticDeletingHeaders.OpenAndSaveMSExcel);
        }

        public void ExportReport(string recipientName, string recipientCode)
        {
            ExportReport(recipientName, recipientCode, AutomaticDeletingHeaders.OpenAndSaveMSExcel);
        }

        /// <summary>
        /// Builds the suggested name from title, recipient name, recipient code and time: title
        /// "T", name "N" and code "42" give "T_N_42_" plus yyyy-MM-dd-HH-mm.
        /// </summary>
        public void ExportReport(string recipientName, string recipientCode, OpenSaveExcelDelegate openAndSaveMSExcel)
        {
            string defaultFileName = string.Format("{0}_{1}_{2}_{3:yyyy-MM-dd-HH-mm}", reportDocument.Title, recipientName,
                                                   recipientCode, DateTime.Now);
            ExportReport(defaultFileName, openAndSaveMSExcel);
        }

        /// <summary>
        /// Lets the user pick Excel, PDF or RTF in one save dialog and exports the loaded document
        /// in that format; openAndSaveMSExcel is called with the path only after an Excel export
        /// succeeds.
        /// </summary>
        public void ExportReport(string defaultFileName, OpenSaveExcelDelegate openAndSaveMSExcel)
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед экспортом");
                }
                var saveFileDialog1 = new SaveFileDialog
                                          {
                                              RestoreDirectory = true,
                                              FileName = defaultFileName,
                                              Filter = "Файл Excel|*.xls|Файл PDF|*.pdf|Файл RTF|*.rtf",
                                              FilterIndex = 1
                                          };
                // Set only for the Excel choice, so the delegate never runs for PDF or RTF.
                bool hasManipulateXls = false;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    ExportFilter exportFilter = null;
                    // After OK, FilterIndex reports the type the user chose, counted from 1 in the
                    // order of the Filter string: 1 is Excel, 2 is PDF, 3 is RTF.
                    switch (saveFileDialog1.FilterIndex)
                    {
                        case 1:
                        {
                            hasManipulateXls = true;
                            exportFilter = new ExcelExportFilter();
                            break;
                        }
                        case 2:
                        {
                            exportFilter = new PdfExportFilter();
                            break;
                        }
                        case 3:
                        {
                            exportFilter = new RtfExportFilter();
                            break;
                        }
                    }
                    if (exportFilter != null)
                    {
                        string fileName = Path.Combine(saveFileDialog1.InitialDirectory, saveFileDialog1.FileName);
                        exportFilter.Export(reportDocument, fileName, false);
                        if (hasManipulateXls)
                        {
                            openAndSaveMSExcel(fileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            finally
            {
                Clear();
            }
        }

        /// <summary>
        /// Reads the template text for reportName from resources, renders it through the slot, then
        /// passes the name and the data sources to the report observer. reportDocument is assigned
        /// only after rendering returns, so a failed load leaves the previous value in place.
        /// Returns this so calls can be chained.
        /// </summary>
        public ReportingService LoadReport(string reportName)
        {
            try
            {
                _inlineReportSlot.DocumentStream = LoadTemplate(reportName);
                reportDocument = _inlineReportSlot.RenderDocument();
                ReportObserver.LoadReport(reportName, _reportManager.DataSources);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            return this;
        }

        /// <summary>
        /// Resets to no document, no data sources and only the four distribution flags as
        /// parameters, then returns this for chaining.
        /// </summary>
        public ReportingService Clear()
        {
            reportDocument = null;
            _reportManager.DataSources.Clear();
            _params.Clear();
            AddDistributionParams();
            return this;
        }

        /// <summary>
        /// Adds the source under name, or replaces the one already registered under it, so repeated
        /// calls with one name keep a single entry.
        /// </summary>
        public ReportingService AddDataSource(string name, object ds)
        {
            if (_reportManager.DataSources[name] == null) _reportManager.DataSources.Add(name, ds);
            else _reportManager.DataSources[name] = ds;
            return this;
        }

        /// <summary>
        /// Добавить параметр
        /// </summary>
        /// <param name="name">имя</param>
        /// <param name="value">значение</param>
        /// <returns></returns>
        public ReportingService AddParam(string name, object value)
        {
            // For an existing name only its Value is replaced, and the parameter object itself is
            // kept.
            if (_params[name] == null) _params.Add(name, value);
            else _params[name].Value = value;
            return this;
        }

        #endregion

        private string LoadTemplate(string reportName)
        {
            return ResourceWrapper.GetReportResource(reportName);
        }

        /// <summary>
        /// For each parameter the report asks for, copies the value of the same-named entry in
        /// _params; parameters with no entry keep whatever value they already had.
        /// </summary>
        private void GetReportParameterHandler(object sender, GetReportParameterEventArgs e)
        {
            foreach (Parameter p in e.Parameters)
            {
                if (_params[p.Name] != null)
                {
                    p.Value = _params[p.Name].Value;
                }
            }
        }

        /// <summary>
        /// Resolved from the container on each access, so every read of a distribution flag goes
        /// through the container again.
        /// </summary>
        private static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        /// <summary>
        /// Also resolved on each access; only LoadReport uses it.
        /// </summary>
        private static IReportObserver ReportObserver
        {
            get { return WinsdorContainer.GetContainer.Resolve<IReportObserver>(); }
        }
    }
}
