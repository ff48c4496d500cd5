/*
 * Filter dialog that gathers report parameters for ISWorkerSettingReport. Settings come from
 * several controls: the wave and exams from the exam date selector, a worker position from a
 * lookup, and either a Moyo or an Ate value switched by radio buttons. A grouping order completes
 * the set. Most selections are pushed into backing fields by control event handlers, while ExamIds
 * and SelectedSWorkerPosition are read live from their controls. The constructor wires every
 * handler before setting the default radio checks, so those checks fire the handlers and seed
 * RerportKind and ExamFirst.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Common.EventArgs;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Planing
{
    public class SWorkerSettingDialog : RbdReportForm, ISWorkerSettingReport
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonATE;
        private System.Windows.Forms.RadioButton radioButtonMOUO;
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;
        private ExamDateSelectorControl examDateSelector;
        private Label label1;
        private LookUpEdit le_SWorkerPosition;
        private Panel panel1;
        private RadioButton rb_ExamFirst;
        private RadioButton rb_ExamLast;
        private Label label2;

        /// <summary>
        /// Backing fields changed only through the handlers wired in the constructor or the public
        /// setters.
        /// </summary>
        private System.Nullable<int> __SelectedWave;
        private System.Nullable<Guid> __SelectedMoyo;
        private System.Nullable<Guid> __SelectedAte;
        private ReportDataType __RerportKind;
        private bool __ExamFirst;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public SWorkerSettingDialog()
        {
            InitializeComponent();

            examDateSelector.Init(true);
            // Copies the selector's wave into SelectedWave each time a selection is made.
            examDateSelector.OnSelect += () =>
                                             {
                                                 SelectedWave = examDateSelector.SelectedWave;
                                             };

            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (sender, e) =>
                                         {
                                             // SingleSelection is cast to Guid?, so an empty
                                             // selection yields null.
                                             SelectedMoyo = (System.Nullable<Guid>)MoyoSelector.SingleSelection;
                                         };
            // A new dictionary presenter, scoped to the region code, is assigned on every click.
            MoyoSelector.OnClick += (sender, e) =>
                                        {
                                            MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(
                                                typeof(CommonDictionaryDialog), Key.RegionCode);
                                        };
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (sender, e) =>
                                        {
                                            SelectedAte = (System.Nullable<Guid>) AteSelector.SingleSelection;
                                        };
            AteSelector.OnClick += (sender, e) =>
                                       {
                                           AteSelector.Presenter = new AreasDictionaryDialogPresenter(
                                               typeof(CommonDictionaryDialog), Key.RegionCode);
                                       };

            // Both radio buttons sit in groupBox1, so they are mutually exclusive, and this single
            // handler fires on either change. Picking one side clears the other side's value and
            // hides its selector, so these handlers leave at most one of SelectedMoyo and
            // SelectedAte set.
            radioButtonMOUO.CheckedChanged += (a, b) =>
                                                  {
                                                      RerportKind = radioButtonMOUO.Checked ? ReportDataType.GovermentOrg : ReportDataType.ATEMSU;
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
            // The two grouping radios share panel1, so ExamFirst is true exactly when rb_ExamFirst
            // is the checked one.
            rb_ExamLast.CheckedChanged += (a, b) =>
                                          {
                                              ExamFirst = !rb_ExamLast.Checked;
                                          };

            le_SWorkerPosition.Bind(RbdcDictionary<RbdcSWorkerPositions>.FindNameEntityAll());

            // Set after the handlers are wired so they fire: MOUO checked gives RerportKind
            // GovermentOrg with the Ate selector hidden, and rb_ExamLast checked gives ExamFirst
            // false.
            radioButtonMOUO.Checked = true;
            rb_ExamLast.Checked = true;
        }

        #region ISWorkerSettingReport Members

        public System.Nullable<int> SelectedWave  
        {
            get { return __SelectedWave; }
            set { __SelectedWave = value; }  
        }

        public System.Nullable<Guid> SelectedMoyo 
        {
            get { return __SelectedMoyo; }
            set { __SelectedMoyo = value; }
        }

        public System.Nullable<Guid> SelectedAte
        {
            get { return __SelectedAte; }
            set { __SelectedAte = value; }
        }

        /// <summary>
        /// Read from the selector on each access, not stored.
        /// </summary>
        public int[] ExamIds
        {
            get
            {
                return examDateSelector.GetExamIds();
            }
        }

        public System.Nullable<int> SelectedSWorkerPosition
        {
            // Null when the lookup has no value; the EditValue is unboxed straight to int?.
            get { return (int?)this.le_SWorkerPosition.EditValue; }
        }

        public ReportDataType RerportKind
        {
            get { return __RerportKind; }
            set { __RerportKind = value; }
        }

        public bool ExamFirst
        {
            get { return __ExamFirst; }
            set { __ExamFirst = value; }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rb_ExamFirst = new System.Windows.Forms.RadioButton();
            this.rb_ExamLast = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.le_SWorkerPosition = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.examDateSelector = new RBD.Client.Forms.Controls.Reporting.ExamDateSelectorControl();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.le_SWorkerPosition.Properties)).BeginInit();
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
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.le_SWorkerPosition);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.examDateSelector);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioButtonATE);
            this.groupBox1.Controls.Add(this.radioButtonMOUO);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 319);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rb_ExamFirst);
            this.panel1.Controls.Add(this.rb_ExamLast);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(6, 216);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(348, 90);
            this.panel1.TabIndex = 44;
            // 
            // rb_ExamFirst
            // 
            this.rb_ExamFirst.AutoSize = true;
            this.rb_ExamFirst.Location = new System.Drawing.Point(40, 53);
            this.rb_ExamFirst.Name = "rb_ExamFirst";
            this.rb_ExamFirst.Size = new System.Drawing.Size(185, 17);
            this.rb_ExamFirst.TabIndex = 46;
            this.rb_ExamFirst.Text = "по экзамену, затем по МСУ/АТЕ";
            this.rb_ExamFirst.UseVisualStyleBackColor = true;
            // 
            // rb_ExamLast
            // 
            this.rb_ExamLast.AutoSize = true;
            this.rb_ExamLast.Location = new System.Drawing.Point(40, 30);
            this.rb_ExamLast.Name = "rb_ExamLast";
            this.rb_ExamLast.Size = new System.Drawing.Size(185, 17);
            this.rb_ExamLast.TabIndex = 45;
            this.rb_ExamLast.Text = "по МСУ/АТЕ, затем по экзамену";
            this.rb_ExamLast.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 44;
            this.label2.Text = "Группировать ППЭ:";
            // 
            // le_SWorkerPosition
            // 
            this.le_SWorkerPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.le_SWorkerPosition.Location = new System.Drawing.Point(145, 116);
            this.le_SWorkerPosition.Name = "le_SWorkerPosition";
            this.le_SWorkerPosition.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.le_SWorkerPosition.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.le_SWorkerPosition.Properties.Appearance.Options.UseBackColor = true;
            this.le_SWorkerPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.le_SWorkerPosition.Properties.NullText = "Выберите из списка";
            this.le_SWorkerPosition.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.le_SWorkerPosition.Properties.ShowHeader = false;
            this.le_SWorkerPosition.Size = new System.Drawing.Size(198, 20);
            this.le_SWorkerPosition.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Должность работника:";
            // 
            // examDateSelector
            // 
            this.examDateSelector.Location = new System.Drawing.Point(9, 19);
            this.examDateSelector.Name = "examDateSelector";
            this.examDateSelector.SelectedWave = null;
            this.examDateSelector.Size = new System.Drawing.Size(349, 91);
            this.examDateSelector.TabIndex = 37;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(46, 188);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 35;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(46, 164);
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
            this.AteSelector.Location = new System.Drawing.Point(109, 183);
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
            this.MoyoSelector.Location = new System.Drawing.Point(109, 159);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(237, 27);
            this.MoyoSelector.TabIndex = 32;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // SWorkerSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 413);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SWorkerSettingDialog";
            this.Text = "ПЛ-04 Назначение работников ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.le_SWorkerPosition.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Explicit IView members forward Enabled and Load to the form itself, so a presenter can
        /// toggle the form and subscribe to its load through the interface.
        /// </summary>
        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        event EventHandler IView.Load
        {
            add { base.Load += value; }
            remove { base.Load -= value; }
        }
    }
}
