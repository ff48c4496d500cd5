/*
 * Filter dialog for report SB-01. It has two lookups, the stage and the test type, which the
 * presenter fills through WavesList and TestTypesList and reads back as nullable IDs. A grouping
 * choice is stored in RerportKind.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// SB-01 filter (ISummaryPreparationReport): the stage and test type the presenter lists, and
    /// the grouping.
    /// </summary>
    public class SummaryPreparationReportDialog : ReportFilterDialog, ISummaryPreparationReport
    {
        private readonly LookUpEdit _waves;
        private readonly LookUpEdit _testTypes;

        public SummaryPreparationReportDialog()
        {
            Text = "СБ-01 Сводный отчет о подготовке";
            _waves = AddLookUp("Этап:");
            _testTypes = AddLookUp("Тип тестирования:");
            // The callback records each grouping choice the user makes.
            AddGrouping(kind => RerportKind = kind);
        }

        public int? SelectedWave
        {
            // An empty lookup gives null, and the value must be a boxed int for this cast to
            // succeed.
            get { return (int?)_waves.EditValue; }
            set { _waves.EditValue = value; }
        }

        public List<INameEntity<int>> WavesList
        {
            set { _waves.Bind(value); }
        }

        public List<INameEntity<int>> TestTypesList
        {
            set { _testTypes.Bind(value); }
        }

        public int? SelectedType
        {
            get { return (int?)_testTypes.EditValue; }
            set { _testTypes.EditValue = value; }
        }

        public ReportDataType RerportKind { get; private set; }
    }
}
