/*
 * A user control that collects export options: the target folder, which collection and planning
 * objects to export, and how to split the export by area. Control visibility depends on the config
 * stage, on the Reciever tree type and on the resolved key. The host sets Reciever, lets Load run,
 * then calls LoadComplete, which attaches the checkbox handlers that raise OnSettingsChanged.
 * ExportSettings reads the checkboxes into a new settings object, forcing some flags to false for
 * a school receiver or school key.
 */
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Export;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using System;
using System.Windows.Forms;

namespace RBD.Client.Forms.Dialogs.Export.ExportControls
{
    public partial class ExportObjects : UserControl
    {
        #region Поля

        /// <summary>
        /// The three delegates are set to empty lambdas in the constructor, so they can be invoked
        /// without a null check; the custom events below add and remove handlers on them.
        /// </summary>
        private Action exam_Click;
        private Action settings_Changed;
        private Action planningDataChecked_Changed;
        private MainTreeType reciever;

        #endregion

        #region События
        /// <summary>
        /// Raised only from btn_ChangeExams_Click.
        /// </summary>
        public event Action OnDialogExams
        {
            add
            {
                exam_Click += value;
            }
            remove
            {
                exam_Click -= value;
            }
        }

        /// <summary>
        /// Raised on any watched checkbox change once LoadComplete has attached handlers, and once
        /// after each planning or section-by-area change.
        /// </summary>
        public event Action OnSettingsChanged
        {
            add
            {
                settings_Changed += value;
            }
            remove
            {
                settings_Changed -= value;
            }
        }

        /// <summary>
        /// Raised from cb_PlanningData_CheckedChanged after the dependent planning boxes are
        /// updated, while the check handlers are detached.
        /// </summary>
        public event Action OnPlanningDataCheckedChanged
        {
            add
            {
                planningDataChecked_Changed += value;
            }
            remove
            {
                planningDataChecked_Changed -= value;
            }
        }

        #endregion  

        #region Конструктор

        public ExportObjects()
        {
            // Assigned before InitializeComponent so any event fired during setup already has a
            // delegate to call.
            exam_Click = () => { };
            settings_Changed = () => { };
            planningDataChecked_Changed = () => { };
            InitializeComponent();
            // The config and key checks run at Load and are skipped in design mode.
            this.Load += (a, b) =>
                {
                    if (!this.DesignMode)
                    {
                        // Outside the planning stage, HidePlanning also unchecks the planning and
                        // block-type boxes so ExportSettings cannot report them as selected.
                        if (!ConfigService.IsPlanningStage)
                        {
                            gb_PlanningChecks.Visible = false;
                            HidePlanning();
                        }
                        // Both area options appear only when the config allows sectioning for this
                        // region, the key is an VALNOREN one and the receiver is the common VALNOREN tree.
                        // Reciever must be set before Load for this to hold.
                        cb_SectionByArea.Visible = cb_GroupByArea.Visible =
                            ConfigService.ExportWithSectionByArea(Key.RegionCode) &&
                            Key.IsValnoren &&
                            Reciever == MainTreeType.Region;

                        // Starts disabled; cb_SectionByArea_CheckedChanged enables it only while
                        // the section box is visible and checked.
                        cb_GroupByArea.Enabled = false;
                    }
                };
        }

        /// <summary>
        /// Must be called after Reciever is set. Checkbox changes made before this call raise no
        /// OnSettingsChanged, because the handlers are attached only at its end.
        /// </summary>
        public void LoadComplete()
        {
            if (Reciever == MainTreeType.School)
            {
                cb_Experts.Visible = false;
                cb_PPEWorkersPlanning.Visible = false;
                cb_AuditoriumsPlanning.Visible = false;
            }

            // Visible for the school tree, or for the common VALNOREN tree with an VALNOREN key; hidden
            // otherwise.
            cb_CorrectedExport.Visible = Reciever == MainTreeType.School
                || (Reciever == MainTreeType.Region && Key.IsValnoren);

            // Only the school and VALNOREN-region cases get a tooltip; the designer sets none.
            if (Reciever == MainTreeType.School)
                cb_CorrectedExport.ToolTip = "Объекты, которые были привязаны к другим МСУ/ОО, при импорте в ОО будут удалены";

            if (Reciever == MainTreeType.Region && Key.IsValnoren)
                cb_CorrectedExport.ToolTip = "Объекты, которые были привязаны к другим МСУ/ОО, при импорте в МСУ будут удалены";

            EnableCheckEvents();
        }

