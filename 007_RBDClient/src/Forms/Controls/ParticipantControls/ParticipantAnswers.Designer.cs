namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantAnswers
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
            this.components = new System.ComponentModel.Container();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.gridControlAnswers = new DevExpress.XtraGrid.GridControl();
            this.gridViewAnswers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Exam = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Mark100 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Mark5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAnswers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAnswers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // gridControlAnswers
            // 
            this.gridControlAnswers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAnswers.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlAnswers.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlAnswers.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlAnswers.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlAnswers.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlAnswers.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlAnswers.Location = new System.Drawing.Point(0, 0);
            this.gridControlAnswers.MainView = this.gridViewAnswers;
            this.gridControlAnswers.Name = "gridControlAnswers";
            this.gridControlAnswers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit1,
            this.repositoryItemHyperLinkEdit2,
            this.repositoryItemCheckEdit1});
            this.gridControlAnswers.Size = new System.Drawing.Size(674, 317);
            this.gridControlAnswers.TabIndex = 3;
            this.gridControlAnswers.UseEmbeddedNavigator = true;
            this.gridControlAnswers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAnswers,
            this.gridView4});
            // 
            // gridViewAnswers
            // 
            this.gridViewAnswers.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewAnswers.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewAnswers.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewAnswers.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewAnswers.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewAnswers.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewAnswers.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewAnswers.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewAnswers.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewAnswers.Appearance.OddRow.Options.UseImage = true;
            this.gridViewAnswers.Appearance.Row.Options.UseBackColor = true;
            this.gridViewAnswers.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewAnswers.Appearance.Row.Options.UseImage = true;
            this.gridViewAnswers.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewAnswers.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewAnswers.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewAnswers.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewAnswers.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewAnswers.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewAnswers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Exam,
            this.Status,
            this.gridColumn1,
            this.Mark100,
            this.Mark5,
            this.gridColumn3});
            this.gridViewAnswers.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewAnswers.DetailHeight = 390;
            this.gridViewAnswers.GridControl = this.gridControlAnswers;
            this.gridViewAnswers.Name = "gridViewAnswers";
            this.gridViewAnswers.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewAnswers.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewAnswers.OptionsBehavior.Editable = false;
            this.gridViewAnswers.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridViewAnswers.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewAnswers.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewAnswers.OptionsFilter.AllowFilterEditor = false;
            this.gridViewAnswers.OptionsMenu.EnableColumnMenu = false;
            this.gridViewAnswers.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAnswers.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewAnswers.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewAnswers.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewAnswers.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAnswers.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewAnswers.OptionsView.ShowDetailButtons = false;
            this.gridViewAnswers.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewAnswers.OptionsView.ShowGroupPanel = false;
            this.gridViewAnswers.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewAnswers.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewAnswers_CustomDrawCell);
            this.gridViewAnswers.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewAnswers_MouseMove);
            this.gridViewAnswers.MouseLeave += new System.EventHandler(this.gridViewAnswers_MouseLeave);
            // 
            // Exam
            // 
            this.Exam.Caption = "Экзамен";
            this.Exam.ColumnEdit = this.repositoryItemHyperLinkEdit2;
            this.Exam.FieldName = "Exam";
            this.Exam.Name = "Exam";
            this.Exam.Visible = true;
            this.Exam.VisibleIndex = 0;
            this.Exam.Width = 168;
            // 
            // repositoryItemHyperLinkEdit2
            // 
            this.repositoryItemHyperLinkEdit2.AutoHeight = false;
            this.repositoryItemHyperLinkEdit2.Name = "repositoryItemHyperLinkEdit2";
            // 
            // Status
            // 
            this.Status.AppearanceHeader.Options.UseTextOptions = true;
            this.Status.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.Status.Caption = "Статус обработки";
            this.Status.FieldName = "ProcessConditionName";
            this.Status.Name = "Status";
            this.Status.OptionsColumn.AllowEdit = false;
            this.Status.OptionsColumn.AllowFocus = false;
            this.Status.OptionsColumn.ReadOnly = true;
            this.Status.Visible = true;
            this.Status.VisibleIndex = 1;
            this.Status.Width = 140;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Перв. балл";
            this.gridColumn1.FieldName = "PrimaryMark";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 2;
            // 
            // Mark100
            // 
            this.Mark100.Caption = "Тест. балл";
            this.Mark100.FieldName = "Mark100";
            this.Mark100.Name = "Mark100";
            this.Mark100.Visible = true;
            this.Mark100.VisibleIndex = 3;
            // 
            // Mark5
            // 
            this.Mark5.Caption = "Оценка";
            this.Mark5.FieldName = "Mark5";
            this.Mark5.Name = "Mark5";
            this.Mark5.Visible = true;
            this.Mark5.VisibleIndex = 4;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Мин. порог / Зачет";
            this.gridColumn3.FieldName = "MinDegreeValue";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 5;
            this.gridColumn3.Width = 83;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.DisplayValueChecked = "5";
            this.repositoryItemCheckEdit1.DisplayValueUnchecked = "2";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridControlAnswers;
            this.gridView4.Name = "gridView4";
            // 
            // toolTipExamInfo
            // 
            this.toolTipExamInfo.AllowHtmlText = true;
            this.toolTipExamInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.toolTipExamInfo.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.toolTipExamInfo.Appearance.Options.UseBackColor = true;
            this.toolTipExamInfo.AutoPopDelay = 10000;
            this.toolTipExamInfo.CloseOnClick = DevExpress.Utils.DefaultBoolean.False;
            this.toolTipExamInfo.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // ParticipantAnswers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlAnswers);
            this.Name = "ParticipantAnswers";
            this.Size = new System.Drawing.Size(674, 317);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAnswers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAnswers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlAnswers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAnswers;
        private DevExpress.XtraGrid.Columns.GridColumn Exam;
        private DevExpress.XtraGrid.Columns.GridColumn Status;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn Mark100;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn Mark5;
        private DevExpress.Utils.ToolTipController toolTipExamInfo;

    }
}
