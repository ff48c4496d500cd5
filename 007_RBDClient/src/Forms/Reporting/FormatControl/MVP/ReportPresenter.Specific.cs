/*
 * Builds the worker-duplicate report. The run is refused unless at least one duplicate check is
 * selected on the view. The presenter then fetches matching items using every view filter and
 * passes them, with their count, to the shared reporting service. When there are more than 2000
 * rows, the user chooses between the first 2000 rows, all rows or cancelling.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Common.Enums;

#endregion

namespace RBD.Client.Forms.Reporting.FormatControl.MVP
{
    /// <summary>
    /// Презентер отчета о дубликатах работников
    /// </summary>
    public class SWorkerDublicationPresenter : ReportPresenter<ISWorkerDublicationReport, Form>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SWorkerDublicationPresenter(Type form) : base(form) { }

        /// <summary>
        /// Название отчета
        /// </summary>
        protected override string ReportName => "PF12_SWorkerDublication";

        /// <summary>
        /// Проверки перед началом работы
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            // The four flags are the duplicate checks. When none is set, the run is rejected with
            // a message and the base checks are not reached.
            if (!View.FIODoc && !View.TypeDoc && !View.FIOCode && !View.FIOBirthYear)
            {
                View.ShowInfoMessage("Должен быть выбран хотя бы один тип проверки дубликатов");
                return false;
            }
            return base.CheckBeforeRunReport();
        }

        /// <summary>
        /// Получение данных отчета и источников данных для печати
        /// </summary>
        protected override ReportingService Prepare()
        {
            List<SWorkerDublicationItem> items = SWorkerDublication.GetItems(View.SelectedGovernment, View.SelectedSchool, View.FIODoc, View.TypeDoc, View.FIOCode, View.FIOBirthYear, View.WithoutWhiteSpaces, View.CharMerge, View.SelectedRegion);
            // The limit is strict: 3500 items raises the prompt, while exactly 2000 items goes
            // straight through with no question.
            if (items.Count > 2000)
            {
                System.Windows.Forms.DialogResult dialogResult = XtraMessageBox.Show(string.Format("Количество строк отчета: {0}. Формирование отчета может занять значительное время. \n\nНажмите Да если хотите вывести в отчете первые 2000 строк.\nНажмите Нет, если вы хотите сформировать отчет полностью.\nНажмите Отмена, чтобы прервать формирование отчета.", items.Count), "Внимание", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning);
                // Yes keeps the first 2000 items in the order GetItems returned them. No falls
                // through both branches and keeps the full list.
                if (dialogResult == DialogResult.Yes)
                {
                    items = items.Take(2000).ToList();
                }

                if (dialogResult == DialogResult.Cancel)
                {
                    // Cancel returns null instead of a service, so no parameter or data source is
                    // added for this run.
                    return null;
                }
            }

            // The count parameter is read after any trimming. For example, 3500 items answered
            // with Yes gives sv_itemscount = 2000, not 3500.
            return ServicesPresenter.ReportingSerivce
                .AddParam("sv_itemscount", items.Count)
                .AddDataSource("reportItems", items);
        }
    }
}
