/*
 * Edits the code and name of an ImportTemplate in place and closes with OK only once a non-blank
 * name is entered. When saveAsNew is set, the constructor clears the template's Id at once, before
 * any button is pressed. Save writes both trimmed fields into the template. Cancel closes without
 * writing them, but an Id that was cleared stays cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Services.Import.Templates;

namespace RBD.Client.Services.Import.Common.Controls
{
    /// <summary>
    /// Code and name of an import template before it is saved. Saving as new gives the template no
    /// id, so that it is stored as a template of its own rather than over the one it was copied
    /// from. The dialog closes with OK only when a name is given.
    /// </summary>
    public class ImportTemplateEditorDialog : RbdForm
    {
        /// <summary>
        /// This is the caller's own instance; ImportTemplate returns the same object.
        /// </summary>
        private readonly ImportTemplate _template;
        private System.ComponentModel.IContainer components = null;
        private Label lbl_Code;
        private Label lbl_Name;
        private TextEdit txt_Code;
        private TextEdit txt_Name;
        private SimpleButton btn_Save;
        private SimpleButton btn_Cancel;

        public ImportTemplateEditorDialog(ImportTemplate template, bool saveAsNew)
        {
            _template = template;
            // The controls must exist before their text is filled below.
            InitializeComponent();
            Text = saveAsNew ? "Сохранить шаблон импорта как новый" : "Шаблон импорта";
            if (saveAsNew)
                _template.Id = Guid.Empty;
            txt_Code.Text = _template.Code;
            txt_Name.Text = _template.Name;
            btn_Save.Click += btn_Save_Click;
        }

        /// <summary>The template with the code and name entered.</summary>
        public ImportTemplate ImportTemplate
        {
            get { return _template; }
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // A null name counts as empty, and a name of only spaces is rejected while the dialog
            // stays open. Surrounding spaces are trimmed, so " Plan A " is stored as "Plan A".
            var name = (txt_Name.Text ?? string.Empty).Trim();
            if (name.Length == 0)
            {
                XtraMessageBox.Show("Необходимо указать наименование шаблона", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The code may be left empty.
            _template.Code = (txt_Code.Text ?? string.Empty).Trim();
            _template.Name = name;
            // btn_Save has no DialogResult in the designer, so OK is set only here, after the name
            // check has passed.
            DialogResult = DialogResult.OK;
            Close();
        }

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
            this.components = new System.ComponentModel.Container();
            this.lbl_Code = new Label();
            this.lbl_Name = new Label();
            this.txt_Code = new TextEdit();
            this.txt_Name = new TextEdit();
            this.btn_Save = new SimpleButton();
            this.btn_Cancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // lbl_Code
            // 
            this.lbl_Code.AutoSize = true;
            this.lbl_Code.Location = new Point(12, 15);
            this.lbl_Code.Name = "lbl_Code";
            this.lbl_Code.Text = "Код шаблона:";
            // 
            // txt_Code
            // 
            this.txt_Code.Location = new Point(130, 12);
            this.txt_Code.Name = "txt_Code";
            this.txt_Code.Size = new Size(250, 20);
            this.txt_Code.TabIndex = 0;
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.Location = new Point(12, 45);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Text = "Наименование:";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new Point(130, 42);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new Size(250, 20);
            this.txt_Name.TabIndex = 1;
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new Point(184, 80);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new Size(95, 25);
            this.btn_Save.TabIndex = 2;
            this.btn_Save.Text = "Сохранить";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(285, 80);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(95, 25);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Отмена";
            // 
            // ImportTemplateEditorDialog
            // 
            this.AcceptButton = this.btn_Save;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(394, 117);
            this.Controls.Add(this.lbl_Code);
            this.Controls.Add(this.txt_Code);
            this.Controls.Add(this.lbl_Name);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportTemplateEditorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
