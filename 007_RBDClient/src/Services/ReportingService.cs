/*
 * Wraps a reporting engine's single inline report slot, plus DevExpress grid export, behind one
 * stateful service. The service loads a named template, fills it with named data sources and
 * parameters, and then previews, prints or exports the rendered document. Callers register data
 * with AddDataSource and AddParam, call LoadReport to render, then call one show, print or export
 * method. Each of those methods clears the data sources, the parameters and the rendered document
 * in a finally block, so the whole sequence must be repeated for every report. Separate helpers
 * export pivot or plain grids to .xls and print lists of images one page each.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using NHibernate.Mapping;
using PerpetuumSoft.Reporting.Export.Excel;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Export.Rtf;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.Export;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.View;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Interfaces;
using DevExpress.XtraPivotGrid;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Resources;
using DevExpress.XtraPrinting;
using System.Drawing.Drawing2D;
using System.Drawing;
using PrintDialog = System.Windows.Forms.PrintDialog;
using RBD.AbbyyAuthorizer;

namespace RBD.Client.Services
{
    /// <summary>
    /// Сервис отчетов
    /// </summary>
    public class ReportingService : IReportingService
    {
        /// <summary>
        /// Name given to the one inline slot registered with the manager in the constructor.
        /// </summary>
        private const string defautReportName = "report";
        private readonly ReportManager _reportManager;
        /// <summary>
        /// Result of the last LoadReport render; null means nothing is loaded, which makes every
        /// print, preview and export method throw.
        /// </summary>
        private Document reportDocument;

        /// <summary>
        /// Callback that receives the full path of a just-written Excel file; the two-argument
        /// ExportReport supplies AutomaticDeletingHeaders.OpenAndSaveMSExcel as the default.
        /// </summary>
        public delegate void OpenSaveExcelDelegate(string fileName);

        /// <summary>
        /// Runs once per application domain before the first instance, so the Excel, RTF and PDF
        /// filters are registered before any export method can run.
        /// </summary>
        static ReportingService()
        {
            // Регистрация фильтров экспорта
            PerpetuumSoft.Reporting.Export.ExportFilter.RegisterExportFilter(ExcelExportFilterFactory.Factory);
            PerpetuumSoft.Reporting.Export.ExportFilter.RegisterExportFilter(RtfExportFilterFactory.Factory);
            PerpetuumSoft.Reporting.Export.ExportFilter.RegisterExportFilter(PdfExportFilterFactory.Factory);
        }

        /// <summary>
        /// The only report slot used. Every render, preview and print reads its template and data
        /// from here, so the service handles one report at a time.
        /// </summary>
        private readonly InlineReportSlot _inlineReportSlot = new InlineReportSlot();
        /// <summary>
        /// Parameter values handed to the template on request through GetReportParameterHandler;
        /// AddParam fills it and Clear empties it.
        /// </summary>
        private readonly ParameterCollection _params = new ParameterCollection();

        /// <summary>
        /// Конструктор
        /// </summary>
        public ReportingService()
        {
            // Owns the DataSources collection that AddDataSource fills and that Clear and
            // WatchingPrintPass read.
            _reportManager = new ReportManager();

            //локализация
            var languageFile = new PerpetuumSoft.Framework.Localization.LocalizationFile();
            // Loads the reporter's localization strings from embedded resources and sets them as
            // the engine's process-wide current language, so every new instance sets that language
            // again.
            languageFile.Read(ResourceWrapper.GetReporterLangXmlReader());
            var language = new PerpetuumSoft.Framework.Localization.Language();
            language.AddLocalizationFile(languageFile);
            PerpetuumSoft.Framework.Localization.Language.CurrentLanguage = language;

            _inlineReportSlot.ReportName = defautReportName;
            // The slot raises this event when it needs parameter values, and the handler answers
            // from _params.
            _inlineReportSlot.GetReportParameter += GetReportParameterHandler;
            _reportManager.Reports.Add(_inlineReportSlot);

            // Default parameter present in every report; Clear adds it again after emptying the
            // parameters.
            AddParam("IsGiaVersion", false);
        }

        #region Подготовка отчетов

        /// <summary>
        /// Подготовить Grid для экспорта в Excel
        /// </summary>
        /// <param name="grid">Сетка</param>
        /// <param name="initName">Начальное именование</param>
        public void ExportGrDtoBaseExcel(PivotGridControl grid, string initName)
        {
            // Errors show a message, are logged and are then rethrown, so the caller still sees
            // the failure.
            try
            {
                // The suggested file name is initName, an underscore, and the current time as
                // year-month-day-hour-minute, so exports made in different minutes get different
                // names.
                var dlg = new SaveFileDialog
                {
                    RestoreDirectory = true,
                    FileName = string.Format("{0}_{1:yyyy-MM-dd-HH-mm}", initName, DateTime.Now),
                    Filter = "Файл Excel|*.xls",
                    FilterIndex = 1
                };

                // Cancelling the dialog returns without writing anything.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                // After OK, FileName already holds a full path, so Path.Combine returns it
                // unchanged because its second argument is rooted.
                string fileName = Path.Combine(dlg.InitialDirectory, dlg.FileName);

                // Writes the non-native XLS format with grid lines and hyperlinks kept.
                grid.ExportToXls(fileName, new XlsExportOptions
                {
                    ExportHyperlinks = true,
                    ShowGridLines = true,
                    UseNativeFormat = false
                });
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось экспортировать grid");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Подготовить Grid для экспорта в Excel
        /// </summary>
        /// <param name="grid">Сетка</param>
        /// <param name="initName">Начальное именование</param>
        public void ExportGrDtoBaseExcel(GridControl grid, string initName)
        {
            // Same flow as the pivot-grid overload, applied to a plain GridControl.
            try
            {
                var dlg = new SaveFileDialog
                {
                    RestoreDirectory = true,
                    FileName = string.Format("{0}_{1:yyyy-MM-dd-HH-mm}", initName, DateTime.Now),
                    Filter = "Файл Excel|*.xls",
                    FilterIndex = 1
                };

                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                string fileName = Path.Combine(dlg.InitialDirectory, dlg.FileName);

                grid.ExportToXls(fileName, new XlsExportOptions
                {
                    ExportHyperlinks = true,
                    ShowGridLines = true,
                    UseNativeFormat = false
                });
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось экспортировать grid");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
        }

        #endregion

        #region Общие методы

        /// <summary>
        /// Печать изображений
        /// </summary>
        /// <param name="images">Коллекция изображений</param>
        /// <param name="prSettings">Настройка печати</param>
        public void PrintImages(List<string> images, PrinterSettings prSettings)
        {
            // Each path becomes its own PrintDocument and print job, in list order, with the same
            // printer settings.
            foreach (var item in images)
            {
                // Copies the loop variable so each PrintPage handler captures its own path.
                var img = item;
                var pd = new PrintDocument
                {
                    PrinterSettings = prSettings
                };

                // The handler opens the file only when the page is printed and disposes it right
                // after drawing. The handler never sets HasMorePages, so each job is one page.
                pd.PrintPage += (o, e) =>
                {
                    using (var im = Image.FromFile(img))
                    {
                        // Top-left offset of 15 hundredths of an inch from the page origin.
                        var pt = new Point(15, 15);

                        // The factors are in inches and the print graphics count in hundredths
                        // of an inch, so the size is round(7.677×100)=768 by
                        // round(10.857×100)=1086 whatever the image DPI.
                        var sz = new Size((int) Math.Round(7.677165354330708*100),
                            (int) Math.Round(10.857480314960629*100));
                        // The image is stretched to this fixed rectangle whatever its own aspect
                        // ratio.
                        var r = new Rectangle(pt, sz);
                        e.Graphics.DrawImage(im, r);
                    }
                };
                pd.Print();
            }
        }

        /// <summary>
        /// Печать изображений
        /// </summary>
        /// <param name="images">Коллекция изображений</param>
        /// <param name="prSettings">Настройка печати</param>
        public void PrintImages(List<Image> images, PrinterSettings prSettings)
        {
            // Same one-job-per-image flow as the path overload, but the caller's Image objects are
            // drawn directly and are left undisposed.
            foreach (var item in images)
            {
                var img = item;
                var pd = new PrintDocument
                {
                    PrinterSettings = prSettings
                };

                pd.PrintPage += (o, e) =>
                {
                    var pt = new Point(15, 15);

                    var sz = new Size((int) Math.Round(7.677165354330708*100),
                        (int) Math.Round(10.857480314960629*100));
                    var r = new Rectangle(pt, sz);
                    // Draws into the same fixed 768 by 1086 hundredths-of-an-inch rectangle as the
                    // path overload.
                    e.Graphics.DrawImage(img, r);
                };
                pd.Print();
            }
        }

        /// <summary>
        /// Печать отчета
        /// </summary>
        /// <param name="prSettings">Настройка печати</param>
        public void PrintReport(PrinterSettings prSettings)
        {
            try
            {
                // reportDocument serves only as a loaded check here; the print source below is the
                // slot itself.
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед просмотром");
                }

                // Printing reads from the slot rather than from reportDocument, using the settings
                // the caller passed.
                var pd = new ReportPrintDocument
                {
                    PrinterSettings = prSettings,
                    Source = _inlineReportSlot
                };
                pd.Print();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            finally
            {
                // Runs on success and on failure, so another print needs fresh data sources,
                // parameters and LoadReport.
                Clear();
            }
        }

        /// <summary>
        /// Печать отчета с выбором принтера
        /// </summary>
        public void PrintReport()
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед просмотром");
                }

                // The dialog is disposed when this block ends. If the user cancels, nothing
                // prints, but the finally block still clears the state.
                using (var dialog = new PrintDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        var pd = new ReportPrintDocument
                        {
                            PrinterSettings = dialog.PrinterSettings,
                            Source = _inlineReportSlot
                        };
                        pd.Print();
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
        /// Загрузить шаблон документа
        /// </summary>
        /// <param name="reportName">Имя шаблона</param>
        public ReportingService LoadReport(string reportName)
        {
            try
            {
                // Pulls the template text from the resources by name and puts it into the slot.
                // LoadTemplate throws nothing of its own, so a missing name surfaces later,
                // wherever the resource wrapper or the render fails.
                _inlineReportSlot.DocumentStream = LoadTemplate(reportName);
                // Renders with whatever data sources and parameters were added before this call,
                // so those must be registered first.
                reportDocument = _inlineReportSlot.RenderDocument();

                // Runs after rendering, and only for the two report names it checks.
                WatchingPrintPass(reportName);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Не удалось создать отчет");
                Logger.GetLogger().Error(ex.Message, ex);
                throw;
            }
            // Returns this instance so calls can be chained, for example AddDataSource, then
            // LoadReport, then ShowReport.
            return this;
        }

        /// <summary>
        /// Очистить результаты предыдущего рендеринга
        /// </summary>
        public ReportingService Clear()
        {
            reportDocument = null;
            // The order of steps in Clear leaves exactly one parameter behind: the collection is
            // emptied, then IsGiaVersion=false is added again.
            _reportManager.DataSources.Clear();
            _params.Clear();
            AddParam("IsGiaVersion", false);
            return this;
        }

        /// <summary>
        /// Добавить источник данных
        /// </summary>
        /// <param name="name">Имя источника данных</param>
        /// <param name="ds">Источник данных</param>
        /// <returns>ReportingService</returns>
        public ReportingService AddDataSource(string name, object ds)
        {
            // A name the indexer reports as null is added; an existing name has its source
            // replaced, so one name never holds two entries.
            if (_reportManager.DataSources[name] == null)
                _reportManager.DataSources.Add(name, ds);
            else
                _reportManager.DataSources[name] = ds;

            return this;
        }

        /// <summary>
        /// Добавить параметр для отчета
        /// </summary>
        /// <param name="name">Имя параметра в шаблоне</param>
        /// <param name="value">Значение параметра</param>
        /// <returns>ReportingService</returns>
        public ReportingService AddParam(string name, object value)
        {
            // A new name adds a parameter, and an existing name only has its Value overwritten.
            // Calling AddParam("IsGiaVersion", true) after Clear therefore switches the default.
            if (_params[name] == null)
                _params.Add(name, value);
            else
                _params[name].Value = value;
            return this;
        }

        /// <summary>
        /// Thin indirection over the resource wrapper, kept apart from LoadReport.
        /// </summary>
        string LoadTemplate(string reportName)
        {
            return ResourceWrapper.GetReportResource(reportName);
        }

        void GetReportParameterHandler(object sender, GetReportParameterEventArgs e)
        {
            // Sets every parameter the template declares. Names never passed to AddParam get null
            // through GetParamValue.
            foreach (Parameter p in e.Parameters)
            {
                p.Value = GetParamValue(p.Name);
            }
        }

        object GetParamValue(string name)
        {
            var param = _params[name];
            // A missing parameter yields null instead of throwing.
            return param == null ? null : param.Value;
        }

        /// <summary>
        /// Проверка на печать шаблонов
        /// </summary>
        private void WatchingPrintPass(string reportName)
        {
            if (reportName == "PL07_Pass")
            {
                // Takes the first registered data source, whatever its name. The as cast gives
                // null if that source is not a List<PassReportItem>, and the null is still passed
                // on.
                var dataSource = _reportManager.DataSources[0] as List<PassReportItem>;
                RbdParticipantsExams.PrintPasses(dataSource);
            }
            if (reportName == "OP03_OpusPass")
            {
                // Same first-source lookup as the pass report, with the OpusPassReportItem list
                // type.
                var dataSource = _reportManager.DataSources[0] as List<OpusPassReportItem>;
                RbdParticipantsExams.PrintPasses(dataSource);
            }
        }

        #endregion

        #region preview

        /// <summary>
        /// Отображение результата рендеринга в окне просмотра
        /// </summary>
        public void ShowReport(string reportName, Form ownerForm)
        {
            try
            {
                //если еще не выгружен документ, то грузим
                if (reportDocument == null)
                {
                    LoadReport(reportName);
                }

                // The inner call clears the state in its own finally block, and this method's
                // finally clears it again; both clears are harmless.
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
        /// Отображение результата рендеринга в окне просмотра
        /// </summary>
        public void ShowReport(Form ownerForm)
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед просмотром");
                }

                // Sets the owner on the manager, not on the preview form itself.
                _reportManager.OwnerForm = ownerForm;
                var previewForm = new PreviewForm(_inlineReportSlot);
                previewForm.KeyPreview = true;
                previewForm.KeyPress += (sender, e) =>
                {
                    // Character 27 is Escape. KeyPreview lets the form see the key before the
                    // viewer control, so Escape closes the preview.
                    if (e.KeyChar == 27)
                    {
                        (sender as Form).Close();
                    }
                };
                previewForm.WindowState = FormWindowState.Maximized;

                // Hides the menu and the viewer's open, save, refresh, contents and navigator
                // controls, which leaves paging and printing inside the viewer only.
                previewForm.ShowMenu = false;
                var viewer = previewForm.ReportViewer;
                viewer.ShowOpen = false;
                viewer.ShowSave = false;
                viewer.ShowRefresh = false;
                viewer.ShowContent = false;
                viewer.ShowNavigator = false;
                if (viewer.Document != null)
                {
                    viewer.Document.Name = "Отчет";
                    viewer.Document.Title = "";
                }
                // Show is non-modal and returns at once, so the Clear in the finally block runs
                // while the preview window is still open.
                previewForm.Show();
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

        #endregion

        #region Export

        public void ExportReportSilence(string filePath, ReportExportType exportType)
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед экспортом");
                }
                // Any export type outside Excel, Pdf and Rtf leaves the filter null, so nothing is
                // written, no error is raised, and the state is still cleared.
                ExportFilter exportFilter = null;
                switch (exportType)
                {
                    case ReportExportType.Excel:
                        exportFilter = new ExcelExportFilter();
                        break;
                    case ReportExportType.Pdf:
                        exportFilter = new PdfExportFilter();
                        break;
                    case ReportExportType.Rtf:
                        exportFilter = new RtfExportFilter();
                        break;
                }

                if (exportFilter != null)
                {
                    // Writes straight to filePath with no dialog, which is the difference from the
                    // other export methods.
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
        /// Сохранение результатов рендеринга в PDF
        /// </summary>
        public void ExportToPdf()
        {
            var dlg = new SaveFileDialog
            {
                RestoreDirectory = true,
                FileName = string.Format("{0}_{1:yyyy-MM-dd-HH-mm}", reportDocument.Title, DateTime.Now),
                Filter = "Файл PDF|*.pdf",
                FilterIndex = 1
            };

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            string fileName = Path.Combine(dlg.InitialDirectory, dlg.FileName);

            // The overload below does the writing and the clearing, so a cancelled dialog returns
            // before any state is cleared.
            ExportToPdf(fileName);
        }

        /// <summary>
        /// Сохранение результатов рендеринга в PDF
        /// </summary>
        public void ExportToPdf(string fileName)
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед экспортом");
                }

                var filter = new PdfExportFilter();

                filter.Export(reportDocument, fileName, true);
            }
            catch (Exception ex)
            {
                // Reports failure with a WinForms MessageBox, while the other methods use
                // XtraMessageBox; it is then logged and rethrown in the same way.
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
        /// Сохранение результатов рендеринга в выбранный пользователем формат
        /// </summary>
        public void ExportReport(string recipientName, string recipientCode)
        {
            // Uses AutomaticDeletingHeaders.OpenAndSaveMSExcel as the callback for Excel output.
            ExportReport(recipientName, recipientCode, AutomaticDeletingHeaders.OpenAndSaveMSExcel);
        }

        /// <summary>
        /// Сохранение результатов рендеринга в выбранный пользователем формат
        /// </summary>
        public void ExportReport(string recipientName, string recipientCode, OpenSaveExcelDelegate openAndSaveMSExcel)
        {
            try
            {
                if (reportDocument == null)
                {
                    throw new InvalidOperationException("Отчёт не был загружен перед экспортом");
                }

                var dlg = new SaveFileDialog
                {
                    RestoreDirectory = true,
                    FileName = String.Format("{0}_{1}_{2}_{3:yyyy-MM-dd-HH-mm}", reportDocument.Title, recipientName,
                        recipientCode, DateTime.Now),
                    Filter = "Файл Excel|*.xls|Файл PDF|*.pdf|Файл RTF|*.rtf",
                    FilterIndex = 1
                };
                bool isExcelFormat = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ExportFilter filter = null;
                    // FilterIndex is 1-based and follows the order of the filter string: 1 is
                    // Excel, 2 is PDF and 3 is RTF.
                    switch (dlg.FilterIndex)
                    {
                        case 1:
                            isExcelFormat = true;
                            filter = new ExcelExportFilter();
                            break;
                        case 2:
                            filter = new PdfExportFilter();
                            break;
                        case 3:
                            filter = new RtfExportFilter();
                            break;
                    }
                    if (filter != null)
                    {
                        string filename = Path.Combine(dlg.InitialDirectory, dlg.FileName);
                        filter.Export(reportDocument, filename, false);
                        // Only Excel output is passed to the callback, and only after the file has
                        // been written.
                        if (isExcelFormat)
                        {
                            openAndSaveMSExcel(filename);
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
                // Runs even when the dialog is cancelled, so the loaded report is lost either way.
                Clear();
            }
        }

        #endregion
    }
}
