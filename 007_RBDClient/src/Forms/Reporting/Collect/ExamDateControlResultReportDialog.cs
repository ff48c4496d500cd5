/*
 * Collects the filters for a report on whether exam participants have results. The filters are a
 * wave picked from a lookup, an optional government, area and school picked through dictionary
 * selectors, a grouping level, and whether to show only participants without results. Each
 * selector's OnSelect handler copies its single selection into a nullable Guid field, and the two
 * radio groups write the report kind and the results flag through their CheckedChanged handlers.
 * The school dictionary is built on click from the government and area chosen so far, so choosing
 * those first narrows the school list. The presenter reads all of this through the view interface
 * after it fills the wave list on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Collect.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Reporting.Collect
{
    public class ExamDateControlResultReportDialog : RbdReportForm, IExamDateControlResultReport
    {
        private GroupBox groupBox1;
        private Label label1;
        private DictionarySelector OySelector;
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;
        private Label label4;
        private Label label3;
        private Label label2;
        private LookUpEdit wavelookUp;
        private Panel panel1;
        private RadioButton rb_ReserveDate;
        private RadioButton rb_DoubleDate;
        private Label label6;
        private RadioButton rb_Room;
        private RadioButton rb_School;
        private RadioButton rb_Area;
        private RadioButton rb_Government;
        private RadioButton rb_NotSplit;
        private Label label5;

        /// <summary>
        /// These hold the last single selection from each dictionary selector; they stay null until
        /// the user picks one, which leaves that filter unset.
        /// </summary>
        private Guid? selectedGovernment;
        private Guid? selectedArea;
        private Guid? selectedSchool;
        private ReportDataType reportKind;
        private bool onlyWithoutResults;

        private IContainer components = null;

        public System.Nullable<System.Guid> SelectedGovernment

        {
            get { return selectedGovernment; }
            set { selectedGovernment = value; }
        }

        public System.Nullable<System.Guid> SelectedArea

        {
            get { return selectedArea; }
            set { selectedArea = value; }
        }

        public System.Nullable<System.Guid> SelectedSchool

        {
            get { return selectedSchool; }
            set { selectedSchool = value; }
        }

        /// <summary>
        /// Reads straight from the lookup editor rather than from a field, so the cast yields null
        /// when no wave is chosen, and the presenter rejects that before running the report.
        /// </summary>
        public System.Nullable<int> SelectedWave

        {
            get { return (int?)(wavelookUp.EditValue); }
            set { wavelookUp.EditValue = value; }
        }

        public ReportDataType RerportKind

        {
            get { return reportKind; }
            set { reportKind = value; }
        }

        public bool OnlyWithoutResults

        {
            get { return onlyWithoutResults; }
            set { onlyWithoutResults = value; }
        }

        /// <summary>
        /// Write-only, because binding replaces the lookup's items; the presenter sets it on form
        /// load.
        /// </summary>
        public List<INameEntity<int>> WavesList

        {
            set {
                wavelookUp.Bind(value);
            }
        }

        public ExamDateControlResultReportDialog()
        {
            InitializeComponent();

            MoyoSelector.Title = "Справочник МСУ";
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (x, y) =>
                {
                    // The chosen government also scopes the school dictionary opened later from
                    // OySelector.
                    SelectedGovernment = (Guid?) MoyoSelector.SingleSelection;
                };
            MoyoSelector.OnClick += (x, y) =>
                {
                    // A new presenter is created on every click, so each opening builds a fresh
                    // dictionary dialog for the region code resolved from the container.
                    MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
                };

            AteSelector.Title = "Справочник АТЕ";
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (x, y) =>
                {
                    SelectedArea = (Guid?) AteSelector.SingleSelection;
                };
            AteSelector.OnClick += (x, y) =>
                {
                    AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
                };

            OySelector.Title = "Справочник ОО";
            OySelector.AllowMultiselect = false;
            OySelector.OnSelect += (x, y) =>
                {
                    SelectedSchool = (Guid?) OySelector.SingleSelection;
                };
            OySelector.OnClick += (x, y) =>
            {
                // Built at click time so it receives the government and area selected at that
                // moment; changing either one shows up the next time the school dictionary opens.
                OySelector.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), SelectedGovernment, SelectedArea);
            };
            // Setting these defaults fires the CheckedChanged handlers wired in
            // InitializeComponent, so RerportKind starts as No and OnlyWithoutResults starts as
            // false.
            rb_NotSplit.Checked = true;
            rb_DoubleDate.Checked = true;
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        protected IKeyCode Key

        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// These explicit interface members forward to the form's own Enabled and Load, letting the
        /// presenter drive the form through IView.
        /// </summary>
        bool IView.Enabled

        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        event EventHandler IView.Load

        {
            add { Load += value; }
            remove { Load -= value; }
        }

        /// <summary>
        /// Every button in the group calls this on both check and uncheck, and the handler reads
        /// every button's state. Switching from МСУ to АТЕ therefore fires twice, and after both
        /// calls the kind is ATE.
        /// </summary>
        private void split_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_NotSplit.Checked)
                RerportKind = ReportDataType.No;
            if (rb_Government.Checked)
                RerportKind = ReportDataType.MOUO;
            if (rb_Area.Checked)
                RerportKind = ReportDataType.ATE;
            if (rb_School.Checked)
                RerportKind = ReportDataType.School;
            if (rb_Room.Checked)
                RerportKind = ReportDataType.Classroom;
        }

        /// <summary>
        /// Same pattern for the second group: "all distributed" maps to false, and "distributed but
        /// without a result" maps to true.
        /// </summary>
        private void rbPExamType_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_DoubleDate.Checked)
                OnlyWithoutResults = false;
            if (rb_ReserveDate.Checked)
                OnlyWithoutResults = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 is its own container, so its two radio buttons form an exclusive set separate
        /// from the grouping buttons that sit directly in groupBox1.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            panel1 = new Panel();
            rb_ReserveDate = new RadioButton();
            rb_DoubleDate = new RadioButton();
            label6 = new Label();
            wavelookUp = new LookUpEdit();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            OySelector = new DictionarySelector();
            AteSelector = new DictionarySelector();
            MoyoSelector = new DictionarySelector();
            rb_Room = new RadioButton();
            rb_School = new RadioButton();
            rb_Area = new RadioButton();
            rb_Government = new RadioButton();
            rb_NotSplit = new RadioButton();
            label5 = new Label();
            groupBox1.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)wavelookUp.Properties).BeginInit();
            SuspendLayout();

            cancelSimpleButton.Location = new Point(353, 10);
            showSimpleButton.Location = new Point(278, 10);

            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(panel1);
            groupBox1.Controls.Add(rb_Room);
            groupBox1.Controls.Add(rb_School);
            groupBox1.Controls.Add(rb_Area);
            groupBox1.Controls.Add(rb_Government);
            groupBox1.Controls.Add(rb_NotSplit);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(wavelookUp);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(OySelector);
            groupBox1.Controls.Add(AteSelector);
            groupBox1.Controls.Add(MoyoSelector);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(414, 369);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Фильтр";

            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(rb_ReserveDate);
            panel1.Controls.Add(rb_DoubleDate);
            panel1.Controls.Add(label6);
            panel1.Location = new Point(3, 286);
            panel1.Name = "panel1";
            panel1.Size = new Size(408, 78);
            panel1.TabIndex = 22;

            rb_ReserveDate.AutoSize = true;
            rb_ReserveDate.Location = new Point(80, 53);
            rb_ReserveDate.Name = "rb_ReserveDate";
            rb_ReserveDate.Size = new Size(258, 17);
            rb_ReserveDate.TabIndex = 24;
            rb_ReserveDate.TabStop = true;
            rb_ReserveDate.Text = "распределенных, но не имеющих результата";
            rb_ReserveDate.UseVisualStyleBackColor = true;
            rb_ReserveDate.CheckedChanged += rbPExamType_CheckedChanged;

            rb_DoubleDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rb_DoubleDate.AutoSize = true;
            rb_DoubleDate.Location = new Point(80, 30);
            rb_DoubleDate.Name = "rb_DoubleDate";
            rb_DoubleDate.Size = new Size(137, 17);
            rb_DoubleDate.TabIndex = 23;
            rb_DoubleDate.TabStop = true;
            rb_DoubleDate.Text = "всех распределённых";
            rb_DoubleDate.UseVisualStyleBackColor = true;
            rb_DoubleDate.CheckedChanged += rbPExamType_CheckedChanged;

            label6.AutoSize = true;
            label6.Location = new Point(6, 8);
            label6.Name = "label6";
            label6.Size = new Size(170, 13);
            label6.TabIndex = 22;
            label6.Text = "Отображать участников ГИА-9:";

            wavelookUp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            wavelookUp.Location = new Point(83, 118);
            wavelookUp.Name = "wavelookUp";
            wavelookUp.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            wavelookUp.Properties.NullText = "Выберите этап";
            wavelookUp.Properties.SearchMode = SearchMode.AutoComplete;
            wavelookUp.Properties.ShowHeader = false;
            wavelookUp.Size = new Size(160, 20);
            wavelookUp.TabIndex = 3;

            label4.AutoSize = true;
            label4.Location = new Point(40, 121);
            label4.Name = "label4";
            label4.Size = new Size(36, 13);
            label4.TabIndex = 11;
            label4.Text = "Этап:";

            label3.AutoSize = true;
            label3.Location = new Point(50, 91);
            label3.Name = "label3";
            label3.Size = new Size(27, 13);
            label3.TabIndex = 10;
            label3.Text = "ОО:";

            label2.AutoSize = true;
            label2.Location = new Point(47, 58);
            label2.Name = "label2";
            label2.Size = new Size(30, 13);
            label2.TabIndex = 9;
            label2.Text = "ATE:";

            label1.AutoSize = true;
            label1.Location = new Point(35, 25);
            label1.Name = "label1";
            label1.Size = new Size(33, 13);
            label1.TabIndex = 8;
            label1.Text = "МСУ:";

            OySelector.AllowMultiselect = false;
            OySelector.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            OySelector.IsChanged = false;
            OySelector.Location = new Point(83, 85);
            OySelector.Name = "OySelector";
            OySelector.Presenter = null;
            OySelector.Selections = null;
            OySelector.SingleSelection = null;
            OySelector.Size = new Size(325, 27);
            OySelector.TabIndex = 2;
            OySelector.Title = null;
            OySelector.UndefinedText = null;

            AteSelector.AllowMultiselect = false;
            AteSelector.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            AteSelector.IsChanged = false;
            AteSelector.Location = new Point(83, 52);
            AteSelector.Name = "AteSelector";
            AteSelector.Presenter = null;
            AteSelector.Selections = null;
            AteSelector.SingleSelection = null;
            AteSelector.Size = new Size(325, 27);
            AteSelector.TabIndex = 1;
            AteSelector.Title = null;
            AteSelector.UndefinedText = null;

            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            MoyoSelector.IsChanged = false;
            MoyoSelector.Location = new Point(83, 19);
            MoyoSelector.Name = "MoyoSelector";
            MoyoSelector.Presenter = null;
            MoyoSelector.Selections = null;
            MoyoSelector.SingleSelection = null;
            MoyoSelector.Size = new Size(325, 27);
            MoyoSelector.TabIndex = 0;
            MoyoSelector.Title = null;
            MoyoSelector.UndefinedText = null;

            rb_Room.AutoSize = true;
            rb_Room.Location = new Point(83, 266);
            rb_Room.Name = "rb_Room";
            rb_Room.Size = new Size(66, 17);
            rb_Room.TabIndex = 17;
            rb_Room.TabStop = true;
            rb_Room.Text = "Классам";
            rb_Room.UseVisualStyleBackColor = true;
            rb_Room.CheckedChanged += split_CheckedChanged;

            rb_School.AutoSize = true;
            rb_School.Location = new Point(83, 243);
            rb_School.Name = "rb_School";
            rb_School.Size = new Size(41, 17);
            rb_School.TabIndex = 16;
            rb_School.TabStop = true;
            rb_School.Text = "ОО";
            rb_School.UseVisualStyleBackColor = true;
            rb_School.CheckedChanged += split_CheckedChanged;

            rb_Area.AutoSize = true;
            rb_Area.Location = new Point(83, 220);
            rb_Area.Name = "rb_Area";
            rb_Area.Size = new Size(44, 17);
            rb_Area.TabIndex = 15;
            rb_Area.TabStop = true;
            rb_Area.Text = "АТЕ";
            rb_Area.UseVisualStyleBackColor = true;
            rb_Area.CheckedChanged += split_CheckedChanged;

            rb_Government.AutoSize = true;
            rb_Government.Location = new Point(83, 197);
            rb_Government.Name = "rb_Government";
            rb_Government.Size = new Size(47, 17);
            rb_Government.TabIndex = 14;
            rb_Government.TabStop = true;
            rb_Government.Text = "МСУ";
            rb_Government.UseVisualStyleBackColor = true;
            rb_Government.CheckedChanged += split_CheckedChanged;

            rb_NotSplit.AutoSize = true;
            rb_NotSplit.Location = new Point(83, 174);
            rb_NotSplit.Name = "rb_NotSplit";
            rb_NotSplit.Size = new Size(93, 17);
            rb_NotSplit.TabIndex = 13;
            rb_NotSplit.TabStop = true;
            rb_NotSplit.Text = "не разбивать";
            rb_NotSplit.UseVisualStyleBackColor = true;
            rb_NotSplit.CheckedChanged += split_CheckedChanged;

            label5.AutoSize = true;
            label5.Location = new Point(9, 153);
            label5.Name = "label5";
            label5.Size = new Size(186, 13);
            label5.TabIndex = 12;
            label5.Text = "Формировать отчет в разбивке по:";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(438, 426);
            ControlBox = false;
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "ExamDateControlResultReportDialog";
            Text = "К-13 Контроль наличия результатов ГИА-9";
            Controls.SetChildIndex(groupBox1, 0);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)wavelookUp.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
