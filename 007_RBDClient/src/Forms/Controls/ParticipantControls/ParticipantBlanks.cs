/*
 * Shows a participant's answer sheet sets as a read-only grid and opens a modal detail dialog for
 * a chosen row. The caller fills the grid through Blanks, which binds the list straight to the
 * grid control. A double-click on any row, or a single click on an Exam cell, passes the row
 * handle to OpenDetailByRowHandle. That method picks the Opus presenter or the general one by the
 * row's test type and shows it modally over this control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common.Enums;
using log4net;
using DevExpress.XtraGrid.Views.Base;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public class ParticipantBlanks : UserControl
    {
        #region Обязательно  дизайнера. Не изменяйте. B

        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private IContainer components = null;

        private GridControl gridControlBlanks;
        private GridView gridViewBlanks;
        /// <summary>
        /// Bound to ExamColumnValue and drawn with the hyperlink editor. The click handler matches
        /// that field name, so renaming one needs the other renamed too.
        /// </summary>
        private GridColumn Exam;
        private GridColumn SheetTypeColumn;
        private GridColumn barcodeColumn;
        private RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private GridColumn variantColumn;
        private GridView gridView4;

        #endregion             E

        public ParticipantBlanks()
        {
            // The handlers are attached after InitializeComponent because the view they hook is
            // created there.
            InitializeComponent();
            gridViewBlanks.Click += gridViewApells_Click;
            gridViewBlanks.RowClick += gridViewApells_RowClick;
        }

        private void gridViewApells_RowClick(object sender, RowClickEventArgs e)
        {
            // Only a double-click opens the detail here; single clicks open it only through the
            // Click handler's Exam check.
            if (e.Clicks == 2)
            {
                OpenDetailByRowHandle(e.RowHandle);
            }
        }

        private void gridViewApells_Click(object sender, EventArgs e)
        {
            // The grid is docked to fill this control from its origin, so this control's client
            // coordinates are also valid for the grid's hit test.
            var pos = PointToClient(Control.MousePosition);
            var hitInfo = gridViewBlanks.CalcHitInfo(pos);
            if ((hitInfo != null && hitInfo.InRowCell) && hitInfo.Column != null)
            {
                if( hitInfo.Column.FieldName == "ExamColumnValue" )
                {
                    OpenDetailByRowHandle(hitInfo.RowHandle);
                }
            }
        }

        private void OpenDetailByRowHandle(int rowHandle)
        {
            // The as cast yields null when no SheetComlpectEntity stands behind the handle, and
            // then no dialog opens.
            var blank = (gridViewBlanks.GetRow(rowHandle) as SheetComlpectEntity);
            if (blank != null)
            {
                // Opus rows get their own presenter and dialog, and every other test type uses the
                // general ones. Both are keyed by complect ID and sheet type.
                if(blank.TestTypeCode == TestTypeCode.Opus)
                {
                    var reseource = new BlanksComplectOpusPresenter(typeof (BlanksComplectOpusDialog),
                        blank.ComplectID, blank.SheetType);
                    reseource.ShowDialog(this);
                }
                else
                {
                    var reseource = new BlanksComplectPresenter(typeof(BlanksComplectDialog),
                        blank.ComplectID, blank.SheetType);
                    reseource.ShowDialog(this);
                }
            }
        }

        public IList<SheetComlpectEntity> Blanks
        {
            // Returns null if the data source was set to something other than an
            // IList<SheetComlpectEntity>.
            get { return gridControlBlanks.DataSource as IList<SheetComlpectEntity>; }
            set { gridControlBlanks.DataSource = value; }
        }

        #region Обязательно  дизайнера. Не изменяйте. B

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
            this.gridControlBlanks = new DevExpress.XtraGrid.GridControl();
            this.gridViewBlanks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Exam = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.SheetTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barcodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.variantColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBlanks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBlanks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlBlanks
            // 
            this.gridControlBlanks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlBlanks.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlBlanks.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlBlanks.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlBlanks.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlBlanks.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlBlanks.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlBlanks.Location = new System.Drawing.Point(0, 0);
            this.gridControlBlanks.MainView = this.gridViewBlanks;
            this.gridControlBlanks.Name = "gridControlBlanks";
            this.gridControlBlanks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit1});
            this.gridControlBlanks.Size = new System.Drawing.Size(555, 227);
            this.gridControlBlanks.TabIndex = 4;
            this.gridControlBlanks.UseEmbeddedNavigator = true;
            this.gridControlBlanks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBlanks,
            this.gridView4});
            // 
            // gridViewBlanks
            // 
            this.gridViewBlanks.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewBlanks.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewBlanks.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewBlanks.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewBlanks.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewBlanks.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewBlanks.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewBlanks.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewBlanks.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewBlanks.Appearance.OddRow.Options.UseImage = true;
            this.gridViewBlanks.Appearance.Row.Options.UseBackColor = true;
            this.gridViewBlanks.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewBlanks.Appearance.Row.Options.UseImage = true;
            this.gridViewBlanks.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewBlanks.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewBlanks.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewBlanks.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewBlanks.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewBlanks.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewBlanks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Exam,
            this.SheetTypeColumn,
            this.barcodeColumn,
            this.variantColumn});
            this.gridViewBlanks.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewBlanks.DetailHeight = 390;
            this.gridViewBlanks.GridControl = this.gridControlBlanks;
            this.gridViewBlanks.Name = "gridViewBlanks";
            this.gridViewBlanks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBlanks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBlanks.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewBlanks.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewBlanks.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewBlanks.OptionsFilter.AllowFilterEditor = false;
            this.gridViewBlanks.OptionsMenu.EnableColumnMenu = false;
            this.gridViewBlanks.OptionsMenu.EnableFooterMenu = false;
            this.gridViewBlanks.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewBlanks.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewBlanks.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewBlanks.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewBlanks.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewBlanks.OptionsView.ShowDetailButtons = false;
            this.gridViewBlanks.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewBlanks.OptionsView.ShowGroupPanel = false;
            this.gridViewBlanks.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            // 
            // Exam
            // 
            this.Exam.Caption = "Экзамен";
            this.Exam.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.Exam.FieldName = "ExamColumnValue";
            this.Exam.Name = "Exam";
            this.Exam.OptionsColumn.AllowEdit = false;
            this.Exam.OptionsColumn.AllowFocus = false;
            this.Exam.OptionsColumn.ReadOnly = true;
            this.Exam.Visible = true;
            this.Exam.VisibleIndex = 0;
            this.Exam.Width = 87;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // SheetTypeColumn
            // 
            this.SheetTypeColumn.Caption = "Тип бланка";
            this.SheetTypeColumn.FieldName = "SheetTypeString";
            this.SheetTypeColumn.Name = "SheetTypeColumn";
            this.SheetTypeColumn.OptionsColumn.AllowEdit = false;
            this.SheetTypeColumn.OptionsColumn.AllowFocus = false;
            this.SheetTypeColumn.OptionsColumn.ReadOnly = true;
            this.SheetTypeColumn.Visible = true;
            this.SheetTypeColumn.VisibleIndex = 1;
            this.SheetTypeColumn.Width = 81;
            // 
            // barcodeColumn
            // 
            this.barcodeColumn.Caption = "Штрих код";
            this.barcodeColumn.FieldName = "Barcode";
            this.barcodeColumn.Name = "barcodeColumn";
            this.barcodeColumn.OptionsColumn.AllowEdit = false;
            this.barcodeColumn.OptionsColumn.AllowFocus = false;
            this.barcodeColumn.OptionsColumn.ReadOnly = true;
            this.barcodeColumn.Visible = true;
            this.barcodeColumn.VisibleIndex = 2;
            // 
            // variantColumn
            // 
            this.variantColumn.Caption = "Номер варианта / темы (текста)";
            this.variantColumn.FieldName = "VariantCode";
            this.variantColumn.Name = "variantColumn";
            this.variantColumn.OptionsColumn.AllowEdit = false;
            this.variantColumn.OptionsColumn.AllowFocus = false;
            this.variantColumn.OptionsColumn.ReadOnly = true;
            this.variantColumn.Visible = true;
            this.variantColumn.VisibleIndex = 3;
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridControlBlanks;
            this.gridView4.Name = "gridView4";
            // 
            // ParticipantBlanks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlBlanks);
            this.Name = "ParticipantBlanks";
            this.Size = new System.Drawing.Size(555, 227);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBlanks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBlanks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion E
    }
}
