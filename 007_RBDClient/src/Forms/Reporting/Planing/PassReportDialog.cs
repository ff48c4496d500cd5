/*
 * Dialog for printing or exporting exam notifications: the user picks exam dates, filters and
 * print or export options, and the presenter behind IPassReport reads them through the public
 * properties. Filter pickers and option controls copy their values into plain properties as they
 * change. Some properties instead read live control state, and are true only while their control
 * is enabled or visible. During batch printing the presenter calls SetStep for each report and
 * listens to OnPrintNext, and FormState switches between the parameter panel and the progress
 * panel and keeps the previous state so that cancelling can return to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using DevExpress.XtraEditors;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Reporting.Planing
{
    public partial class PassReportDialog : RbdReportForm, IPassReport
    {  
        #region Properties

        /// <summary>
        /// Выбранный экзамен
        /// </summary>
        public string SelectedExamDate { get; set; }

        /// <summary>
        /// Resolved from the container on every access, never cached; supplies the region code for
        /// the government and area presenters.
        /// </summary>
        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
        
        /// <summary>
        /// Номер волны
        /// </summary>
        public int? SelectedWave { get; set; }

        /// <summary>
        /// Коды МСУ
        /// </summary>
        public Guid[] SelectedGovernments { get; set; }

        /// <summary>
        /// Коды АТЕ
        /// </summary>
        public Guid[] SelectedAreas { get; set; }

        /// <summary>
        /// Коды ОО
        /// </summary>
        public Guid[] SelectedSchools { get; set; }

        /// <summary>
        /// Папка для экспорта пропусков
        /// </summary>
        public string ExportPath { get; set; }

        /// <summary>
        /// Тип выгрузки (для экспорта)
        /// </summary>
        public ReportExportType ExportType { get; set; }

        /// <summary>
        /// Разбивка по участникам ОО
        /// </summary>
        public bool DetailedToSchool { get; set; }

        /// <summary>
        /// Разбивка по указанному экзамену
        /// </summary>
        public bool DetailedToExam { get; set; }

        /// <summary>
        /// True - печатать уведомления по всем экзаменам, иначе - только по выбранному
        /// </summary>
        public bool PrintAllParcipantPass { get { return allExamsRadioButton.Checked; } }

        /// <summary>
        /// С предпросмотром
        /// </summary>
        public bool HasPreview { get; set; }

        /// <summary>
        /// Разбивать по ОО
        /// </summary>
        public bool IsDistinct { get; set; }

        /// <summary>
        /// Печатать только новые/измененные заявки
        /// </summary>
        public bool PrintNewOnly 
        {
            // newOnlyCheckBox is enabled only while rb_print is checked (see
            // printExport_CheckedChanged), so export and registration-code modes report false
            // whatever the tick.
            get { return newOnlyCheckBox.Enabled && newOnlyCheckBox.Checked; }
        }

        /// <summary>
        /// Повторно печатать только неактуальные уведомления
        /// </summary>
        public bool PrintNoActual
        {
            // Same gating as PrintNewOnly: false unless rb_print is the selected mode.
            get { return repeatNoActualCheckBox.Enabled && repeatNoActualCheckBox.Checked; }
        }

        /// <summary>
        /// Заблокированные с отказом
        /// </summary>
        public bool WithBlocked
        {
            // Same gating as PrintNewOnly, although the box starts checked in the designer.
            get { return withBlockedCheckBox.Enabled && withBlockedCheckBox.Checked; }
        }

        /// <summary>
        /// Печатать уведомления для всех мест регистрации
        /// </summary>
        public bool AllRegPlaces
        {
            // Gated on visibility instead of Enabled; SetupPrintPrmHeight shows the box only for
            // wave 3.
            get { return allRegPlacesCheckBox.Visible && allRegPlacesCheckBox.Checked; }
        }

        public bool Print { get { return rb_print.Checked; } }
        public bool OnlyRegistrationCode { get { return registrationCodeRadioButton.Checked; } }
        public int[] ExamIds { get { return examDateSelector.GetExamIds(); } }

        #endregion

        #region events

        /// <summary>
        /// Starts with an empty handler so Invoke in b_print_Click never hits a null delegate, even
        /// with no subscribers.
        /// </summary>
        public event EventHandler OnPrintNext =  (a, b) => {};

        #endregion

        #region Ctor

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public PassReportDialog()
        {
            InitializeComponent();

            // _currentState already starts as Normal, so this assignment leaves the FormState
            // switch unrun; the starting layout comes from the designer and the sizing calls at
            // the end of the constructor.
            ShowParamsPanel();

            examDateSelector.Init(false);
            // Each date selection refreshes the wave, then the wave-dependent print options, then
            // the exam date.
            examDateSelector.OnSelect += () =>
            {
                SelectedWave = examDateSelector.SelectedWave;
                SetupPrintPrmHeight();
                SelectedExamDate = examDateSelector.SelectedExamDate;
            }; 
            ds_government.AllowMultiselect = true;
            ds_government.OnSelect += (a, b) =>
            {
                // Selections are cast to Guid, so each selected value must box a Guid. With
                // several picks the display is replaced by one sorted code list: governments with
                // codes 5, 2 and 9 show as "Коды МСУ: 2, 5, 9". A single pick keeps the selector's
                // own text.
                SelectedGovernments = ds_government.Selections.Select(x => (Guid)x).ToArray();
                if (SelectedGovernments.Length > 1)
                {
                    ds_government.SetSelectedValue(
                        new NameEntity<int>(
                            0,
                            "Коды МСУ: " + String.Join(", ",
                            RbdGovernments.FindAllByIds(SelectedGovernments)
                                .OrderBy(x => x.GovernmentCode).Select(x => x.GovernmentCode.ToString())
                                .ToArray())));
                }
            };
            ds_government.OnClick += (a, b) =>
            {
                // A new presenter is built on every click, then the current selection is pushed
                // back so the dialog opens with it marked.
                ds_government.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
                ds_government.SetSelectedValue(SelectedGovernments);
            };
            // Overrides the designer value false, so several areas can be picked.
            ds_area.AllowMultiselect = true;
            ds_area.OnSelect += (a, b) =>
            {
                SelectedAreas = ds_area.Selections.Select(x => (Guid)x).ToArray();
                if (SelectedAreas.Length > 1)
                {
                    ds_area.SetSelectedValue(
                        new NameEntity<int>(
                            0,
                            "Коды АТЕ: " + String.Join(", ",
                            RbdAreas.FindAllByIds(SelectedAreas)
                                .OrderBy(x => x.AreaCode).Select(x => x.AreaCode.ToString())
                                .ToArray())));
                }
            };
            ds_area.OnClick += (a, b) =>
            {
                ds_area.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
                ds_area.SetSelectedValue(SelectedAreas);
            }; 
            // Starts empty, not null, unlike SelectedGovernments and SelectedAreas, which stay
            // null until their first selection and are passed that way to the school presenter.
            SelectedSchools = new Guid[0];
            // Overrides the designer value false.
            ds_school.AllowMultiselect = true;
            ds_school.OnSelect += (a, b) =>
            {
                SelectedSchools = ds_school.Selections.Select(x => (Guid)x).ToArray();
                if (SelectedSchools.Length > 1)
                {
                    ds_school.SetSelectedValue(
                        new NameEntity<int>(
                            0,
                            "Коды ОО: " + String.Join(", ",
                            RbdSchools.FindAllByIds(SelectedSchools)
                                .OrderBy(x => x.SchoolCode).Select(x => x.SchoolCode.ToString())
                                .ToArray())));
                }
            };
            ds_school.OnClick += (a, b) =>
            {
                // Passes the current government and area filters, so the school list depends on
                // choices made earlier in the other two selectors.
                ds_school.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), SelectedGovernments, SelectedAreas);
                ds_school.SetSelectedValue(SelectedSchools);
            };
            // These run after InitializeComponent has wired the handlers, so each change fires its
            // handler: HasPreview becomes false, IsDistinct true, printExport_CheckedChanged sets
            // the button text and panel states, and groupType_CheckedChanged enables
            // cb_SingleExam.
            cb_withoutPreview.Checked = true;
            cb_distinct.Checked = true;
            rb_print.Checked = true;
            ExportPath = String.Empty;
            rb_single.Checked = true;
            //Тип выгрузки
            var reportTypes = new List<NameEntity<int>>
            {
                new NameEntity<int> { ID = (int)ReportExportType.Rtf, Name = "Word (*.rtf)" },
                new NameEntity<int> { ID = (int)ReportExportType.Pdf, Name = "Adobe Reader (*.pdf)" },
            };
            // Only Rtf and Pdf are offered; the IDs are the enum values cast to int.
            cb_type.Bind(reportTypes);
            // Setting EditValue fires cb_type_EditValueChanged, which sets the initial ExportType.
            cb_type.EditValue = reportTypes[0].ID;
            SetupPrintPrmHeight();
            SetupHeightAndCenterToScreen();
        }

        private void SetupPrintPrmHeight()
        {
            // The HasValue test adds nothing: a null wave already fails the comparison with 3.
            allRegPlacesCheckBox.Visible = examDateSelector.SelectedWave == 3 && examDateSelector.SelectedWave.HasValue;
            // Makes room for the extra checkbox: 160 with it, 135 without; the other panels are
            // docked Top and shift with this height.
            p_printPrm.Height = allRegPlacesCheckBox.Visible ? 160 : 135;
        }

        #endregion

        /// <summary>
        /// Заголовок - вывод информации по печати текущего отчета
        /// </summary>
        /// <param name="count">Общее кол-во</param>
        /// <param name="currentStep">Текущий номер</param>
        /// <param name="stationCode">Код ОО</param>
        /// <param name="stationName">Наименование ОО</param>
        public void SetStep(int count, int currentStep, int? stationCode, String stationName)
        {
            // Switches to the progress panel on the first call; later calls leave FormState
            // unchanged because it only acts on a change.
            ShowPrintPanel();
            l_count.Text = String.Format("Сформировано отчетов: {0} из {1}", currentStep, count);
            // Example: count 10 and currentStep 3 give "Сформировано отчетов: 3 из 10" and
            // "Осталось: 7".
            l_left.Text = String.Format("Осталось: {0}", count - currentStep);

            //Если есть следующий отчет, включаем кнопку печати
            if (stationCode != null && stationName != null)
            {
                l_stationCode.Text = String.Format("Код ОО: {0}", stationCode);
                l_stationName.Text = String.Format("Наименование ОО: {0}", stationName);
                b_print.Enabled = true;
                b_cancel.Text = "Отмена";
            }
            else
            {
                // A null code or name marks the end of the batch: printing is disabled and the
                // cancel button reads "Готово", but it still restores the previous state.
                l_stationCode.Text = String.Format("Код ОО: -");
                l_stationName.Text = String.Format("Наименование ОО: -");
                b_print.Enabled = false;
                b_cancel.Text = "Готово";
            }
        }

        private void ShowParamsPanel()
        {
            FormState = PassReportDialogState.Normal;
        }

        private void ShowPrintPanel()
        {
            FormState = PassReportDialogState.Print;
        }

        private void PassReportDialog_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is set in the designer, so Esc reaches the form first. Only the Print
            // state enables p_print, so Esc goes back to the parameters from there and otherwise
            // cancels the dialog.
            if (p_print.Enabled)
            {
                if (e.KeyChar == 27 /*клавиша Esc*/)
                {
                    ShowParamsPanel();
                }
            }
            else
            {
                if (e.KeyChar == 27 /*клавиша Esc*/)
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
            OnPrintNext.Invoke(this, null);
        }

        private void b_cancel_Click(object sender, EventArgs e)
        {
            // Print is entered from Normal or HideFilter, so this returns to whichever of those
            // was showing.
            FormState = _previousState;
        }

        private void printExport_CheckedChanged(object sender, EventArgs e)
        {
            // registrationCodeRadioButton has no handler of its own; selecting it unchecks
            // rb_print or rb_export, whose event runs this method.
            showSimpleButton.Text = rb_export.Checked ? "Экспорт" : "Печать";
            p_printPrm.Enabled = rb_print.Checked || registrationCodeRadioButton.Checked;
            p_exportPrm.Enabled = rb_export.Checked;
            // The three option boxes need Enabled for their properties to read true;
            // registration-code mode keeps p_printPrm enabled but turns these off.
            newOnlyCheckBox.Enabled = repeatNoActualCheckBox.Enabled = withBlockedCheckBox.Enabled = rb_print.Checked;
        }

        private void btn_selectFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbDlg = new FolderBrowserDialog();
            if (DialogResult.OK == fbDlg.ShowDialog(this))
            {
                ExportPath = fbDlg.SelectedPath;
                tb_exportPath.Text = ExportPath;
            }
        }

        private void groupType_CheckedChanged(object sender, EventArgs e)
        {
            // The separate-exam option can be chosen only when each file holds one notification.
            DetailedToSchool = rb_school.Checked;
            cb_SingleExam.Enabled = rb_single.Checked;
        }

        private void cb_SingleExam_CheckedChanged(object sender, EventArgs e)
        {
            DetailedToExam = cb_SingleExam.Checked;
        }

        private void cb_type_EditValueChanged(object sender, EventArgs e)
        {
            // Maps the raw integer through fixed cases 0, 1 and 2; any other value leaves
            // ExportType unchanged. The cast requires a non-null EditValue, which AllowNullInput
            // false in the designer is there to keep.
            switch ((int)cb_type.EditValue)
            {
                case 0:
                    ExportType = ReportExportType.Excel;
                    break;
                case 1:
                    ExportType = ReportExportType.Pdf;
                    break;
                case 2:
                    ExportType = ReportExportType.Rtf;
                    break;
            }
        }

        #region Состояния формы

        private PassReportDialogState _currentState = PassReportDialogState.Normal;
        private PassReportDialogState _previousState = PassReportDialogState.Normal;

        public PassReportDialogState FormState
        {
            get { return _currentState; }
            set
            {
                // Setting the current state again does nothing, so _previousState always holds the
                // last different state.
                if (_currentState != value)
                {
                    _previousState = _currentState;
                    _currentState = value;
                    switch (value)
                    {
                        case PassReportDialogState.Normal:
                            ShowButtons();
                            p_params.BringToFront();
                            filterPanel.Visible = true;
                            p_print.Enabled = false;
                            p_params.Enabled = true;
                            showSimpleButton.Select();
                            showSimpleButton.Focus();
                            // Both parameter states set a fixed height, then
                            // SetupHeightAndCenterToScreen overwrites it from the panel layout.
                            Height = 708;
                            SetupHeightAndCenterToScreen();
                            break;
                        case PassReportDialogState.HideFilter:
                            ShowButtons();
                            p_params.BringToFront();
                            // Hiding the 113-pixel filter panel lifts the Top-docked panels below
                            // it, so the height computed next comes out smaller.
                            filterPanel.Visible = false;
                            p_print.Enabled = false;
                            p_params.Enabled = true;
                            showSimpleButton.Select();
                            showSimpleButton.Focus();
                            Height = 483;
                            SetupHeightAndCenterToScreen();
                            break;
                        case PassReportDialogState.Print:
                            HideButtons();
                            p_print.BringToFront();
                            p_params.Enabled = false;
                            p_print.Enabled = true;
                            b_print.Select();
                            b_print.Focus();
                            // The print state keeps this fixed height and leaves the window
                            // position as it is.
                            Height = 400;
                            break;
                    }

                }
            }
        }

        private void SetupHeightAndCenterToScreen()
        {
            // endPanelControl is the last Top-docked panel, so its Y marks where the stacked
            // panels end; with the designer layout, 647 + 85 gives 732.
            Height = endPanelControl.Location.Y + 85;
            CenterToScreen();
        }

        #endregion
    }
}
