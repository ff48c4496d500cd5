namespace RBD.Client.Forms.Controls.SearchControls
{
	partial class DublicationExDialog
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Windows Form Designer generated code

		/// <summary>
		/// Method required for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cb_CharMerge = new DevExpress.XtraEditors.CheckEdit();
            this.cb_WithoutWhiteSpaces = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rb_ChooseP = new DevExpress.XtraEditors.RadioGroup();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.bt_claer = new DevExpress.XtraEditors.SimpleButton();
            this.bt_show = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_CharMerge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WithoutWhiteSpaces.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rb_ChooseP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.groupBox3);
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(3);
            this.panelControl1.Size = new System.Drawing.Size(412, 143);
            this.panelControl1.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cb_CharMerge);
            this.groupBox3.Controls.Add(this.cb_WithoutWhiteSpaces);
            this.groupBox3.Location = new System.Drawing.Point(8, 71);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(393, 63);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Параметры нестрогого поиска";
            // 
            // cb_CharMerge
            // 
            this.cb_CharMerge.Location = new System.Drawing.Point(6, 39);
            this.cb_CharMerge.Name = "cb_CharMerge";
            this.cb_CharMerge.Properties.Caption = "Без учета различий между \"е\" и \"ё\"";
            this.cb_CharMerge.Size = new System.Drawing.Size(210, 19);
            this.cb_CharMerge.TabIndex = 1;
            this.cb_CharMerge.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // cb_WithoutWhiteSpaces
            // 
            this.cb_WithoutWhiteSpaces.Location = new System.Drawing.Point(6, 19);
            this.cb_WithoutWhiteSpaces.Name = "cb_WithoutWhiteSpaces";
            this.cb_WithoutWhiteSpaces.Properties.Caption = "Без учета пробелов";
            this.cb_WithoutWhiteSpaces.Size = new System.Drawing.Size(162, 19);
            this.cb_WithoutWhiteSpaces.TabIndex = 0;
            this.cb_WithoutWhiteSpaces.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rb_ChooseP);
            this.groupBox2.Location = new System.Drawing.Point(8, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(396, 63);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Параметры поиска дублей";
            // 
            // rb_ChooseP
            // 
            this.rb_ChooseP.Dock = System.Windows.Forms.DockStyle.Top;
            this.rb_ChooseP.EditValue = 0;
            this.rb_ChooseP.Location = new System.Drawing.Point(3, 17);
            this.rb_ChooseP.Name = "rb_ChooseP";
            this.rb_ChooseP.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rb_ChooseP.Properties.Appearance.Options.UseBackColor = true;
            this.rb_ChooseP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rb_ChooseP.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "ФИО, номер и серия документа"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Тип, номер и серия документа"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "ФИО и дата рождения")});
            this.rb_ChooseP.Size = new System.Drawing.Size(390, 44);
            this.rb_ChooseP.TabIndex = 0;
            this.rb_ChooseP.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.bt_claer);
            this.panelControl3.Controls.Add(this.bt_show);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 143);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(412, 26);
            this.panelControl3.TabIndex = 2;
            // 
            // bt_claer
            // 
            this.bt_claer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_claer.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_claer.Location = new System.Drawing.Point(75, 0);
            this.bt_claer.Margin = new System.Windows.Forms.Padding(9);
            this.bt_claer.Name = "bt_claer";
            this.bt_claer.Size = new System.Drawing.Size(75, 26);
            this.bt_claer.TabIndex = 1;
            this.bt_claer.Text = "Отменить";
            // 
            // bt_show
            // 
            this.bt_show.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_show.Location = new System.Drawing.Point(0, 0);
            this.bt_show.Margin = new System.Windows.Forms.Padding(9);
            this.bt_show.Name = "bt_show";
            this.bt_show.Size = new System.Drawing.Size(75, 26);
            this.bt_show.TabIndex = 0;
            this.bt_show.Text = "Показать";
            this.bt_show.Click += new System.EventHandler(this.bt_show_Click);
            // 
            // DublicationExDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 170);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl1);
            this.Name = "DublicationExDialog";
            this.Text = "Параметры поиска дублей участников";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_CharMerge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WithoutWhiteSpaces.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rb_ChooseP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.GroupBox groupBox3;
		private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.RadioGroup rb_ChooseP;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton bt_claer;
        private DevExpress.XtraEditors.SimpleButton bt_show;
        private DevExpress.XtraEditors.CheckEdit cb_CharMerge;
        private DevExpress.XtraEditors.CheckEdit cb_WithoutWhiteSpaces;
    }
}
