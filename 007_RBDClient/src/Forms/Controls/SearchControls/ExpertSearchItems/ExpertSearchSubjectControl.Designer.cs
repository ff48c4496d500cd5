namespace RBD.Client.Forms.Controls.SearchControls.ExpertSearchItems
{
    partial class ExpertSearchSubjectControl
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
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.cb_subjectList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.bt_selectAll = new DevExpress.XtraEditors.SimpleButton();
            this.bt_deselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelCategory = new DevExpress.XtraEditors.LabelControl();
            this.cb_ThirdVerifyAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.labelThirdCheck = new DevExpress.XtraEditors.LabelControl();
            this.cb_categories = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cb_registryType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_subjectList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ThirdVerifyAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_categories.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_registryType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.panelControl6);
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(722, 121);
            this.panelControl1.TabIndex = 2;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.cb_subjectList);
            this.panelControl6.Controls.Add(this.labelControl3);
            this.panelControl6.Controls.Add(this.bt_selectAll);
            this.panelControl6.Controls.Add(this.bt_deselectAll);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(2, 56);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(718, 63);
            this.panelControl6.TabIndex = 83;
            // 
            // cb_subjectList
            // 
            this.cb_subjectList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_subjectList.CheckOnClick = true;
            this.cb_subjectList.Location = new System.Drawing.Point(0, 28);
            this.cb_subjectList.MultiColumn = true;
            this.cb_subjectList.Name = "cb_subjectList";
            this.cb_subjectList.Size = new System.Drawing.Size(715, 35);
            this.cb_subjectList.TabIndex = 22;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(3, 5);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(302, 13);
            this.labelControl3.TabIndex = 21;
            this.labelControl3.Text = "Выберите предметы для поиска специализации экспертов:";
            // 
            // bt_selectAll
            // 
            this.bt_selectAll.Location = new System.Drawing.Point(485, 5);
            this.bt_selectAll.Name = "bt_selectAll";
            this.bt_selectAll.Size = new System.Drawing.Size(109, 17);
            this.bt_selectAll.TabIndex = 19;
            this.bt_selectAll.Text = "Выбрать все";
            this.bt_selectAll.Click += new System.EventHandler(this.bt_selectAll_Click);
            // 
            // bt_deselectAll
            // 
            this.bt_deselectAll.Location = new System.Drawing.Point(600, 5);
            this.bt_deselectAll.Name = "bt_deselectAll";
            this.bt_deselectAll.Size = new System.Drawing.Size(109, 17);
            this.bt_deselectAll.TabIndex = 20;
            this.bt_deselectAll.Text = "Снять выделение";
            this.bt_deselectAll.Click += new System.EventHandler(this.bt_deselectAll_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.labelCategory);
            this.panelControl3.Controls.Add(this.cb_ThirdVerifyAcc);
            this.panelControl3.Controls.Add(this.labelThirdCheck);
            this.panelControl3.Controls.Add(this.cb_categories);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(2, 30);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(718, 26);
            this.panelControl3.TabIndex = 82;
            // 
            // labelCategory
            // 
            this.labelCategory.Location = new System.Drawing.Point(5, 3);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Size = new System.Drawing.Size(113, 13);
            this.labelCategory.TabIndex = 83;
            this.labelCategory.Text = "Категории экспертов:";
            // 
            // cb_ThirdVerifyAcc
            // 
            this.cb_ThirdVerifyAcc.Location = new System.Drawing.Point(624, 0);
            this.cb_ThirdVerifyAcc.Name = "cb_ThirdVerifyAcc";
            this.cb_ThirdVerifyAcc.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_ThirdVerifyAcc.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_ThirdVerifyAcc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_ThirdVerifyAcc.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_ThirdVerifyAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.cb_ThirdVerifyAcc.Properties.NullText = "Выберите из списка";
            this.cb_ThirdVerifyAcc.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_ThirdVerifyAcc.Properties.ShowHeader = false;
            this.cb_ThirdVerifyAcc.Size = new System.Drawing.Size(91, 20);
            this.cb_ThirdVerifyAcc.TabIndex = 82;
            // 
            // labelThirdCheck
            // 
            this.labelThirdCheck.Location = new System.Drawing.Point(472, 3);
            this.labelThirdCheck.Name = "labelThirdCheck";
            this.labelThirdCheck.Size = new System.Drawing.Size(146, 13);
            this.labelThirdCheck.TabIndex = 81;
            this.labelThirdCheck.Text = "Допуск к третьей проверке:";
            // 
            // cb_categories
            // 
            this.cb_categories.Location = new System.Drawing.Point(124, 0);
            this.cb_categories.Name = "cb_categories";
            this.cb_categories.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.cb_categories.Properties.DropDownRows = 8;
            this.cb_categories.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_categories.Properties.ShowButtons = false;
            this.cb_categories.Size = new System.Drawing.Size(342, 20);
            this.cb_categories.TabIndex = 80;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.cb_registryType);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(2, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(718, 28);
            this.panelControl2.TabIndex = 81;
            // 
            // cb_registryType
            // 
            this.cb_registryType.Location = new System.Drawing.Point(104, 3);
            this.cb_registryType.Name = "cb_registryType";
            this.cb_registryType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_registryType.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_registryType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_registryType.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_registryType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.cb_registryType.Properties.NullText = "Выберите из списка";
            this.cb_registryType.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_registryType.Properties.ShowHeader = false;
            this.cb_registryType.Size = new System.Drawing.Size(611, 20);
            this.cb_registryType.TabIndex = 14;
            this.cb_registryType.EditValueChanged += new System.EventHandler(this.cb_registryType_EditValueChanged);
            this.cb_registryType.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_registryType_KeyUp);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(95, 13);
            this.labelControl2.TabIndex = 13;
            this.labelControl2.Text = "Искать экспертов:";
            // 
            // ExpertSearchSubjectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ExpertSearchSubjectControl";
            this.Size = new System.Drawing.Size(722, 121);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_subjectList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ThirdVerifyAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_categories.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_registryType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelCategory;
        private DevExpress.XtraEditors.LookUpEdit cb_ThirdVerifyAcc;
        private DevExpress.XtraEditors.LabelControl labelThirdCheck;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_categories;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LookUpEdit cb_registryType;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.CheckedListBoxControl cb_subjectList;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton bt_selectAll;
        private DevExpress.XtraEditors.SimpleButton bt_deselectAll;

    }
}
