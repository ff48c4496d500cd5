namespace RBD.Client.Forms.Controls.ExpertControls
{
	public partial class ExpertCategoryControl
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
			this.lookUp_ExpertCategories = new DevExpress.XtraEditors.LookUpEdit();
			this.chb_ThirdVerifyAcc = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.lookUp_ExpertCategories.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chb_ThirdVerifyAcc.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lookUp_ExpertCategories
			// 
			this.lookUp_ExpertCategories.Location = new System.Drawing.Point(78, 3);
			this.lookUp_ExpertCategories.Name = "lookUp_ExpertCategories";
			this.lookUp_ExpertCategories.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.lookUp_ExpertCategories.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
			this.lookUp_ExpertCategories.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUp_ExpertCategories.Properties.NullText = "Выберите из списка";
			this.lookUp_ExpertCategories.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
			this.lookUp_ExpertCategories.Properties.ShowHeader = false;
			this.lookUp_ExpertCategories.Size = new System.Drawing.Size(329, 20);
			this.lookUp_ExpertCategories.TabIndex = 5;
			// 
			// chb_ThirdVerifyAcc
			// 
			this.chb_ThirdVerifyAcc.Location = new System.Drawing.Point(76, 26);
			this.chb_ThirdVerifyAcc.Name = "chb_ThirdVerifyAcc";
			this.chb_ThirdVerifyAcc.Properties.Caption = "Допуск к третьей проверке";
			this.chb_ThirdVerifyAcc.Size = new System.Drawing.Size(331, 19);
			this.chb_ThirdVerifyAcc.TabIndex = 8;
			// 
			// labelControl4
			// 
			this.labelControl4.AutoSize = true;
			this.labelControl4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelControl4.Location = new System.Drawing.Point(1, 6);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(71, 13);
			this.labelControl4.TabIndex = 10;
			this.labelControl4.Text = "Категория:";
			this.labelControl4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ExpertCategoryControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.chb_ThirdVerifyAcc);
			this.Controls.Add(this.lookUp_ExpertCategories);
			this.Name = "ExpertCategoryControl";
			this.Size = new System.Drawing.Size(412, 45);
			((System.ComponentModel.ISupportInitialize)(this.lookUp_ExpertCategories.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chb_ThirdVerifyAcc.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	    private DevExpress.XtraEditors.LookUpEdit lookUp_ExpertCategories;
		protected DevExpress.XtraEditors.CheckEdit chb_ThirdVerifyAcc;
		private System.Windows.Forms.Label labelControl4;
	}
}
