using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;


namespace RBD.Client.Forms.Reporting.Planing
{
    public partial class SWorkerExReportDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.selStation = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.positionSelectorControl = new RBD.Client.Forms.Controls.Reporting.PositionSelectorControl();
            this.le_SWorkerType = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.examDateSelector = new RBD.Client.Forms.Controls.Reporting.ExamDateSelectorControl();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.le_SWorkerType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(328, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(253, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.selStation);
            this.groupBox1.Controls.Add(this.positionSelectorControl);
            this.groupBox1.Controls.Add(this.le_SWorkerType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.examDateSelector);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioButtonATE);
            this.groupBox1.Controls.Add(this.radioButtonMOUO);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(389, 287);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(62, 257);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 43;
            this.label3.Text = "ППЭ:";
            // 
            // selStation
            // 
            this.selStation.AllowMultiselect = false;
            this.selStation.IsChanged = false;
            this.selStation.Location = new System.Drawing.Point(109, 251);
            this.selStation.Name = "selStation";
            this.selStation.Presenter = null;
            this.selStation.Selections = null;
            this.selStation.SingleSelection = null;
            this.selStation.Size = new System.Drawing.Size(266, 27);
            this.selStation.TabIndex = 42;
            this.selStation.Title = null;
            this.selStation.UndefinedText = null;
            // 
            // positionSelectorControl
            // 
            this.positionSelectorControl.Location = new System.Drawing.Point(11, 136);
            this.positionSelectorControl.Name = "positionSelectorControl";
            this.positionSelectorControl.Size = new System.Drawing.Size(364, 32);
            this.positionSelectorControl.TabIndex = 41;
            // 
            // le_SWorkerType
            // 
            this.le_SWorkerType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.le_SWorkerType.Location = new System.Drawing.Point(145, 116);
            this.le_SWorkerType.Name = "le_SWorkerType";
            this.le_SWorkerType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.le_SWorkerType.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.le_SWorkerType.Properties.Appearance.Options.UseBackColor = true;
            this.le_SWorkerType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.le_SWorkerType.Properties.NullText = "Выберите из списка";
            this.le_SWorkerType.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.le_SWorkerType.Properties.ShowHeader = false;
            this.le_SWorkerType.Size = new System.Drawing.Size(227, 20);
            this.le_SWorkerType.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Категория работников:";
            // 
            // examDateSelector
            // 
            this.examDateSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.examDateSelector.Location = new System.Drawing.Point(9, 19);
            this.examDateSelector.Name = "examDateSelector";
            this.examDateSelector.SelectedWave = null;
            this.examDateSelector.Size = new System.Drawing.Size(378, 91);
            this.examDateSelector.TabIndex = 37;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 186);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(46, 231);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 35;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(46, 207);
            this.radioButtonMOUO.Name = "radioButtonMOUO";
            this.radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
            this.radioButtonMOUO.TabIndex = 34;
            this.radioButtonMOUO.Text = "МСУ";
            this.radioButtonMOUO.UseVisualStyleBackColor = true;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(109, 226);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(266, 27);
            this.AteSelector.TabIndex = 33;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(109, 202);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(266, 27);
            this.MoyoSelector.TabIndex = 32;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // SWorkerExReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 348);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SWorkerExReportDialog";
            this.Text = "ПЛ-03 Работники ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.le_SWorkerType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupBox1;
        private Label label4;
        private RadioButton radioButtonATE;
        private RadioButton radioButtonMOUO;
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;

        private ExamDateSelectorControl examDateSelector;

        private Label label1;
        private LookUpEdit le_SWorkerType;
        private PositionSelectorControl positionSelectorControl;
        private Label label3;
        private DictionarySelector selStation;
    }
}
