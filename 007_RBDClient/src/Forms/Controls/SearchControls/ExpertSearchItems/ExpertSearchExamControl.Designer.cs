namespace RBD.Client.Forms.Controls.SearchControls.ExpertSearchItems
{
    partial class ExpertSearchExamControl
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.giaTypeComboBoxEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.bt_selectAll = new DevExpress.XtraEditors.SimpleButton();
            this.bt_deselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.cb_subjectList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.cb_ExamType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cb_Wave = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.giaTypeComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_subjectList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Wave.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.giaTypeComboBoxEdit);
            this.panelControl1.Controls.Add(this.bt_selectAll);
            this.panelControl1.Controls.Add(this.bt_deselectAll);
            this.panelControl1.Controls.Add(this.cb_subjectList);
            this.panelControl1.Controls.Add(this.cb_ExamType);
            this.panelControl1.Controls.Add(this.cb_Wave);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(722, 121);
            this.panelControl1.TabIndex = 2;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(494, 8);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(59, 13);
            this.labelControl5.TabIndex = 89;
            this.labelControl5.Text = "Форма ГИА:";
            // 
            // giaTypeComboBoxEdit
            // 
            this.giaTypeComboBoxEdit.Location = new System.Drawing.Point(560, 5);
            this.giaTypeComboBoxEdit.Name = "giaTypeComboBoxEdit";
            this.giaTypeComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.giaTypeComboBoxEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.giaTypeComboBoxEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.giaTypeComboBoxEdit.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.giaTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.giaTypeComboBoxEdit.Properties.NullText = "Выберите из списка";
            this.giaTypeComboBoxEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.giaTypeComboBoxEdit.Properties.ShowHeader = false;
            this.giaTypeComboBoxEdit.Size = new System.Drawing.Size(157, 20);
            this.giaTypeComboBoxEdit.TabIndex = 88;
            this.giaTypeComboBoxEdit.EditValueChanged += new System.EventHandler(this.giaTypeComboBoxEdit_EditValueChanged);
            // 
            // bt_selectAll
            // 
            this.bt_selectAll.Location = new System.Drawing.Point(494, 31);
            this.bt_selectAll.Name = "bt_selectAll";
            this.bt_selectAll.Size = new System.Drawing.Size(109, 17);
            this.bt_selectAll.TabIndex = 24;
            this.bt_selectAll.Text = "Выбрать все";
            this.bt_selectAll.Click += new System.EventHandler(this.bt_selectAll_Click);
            // 
            // bt_deselectAll
            // 
            this.bt_deselectAll.Location = new System.Drawing.Point(609, 31);
            this.bt_deselectAll.Name = "bt_deselectAll";
            this.bt_deselectAll.Size = new System.Drawing.Size(109, 17);
            this.bt_deselectAll.TabIndex = 25;
            this.bt_deselectAll.Text = "Снять выделение";
            this.bt_deselectAll.Click += new System.EventHandler(this.bt_deselectAll_Click);
            // 
            // cb_subjectList
            // 
            this.cb_subjectList.CheckOnClick = true;
            this.cb_subjectList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cb_subjectList.Location = new System.Drawing.Point(2, 53);
            this.cb_subjectList.MultiColumn = true;
            this.cb_subjectList.Name = "cb_subjectList";
            this.cb_subjectList.Size = new System.Drawing.Size(718, 66);
            this.cb_subjectList.TabIndex = 26;
            // 
            // cb_ExamType
            // 
            this.cb_ExamType.Location = new System.Drawing.Point(327, 5);
            this.cb_ExamType.Name = "cb_ExamType";
            this.cb_ExamType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_ExamType.Properties.Items.AddRange(new object[] {
            "",
            "Основная",
            "Резервная"});
            this.cb_ExamType.Size = new System.Drawing.Size(144, 20);
            this.cb_ExamType.TabIndex = 21;
            // 
            // cb_Wave
            // 
            this.cb_Wave.Location = new System.Drawing.Point(41, 5);
            this.cb_Wave.Name = "cb_Wave";
            this.cb_Wave.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Wave.Properties.DropDownRows = 5;
            this.cb_Wave.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_Wave.Properties.ShowButtons = false;
            this.cb_Wave.Size = new System.Drawing.Size(181, 20);
            this.cb_Wave.TabIndex = 20;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(242, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(79, 13);
            this.labelControl1.TabIndex = 23;
            this.labelControl1.Text = "Дата экзамена:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(29, 13);
            this.labelControl2.TabIndex = 22;
            this.labelControl2.Text = "Этап:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(6, 31);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(285, 13);
            this.labelControl3.TabIndex = 19;
            this.labelControl3.Text = "Выберите предметы для поиска назначений экспертов:";
            // 
            // ExpertSearchExamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ExpertSearchExamControl";
            this.Size = new System.Drawing.Size(722, 121);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.giaTypeComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_subjectList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Wave.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit cb_ExamType;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_Wave;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton bt_selectAll;
        private DevExpress.XtraEditors.SimpleButton bt_deselectAll;
        private DevExpress.XtraEditors.CheckedListBoxControl cb_subjectList;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LookUpEdit giaTypeComboBoxEdit;
    }
}
