/*
 * Lists appeals in a paged grid in the upper half of a split panel, and hosts a detail control in
 * the lower half, which is set from outside through SetDetailControl. The grid is handed to the
 * pager base in the constructor. The selected grid row is exposed as a ParticipantAppealMain,
 * falling back to NullObject.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls
{
    ///<summary>
    /// Панель просмотра апелляций
    ///</summary>
    [ReceivesEvent(Type = typeof(EntityChangeEventArgs<ParticipantAppealMain>), Handler = "EntityChangeHandler")]
    [ReceivesEvent(Type = typeof(FilterChangeEventArgs), Handler = "ApplyFilter")]
    public class ParticipantsAppealControl : UserControlBasePager, IParticipantApells
    {
        private SplitContainer splitContainer1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn CodeOy;
        private DevExpress.XtraGrid.Columns.GridColumn CodePPE;
        private DevExpress.XtraGrid.Columns.GridColumn Fio;
        private DevExpress.XtraGrid.Columns.GridColumn AppealTypeName;
        private DevExpress.XtraGrid.Columns.GridColumn CreateDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraEditors.PanelControl appealDetailContainer;
        private DevExpress.XtraGrid.Columns.GridColumn AppealConditionName;
        private DevExpress.XtraGrid.Columns.GridColumn Document;
        private System.ComponentModel.IContainer components = null;

        public ParticipantsAppealControl()
        {
            // InitializeComponent must run first so that gridControl1 exists when SetupControls
            // receives it.
            InitializeComponent();
            SetupControls(gridControl1);
        }

        ///<summary>
        /// Инициализация событий
        ///</summary>
        public override void SubscribeToEvents()
        {
            // Base subscriptions come first; then the toolbar gets the search handler and an empty
            // column-selector group.
            base.SubscribeToEvents();
            Toolbar.SetAction(ContentToolbarActions.Search, ToolbarSearch);
            Toolbar.AddGroupAction(ContentToolbarActions.ColumnSelector, string.Empty, null);
            
        }

        ///<summary>
        /// Текущая строка из списка дел 
        ///</summary>
        public ParticipantAppealMain SelectedRow
        {
            get
            {
                // A selection that is absent or of another type gives NullObject, so callers need
                // no null check.
                return (SelectedObject as ParticipantAppealMain) ?? ParticipantAppealMain.NullObject;
            }
        }

        public void SetDetailControl(Control control)
        {
            // Clearing first keeps exactly one detail control in the container.
            appealDetailContainer.Controls.Clear();
            appealDetailContainer.Controls.Add(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bottom panel is fixed, so resizing the control changes only the grid height. The
        /// grid is read-only with filtering turned off, and it shows a footer whose Fio column
        /// summary is a custom one formatted as a count of appeals.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CodeOy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CodePPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Fio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Document = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AppealTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreateDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AppealConditionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.appealDetailContainer = new DevExpress.XtraEditors.PanelControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appealDetailContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.gridControl1);
            this.splitContainer1.Panel2.Controls.Add(this.appealDetailContainer);
            this.splitContainer1.Size = new System.Drawing.Size(900, 507);
            this.splitContainer1.SplitterDistance = 201;
            this.splitContainer1.TabIndex = 1;
            // 
            // gridControl1
            // 
            this.gridControl1.AllowRestoreSelectionAndFocusedRow = DevExpress.Utils.DefaultBoolean.False;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView2;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5});
            this.gridControl1.Size = new System.Drawing.Size(900, 201);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2,
            this.gridView1});
            // 
            // gridView2
            // 
            this.gridView2.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridView2.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridView2.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridView2.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView2.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridView2.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridView2.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView2.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.OddRow.Options.UseImage = true;
            this.gridView2.Appearance.Row.Options.UseBackColor = true;
            this.gridView2.Appearance.Row.Options.UseBorderColor = true;
            this.gridView2.Appearance.Row.Options.UseImage = true;
            this.gridView2.Appearance.Row.Options.UseTextOptions = true;
            this.gridView2.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridView2.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridView2.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView2.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CodeOy,
            this.CodePPE,
            this.Fio,
            this.Document,
            this.AppealTypeName,
            this.CreateDate,
            this.AppealConditionName});
            this.gridView2.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridView2.DetailHeight = 390;
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridView2.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView2.OptionsFilter.AllowFilterEditor = false;
            this.gridView2.OptionsFilter.AllowMRUFilterList = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.NeverAnimate;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.ShowFooter = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // CodeOy
            // 
            this.CodeOy.Caption = "Код ОО";
            this.CodeOy.FieldName = "SchoolCode";
            this.CodeOy.Name = "CodeOy";
            this.CodeOy.Visible = true;
            this.CodeOy.VisibleIndex = 0;
            // 
            // CodePPE
            // 
            this.CodePPE.Caption = "Код ППЭ";
            this.CodePPE.FieldName = "StationCode";
            this.CodePPE.Name = "CodePPE";
            this.CodePPE.Visible = true;
            this.CodePPE.VisibleIndex = 1;
            // 
            // Fio
            // 
            this.Fio.Caption = "ФИО";
            this.Fio.FieldName = "Fio";
            this.Fio.Name = "Fio";
            this.Fio.SummaryItem.DisplayFormat = "Кол-во апелляций: {0}";
            this.Fio.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.Fio.SummaryItem.FieldName = "PagerCount";
            this.Fio.SummaryItem.Tag = 1;
            this.Fio.Visible = true;
            this.Fio.VisibleIndex = 2;
            this.Fio.Width = 160;
            // 
            // Document
            // 
            this.Document.Caption = "Документ";
            this.Document.FieldName = "Document";
            this.Document.Name = "Document";
            this.Document.Visible = true;
            this.Document.VisibleIndex = 3;
            this.Document.Width = 138;
            // 
            // AppealTypeName
            // 
            this.AppealTypeName.Caption = "Тип апелляции";
            this.AppealTypeName.FieldName = "AppealTypeName";
            this.AppealTypeName.Name = "AppealTypeName";
            this.AppealTypeName.Visible = true;
            this.AppealTypeName.VisibleIndex = 4;
            this.AppealTypeName.Width = 87;
            // 
            // CreateDate
            // 
            this.CreateDate.Caption = "Создана";
            this.CreateDate.FieldName = "CreateTime";
            this.CreateDate.Name = "CreateDate";
            this.CreateDate.Visible = true;
            this.CreateDate.VisibleIndex = 5;
            this.CreateDate.Width = 90;
            // 
            // AppealConditionName
            // 
            this.AppealConditionName.Caption = "Статус";
            this.AppealConditionName.FieldName = "AppealConditionName";
            this.AppealConditionName.Name = "AppealConditionName";
            this.AppealConditionName.Visible = true;
            this.AppealConditionName.VisibleIndex = 6;
            this.AppealConditionName.Width = 253;
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // appealDetailContainer
            // 
            this.appealDetailContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.appealDetailContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appealDetailContainer.Location = new System.Drawing.Point(0, 0);
            this.appealDetailContainer.Name = "appealDetailContainer";
            this.appealDetailContainer.Size = new System.Drawing.Size(900, 302);
            this.appealDetailContainer.TabIndex = 3;
            // 
            // gridView3
            // 
            this.gridView3.Name = "gridView3";
            // 
            // ParticipantsAppealControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new System.Drawing.Size(900, 0);
            this.Name = "ParticipantsAppealControl";
            this.Size = new System.Drawing.Size(900, 507);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appealDetailContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
