/*
 * A modal dialog that collects export settings (a target folder, a file format and one of two
 * radio options) and exposes them through IVerifyReportExportSettings. The constructor fills the
 * format lookup and sets defaults. With onlyExcel it fixes the format to Excel, hides the picker
 * and its caption, and moves the radio rows up into their place. The OK and Cancel buttons set the
 * dialog result directly.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;
using System.ComponentModel;

namespace RBD.Client.Forms.Reporting
{
    public class VerifyReportExportSettingsDialog : RbdForm, IVerifyReportExportSettings
    {
        private Panel p_exportPrm;
        private RadioButton rb_school;
        private RadioButton rb_single;
        private Label labelInOneFile;
        private Label label8;
        private LookUpEdit cb_type;
        private SimpleButton btn_selectFolder;
        private Label label9;
        private TextBox tb_exportPath;
        private PanelControl panelControl1;
        private SimpleButton okSimpleButton;
        private SimpleButton cancelSimpleButton;
        private IContainer components = null;

        public VerifyReportExportSettingsDialog(bool onlyExcel)
        {
            InitializeComponent();

            // The IDs do not follow list order (PDF 1, Excel 0, Word 2), and ExportType reads the
            // selected ID as a ReportExportType value.
            var formats = new INameEntity<int>[] { 
                new NameEntity<int> { ID = 1, Name = "Adobe Reader (*.pdf)" },
                new NameEntity<int> { ID = 0, Name = "Excel (*.xls)" },
                new NameEntity<int> { ID = 2, Name = "Word (*.rtf)" }
        }.ToList();

            cb_type.Bind(formats);
            // The default is the first entry, PDF with ID 1.
            cb_type.EditValue = formats[0].ID;
            rb_single.Checked = true;

            if (onlyExcel)
            {
                cb_type.EditValue = formats[1].ID;
                cb_type.Visible = false;
                // At the designer positions delta is 96 - 62 = 34, so rb_single moves to 62,
                // rb_school to 84 and labelInOneFile to 64.
                int delta = rb_single.Top - cb_type.Top;
                rb_single.Top -= delta;
                rb_school.Top -= delta;
                labelInOneFile.Top -= delta;
                label8.Visible = false;
            }
        }

        /// <summary>
        /// The parameterless form keeps the format picker visible.
        /// </summary>
        public VerifyReportExportSettingsDialog()
            : this(false)
        { }

        /// <summary>
        /// Callers can relabel the two radio options through these properties.
        /// </summary>
        public string SingleFileText
        {
            get { return rb_single.Text; }
            set { rb_single.Text = value; }
        }

        public string MultiFileText
        {
            get { return rb_school.Text; }
            set { rb_school.Text = value; }
        }

        //параметры экспорта в файлы
        public bool SplitFiles { get { return rb_single.Checked; } }

        /// <summary>
        /// The setter is private and is filled from the folder browser, but the text box also
        /// accepts typed paths.
        /// </summary>
        public string ExportPath { get { return tb_exportPath.Text; } private set { tb_exportPath.Text = value; } }

        /// <summary>
        /// The lookup does not allow null input, and the constructor always sets an ID, so
        /// EditValue holds a value to cast.
        /// </summary>
        public ReportExportType ExportType { get { return (ReportExportType)cb_type.EditValue; } set { cb_type.EditValue = value; } }

        private void btn_selectFolder_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // The path changes only when the user confirms, so cancelling keeps the previous
            // folder.
            if (DialogResult.OK == dialog.ShowDialog(this))
            {
                ExportPath = dialog.SelectedPath;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.p_exportPrm = new Panel();
            this.rb_school = new RadioButton();
            this.rb_single = new RadioButton();
            this.labelInOneFile = new Label();
            this.label8 = new Label();
            this.cb_type = new LookUpEdit();
            this.btn_selectFolder = new SimpleButton();
            this.label9 = new Label();
            this.tb_exportPath = new TextBox();
            this.panelControl1 = new PanelControl();
            this.okSimpleButton = new SimpleButton();
            this.cancelSimpleButton = new SimpleButton();
            this.p_exportPrm.SuspendLayout();
            ((ISupportInitialize)(this.cb_type.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_exportPrm
            // 
            this.p_exportPrm.Controls.Add(this.rb_school);
            this.p_exportPrm.Controls.Add(this.rb_single);
            this.p_exportPrm.Controls.Add(this.labelInOneFile);
            this.p_exportPrm.Controls.Add(this.label8);
            this.p_exportPrm.Controls.Add(this.cb_type);
            this.p_exportPrm.Controls.Add(this.btn_selectFolder);
            this.p_exportPrm.Controls.Add(this.label9);
            this.p_exportPrm.Controls.Add(this.tb_exportPath);
            this.p_exportPrm.Location = new Point(12, 16);
            this.p_exportPrm.Name = "p_exportPrm";
            this.p_exportPrm.Size = new Size(425, 135);
            this.p_exportPrm.TabIndex = 104;
            // 
            // rb_school
            // 
            this.rb_school.AutoSize = true;
            this.rb_school.Location = new Point(161, 118);
            this.rb_school.Name = "rb_school";
            this.rb_school.Size = new Size(196, 17);
            this.rb_school.TabIndex = 103;
            this.rb_school.TabStop = true;
            this.rb_school.Text = "Все ведомости с учетом разбивки";
            this.rb_school.UseVisualStyleBackColor = true;
            // 
            // rb_single
            // 
            this.rb_single.AutoSize = true;
            this.rb_single.Location = new Point(161, 96);
            this.rb_single.Name = "rb_single";
            this.rb_single.Size = new Size(206, 17);
            this.rb_single.TabIndex = 101;
            this.rb_single.TabStop = true;
            this.rb_single.Text = "Одну ведомость с учетом разбивки";
            this.rb_single.UseVisualStyleBackColor = true;
            // 
            // labelInOneFile
            // 
            this.labelInOneFile.AutoSize = true;
            this.labelInOneFile.Location = new Point(11, 98);
            this.labelInOneFile.Name = "labelInOneFile";
            this.labelInOneFile.Size = new Size(128, 13);
            this.labelInOneFile.TabIndex = 11;
            this.labelInOneFile.Text = "В один файл включать:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(11, 65);
            this.label8.Name = "label8";
            this.label8.Size = new Size(145, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Экспортировать в формат:";
            // 
            // cb_type
            // 
            this.cb_type.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cb_type.Location = new Point(161, 62);
            this.cb_type.Name = "cb_type";
            this.cb_type.Properties.AllowNullInput = DefaultBoolean.False;
            this.cb_type.Properties.Appearance.BackColor = Color.White;
            this.cb_type.Properties.Appearance.Options.UseBackColor = true;
            this.cb_type.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cb_type.Properties.NullText = "";
            this.cb_type.Properties.SearchMode = SearchMode.AutoComplete;
            this.cb_type.Properties.ShowHeader = false;
            this.cb_type.Size = new Size(166, 20);
            this.cb_type.TabIndex = 9;
            // 
            // btn_selectFolder
            // 
            this.btn_selectFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_selectFolder.Location = new Point(386, 26);
            this.btn_selectFolder.Name = "btn_selectFolder";
            this.btn_selectFolder.Size = new Size(33, 23);
            this.btn_selectFolder.TabIndex = 2;
            this.btn_selectFolder.Text = "...";
            this.btn_selectFolder.Click += new System.EventHandler(this.btn_selectFolder_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(11, 10);
            this.label9.Name = "label9";
            this.label9.Size = new Size(113, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Папка для экспорта:";
            // 
            // tb_exportPath
            // 
            this.tb_exportPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tb_exportPath.Location = new Point(14, 28);
            this.tb_exportPath.Name = "tb_exportPath";
            this.tb_exportPath.Size = new Size(366, 21);
            this.tb_exportPath.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.okSimpleButton);
            this.panelControl1.Controls.Add(this.cancelSimpleButton);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new Point(0, 158);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new Padding(10);
            this.panelControl1.Size = new Size(451, 43);
            this.panelControl1.TabIndex = 105;
            // 
            // okSimpleButton
            // 
            this.okSimpleButton.DialogResult = DialogResult.OK;
            this.okSimpleButton.Dock = DockStyle.Right;
            this.okSimpleButton.Location = new Point(291, 10);
            this.okSimpleButton.Name = "okSimpleButton";
            this.okSimpleButton.Size = new Size(75, 23);
            this.okSimpleButton.TabIndex = 1;
            this.okSimpleButton.Text = "OK";
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.DialogResult = DialogResult.Cancel;
            this.cancelSimpleButton.Dock = DockStyle.Right;
            this.cancelSimpleButton.Location = new Point(366, 10);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new Size(75, 23);
            this.cancelSimpleButton.TabIndex = 0;
            this.cancelSimpleButton.Text = "Отмена";
            // 
            // VerifyReportExportSettingsDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(451, 201);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.p_exportPrm);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "VerifyReportExportSettingsDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Параметры экспорта";
            this.p_exportPrm.ResumeLayout(false);
            this.p_exportPrm.PerformLayout();
            ((ISupportInitialize)(this.cb_type.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
