/*
 * Shows one appeal read-only across four tabs. A presenter pushes data in through write-only
 * properties: the main record, the commission decision, the changed tasks, the variant numbers and
 * the attached files. Each setter copies values into read-only editors or binds an array to a
 * grid. The view reports back through two events: OnShowAppendix, raised when a row with a file
 * name is clicked in the attachments grid, and OnTabChange, raised on each tab switch so the
 * caller can reload data for ActiveTab. The appeal comment is not shown on a tab; AppelMain stores
 * it and the Comment button opens it in a separate dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RBD.Resources.Wrapper;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Данные об апелляции. 
    /// </summary>
    public class ParticipantApellsDetail : DevExpress.XtraEditors.XtraUserControl, Controls.MVP.IParticipantApellsDetail, RBD.Client.MVP.IView
    {
        /// <summary>
        /// Holds the comment from the last AppelMain call; until that setter runs, the Comment
        /// button shows an empty comment.
        /// </summary>
        private string _comment = "";

        #region Реализация интерфейса IParticipantApellsDetail

        /// <summary>
        /// Создание и обновление приложения.
        /// </summary>
        public ParticipantAppealAppendixes[] Apendix
        {
            set
            {
                // The click handler reads rows back with GetRow and casts them to
                // ParticipantAppealAppendixes, so rows bound here must be of that type to raise
                // OnShowAppendix.
                gridControlAttach.DataSource = value;
            }
        }

        /// <summary>
        /// Создание и обновление задач апелляции.
        /// </summary>
        public ParticipantAppealTasks[] AppelTasks
        {
            set
            {
                // The grid columns bind to TaskName, NewValue and OldValue of each task item.
                gridControlTasks.DataSource = value;
            }
        }

        /// <summary>
        /// Задание решения апелляции.
        /// </summary>
        public RBD.Client.Domain.Consolidation.AcAppealDecisions AppealDecisions
        {
            set
            {
                // value is dereferenced without a null check, so null throws a
                // NullReferenceException; these fields fill the "Решение комиссии" tab.
                tb_NumberTask.Text = value.DecisionNumber;
                tb_DateTask.Text = value.DecisionDate;
                tb_FioTask.Text = value.Responsible;
            }
        }

        /// <summary>
        /// Создание и обновление апелляции.
        /// </summary>
        public ParticipantAppealMain AppelMain
        {
            set
            {                
                // value has no null check here either; SchoolCode, StationCode and CreateTime are
                // turned into text with plain ToString.
                this.tb_Exam.Text = value.Exam;
                this.tb_School.Text = value.SchoolCode.ToString();
                this.tb_Station.Text = value.StationCode.ToString();
                this.tb_Auditory.Text = value.AuditoriumCode;
                this.tb_Fio.Text = value.Fio;
                this.tb_SeriaDoc.Text = value.DocumentSeries;
                this.tb_NumberDoc.Text = value.DocumentNumber;
                this.tb_AppelType.Text = value.AppealTypeName;
                this.tb_CreateDate.Text = value.CreateTime.ToString();
                // If IdentityValue below has no value, tb_AppelNumber is not cleared and keeps the
                // text it already had.
                this.tb_AppelStatus.Text = value.AppealConditionName;

                // Номер апелляции
                if (value.IdentityValue.HasValue)
                    this.tb_AppelNumber.Text = value.IdentityValue.ToString();

                this.cb_DeclinedByCommittee.Checked = value.DeclinedByCommittee;
                // The comment is only stored, for simpleButton1_Click to pass to the comment
                // dialog.
                this._comment = value.AppealComment;
            }
        }

        /// <summary>
        /// Изменение варианта.
        /// </summary>
        public RBD.Client.Common.Entity.Tuple<int?, int?> Variants
        {
            set
            {
                // X1 goes to the new-number box and X2 to the old-number box; a null side shows as
                // empty text, e.g. (5, null) gives "5" and "".
                tb_NewVariant.Text = value.X1.HasValue ? value.X1.ToString() : "";
                tb_OldVariant.Text = value.X2.HasValue ? value.X2.ToString() : "";
            }
        }

        /// <summary>
        /// Выбор приложения.
        /// </summary>
        public event EventHandler<CustomEventArgs<Guid>> OnShowAppendix;

        /// <summary>
        /// Смена вкладки, для обновления контрола.
        /// </summary>
        public event EventHandler OnTabChange;

        /// <summary>
        /// Выбранная вкладка.
        /// </summary>
        public int ActiveTab
        {
            get
            {
                // Zero-based index in the order the pages were added: 0 main, 1 decision, 2
                // changed tasks, 3 attached files.
                return xtraTabControl1.SelectedTabPageIndex;
            }
        }

        #endregion

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public ParticipantApellsDetail()
        {
            InitializeComponent();

            // The row-click handler is attached after InitializeComponent, so gridViewAttach
            // already exists when it is wired.
            gridViewAttach.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(gridViewAttach_Click);
        }

        /// <summary>
        /// Клик по ссылке, на контрол для скачивания файла.
        /// </summary>
        private void gridViewAttach_Click(object sender, System.EventArgs e)
        {
            // The click position is not taken from the event args; the current mouse position is
            // converted to grid coordinates and hit-tested.
            System.Drawing.Point point = gridViewAttach.GridControl.PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo inf = gridViewAttach.CalcHitInfo(point);

            // Requires the click to land on a data cell and not on a column header, so header
            // clicks never raise the event.
            if (inf != null
                && inf.InRowCell
                && !inf.InColumn)
            {
                ParticipantAppealAppendixes appendix = gridViewAttach.GetRow(inf.RowHandle) as ParticipantAppealAppendixes;
                // Rows whose FileName is null or empty are ignored, so only appendices with a file
                // lead to a request.
                if (appendix != null && !string.IsNullOrEmpty(appendix.FileName))
                {
                    if (this.OnShowAppendix != null)
                    {
                        // Only the appendix ID is passed; fetching or showing the file is left to
                        // the subscriber.
                        this.OnShowAppendix(this, new CustomEventArgs<Guid>(appendix.AppealAppendixID));
                    }
                }
            }
        }

        /// <summary>
        /// Окно с комментарием.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            // The dialog receives the comment stored by AppelMain.
            ParticipantApellsComment view = new ParticipantApellsComment { Comment = _comment };
            this.ShowDialog(view);
        }

        /// <summary>
        /// Показывает вью в виде диалога.
        /// </summary>
        protected void ShowDialog<U1>(U1 view) where U1 : UserControl
        {
            // Passes the view to the CreateFormByControl extension together with a fixed caption,
            // the icon from Resorce and this control.
            view.CreateFormByControl("Комментарии к апелляции", Resorce.Icon(), this);
        }

        /// <summary>
        /// Изменение вкладки -> событие.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The tab event args are forwarded as plain EventArgs; with no subscriber the
            // null-conditional call does nothing.
            OnTabChange?.Invoke(this, e);
        }

        /// <summary>
        /// Ресурсы.
        /// </summary>
        protected static IWrapper Resorce { get { return WinsdorContainer.GetContainer.Resolve<IWrapper>(); } }

        #region Component Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four tab pages. Every text box and the checkbox are ReadOnly, and both grids
        /// have Editable off with adding and deleting rows disabled, so the control only displays
        /// data. The SelectedPageChanged and Comment button handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tb_AppelNumber = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.cb_DeclinedByCommittee = new DevExpress.XtraEditors.CheckEdit();
            this.tb_Auditory = new DevExpress.XtraEditors.TextEdit();
            this.tb_Station = new DevExpress.XtraEditors.TextEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tb_NumberDoc = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_CreateDate = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_AppelStatus = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_AppelType = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_SeriaDoc = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_Fio = new DevExpress.XtraEditors.TextEdit();
            this.tb_Exam = new DevExpress.XtraEditors.TextEdit();
            this.tb_School = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.tb_DateTask = new DevExpress.XtraEditors.TextEdit();
            this.tb_FioTask = new DevExpress.XtraEditors.TextEdit();
            this.tb_NumberTask = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gridControlTasks = new DevExpress.XtraGrid.GridControl();
            this.gridViewTasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckedComboBoxEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemHyperLinkEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tb_OldVariant = new DevExpress.XtraEditors.TextEdit();
            this.tb_NewVariant = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlAttach = new DevExpress.XtraGrid.GridControl();
            this.gridViewAttach = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.cb_choose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.cbExamDates2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AppelNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeclinedByCommittee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Auditory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Station.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NumberDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_CreateDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AppelStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AppelType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SeriaDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Exam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_School.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DateTask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_FioTask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NumberTask.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OldVariant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NewVariant.Properties)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAttach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAttach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExamDates2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(600, 346);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.tb_AppelNumber);
            this.xtraTabPage1.Controls.Add(this.label14);
            this.xtraTabPage1.Controls.Add(this.simpleButton1);
            this.xtraTabPage1.Controls.Add(this.cb_DeclinedByCommittee);
            this.xtraTabPage1.Controls.Add(this.tb_Auditory);
            this.xtraTabPage1.Controls.Add(this.tb_Station);
            this.xtraTabPage1.Controls.Add(this.label13);
            this.xtraTabPage1.Controls.Add(this.label12);
            this.xtraTabPage1.Controls.Add(this.tb_NumberDoc);
            this.xtraTabPage1.Controls.Add(this.label11);
            this.xtraTabPage1.Controls.Add(this.tb_CreateDate);
            this.xtraTabPage1.Controls.Add(this.label10);
            this.xtraTabPage1.Controls.Add(this.label6);
            this.xtraTabPage1.Controls.Add(this.label5);
            this.xtraTabPage1.Controls.Add(this.tb_AppelStatus);
            this.xtraTabPage1.Controls.Add(this.label4);
            this.xtraTabPage1.Controls.Add(this.tb_AppelType);
            this.xtraTabPage1.Controls.Add(this.label9);
            this.xtraTabPage1.Controls.Add(this.tb_SeriaDoc);
            this.xtraTabPage1.Controls.Add(this.label7);
            this.xtraTabPage1.Controls.Add(this.label8);
            this.xtraTabPage1.Controls.Add(this.tb_Fio);
            this.xtraTabPage1.Controls.Add(this.tb_Exam);
            this.xtraTabPage1.Controls.Add(this.tb_School);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(591, 315);
            this.xtraTabPage1.Text = "Основные";
            // 
            // tb_AppelNumber
            // 
            this.tb_AppelNumber.Location = new System.Drawing.Point(118, 144);
            this.tb_AppelNumber.Name = "tb_AppelNumber";
            this.tb_AppelNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_AppelNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_AppelNumber.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_AppelNumber.Properties.ReadOnly = true;
            this.tb_AppelNumber.Size = new System.Drawing.Size(454, 20);
            this.tb_AppelNumber.TabIndex = 25;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 146);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(101, 13);
            this.label14.TabIndex = 24;
            this.label14.Text = "Номер апелляции:";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(334, 241);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(108, 23);
            this.simpleButton1.TabIndex = 11;
            this.simpleButton1.Text = "Комментарий";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // cb_DeclinedByCommittee
            // 
            this.cb_DeclinedByCommittee.Location = new System.Drawing.Point(116, 244);
            this.cb_DeclinedByCommittee.Name = "cb_DeclinedByCommittee";
            this.cb_DeclinedByCommittee.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.Transparent;
            this.cb_DeclinedByCommittee.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cb_DeclinedByCommittee.Properties.Caption = "Отклонена предметной комиссией";
            this.cb_DeclinedByCommittee.Properties.ReadOnly = true;
            this.cb_DeclinedByCommittee.Size = new System.Drawing.Size(211, 19);
            this.cb_DeclinedByCommittee.TabIndex = 10;
            // 
            // tb_Auditory
            // 
            this.tb_Auditory.Location = new System.Drawing.Point(478, 41);
            this.tb_Auditory.Margin = new System.Windows.Forms.Padding(10);
            this.tb_Auditory.Name = "tb_Auditory";
            this.tb_Auditory.Padding = new System.Windows.Forms.Padding(10);
            this.tb_Auditory.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Auditory.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Auditory.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_Auditory.Properties.ReadOnly = true;
            this.tb_Auditory.Size = new System.Drawing.Size(94, 20);
            this.tb_Auditory.TabIndex = 3;
            // 
            // tb_Station
            // 
            this.tb_Station.Location = new System.Drawing.Point(272, 41);
            this.tb_Station.Margin = new System.Windows.Forms.Padding(10);
            this.tb_Station.Name = "tb_Station";
            this.tb_Station.Padding = new System.Windows.Forms.Padding(10);
            this.tb_Station.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Station.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Station.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_Station.Properties.ReadOnly = true;
            this.tb_Station.Size = new System.Drawing.Size(91, 20);
            this.tb_Station.TabIndex = 2;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(211, 46);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 13);
            this.label13.TabIndex = 23;
            this.label13.Text = "Код ППЭ:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(374, 46);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(99, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Номер аудитории:";
            // 
            // tb_NumberDoc
            // 
            this.tb_NumberDoc.Location = new System.Drawing.Point(431, 110);
            this.tb_NumberDoc.Margin = new System.Windows.Forms.Padding(10);
            this.tb_NumberDoc.Name = "tb_NumberDoc";
            this.tb_NumberDoc.Padding = new System.Windows.Forms.Padding(10);
            this.tb_NumberDoc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_NumberDoc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_NumberDoc.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_NumberDoc.Properties.ReadOnly = true;
            this.tb_NumberDoc.Size = new System.Drawing.Size(141, 20);
            this.tb_NumberDoc.TabIndex = 6;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(315, 115);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(101, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Номер документа:";
            // 
            // tb_CreateDate
            // 
            this.tb_CreateDate.Location = new System.Drawing.Point(431, 177);
            this.tb_CreateDate.Margin = new System.Windows.Forms.Padding(10);
            this.tb_CreateDate.Name = "tb_CreateDate";
            this.tb_CreateDate.Padding = new System.Windows.Forms.Padding(10);
            this.tb_CreateDate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_CreateDate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_CreateDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_CreateDate.Properties.ReadOnly = true;
            this.tb_CreateDate.Size = new System.Drawing.Size(141, 20);
            this.tb_CreateDate.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(363, 182);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 13);
            this.label10.TabIndex = 18;
            this.label10.Text = "Создана:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Экзамен:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "ФИО:";
            // 
            // tb_AppelStatus
            // 
            this.tb_AppelStatus.Location = new System.Drawing.Point(118, 210);
            this.tb_AppelStatus.Name = "tb_AppelStatus";
            this.tb_AppelStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_AppelStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_AppelStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_AppelStatus.Properties.ReadOnly = true;
            this.tb_AppelStatus.Size = new System.Drawing.Size(454, 20);
            this.tb_AppelStatus.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Код ОО:";
            // 
            // tb_AppelType
            // 
            this.tb_AppelType.Location = new System.Drawing.Point(118, 177);
            this.tb_AppelType.Margin = new System.Windows.Forms.Padding(10);
            this.tb_AppelType.Name = "tb_AppelType";
            this.tb_AppelType.Padding = new System.Windows.Forms.Padding(10);
            this.tb_AppelType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_AppelType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_AppelType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_AppelType.Properties.ReadOnly = true;
            this.tb_AppelType.Size = new System.Drawing.Size(192, 20);
            this.tb_AppelType.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 115);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(98, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Серия документа:";
            // 
            // tb_SeriaDoc
            // 
            this.tb_SeriaDoc.Location = new System.Drawing.Point(118, 110);
            this.tb_SeriaDoc.Margin = new System.Windows.Forms.Padding(10);
            this.tb_SeriaDoc.Name = "tb_SeriaDoc";
            this.tb_SeriaDoc.Padding = new System.Windows.Forms.Padding(10);
            this.tb_SeriaDoc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_SeriaDoc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_SeriaDoc.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_SeriaDoc.Properties.ReadOnly = true;
            this.tb_SeriaDoc.Size = new System.Drawing.Size(192, 20);
            this.tb_SeriaDoc.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 182);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Тип апелляции:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 216);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Статус обработки:";
            // 
            // tb_Fio
            // 
            this.tb_Fio.Location = new System.Drawing.Point(118, 75);
            this.tb_Fio.Margin = new System.Windows.Forms.Padding(10);
            this.tb_Fio.Name = "tb_Fio";
            this.tb_Fio.Padding = new System.Windows.Forms.Padding(10);
            this.tb_Fio.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Fio.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Fio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_Fio.Properties.ReadOnly = true;
            this.tb_Fio.Size = new System.Drawing.Size(454, 20);
            this.tb_Fio.TabIndex = 4;
            // 
            // tb_Exam
            // 
            this.tb_Exam.Location = new System.Drawing.Point(118, 8);
            this.tb_Exam.Margin = new System.Windows.Forms.Padding(10);
            this.tb_Exam.Name = "tb_Exam";
            this.tb_Exam.Padding = new System.Windows.Forms.Padding(10);
            this.tb_Exam.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Exam.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Exam.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_Exam.Properties.ReadOnly = true;
            this.tb_Exam.Size = new System.Drawing.Size(454, 20);
            this.tb_Exam.TabIndex = 0;
            // 
            // tb_School
            // 
            this.tb_School.Location = new System.Drawing.Point(118, 41);
            this.tb_School.Margin = new System.Windows.Forms.Padding(10);
            this.tb_School.Name = "tb_School";
            this.tb_School.Padding = new System.Windows.Forms.Padding(10);
            this.tb_School.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_School.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_School.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_School.Properties.ReadOnly = true;
            this.tb_School.Size = new System.Drawing.Size(82, 20);
            this.tb_School.TabIndex = 1;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.tb_DateTask);
            this.xtraTabPage2.Controls.Add(this.tb_FioTask);
            this.xtraTabPage2.Controls.Add(this.tb_NumberTask);
            this.xtraTabPage2.Controls.Add(this.label3);
            this.xtraTabPage2.Controls.Add(this.label2);
            this.xtraTabPage2.Controls.Add(this.label1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(591, 315);
            this.xtraTabPage2.Text = "Решение комиссии";
            // 
            // tb_DateTask
            // 
            this.tb_DateTask.Location = new System.Drawing.Point(111, 49);
            this.tb_DateTask.Name = "tb_DateTask";
            this.tb_DateTask.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_DateTask.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_DateTask.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_DateTask.Properties.ReadOnly = true;
            this.tb_DateTask.Size = new System.Drawing.Size(312, 20);
            this.tb_DateTask.TabIndex = 1;
            // 
            // tb_FioTask
            // 
            this.tb_FioTask.Location = new System.Drawing.Point(111, 83);
            this.tb_FioTask.Name = "tb_FioTask";
            this.tb_FioTask.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_FioTask.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_FioTask.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_FioTask.Properties.ReadOnly = true;
            this.tb_FioTask.Size = new System.Drawing.Size(312, 20);
            this.tb_FioTask.TabIndex = 2;
            // 
            // tb_NumberTask
            // 
            this.tb_NumberTask.Location = new System.Drawing.Point(111, 16);
            this.tb_NumberTask.Name = "tb_NumberTask";
            this.tb_NumberTask.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_NumberTask.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_NumberTask.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_NumberTask.Properties.ReadOnly = true;
            this.tb_NumberTask.Size = new System.Drawing.Size(312, 20);
            this.tb_NumberTask.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Дата решения:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Ответственный:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Номер решения:";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.groupBox1);
            this.xtraTabPage3.Controls.Add(this.groupBox2);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(591, 315);
            this.xtraTabPage3.Text = "Изменение заданий";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gridControlTasks);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(591, 270);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Задания";
            // 
            // gridControlTasks
            // 
            this.gridControlTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlTasks.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlTasks.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlTasks.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlTasks.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlTasks.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlTasks.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlTasks.Location = new System.Drawing.Point(3, 16);
            this.gridControlTasks.MainView = this.gridViewTasks;
            this.gridControlTasks.Name = "gridControlTasks";
            this.gridControlTasks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckedComboBoxEdit1,
            this.repositoryItemHyperLinkEdit2,
            this.repositoryItemMemoEdit2});
            this.gridControlTasks.Size = new System.Drawing.Size(585, 251);
            this.gridControlTasks.TabIndex = 4;
            this.gridControlTasks.UseEmbeddedNavigator = true;
            this.gridControlTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTasks,
            this.gridView2});
            // 
            // gridViewTasks
            // 
            this.gridViewTasks.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewTasks.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewTasks.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewTasks.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewTasks.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewTasks.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewTasks.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewTasks.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewTasks.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewTasks.Appearance.OddRow.Options.UseImage = true;
            this.gridViewTasks.Appearance.Row.Options.UseBackColor = true;
            this.gridViewTasks.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewTasks.Appearance.Row.Options.UseImage = true;
            this.gridViewTasks.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewTasks.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewTasks.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewTasks.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewTasks.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewTasks.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewTasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5});
            this.gridViewTasks.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewTasks.DetailHeight = 390;
            this.gridViewTasks.GridControl = this.gridControlTasks;
            this.gridViewTasks.Name = "gridViewTasks";
            this.gridViewTasks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTasks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTasks.OptionsBehavior.Editable = false;
            this.gridViewTasks.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewTasks.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewTasks.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewTasks.OptionsFilter.AllowFilterEditor = false;
            this.gridViewTasks.OptionsMenu.EnableColumnMenu = false;
            this.gridViewTasks.OptionsMenu.EnableFooterMenu = false;
            this.gridViewTasks.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewTasks.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewTasks.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewTasks.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTasks.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewTasks.OptionsView.ShowDetailButtons = false;
            this.gridViewTasks.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewTasks.OptionsView.ShowGroupPanel = false;
            this.gridViewTasks.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Номер задания";
            this.gridColumn3.FieldName = "TaskName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 116;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Новый ответ (оценка для С)";
            this.gridColumn4.FieldName = "NewValue";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 1;
            this.gridColumn4.Width = 207;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Старый ответ (оценка для С)";
            this.gridColumn5.FieldName = "OldValue";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 2;
            this.gridColumn5.Width = 247;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemCheckedComboBoxEdit1
            // 
            this.repositoryItemCheckedComboBoxEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemCheckedComboBoxEdit1.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEdit1.Name = "repositoryItemCheckedComboBoxEdit1";
            this.repositoryItemCheckedComboBoxEdit1.SelectAllItemVisible = false;
            this.repositoryItemCheckedComboBoxEdit1.ShowButtons = false;
            // 
            // repositoryItemHyperLinkEdit2
            // 
            this.repositoryItemHyperLinkEdit2.AutoHeight = false;
            this.repositoryItemHyperLinkEdit2.Name = "repositoryItemHyperLinkEdit2";
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControlTasks;
            this.gridView2.Name = "gridView2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tb_OldVariant);
            this.groupBox2.Controls.Add(this.tb_NewVariant);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 270);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(591, 45);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Вариант";
            // 
            // tb_OldVariant
            // 
            this.tb_OldVariant.Location = new System.Drawing.Point(308, 17);
            this.tb_OldVariant.Margin = new System.Windows.Forms.Padding(10);
            this.tb_OldVariant.Name = "tb_OldVariant";
            this.tb_OldVariant.Padding = new System.Windows.Forms.Padding(10);
            this.tb_OldVariant.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_OldVariant.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_OldVariant.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_OldVariant.Properties.ReadOnly = true;
            this.tb_OldVariant.Size = new System.Drawing.Size(94, 20);
            this.tb_OldVariant.TabIndex = 25;
            // 
            // tb_NewVariant
            // 
            this.tb_NewVariant.Location = new System.Drawing.Point(102, 17);
            this.tb_NewVariant.Margin = new System.Windows.Forms.Padding(10);
            this.tb_NewVariant.Name = "tb_NewVariant";
            this.tb_NewVariant.Padding = new System.Windows.Forms.Padding(10);
            this.tb_NewVariant.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_NewVariant.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_NewVariant.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tb_NewVariant.Properties.ReadOnly = true;
            this.tb_NewVariant.Size = new System.Drawing.Size(91, 20);
            this.tb_NewVariant.TabIndex = 24;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(79, 13);
            this.label15.TabIndex = 27;
            this.label15.Text = "Новый номер:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(212, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(83, 13);
            this.label16.TabIndex = 26;
            this.label16.Text = "Старый номер:";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.gridControlAttach);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(591, 315);
            this.xtraTabPage4.Text = "Приложенные файлы";
            // 
            // gridControlAttach
            // 
            this.gridControlAttach.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAttach.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlAttach.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlAttach.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlAttach.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlAttach.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlAttach.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlAttach.Location = new System.Drawing.Point(0, 0);
            this.gridControlAttach.MainView = this.gridViewAttach;
            this.gridControlAttach.Name = "gridControlAttach";
            this.gridControlAttach.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_choose,
            this.cbExamDates2,
            this.repositoryItemHyperLinkEdit1,
            this.repositoryItemMemoEdit1});
            this.gridControlAttach.Size = new System.Drawing.Size(591, 315);
            this.gridControlAttach.TabIndex = 3;
            this.gridControlAttach.UseEmbeddedNavigator = true;
            this.gridControlAttach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAttach,
            this.gridView4});
            // 
            // gridViewAttach
            // 
            this.gridViewAttach.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewAttach.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewAttach.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewAttach.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewAttach.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewAttach.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewAttach.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewAttach.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewAttach.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewAttach.Appearance.OddRow.Options.UseImage = true;
            this.gridViewAttach.Appearance.Row.Options.UseBackColor = true;
            this.gridViewAttach.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewAttach.Appearance.Row.Options.UseImage = true;
            this.gridViewAttach.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewAttach.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewAttach.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewAttach.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewAttach.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewAttach.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewAttach.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridViewAttach.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewAttach.DetailHeight = 390;
            this.gridViewAttach.GridControl = this.gridControlAttach;
            this.gridViewAttach.Name = "gridViewAttach";
            this.gridViewAttach.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAttach.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAttach.OptionsBehavior.Editable = false;
            this.gridViewAttach.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewAttach.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewAttach.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewAttach.OptionsFilter.AllowFilterEditor = false;
            this.gridViewAttach.OptionsMenu.EnableColumnMenu = false;
            this.gridViewAttach.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAttach.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewAttach.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewAttach.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewAttach.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAttach.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewAttach.OptionsView.ShowDetailButtons = false;
            this.gridViewAttach.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewAttach.OptionsView.ShowGroupPanel = false;
            this.gridViewAttach.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Имя файла";
            this.gridColumn1.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.gridColumn1.FieldName = "FileName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 132;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Комментарий";
            this.gridColumn2.ColumnEdit = this.repositoryItemMemoEdit1;
            this.gridColumn2.FieldName = "Comment";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 438;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // cb_choose
            // 
            this.cb_choose.AutoHeight = false;
            this.cb_choose.Name = "cb_choose";
            // 
            // cbExamDates2
            // 
            this.cbExamDates2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbExamDates2.AutoHeight = false;
            this.cbExamDates2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbExamDates2.Name = "cbExamDates2";
            this.cbExamDates2.SelectAllItemVisible = false;
            this.cbExamDates2.ShowButtons = false;
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridControlAttach;
            this.gridView4.Name = "gridView4";
            // 
            // ParticipantApellsDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "ParticipantApellsDetail";
            this.Size = new System.Drawing.Size(600, 346);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AppelNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeclinedByCommittee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Auditory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Station.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NumberDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_CreateDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AppelStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AppelType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SeriaDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Exam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_School.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DateTask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_FioTask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NumberTask.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OldVariant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NewVariant.Properties)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAttach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAttach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExamDates2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Source of ActiveTab and of the page-change event that drives OnTabChange.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        /// <summary>
        /// Filled by the Apendix setter.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlAttach;
        /// <summary>
        /// Hit-tested by gridViewAttach_Click to find the clicked appendix row.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAttach;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_choose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit cbExamDates2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        /// <summary>
        /// Filled by the AppelTasks setter.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlTasks;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTasks;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The three decision boxes on the second tab are filled by the AppealDecisions setter.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit tb_DateTask;
        private DevExpress.XtraEditors.TextEdit tb_FioTask;
        private DevExpress.XtraEditors.TextEdit tb_NumberTask;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit tb_SeriaDoc;
        private DevExpress.XtraEditors.TextEdit tb_School;
        private DevExpress.XtraEditors.TextEdit tb_Exam;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.TextEdit tb_Fio;
        private DevExpress.XtraEditors.TextEdit tb_AppelType;
        private DevExpress.XtraEditors.TextEdit tb_AppelStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit tb_NumberDoc;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TextEdit tb_CreateDate;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.TextEdit tb_Auditory;
        private DevExpress.XtraEditors.TextEdit tb_Station;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Opens the comment dialog through simpleButton1_Click.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        /// <summary>
        /// Read-only, so it only mirrors DeclinedByCommittee from AppelMain.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit cb_DeclinedByCommittee;
        private DevExpress.XtraEditors.TextEdit tb_AppelNumber;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Both variant boxes are filled by the Variants setter.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit tb_OldVariant;
        private DevExpress.XtraEditors.TextEdit tb_NewVariant;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
    }
}
