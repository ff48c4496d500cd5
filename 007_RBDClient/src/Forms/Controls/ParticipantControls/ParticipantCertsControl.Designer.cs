using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Common;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantCertsControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControlCerts = new DevExpress.XtraGrid.GridControl();
            this.gridViewCerts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CertTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.statusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Exam = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SheetTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barcodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.variantColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btOpenDetail = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCerts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCerts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlCerts
            // 
            this.gridControlCerts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlCerts.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlCerts.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlCerts.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlCerts.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlCerts.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlCerts.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlCerts.Location = new System.Drawing.Point(0, 0);
            this.gridControlCerts.MainView = this.gridViewCerts;
            this.gridControlCerts.Name = "gridControlCerts";
            this.gridControlCerts.Size = new System.Drawing.Size(698, 242);
            this.gridControlCerts.TabIndex = 4;
            this.gridControlCerts.UseEmbeddedNavigator = true;
            this.gridControlCerts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCerts,
            this.gridView4});
            // 
            // gridViewCerts
            // 
            this.gridViewCerts.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewCerts.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewCerts.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewCerts.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewCerts.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewCerts.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewCerts.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewCerts.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewCerts.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewCerts.Appearance.OddRow.Options.UseImage = true;
            this.gridViewCerts.Appearance.Row.Options.UseBackColor = true;
            this.gridViewCerts.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewCerts.Appearance.Row.Options.UseImage = true;
            this.gridViewCerts.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewCerts.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewCerts.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewCerts.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewCerts.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewCerts.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewCerts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CertTypeName,
            this.statusColumn,
            this.Exam,
            this.SheetTypeColumn,
            this.barcodeColumn,
            this.variantColumn});
            this.gridViewCerts.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewCerts.DetailHeight = 390;
            this.gridViewCerts.GridControl = this.gridControlCerts;
            this.gridViewCerts.Name = "gridViewCerts";
            this.gridViewCerts.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewCerts.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewCerts.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewCerts.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewCerts.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewCerts.OptionsFilter.AllowFilterEditor = false;
            this.gridViewCerts.OptionsMenu.EnableColumnMenu = false;
            this.gridViewCerts.OptionsMenu.EnableFooterMenu = false;
            this.gridViewCerts.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewCerts.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewCerts.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewCerts.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewCerts.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewCerts.OptionsView.ShowDetailButtons = false;
            this.gridViewCerts.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewCerts.OptionsView.ShowGroupPanel = false;
            this.gridViewCerts.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            // 
            // CertTypeName
            // 
            this.CertTypeName.Caption = "Данные из";
            this.CertTypeName.FieldName = "CertTypeName";
            this.CertTypeName.Name = "CertTypeName";
            this.CertTypeName.OptionsColumn.AllowEdit = false;
            this.CertTypeName.OptionsColumn.AllowFocus = false;
            this.CertTypeName.Visible = true;
            this.CertTypeName.VisibleIndex = 0;
            this.CertTypeName.Width = 61;
            // 
            // statusColumn
            // 
            this.statusColumn.Caption = "Статус";
            this.statusColumn.FieldName = "StatusText";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.OptionsColumn.AllowEdit = false;
            this.statusColumn.OptionsColumn.AllowFocus = false;
            this.statusColumn.OptionsColumn.ReadOnly = true;
            this.statusColumn.Visible = true;
            this.statusColumn.VisibleIndex = 1;
            this.statusColumn.Width = 100;
            // 
            // Exam
            // 
            this.Exam.Caption = "Этап";
            this.Exam.FieldName = "Wave";
            this.Exam.Name = "Exam";
            this.Exam.OptionsColumn.AllowEdit = false;
            this.Exam.OptionsColumn.AllowFocus = false;
            this.Exam.OptionsColumn.ReadOnly = true;
            this.Exam.Visible = true;
            this.Exam.VisibleIndex = 2;
            this.Exam.Width = 65;
            // 
            // SheetTypeColumn
            // 
            this.SheetTypeColumn.Caption = "Рег. номер";
            this.SheetTypeColumn.FieldName = "LicenseNumber";
            this.SheetTypeColumn.Name = "SheetTypeColumn";
            this.SheetTypeColumn.OptionsColumn.AllowEdit = false;
            this.SheetTypeColumn.OptionsColumn.AllowFocus = false;
            this.SheetTypeColumn.OptionsColumn.ReadOnly = true;
            this.SheetTypeColumn.Visible = true;
            this.SheetTypeColumn.VisibleIndex = 3;
            this.SheetTypeColumn.Width = 93;
            // 
            // barcodeColumn
            // 
            this.barcodeColumn.Caption = "Тип. номер";
            this.barcodeColumn.FieldName = "ProbableNumber";
            this.barcodeColumn.Name = "barcodeColumn";
            this.barcodeColumn.OptionsColumn.AllowEdit = false;
            this.barcodeColumn.OptionsColumn.AllowFocus = false;
            this.barcodeColumn.OptionsColumn.ReadOnly = true;
            this.barcodeColumn.Visible = true;
            this.barcodeColumn.VisibleIndex = 4;
            this.barcodeColumn.Width = 130;
            // 
            // variantColumn
            // 
            this.variantColumn.Caption = "Предметы";
            this.variantColumn.FieldName = "SubjectString";
            this.variantColumn.Name = "variantColumn";
            this.variantColumn.OptionsColumn.AllowEdit = false;
            this.variantColumn.OptionsColumn.AllowFocus = false;
            this.variantColumn.OptionsColumn.ReadOnly = true;
            this.variantColumn.Visible = true;
            this.variantColumn.VisibleIndex = 5;
            this.variantColumn.Width = 228;
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridControlCerts;
            this.gridView4.Name = "gridView4";
            // 
            // btOpenDetail
            // 
            this.btOpenDetail.Dock = System.Windows.Forms.DockStyle.Left;
            this.btOpenDetail.Location = new System.Drawing.Point(2, 2);
            this.btOpenDetail.Name = "btOpenDetail";
            this.btOpenDetail.Size = new System.Drawing.Size(202, 23);
            this.btOpenDetail.TabIndex = 10;
            this.btOpenDetail.Text = "Открыть детальные сведения";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btOpenDetail);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 242);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(698, 27);
            this.panelControl1.TabIndex = 11;
            // 
            // ParticipantCertsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlCerts);
            this.Controls.Add(this.panelControl1);
            this.Name = "ParticipantCertsControl";
            this.Size = new System.Drawing.Size(698, 269);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCerts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCerts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlCerts;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCerts;
        private DevExpress.XtraGrid.Columns.GridColumn Exam;
        private DevExpress.XtraGrid.Columns.GridColumn SheetTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn barcodeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn variantColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private SimpleButton btOpenDetail;
        private DevExpress.XtraGrid.Columns.GridColumn CertTypeName;
        private DevExpress.XtraGrid.Columns.GridColumn statusColumn;
        private PanelControl panelControl1;
    }
}