        /// <summary>
        /// Each call adds the handlers again, so calls must alternate with DisableCheckEvents or
        /// every change fires more than once. cb_SectionByArea is routed to the planning handler,
        /// so toggling it also raises OnPlanningDataCheckedChanged.
        /// </summary>
        private void EnableCheckEvents()
        {
            cb_Participants.CheckedChanged += settings_CheckedChanged;
            cb_PPE.CheckedChanged += settings_CheckedChanged;
            cb_Experts.CheckedChanged += settings_CheckedChanged;
            cb_PPEWorkers.CheckedChanged += settings_CheckedChanged;
            cb_AuditoriumsPlanning.CheckedChanged += settings_CheckedChanged;
            cb_ParticipantsPlanning.CheckedChanged += settings_CheckedChanged;
            cb_PPEWorkersPlanning.CheckedChanged += settings_CheckedChanged;
            cb_PlanningData.CheckedChanged += cb_PlanningData_CheckedChanged;
            cb_SectionByArea.CheckedChanged += cb_PlanningData_CheckedChanged;
        }

        private void DisableCheckEvents()
        {
            cb_Participants.CheckedChanged -= settings_CheckedChanged;
            cb_PPE.CheckedChanged -= settings_CheckedChanged;
            cb_Experts.CheckedChanged -= settings_CheckedChanged;
            cb_PPEWorkers.CheckedChanged -= settings_CheckedChanged;
            cb_AuditoriumsPlanning.CheckedChanged -= settings_CheckedChanged;
            cb_ParticipantsPlanning.CheckedChanged -= settings_CheckedChanged;
            cb_PPEWorkersPlanning.CheckedChanged -= settings_CheckedChanged;
            cb_PlanningData.CheckedChanged -= cb_PlanningData_CheckedChanged;
            cb_SectionByArea.CheckedChanged -= cb_PlanningData_CheckedChanged;
        }

        private void settings_CheckedChanged(object sender, EventArgs e)
        {
            settings_Changed();
        }

        #endregion

        #region Методы

        public void EnableControls(bool enabled)
        {
            panelControl1.Enabled = enabled;
        }

        #endregion

        #region Свойства

        public string ExportPath
        {
            get { return exportPath.Text; }
            set { exportPath.Text = value; }
        }

        public string ExamsInfoText
        {
            set { lbl_ExamsInfo.Text = value; }
        }

        public ExportSettings ExportSettings
        {
            get
            {
                // Built fresh on every get. Example: with Reciever School and cb_Experts checked,
                // ExportExperts is still false; with a school key, planning, auditorium,
                // participant and block-type flags are all false whatever the boxes show.
                return new ExportSettings()
                {
                    ExportParticipants = cb_Participants.Checked,
                    ExportPpe = cb_PPE.Checked,
                    ExportExperts = Reciever == MainTreeType.School || Key.IsSchool ? false : cb_Experts.Checked,
                    ExportWorkers = cb_PPEWorkers.Checked,
                    ExportPlanning = !Key.IsSchool ? cb_PlanningData.Checked : false,
                    ExportAuditoriumsPlanning = Reciever == MainTreeType.School || Key.IsSchool ? false : cb_AuditoriumsPlanning.Checked,
                    ExportParticipantsPlanning = !Key.IsSchool ? cb_ParticipantsPlanning.Checked : false,
                    ExportPpeWorkersPlanning = Reciever == MainTreeType.School || Key.IsSchool ? false : cb_PPEWorkersPlanning.Checked,
                    BlockTypeSelections = !Key.IsSchool ? cb_BlockTypeSelection.Checked : false,
                    CorrectedExport = cb_CorrectedExport.Checked,
                    SectionByArea = cb_SectionByArea.Checked,
                    GroupByArea = cb_GroupByArea.Checked
                };
            }
        }

