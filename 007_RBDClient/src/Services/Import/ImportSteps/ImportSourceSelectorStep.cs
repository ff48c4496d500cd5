/*
 * A step control for an import wizard where the user picks a source folder, or a single file in
 * SingleFileMode, and sets the import options. The options are subfolder inclusion, deleting files
 * after import, exam date, waves, auditorium correction, planning import and the duplicate check
 * mode. Callers read and write these through the properties of the IImportSourceSelectorStep
 * interface. The Hide methods change a panel's visibility first, then call MovePanelCorrection,
 * MovePanelDuplicate and ImportParamPanelUpdate. That order matters because those three methods
 * read the Visible flags to place the panels and size the container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Common.Entity;

namespace RBD.Client.Services.Import.ImportSteps
{

    /// <summary>
    /// Шаг мастера по выбору каталога и файловой маски для поиска файлов для импорта
    /// </summary>
    public partial class ImportSourceSelectorStep : StepControlBase, IImportSourceSelectorStep
    {

        /// <summary>
        /// The empty default handler lets the event be raised even when no subscriber exists,
        /// without a null check.
        /// </summary>
        public event Action OnSelectDoubleCheckType = () => { };

        public ImportSourceSelectorStep()
        {
            InitializeComponent();
            cb_ImportPlanning.CheckedChanged += cb_ImportPlanning_CheckedChanged;

            // The selections panel is shown only during the planning stage.
            pnl_Selections.Visible = UserControlBase.ConfigService.IsPlanningStage;
            // Assigning the property to itself runs the setter, which ANDs with IsPlanningStage,
            // so a checked state from the designer is cleared outside the planning stage.
            AllowImportPlanning = AllowImportPlanning;

            cb_AuditoriumsCorrection.Checked = Key.IsValnoren;
            pnl_Correction.Visible = Key.IsValnoren;
            
            // The duplicate panel is hidden for the ЦОИ sender, and label9 is hidden for the ВИРТ
            // sender.
            pnl_Duplicate.Visible = StepControlBase.WizardSettings.Sender != ImportSenderType.ЦОИ;
            label9.Visible = StepControlBase.WizardSettings.Sender != ImportSenderType.ВИРТ;
            pnl_Duplicate.Visible = StepControlBase.WizardSettings.Sender != ImportSenderType.ЦОИ;
            // This must run after the correction panel's visibility is set above, because the
            // duplicate panel's position depends on it.
            MovePanelDuplicate();

            pnl_AppVersionInfo.Visible = false;

            // Each of the four duplicate check modes is bound with its enum integer as the ID and
            // its description as the display text.
            lookUpDoubleCheckType.Bind(new List<INameEntity<int>>
            {
                new NameEntity<int>((int) DuplicateCheckType.Check, ((DuplicateCheckType) DuplicateCheckType.Check).GetDescription()),
                new NameEntity<int>((int) DuplicateCheckType.NoCheck, ((DuplicateCheckType) DuplicateCheckType.NoCheck).GetDescription()),
                new NameEntity<int>((int) DuplicateCheckType.Delete, ((DuplicateCheckType) DuplicateCheckType.Delete).GetDescription()),
                new NameEntity<int>((int) DuplicateCheckType.DeleteAll, ((DuplicateCheckType) DuplicateCheckType.DeleteAll).GetDescription()),
            });

            lookUpDoubleCheckType.EditValueChanged += LookUpDoubleCheckTypeOnEditValueChanged;

            // The container height is computed once, after all initial visibilities are settled.
            ImportParamPanelUpdate();
        }

        private void LookUpDoubleCheckTypeOnEditValueChanged(object sender, EventArgs eventArgs)
        {
            OnSelectDoubleCheckType();
        }

        #region properties
        public bool SingleFileMode { get; set; }

        #endregion

        private void cb_ImportPlanning_CheckedChanged(object sender, EventArgs e)
        {
            // The planning panel follows the checkbox, which can only be checked during the
            // planning stage.
            pnl_ImportPlanning.Visible = AllowImportPlanning;
        }

        #region methods

        public void HideIncludeSubfolders()
        {            
            cb_WithSubfolders.Visible = lbl_IncludeSubfoldersInfo.Visible = false;
        }

        public bool AllowImportPlanning
        {
            get { return cb_ImportPlanning.Checked; }
            set { cb_ImportPlanning.Checked = value && UserControlBase.ConfigService.IsPlanningStage; }
        }

        public string ImportSourcePath
        {
            get { return tb_path.Text; }
            set { tb_path.Text = value; }
        }

        public bool DeleteImportedFilesAfterComplete
        {
            get { return cb_DeleteImportedFilesAfterComplete.Checked; }
            set { cb_DeleteImportedFilesAfterComplete.Checked = value; }
        }

        public void SetExamDatesSource(List<INameEntity<string>> dates)
        {
            cb_ExamDates.Bind(dates);
        }

        public string SelectedExamDate
        {
            get
            {
                var selectedItem = cb_ExamDates.GetSelectedItem<string>();
                // Returns null when no exam date is selected.
                return selectedItem == null ? null : selectedItem.ID;
            }
        }

        public DuplicateCheckType SelectedDuplicateCheckType
        {
            get
            {
                // An empty lookup is read as DuplicateCheckType.Check, so callers always get a
                // mode.
                return lookUpDoubleCheckType.EditValue == null ? DuplicateCheckType.Check : (DuplicateCheckType)lookUpDoubleCheckType.EditValue;
            }
            set
            {
                lookUpDoubleCheckType.EditValue = value;
            }
        }

        public void HideExamDates(bool hide)
        {
            pnl_ExamDates.Visible = !hide;
            // The correction panel moves up into the exam dates slot only when neither exam dates
            // nor selections is visible, because the two share that slot.
            MovePanelCorrection(!pnl_ExamDates.Visible && !pnl_Selections.Visible);
            MovePanelDuplicate();
            ImportParamPanelUpdate();
        }

        private void MovePanelCorrection(bool needShift)
        {
            // When shifting, the correction panel takes the exam dates panel's top. Otherwise it
            // returns to its fixed top of 182, so a later call can undo a shift.
            if (needShift)
            {
                pnl_Correction.Top = pnl_ExamDates.Top;
            }
            else
            {
                pnl_Correction.Top = 182;
            }
        }

        public void HideAuditoriumCorrection()
        {
            pnl_Correction.Visible = false;
            MovePanelDuplicate();
            ImportParamPanelUpdate();
        }

        /// <summary>
        /// Duplicate panel is laid out from its designer top of 280 and moves up by the height of
        /// each hidden panel above it, the shared exam dates/selections slot counting only when
        /// both are hidden; e.g. with correction (92) and that slot (118) both hidden
        /// it sits at 280 - 92 - 118 = 70.
        /// </summary>
        private void MovePanelDuplicate()
        {
            pnl_Duplicate.Top = 280;
            if (!pnl_Correction.Visible)
                pnl_Duplicate.Top -= pnl_Correction.Height;

            if (!pnl_Selections.Visible && !pnl_ExamDates.Visible)
                pnl_Duplicate.Top -= pnl_Selections.Height;
        }

        public string ExtensionsPattern { get; set; }

        public void HideSelections()
        {
            pnl_Selections.Visible = false;
            // Selections has just been hidden, so the shift happens exactly when exam dates is
            // hidden as well.
            MovePanelCorrection(!pnl_ExamDates.Visible && !pnl_Selections.Visible);
            MovePanelDuplicate();
            ImportParamPanelUpdate();
        }

        public bool IncludeSubfolders
        {
            get
            {
                return cb_WithSubfolders.Checked;
            }
            set
            {
                cb_WithSubfolders.Checked = value;
            }
        }

        public int[] SelectedWaves
        {
            get
            {
                return cb_Waves.GetCobmoSelected();

            }
            set
            {
                cb_Waves.SetCobmoSelected(value);
            }
        }

        public void BindWaves(List<INameEntity<int>> source)
        {
            // After binding and refreshing, every wave is selected by default; for example, a
            // source with IDs 1, 2 and 3 yields SelectedWaves {1, 2, 3}.
            cb_Waves.Bind(source);

            cb_Waves.RefreshEditValue();
            SelectedWaves = source.Select(c => c.ID).ToArray();
        }


        public bool AuditoriumsCorrection
        {
            get
            {
                return cb_AuditoriumsCorrection.Checked;
            }
            set
            {
                cb_AuditoriumsCorrection.Checked = value;
            }
        }

        #endregion


        private void bt_path_Click(object sender, EventArgs e)
        {
            // In folder mode the dialog starts at the current path. In single-file mode the file
            // dialog is prefilled only if the current text names an existing file.
            if (!SingleFileMode)
            {
                folderBrowserDialog.SelectedPath = tb_path.Text;
                // The path is replaced only when the dialog returns OK, so a cancel keeps the
                // previous value.
                if (DialogResult.OK == folderBrowserDialog.ShowDialog(this))
                {
                    tb_path.Text = folderBrowserDialog.SelectedPath;
                }
            }
            else
            {

                if (System.IO.File.Exists(tb_path.Text))
                    openFileDialog1.FileName = tb_path.Text;

                if (DialogResult.OK == openFileDialog1.ShowDialog(this))
                {
                    tb_path.Text = openFileDialog1.FileName;
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Explains the auditorium correction option: at the final comparison step, the user is
            // offered the auditoriums that are missing from the imported data for removal from the
            // database.
            MessageBox.Show("При установленном параметре происходит коррекция аудиторного фонда ППЭ загружаемого из импорта с существующим в БД РЦОИ.\n\nНа последнем шаге импорта 'Сравнение данных импорта с существующими в БД' на вкладке ППЭ появится форма для выбора аудиторий, предлагаемых для удаления из БД РЦОИ, которые отсутствуют в аудиторном фонде ППЭ текущего импорта.", @"Коррекция аудиторного фонда ППЭ");
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the updater dialog modally, owned by this control.
            var updater = new UpdaterDialogPresenter(typeof(UpdaterDialog));
            updater.CurrentView.ShowDialog(this);
        }

        /// <summary>
        /// Обновление размера панели параметорв импорта
        /// </summary>
        private void ImportParamPanelUpdate()
        {
            // Starts from the full height of 440 and subtracts each hidden panel's height. For
            // example, with correction (92) and the exam dates/selections slot (118) hidden, the
            // height is 440 - 92 - 118 = 230.
            panel4.Height = 440;
            // The whole parameters container is hidden when none of the four panels is visible.
            panel4.Visible = pnl_ExamDates.Visible || pnl_Selections.Visible || pnl_Correction.Visible || pnl_Duplicate.Visible;
            
            if (!pnl_Correction.Visible)
                panel4.Height -= pnl_Correction.Height;

            if (!pnl_Duplicate.Visible)
                panel4.Height -= pnl_Duplicate.Height;

            // Exam dates and selections share one slot, so its height is removed once and only
            // when both are hidden.
            if (!pnl_Selections.Visible && !pnl_ExamDates.Visible)
                panel4.Height -= pnl_Selections.Height;
        }
    }
}
