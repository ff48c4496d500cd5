/*
 * The view of GVE result loading: a filter panel, four buttons and a grid of stations bound
 * through a generic grid controller. The presenter reads FilterParams and GridController from this
 * control. Generate buttons and a click in the file column reach the presenter only as events with
 * empty arguments, and selection changes stay inside the view.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.Forms.Controls.Planning.SeatingGve.MVP;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve
{
    /// <summary>
    /// Загрузка результатов ГВЭ (небланковая технология): ППЭ выбранных экзаменов,
    /// формирование отчетов ГВЭ по отмеченным ППЭ и загрузка файлов отчетов по ППЭ.
    /// </summary>
    public class SeatingGveControl : UserControlPlanning, ISeatingGveControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl topPanelControl;
        private SeatingGveParams seatingGveParams;
        private DevExpress.XtraEditors.SimpleButton generateReportsButton;
        private DevExpress.XtraEditors.SimpleButton generateReportsPdfButton;
        private DevExpress.XtraEditors.SimpleButton selectAllButton;
        private DevExpress.XtraEditors.SimpleButton unselectAllButton;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;

        public SeatingGveControl()
        {
            InitializeComponent();
            Text = "Загрузка результатов ГВЭ (небланковая технология)";

            // The controller builds the grid's columns from the entity, so it is made after
            // InitializeComponent has created the view.
            GridController = new GridController<SeatingGveAppointmentEntity>(gridView);
            GridController.OnEntityClick += GridController_OnEntityClick;
            // Select and unselect work on the grid alone and raise no presenter event.
            selectAllButton.Click += (s, e) => GridController.SelectAll();
            unselectAllButton.Click += (s, e) => GridController.UnselectAll();
            generateReportsButton.Click += (s, e) => Raise(OnGenerateReportsGve);
            generateReportsPdfButton.Click += (s, e) => Raise(OnGenerateReportsGvePdf);
        }

        /// <summary>
        /// Only the file column opens the station's report files; other columns do nothing.
        /// </summary>
        private void GridController_OnEntityClick(SeatingGveAppointmentEntity entity, string fieldName)
        {
            // The property name is taken from a lambda, so renaming GveReportLoad keeps this check
            // in step with the column.
            if (fieldName == TypeExtensions.PropertyName<SeatingGveAppointmentEntity>(c => c.GveReportLoad))
            {
                // The clicked entity is not passed with the event, because the args are always
                // EventArgs.Empty.
                Raise(OnLoadReportGveClick);
            }
        }

        /// <summary>
        /// Takes the event's delegate as a value, which is null when nobody has subscribed, and
        /// then nothing is raised.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #region ISeatingGveControl

        public GridController<SeatingGveAppointmentEntity> GridController { get; private set; }

        public ISeatingGveParams FilterParams
        {
            // Exposes the parameters control that InitializeComponent creates and places in the
            // top panel.
            get { return seatingGveParams; }
        }

        public event EventHandler OnLoadReportGveClick;
        public event EventHandler OnGenerateReportsGve;
        public event EventHandler OnGenerateReportsGvePdf;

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
        /// The grid is added before the top panel, so the panel docks to the top edge first and the
        /// grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.seatingGveParams = new SeatingGveParams();
            this.generateReportsButton = new DevExpress.XtraEditors.SimpleButton();
            this.generateReportsPdfButton = new DevExpress.XtraEditors.SimpleButton();
            this.selectAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.unselectAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).BeginInit();
            this.topPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanelControl
            // 
            this.topPanelControl.Controls.Add(this.unselectAllButton);
            this.topPanelControl.Controls.Add(this.selectAllButton);
            this.topPanelControl.Controls.Add(this.generateReportsPdfButton);
            this.topPanelControl.Controls.Add(this.generateReportsButton);
            this.topPanelControl.Controls.Add(this.seatingGveParams);
            this.topPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanelControl.Location = new System.Drawing.Point(0, 0);
            this.topPanelControl.Name = "topPanelControl";
            this.topPanelControl.Size = new System.Drawing.Size(760, 64);
            this.topPanelControl.TabIndex = 0;
            // 
            // seatingGveParams
            // 
            this.seatingGveParams.Location = new System.Drawing.Point(5, 5);
            this.seatingGveParams.Name = "seatingGveParams";
            this.seatingGveParams.Size = new System.Drawing.Size(260, 26);
            this.seatingGveParams.TabIndex = 0;
            // 
            // generateReportsButton
            // 
            this.generateReportsButton.Location = new System.Drawing.Point(5, 35);
            this.generateReportsButton.Name = "generateReportsButton";
            this.generateReportsButton.Size = new System.Drawing.Size(200, 23);
            this.generateReportsButton.TabIndex = 1;
            this.generateReportsButton.Text = "Сформировать отчеты ГВЭ";
            // 
            // generateReportsPdfButton
            // 
            this.generateReportsPdfButton.Location = new System.Drawing.Point(211, 35);
            this.generateReportsPdfButton.Name = "generateReportsPdfButton";
            this.generateReportsPdfButton.Size = new System.Drawing.Size(200, 23);
            this.generateReportsPdfButton.TabIndex = 2;
            this.generateReportsPdfButton.Text = "Сформировать отчеты ГВЭ (PDF)";
            // 
            // selectAllButton
            // 
            this.selectAllButton.Location = new System.Drawing.Point(417, 35);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(110, 23);
            this.selectAllButton.TabIndex = 3;
            this.selectAllButton.Text = "Выбрать все";
            // 
            // unselectAllButton
            // 
            this.unselectAllButton.Location = new System.Drawing.Point(533, 35);
            this.unselectAllButton.Name = "unselectAllButton";
            this.unselectAllButton.Size = new System.Drawing.Size(110, 23);
            this.unselectAllButton.TabIndex = 4;
            this.unselectAllButton.Text = "Снять выбор";
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 64);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(760, 386);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // SeatingGveControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.topPanelControl);
            this.Name = "SeatingGveControl";
            this.Size = new System.Drawing.Size(760, 450);
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).EndInit();
            this.topPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
