/*
 * Modal dialog that lists stations in a DevExpress grid and returns the row the user picks. The
 * caller fills the grid with SetDataSource, can pre-focus a row by assigning SelectedRow, shows
 * the form, and reads SelectedRow back after it closes. SetDataSource must run before SelectedRow
 * is assigned, because Source casts the grid's DataSource back to a list. Double-click and Enter
 * both press the OK button, whose DialogResult closes the dialog with OK; the Close button returns
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

using RBD.Client.Domain.Certificates;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.Certificates
{
    /// <summary>
    /// Форма вывода списка ППЭ
    /// </summary>
    public class StationSelector : RbdForm, IStationSelector, IView
    {
        private PanelControl panelControl8;
        private SimpleButton okSipmleButton;
        private SimpleButton closeSimpleButton;
        private GridControl gridStations;
        private GridView gridViewStations;
        private GridColumn Choose;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn stationCodeGridColumn;
        private GridColumn stationNameGridColumn;
        private GridColumn FGovernmentCode;
        private GridView gridView1;
        private GridColumn certificateSubjectGridColumn;
        private GridColumn tokenSerialGridColumn;
        private GridColumn idGridColumn;
        private IContainer components = null;

        /// <summary>
        /// Конструктор
        /// </summary>
        public StationSelector()
        {
            InitializeComponent();
            // Shown fires after the form is first displayed, so the row focused before display is
            // scrolled into view and the grid gets keyboard focus.
            Shown += StationSelector_Shown;
        }

        void StationSelector_Shown(object sender, EventArgs e)
        {
            gridViewStations.MakeRowVisible(gridViewStations.FocusedRowHandle, true);
            gridViewStations.Focus();
        }

        /// <summary>
        /// Explicit interface members forward to the form's own Enabled property and Load event.
        /// </summary>
        bool IView.Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }

        event EventHandler IView.Load
        {
            add
            {
                Load += value;
            }
            remove
            {
                Load -= value;
            }
        }

        public StationEntity SelectedRow
        {
            // Returns null when no focused row holds a StationEntity.
            get { return gridViewStations.GetFocusedRow() as StationEntity; }
            set
            {
                // A null value or an empty ID leaves the current focus unchanged.
                if ((value != null) && (value.ID != Guid.Empty))
                {
                    // проверим наличие в списке
                    StationEntity item = Source.FirstOrDefault(x => x.ID == value.ID);
                    if (item != null)
                    {
                        // Searches from row 0 in the hidden ID column. A result of
                        // InvalidRowHandle means no change.
                        int handle = gridViewStations.LocateByValue(0, idGridColumn, value.ID);
                        if (handle != GridControl.InvalidRowHandle)
                        {
                            gridViewStations.ClearSelection();
                            gridViewStations.SelectRow(handle);
                            gridViewStations.FocusedRowHandle = handle;
                        }
                    }
                }
            }
        }

        public void SetDataSource(IEnumerable<StationEntity> data)
        {
            // Copying into a new List is what lets Source cast DataSource back to a list.
            gridStations.DataSource = new List<StationEntity>(data);
        }

        List<StationEntity> Source
        {
            get
            {
                return ((List<StationEntity>)gridStations.DataSource);
            }
        }

        private void gridViewStations_DoubleClick(object sender, EventArgs e)
        {
            // Without a focused station, a double-click does nothing.
            if (SelectedRow != null)
            {
                okSipmleButton.PerformClick();
            }
        }

        private void gridStations_KeyDown(object sender, KeyEventArgs e)
        {
            // Unlike double-click, Enter confirms even when no row is focused.
            if (e.KeyCode == Keys.Enter)
            {
                okSipmleButton.PerformClick();
            }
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
        /// The ID column is bound but left invisible. Only SelectedRow's LocateByValue lookup uses
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            panelControl8 = new PanelControl();
            okSipmleButton = new SimpleButton();
            closeSimpleButton = new SimpleButton();
            gridStations = new GridControl();
            gridViewStations = new GridView();
            Choose = new GridColumn();
            repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            stationCodeGridColumn = new GridColumn();
            stationNameGridColumn = new GridColumn();
            FGovernmentCode = new GridColumn();
            certificateSubjectGridColumn = new GridColumn();
            tokenSerialGridColumn = new GridColumn();
            idGridColumn = new GridColumn();
            gridView1 = new GridView();
            ((ISupportInitialize)panelControl8).BeginInit();
            panelControl8.SuspendLayout();
            ((ISupportInitialize)gridStations).BeginInit();
            ((ISupportInitialize)gridViewStations).BeginInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // panelControl8
            // 
            panelControl8.BorderStyle = BorderStyles.NoBorder;
            panelControl8.Controls.Add(okSipmleButton);
            panelControl8.Controls.Add(closeSimpleButton);
            panelControl8.Dock = DockStyle.Bottom;
            panelControl8.Location = new Point(0, 427);
            panelControl8.Name = "panelControl8";
            panelControl8.Size = new Size(777, 26);
            panelControl8.TabIndex = 56;
            // 
            // okSipmleButton
            // 
            okSipmleButton.DialogResult = DialogResult.OK;
            okSipmleButton.Dock = DockStyle.Right;
            okSipmleButton.Location = new Point(528, 0);
            okSipmleButton.Name = "okSipmleButton";
            okSipmleButton.Size = new Size(114, 26);
            okSipmleButton.TabIndex = 63;
            okSipmleButton.Text = "Выбрать";
            // 
            // closeSimpleButton
            // 
            closeSimpleButton.DialogResult = DialogResult.Cancel;
            closeSimpleButton.Dock = DockStyle.Right;
            closeSimpleButton.Location = new Point(642, 0);
            closeSimpleButton.Name = "closeSimpleButton";
            closeSimpleButton.Size = new Size(135, 26);
            closeSimpleButton.TabIndex = 62;
            closeSimpleButton.Text = "Закрыть";
            // 
            // gridStations
            // 
            gridStations.Dock = DockStyle.Fill;
            gridStations.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridStations.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            gridStations.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridStations.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridStations.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridStations.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridStations.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            gridStations.Location = new Point(0, 0);
            gridStations.MainView = gridViewStations;
            gridStations.Name = "gridStations";
            gridStations.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit1 });
            gridStations.Size = new Size(777, 427);
            gridStations.TabIndex = 57;
            gridStations.UseEmbeddedNavigator = true;
            gridStations.ViewCollection.AddRange(new BaseView[] { gridViewStations, gridView1 });
            gridStations.KeyDown += gridStations_KeyDown;
            // 
            // gridViewStations
            // 
            gridViewStations.Appearance.EvenRow.BackColor = Color.Gainsboro;
            gridViewStations.Appearance.EvenRow.BackColor2 = Color.White;
            gridViewStations.Appearance.EvenRow.BorderColor = Color.FromArgb(224, 224, 224);
            gridViewStations.Appearance.EvenRow.Options.UseBackColor = true;
            gridViewStations.Appearance.EvenRow.Options.UseBorderColor = true;
            gridViewStations.Appearance.OddRow.BackColor = Color.WhiteSmoke;
            gridViewStations.Appearance.OddRow.BackColor2 = Color.FromArgb(224, 224, 224);
            gridViewStations.Appearance.OddRow.Options.UseBackColor = true;
            gridViewStations.Appearance.OddRow.Options.UseBorderColor = true;
            gridViewStations.Appearance.OddRow.Options.UseImage = true;
            gridViewStations.Appearance.Row.Options.UseBackColor = true;
            gridViewStations.Appearance.Row.Options.UseBorderColor = true;
            gridViewStations.Appearance.Row.Options.UseImage = true;
            gridViewStations.Appearance.Row.Options.UseTextOptions = true;
            gridViewStations.Appearance.RowSeparator.BackColor = Color.Gray;
            gridViewStations.Appearance.RowSeparator.BackColor2 = Color.Gray;
            gridViewStations.Appearance.RowSeparator.BorderColor = Color.Black;
            gridViewStations.Appearance.RowSeparator.Options.UseBackColor = true;
            gridViewStations.Appearance.RowSeparator.Options.UseBorderColor = true;
            gridViewStations.Columns.AddRange(new GridColumn[] {
                Choose,
                stationCodeGridColumn,
                stationNameGridColumn,
                FGovernmentCode,
                certificateSubjectGridColumn,
                tokenSerialGridColumn,
                idGridColumn});
            gridViewStations.CustomizationFormBounds = new Rectangle(1064, 527, 216, 178);
            gridViewStations.DetailHeight = 390;
            gridViewStations.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridViewStations.GridControl = gridStations;
            gridViewStations.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            gridViewStations.HorzScrollVisibility = ScrollVisibility.Never;
            gridViewStations.Name = "gridViewStations";
            gridViewStations.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            gridViewStations.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            gridViewStations.OptionsBehavior.CacheValuesOnRowUpdating = CacheRowValuesMode.Disabled;
            gridViewStations.OptionsBehavior.Editable = false;
            gridViewStations.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            gridViewStations.OptionsCustomization.AllowFilter = false;
            gridViewStations.OptionsMenu.EnableFooterMenu = false;
            gridViewStations.OptionsMenu.EnableGroupPanelMenu = false;
            gridViewStations.OptionsNavigation.AutoFocusNewRow = true;
            gridViewStations.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewStations.OptionsView.AnimationType = GridAnimationType.AnimateAllContent;
            gridViewStations.OptionsView.EnableAppearanceEvenRow = true;
            gridViewStations.OptionsView.EnableAppearanceOddRow = true;
            gridViewStations.OptionsView.ShowAutoFilterRow = true;
            gridViewStations.OptionsView.ShowGroupPanel = false;
            gridViewStations.DoubleClick += gridViewStations_DoubleClick;
            // 
            // Choose
            // 
            Choose.Caption = "#";
            Choose.ColumnEdit = repositoryItemCheckEdit1;
            Choose.FieldName = "Choose";
            Choose.Name = "Choose";
            Choose.OptionsColumn.AllowSort = DefaultBoolean.False;
            Choose.SummaryItem.DisplayFormat = "{0}";
            Choose.SummaryItem.SummaryType = SummaryItemType.Sum;
            Choose.UnboundType = UnboundColumnType.Boolean;
            Choose.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.CheckStyle = (CheckStyles)(-1);
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // stationCodeGridColumn
            // 
            stationCodeGridColumn.Caption = "Код ППЭ";
            stationCodeGridColumn.FieldName = "StationCode";
            stationCodeGridColumn.FilterMode = ColumnFilterMode.DisplayText;
            stationCodeGridColumn.Name = "stationCodeGridColumn";
            stationCodeGridColumn.OptionsColumn.AllowEdit = false;
            stationCodeGridColumn.OptionsColumn.ReadOnly = true;
            stationCodeGridColumn.SummaryItem.DisplayFormat = "Кол-во работников ППЭ: {0}";
            stationCodeGridColumn.SummaryItem.FieldName = "PagerCount";
            stationCodeGridColumn.SummaryItem.SummaryType = SummaryItemType.Custom;
            stationCodeGridColumn.UnboundType = UnboundColumnType.String;
            stationCodeGridColumn.Visible = true;
            stationCodeGridColumn.VisibleIndex = 0;
            stationCodeGridColumn.Width = 69;
            // 
            // stationNameGridColumn
            // 
            stationNameGridColumn.Caption = "Наименование ППЭ";
            stationNameGridColumn.FieldName = "StationName";
            stationNameGridColumn.FilterMode = ColumnFilterMode.DisplayText;
            stationNameGridColumn.Name = "stationNameGridColumn";
            stationNameGridColumn.Visible = true;
            stationNameGridColumn.VisibleIndex = 1;
            stationNameGridColumn.Width = 382;
            // 
            // FGovernmentCode
            // 
            FGovernmentCode.AppearanceCell.Options.UseTextOptions = true;
            FGovernmentCode.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            FGovernmentCode.Caption = "Код МСУ";
            FGovernmentCode.FieldName = "GovernmentCode";
            FGovernmentCode.FilterMode = ColumnFilterMode.DisplayText;
            FGovernmentCode.Name = "FGovernmentCode";
            FGovernmentCode.Visible = true;
            FGovernmentCode.VisibleIndex = 2;
            FGovernmentCode.Width = 100;
            // 
            // certificateSubjectGridColumn
            // 
            certificateSubjectGridColumn.Caption = "Сертификат";
            certificateSubjectGridColumn.FieldName = "CertificateSubject";
            certificateSubjectGridColumn.Name = "certificateSubjectGridColumn";
            certificateSubjectGridColumn.Visible = true;
            certificateSubjectGridColumn.VisibleIndex = 3;
            certificateSubjectGridColumn.Width = 90;
            // 
            // tokenSerialGridColumn
            // 
            tokenSerialGridColumn.Caption = "Токен";
            tokenSerialGridColumn.FieldName = "TokenSerial";
            tokenSerialGridColumn.Name = "tokenSerialGridColumn";
            tokenSerialGridColumn.Visible = true;
            tokenSerialGridColumn.VisibleIndex = 4;
            tokenSerialGridColumn.Width = 115;
            // 
            // idGridColumn
            // 
            idGridColumn.Caption = "idGridColumn";
            idGridColumn.FieldName = "ID";
            idGridColumn.Name = "idGridColumn";
            // 
            // gridView1
            // 
            gridView1.GridControl = gridStations;
            gridView1.Name = "gridView1";
            // 
            // StationSelector
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(777, 453);
            Controls.Add(gridStations);
            Controls.Add(panelControl8);
            Name = "StationSelector";
            Text = "ППЭ";
            ((ISupportInitialize)panelControl8).EndInit();
            panelControl8.ResumeLayout(false);
            ((ISupportInitialize)gridStations).EndInit();
            ((ISupportInitialize)gridViewStations).EndInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
