using System.Collections.Generic;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.MVP;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// СБ-05 filter (IExamPreparationReport): the stage the presenter lists.
    /// </summary>
    public class ExamPreparationReportDialog : ReportFilterDialog, IExamPreparationReport
    {
        private readonly LookUpEdit _waves;

        public ExamPreparationReportDialog()
        {
            Text = "СБ-05 Отчет о подготовке к проведению экзаменов";
            _waves = AddLookUp("Этап:");
        }

        public int? SelectedWave
        {
            get { return (int?)_waves.EditValue; }
            set { _waves.EditValue = value; }
        }

        public List<INameEntity<int>> WavesList
        {
            set { _waves.Bind(value); }
        }
    }
}
