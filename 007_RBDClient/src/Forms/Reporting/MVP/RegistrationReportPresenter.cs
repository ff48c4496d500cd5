/*
 * Presenter for the registration report: when the form loads it fills the view's wave list, and
 * before a run it requires a wave to be chosen. Prepare then loads the registration rows for the
 * chosen wave and the optional MSU, ATE and OO filters and, if there are any, hands them to the
 * reporting service along with the grouping kind and a wave caption.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using Castle.ActiveRecord;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// презентер для отчета
    /// </summary>
    public class RegistrationReportPresenter : ReportPresenter<IRegistrationReport, Form>
    {
        #region Constructor v

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="form"></param>
        public RegistrationReportPresenter(Type form)
            : base(form)
        {
            // Subscribed here so the wave list is filled once the form's Load event fires, not
            // while the presenter is being built.
            View.Load += View_OnLoad;
           UseReportExportNewMethod = true;

        }

        #endregion

        #region Methods v

        public void View_OnLoad(object sender, EventArgs e)
        {
            View.WavesList = DatWaves.FindNameEntityAll();
        }
        /// <summary>
        /// имя нашего отчёта
        /// </summary>
        protected override string ReportName
        {
            get { return "SB10_Registration"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Prepare reads SelectedWave.Value, which throws when it has no value; this check
            // shows a message and returns false in that case.
            if (!View.SelectedWave.HasValue)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }
            return true;
        }
        protected override ReportingService Prepare()
        {

            RegistrationItem[] reportItems = RegistrationReport.GetItems(View.SelectedWave.Value, View.SelectedMoyo,
                                                                         View.SelectedAte, View.SelectedOy);
            if (reportItems.Length > 0)
            {
                // The wave is looked up again by the same id to build the caption from code and
                // name, e.g. code 3 and name Main give "3 - Main".
                var wave = DatWaves.Find(View.SelectedWave.Value);
                return ServicesPresenter.ReportingSerivce
                    .AddParam("sv_grouptype", (int)View.RerportKind)
                    .AddParam("wave", wave.Code + " - " + wave.WaveName)
                    .AddDataSource("reportItems", reportItems);
            }
            // With no rows, the user gets a warning owned by the current view, and null is
            // returned in place of a service.
            XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
        }

        #endregion

    }
}
