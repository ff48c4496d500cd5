using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Отчет СБ-05 о подготовке к проведению экзаменов: показатели выбранного этапа.
    /// </summary>
    public class ExamPreparationReportPresenter : Planing.MVP.ReportPresenter<IExamPreparationReport, Form>
    {
        public ExamPreparationReportPresenter(Type form) : base(form)
        {
            View.Load += (s, e) => View.WavesList = DatWaves.FindNameEntityAll();
        }

        protected override string ReportName
        {
            get { return "SB05_ExamPreparationReport"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            if (!View.SelectedWave.HasValue)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            var reportItems = ExamPreparationReport.GetItems(View.SelectedWave);
            // Every figure is counted, so the rows always come; a stage with nothing at all is no report.
            if (reportItems.All(x => Convert.ToInt64(x.ParamValue) == 0))
            {
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            var wave = DatWaves.FindNameEntityAll()
                .Where(item => item.ID == View.SelectedWave.Value)
                .Select(item => item.ID + " - " + item.Name)
                .FirstOrDefault();
            return ServicesPresenter.ReportingSerivce
                .AddParam("wave", wave)
                .AddDataSource("reportItems", reportItems);
        }
    }
}
