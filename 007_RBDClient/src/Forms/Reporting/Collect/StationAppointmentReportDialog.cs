/*
 * Dialog for the K-01B station appointment report. The user picks a wave and exam date, then uses
 * two radio buttons to choose either a single government (MSU) or a single area (ATE). Constructor
 * handlers copy each control's selection into the public view properties, so a presenter reads
 * plain values rather than controls. Each selector click builds a fresh dictionary presenter,
 * using the region code resolved from the container. Switching territory mode clears the other
 * mode's selection and hides its selector. HideTerritoryFilter removes the whole territory panel.
 */
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Collect.MVP;
using RBD.Common.Enums;
using RBD.Client.MVP;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RBD.Client.Forms.Reporting.Collect
{
    /// <summary>
    /// Диалог запуска отчета К-01Б контроля назначения ППЭ.
    /// </summary>
    public class StationAppointmentReportDialog : RbdReportForm, IStationAppointmentReport
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private ExamDateSelectorControl examDateSelector;
        private Label label4;
        private DevExpress.XtraEditors.PanelControl territoryFilterPanel;
        private RadioButton radioButtonATE;
        private RadioButton radioButtonMOUO;
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;

        /// <summary>
        /// Resolved from the container on every access rather than cached; only the region code is
        /// used from it.
        /// </summary>
        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public StationAppointmentReportDialog()
        {
            InitializeComponent();
            
            examDateSelector.Init(true);
            // Wave and exam date are copied together on each selection, so the two properties
            // always come from the same pick.
            examDateSelector.OnSelect += () =>
                                             {
                                                 SelectedWave = examDateSelector.SelectedWave;
                                                 SelectedExamDate = examDateSelector.SelectedExamDate;
                                             };


            // Single-select, so SingleSelection holds the one chosen government ID, or null.
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (a, b) =>
            {
                SelectedGovernment = (Guid?)MoyoSelector.SingleSelection;
            };

            MoyoSelector.OnClick += (a, b) =>
            {
                // Each click builds a new presenter for the current region code; nothing is reused
                // between clicks.
                MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(
                    typeof(CommonDictionaryDialog), Key.RegionCode, null);
            };

            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (a, b) =>
            {
                SelectedArea = (Guid?)AteSelector.SingleSelection;
            };
            AteSelector.OnClick += (a, b) =>
            {
                AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };

            // Only MOUO's CheckedChanged is handled. Both buttons sit in territoryFilterPanel, so
            // checking ATE unchecks MOUO and runs this same handler with Checked false.
            radioButtonMOUO.CheckedChanged += (a, b) =>
            {
                RerportKind = radioButtonMOUO.Checked ? ReportDataType.MOUO : ReportDataType.ATE;
                if (radioButtonMOUO.Checked)
                {
                    // Clearing both the property and the selector's shown value keeps an earlier,
                    // now hidden, ATE choice from being reported.
                    SelectedArea = null;
                    AteSelector.SetSelectedValue<Guid>(null);
                    AteSelector.Visible = false;

                    MoyoSelector.Visible = true;
                }
                else
                {
                    // Likewise clears any government chosen before switching to ATE.
                    SelectedGovernment = null;

                    MoyoSelector.SetSelectedValue<Guid>(null);
                    MoyoSelector.Visible = false;
                    AteSelector.Visible = true;
                }
                
            };

            // The designer leaves both buttons unchecked, so this change fires the handler above;
            // it sets RerportKind to MOUO and shows only the government selector.
            radioButtonMOUO.Checked = true;
        
        }

        /// <summary>
        /// Номер волны
        /// </summary>
        public int? SelectedWave { get; set; }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string SelectedExamDate { get; set; }

        /// <summary>
        /// Null until a government is chosen; reset to null on switching to ATE.
        /// </summary>
        public Guid? SelectedGovernment { get; set; }

        /// <summary>
        /// Null until an area is chosen; reset to null on switching to MSU.
        /// </summary>
        public Guid? SelectedArea { get; set; }

        /// <summary>
        /// Set by the MOUO radio handler: MOUO while that button is checked, otherwise ATE.
        /// </summary>
        public ReportDataType RerportKind { get; set; }
        
        public void SetWindowCaption(string caption)
        {
            Text = caption;
        }

        /// <summary>
        /// Код предмета
        /// </summary>
        public int? SelectedSubjectCode
        {
            // This dialog has no subject filter, so the code is always null.
            get { return null; }
        }

        /// <summary>
        /// Коллекция экзаменов, выбранная через фильтр
        /// </summary>
        public int[] ExamIds
        {
            // Read from the exam date selector on each access rather than stored.
            get{ return examDateSelector.GetExamIds(); }
        }

        /// <summary>
        /// Освобождение неуправляемых ресурсов
        /// </summary>
        /// <param name="disposing">Если has value <c>true</c> освобождение управляемых и неуправляемых ресурсов
        ///	иначе освобождение только неуправляемых ресурсов</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.examDateSelector = new RBD.Client.Forms.Controls.Reporting.ExamDateSelectorControl();
            this.territoryFilterPanel = new DevExpress.XtraEditors.PanelControl();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.territoryFilterPanel)).BeginInit();
            this.territoryFilterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(333, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(258, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.territoryFilterPanel);
            this.groupBox1.Controls.Add(this.examDateSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(394, 234);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // examDateSelector
            // 
            this.examDateSelector.SelectedWave = null;
            this.examDateSelector.Location = new System.Drawing.Point(25, 19);
            this.examDateSelector.Name = "examDateSelector";
            
            this.examDateSelector.Size = new System.Drawing.Size(349, 93);
            this.examDateSelector.TabIndex = 38;
            // 
            // territoryFilterPanel
            // 
            this.territoryFilterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.territoryFilterPanel.Controls.Add(this.label4);
            this.territoryFilterPanel.Controls.Add(this.MoyoSelector);
            this.territoryFilterPanel.Controls.Add(this.radioButtonATE);
            this.territoryFilterPanel.Controls.Add(this.AteSelector);
            this.territoryFilterPanel.Controls.Add(this.radioButtonMOUO);
            this.territoryFilterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.territoryFilterPanel.Location = new System.Drawing.Point(3, 131);
            this.territoryFilterPanel.Name = "territoryFilterPanel";
            this.territoryFilterPanel.Size = new System.Drawing.Size(388, 100);
            this.territoryFilterPanel.TabIndex = 44;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 43;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(117, 27);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(237, 27);
            this.MoyoSelector.TabIndex = 39;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(52, 54);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 42;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(117, 51);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(237, 27);
            this.AteSelector.TabIndex = 40;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(52, 30);
            this.radioButtonMOUO.Name = "radioButtonMOUO";
            this.radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
            this.radioButtonMOUO.TabIndex = 41;
            this.radioButtonMOUO.Text = "МСУ";
            this.radioButtonMOUO.UseVisualStyleBackColor = true;
            // 
            // StationAppointmentReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 291);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "StationAppointmentReportDialog";
            this.Text = "К-01Б Контроль назначения ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.territoryFilterPanel)).EndInit();
            this.territoryFilterPanel.ResumeLayout(false);
            this.territoryFilterPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// These explicit IView members map onto the form's own Enabled state and Load event, so a
        /// presenter subscribing to the view's Load receives the form's Load.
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
        /// Hides the territory panel and shrinks the form by the panel's height (100 in the
        /// designer), so no empty gap is left below the exam date selector.
        /// </summary>
        public void HideTerritoryFilter()
        {
            territoryFilterPanel.Visible = false;
            Height -= this.territoryFilterPanel.Height;
        }
    }
}
