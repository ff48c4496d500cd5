/*
 * WinForms filter dialog for the K-01A report, implementing IStationReservingReport. Control
 * events copy the user's choices into auto-properties, which the presenter reads. The MOUO and ATE
 * selectors are single-select, and each builds its dictionary presenter on click, scoped by the
 * region code. A radio pair sets RerportKind and shows only one selector, clearing the other so
 * that at most one of SelectedMoyo and SelectedAte is set. IView.Load and IView.Enabled forward to
 * the form's own members.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using RBD.Client.Domain;
using RBD.Common.Extensions;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Reporting
{
    // K_01_F_1_9_StationReserving
    public class StationReservingReportDialog : RbdReportForm, IStationReservingReport
    {
        #region Components

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxWantOnly;
        private RBD.Client.Forms.Controls.Reporting.ExamSelectorControl examSelectorControl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonATE;
        private System.Windows.Forms.RadioButton radioButtonMOUO;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector AteSelector;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector MoyoSelector;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion


        #region Constructors

        public StationReservingReportDialog()
        {
            InitializeComponent();
            // The WantOnly checkbox is hidden and its handler runs only on a change, so WantOnly
            // starts as false; the presenter reads WantOnly.Value.
            WantOnly = false;
            examSelectorControl.Init();
            // SelectedExam stays null until the selector raises OnSelect, and that null is what
            // the presenter's check rejects.
            examSelectorControl.OnSelect +=
                delegate {SelectedExam = examSelectorControl.SelectedExam;};
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += delegate
            {
                SelectedMoyo = (Guid?)MoyoSelector.SingleSelection;
            };
            MoyoSelector.OnClick += delegate
            {
                // A new presenter is created on every click, using the region code from Key.
                MoyoSelector.Presenter = new RBD.Client.Forms.Dialogs.MVP.GovernmentsDictionaryDialogPresenter(
                    typeof(RBD.Client.Forms.Dialogs.CommonDictionaryDialog), Key.RegionCode, null);
            };
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += delegate
            {
                SelectedAte = (Guid?)AteSelector.SingleSelection;
            };
            AteSelector.OnClick += delegate
            {
                AteSelector.Presenter = new RBD.Client.Forms.Dialogs.MVP.AreasDictionaryDialogPresenter(
                    typeof(RBD.Client.Forms.Dialogs.CommonDictionaryDialog), Key.RegionCode);
            };

            // The two radio buttons share groupBox1 and exclude each other, so choosing ATE
            // unchecks MOUO and also runs this handler.
            this.radioButtonMOUO.CheckedChanged += delegate
            {
                RerportKind = radioButtonMOUO.Checked ?
                              ReportDataType.MOUO : ReportDataType.ATE;
                if (radioButtonMOUO.Checked)
                {
                    // The hidden selector's value and its property are both cleared, so a stale
                    // filter is never passed to the report.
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
            checkBoxWantOnly.CheckedChanged += delegate
            {
                WantOnly = checkBoxWantOnly.Checked;
            };

            // MOUO starts unchecked, so this raises CheckedChanged and runs the handler above:
            // RerportKind becomes MOUO and the ATE selector is hidden. This line must follow the
            // subscription.
            radioButtonMOUO.Checked = true;
        }

        #endregion


        #region Properties

        public int? SelectedExam
        {
            get;
            set;
        }

        public Guid? SelectedMoyo
        {
            get;
            set;
        }

        public Guid? SelectedAte
        {
            get;
            set;
        }

        public bool? WantOnly
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the enum default until the constructor's final step sets it.
        /// </summary>
        public ReportDataType RerportKind
        {
            get;
            set;
        }

        /// <summary>
        /// Resolved from the container on each access and not cached.
        /// </summary>
        protected IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        #endregion


        #region Protected members

        /// <summary>
        /// Releases the unmanaged resources used by the Windows Forms control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.examSelectorControl = new RBD.Client.Forms.Controls.Reporting.ExamSelectorControl();
            this.checkBoxWantOnly = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(289, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(214, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioButtonATE);
            this.groupBox1.Controls.Add(this.radioButtonMOUO);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Controls.Add(this.examSelectorControl);
            this.groupBox1.Controls.Add(this.checkBoxWantOnly);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(350, 298);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 166);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(32, 211);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 35;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(32, 187);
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
            this.AteSelector.Location = new System.Drawing.Point(95, 206);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(229, 27);
            this.AteSelector.TabIndex = 33;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(95, 182);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(229, 27);
            this.MoyoSelector.TabIndex = 32;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // examSelectorControl
            // 
            this.examSelectorControl.Location = new System.Drawing.Point(8, 18);
            this.examSelectorControl.Name = "examSelectorControl";
            this.examSelectorControl.SelectedSubject = null;
            this.examSelectorControl.SelectedWave = null;
            this.examSelectorControl.Size = new System.Drawing.Size(339, 135);
            this.examSelectorControl.TabIndex = 25;
            // 
            // checkBoxWantOnly
            // 
            this.checkBoxWantOnly.AutoSize = true;
            this.checkBoxWantOnly.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxWantOnly.ForeColor = System.Drawing.Color.Fuchsia;
            this.checkBoxWantOnly.Location = new System.Drawing.Point(16, 255);
            this.checkBoxWantOnly.Name = "checkBoxWantOnly";
            this.checkBoxWantOnly.Size = new System.Drawing.Size(323, 17);
            this.checkBoxWantOnly.TabIndex = 14;
            this.checkBoxWantOnly.Text = "Visible = false. Выводить данные только по нехватке мест";
            this.checkBoxWantOnly.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxWantOnly.UseVisualStyleBackColor = true;
            this.checkBoxWantOnly.Visible = false;
            // 
            // StationReservingReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 369);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "StationReservingReportDialog";
            this.Text = "К-01А Контроль резервирования ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Explicit forwarding, so handlers the presenter adds through IView attach to the form's
        /// own Load event.
        /// </summary>
        event EventHandler IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }

        /// <summary>
        /// Forwards to the form's Enabled, so disabling through the interface disables the whole
        /// dialog.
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

        #endregion
    }
}
