/*
 * Dialog that gathers the filters for a people-by-category report and exposes them through the
 * properties of IPeopleCategoriesReport. The constructor wires the control events so that each
 * selector, checkbox or radio-button change is copied straight into an auto-property, and callers
 * read those properties rather than the controls. The checked GIA forms are merged into one flag
 * value when read. The GIA picker is hidden whenever the test type changes to anything other than
 * Gve.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using System.Linq;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;
using RBD.Client.Forms.Dialogs;

namespace RBD.Client.Forms.Reporting
{
    public class PeopleCategoriesReportDialog : RbdReportForm, IPeopleCategoriesReport
    {
        private GroupBox groupBox1;
        private Label label2;
        private Label label3;
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;
        private CheckBox checkBoxSchoolDetailed;
        private Label label4;
        private CheckBox checkBoxDoubleGroup;
        private RadioButton radioButtonArea;
        private RadioButton radioButtonGovernment;
        private WaveSelectorControl waveSelectorControl;
        private DevExpress.XtraEditors.CheckedComboBoxEdit ddl_Gia;
        private Label label1;
        private Label label5;
        private DevExpress.XtraEditors.LookUpEdit TestTypeEdit;
        private IContainer components = null;

        public PeopleCategoriesReportDialog()
        {
            InitializeComponent();
            // Both flags start false, matching the unchecked boxes, before any CheckedChanged
            // handler exists.
            SchoolDetailed = false;
            DoubleGroup = false;

            label1.Text = "Форма ГИА:";

            waveSelectorControl.Init(true);
            // Subscribed before the initial value is assigned, so SelectedWave follows every later
            // selection.
            waveSelectorControl.OnSelect += () => SelectedWave = waveSelectorControl.SelectedWave;
            waveSelectorControl.SelectedWave = -1;
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (a, b) => SelectedMoyo = (Guid?) MoyoSelector.SingleSelection;
            MoyoSelector.OnClick += (a, b) =>
                {
                    // A new presenter is built on every click and reads Key afresh, so it uses the
                    // region code current at click time.
                    MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof (CommonDictionaryDialog), Key.RegionCode, null);
                };
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (a, b) => SelectedAte = (Guid?) AteSelector.SingleSelection;
            AteSelector.OnClick += (a, b) =>
                {
                    AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof (CommonDictionaryDialog), Key.RegionCode);
                };
            // Only the Government button is handled. The two radio buttons share groupBox1, so
            // checking Area unchecks Government, which fires this handler and sets ATE.
            radioButtonGovernment.CheckedChanged +=
                (a, b) => { RerportKind = radioButtonGovernment.Checked ? ReportDataType.MOUO : ReportDataType.ATE; };
            checkBoxSchoolDetailed.CheckedChanged += (a, b) => { SchoolDetailed = checkBoxSchoolDetailed.Checked; };
            checkBoxDoubleGroup.CheckedChanged += (a, b) => { DoubleGroup = checkBoxDoubleGroup.Checked; };
            // Set after the handler is attached, so the change from the designer's unchecked state
            // runs it and RerportKind starts as MOUO.
            radioButtonGovernment.Checked = true;

            // The enum values are the item keys, which lets SelectedGia cast each checked key back
            // to Gia.
            ddl_Gia.Bind(new List<INameEntity<int>>
                {
                    new NameEntity<int>((int)Gia.Gia11, Gia.Gia11.GetDescription()),
                    new NameEntity<int>((int)Gia.Gia9, Gia.Gia9.GetDescription())
                });

            ddl_Gia.SetEditValue(null);

        }



        #region Принадлежит Назначениям интерфейцам IReportView, IPeopleCategoriesReport

        /// <summary>
        /// Write-only: the list becomes the lookup's data source, and the choice is read back
        /// through SelectedType.
        /// </summary>
        public IEnumerable<INameEntity<int>> TestTypesList
        {
            set { TestTypeEdit.Bind(value); }
        }

        #endregion
        
        #region Принадлежит интерфейсу IPeopleCategoriesReport

        /// <summary>
        /// Plain stores that never touch the controls. The constructor's handlers fill them, so
        /// they reflect only changes that arrived through events.
        /// </summary>
        public Guid? SelectedMoyo { get; set; }
        public Guid? SelectedAte { get; set; }
        public int? SelectedWave { get; set; }
        public bool SchoolDetailed { get; set; }
        public bool DoubleGroup { get; set; }
        public ReportDataType RerportKind { get; set; }

        public TestTypeCode SelectedType
        {
            // The edit value is cast directly to TestTypeCode when it is present.
            get { return TestTypeEdit.EditValue == null ? TestTypeCode.Gve : (TestTypeCode)TestTypeEdit.EditValue; }
            set { TestTypeEdit.EditValue = value; }
        }

        #endregion

        // Лишь для упрощения доступа из билдера
        protected IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        /// <summary>
        /// Combines the checked items into one Gia value with bitwise OR. With both items checked,
        /// the result is Gia11 | Gia9. With none checked, it is default(Gia).
        /// </summary>
        public Gia SelectedGia
        {
            get
            {
                var result = default(Gia);
                var lst = ddl_Gia.GetCobmoSelected().ToList();
                if (lst.Count == 0) return result;
                lst.ForEach(c => result = result | (Gia)c);
                return result;
            }
        }

        /// <summary>
        /// The label is toggled together with the picker so that neither is left showing alone.
        /// </summary>
        private void SetGiaFilterVisible(bool visible)
        {
            ddl_Gia.Visible = visible;
            label1.Visible = visible;
        }

        /// <summary>
        /// Attached to TestTypeEdit.EditValueChanged in InitializeComponent, so it also runs when
        /// SelectedType is assigned in code.
        /// </summary>
        private void TestTypeEdit_ValueChanged(object sender, EventArgs e)
        {
            // Read through SelectedType, so an empty editor counts as Gve here too.
            if (SelectedType == TestTypeCode.Gve)
            {
                SetGiaFilterVisible(true);
            }
            else
            {
                SetGiaFilterVisible(false);
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the designer component container before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the filter controls inside groupBox1 and repositions the inherited show and
        /// cancel buttons. Layout stays suspended, and the editor properties stay in BeginInit,
        /// until all settings are applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TestTypeEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.ddl_Gia = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.waveSelectorControl = new RBD.Client.Forms.Controls.Reporting.WaveSelectorControl();
            this.checkBoxSchoolDetailed = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxDoubleGroup = new System.Windows.Forms.CheckBox();
            this.radioButtonArea = new System.Windows.Forms.RadioButton();
            this.radioButtonGovernment = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TestTypeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddl_Gia.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(302, 10);
            // 
            // btnShow
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(227, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.TestTypeEdit);
            this.groupBox1.Controls.Add(this.ddl_Gia);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.waveSelectorControl);
            this.groupBox1.Controls.Add(this.checkBoxSchoolDetailed);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.checkBoxDoubleGroup);
            this.groupBox1.Controls.Add(this.radioButtonArea);
            this.groupBox1.Controls.Add(this.radioButtonGovernment);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 359);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 127);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "Тип тестирования:";
            // 
            // TestTypeEdit
            // 
            this.TestTypeEdit.Location = new System.Drawing.Point(128, 124);
            this.TestTypeEdit.Name = "TestTypeEdit";
            this.TestTypeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TestTypeEdit.Properties.NullText = "Выберите тип тестирования";
            this.TestTypeEdit.Properties.PopupWidth = 150;
            this.TestTypeEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.TestTypeEdit.Properties.ShowHeader = false;
            this.TestTypeEdit.Size = new System.Drawing.Size(135, 20);
            this.TestTypeEdit.TabIndex = 27;
            this.TestTypeEdit.EditValueChanged += new System.EventHandler(this.TestTypeEdit_ValueChanged);
            // 
            // ddl_Gia
            // 
            this.ddl_Gia.Location = new System.Drawing.Point(128, 152);
            this.ddl_Gia.Name = "ddl_Gia";
            this.ddl_Gia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ddl_Gia.Properties.PopupFormSize = new System.Drawing.Size(150, 150);
            this.ddl_Gia.Properties.SelectAllItemCaption = "Выбрать все";
            this.ddl_Gia.Properties.ShowButtons = false;
            this.ddl_Gia.Size = new System.Drawing.Size(135, 20);
            this.ddl_Gia.TabIndex = 26;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 155);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Форма ГИА:";
            // 
            // waveSelectorControl
            // 
            this.waveSelectorControl.Location = new System.Drawing.Point(48, 92);
            this.waveSelectorControl.Name = "waveSelectorControl";
            this.waveSelectorControl.SelectedWave = null;
            this.waveSelectorControl.Size = new System.Drawing.Size(309, 32);
            this.waveSelectorControl.TabIndex = 24;
            // 
            // checkBoxSchoolDetailed
            // 
            this.checkBoxSchoolDetailed.AutoSize = true;
            this.checkBoxSchoolDetailed.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxSchoolDetailed.Location = new System.Drawing.Point(91, 202);
            this.checkBoxSchoolDetailed.Name = "checkBoxSchoolDetailed";
            this.checkBoxSchoolDetailed.Size = new System.Drawing.Size(145, 17);
            this.checkBoxSchoolDetailed.TabIndex = 23;
            this.checkBoxSchoolDetailed.Text = "Детализировать до ОО";
            this.checkBoxSchoolDetailed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxSchoolDetailed.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 258);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // checkBoxDoubleGroup
            // 
            this.checkBoxDoubleGroup.AutoSize = true;
            this.checkBoxDoubleGroup.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.Location = new System.Drawing.Point(91, 225);
            this.checkBoxDoubleGroup.Name = "checkBoxDoubleGroup";
            this.checkBoxDoubleGroup.Size = new System.Drawing.Size(256, 17);
            this.checkBoxDoubleGroup.TabIndex = 21;
            this.checkBoxDoubleGroup.Text = "Формировать отчет в разбивке по МСУ/АТЕ";
            this.checkBoxDoubleGroup.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.UseVisualStyleBackColor = true;
            // 
            // radioButtonArea
            // 
            this.radioButtonArea.AutoSize = true;
            this.radioButtonArea.Location = new System.Drawing.Point(91, 297);
            this.radioButtonArea.Name = "radioButtonArea";
            this.radioButtonArea.Size = new System.Drawing.Size(46, 17);
            this.radioButtonArea.TabIndex = 20;
            this.radioButtonArea.Text = "АТЕ";
            this.radioButtonArea.UseVisualStyleBackColor = true;
            // 
            // radioButtonGovernment
            // 
            this.radioButtonGovernment.AutoSize = true;
            this.radioButtonGovernment.Location = new System.Drawing.Point(91, 274);
            this.radioButtonGovernment.Name = "radioButtonGovernment";
            this.radioButtonGovernment.Size = new System.Drawing.Size(49, 17);
            this.radioButtonGovernment.TabIndex = 19;
            this.radioButtonGovernment.Text = "МСУ";
            this.radioButtonGovernment.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(55, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "ATE:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(52, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "МСУ:";
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(91, 59);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(254, 27);
            this.AteSelector.TabIndex = 11;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(91, 26);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(254, 27);
            this.MoyoSelector.TabIndex = 10;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // PeopleCategoriesReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 420);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PeopleCategoriesReportDialog";
            this.Text = "СБ-06 Количество участников по категориям";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TestTypeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddl_Gia.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
