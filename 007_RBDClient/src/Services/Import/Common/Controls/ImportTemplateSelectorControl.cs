/*
 * Lets the user pick an import template from a lookup list and turns the buttons into events: save
 * changes and save as new carry no data, while edit and delete carry the id selected at click
 * time. BindTemplates fills the list and sets the selection under the _binding flag, so the list's
 * change handler refreshes the buttons but raises no selection event. A change made by the user
 * raises OnSelectedTemplateChanged. The save-changes button starts hidden until the owner shows
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;

namespace RBD.Client.Services.Import.Common.Controls
{
	/// <summary>
	/// Выбор шаблона импорта на шаге сравнения данных: список шаблонов и кнопки сохранения,
	/// сохранения как нового, редактирования и удаления выбранного шаблона.
	/// </summary>
	public class ImportTemplateSelectorControl : UserControl
	{
		#region События

		/// <summary>
		/// Each event starts with an empty delegate, so raising it needs no null check when no one
		/// has subscribed.
		/// </summary>
		public event Action OnSaveTemplateChanges = delegate { };
		public event Action<Guid> OnSelectedTemplateChanged = delegate { };
		public event Action OnSaveAsNewTemplate = delegate { };
		public event Action<Guid> OnEditImportTemplate = delegate { };
		public event Action<Guid> OnDeleteImportTemplate = delegate { };

		#endregion

		// Признак программной привязки списка: смена значения при привязке не считается выбором
		bool _binding;

		public ImportTemplateSelectorControl()
		{
			InitializeComponent();
			lookUp_Templates.EditValueChanged += lookUp_Templates_EditValueChanged;
			btn_SaveChanges.Click += (s, e) => OnSaveTemplateChanges();
			btn_SaveAsNew.Click += (s, e) => OnSaveAsNewTemplate();
			btn_Edit.Click += (s, e) => OnEditImportTemplate(SelectedTemplateId);
			btn_Delete.Click += (s, e) => OnDeleteImportTemplate(SelectedTemplateId);
			ShowHideSaveChangesButton(false);
		}

		/// <summary>
		/// Id выбранного шаблона; Guid.Empty — шаблон не выбран
		/// </summary>
		public Guid SelectedTemplateId
		{
			// A null value or any non-Guid value, such as an empty selection, reads as Guid.Empty.
			get { return lookUp_Templates.EditValue is Guid ? (Guid)lookUp_Templates.EditValue : Guid.Empty; }
		}

		/// <summary>
		/// Привязка списка шаблонов с выбором шаблона id без события смены шаблона
		/// </summary>
		public void BindTemplates(List<INameEntity<Guid>> templates, Guid id)
		{
			_binding = true;
			try
			{
				lookUp_Templates.Bind(templates);
				lookUp_Templates.EditValue = id;
			}
			finally
			{
				// The flag is reset in finally, so a Bind that throws cannot leave later user
				// selections silenced.
				_binding = false;
			}
			// This also refreshes the buttons in the case where setting the value raises no change
			// event.
			UpdateButtons();
		}

		public void ShowHideSaveChangesButton(bool show)
		{
			btn_SaveChanges.Visible = show;
		}

		private void lookUp_Templates_EditValueChanged(object sender, EventArgs e)
		{
			UpdateButtons();
			if (!_binding)
				OnSelectedTemplateChanged(SelectedTemplateId);
		}

		// Редактировать и удалять можно только сохранённый шаблон
		private void UpdateButtons()
		{
			btn_Edit.Enabled = btn_Delete.Enabled = SelectedTemplateId != Guid.Empty;
		}

		#region Component Designer generated code

		private Label lbl_Template;
		private LookUpEdit lookUp_Templates;
		private SimpleButton btn_SaveChanges;
		private SimpleButton btn_SaveAsNew;
		private SimpleButton btn_Edit;
		private SimpleButton btn_Delete;

		private void InitializeComponent()
		{
			this.lbl_Template = new Label();
			this.lookUp_Templates = new LookUpEdit();
			this.btn_SaveChanges = new SimpleButton();
			this.btn_SaveAsNew = new SimpleButton();
			this.btn_Edit = new SimpleButton();
			this.btn_Delete = new SimpleButton();
			this.SuspendLayout();
			// 
			// lbl_Template
			// 
			this.lbl_Template.AutoSize = true;
			this.lbl_Template.Location = new Point(5, 6);
			this.lbl_Template.Name = "lbl_Template";
			this.lbl_Template.Text = "Шаблон импорта:";
			// 
			// lookUp_Templates
			// 
			this.lookUp_Templates.Location = new Point(105, 3);
			this.lookUp_Templates.Name = "lookUp_Templates";
			this.lookUp_Templates.Size = new Size(322, 20);
			this.lookUp_Templates.TabIndex = 0;
			// 
			// btn_SaveChanges
			// 
			this.btn_SaveChanges.Location = new Point(5, 26);
			this.btn_SaveChanges.Name = "btn_SaveChanges";
			this.btn_SaveChanges.Size = new Size(125, 21);
			this.btn_SaveChanges.TabIndex = 1;
			this.btn_SaveChanges.Text = "Сохранить изменения";
			// 
			// btn_SaveAsNew
			// 
			this.btn_SaveAsNew.Location = new Point(134, 26);
			this.btn_SaveAsNew.Name = "btn_SaveAsNew";
			this.btn_SaveAsNew.Size = new Size(125, 21);
			this.btn_SaveAsNew.TabIndex = 2;
			this.btn_SaveAsNew.Text = "Сохранить как новый";
			// 
			// btn_Edit
			// 
			this.btn_Edit.Location = new Point(263, 26);
			this.btn_Edit.Name = "btn_Edit";
			this.btn_Edit.Size = new Size(80, 21);
			this.btn_Edit.TabIndex = 3;
			this.btn_Edit.Text = "Изменить";
			// 
			// btn_Delete
			// 
			this.btn_Delete.Location = new Point(347, 26);
			this.btn_Delete.Name = "btn_Delete";
			this.btn_Delete.Size = new Size(80, 21);
			this.btn_Delete.TabIndex = 4;
			this.btn_Delete.Text = "Удалить";
			// 
			// ImportTemplateSelectorControl
			// 
			this.Controls.Add(this.lbl_Template);
			this.Controls.Add(this.lookUp_Templates);
			this.Controls.Add(this.btn_SaveChanges);
			this.Controls.Add(this.btn_SaveAsNew);
			this.Controls.Add(this.btn_Edit);
			this.Controls.Add(this.btn_Delete);
			this.Name = "ImportTemplateSelectorControl";
			this.Size = new Size(432, 49);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
