using System;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Презентер окна отчета: по кнопке просмотра (OnShowReport) и экспорта (OnExportReport)
    /// проверяет выбранные параметры (CheckBeforeRunReport), готовит данные отчета (Prepare)
    /// и показывает или экспортирует шаблон ReportName.
    /// </summary>
    public abstract class ReportPresenter<T1, T2> : Presenter<T1, T2>
        where T1 : class, IReportView
        where T2 : Form
    {
        /// <summary>
        /// Export settings dialog of the presenters that export a file per group (folder, format,
        /// split); created on first export and kept, so the last choices stay.
        /// </summary>
        protected VerifyReportExportSettingsDialog _exportSettingDialog;

        protected ReportPresenter(Type form)
            : base(form)
        {
            View.OnShowReport += (s, e) => ShowReport();
            View.OnExportReport += (s, e) => ExportReport();
        }

        /// <summary>
        /// Имя шаблона отчета
        /// </summary>
        protected abstract string ReportName { get; }

        /// <summary>
        /// Передает службе отчетов данные и параметры отчета; null — показывать нечего (так у
        /// презентеров, которые сами строят просмотр и экспорт).
        /// </summary>
        protected virtual ReportingService Prepare()
        {
            return null;
        }

        /// <summary>
        /// Проверки выбранных параметров до построения отчета
        /// </summary>
        protected virtual bool CheckBeforeRunReport()
        {
            return true;
        }

        /// <summary>
        /// Просмотр отчета
        /// </summary>
        protected virtual void ShowReport()
        {
            if (!CheckBeforeRunReport()) return;
            var report = Prepare();
            if (report == null) return;
            report.ShowReport(ReportName, CurrentView);
        }

        /// <summary>
        /// Расширение файла экспорта (xls, pdf, rtf), как в фильтре диалога экспорта службы отчетов
        /// </summary>
        protected static string GetExtention(ReportExportType exportType)
        {
            switch (exportType)
            {
                case ReportExportType.Pdf:
                    return "pdf";
                case ReportExportType.Rtf:
                    return "rtf";
                default:
                    return "xls";
            }
        }

        /// <summary>
        /// Экспорт отчета в файл (xls, pdf, rtf)
        /// </summary>
        protected virtual void ExportReport()
        {
            if (!CheckBeforeRunReport()) return;
            var report = Prepare();
            if (report == null) return;
            if (UseReportExportNewMethod)
            {
                report.LoadReport(ReportName).ExportReport(ReportName, RBD.Client.Services.AutomaticDeletingHeaders.ExportWithoutChanges);
                return;
            }
            report.LoadReport(ReportName).ExportReport(ReportName);
        }

        /// <summary>
        /// Экспорт без пересохранения книги Excel (файл остается таким, каким его записала служба
        /// отчетов), как у новых отчетов
        /// </summary>
        protected bool UseReportExportNewMethod { get; set; }
    }
}
