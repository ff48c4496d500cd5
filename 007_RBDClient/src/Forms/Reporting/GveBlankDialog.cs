/*
 * A DevExpress WinForms dialog that gathers the settings for printing exam blanks. The exam,
 * subject and wave come from an embedded selector control, and the copy counts for the base and
 * additional sets come from spin editors. The remaining and used code counts are shown read-only
 * and are pushed in from outside through setters. The constructor builds the controls, wires the
 * station selector and then attaches the checkbox handlers. Choosing stations in the selector adds
 * up their participant counts and writes the total into the base count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using EventArgs = System.EventArgs;

namespace RBD.Client.Forms.Reporting
{
    public class GveBlankDialog : RbdReportForm, IOpusBlank, IReportView
    {
        protected OpusExamSelectorControl opusDateSelectorControl;
        private CheckEdit chBaseComplect;
        protected CheckEdit chAdditioanalComplect;
        private SpinEdit seBaseCount;
        private SpinEdit seAdditioanalCount;
        private Label label2;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private SpinEdit remainingCodesSpinEdit;
        private SpinEdit seUsedCnt;
        private Label label3;
        private Label label1;
        protected DictionarySelector participantCalculateSelector;

        private System.ComponentModel.IContainer components = null;

        public GveBlankDialog()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it uses opusDateSelectorControl and
            // participantCalculateSelector, which are created there.
            ParticipantCalculateSelectorInitialize();

            showSimpleButton.Text = "Печать";
            exportSimpleButton.Width = 110;
            exportSimpleButton.Text = "Экспорт в PDF";

            // Each checkbox handler enables its own count editor only while the box is ticked. It
            // also keeps the print button disabled whenever neither set is ticked.
            chBaseComplect.CheckedChanged += (a, b) =>
                                   {
                                       seBaseCount.Enabled = chBaseComplect.Checked;
                                       showSimpleButton.Enabled = chBaseComplect.Checked || chAdditioanalComplect.Checked;
                                   };
            // The box starts unticked, so this change fires the handler just attached, which
            // enables seBaseCount and the print button.
            chBaseComplect.Checked = true;
            chAdditioanalComplect.CheckedChanged += (a, b) =>
            {
                seAdditioanalCount.Enabled = chAdditioanalComplect.Checked;
                showSimpleButton.Enabled = chBaseComplect.Checked || chAdditioanalComplect.Checked;
            };
            // The additional checkbox stays unticked and its handler never fires, so its editor
            // has to be disabled here directly.
            seAdditioanalCount.Enabled = false;
        }

        #region Свойства
        protected IKeyCode Key
        {
            // Resolved from the container on every read rather than stored.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        #endregion

        #region Методы вычисления распределенных участников
        /// <summary>
        /// Выбор распределенных участников
        /// </summary>
        protected void ParticipantCalculateSelectorInitialize()
        {
            opusDateSelectorControl.GveInit();

            participantCalculateSelector.Title = "Справочник ППЭ";
            participantCalculateSelector.AllowMultiselect = true;
            participantCalculateSelector.OnSelect += ParticipantCalculateSelectorOnSelect;
            participantCalculateSelector.OnClick += (a, b) => OnShowParticipantCalculateSelector();
        }
        /// <summary>
        /// Starts as an empty delegate, so the OnClick lambda can invoke it without a null check
        /// when nothing is subscribed.
        /// </summary>
        private Action OnShowParticipantCalculateSelector = () => { };

        public long RemainingCodes { set { remainingCodesSpinEdit.Value = value; } }

        public long UsedCodes { set { seUsedCnt.Value = value; } }

        #endregion

        /// <summary>
        /// The custom accessors store subscribers in OnShowParticipantCalculateSelector.
        /// Synchronized locks the instance while delegates are combined or removed.
        /// </summary>
        public event Action ShowParticipantCalculateSelector
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnShowParticipantCalculateSelector += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnShowParticipantCalculateSelector -= value; }
        }

        /// <summary>
        /// Код выбранного ОИВ
        /// </summary>
        public Guid SelectedGovernment { get; set; }
        
        /// <summary>
        /// Код выбранного экзамена
        /// </summary>
        public int? SelectedExam
        {
            get { return opusDateSelectorControl.SelectedExam; }
        }

        /// <summary>
        /// Код выбранного предмета
        /// </summary>
        public int? SelectedSubject
        {
            get { return opusDateSelectorControl.SelectedSubject; }
        }

        /// <summary>
        /// Код выбранной волны проведения
        /// </summary>
        public int? SelectedWave
        {
            get { return opusDateSelectorControl.SelectedWave; }
        }

        /// <summary>
        /// Количество экземпляров бланков основного комплекта
        /// </summary>
        public int SelectedBaseCount
        {
            // An unticked set reports 0 whatever the editor holds. A ticked one reports the editor
            // value, which is bounded from 1 to 99999.
            get { return chBaseComplect.Checked ? (int)seBaseCount.Value : 0; }
        }

        /// <summary>
        /// Количество экземпляров бланков дополнительного комплекта
        /// </summary>
        public int SelectedAdditionalCount
        {
            get { return chAdditioanalComplect.Checked ? (int)seAdditioanalCount.Value : 0; }
        }


        /// <summary>
        /// Двусторонняя печать
        /// </summary>
        public bool DuplexPrint
        {
            // Fixed at true, so callers always get duplex printing.
            get { return true; }
        }

        /// <summary>
        /// Количество ППЭ для расчета
        /// </summary>
        /// <remarks>
        /// Является общим для
        /// распределенных участников ГВЭ и Перепланирования
        /// </remarks>
        public RBD.Client.Forms.Dialogs.MVP.IDictionaryPresenter ParticipantCalculatePresenter
        {
            set { participantCalculateSelector.Presenter = value; }
        }

        /// <summary>
        /// Returns 1 here, and derived dialogs may override it.
        /// </summary>
        public virtual int SetedWritingBlankCount { get { return 1; } }

        protected void ParticipantCalculateSelectorOnSelect(object sender, EventArgs e)
        {
            // Every ObjectsList item is cast to StationEntry, so any other type throws
            // InvalidCastException. Chosen entries with 12 and 30 participants give 42, which is
            // shown in the selector text and copied into seBaseCount.
            var countPoint = (long)participantCalculateSelector.Presenter.ObjectsList
                .Where(x => ((StationEntry)x).Choose)
                .Sum(x => ((StationEntry)x).StationParticipantCount);
            participantCalculateSelector.Text = string.Format("Количество - {0}", countPoint);
            seBaseCount.Value = countPoint;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds only designer-tracked resources. The controls themselves are
            // disposed by the base class through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer values AllowMultiselect = false and this Title are overwritten later, when
        /// ParticipantCalculateSelectorInitialize runs after this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.opusDateSelectorControl = new OpusExamSelectorControl();
            this.chBaseComplect = new CheckEdit();
            this.chAdditioanalComplect = new CheckEdit();
            this.seBaseCount = new SpinEdit();
            this.seAdditioanalCount = new SpinEdit();
            this.label2 = new Label();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.participantCalculateSelector = new DictionarySelector();
            this.groupBox2 = new GroupBox();
            this.seUsedCnt = new SpinEdit();
            this.label3 = new Label();
            this.remainingCodesSpinEdit = new SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chBaseComplect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chAdditioanalComplect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBaseCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAdditioanalCount.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seUsedCnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remainingCodesSpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(388, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(313, 10);
            // 
            // opusDateSelectorControl
            // 
            this.opusDateSelectorControl.Location = new System.Drawing.Point(47, 13);
            this.opusDateSelectorControl.Name = "opusDateSelectorControl";
            this.opusDateSelectorControl.SelectedSubject = null;
            this.opusDateSelectorControl.SelectedWave = null;
            this.opusDateSelectorControl.Size = new System.Drawing.Size(304, 89);
            this.opusDateSelectorControl.TabIndex = 1;
            // 
            // chBaseComplect
            // 
            this.chBaseComplect.Location = new System.Drawing.Point(15, 109);
            this.chBaseComplect.Name = "chBaseComplect";
            this.chBaseComplect.Properties.Caption = "Основной комплект, количество экземпляров:";
            this.chBaseComplect.Size = new System.Drawing.Size(279, 19);
            this.chBaseComplect.TabIndex = 2;
            // 
            // chAdditioanalComplect
            // 
            this.chAdditioanalComplect.Location = new System.Drawing.Point(15, 134);
            this.chAdditioanalComplect.Name = "chAdditioanalComplect";
            this.chAdditioanalComplect.Properties.Appearance.Options.UseTextOptions = true;
            this.chAdditioanalComplect.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chAdditioanalComplect.Properties.Caption = "Дополнительные бланки ответов, количество экземпляров:";
            this.chAdditioanalComplect.Size = new System.Drawing.Size(267, 31);
            this.chAdditioanalComplect.TabIndex = 3;
            // 
            // seBaseCount
            // 
            this.seBaseCount.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.seBaseCount.Location = new System.Drawing.Point(327, 108);
            this.seBaseCount.Name = "seBaseCount";
            this.seBaseCount.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.seBaseCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seBaseCount.Properties.DisplayFormat.FormatString = "### ##0";
            this.seBaseCount.Properties.IsFloatValue = false;
            this.seBaseCount.Properties.Mask.EditMask = "N00";
            this.seBaseCount.Properties.MaxValue = new decimal(new int[] { 99999, 0, 0, 0 });
            this.seBaseCount.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.seBaseCount.Size = new System.Drawing.Size(86, 22);
            this.seBaseCount.TabIndex = 6;
            // 
            // seAdditioanalCount
            // 
            this.seAdditioanalCount.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.seAdditioanalCount.Location = new System.Drawing.Point(327, 139);
            this.seAdditioanalCount.Name = "seAdditioanalCount";
            this.seAdditioanalCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seAdditioanalCount.Properties.IsFloatValue = false;
            this.seAdditioanalCount.Properties.Mask.EditMask = "N00";
            this.seAdditioanalCount.Properties.MaxValue = new decimal(new int[] { 99999, 0, 0, 0 });
            this.seAdditioanalCount.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.seAdditioanalCount.Size = new System.Drawing.Size(86, 20);
            this.seAdditioanalCount.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Количество доступных номеров";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.participantCalculateSelector);
            this.groupBox1.Controls.Add(this.opusDateSelectorControl);
            this.groupBox1.Location = new System.Drawing.Point(23, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(428, 159);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Подсчет распределенных участников";
            // 
            // participantCalculateSelector
            // 
            this.participantCalculateSelector.AllowMultiselect = false;
            this.participantCalculateSelector.IsChanged = false;
            this.participantCalculateSelector.Location = new System.Drawing.Point(17, 126);
            this.participantCalculateSelector.Name = "participantCalculateSelector";
            this.participantCalculateSelector.Presenter = null;
            this.participantCalculateSelector.Selections = null;
            this.participantCalculateSelector.SingleSelection = null;
            this.participantCalculateSelector.Size = new System.Drawing.Size(399, 27);
            this.participantCalculateSelector.TabIndex = 11;
            this.participantCalculateSelector.Title = "Выбор распределенных участников";
            this.participantCalculateSelector.UndefinedText = null;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.seUsedCnt);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.remainingCodesSpinEdit);
            this.groupBox2.Controls.Add(this.chBaseComplect);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.chAdditioanalComplect);
            this.groupBox2.Controls.Add(this.seBaseCount);
            this.groupBox2.Controls.Add(this.seAdditioanalCount);
            this.groupBox2.Location = new System.Drawing.Point(23, 177);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(428, 176);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            // 
            // seUsedCnt
            // 
            this.seUsedCnt.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.seUsedCnt.Location = new System.Drawing.Point(327, 51);
            this.seUsedCnt.Name = "seUsedCnt";
            this.seUsedCnt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.seUsedCnt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seUsedCnt.Properties.DisplayFormat.FormatString = "### ### ##0";
            this.seUsedCnt.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seUsedCnt.Properties.EditFormat.FormatString = "### ### ##0";
            this.seUsedCnt.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seUsedCnt.Properties.IsFloatValue = false;
            this.seUsedCnt.Properties.Mask.EditMask = "N00";
            this.seUsedCnt.Properties.ReadOnly = true;
            this.seUsedCnt.Size = new System.Drawing.Size(86, 22);
            this.seUsedCnt.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(206, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Количество израсходованных номеров";
            // 
            // remainingCodesSpinEdit
            // 
            this.remainingCodesSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.remainingCodesSpinEdit.Location = new System.Drawing.Point(327, 23);
            this.remainingCodesSpinEdit.Name = "remainingCodesSpinEdit";
            this.remainingCodesSpinEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.remainingCodesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.remainingCodesSpinEdit.Properties.DisplayFormat.FormatString = "### ### ##0";
            this.remainingCodesSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.remainingCodesSpinEdit.Properties.EditFormat.FormatString = "### ### ##0";
            this.remainingCodesSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.remainingCodesSpinEdit.Properties.IsFloatValue = false;
            this.remainingCodesSpinEdit.Properties.Mask.EditMask = "N00";
            this.remainingCodesSpinEdit.Properties.ReadOnly = true;
            this.remainingCodesSpinEdit.Size = new System.Drawing.Size(86, 22);
            this.remainingCodesSpinEdit.TabIndex = 13;
            // 
            // GveBlankDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 418);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "GveBlankDialog";
            this.Text = "ГВЭ-01 Печать бланков для государственного выпускного экзамена";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.chBaseComplect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chAdditioanalComplect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBaseCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAdditioanalCount.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seUsedCnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remainingCodesSpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
