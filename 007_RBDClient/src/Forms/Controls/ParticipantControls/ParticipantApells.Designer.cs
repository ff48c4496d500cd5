namespace RBD.Client.Forms.Controls.ParticipantControls
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using RBD.Client.Domain;
    using RBD.Client.Forms.Controls.MVP;
    using RBD.Common.Extensions;
    using RBD.Resources.Wrapper;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ParticipantApells : UserControl
    {
        IContainer components = null;

        private DevExpress.XtraGrid.GridControl gridControlApells;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewApells;
        private DevExpress.XtraGrid.Columns.GridColumn ApellType;
        private DevExpress.XtraGrid.Columns.GridColumn Exam;
        private DevExpress.XtraGrid.Columns.GridColumn CreateDate;
        private DevExpress.XtraGrid.Columns.GridColumn ApellStatus;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Columns.GridColumn InjectPC;
        private DevExpress.XtraGrid.Columns.GridColumn AppealDecisions;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;

        protected static IWrapper Resorce
        {
            get { return WinsdorContainer.GetContainer.Resolve<IWrapper>(); }
        }

        public IList<Common.Entity.ParticipantAppels> Apells
        {
            get { return gridControlApells.DataSource as IList<Common.Entity.ParticipantAppels>; }
            set { gridControlApells.DataSource = value; }
        }

        public ParticipantApells()
        {
            InitializeComponent();
            gridViewApells.Click += new EventHandler(gridViewApells_Click);
            gridViewApells.RowClick += new RowClickEventHandler(gridViewApells_RowClick);
        }

        void gridViewApells_RowClick(object sender, RowClickEventArgs e)
        {
            if (e.Clicks == 2)
            {
                OpenDetailByRowHandle(e.RowHandle);
            }
        }

        void gridViewApells_Click(object sender, EventArgs e)
        {
            Point p = PointToClient(Control.MousePosition);
            GridHitInfo info = gridViewApells.CalcHitInfo(p);
            if (info != null && info.InRowCell && info.Column != null)
            {
                if (info.Column.FieldName == "Exam")
                {
                    OpenDetailByRowHandle(info.RowHandle);
                }
            }
        }

        void OpenDetailByRowHandle(int rowHandle)
        {
            var row = gridViewApells.GetRow(rowHandle) as Common.Entity.ParticipantAppels;
            if (row != null)
            {
                ParticipantsAppelDetailPresenter presenter = new ParticipantsAppelDetailPresenter(
                    typeof(ParticipantApellsDetail), row.AppealID);
                ShowDialog(presenter.CurrentView);
            }
        }

        void ShowDialog<U>(U view) where U : UserControl
        {
            (view as UserControl)
                .CreateFormByControl("", (Icon)Resorce.Icon(), this);
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.gridControlApells = new DevExpress.XtraGrid.GridControl();
            this.gridViewApells = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ApellType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Exam = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.CreateDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ApellStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InjectPC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AppealDecisions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Columns.GridColumn gridColumnNumber = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlApells)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewApells)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.SuspendLayout();
            // 
            // Number
            // 
            gridColumnNumber.Caption = "№";
            gridColumnNumber.FieldName = "ApellNumber";
            gridColumnNumber.Name = "ApellNumber";
            gridColumnNumber.OptionsColumn.AllowEdit = false;
            gridColumnNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            gridColumnNumber.Visible = true;
            gridColumnNumber.VisibleIndex = 1;
            gridColumnNumber.Width = 77;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // gridControlApells
            // 
            this.gridControlApells.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlApells.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlApells.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlApells.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlApells.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlApells.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlApells.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlApells.Location = new System.Drawing.Point(0, 0);
            this.gridControlApells.MainView = this.gridViewApells;
            this.gridControlApells.Name = "gridControlApells";
            this.gridControlApells.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemHyperLinkEdit1,
            this.repositoryItemHyperLinkEdit2});
            this.gridControlApells.Size = new System.Drawing.Size(674, 317);
            this.gridControlApells.TabIndex = 3;
            this.gridControlApells.UseEmbeddedNavigator = true;
            this.gridControlApells.ViewCollection.AddRange(new BaseView[] {
            this.gridViewApells,
            this.gridView4});
            // 
            // gridViewApells
            // 
            this.gridViewApells.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewApells.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewApells.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewApells.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewApells.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewApells.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewApells.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewApells.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewApells.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewApells.Appearance.OddRow.Options.UseImage = true;
            this.gridViewApells.Appearance.Row.Options.UseBackColor = true;
            this.gridViewApells.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewApells.Appearance.Row.Options.UseImage = true;
            this.gridViewApells.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewApells.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewApells.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewApells.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewApells.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewApells.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewApells.Columns.AddRange(new GridColumn[] {
            gridColumnNumber,
            this.ApellType,
            this.Exam,
            this.CreateDate,
            this.ApellStatus,
            this.InjectPC,
            this.AppealDecisions});
            this.gridViewApells.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewApells.DetailHeight = 390;
            this.gridViewApells.GridControl = this.gridControlApells;
            this.gridViewApells.Name = "gridViewApells";
            this.gridViewApells.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridViewApells.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.gridViewApells.OptionsBehavior.Editable = false;
            this.gridViewApells.OptionsBehavior.EditorShowMode = (DevExpress.Utils.EditorShowMode)(DevExpress.Utils.EditorShowMode.MouseUp);
            this.gridViewApells.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewApells.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewApells.OptionsFilter.AllowFilterEditor = false;
            this.gridViewApells.OptionsMenu.EnableColumnMenu = false;
            this.gridViewApells.OptionsMenu.EnableFooterMenu = false;
            this.gridViewApells.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewApells.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewApells.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewApells.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewApells.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewApells.OptionsView.ShowDetailButtons = false;
            this.gridViewApells.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewApells.OptionsView.ShowGroupPanel = false;
            this.gridViewApells.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            // 
            // ApellType
            // 
            this.ApellType.Caption = "Тип";
            this.ApellType.FieldName = "AppealTypeValue";
            this.ApellType.Name = "ApellType";
            this.ApellType.OptionsColumn.AllowEdit = false;
            this.ApellType.OptionsColumn.AllowGroup = (DevExpress.Utils.DefaultBoolean)(DevExpress.Utils.DefaultBoolean.False);
            this.ApellType.SortMode = (DevExpress.XtraGrid.ColumnSortMode)(DevExpress.XtraGrid.ColumnSortMode.Value);
            this.ApellType.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.ApellType.Visible = true;
            this.ApellType.VisibleIndex = 0;
            this.ApellType.Width = 57;
            // 
            // Exam
            // 
            this.Exam.Caption = "Экзамен";
            this.Exam.ColumnEdit = this.repositoryItemHyperLinkEdit2;
            this.Exam.FieldName = "Exam";
            this.Exam.Name = "Exam";
            this.Exam.Visible = true;
            this.Exam.VisibleIndex = 0;
            this.Exam.Width = 87;
            // 
            // repositoryItemHyperLinkEdit2
            // 
            this.repositoryItemHyperLinkEdit2.AutoHeight = false;
            this.repositoryItemHyperLinkEdit2.Name = "repositoryItemHyperLinkEdit2";
            // 
            // CreateDate
            // 
            this.CreateDate.Caption = "Дата создания";
            this.CreateDate.FieldName = "CreateDate";
            this.CreateDate.Name = "CreateDate";
            this.CreateDate.OptionsColumn.AllowEdit = false;
            this.CreateDate.Visible = true;
            this.CreateDate.VisibleIndex = 4;
            this.CreateDate.Width = 81;
            // 
            // ApellStatus
            // 
            this.ApellStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.ApellStatus.AppearanceHeader.TextOptions.WordWrap = (DevExpress.Utils.WordWrap)(DevExpress.Utils.WordWrap.Wrap);
            this.ApellStatus.Caption = "Статус";
            this.ApellStatus.FieldName = "AppealStatusValue";
            this.ApellStatus.Name = "ApellStatus";
            this.ApellStatus.OptionsColumn.AllowEdit = false;
            this.ApellStatus.OptionsColumn.AllowFocus = false;
            this.ApellStatus.OptionsColumn.ReadOnly = true;
            this.ApellStatus.Visible = true;
            this.ApellStatus.VisibleIndex = 3;
            this.ApellStatus.Width = 140;
            // 
            // InjectPC
            // 
            this.InjectPC.Caption = "Отклонена ПК";
            this.InjectPC.FieldName = "DeclinedByCommittee";
            this.InjectPC.Name = "InjectPC";
            this.InjectPC.Visible = true;
            this.InjectPC.VisibleIndex = 5;
            this.InjectPC.Width = 87;
            // 
            // AppealDecisions
            // 
            this.AppealDecisions.Caption = "Решение КК";
            this.AppealDecisions.FieldName = "AppealDecisions";
            this.AppealDecisions.Name = "AppealDecisions";
            this.AppealDecisions.Visible = true;
            this.AppealDecisions.VisibleIndex = 6;
            this.AppealDecisions.Width = 124;
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridControlApells;
            this.gridView4.Name = "gridView4";
            // 
            // ParticipantApells
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlApells);
            this.Name = "ParticipantApells";
            this.Size = new System.Drawing.Size(674, 317);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlApells)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewApells)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
