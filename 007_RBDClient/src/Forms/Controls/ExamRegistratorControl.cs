/*
 * A DevExpress user control where an operator filters exam participants and registers the chosen
 * ones for an exam. It does no data work itself: the Show, Register and Cancel buttons raise
 * OnFind, OnRegistry and OnCancelLastAction for an outside handler. That handler reads the filter
 * state through the IExamRegistrator properties and pushes results back through Rebuild and
 * SetStatusGrid. Changing the exam date empties the grid. Find and Register raise nothing until an
 * exam is selected.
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
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.Planning.FilterControls;
using RBD.Client.Forms.Controls.Planning.FilterControls.MVP;
using RBD.Client.Forms.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using TORNETOR.Client;
using TORNETOR.Client.Dto;
using RBD.Resources;
using PerpetuumSoft.Reporting.Export.Excel;

namespace RBD.Client.Forms.Controls
{
    public class ExamRegistratorControl : UserControlSbor, IExamRegistrator
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraGrid.GridControl gridParticipants;
        private DevExpress.XtraGrid.Views.Grid.GridView viewParticipants;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.SimpleButton bt_selectSet;
        private DevExpress.XtraEditors.SimpleButton bt_selectClear;
        private DevExpress.XtraEditors.SimpleButton bt_registry;
        private DevExpress.XtraEditors.SimpleButton bt_Cancel;
        private DevExpress.XtraGrid.Columns.GridColumn Choose;
        private DevExpress.XtraGrid.Columns.GridColumn SchoolCode;
        private DevExpress.XtraGrid.Columns.GridColumn FIO;
        private DevExpress.XtraGrid.Columns.GridColumn pClass;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentSeries;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentNumber;
        private DevExpress.XtraGrid.Columns.GridColumn ExamSuccessfully;
        private DevExpress.XtraGrid.Columns.GridColumn Mark;
        private DevExpress.XtraGrid.Columns.GridColumn Registry;
        private DevExpress.XtraEditors.CheckEdit cb_Minimal;
        private DevExpress.XtraEditors.CheckEdit cb_RegistryNotSuccess;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private RBD.Client.Forms.Controls.Planning.FilterControls.PPEControl ppeFilterControl;
        private DevExpress.XtraEditors.SimpleButton bt_find;
        private RBD.Client.Forms.Controls.Planning.FilterControls.ExamsControl examsFilterControl;
        private DevExpress.XtraEditors.SimpleButton checkButton3;
        private DevExpress.XtraEditors.RadioGroup cb_RussMathMinimal;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit cb_annul;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_ParticipiantCategory;
        private System.Windows.Forms.Label categorylabel;
        private System.ComponentModel.IContainer components = null;

        public ExamRegistratorControl()
        {
            InitializeComponent();
            // Dropping the data source on a date change means rows loaded for the previous date
            // cannot stay on screen or be selected for the new one.
            examsFilterControl.OnExamDateChanged += (o, e) => gridParticipants.DataSource = null;
        }

        /// <summary>
        /// AllowUpdate and LockExamDate both write bt_registry.Enabled, so whichever is set last
        /// decides; LockExamDate = true disables the button.
        /// </summary>
        public virtual bool AllowUpdate
        {
            get { return bt_registry.Enabled; }
            set { bt_registry.Enabled = value; }
        }

        public IFilterExamsControl ExamFilter
        {
            get { return examsFilterControl; }
        }

        public IFilterPPEControl PPEFilterControls
        {
            get { return ppeFilterControl; }
        }

        #region Implementation of IExamRegistrator

        public void Rebuild(RbdBinding<ExamRegistryEntity> participants)
        {
            gridParticipants.DataSource = participants;
        }

        /// <summary>
        /// bt_Cancel starts disabled in InitializeComponent, so cancelling is unavailable until a
        /// caller sets this to true.
        /// </summary>
        public bool EnableCancelButton
        {
            set { bt_Cancel.Enabled = value; }
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            // The extra toolbar actions exist only when Key.IsValnoren holds.
            if (Key.IsValnoren)
            {
                Toolbar.AddGroupAction(ContentToolbarActions.ParticipantRegistry, "Регистрация на экзамен", (o, e) => Messages.CallOpenParticipantsRegister());
                Toolbar.AddGroupAction(ContentToolbarActions.ParticipantsDoubles, "Дубликаты участников", (o, e) => Messages.CallOpenParticipantsDoubles());
                Toolbar.AddGroupAction(ContentToolbarActions.ReregisterCheck, "Проверка повторных регистраций", (o, e) => Messages.CallOpenParticipantsReregisterCheck());

            }
        }

        /// <summary>
        /// For each row the view currently holds, this sets Choose and Registry by whether the
        /// row's participant Guid is in participantAppointed. For example, a Guid in the array
        /// gives Choose = true and Registry = "ДА"; otherwise false and "НЕТ". The array must not
        /// be null, because LINQ Contains throws on a null source.
        /// </summary>
        public void SetStatusGrid(Guid[] participantAppointed)
        {
            for (int i = 0; i < viewParticipants.RowCount; i++)
            {
                var participant = viewParticipants.GetRow(i) as ExamRegistryEntity;
                if (participant != null)
                {
                    // Columns are looked up by the strings "Choose" and "Registry", which match
                    // the FieldName values set in InitializeComponent; renaming those fields
                    // breaks this lookup.
                    viewParticipants.SetRowCellValue(i, viewParticipants.Columns["Choose"],participantAppointed.Contains(participant.Participant));
                    viewParticipants.SetRowCellValue(i, viewParticipants.Columns["Registry"],participantAppointed.Contains(participant.Participant) ? "ДА" : "НЕТ");
                }
            }
            gridParticipants.Refresh();
        }

        public bool MinimalMark
        {
            get { return cb_Minimal.Checked; }
        }

        public bool RussianMathMinimalMark
        {
            // Index 0 maps to false and any other index maps to true, including -1 when nothing is
            // selected. The designer default and the Clear button both leave index 1, which gives
            // true.
            get { return cb_RussMathMinimal.SelectedIndex == 0 ? false : true; }
        }

        public bool RegistryNotSucess
        {
            get { return cb_RegistryNotSuccess.Checked; }
        }

        public bool AnnulResult
        {
            get { return cb_annul.Checked; }
        }

        public List<ExamRegistryEntity> ParticipantSelected
        {
            get { return viewParticipants.GridGetCheck<ExamRegistryEntity>(); }
        }

        #endregion

        /// <summary>
        /// These events are raised only from the button handlers below, and only when a subscriber
        /// exists.
        /// </summary>
        public event EventHandler OnFind;
        public event EventHandler OnRegistry;
        public event EventHandler OnCancelLastAction;

        public List<INameEntity<int>> ParticipiantCategories
        {
            set { LookupExtensions.Bind(cb_ParticipiantCategory, value); }

        }

        public List<int> ParticipiantCategorySelected
        {
            get {
                // The string form of the checked values is treated as a comma-separated list. For
                // example, "3, 5" splits to "3" and " 5" and is trimmed to [3, 5]. No checked
                // items gives an empty list, and a non-numeric piece makes int.Parse throw
                // FormatException.
                List<string>MathList =cb_ParticipiantCategory.Properties.GetCheckedItems().ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                return MathList.Select(x => int.Parse(x.Trim())).ToList();
            }
        }

        public bool LockExamDate
        {
            set { bt_registry.Enabled = !value; }
        }

        private void bt_find_Click(object sender, EventArgs e)
        {
            // Without a selected exam the user only gets a message and no subscriber is called;
            // bt_registry_Click applies the same guard before OnRegistry.
            if (ExamFilter.ExamSelected == null)
            {
                XtraMessageBox.Show(this, "Экзамен не выбран");
                return;
            }

            if (OnFind != null)
                OnFind(sender, e);
        }

        private void bt_registry_Click(object sender, EventArgs e)
        {
            if (ExamFilter.ExamSelected == null)
            {
                XtraMessageBox.Show(this, "Экзамен не выбран");
                return;
            }

            if (OnRegistry != null)
                OnRegistry(sender, e);
        }

        private void bt_selectClear_Click(object sender, EventArgs e)
        {
            viewParticipants.GridCheckChange<ExamRegistryEntity>(false);
        }

        private void bt_selectSet_Click(object sender, EventArgs e)
        {
            viewParticipants.GridCheckChange<ExamRegistryEntity>(true);
        }

        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            if (OnCancelLastAction != null)
                OnCancelLastAction(sender, e);
        }

        /// <summary>
        /// The colour checks run in a fixed order of precedence. ProcessCondition &gt;= 100 (lime
        /// green) wins over a Below mark (red), which wins over IsRegistry &gt; 0 (green). For
        /// example, a row with ProcessCondition 100 and a Below mark is drawn lime green. Rows
        /// matching none of these keep the even/odd row appearance. Setting BackColor2 as well
        /// gives a flat fill instead of a gradient.
        /// </summary>
        private void viewParticipants_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            ExamRegistryEntity row = viewParticipants.GetRow(e.RowHandle) as ExamRegistryEntity;
            if (row != null)
            {
                if (row.ProcessCondition >= 100)
                {
                    e.Appearance.BackColor = Color.LimeGreen;
                    e.Appearance.BackColor2 = Color.LimeGreen;
                }
                else if (row.MarkType == Marks.Below)
                {
                    e.Appearance.BackColor = Color.Red;
                    e.Appearance.BackColor2 = Color.Red;
                }
                else if (row.IsRegistry > 0)
                {
                    e.Appearance.BackColor = Color.Green;
                    e.Appearance.BackColor2 = Color.Green;
                }
            }
        }

		/// <summary>
		/// Puts every filter back to its designer state: both filter controls cleared, the annul
		/// and not-passed boxes unchecked, cb_Minimal checked, and the radio group on index 1 (the
		/// item whose value is false). The grid contents are left as they are.
		/// </summary>
		private void checkButton3_Click(object sender, EventArgs e)
		{
            examsFilterControl.ClearFilter();
            ppeFilterControl.ClearFilter();

            cb_annul.Checked = cb_RegistryNotSuccess.Checked = false;
            cb_Minimal.Checked = true;
            cb_RussMathMinimal.SelectedIndex = 1;		}


        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ReportingService.ExportGrDtoBaseExcel(gridParticipants, "Регистрация на экзамен");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from three stacked areas. The filter area is docked at the top: the
        /// PPE filter, the checkboxes, and the exam filter with the Show and Clear buttons. The
        /// participant grid fills the middle, and the button bar is docked at the bottom. Every
        /// grid column except Choose has editing turned off, so Choose is the only cell a user can
        /// change. The order of the cb_RussMathMinimal items decides what RussianMathMinimalMark
        /// returns.
        /// </summary>
        private void InitializeComponent()
        {
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            panelControl4 = new DevExpress.XtraEditors.PanelControl();
            gridParticipants = new DevExpress.XtraGrid.GridControl();
            viewParticipants = new DevExpress.XtraGrid.Views.Grid.GridView();
            Choose = new DevExpress.XtraGrid.Columns.GridColumn();
            SchoolCode = new DevExpress.XtraGrid.Columns.GridColumn();
            FIO = new DevExpress.XtraGrid.Columns.GridColumn();
            pClass = new DevExpress.XtraGrid.Columns.GridColumn();
            DocumentSeries = new DevExpress.XtraGrid.Columns.GridColumn();
            DocumentNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            ExamSuccessfully = new DevExpress.XtraGrid.Columns.GridColumn();
            Mark = new DevExpress.XtraGrid.Columns.GridColumn();
            Registry = new DevExpress.XtraGrid.Columns.GridColumn();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            panelControl8 = new DevExpress.XtraEditors.PanelControl();
            linkLabel2 = new System.Windows.Forms.LinkLabel();
            bt_registry = new DevExpress.XtraEditors.SimpleButton();
            bt_Cancel = new DevExpress.XtraEditors.SimpleButton();
            bt_selectSet = new DevExpress.XtraEditors.SimpleButton();
            bt_selectClear = new DevExpress.XtraEditors.SimpleButton();
            panelControl3 = new DevExpress.XtraEditors.PanelControl();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            cb_ParticipiantCategory = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            categorylabel = new System.Windows.Forms.Label();
            cb_annul = new DevExpress.XtraEditors.CheckEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            cb_RussMathMinimal = new DevExpress.XtraEditors.RadioGroup();
            ppeFilterControl = new RBD.Client.Forms.Controls.Planning.FilterControls.PPEControl();
            cb_Minimal = new DevExpress.XtraEditors.CheckEdit();
            cb_RegistryNotSuccess = new DevExpress.XtraEditors.CheckEdit();
            panelControl5 = new DevExpress.XtraEditors.PanelControl();
            checkButton3 = new DevExpress.XtraEditors.SimpleButton();
            bt_find = new DevExpress.XtraEditors.SimpleButton();
            examsFilterControl = new RBD.Client.Forms.Controls.Planning.FilterControls.ExamsControl();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl4)).BeginInit();
            panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl8)).BeginInit();
            panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl3)).BeginInit();
            panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cb_ParticipiantCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_annul.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_RussMathMinimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Minimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cb_RegistryNotSuccess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl5)).BeginInit();
            panelControl5.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(panelControl2);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(0, 0);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(744, 516);
            panelControl1.TabIndex = 40;
            // 
            // panelControl2
            // 
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(panelControl4);
            panelControl2.Controls.Add(panelControl8);
            panelControl2.Controls.Add(panelControl3);
            panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl2.Location = new System.Drawing.Point(0, 0);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(744, 516);
            panelControl2.TabIndex = 52;
            // 
            // panelControl4
            // 
            panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl4.Controls.Add(gridParticipants);
            panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl4.Location = new System.Drawing.Point(0, 287);
            panelControl4.Name = "panelControl4";
            panelControl4.Size = new System.Drawing.Size(744, 203);
            panelControl4.TabIndex = 56;
            // 
            // gridParticipants
            // 
            gridParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
            gridParticipants.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridParticipants.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            gridParticipants.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridParticipants.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridParticipants.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridParticipants.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridParticipants.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            gridParticipants.Location = new System.Drawing.Point(0, 0);
            gridParticipants.MainView = viewParticipants;
            gridParticipants.Name = "gridParticipants";
            gridParticipants.Size = new System.Drawing.Size(744, 203);
            gridParticipants.TabIndex = 1;
            gridParticipants.UseEmbeddedNavigator = true;
            gridParticipants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            viewParticipants,
            gridView1});
            // 
            // viewParticipants
            // 
            viewParticipants.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            viewParticipants.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            viewParticipants.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            viewParticipants.Appearance.EvenRow.Options.UseBackColor = true;
            viewParticipants.Appearance.EvenRow.Options.UseBorderColor = true;
            viewParticipants.Appearance.HeaderPanel.Options.UseTextOptions = true;
            viewParticipants.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            viewParticipants.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            viewParticipants.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            viewParticipants.Appearance.OddRow.Options.UseBackColor = true;
            viewParticipants.Appearance.OddRow.Options.UseBorderColor = true;
            viewParticipants.Appearance.OddRow.Options.UseImage = true;
            viewParticipants.Appearance.Row.Options.UseBackColor = true;
            viewParticipants.Appearance.Row.Options.UseBorderColor = true;
            viewParticipants.Appearance.Row.Options.UseImage = true;
            viewParticipants.Appearance.Row.Options.UseTextOptions = true;
            viewParticipants.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            viewParticipants.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            viewParticipants.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            viewParticipants.Appearance.RowSeparator.Options.UseBackColor = true;
            viewParticipants.Appearance.RowSeparator.Options.UseBorderColor = true;
            viewParticipants.ColumnPanelRowHeight = 33;
            viewParticipants.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            Choose,
            SchoolCode,
            FIO,
            pClass,
            DocumentSeries,
            DocumentNumber,
            ExamSuccessfully,
            Mark,
            Registry});
            viewParticipants.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            viewParticipants.DetailHeight = 390;
            viewParticipants.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            viewParticipants.GridControl = gridParticipants;
            viewParticipants.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            viewParticipants.Name = "viewParticipants";
            viewParticipants.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            viewParticipants.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            viewParticipants.OptionsBehavior.AutoSelectAllInEditor = false;
            viewParticipants.OptionsBehavior.AutoUpdateTotalSummary = false;
            viewParticipants.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            viewParticipants.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            viewParticipants.OptionsMenu.EnableFooterMenu = false;
            viewParticipants.OptionsNavigation.AutoFocusNewRow = true;
            viewParticipants.OptionsSelection.EnableAppearanceFocusedCell = false;
            viewParticipants.OptionsView.AutoCalcPreviewLineCount = true;
            viewParticipants.OptionsView.EnableAppearanceEvenRow = true;
            viewParticipants.OptionsView.EnableAppearanceOddRow = true;
            viewParticipants.OptionsView.ShowGroupPanel = false;
            viewParticipants.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(viewParticipants_CustomDrawCell);
            // 
            // Choose
            // 
            Choose.AppearanceCell.Options.UseTextOptions = true;
            Choose.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            Choose.Caption = "#";
            Choose.FieldName = "Choose";
            Choose.Name = "Choose";
            Choose.Visible = true;
            Choose.VisibleIndex = 0;
            Choose.Width = 30;
            // 
            // SchoolCode
            // 
            SchoolCode.AppearanceCell.Options.UseTextOptions = true;
            SchoolCode.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            SchoolCode.Caption = "Код ОО";
            SchoolCode.FieldName = "SchoolCode";
            SchoolCode.Name = "SchoolCode";
            SchoolCode.OptionsColumn.AllowEdit = false;
            SchoolCode.Visible = true;
            SchoolCode.VisibleIndex = 1;
            // 
            // FIO
            // 
            FIO.AppearanceCell.Options.UseTextOptions = true;
            FIO.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            FIO.Caption = "ФИО";
            FIO.FieldName = "FIO";
            FIO.Name = "FIO";
            FIO.OptionsColumn.AllowEdit = false;
            FIO.Visible = true;
            FIO.VisibleIndex = 2;
            FIO.Width = 150;
            // 
            // pClass
            // 
            pClass.AppearanceCell.Options.UseTextOptions = true;
            pClass.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            pClass.Caption = "Класс";
            pClass.FieldName = "pClass";
            pClass.Name = "pClass";
            pClass.OptionsColumn.AllowEdit = false;
            pClass.Visible = true;
            pClass.VisibleIndex = 3;
            pClass.Width = 39;
            // 
            // DocumentSeries
            // 
            DocumentSeries.AppearanceCell.Options.UseTextOptions = true;
            DocumentSeries.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            DocumentSeries.Caption = "Серия документа";
            DocumentSeries.FieldName = "DocumentSeries";
            DocumentSeries.Name = "DocumentSeries";
            DocumentSeries.OptionsColumn.AllowEdit = false;
            DocumentSeries.Visible = true;
            DocumentSeries.VisibleIndex = 4;
            // 
            // DocumentNumber
            // 
            DocumentNumber.AppearanceCell.Options.UseTextOptions = true;
            DocumentNumber.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            DocumentNumber.Caption = "Номер документа";
            DocumentNumber.FieldName = "DocumentNumber";
            DocumentNumber.Name = "DocumentNumber";
            DocumentNumber.OptionsColumn.AllowEdit = false;
            DocumentNumber.Visible = true;
            DocumentNumber.VisibleIndex = 5;
            // 
            // ExamSuccessfully
            // 
            ExamSuccessfully.AppearanceCell.Options.UseTextOptions = true;
            ExamSuccessfully.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            ExamSuccessfully.Caption = "Сдавал экзамен";
            ExamSuccessfully.FieldName = "ExamSuccessfully";
            ExamSuccessfully.Name = "ExamSuccessfully";
            ExamSuccessfully.OptionsColumn.AllowEdit = false;
            ExamSuccessfully.Visible = true;
            ExamSuccessfully.VisibleIndex = 6;
            // 
            // Mark
            // 
            Mark.AppearanceCell.Options.UseTextOptions = true;
            Mark.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            Mark.Caption = "Результат по предмету";
            Mark.FieldName = "Mark";
            Mark.Name = "Mark";
            Mark.OptionsColumn.AllowEdit = false;
            Mark.Visible = true;
            Mark.VisibleIndex = 7;
            // 
            // Registry
            // 
            Registry.AppearanceCell.Options.UseTextOptions = true;
            Registry.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            Registry.Caption = "Зарегистрирован";
            Registry.FieldName = "Registry";
            Registry.Name = "Registry";
            Registry.OptionsColumn.AllowEdit = false;
            Registry.Visible = true;
            Registry.VisibleIndex = 8;
            // 
            // gridView1
            // 
            gridView1.GridControl = gridParticipants;
            gridView1.Name = "gridView1";
            // 
            // panelControl8
            // 
            panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl8.Controls.Add(linkLabel2);
            panelControl8.Controls.Add(bt_registry);
            panelControl8.Controls.Add(bt_Cancel);
            panelControl8.Controls.Add(bt_selectSet);
            panelControl8.Controls.Add(bt_selectClear);
            panelControl8.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl8.Location = new System.Drawing.Point(0, 490);
            panelControl8.Name = "panelControl8";
            panelControl8.Size = new System.Drawing.Size(744, 26);
            panelControl8.TabIndex = 55;
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            linkLabel2.Location = new System.Drawing.Point(236, 0);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new System.Drawing.Size(20, 13);
            linkLabel2.TabIndex = 64;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "xls";
            linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabel2_LinkClicked);
            // 
            // bt_registry
            // 
            bt_registry.Dock = System.Windows.Forms.DockStyle.Right;
            bt_registry.Location = new System.Drawing.Point(379, 0);
            bt_registry.Name = "bt_registry";
            bt_registry.Size = new System.Drawing.Size(164, 26);
            bt_registry.TabIndex = 63;
            bt_registry.Text = "Зарегистрировать на экзамен";
            bt_registry.Click += new System.EventHandler(bt_registry_Click);
            // 
            // bt_Cancel
            // 
            bt_Cancel.Dock = System.Windows.Forms.DockStyle.Right;
            bt_Cancel.Enabled = false;
            bt_Cancel.Location = new System.Drawing.Point(543, 0);
            bt_Cancel.Name = "bt_Cancel";
            bt_Cancel.Size = new System.Drawing.Size(201, 26);
            bt_Cancel.TabIndex = 62;
            bt_Cancel.Text = "Отменить последнюю операцию";
            bt_Cancel.Click += new System.EventHandler(bt_Cancel_Click);
            // 
            // bt_selectSet
            // 
            bt_selectSet.Dock = System.Windows.Forms.DockStyle.Left;
            bt_selectSet.Location = new System.Drawing.Point(118, 0);
            bt_selectSet.Name = "bt_selectSet";
            bt_selectSet.Size = new System.Drawing.Size(118, 26);
            bt_selectSet.TabIndex = 9;
            bt_selectSet.Text = "Выбрать все";
            bt_selectSet.Click += new System.EventHandler(bt_selectSet_Click);
            // 
            // bt_selectClear
            // 
            bt_selectClear.Dock = System.Windows.Forms.DockStyle.Left;
            bt_selectClear.Location = new System.Drawing.Point(0, 0);
            bt_selectClear.Name = "bt_selectClear";
            bt_selectClear.Size = new System.Drawing.Size(118, 26);
            bt_selectClear.TabIndex = 8;
            bt_selectClear.Text = "Снять выделение";
            bt_selectClear.Click += new System.EventHandler(bt_selectClear_Click);
            // 
            // panelControl3
            // 
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl3.Controls.Add(groupControl1);
            panelControl3.Controls.Add(panelControl5);
            panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            panelControl3.Location = new System.Drawing.Point(0, 0);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new System.Drawing.Size(744, 287);
            panelControl3.TabIndex = 53;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(cb_ParticipiantCategory);
            groupControl1.Controls.Add(categorylabel);
            groupControl1.Controls.Add(cb_annul);
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Controls.Add(cb_RussMathMinimal);
            groupControl1.Controls.Add(ppeFilterControl);
            groupControl1.Controls.Add(cb_Minimal);
            groupControl1.Controls.Add(cb_RegistryNotSuccess);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(744, 204);
            groupControl1.TabIndex = 59;
            groupControl1.Text = "Регистрация на экзамен";
            // 
            // cb_ParticipiantCategory
            // 
            cb_ParticipiantCategory.EditValue = "Выберите категорию";
            cb_ParticipiantCategory.Location = new System.Drawing.Point(148, 109);
            cb_ParticipiantCategory.Name = "cb_ParticipiantCategory";
            cb_ParticipiantCategory.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cb_ParticipiantCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cb_ParticipiantCategory.Properties.NullText = "Результат проверки";
            cb_ParticipiantCategory.Properties.NullValuePrompt = "Выберите Результаты";
            cb_ParticipiantCategory.Properties.ShowButtons = false;
            cb_ParticipiantCategory.Size = new System.Drawing.Size(371, 20);
            cb_ParticipiantCategory.TabIndex = 81;
            // 
            // categorylabel
            // 
            categorylabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            categorylabel.Location = new System.Drawing.Point(13, 112);
            categorylabel.Name = "categorylabel";
            categorylabel.Size = new System.Drawing.Size(129, 14);
            categorylabel.TabIndex = 80;
            categorylabel.Text = "Категория участника:";
            // 
            // cb_annul
            // 
            cb_annul.Location = new System.Drawing.Point(5, 160);
            cb_annul.Name = "cb_annul";
            cb_annul.Properties.Caption = "Показывать с аннулированными результатами по предмету";
            cb_annul.Size = new System.Drawing.Size(433, 19);
            cb_annul.TabIndex = 61;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(451, 143);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(260, 26);
            labelControl1.TabIndex = 60;
            labelControl1.Text = "Участники, получившие оценку ниже минимальной \r\nпо русскому и математике";
            // 
            // cb_RussMathMinimal
            // 
            cb_RussMathMinimal.EditValue = false;
            cb_RussMathMinimal.Location = new System.Drawing.Point(444, 166);
            cb_RussMathMinimal.Name = "cb_RussMathMinimal";
            cb_RussMathMinimal.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            cb_RussMathMinimal.Properties.Appearance.Options.UseBackColor = true;
            cb_RussMathMinimal.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            cb_RussMathMinimal.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Показывать"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Не показывать")});
            cb_RussMathMinimal.Size = new System.Drawing.Size(255, 33);
            cb_RussMathMinimal.TabIndex = 59;
            // 
            // ppeFilterControl
            // 
            ppeFilterControl.CaptionText = "Параметры выбора Участников";
            ppeFilterControl.Dock = System.Windows.Forms.DockStyle.Top;
            ppeFilterControl.GovernmentConstraint = null;
            ppeFilterControl.Location = new System.Drawing.Point(2, 20);
            ppeFilterControl.MultySelect = false;
            ppeFilterControl.Name = "ppeFilterControl";
            ppeFilterControl.Padding = new System.Windows.Forms.Padding(1);
            ppeFilterControl.SelectedArea = null;
            ppeFilterControl.SelectedGovernment = null;
            ppeFilterControl.Size = new System.Drawing.Size(740, 83);
            ppeFilterControl.TabIndex = 40;
            // 
            // cb_Minimal
            // 
            cb_Minimal.EditValue = true;
            cb_Minimal.Location = new System.Drawing.Point(5, 141);
            cb_Minimal.Name = "cb_Minimal";
            cb_Minimal.Properties.Caption = "Показывать получивших оценку ниже минимальной по выбранному предмету";
            cb_Minimal.Size = new System.Drawing.Size(433, 19);
            cb_Minimal.TabIndex = 58;
            // 
            // cb_RegistryNotSuccess
            // 
            cb_RegistryNotSuccess.Location = new System.Drawing.Point(5, 180);
            cb_RegistryNotSuccess.Name = "cb_RegistryNotSuccess";
            cb_RegistryNotSuccess.Properties.Caption = "Показывать зарегистрированных по предмету, но не сдававших экзамен";
            cb_RegistryNotSuccess.Size = new System.Drawing.Size(433, 19);
            cb_RegistryNotSuccess.TabIndex = 57;
            // 
            // panelControl5
            // 
            panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl5.Controls.Add(checkButton3);
            panelControl5.Controls.Add(bt_find);
            panelControl5.Controls.Add(examsFilterControl);
            panelControl5.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl5.Location = new System.Drawing.Point(0, 204);
            panelControl5.Name = "panelControl5";
            panelControl5.Size = new System.Drawing.Size(744, 83);
            panelControl5.TabIndex = 55;
            // 
            // checkButton3
            // 
            checkButton3.Dock = System.Windows.Forms.DockStyle.Left;
            checkButton3.Location = new System.Drawing.Point(72, 55);
            checkButton3.Name = "checkButton3";
            checkButton3.Size = new System.Drawing.Size(77, 28);
            checkButton3.TabIndex = 40;
            checkButton3.Text = "Очистить";
            checkButton3.Click += new System.EventHandler(checkButton3_Click);
            // 
            // bt_find
            // 
            bt_find.Dock = System.Windows.Forms.DockStyle.Left;
            bt_find.Location = new System.Drawing.Point(0, 55);
            bt_find.Name = "bt_find";
            bt_find.Size = new System.Drawing.Size(72, 28);
            bt_find.TabIndex = 38;
            bt_find.Text = "Показать";
            bt_find.Click += new System.EventHandler(bt_find_Click);
            // 
            // examsFilterControl
            // 
            examsFilterControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            examsFilterControl.Dock = System.Windows.Forms.DockStyle.Top;
            examsFilterControl.Location = new System.Drawing.Point(0, 0);
            examsFilterControl.Name = "examsFilterControl";
            examsFilterControl.SelectedSubject = null;
            examsFilterControl.SelectedWave = null;
            examsFilterControl.Size = new System.Drawing.Size(744, 55);
            examsFilterControl.TabIndex = 37;
            // 
            // ExamRegistratorControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelControl1);
            Name = "ExamRegistratorControl";
            Size = new System.Drawing.Size(744, 516);
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
            panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl4)).EndInit();
            panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl8)).EndInit();
            panelControl8.ResumeLayout(false);
            panelControl8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl3)).EndInit();
            panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cb_ParticipiantCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_annul.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_RussMathMinimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_Minimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cb_RegistryNotSuccess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl5)).EndInit();
            panelControl5.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
