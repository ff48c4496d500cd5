using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve
{
    partial class SeatingGveFilesDialog : IView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.captionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.gv_ObjectsData = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FChoose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.maxFileSizeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.makeReportsGveSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_ObjectsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).BeginInit();
            this.buttonsPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.AutoSize = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.captionLabelControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(10);
            this.panelControl1.Size = new System.Drawing.Size(723, 36);
            this.panelControl1.TabIndex = 0;
            // 
            // captionLabelControl
            // 
            this.captionLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.captionLabelControl.Appearance.ForeColor = System.Drawing.Color.Sienna;
            this.captionLabelControl.Appearance.Options.UseFont = true;
            this.captionLabelControl.Appearance.Options.UseForeColor = true;
            this.captionLabelControl.Appearance.Options.UseTextOptions = true;
            this.captionLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.captionLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.captionLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionLabelControl.Location = new System.Drawing.Point(10, 10);
            this.captionLabelControl.Name = "captionLabelControl";
            this.captionLabelControl.Size = new System.Drawing.Size(703, 16);
            this.captionLabelControl.TabIndex = 0;
            this.captionLabelControl.Text = "Заголовок";
            // 
            // gv_ObjectsData
            // 
            this.gv_ObjectsData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gv_ObjectsData.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gv_ObjectsData.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gv_ObjectsData.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gv_ObjectsData.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gv_ObjectsData.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gv_ObjectsData.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gv_ObjectsData.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gv_ObjectsData.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gv_ObjectsData.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gv_ObjectsData.Location = new System.Drawing.Point(0, 36);
            this.gv_ObjectsData.MainView = this.gridView;
            this.gv_ObjectsData.Name = "gv_ObjectsData";
            this.gv_ObjectsData.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gv_ObjectsData.Size = new System.Drawing.Size(723, 349);
            this.gv_ObjectsData.TabIndex = 23;
            this.gv_ObjectsData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView,
            this.gridView1});
            // 
            // gridView
            // 
            this.gridView.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridView.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridView.Appearance.OddRow.Options.UseImage = true;
            this.gridView.Appearance.Row.Options.UseBackColor = true;
            this.gridView.Appearance.Row.Options.UseBorderColor = true;
            this.gridView.Appearance.Row.Options.UseImage = true;
            this.gridView.Appearance.Row.Options.UseTextOptions = true;
            this.gridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridView.ColumnPanelRowHeight = 35;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FChoose});
            this.gridView.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridView.DetailHeight = 390;
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gv_ObjectsData;
            this.gridView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // FChoose
            // 
            this.FChoose.ColumnEdit = this.repositoryItemCheckEdit1;
            this.FChoose.FieldName = "Choose";
            this.FChoose.MaxWidth = 25;
            this.FChoose.MinWidth = 25;
            this.FChoose.Name = "FChoose";
            this.FChoose.OptionsColumn.AllowEdit = false;
            this.FChoose.OptionsColumn.FixedWidth = true;
            this.FChoose.OptionsColumn.ReadOnly = true;
            this.FChoose.OptionsColumn.ShowCaption = false;
            this.FChoose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.FChoose.Visible = true;
            this.FChoose.VisibleIndex = 0;
            this.FChoose.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gv_ObjectsData;
            this.gridView1.Name = "gridView1";
            // 
            // buttonsPanelControl
            // 
            this.buttonsPanelControl.Controls.Add(this.maxFileSizeLabelControl);
            this.buttonsPanelControl.Controls.Add(this.simpleButton1);
            this.buttonsPanelControl.Controls.Add(this.makeReportsGveSimpleButton);
            this.buttonsPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanelControl.Location = new System.Drawing.Point(0, 385);
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.Size = new System.Drawing.Size(723, 31);
            this.buttonsPanelControl.TabIndex = 24;
            // 
            // maxFileSizeLabelControl
            // 
            this.maxFileSizeLabelControl.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.maxFileSizeLabelControl.Appearance.Options.UseForeColor = true;
            this.maxFileSizeLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.maxFileSizeLabelControl.Location = new System.Drawing.Point(2, 2);
            this.maxFileSizeLabelControl.Name = "maxFileSizeLabelControl";
            this.maxFileSizeLabelControl.Padding = new System.Windows.Forms.Padding(10, 7, 5, 5);
            this.maxFileSizeLabelControl.Size = new System.Drawing.Size(277, 25);
            this.maxFileSizeLabelControl.TabIndex = 2;
            this.maxFileSizeLabelControl.Text = "Размер загружаемого файла не должен превышать";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.simpleButton1.Location = new System.Drawing.Point(553, 2);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(84, 27);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "Загрузить";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // makeReportsGveSimpleButton
            // 
            this.makeReportsGveSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.makeReportsGveSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.makeReportsGveSimpleButton.Location = new System.Drawing.Point(637, 2);
            this.makeReportsGveSimpleButton.Name = "makeReportsGveSimpleButton";
            this.makeReportsGveSimpleButton.Size = new System.Drawing.Size(84, 27);
            this.makeReportsGveSimpleButton.TabIndex = 0;
            this.makeReportsGveSimpleButton.Text = "Закрыть";
            // 
            // SeatingGveFilesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 416);
            this.Controls.Add(this.gv_ObjectsData);
            this.Controls.Add(this.buttonsPanelControl);
            this.Controls.Add(this.panelControl1);
            this.MinimumSize = new System.Drawing.Size(365, 250);
            this.Name = "SeatingGveFilesDialog";
            this.Text = "Загрузка отчетов ГВЭ";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv_ObjectsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).EndInit();
            this.buttonsPanelControl.ResumeLayout(false);
            this.buttonsPanelControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PanelControl panelControl1;
        private GridControl gv_ObjectsData;
        private GridView gridView;
        private GridView gridView1;
        private GridColumn FChoose;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private PanelControl buttonsPanelControl;
        private SimpleButton makeReportsGveSimpleButton;
        private LabelControl captionLabelControl;
        private SimpleButton simpleButton1;
        private LabelControl maxFileSizeLabelControl;


    }
}
