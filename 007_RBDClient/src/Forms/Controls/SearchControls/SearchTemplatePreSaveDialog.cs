/*
 * Modal dialog that asks for a search template's code and name. The caller sets IsEdit and
 * IsNextStep before showing it, then reads Code and TemplateName. The button pressed decides the
 * result: Save returns Yes, Continue returns OK and Cancel returns Cancel. Save starts disabled
 * and Continue starts visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.SearchControls
{
	/// <summary>
	/// Форма подтверждения сохранения шаблона
	/// </summary>
	public class SearchTemplatePreSaveDialog : FormCommon.RbdForm
	{
		private PanelControl panelControl1;
		private PanelControl panelControl2;
		private LabelControl labelControl1;
		private TextEdit tb_Name;
		private TextEdit tb_Code;
		private LabelControl labelControl3;
		private LabelControl labelControl2;
		private SimpleButton simpleButton2;
		private SimpleButton bt_Next;
		private SimpleButton bt_Save;
		/// <summary>
		/// Компоненты формы
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Инициализация пустой формы
		/// </summary>
		public SearchTemplatePreSaveDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Код шаблона
		/// </summary>
		public string Code
		{
			// Returns the trimmed text, so " A1 " reads as "A1"; the designer caps input at 10
			// characters.
			get { return tb_Code.Text.Trim(); }
			set { tb_Code.Text = value; }
		}
		/// <summary>
		/// Название шаблона
		/// </summary>
		public string TemplateName
		{
			// Trimmed like Code; input is capped at 250 characters.
			get { return tb_Name.Text.Trim(); }
			set { tb_Name.Text = value; }
		}
		/// <summary>
		/// Режим работы формы(false - создание, true - редактирование)
		/// </summary>
		public bool IsEdit
		{
			// Write-only: true enables Save, and false disables it again.
			set { bt_Save.Enabled = value; }
		}
		/// <summary>
		/// Включить кнопку Продолжить
		/// </summary>
		public bool IsNextStep
		{
			// Write-only: false hides Continue, so the OK result can no longer be chosen.
			set { bt_Next.Visible = value; }
		}

		#region Обработчики событий
		private void SearchTemplatePreSaveDialog_Load(object sender, EventArgs e)
		{
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.bt_Save = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.bt_Next = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.tb_Name = new DevExpress.XtraEditors.TextEdit();
			this.tb_Code = new DevExpress.XtraEditors.TextEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Code.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControl1.Controls.Add(this.bt_Save);
			this.panelControl1.Controls.Add(this.simpleButton2);
			this.panelControl1.Controls.Add(this.bt_Next);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.Location = new System.Drawing.Point(0, 120);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.panelControl1.Size = new System.Drawing.Size(352, 26);
			this.panelControl1.TabIndex = 0;
			// 
			// bt_Save
			// 
			this.bt_Save.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.bt_Save.Dock = System.Windows.Forms.DockStyle.Right;
			this.bt_Save.Enabled = false;
			this.bt_Save.Location = new System.Drawing.Point(159, 2);
			this.bt_Save.Name = "bt_Save";
			this.bt_Save.Size = new System.Drawing.Size(86, 22);
			this.bt_Save.TabIndex = 2;
			this.bt_Save.Text = "Сохранить";
			// 
			// simpleButton2
			// 
			this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton2.Dock = System.Windows.Forms.DockStyle.Left;
			this.simpleButton2.Location = new System.Drawing.Point(10, 2);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(75, 22);
			this.simpleButton2.TabIndex = 1;
			this.simpleButton2.Text = "Отмена";
			// 
			// bt_Next
			// 
			this.bt_Next.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bt_Next.Dock = System.Windows.Forms.DockStyle.Right;
			this.bt_Next.Location = new System.Drawing.Point(245, 2);
			this.bt_Next.Name = "bt_Next";
			this.bt_Next.Size = new System.Drawing.Size(97, 22);
			this.bt_Next.TabIndex = 0;
			this.bt_Next.Text = "Продолжить >>";
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.tb_Name);
			this.panelControl2.Controls.Add(this.tb_Code);
			this.panelControl2.Controls.Add(this.labelControl3);
			this.panelControl2.Controls.Add(this.labelControl2);
			this.panelControl2.Controls.Add(this.labelControl1);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(352, 120);
			this.panelControl2.TabIndex = 1;
			// 
			// tb_Name
			// 
			this.tb_Name.Location = new System.Drawing.Point(91, 61);
			this.tb_Name.Name = "tb_Name";
			this.tb_Name.Properties.MaxLength = 250;
			this.tb_Name.Size = new System.Drawing.Size(249, 20);
			this.tb_Name.TabIndex = 4;
			// 
			// tb_Code
			// 
			this.tb_Code.Location = new System.Drawing.Point(91, 33);
			this.tb_Code.Name = "tb_Code";
			this.tb_Code.Properties.MaxLength = 10;
			this.tb_Code.Size = new System.Drawing.Size(249, 20);
			this.tb_Code.TabIndex = 3;
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(65, 36);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(20, 13);
			this.labelControl3.TabIndex = 2;
			this.labelControl3.Text = "Код";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(12, 64);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(73, 13);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "Наименование";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Arial", 10F);
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(12, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(237, 16);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Введите Код и Наименование шаблона";
			// 
			// SearchTemplatePreSaveDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(352, 146);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Name = "SearchTemplatePreSaveDialog";
			this.Text = "Создание шаблона";
			this.Load += new System.EventHandler(this.SearchTemplatePreSaveDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Code.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
