namespace RBD.Client.Forms.Controls
{
    partial class AppSettingsViewControl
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

        private void InitializeComponent()
        {
            this.saveSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chekPrintDuplex = new DevExpress.XtraEditors.CheckEdit();
            this.seCntrintPull = new DevExpress.XtraEditors.SpinEdit();
            this.chPrint2Pull = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.chemicalLabControlRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chekPrintDuplex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCntrintPull.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chPrint2Pull.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chemicalLabControlRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveSimpleButton
            // 
            this.saveSimpleButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.saveSimpleButton.Location = new System.Drawing.Point(10, 10);
            this.saveSimpleButton.Name = "saveSimpleButton";
            this.saveSimpleButton.Size = new System.Drawing.Size(118, 23);
            this.saveSimpleButton.TabIndex = 2;
            this.saveSimpleButton.Text = "Сохранить";
            this.saveSimpleButton.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chekPrintDuplex);
            this.groupControl1.Controls.Add(this.seCntrintPull);
            this.groupControl1.Controls.Add(this.chPrint2Pull);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Padding = new System.Windows.Forms.Padding(20);
            this.groupControl1.Size = new System.Drawing.Size(534, 92);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "Настройки печати";
            // 
            // chekPrintDuplex
            // 
            this.chekPrintDuplex.EditValue = true;
            this.chekPrintDuplex.Location = new System.Drawing.Point(19, 59);
            this.chekPrintDuplex.Name = "chekPrintDuplex";
            this.chekPrintDuplex.Properties.Caption = "Включить проверку двухсторонней печати бланков для проведения Сочинения (Изложения)";
            this.chekPrintDuplex.Size = new System.Drawing.Size(506, 19);
            this.chekPrintDuplex.TabIndex = 2;
            // 
            // seCntrintPull
            // 
            this.seCntrintPull.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCntrintPull.Location = new System.Drawing.Point(188, 33);
            this.seCntrintPull.Name = "seCntrintPull";
            this.seCntrintPull.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seCntrintPull.Properties.IsFloatValue = false;
            this.seCntrintPull.Properties.Mask.EditMask = "N00";
            this.seCntrintPull.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seCntrintPull.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCntrintPull.Size = new System.Drawing.Size(65, 20);
            this.seCntrintPull.TabIndex = 1;
            // 
            // chPrint2Pull
            // 
            this.chPrint2Pull.Location = new System.Drawing.Point(19, 34);
            this.chPrint2Pull.Name = "chPrint2Pull";
            this.chPrint2Pull.Properties.Caption = "Печать в пул   Размер пула:";
            this.chPrint2Pull.Size = new System.Drawing.Size(163, 19);
            this.chPrint2Pull.TabIndex = 0;
            this.chPrint2Pull.CheckedChanged += new System.EventHandler(this.chPrint2Pull_CheckedChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.chemicalLabControlRadioGroup);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(0, 92);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Padding = new System.Windows.Forms.Padding(20);
            this.groupControl2.Size = new System.Drawing.Size(534, 116);
            this.groupControl2.TabIndex = 4;
            this.groupControl2.Text = "Модель проведения экзамена по Химии";
            // 
            // chemicalLabControlRadioGroup
            // 
            this.chemicalLabControlRadioGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chemicalLabControlRadioGroup.Location = new System.Drawing.Point(20, 38);
            this.chemicalLabControlRadioGroup.Name = "chemicalLabControlRadioGroup";
            this.chemicalLabControlRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chemicalLabControlRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.chemicalLabControlRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.chemicalLabControlRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Стандартное проведение экзамена по Химии"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Выполнение реального химического эксперимента на экзамене по Химии")});
            this.chemicalLabControlRadioGroup.Size = new System.Drawing.Size(494, 58);
            this.chemicalLabControlRadioGroup.TabIndex = 0;
            this.chemicalLabControlRadioGroup.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chemicalLabControlRadioGroup_EditValueChanging);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.saveSimpleButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 208);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(10);
            this.panelControl1.Size = new System.Drawing.Size(534, 43);
            this.panelControl1.TabIndex = 5;
            // 
            // AppSettingsViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "AppSettingsViewControl";
            this.Size = new System.Drawing.Size(534, 359);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chekPrintDuplex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCntrintPull.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chPrint2Pull.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chemicalLabControlRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton saveSimpleButton;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.RadioGroup chemicalLabControlRadioGroup;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SpinEdit seCntrintPull;
        private DevExpress.XtraEditors.CheckEdit chPrint2Pull;
        private DevExpress.XtraEditors.CheckEdit chekPrintDuplex;
    }
}
