/*
 * Dialog for the PL-02 report. It collects the filters a presenter reads through
 * ISchoolToStationReport: the exam from the exam selector, and either an MCU or an ATE chosen from
 * a dictionary selector. The constructor first builds the controls, then links each control's
 * select event to a backing field, so each property holds the latest pick. Two radio buttons
 * switch the mode. The chosen mode sets the report kind, clears the other selector and its
 * property, and shows only the matching selector. The dialog opens in MCU mode because the
 * constructor checks that radio last.
 */
#region using

using System;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums; 

#endregion

namespace RBD.Client.Forms.Reporting.Planing
{
    /// <summary>
    /// Форма отчета ПЛ-02: Прикрепление ОО к ППЭ 
    /// </summary>
    public class SchoolToStationReportDialog : RbdReportForm, ISchoolToStationReport
    {
        /// <summary>
        /// InitializeComponent never adds anything to this container, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private Forms.Controls.Reporting.ExamSelectorControl examSelectorControl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonATE;
        private System.Windows.Forms.RadioButton radioButtonMOUO;
        
        /// <summary>
        /// The two selectors overlap on the form, and only one is visible at a time, as set by the
        /// radio handler.
        /// </summary>
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;

        private int? selectedExam;
        /// <summary>
        /// Выбранный номер ЕГЭ
        /// </summary>
        public int? SelectedExam { get => selectedExam; set => selectedExam = value; }

        private Guid? selectedMoyo;
        /// <summary>
        /// Код выбранного МСУ
        /// </summary>
        public Guid? SelectedMoyo { get => selectedMoyo; set => selectedMoyo = value; }

        private Guid? selectedAte;
        /// <summary>
        /// Код выбранного АТЕ
        /// </summary>
        public Guid? SelectedAte { get => selectedAte; set => selectedAte = value; }

        /// <summary>
        /// Only the radio handler sets this. It is MCU while radioButtonMOUO is checked and ATE
        /// otherwise.
        /// </summary>
        private ReportDataType reportKind;
        public ReportDataType RerportKind { get => reportKind; set => reportKind = value; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SchoolToStationReportDialog()
        {
            InitializeComponent();
            examSelectorControl.Init();
            // The exam is copied only when the control raises OnSelect, so SelectedExam stays null
            // until the user picks one.
            examSelectorControl.OnSelect += () => { SelectedExam = examSelectorControl.SelectedExam;};

            //Выбор МСУ
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (a, b) => { SelectedMoyo = (Guid?)MoyoSelector.SingleSelection; };
            // Each click builds a fresh presenter scoped to the region code resolved through Key
            // before the selector opens its dictionary.
            MoyoSelector.OnClick += (a, b) => { MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, null); };

            //Выбор АТЕ
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (a, b) => { SelectedAte = (Guid?)AteSelector.SingleSelection; };
            AteSelector.OnClick += (a, b) => { AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode); }; 

            // Only radioButtonMOUO has a handler. Both radios sit in the same group box, so
            // checking ATE unchecks MOUO, which raises this event as well.
            radioButtonMOUO.CheckedChanged += (a, b) =>
            {
                RerportKind = radioButtonMOUO.Checked ? ReportDataType.MCU : ReportDataType.ATE;

                if (radioButtonMOUO.Checked)
                {
                    SelectedAte = null;
                    // The control is cleared along with the property, so a value from the hidden
                    // mode cannot stay on screen or come back later.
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
            // This is set after the handler is attached, so the handler runs once at startup: the
            // ATE selector is hidden and RerportKind becomes MCU.
            radioButtonMOUO.Checked = true;
        }

        /// <summary>
        /// Ключи
        /// </summary>
        protected TORNETOR.Client.Dto.Interfaces.IKeyCode Key
        {
            // The key service is resolved from the container on every access and is not cached in
            // the dialog.
            get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>(); }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Флаг, указывающий, был ли освобожден ресурс при явном вызове. Обычно параметр принимает значение true. Возможные значения: true — уничтожены управляемое и неуправляемое хранилища. false — освобождается только неуправляемое хранилище</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The selectors are placed at y = 175 and y = 199 with a height of 27, so they overlap.
        /// The radio handler is what keeps them from showing together.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.AteSelector = new DictionarySelector();
            this.MoyoSelector = new DictionarySelector();
            this.examSelectorControl = new RBD.Client.Forms.Controls.Reporting.ExamSelectorControl();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(299, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(224, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioButtonATE);
            this.groupBox1.Controls.Add(this.radioButtonMOUO);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Controls.Add(this.examSelectorControl);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 251);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 159);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(43, 204);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 35;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(43, 180);
            this.radioButtonMOUO.Name = "radioButtonMOUO";
            this.radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
            this.radioButtonMOUO.TabIndex = 34;
            this.radioButtonMOUO.Text = "МСУ";
            this.radioButtonMOUO.UseVisualStyleBackColor = true;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(106, 199);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(237, 27);
            this.AteSelector.TabIndex = 33;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(106, 175);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(237, 27);
            this.MoyoSelector.TabIndex = 32;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // examSelectorControl
            // 
            this.examSelectorControl.Location = new System.Drawing.Point(10, 19);
            this.examSelectorControl.Name = "examSelectorControl";
            this.examSelectorControl.SelectedSubject = null;
            this.examSelectorControl.SelectedWave = null;
            this.examSelectorControl.Size = new System.Drawing.Size(343, 137);
            this.examSelectorControl.TabIndex = 24;
            // 
            // SchoolToStationReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 306);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SchoolToStationReportDialog";
            this.Text = "ПЛ-02 Прикрепление ОО к ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #region IView

        /// <summary>
        /// This is an explicit interface member that forwards to the form's own Enabled property,
        /// so presenters can enable or disable the dialog through IView.
        /// </summary>
        bool RBD.Client.MVP.IView.Enabled { get { return Enabled; } set { Enabled = value; } }

        /// <summary>
        /// Subscriptions made through IView are forwarded to the form's Load event, so presenter
        /// handlers run when the form loads.
        /// </summary>
        event EventHandler RBD.Client.MVP.IView.Load { add { Load += value; } remove { Load -= value; } }

        #endregion


    }
}
