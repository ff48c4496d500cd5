/*
 * Shows a pivot of stations against subjects for the chosen exams, with station code and name as
 * rows and subject as columns. Each cell holds participant, seat, classroom and worker counts. The
 * control loads nothing itself. A filter search with at least one exam raises OnShow, and its
 * handler reads IgnoreDates and fills the grid through the write-only DataSource. Clearing the
 * filter empties the grid.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// График работы ППЭ: по каждому ППЭ и предмету выбранных экзаменов — участники, места,
    /// аудитории и работники. Данные загружаются по кнопке «Показать» фильтра экзаменов.
    /// </summary>
    public class PPEScheduleControl : UserControlPlanning, IPPEScheduleControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl topPanelControl;
        private DevExpress.XtraEditors.CheckEdit ignoreDatesCheckEdit;
        private DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl;
        private DevExpress.XtraPivotGrid.PivotGridField stationCodeField;
        private DevExpress.XtraPivotGrid.PivotGridField stationNameField;
        private DevExpress.XtraPivotGrid.PivotGridField subjectField;
        private DevExpress.XtraPivotGrid.PivotGridField participantsField;
        private DevExpress.XtraPivotGrid.PivotGridField seatsField;
        private DevExpress.XtraPivotGrid.PivotGridField classroomsField;
        private DevExpress.XtraPivotGrid.PivotGridField workersField;

        public PPEScheduleControl()
        {
            InitializeComponent();
            Text = "График работы ППЭ";
            Load += PPEScheduleControl_Load;
        }

        /// <summary>
        /// The filter belongs to the planning form, so it is reachable only once the control is
        /// hosted there; a search with no exam chosen asks for one instead of loading.
        /// </summary>
        private void PPEScheduleControl_Load(object sender, EventArgs e)
        {
            if (ExamFilter == null) return;
            ExamFilter.OnSearch += (a, b) =>
            {
                if (ExamFilter.Exams.Length == 0)
                {
                    XtraMessageBox.Show(this, "Необходимо выбрать экзамен", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // OnShow is null when nothing has subscribed, so raising it unchecked would throw.
                if (OnShow != null)
                    OnShow(this, EventArgs.Empty);
            };
            // Dropping the bound data leaves the grid empty until the next successful search.
            ExamFilter.OnClear += (a, b) => pivotGridControl.DataSource = null;
        }

        #region IPPEScheduleControl

        /// <summary>
        /// The checkbox caption asks for all stations, regardless of their appointment to the
        /// chosen exams.
        /// </summary>
        public bool IgnoreDates
        {
            get { return ignoreDatesCheckEdit.Checked; }
        }

        /// <summary>
        /// The pivot fields below bind by FieldName to properties of StationSheduleEntity, so
        /// renaming either side breaks that column.
        /// </summary>
        public StationSheduleEntity[] DataSource
        {
            set { pivotGridControl.DataSource = value; }
        }

        public event EventHandler OnShow;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Editing is disabled, and grand totals and row totals are hidden, so only per-station,
        /// per-subject values appear.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.ignoreDatesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.pivotGridControl = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.stationCodeField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.stationNameField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.subjectField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.participantsField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.seatsField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.classroomsField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.workersField = new DevExpress.XtraPivotGrid.PivotGridField();
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).BeginInit();
            this.topPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreDatesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanelControl
            // 
            this.topPanelControl.Controls.Add(this.ignoreDatesCheckEdit);
            this.topPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanelControl.Location = new System.Drawing.Point(0, 0);
            this.topPanelControl.Name = "topPanelControl";
            this.topPanelControl.Size = new System.Drawing.Size(760, 32);
            this.topPanelControl.TabIndex = 0;
            // 
            // ignoreDatesCheckEdit
            // 
            this.ignoreDatesCheckEdit.Location = new System.Drawing.Point(5, 6);
            this.ignoreDatesCheckEdit.Name = "ignoreDatesCheckEdit";
            this.ignoreDatesCheckEdit.Properties.Caption = "Все ППЭ (без учета назначения ППЭ на выбранные экзамены)";
            this.ignoreDatesCheckEdit.Size = new System.Drawing.Size(400, 19);
            this.ignoreDatesCheckEdit.TabIndex = 0;
            // 
            // pivotGridControl
            // 
            this.pivotGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl.Fields.Add(this.stationCodeField);
            this.pivotGridControl.Fields.Add(this.stationNameField);
            this.pivotGridControl.Fields.Add(this.subjectField);
            this.pivotGridControl.Fields.Add(this.participantsField);
            this.pivotGridControl.Fields.Add(this.seatsField);
            this.pivotGridControl.Fields.Add(this.classroomsField);
            this.pivotGridControl.Fields.Add(this.workersField);
            this.pivotGridControl.Location = new System.Drawing.Point(0, 32);
            this.pivotGridControl.Name = "pivotGridControl";
            this.pivotGridControl.OptionsCustomization.AllowEdit = false;
            this.pivotGridControl.OptionsView.ShowColumnGrandTotals = false;
            this.pivotGridControl.OptionsView.ShowRowGrandTotals = false;
            this.pivotGridControl.OptionsView.ShowRowTotals = false;
            this.pivotGridControl.Size = new System.Drawing.Size(760, 418);
            this.pivotGridControl.TabIndex = 1;
            // 
            // stationCodeField
            // 
            this.stationCodeField.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.stationCodeField.AreaIndex = 0;
            this.stationCodeField.Caption = "Код ППЭ";
            this.stationCodeField.FieldName = "StationCode";
            this.stationCodeField.Name = "stationCodeField";
            // 
            // stationNameField
            // 
            this.stationNameField.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.stationNameField.AreaIndex = 1;
            this.stationNameField.Caption = "Наименование ППЭ";
            this.stationNameField.FieldName = "StationName";
            this.stationNameField.Name = "stationNameField";
            // 
            // subjectField
            // 
            this.subjectField.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.subjectField.AreaIndex = 0;
            this.subjectField.Caption = "Предмет";
            this.subjectField.FieldName = "Subject";
            this.subjectField.Name = "subjectField";
            // 
            // participantsField
            // 
            this.participantsField.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.participantsField.AreaIndex = 0;
            this.participantsField.Caption = "Участников";
            this.participantsField.FieldName = "Participants";
            this.participantsField.Name = "participantsField";
            // 
            // seatsField
            // 
            this.seatsField.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.seatsField.AreaIndex = 1;
            this.seatsField.Caption = "Кол-во мест";
            this.seatsField.FieldName = "Seats";
            this.seatsField.Name = "seatsField";
            // 
            // classroomsField
            // 
            this.classroomsField.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.classroomsField.AreaIndex = 2;
            this.classroomsField.Caption = "Аудиторий";
            this.classroomsField.FieldName = "Classrooms";
            this.classroomsField.Name = "classroomsField";
            // 
            // workersField
            // 
            this.workersField.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.workersField.AreaIndex = 3;
            this.workersField.Caption = "Работников";
            this.workersField.FieldName = "WorkerOnExam";
            this.workersField.Name = "workersField";
            // 
            // PPEScheduleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pivotGridControl);
            this.Controls.Add(this.topPanelControl);
            this.Name = "PPEScheduleControl";
            this.Size = new System.Drawing.Size(760, 450);
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).EndInit();
            this.topPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ignoreDatesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
