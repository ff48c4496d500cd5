/*
 * A read-only DevExpress grid dialog that lists Marks_AB rows in three columns bound to
 * TaskNumber, AnswerValueS and ReplaceValueS. Callers drive it through IABCMarks and IView:
 * assigning MarksAB rebinds the grid, DialogName sets the window title, and Enabled and Load
 * forward to the form. The single button returns DialogResult.Cancel and is also the form's
 * CancelButton, so Esc closes the dialog too.
 */
namespace RBD.Client.Forms.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using FormCommon;
    using MVP;
    using RBD.Client.MVP;
    using Domain.Consolidation;

    public class ABCMarksDialog : RbdForm, IABCMarks, IView
    {
        private SimpleButton btClose;
        #region Designer
        private DevExpress.XtraGrid.GridControl gridControlMarks;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMarks;
        private DevExpress.XtraGrid.Columns.GridColumn FieldCol;
        private DevExpress.XtraGrid.Columns.GridColumn ValCol;
        private DevExpress.XtraGrid.Columns.GridColumn ReplValCol;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public ABCMarksDialog() { InitializeComponent(); }

        /// <summary>
        /// Write-only. Each assignment replaces the grid's data source, and the view settings block
        /// adding, deleting or editing rows.
        /// </summary>
        public IList<Marks_AB> MarksAB { set => gridControlMarks.DataSource = value; }

        public string DialogName { set => Text = value; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btClose = new SimpleButton();
            gridControlMarks = new DevExpress.XtraGrid.GridControl();
            gridViewMarks = new DevExpress.XtraGrid.Views.Grid.GridView();
            FieldCol = new DevExpress.XtraGrid.Columns.GridColumn();
            ValCol = new DevExpress.XtraGrid.Columns.GridColumn();
            ReplValCol = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(gridControlMarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewMarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            SuspendLayout();
            // 
            // btClose
            // 
            btClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btClose.DialogResult = DialogResult.Cancel;
            btClose.Location = new System.Drawing.Point(314, 335);
            btClose.Name = "btClose";
            btClose.Size = new System.Drawing.Size(93, 23);
            btClose.TabIndex = 1;
            btClose.Text = "Закрыть";
            // 
            // gridControlMarks
            // 
            gridControlMarks.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            gridControlMarks.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridControlMarks.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            gridControlMarks.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridControlMarks.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridControlMarks.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridControlMarks.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            gridControlMarks.Location = new System.Drawing.Point(1, 1);
            gridControlMarks.MainView = gridViewMarks;
            gridControlMarks.Name = "gridControlMarks";
            gridControlMarks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            gridControlMarks.Size = new System.Drawing.Size(422, 328);
            gridControlMarks.TabIndex = 8;
            gridControlMarks.UseEmbeddedNavigator = true;
            gridControlMarks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMarks,
            this.gridView7,
            this.gridView1});
            // 
            // gridViewMarks
            // 
            this.gridViewMarks.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewMarks.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewMarks.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewMarks.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewMarks.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewMarks.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewMarks.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewMarks.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewMarks.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewMarks.Appearance.OddRow.Options.UseImage = true;
            this.gridViewMarks.Appearance.Row.Options.UseBackColor = true;
            this.gridViewMarks.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewMarks.Appearance.Row.Options.UseImage = true;
            this.gridViewMarks.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewMarks.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewMarks.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewMarks.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewMarks.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewMarks.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewMarks.ColumnPanelRowHeight = 25;
            this.gridViewMarks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FieldCol,
            this.ValCol,
            this.ReplValCol});
            this.gridViewMarks.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewMarks.DetailHeight = 390;
            this.gridViewMarks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewMarks.GridControl = this.gridControlMarks;
            this.gridViewMarks.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewMarks.Name = "gridViewMarks";
            this.gridViewMarks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewMarks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewMarks.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewMarks.OptionsFilter.AllowFilterEditor = false;
            this.gridViewMarks.OptionsMenu.EnableColumnMenu = false;
            this.gridViewMarks.OptionsMenu.EnableFooterMenu = false;
            this.gridViewMarks.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewMarks.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewMarks.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewMarks.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewMarks.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewMarks.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewMarks.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewMarks.OptionsView.ShowDetailButtons = false;
            this.gridViewMarks.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewMarks.OptionsView.ShowGroupPanel = false;
            this.gridViewMarks.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // FieldCol
            // 
            FieldCol.Caption = "№ Задания";
            FieldCol.FieldName = "TaskNumber";
            FieldCol.Name = "FieldCol";
            FieldCol.OptionsColumn.AllowEdit = false;
            FieldCol.OptionsColumn.AllowFocus = false;
            FieldCol.OptionsColumn.ReadOnly = true;
            FieldCol.Visible = true;
            FieldCol.VisibleIndex = 0;
            FieldCol.Width = 136;
            // 
            // ValCol
            // 
            ValCol.Caption = "Ответ";
            ValCol.FieldName = "AnswerValueS";
            ValCol.Name = "ValCol";
            ValCol.OptionsColumn.AllowEdit = false;
            ValCol.OptionsColumn.AllowFocus = false;
            ValCol.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            ValCol.OptionsColumn.ReadOnly = true;
            ValCol.Visible = true;
            ValCol.VisibleIndex = 1;
            ValCol.Width = 136;
            // 
            // ReplValCol
            // 
            ReplValCol.Caption = "Старый Ответ";
            ReplValCol.FieldName = "ReplaceValueS";
            ReplValCol.Name = "ReplValCol";
            ReplValCol.OptionsColumn.AllowEdit = false;
            ReplValCol.OptionsColumn.AllowFocus = false;
            ReplValCol.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            ReplValCol.OptionsColumn.ReadOnly = true;
            ReplValCol.Visible = true;
            ReplValCol.VisibleIndex = 2;
            ReplValCol.Width = 148;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.gridControlMarks;
            this.gridView7.Name = "gridView7";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControlMarks;
            this.gridView1.Name = "gridView1";
            // 
            // ABCMarksDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btClose;
            ClientSize = new System.Drawing.Size(422, 361);
            Controls.Add(gridControlMarks);
            Controls.Add(btClose);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ABCMarksDialog";
            ShowIcon = false;
            Text = "ABCMarksDialog";
            ((System.ComponentModel.ISupportInitialize)(gridControlMarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewMarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ResumeLayout(false);

        }
        #endregion

        bool IView.Enabled { get => base.Enabled; set => base.Enabled = value; }

        /// <summary>
        /// Subscribers added through IView are attached to the form's own Load event.
        /// </summary>
        event EventHandler IView.Load { add => this.Load += value; remove => this.Load -= value; }
    }
}
