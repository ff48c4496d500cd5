/*
 * A WinForms dialog that collects the filter for a participant-registration report: one MSU, ATE
 * and OO (each as a Guid?), a stage from a lookup, and a breakdown kind. The constructor sets up
 * three single-select dictionary selectors. Each click builds a fresh presenter just before its
 * dictionary opens, and each selection copies the chosen value into a backing field. The OO
 * presenter is given the MSU and ATE values held at click time, so those picks feed into it. All
 * four radio buttons share one handler that turns the checked button into RerportKind. The IView
 * members forward to the base form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting
{
    public class RegistrationReportDialog : RbdReportForm, IRegistrationReport
    {
        #region .ctor     

        public RegistrationReportDialog()
        {
            // Must run first: the selectors and radio buttons configured below are created here.
            InitializeComponent();

            #region Выбор МСУ
            // Выбор МСУ
            MoyoSelector.Title = "Справочник МСУ";
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += delegate
            {
                // SingleSelection is unboxed to Guid?, so null clears the field; any value that is
                // not a Guid makes this cast throw.
                SelectedMoyo = (Guid?)MoyoSelector.SingleSelection;
            };
            MoyoSelector.OnClick += delegate
            {
                // The presenter is replaced on every click, so Key.RegionCode is read fresh each
                // time the dictionary opens.
                MoyoSelector.Presenter =
                    new GovernmentsDictionaryDialogPresenter(typeof (CommonDictionaryDialog), Key.RegionCode, null);
            };
            #endregion

            #region Выбор АТЕ
            // Выбор АТЕ
            AteSelector.Title = "Справочник АТЕ";
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += delegate
            {
                SelectedAte = (Guid?)AteSelector.SingleSelection;
            };
            AteSelector.OnClick += delegate
            {
                AteSelector.Presenter =
                    new AreasDictionaryDialogPresenter(typeof (CommonDictionaryDialog), Key.RegionCode);
            };
            #endregion

            #region Выбор ОО
            // Выбор ОО
            OySelector.Title = "Справочник OО";
            OySelector.AllowMultiselect = false;
            OySelector.OnSelect += delegate
            {
                SelectedOy = (Guid?)OySelector.SingleSelection;
            };
            OySelector.OnClick += delegate
            {
                // SelectedMoyo and SelectedAte are read at click time, and either may still be
                // null. Changing MSU or ATE afterwards does not touch an OO already chosen.
                OySelector.Presenter =
                    new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), SelectedMoyo, SelectedAte);
            };
            #endregion

            // Заполним радиобаттан по умолчанию
            radioButtonNotSplit.Checked = true;
        }

        #endregion

        #region Выбранные значения
        private Guid? _selectedMoyo;
        /// <summary>
        /// Выбранный МСУ
        /// </summary>
        public Guid? SelectedMoyo
        {
            get { return _selectedMoyo; }
            set { _selectedMoyo = value; }
        }

        private Guid? _selectedOy;
        /// <summary>
        /// Выбранный ОО
        /// </summary>
        public Guid? SelectedOy
        {
            get { return _selectedOy; }
            set { _selectedOy = value; }
        }

        private Guid? _selectedAte;
        /// <summary>
        /// Выбранный АТЕ
        /// </summary>
        public Guid? SelectedAte
        {
            get { return _selectedAte; }
            set { _selectedAte = value; }
        }

        /// <summary>
        /// Выбранный Этап
        /// </summary>
        public Int32? SelectedWave
        {
            get
            {
                // Null when no stage is chosen; the editor then shows its NullText.
                return (Int32?)wavelookUp.EditValue;
            }
            set
            {
                wavelookUp.EditValue = value;
            }
        }

        /// <summary>
        /// Список этапов
        /// </summary>
        public List<INameEntity<Int32>> WavesList
        {
            set
            {
                // Write-only: the list goes straight into the lookup and is not kept, so it cannot
                // be read back.
                wavelookUp.Bind(value);
            }
        }

        /// <summary>
        /// Starts at the enum default. The constructor's Checked = true raises CheckedChanged
        /// through the designer-wired handler, so it reads All once construction ends.
        /// </summary>
        public ReportDataType RerportKind
        {
            set;
            get;
        }

        #endregion

        #region Key
        protected IKeyCode Key
        {
            get
            {
                // Resolved from the container on every access, not cached.
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }

        }
        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Every radio button raises this event, both when it is checked and when it is unchecked.
        /// The chain reads the current state, so the checked button decides the kind. If none is
        /// checked, RerportKind keeps its value.
        /// </summary>
        private void split_CheckedChanged(object sender, EventArgs e)
        {        
            if (radioButtonNotSplit.Checked) RerportKind = ReportDataType.All;
            if (radioButtonGovernment.Checked) RerportKind = ReportDataType.MOUO;
            if (radioButtonArea.Checked) RerportKind = ReportDataType.ATE;
            if (radioButtonSchool.Checked) RerportKind = ReportDataType.School;
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped and only
            // base.Dispose does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        #region InitializeComponent
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private Label label1;
        private DictionarySelector OySelector;
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;
        private Label label4;
        private Label label3;
        private Label label2;
        private DevExpress.XtraEditors.LookUpEdit wavelookUp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton radioButtonSchool;
        private System.Windows.Forms.RadioButton radioButtonArea;
        private System.Windows.Forms.RadioButton radioButtonGovernment;
        private System.Windows.Forms.RadioButton radioButtonNotSplit;
        
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonSchool = new System.Windows.Forms.RadioButton();
            this.radioButtonArea = new System.Windows.Forms.RadioButton();
            this.radioButtonGovernment = new System.Windows.Forms.RadioButton();
            this.radioButtonNotSplit = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.wavelookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.OySelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wavelookUp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(276, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(201, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.radioButtonSchool);
            this.groupBox1.Controls.Add(this.radioButtonArea);
            this.groupBox1.Controls.Add(this.radioButtonGovernment);
            this.groupBox1.Controls.Add(this.radioButtonNotSplit);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.wavelookUp);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.OySelector);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(337, 292);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // radioButtonSchool
            // 
            this.radioButtonSchool.AutoSize = true;
            this.radioButtonSchool.Location = new System.Drawing.Point(72, 245);
            this.radioButtonSchool.Name = "radioButtonSchool";
            this.radioButtonSchool.Size = new System.Drawing.Size(41, 17);
            this.radioButtonSchool.TabIndex = 16;
            this.radioButtonSchool.TabStop = true;
            this.radioButtonSchool.Text = "ОО";
            this.radioButtonSchool.UseVisualStyleBackColor = true;
            this.radioButtonSchool.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // radioButtonArea
            // 
            this.radioButtonArea.AutoSize = true;
            this.radioButtonArea.Location = new System.Drawing.Point(72, 222);
            this.radioButtonArea.Name = "radioButtonArea";
            this.radioButtonArea.Size = new System.Drawing.Size(44, 17);
            this.radioButtonArea.TabIndex = 15;
            this.radioButtonArea.TabStop = true;
            this.radioButtonArea.Text = "АТЕ";
            this.radioButtonArea.UseVisualStyleBackColor = true;
            this.radioButtonArea.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // radioButtonGovernment
            // 
            this.radioButtonGovernment.AutoSize = true;
            this.radioButtonGovernment.Location = new System.Drawing.Point(72, 199);
            this.radioButtonGovernment.Name = "radioButtonGovernment";
            this.radioButtonGovernment.Size = new System.Drawing.Size(56, 17);
            this.radioButtonGovernment.TabIndex = 14;
            this.radioButtonGovernment.TabStop = true;
            this.radioButtonGovernment.Text = "МСУ";
            this.radioButtonGovernment.UseVisualStyleBackColor = true;
            this.radioButtonGovernment.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // radioButtonNotSplit
            // 
            this.radioButtonNotSplit.AutoSize = true;
            this.radioButtonNotSplit.Location = new System.Drawing.Point(72, 176);
            this.radioButtonNotSplit.Name = "radioButtonNotSplit";
            this.radioButtonNotSplit.Size = new System.Drawing.Size(93, 17);
            this.radioButtonNotSplit.TabIndex = 13;
            this.radioButtonNotSplit.TabStop = true;
            this.radioButtonNotSplit.Text = "не разбивать";
            this.radioButtonNotSplit.UseVisualStyleBackColor = true;
            this.radioButtonNotSplit.CheckedChanged += new System.EventHandler(this.split_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 156);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(186, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Формировать отчет в разбивке по:";
            // 
            // wavelookUp
            // 
            this.wavelookUp.Location = new System.Drawing.Point(72, 118);
            this.wavelookUp.Name = "wavelookUp";
            this.wavelookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wavelookUp.Properties.NullText = "Выберите этап";
            this.wavelookUp.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.wavelookUp.Properties.ShowHeader = false;
            this.wavelookUp.Size = new System.Drawing.Size(171, 20);
            this.wavelookUp.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Этап:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "ОО:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "ATE:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "МСУ:";
            // 
            // OySelector
            // 
            this.OySelector.AllowMultiselect = false;
            this.OySelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OySelector.IsChanged = false;
            this.OySelector.Location = new System.Drawing.Point(72, 85);
            this.OySelector.Name = "OySelector";
            this.OySelector.Presenter = null;
            this.OySelector.Selections = null;
            this.OySelector.SingleSelection = null;
            this.OySelector.Size = new System.Drawing.Size(259, 27);
            this.OySelector.TabIndex = 2;
            this.OySelector.Title = null;
            this.OySelector.UndefinedText = null;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(72, 52);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(259, 27);
            this.AteSelector.TabIndex = 1;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(72, 19);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(259, 27);
            this.MoyoSelector.TabIndex = 0;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // RegistrationReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 348);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RegistrationReportDialog";
            this.Text = "СБ-10 Контроль регистрации участников в ОО";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wavelookUp.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region IView Members

        /// <summary>
        /// An explicit implementation, so the IView Enabled forwards to the form's own Enabled.
        /// </summary>
        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        // ReSharper disable once InconsistentNaming
        event EventHandler IView.Load
        {
            // Subscriptions through IView go straight to the form's Load event, so they fire when
            // the form loads.
            add { Load += value; }
            remove { Load -= value; }
        }
        #endregion
        #endregion
        #endregion
    }
}
