/*
 * Collects the SB-12 filters. The municipality and district selectors write their choices into
 * SelectedMoyo and SelectedArea through callbacks. Subjects, the all-subjects flag, the split and
 * the third-check flag are read from their controls when asked. The subject and split lists are
 * bound only in the Load handler, not at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.MVP;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// SB-12 filter (IExpertsReport): municipality, district, the experts' subjects ("Предмет не указан" is -1, as
    /// the presenter reads it), every subject, the split of the report and the third-check experts.
    /// </summary>
    public class ExpertsReportDialog : ReportFilterDialog, IExpertsReport
    {
        /// <summary>
        /// ID of the extra entry appended to the subject list, so SelectedSpecs can hold -1 beside
        /// real subject IDs.
        /// </summary>
        private const int NotSet = -1;
        private readonly CheckedComboBoxEdit _specs;
        private readonly CheckBox _allSpecs;
        private readonly LookUpEdit _split;
        private readonly CheckBox _thirdCheck;

        public ExpertsReportDialog()
        {
            Text = "СБ-12 Эксперты";
            AddMoyoSelector(id => SelectedMoyo = id);
            AddAteSelector(id => SelectedArea = id);
            _specs = AddCheckedCombo("Предмет:");
            _allSpecs = AddCheck("Все предметы", false);
            _split = AddLookUp("Разбиение:");
            _thirdCheck = AddCheck("Эксперты третьей проверки", false);
            Load += (s, e) =>
                    {
                        var specs = DatSubjects.FindNameEntityAll();
                        // The entry is added to the fetched list before binding, so it is ticked
                        // like any subject.
                        specs.Add(new NameEntity<int>(NotSet, "Предмет не указан"));
                        _specs.Bind(specs);
                        _split.BindEnum(StationWorkersReportSplit.None);
                    };
        }

        public Guid? SelectedMoyo { get; set; }

        public Guid? SelectedArea { get; set; }

        public List<int> SelectedSpecs
        {
            // Ticked IDs, NotSet among them if chosen; AllSpecs is a separate flag and does not
            // change this list.
            get { return _specs.GetCobmoSelected().ToList(); }
        }

        public bool AllSpecs
        {
            get { return _allSpecs.Checked; }
        }

        public StationWorkersReportSplit ReportSplit
        {
            // An empty lookup reads as None; otherwise the edit value is converted to int and cast
            // to the enum.
            get { return _split.EditValue == null ? StationWorkersReportSplit.None : (StationWorkersReportSplit)Convert.ToInt32(_split.EditValue); }
        }

        public bool ThirdCheck
        {
            get { return _thirdCheck.Checked; }
            set { _thirdCheck.Checked = value; }
        }
    }
}
