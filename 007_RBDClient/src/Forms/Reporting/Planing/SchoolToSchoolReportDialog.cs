using System;
using System.ComponentModel;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Reporting.Planing
{
    /// <summary>
    /// Filter dialog for the report that links registration schools to exam venues, narrowed either
    /// by Moyo or by Ate, never both.
    /// </summary>
    public class SchoolToSchoolReportDialog : RbdReportForm, ISchoolToSchoolReport
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private OpusExamSelectorControl examSelectorControl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonATE;
        private System.Windows.Forms.RadioButton radioButtonMOUO;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector AteSelector;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector MoyoSelector;
        private int? _selectedExam;
        private Guid? _selectedMoyo;
        private Guid? _selectedAte;
        private ReportDataType _rerportKind;

        private IContainer components = null;


        public SchoolToSchoolReportDialog()
        {
            InitializeComponent();
            examSelectorControl.OpusInit();

            // SelectedExam is only refreshed from the selector's OnSelect event, so it stays null
            // until the user picks an exam.
            examSelectorControl.OnSelect += () => { SelectedExam = examSelectorControl.SelectedExam; };

            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (a, b) => { SelectedMoyo = (Guid?)MoyoSelector.SingleSelection; };
            // The dictionary presenter is created on each click, so it always uses the region key
            // current at that moment.
            MoyoSelector.OnClick += (a, b) => { MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, null); };

            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (a, b) => { SelectedAte = (Guid?)AteSelector.SingleSelection; };
            AteSelector.OnClick += (a, b) => { AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode); };


            // Switching the radio button clears the hidden selector's value and its field, so the
            // presenter never receives both a Moyo and an Ate.
            radioButtonMOUO.CheckedChanged += (a, b) =>
                        {
                            RerportKind = radioButtonMOUO.Checked ? ReportDataType.MOUO : ReportDataType.ATE;
                            if (radioButtonMOUO.Checked)
                            {
                                SelectedAte = null;
                                AteSelector.SetSelectedValue<Guid>(null);
                                AteSelector.Visible = false;
                                MoyoSelector.Visible = true;
                            }
                            else
                            {
                                SelectedMoyo = null;
                                MoyoSelector.SetSelectedValue<Guid>(null);
                                MoyoSelector.Visible = false;
                                AteSelector.Visible = true;
                            }
                        };
            // Setting Checked fires the handler above and leaves the dialog in Moyo mode with the
            // Ate selector hidden. If the value is already true, no event fires and both selectors
            // stay visible.
            radioButtonMOUO.Checked = true;
        }

        #region Properties

        public Int32? SelectedExam
        {
            get { return _selectedExam; }
            set { _selectedExam = value; }
        }

        public Guid? SelectedMoyo
        {
            get { return _selectedMoyo; }
            set { _selectedMoyo = value; }
        }

        public Guid? SelectedAte
        {
            get { return _selectedAte; }
            set { _selectedAte = value; }
        }

        public ReportDataType RerportKind
        {
            get { return _rerportKind; }
            set { _rerportKind = value; }
        }

        /// <summary>
        /// Resolved from the container on each access rather than cached.
        /// </summary>
        protected IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        event EventHandler IView.Load
        {
            add { this.Load += value; }
            remove { this.Load -= value; }
        }

        #endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            groupBox1 = new System.Windows.Forms.GroupBox();
            label4 = new System.Windows.Forms.Label();
            radioButtonATE = new System.Windows.Forms.RadioButton();
            radioButtonMOUO = new System.Windows.Forms.RadioButton();
            AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            examSelectorControl = new RBD.Client.Forms.Controls.Reporting.OpusExamSelectorControl();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(310, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(235, 10);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(radioButtonATE);
            groupBox1.Controls.Add(radioButtonMOUO);
            groupBox1.Controls.Add(AteSelector);
            groupBox1.Controls.Add(MoyoSelector);
            groupBox1.Controls.Add(examSelectorControl);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(373, 200);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Фильтр";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(21, 112);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(195, 13);
            label4.TabIndex = 36;
            label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // radioButtonATE
            // 
            radioButtonATE.AutoSize = true;
            radioButtonATE.Location = new System.Drawing.Point(53, 157);
            radioButtonATE.Name = "radioButtonATE";
            radioButtonATE.Size = new System.Drawing.Size(44, 17);
            radioButtonATE.TabIndex = 35;
            radioButtonATE.Text = "АТЕ";
            radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // radioButtonMOUO
            // 
            radioButtonMOUO.AutoSize = true;
            radioButtonMOUO.Location = new System.Drawing.Point(53, 133);
            radioButtonMOUO.Name = "radioButtonMOUO";
            radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
            radioButtonMOUO.TabIndex = 34;
            radioButtonMOUO.Text = "МСУ";
            radioButtonMOUO.UseVisualStyleBackColor = true;
            // 
            // AteSelector
            // 
            AteSelector.AllowMultiselect = false;
            AteSelector.IsChanged = false;
            AteSelector.Location = new System.Drawing.Point(116, 152);
            AteSelector.Name = "AteSelector";
            AteSelector.Presenter = null;
            AteSelector.Selections = null;
            AteSelector.SingleSelection = null;
            AteSelector.Size = new System.Drawing.Size(237, 27);
            AteSelector.TabIndex = 33;
            AteSelector.Title = null;
            AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.IsChanged = false;
            MoyoSelector.Location = new System.Drawing.Point(116, 128);
            MoyoSelector.Name = "MoyoSelector";
            MoyoSelector.Presenter = null;
            MoyoSelector.Selections = null;
            MoyoSelector.SingleSelection = null;
            MoyoSelector.Size = new System.Drawing.Size(237, 27);
            MoyoSelector.TabIndex = 32;
            MoyoSelector.Title = null;
            MoyoSelector.UndefinedText = null;
            // 
            // examSelectorControl
            // 
            examSelectorControl.Location = new System.Drawing.Point(10, 19);
            examSelectorControl.Name = "examSelectorControl";
            examSelectorControl.SelectedSubject = null;
            examSelectorControl.SelectedWave = null;
            examSelectorControl.Size = new System.Drawing.Size(343, 83);
            examSelectorControl.TabIndex = 24;
            // 
            // SchoolToSchoolReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 256);
            this.ControlBox = false;
            this.Controls.Add(groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SchoolToSchoolReportDialog";
            this.Text = "ИС-02 Прикрепление ОО регистрации к ОО проведения";
            this.Controls.SetChildIndex(groupBox1, 0);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
