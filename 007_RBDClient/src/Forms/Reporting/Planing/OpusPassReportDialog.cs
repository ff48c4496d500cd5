/*
 * Collects the options for a pass report and exposes them through IOpusPassReport: exam wave and
 * date, government, area, schools, print or export mode, file type and folder. Selector and
 * check-box handlers copy each choice into a property, and a presenter reads those properties. The
 * FormState property swaps between a parameter panel, with or without the filter area, and a
 * print-progress panel. It remembers the state it left, so Cancel can return there. During
 * printing the presenter calls SetStep to report progress and listens to OnPrintNext, which the
 * print button raises.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Castle.Windsor;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using DevExpress.XtraEditors;
using ControlCommon = RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Reporting.Planing
{
    public partial class OpusPassReportDialog : RbdReportForm, IOpusPassReport
    {
        /// <summary>
        /// Both fields start as Normal, so the constructor's ShowParamsPanel call hits the setter's
        /// equality check and changes nothing. The initial layout comes from
        /// SetupHeightAndCenterToScreen at the end of the constructor.
        /// </summary>
        private OpusPassReportDialogState _currentState = OpusPassReportDialogState.Normal;
        /// <summary>
        /// This is the state b_cancel_Click restores. Only the FormState setter writes it.
        /// </summary>
        private OpusPassReportDialogState _previousState = OpusPassReportDialogState.Normal;

        public OpusPassReportDialog()
            : base()
        {
            InitializeComponent();

            // Отображение начального состояния - параметры
            ShowParamsPanel();

            examDateSelector.Init(false);
            // The selector's OnSelect copies both the wave and the exam date, so the two
            // properties stay in step.
            examDateSelector.OnSelect += () =>
            {
                SelectedWave = examDateSelector.SelectedWave;
                SelectedExamDate = examDateSelector.SelectedExamDate;
            };

            ds_government.AllowMultiselect = false;
            // AllowMultiselect is false, so only SingleSelection is read and cast to a nullable
            // Guid.
            ds_government.OnSelect += (a, b) => SelectedGovernment = (Guid?)ds_government.SingleSelection;
            // A new presenter is built on every click, using the region code from the
            // container-resolved Key.
            ds_government.OnClick += (a, b) => ds_government.Presenter =
                 new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);

            ds_area.AllowMultiselect = false;
            ds_area.OnSelect += (a, b) => SelectedArea = (Guid?)ds_area.SingleSelection;
            ds_area.OnClick += (a, b) => ds_area.Presenter =
                 new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);

            // Starts as an empty array rather than null, so the presenter can read it before any
            // school is picked.
            SelectedSchools = new Guid[] { };
            ds_school.AllowMultiselect = true;
            ds_school.OnSelect += (a, b) =>
            {
                SelectedSchools = ds_school.Selections.Select(x => (Guid)x).ToArray();
                // With one school the selector keeps its normal caption. With more, it is replaced
                // by the list of school codes, ordered by SchoolCode and joined with commas.
                if (SelectedSchools.Length > 1)
                {
                    ds_school.SetSelectedValue(new NameEntity<int> { Name =
                        "Коды ОО: " + string.Join(", ", RbdSchools.FindAllByIds(SelectedSchools)
                            .OrderBy(x => x.SchoolCode)
                            .Select(x => x.SchoolCode.ToString()).ToArray())});
                }
            };
            // The school dictionary is scoped by the government and area picked so far. Choosing
            // those first narrows the list, and null values are passed as they are.
            ds_school.OnClick += (a, b) => ds_school.Presenter =
                 new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), SelectedGovernment, SelectedArea);

            // HasPreview and IsDistinct change only in the CheckedChanged handlers below, not when
            // these boxes are set directly.
            cb_withoutPreview.Checked = true;
            cb_distinct.Checked = true;

            rb_print.Checked = true;
            ExportPath = string.Empty;
            rb_single.Checked = true;

            // Word comes first, so its ID 2 becomes the default. cb_type_EditValueChanged maps ID
            // 2 to Rtf and ID 1 to Pdf.
            var exportTypes = new List<NameEntity<int>> { }.Cast<INameEntity<int>>().ToList();
            exportTypes.Add(new NameEntity<int> { ID = 2, Name = "Word (*.rtf)" });
            exportTypes.Add(new NameEntity<int> { ID = 1, Name = "Adobe Reader (*.pdf)" });
            cb_type.Bind(exportTypes);
            cb_type.EditValue = exportTypes[0].ID;
            SetupHeightAndCenterToScreen();
        }

        public string SelectedExamDate { get; set; }
        
        public string FormTitle
        {
            get { return Text; }
            set { this.Text = value; }
        }

        protected IKeyCode Key
        {
            // Resolved from the Windsor container on every access, not cached.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public int? SelectedWave { get; set; }
        public Guid? SelectedGovernment { get; set; }
        public Guid? SelectedArea { get; set; }
        public Guid[] SelectedSchools { get; set; }
        public string ExportPath { get { return tb_exportPath.Text; } set { tb_exportPath.Text = value; } }
        public ReportExportType ExportType { get; set; }
        public bool DetailedToSchool { get; set; }

        public bool HasPreview { get; set; }
        public bool IsDistinct { get; set; }

        #region MVP

        /// <summary>
        /// These two options count only while their boxes are enabled. printExport_CheckedChanged
        /// disables them in export mode, so in export mode both read false.
        /// </summary>
        public bool PrintNewOnly { get { return newOnlyCheckBox.Enabled && newOnlyCheckBox.Checked; } }
        public bool PrintNoActual { get { return repeatNoActualCheckBox.Enabled && repeatNoActualCheckBox.Checked; } }
        public bool PrintAllParcipantPass { get { return allExamsRadioButton.Checked; } }

        /// <summary>
        /// Starting with an empty handler lets b_print_Click invoke nextPrint with no null check,
        /// even when no one has subscribed.
        /// </summary>
        private EventHandler nextPrint = (a, b) => { };
        public event EventHandler OnPrintNext
        {
            add { nextPrint += value; }
            remove { nextPrint -= value; }
        }

        /// <summary>
        /// Switches to the print panel and shows progress. For example, count 5 and currentStep 2
        /// show "2 из 5" and "Осталось: 3". A school code together with a name means another report
        /// can be printed. Without both, printing is disabled and the cancel button becomes
        /// "Готово".
        /// </summary>
        public void SetStep(int count, int currentStep, int? sSchoolCode, string sSchoolName)
        {
            ShowPrintPanel();
            l_count.Text = string.Format("Сформировано отчетов: {0} из {1}", currentStep, count);
            l_left.Text = string.Format("Осталось: {0}", count - currentStep);

            if (sSchoolCode.HasValue && sSchoolName != null)
            {
                l_stationCode.Text = string.Format("Код ОО: {0}", sSchoolCode);
                l_stationName.Text = string.Format("Наименование ОО: {0}", sSchoolName);
                b_print.Enabled = true;
                b_cancel.Text = "Отмена";
            }
            else
            {
                l_stationCode.Text = string.Format("Код ОО: -");
                l_stationName.Text = string.Format("Наименование ОО: -");
                b_print.Enabled = false;
                b_cancel.Text = "Готово";
            }
        }

        /// <summary>
        /// Переход к вводу параметров
        /// </summary>
        private void ShowParamsPanel()
        {
            FormState = OpusPassReportDialogState.Normal;
        }

        /// <summary>
        /// Переход в печати
        /// </summary>
        private void ShowPrintPanel()
        {
            FormState = OpusPassReportDialogState.Print;
        }

        private void PassReportDialog_KeyPress(object sender, KeyPressEventArgs e)
        {
            // p_print is enabled only in the Print state. There, Escape goes back to the
            // parameters; in any other state Escape closes the dialog with Cancel.
            if (p_print.Enabled)
            {
                if (e.KeyChar == (Char)Keys.Escape)
                {
                    ShowParamsPanel();
                }
            }
            else
            {
                if (e.KeyChar == (Char)Keys.Escape)
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }


        private void cb_withoutPreview_CheckedChanged(object sender, EventArgs e)
        {
            HasPreview = !cb_withoutPreview.Checked;
        }

        private void cb_distinct_CheckedChanged(object sender, EventArgs e)
        {
            IsDistinct = cb_distinct.Checked;
        }

        private void b_print_Click(object sender, EventArgs e)
        {
            nextPrint(this, null);
        }

        private void b_cancel_Click(object sender, EventArgs e)
        {
            // Goes back to whichever parameter state the dialog left, Normal or HideFilter.
            // Because that change swaps the two fields, a second Cancel would return to Print.
            FormState = _previousState;
        }

        #endregion MVP

        /// <summary>
        /// Печать/экспорт
        /// </summary>
        private void printExport_CheckedChanged(object sender, EventArgs e)
        {
            showSimpleButton.Text = rb_export.Checked ? "Экспорт" : "Печать";
            p_printPrm.Enabled = rb_print.Checked;
            p_exportPrm.Enabled = rb_export.Checked;
            // Both options are tied to print mode, which is why PrintNewOnly and PrintNoActual
            // check Enabled.
            newOnlyCheckBox.Enabled = repeatNoActualCheckBox.Enabled = rb_print.Checked;
        }

        private void btn_selectFolder_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog(this))
            {
                ExportPath = dialog.SelectedPath;
                tb_exportPath.Text = ExportPath;
            }
        }

        private void groupType_CheckedChanged(object sender, EventArgs e)
        {
            DetailedToSchool = rb_school.Checked;
        }

        private void cb_type_EditValueChanged(object sender, EventArgs e)
        {
            // Only IDs 0, 1 and 2 are mapped. Any other value leaves ExportType unchanged.
            switch (Convert.ToInt16(cb_type.EditValue))
            {
                case 0:
                    ExportType = ReportExportType.Undefined;
                    break;
                case 1:
                    ExportType = ReportExportType.Pdf;
                    break;
                case 2:
                    ExportType = ReportExportType.Rtf;
                    break;
            }
        }

        public OpusPassReportDialogState FormState
        {
            get { return _currentState; }
            set
            {
                // Setting the same state again returns early, so _previousState is not overwritten
                // with the current state.
                if (_currentState == value) return;

                // Recording the old state first is what lets b_cancel_Click return to it.
                _previousState = _currentState;
                _currentState = value;

                switch (_currentState)
                {
                    case OpusPassReportDialogState.Normal:
                        ShowButtons();
                        p_params.BringToFront();
                        filterPanel.Visible = true;
                        p_print.Enabled = false;
                        p_params.Enabled = true;
                        showSimpleButton.Select();
                        showSimpleButton.Focus();
                        Height = 708;
                        SetupHeightAndCenterToScreen();
                        break;
                    case OpusPassReportDialogState.HideFilter:
                        ShowButtons();
                        p_params.BringToFront();
                        filterPanel.Visible = false;
                        p_print.Enabled = false;
                        p_params.Enabled = true;
                        showSimpleButton.Select();
                        showSimpleButton.Focus();
                        Height = 483;
                        SetupHeightAndCenterToScreen();
                        break;
                    case OpusPassReportDialogState.Print:
                        // The Print state sets a fixed height and does not re-center, unlike the
                        // two parameter states.
                        HideButtons();
                        p_print.BringToFront();
                        p_params.Enabled = false;
                        p_print.Enabled = true;
                        b_print.Select();
                        b_print.Focus();
                        Height = 400;
                        break;
                    default:
                        break;
                }
            }
        }

        private void SetupHeightAndCenterToScreen()
        {
            // The height follows the position of endPanelControl plus an 85-pixel margin. In
            // HideFilter the hidden filter panel is expected to shift that position, so the form
            // shrinks to fit.
            Height = endPanelControl.Location.Y + 85;
            CenterToScreen();
        }

        public bool Print
        {
            // Reports print mode straight from the radio button, while export mode is read from
            // rb_export elsewhere.
            get { return rb_print.Checked; }
        }

        public int[] ExamIds
        {
            // Asks examDateSelector for its exam IDs on every read instead of storing them at
            // selection time.
            get { return examDateSelector.GetExamIds(); }
        }
    }
}