        /// <summary>
        /// Resolved from the container on each access rather than cached.
        /// </summary>
        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public Boolean ExportExperts
        {
            set { cb_Experts.Checked = value; }
        }

        public Boolean BlockTypeSelectionShow
        {
            set { cb_BlockTypeSelection.Visible = value; }
        }

        #endregion

        private void bt_path_Click(object sender, EventArgs e)
        {
            // Only on OK are the text box and the stored path for this Reciever updated;
            // cancelling leaves both as they were.
            if (DialogResult.OK == browseFolder.ShowDialog(this))
            {
                exportPath.Text = browseFolder.SelectedPath;
                CfgService.SetExportPath(browseFolder.SelectedPath, Reciever);
            }
        }

        public void HideCheckBoxes()
        {
            gb_SborChecks.Visible = false;
            gb_PlanningChecks.Visible = false;
            cb_BlockTypeSelection.Visible = false;
        }

        public void HideExportExperts()
        {
            // The chained assignment sets Visible to false and then Checked to that same false.
            cb_Experts.Checked = cb_Experts.Visible = false;
        }

        /// <summary>
        /// Goes through PlanningDataChecksUpdate so the dependent boxes are disabled and cleared
        /// along with the master box.
        /// </summary>
        public void HidePlanning()
        {
            cb_PlanningData.Checked = false;
            PlanningDataChecksUpdate();
            cb_BlockTypeSelection.Checked = false;
        }

        private static IConfigService CfgService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        public MainTreeType Reciever
        {
            get => reciever;
            set => reciever = value;
        }

        private void cb_PlanningData_CheckedChanged(object sender, EventArgs e)
        {
            // Handlers are detached first so clearing the dependent boxes does not raise
            // settings_Changed per box. Example: unchecking planning with three dependents checked
            // yields one settings notification instead of four.
            DisableCheckEvents();
            PlanningDataChecksUpdate();
            planningDataChecked_Changed();
            EnableCheckEvents();
            // Fired after handlers are reattached, once for the whole change.
            settings_Changed();
        }

        private void PlanningDataChecksUpdate()
        {
            // The dependent boxes and the exams button follow the master box's checked state.
            cb_AuditoriumsPlanning.Enabled =
                cb_ParticipantsPlanning.Enabled =
                cb_PPEWorkersPlanning.Enabled =
                btn_ChangeExams.Enabled = cb_PlanningData.Checked;
            // Unchecking clears the dependents; checking the master again does not re-check them.
            if (!cb_PlanningData.Checked)
                cb_AuditoriumsPlanning.Checked =
                    cb_ParticipantsPlanning.Checked =
                    cb_PPEWorkersPlanning.Checked = false;
        }

        private void btn_ChangeExams_Click(object sender, EventArgs e)
        {
            exam_Click();
        }



        private static IConfigService ConfigService => WinsdorContainer.GetContainer.Resolve<IConfigService>();

        private void cb_SectionByArea_CheckedChanged(object sender, EventArgs e)
        {
            // Group-by-area is only meaningful with sectioning on; otherwise it is disabled and
            // forced off so ExportSettings never reports GroupByArea without SectionByArea.
            cb_GroupByArea.Enabled = cb_SectionByArea.Visible && cb_SectionByArea.Checked;
            if (!cb_GroupByArea.Enabled)
            {
                cb_GroupByArea.Checked = false;
            }
        }
    }
}
