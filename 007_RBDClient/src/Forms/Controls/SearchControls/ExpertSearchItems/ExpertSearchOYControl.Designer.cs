namespace RBD.Client.Forms.Controls.SearchControls.ExpertSearchItems
{
    partial class ExpertSearchOYControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tb_Position = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.tb_AnotherWork = new DevExpress.XtraEditors.TextEdit();
            this.cb_NotOyExpert = new DevExpress.XtraEditors.CheckEdit();
            this.cb_TownShip = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cb_SchoolKind = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cb_SchoolType = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tb_SchoolName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tb_SchoolCode = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Position.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AnotherWork.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_NotOyExpert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_TownShip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SchoolKind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SchoolType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SchoolName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SchoolCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.tb_Position);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.tb_AnotherWork);
            this.panelControl1.Controls.Add(this.cb_NotOyExpert);
            this.panelControl1.Controls.Add(this.cb_TownShip);
            this.panelControl1.Controls.Add(this.cb_SchoolKind);
            this.panelControl1.Controls.Add(this.cb_SchoolType);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.tb_SchoolName);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.tb_SchoolCode);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(722, 86);
            this.panelControl1.TabIndex = 0;
            // 
            // tb_Position
            // 
            this.tb_Position.Location = new System.Drawing.Point(598, 5);
            this.tb_Position.Name = "tb_Position";
            this.tb_Position.Properties.MaxLength = 255;
            this.tb_Position.Size = new System.Drawing.Size(119, 20);
            this.tb_Position.TabIndex = 15;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(207, 61);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(114, 13);
            this.labelControl7.TabIndex = 14;
            this.labelControl7.Text = "Другое место работы:";
            // 
            // tb_AnotherWork
            // 
            this.tb_AnotherWork.Enabled = false;
            this.tb_AnotherWork.Location = new System.Drawing.Point(327, 58);
            this.tb_AnotherWork.Name = "tb_AnotherWork";
            this.tb_AnotherWork.Size = new System.Drawing.Size(390, 20);
            this.tb_AnotherWork.TabIndex = 7;
            // 
            // cb_NotOyExpert
            // 
            this.cb_NotOyExpert.Location = new System.Drawing.Point(51, 58);
            this.cb_NotOyExpert.Name = "cb_NotOyExpert";
            this.cb_NotOyExpert.Properties.Caption = "Эксперт не из ОО";
            this.cb_NotOyExpert.Size = new System.Drawing.Size(122, 19);
            this.cb_NotOyExpert.TabIndex = 6;
            this.cb_NotOyExpert.CheckedChanged += new System.EventHandler(this.cb_NotOyWorker_CheckedChanged);
            // 
            // cb_TownShip
            // 
            this.cb_TownShip.Location = new System.Drawing.Point(598, 31);
            this.cb_TownShip.Name = "cb_TownShip";
            this.cb_TownShip.Properties.AutoHeight = false;
            this.cb_TownShip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_TownShip.Properties.DropDownRows = 8;
            this.cb_TownShip.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_TownShip.Properties.ShowButtons = false;
            this.cb_TownShip.Size = new System.Drawing.Size(119, 20);
            this.cb_TownShip.TabIndex = 5;
            this.cb_TownShip.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_SchoolType_KeyUp);
            // 
            // cb_SchoolKind
            // 
            this.cb_SchoolKind.Location = new System.Drawing.Point(286, 31);
            this.cb_SchoolKind.Name = "cb_SchoolKind";
            this.cb_SchoolKind.Properties.AutoHeight = false;
            this.cb_SchoolKind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_SchoolKind.Properties.DropDownRows = 8;
            this.cb_SchoolKind.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_SchoolKind.Properties.ShowButtons = false;
            this.cb_SchoolKind.Size = new System.Drawing.Size(151, 20);
            this.cb_SchoolKind.TabIndex = 4;
            this.cb_SchoolKind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_SchoolType_KeyUp);
            // 
            // cb_SchoolType
            // 
            this.cb_SchoolType.Location = new System.Drawing.Point(51, 31);
            this.cb_SchoolType.Name = "cb_SchoolType";
            this.cb_SchoolType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_SchoolType.Properties.DropDownRows = 8;
            this.cb_SchoolType.Properties.PopupFormSize = new System.Drawing.Size(400, 200);
            this.cb_SchoolType.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_SchoolType.Properties.ShowButtons = false;
            this.cb_SchoolType.Size = new System.Drawing.Size(157, 20);
            this.cb_SchoolType.TabIndex = 3;
            this.cb_SchoolType.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_SchoolType_KeyUp);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(505, 34);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(85, 13);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "Тип нас. пункта:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(239, 34);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(41, 13);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "Вид ОО:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(5, 36);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(40, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Тип ОО:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(443, 8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(149, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Должность по месту работы:";
            // 
            // tb_SchoolName
            // 
            this.tb_SchoolName.Location = new System.Drawing.Point(234, 5);
            this.tb_SchoolName.Name = "tb_SchoolName";
            this.tb_SchoolName.Properties.MaxLength = 255;
            this.tb_SchoolName.Size = new System.Drawing.Size(203, 20);
            this.tb_SchoolName.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(133, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(95, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Наименование ОО:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(42, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Код ОО:";
            // 
            // tb_SchoolCode
            // 
            this.tb_SchoolCode.Location = new System.Drawing.Point(51, 5);
            this.tb_SchoolCode.Name = "tb_SchoolCode";
            this.tb_SchoolCode.Properties.Mask.EditMask = "\\d{6}";
            this.tb_SchoolCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_SchoolCode.Size = new System.Drawing.Size(76, 20);
            this.tb_SchoolCode.TabIndex = 0;
            // 
            // ExpertSearchOYControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ExpertSearchOYControl";
            this.Size = new System.Drawing.Size(722, 86);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Position.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_AnotherWork.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_NotOyExpert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_TownShip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SchoolKind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SchoolType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SchoolName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SchoolCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit tb_SchoolCode;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit tb_SchoolName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_SchoolType;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_SchoolKind;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_TownShip;
        private DevExpress.XtraEditors.TextEdit tb_AnotherWork;
        private DevExpress.XtraEditors.CheckEdit cb_NotOyExpert;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit tb_Position;
    }
}
