namespace RBD.Client.Forms.Controls.Planning.FilterControls
{
    partial class PPEControl
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.areaSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.moyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelControl5);
            this.groupBox2.Controls.Add(this.areaSelector);
            this.groupBox2.Controls.Add(this.labelControl1);
            this.groupBox2.Controls.Add(this.moyoSelector);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(2, 2);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox2.Size = new System.Drawing.Size(562, 77);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Параметры выбора ППЭ";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(14, 53);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(23, 13);
            this.labelControl5.TabIndex = 37;
            this.labelControl5.Text = "АТЕ:";
            // 
            // areaSelector
            // 
            this.areaSelector.AllowMultiselect = false;
            this.areaSelector.Location = new System.Drawing.Point(58, 46);
            this.areaSelector.Name = "areaSelector";
            this.areaSelector.Presenter = null;
            this.areaSelector.Selections = null;
            this.areaSelector.SingleSelection = null;
            this.areaSelector.Size = new System.Drawing.Size(504, 29);
            this.areaSelector.TabIndex = 5;
            this.areaSelector.Title = null;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(35, 13);
            this.labelControl1.TabIndex = 35;
            this.labelControl1.Text = "МСУ:";
            // 
            // moyoSelector
            // 
            this.moyoSelector.AllowMultiselect = false;
            this.moyoSelector.Location = new System.Drawing.Point(58, 18);
            this.moyoSelector.Name = "moyoSelector";
            this.moyoSelector.Presenter = null;
            this.moyoSelector.Selections = null;
            this.moyoSelector.SingleSelection = null;
            this.moyoSelector.Size = new System.Drawing.Size(504, 29);
            this.moyoSelector.TabIndex = 4;
            this.moyoSelector.Title = null;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(1, 1);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(566, 81);
            this.panelControl1.TabIndex = 33;
            // 
            // PPEControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "PPEControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(568, 83);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector areaSelector;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector moyoSelector;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
