using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;

namespace RBD.Client.Forms.Reporting.Planing
{
	partial class OpusPassrReportDialog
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
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.filterPanel = new System.Windows.Forms.Panel();
            this.ds_government = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.ds_area = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ds_school = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label8 = new System.Windows.Forms.Label();
            this.examDateSelector = new RBD.Client.Forms.Controls.Reporting.ExamDateSelectorControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.filterPanel);
            this.groupBox3.Controls.Add(this.examDateSelector);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(570, 198);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.Text = "Фильтр ";
            // 
            // filterPanel
            // 
            this.filterPanel.Controls.Add(this.ds_government);
            this.filterPanel.Controls.Add(this.ds_area);
            this.filterPanel.Controls.Add(this.label4);
            this.filterPanel.Controls.Add(this.label3);
            this.filterPanel.Controls.Add(this.ds_school);
            this.filterPanel.Controls.Add(this.label8);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(2, 80);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(566, 113);
            this.filterPanel.TabIndex = 103;
            // 
            // ds_government
            // 
            this.ds_government.AllowMultiselect = false;
            this.ds_government.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ds_government.IsChanged = false;
            this.ds_government.Location = new System.Drawing.Point(59, 9);
            this.ds_government.Name = "ds_government";
            this.ds_government.Presenter = null;
            this.ds_government.Selections = null;
            this.ds_government.SingleSelection = null;
            this.ds_government.Size = new System.Drawing.Size(481, 27);
            this.ds_government.TabIndex = 89;
            this.ds_government.Title = null;
            this.ds_government.UndefinedText = null;
            // 
            // ds_area
            // 
            this.ds_area.AllowMultiselect = false;
            this.ds_area.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ds_area.IsChanged = false;
            this.ds_area.Location = new System.Drawing.Point(59, 39);
            this.ds_area.Name = "ds_area";
            this.ds_area.Presenter = null;
            this.ds_area.Selections = null;
            this.ds_area.SingleSelection = null;
            this.ds_area.Size = new System.Drawing.Size(481, 27);
            this.ds_area.TabIndex = 90;
            this.ds_area.Title = null;
            this.ds_area.UndefinedText = null;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 91;
            this.label4.Text = "МСУ:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 92;
            this.label3.Text = "АТЕ:";
            // 
            // ds_school
            // 
            this.ds_school.AllowMultiselect = false;
            this.ds_school.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ds_school.IsChanged = false;
            this.ds_school.Location = new System.Drawing.Point(59, 69);
            this.ds_school.Name = "ds_school";
            this.ds_school.Presenter = null;
            this.ds_school.Selections = null;
            this.ds_school.SingleSelection = null;
            this.ds_school.Size = new System.Drawing.Size(481, 27);
            this.ds_school.TabIndex = 93;
            this.ds_school.Title = null;
            this.ds_school.UndefinedText = null;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 13);
            this.label8.TabIndex = 94;
            this.label8.Text = "ОО:";
            // 
            // examDateSelector
            // 
            this.examDateSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.examDateSelector.Location = new System.Drawing.Point(2, 20);
            this.examDateSelector.Name = "examDateSelector";
            this.examDateSelector.SelectedWave = null;
            this.examDateSelector.Size = new System.Drawing.Size(566, 60);
            this.examDateSelector.TabIndex = 104;
            // 
            // OpusPassrReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 241);
            this.Controls.Add(this.groupBox3);
            this.Name = "OpusPassrReportDialog";
            this.Text = "OpusPassrReport";
            this.Controls.SetChildIndex(this.groupBox3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private DevExpress.XtraEditors.GroupControl groupBox3;
        private System.Windows.Forms.Panel filterPanel;
        private DictionarySelector ds_government;
        private DictionarySelector ds_area;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private DictionarySelector ds_school;
        private System.Windows.Forms.Label label8;
        private ExamDateSelectorControl examDateSelector;
	}
}
