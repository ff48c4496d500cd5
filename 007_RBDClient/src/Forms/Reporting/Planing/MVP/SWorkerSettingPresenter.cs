/*
 * Builds the PL04_SWorkerSetting report from the filter chosen in the view. A pre-run check first
 * makes sure both a wave and a worker position are chosen. Prepare then loads the report rows for
 * that filter and resolves the display names of the wave and the position. It passes those names
 * and the rows to the reporting service. When the filter matches no rows, it shows a warning and
 * returns null instead of a service.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Services.Reporting;
using RBD.Client.MVP;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Reporting;
using DevExpress.XtraEditors;
using RBD.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public class SWorkerSettingPresenter : ReportPresenter<ISWorkerSettingReport, Form>
    {
        public SWorkerSettingPresenter(Type form) : base(form)
        {
        }

        protected override string ReportName
        {
            get
            {
                return "PL04_SWorkerSetting";
            }
        }

        /// <summary>
        /// Each check stops at the first missing selection, shows one info message and returns
        /// false, so the base check is not reached. Prepare relies on both values being set.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            if (!View.SelectedWave.HasValue)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }

            if (!View.SelectedSWorkerPosition.HasValue)
            {
                View.ShowInfoMessage("Выберите должность работника");
                return false;
            }
            
            return base.CheckBeforeRunReport();
        }

        protected override ReportingService Prepare()
        {
            SWorkerSettingItem[] items = SWorkerSettingReport.GetItems(View.SelectedWave.Value, View.ExamIds, View.SelectedMoyo, View.SelectedAte, View.SelectedSWorkerPosition.Value);
            // First throws if the dictionary has no wave with the selected code; the position
            // lookup on the next line behaves the same way.
            string waveName = DatWaves.FindAll().First(x => x.Code == View.SelectedWave.Value).WaveName;
            string sWorkerPositionName = RbdcDictionary<RbdcSWorkerPositions>.FindAll().First(x => x.SWorkerPositionCode == View.SelectedSWorkerPosition).SWorkerPositionName;
            
            if (items.Length > 0)
            {
                // The flag and the enum go to the report as integers, for example ExamFirst true
                // becomes 1 and false becomes 0.
                return ServicesPresenter.ReportingSerivce.AddParam("wave", waveName).AddParam("sv_reportkind", (int)View.RerportKind).AddParam("sv_examfirst", View.ExamFirst ? 1 : 0).AddParam("sv_sworkerposition", sWorkerPositionName).AddDataSource("reportItems", items);
            }
            else
            {
                XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }
    }
}
