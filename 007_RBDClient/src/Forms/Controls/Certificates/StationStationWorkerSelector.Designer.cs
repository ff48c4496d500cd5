namespace RBD.Client.Forms.Controls.Certificates
{
    partial class StationStationWorkerSelector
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
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.okSipmleButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridStationWorkers = new DevExpress.XtraGrid.GridControl();
            this.gridViewStationWorkers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Choose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.FFIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FPassportSeriaNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FGovernmentCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.certificateSubjectGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tokenSerialGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.idGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl8
            // 
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.okSipmleButton);
            this.panelControl8.Controls.Add(this.closeSimpleButton);
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl8.Location = new System.Drawing.Point(0, 427);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(777, 26);
            this.panelControl8.TabIndex = 56;
            // 
            // okSipmleButton
            // 
            this.okSipmleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okSipmleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.okSipmleButton.Location = new System.Drawing.Point(528, 0);
            this.okSipmleButton.Name = "okSipmleButton";
            this.okSipmleButton.Size = new System.Drawing.Size(114, 26);
            this.okSipmleButton.TabIndex = 63;
            this.okSipmleButton.Text = "Выбрать";
            // 
            // closeSimpleButton
            // 
            this.closeSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.closeSimpleButton.Location = new System.Drawing.Point(642, 0);
            this.closeSimpleButton.Name = "closeSimpleButton";
            this.closeSimpleButton.Size = new System.Drawing.Size(135, 26);
            this.closeSimpleButton.TabIndex = 62;
            this.closeSimpleButton.Text = "Закрыть";
            // 
            // gridStationWorkers
            // 
            this.gridStationWorkers.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridStationWorkers.EmbeddedNavigator
            // 
            this.gridStationWorkers.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gridStationWorkers.Location = new System.Drawing.Point(0, 0);
            this.gridStationWorkers.MainView = this.gridViewStationWorkers;
            this.gridStationWorkers.Name = "gridStationWorkers";
            this.gridStationWorkers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridStationWorkers.Size = new System.Drawing.Size(777, 427);
            this.gridStationWorkers.TabIndex = 57;
            this.gridStationWorkers.UseEmbeddedNavigator = true;
            this.gridStationWorkers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStationWorkers,
            this.gridView1});
            this.gridStationWorkers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridStationWorkers_KeyDown);
            // 
            // gridViewStationWorkers
            // 
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewStationWorkers.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewStationWorkers.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewStationWorkers.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.OddRow.Options.UseImage = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseImage = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewStationWorkers.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewStationWorkers.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewStationWorkers.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewStationWorkers.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Choose,
            this.FFIO,
            this.FPassportSeriaNumber,
            this.FGovernmentCode,
            this.certificateSubjectGridColumn,
            this.tokenSerialGridColumn,
            this.idGridColumn});
            this.gridViewStationWorkers.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewStationWorkers.DetailHeight = 390;
            this.gridViewStationWorkers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewStationWorkers.GridControl = this.gridStationWorkers;
            this.gridViewStationWorkers.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewStationWorkers.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridViewStationWorkers.Name = "gridViewStationWorkers";
            this.gridViewStationWorkers.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewStationWorkers.OptionsBehavior.Editable = false;
            this.gridViewStationWorkers.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewStationWorkers.OptionsCustomization.AllowFilter = false;
            this.gridViewStationWorkers.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStationWorkers.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewStationWorkers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewStationWorkers.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStationWorkers.OptionsView.ShowAutoFilterRow = true;
            this.gridViewStationWorkers.OptionsView.ShowGroupPanel = false;
            this.gridViewStationWorkers.DoubleClick += new System.EventHandler(this.gridViewStationWorkers_DoubleClick);
            // 
            // Choose
            // 
            this.Choose.Caption = "#";
            this.Choose.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Choose.FieldName = "Choose";
            this.Choose.Name = "Choose";
            this.Choose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Choose.SummaryItem.DisplayFormat = "{0}";
            this.Choose.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.Choose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.Choose.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // FFIO
            // 
            this.FFIO.Caption = "ФИО";
            this.FFIO.FieldName = "Name";
            this.FFIO.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FFIO.Name = "FFIO";
            this.FFIO.OptionsColumn.AllowEdit = false;
            this.FFIO.OptionsColumn.ReadOnly = true;
            this.FFIO.SummaryItem.DisplayFormat = "Кол-во работников ППЭ: {0}";
            this.FFIO.SummaryItem.FieldName = "PagerCount";
            this.FFIO.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FFIO.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.FFIO.Visible = true;
            this.FFIO.VisibleIndex = 0;
            this.FFIO.Width = 265;
            // 
            // FPassportSeriaNumber
            // 
            this.FPassportSeriaNumber.Caption = "Серия № документа";
            this.FPassportSeriaNumber.FieldName = "PassportSeriaNumber";
            this.FPassportSeriaNumber.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FPassportSeriaNumber.Name = "FPassportSeriaNumber";
            this.FPassportSeriaNumber.Visible = true;
            this.FPassportSeriaNumber.VisibleIndex = 1;
            this.FPassportSeriaNumber.Width = 143;
            // 
            // FGovernmentCode
            // 
            this.FGovernmentCode.AppearanceCell.Options.UseTextOptions = true;
            this.FGovernmentCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.FGovernmentCode.Caption = "Код МСУ";
            this.FGovernmentCode.FieldName = "GovernmentCode";
            this.FGovernmentCode.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FGovernmentCode.Name = "FGovernmentCode";
            this.FGovernmentCode.Visible = true;
            this.FGovernmentCode.VisibleIndex = 2;
            this.FGovernmentCode.Width = 62;
            // 
            // certificateSubjectGridColumn
            // 
            this.certificateSubjectGridColumn.Caption = "Сертификат";
            this.certificateSubjectGridColumn.FieldName = "CertificateSubject";
            this.certificateSubjectGridColumn.Name = "certificateSubjectGridColumn";
            this.certificateSubjectGridColumn.Visible = true;
            this.certificateSubjectGridColumn.VisibleIndex = 3;
            this.certificateSubjectGridColumn.Width = 110;
            // 
            // tokenSerialGridColumn
            // 
            this.tokenSerialGridColumn.Caption = "Токен";
            this.tokenSerialGridColumn.FieldName = "TokenSerial";
            this.tokenSerialGridColumn.Name = "tokenSerialGridColumn";
            this.tokenSerialGridColumn.Visible = true;
            this.tokenSerialGridColumn.VisibleIndex = 4;
            this.tokenSerialGridColumn.Width = 118;
            // 
            // idGridColumn
            // 
            this.idGridColumn.Caption = "idGridColumn";
            this.idGridColumn.FieldName = "ID";
            this.idGridColumn.Name = "idGridColumn";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridStationWorkers;
            this.gridView1.Name = "gridView1";
            // 
            // StationStationWorkerSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(777, 453);
            this.Controls.Add(this.gridStationWorkers);
            this.Controls.Add(this.panelControl8);
            this.Name = "StationStationWorkerSelector";
            this.Text = "Работники ППЭ";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.SimpleButton okSipmleButton;
        private DevExpress.XtraEditors.SimpleButton closeSimpleButton;
        private DevExpress.XtraGrid.GridControl gridStationWorkers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStationWorkers;
        private DevExpress.XtraGrid.Columns.GridColumn Choose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn FFIO;
        private DevExpress.XtraGrid.Columns.GridColumn FPassportSeriaNumber;
        private DevExpress.XtraGrid.Columns.GridColumn FGovernmentCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn certificateSubjectGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn tokenSerialGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn idGridColumn;


    }
}
