/*
 * A fixed-size dialog where the user picks one of two worker kinds in a radio group, fills the
 * matching lookup editor, and then closes with OK or Cancel through the buttons' DialogResult.
 * Both editors hide their text and hold an INameEntity<Guid>, which is exposed as StationWorker or
 * ValnorenWorker. Either editor's button raises the same OnStationWorkerClick event, so a listener
 * reads WorkerType to know which editor to fill.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Certificates.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.Certificates
{
    public class CertificateAttachControlEge : RbdForm, ICertificateAttachControl
    {
        private PanelControl panelControl8;
        private SimpleButton okSipmleButton;
        private SimpleButton closeSimpleButton;
        private ButtonEdit workerButtonEdit;
        private RadioGroup rb_ChooseP;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private ButtonEdit valnorenWorkerButtonEdit;
        private System.ComponentModel.IContainer components = null;

        public CertificateAttachControlEge()
        {
            InitializeComponent();
        }

        public string ValnorenEmployee { get; set; }

        /// <summary>
        /// Raised with this as sender and empty arguments by both editors' buttons, and only when a
        /// handler is attached.
        /// </summary>
        public event EventHandler OnStationWorkerClick;
        private void workerButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (OnStationWorkerClick != null)
            {
                OnStationWorkerClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keeps one lookup editor enabled: the staff editor for ValnorenEmployee, the site-worker
        /// editor for any other choice.
        /// </summary>
        private void rb_ChooseP_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Control)valnorenWorkerButtonEdit).Enabled = WorkerType == SelectWorkerType.ValnorenEmployee;
            ((System.Windows.Forms.Control)workerButtonEdit).Enabled = !(WorkerType == SelectWorkerType.ValnorenEmployee);
        }

        /// <summary>
        /// Reads null when the editor is empty or holds something that is not an
        /// INameEntity&lt;Guid&gt;, because of the as cast.
        /// </summary>
        public INameEntity<Guid> StationWorker
        {
            get
            {
                return ((DevExpress.XtraEditors.BaseEdit)workerButtonEdit).EditValue as INameEntity<Guid>;
            }
            set
            {
                ((DevExpress.XtraEditors.BaseEdit)workerButtonEdit).EditValue = value;
            }
        }

        public INameEntity<Guid> ValnorenWorker
        {
            get
            {
                return ((DevExpress.XtraEditors.BaseEdit)valnorenWorkerButtonEdit).EditValue as INameEntity<Guid>;
            }
            set
            {
                ((DevExpress.XtraEditors.BaseEdit)valnorenWorkerButtonEdit).EditValue = value;
            }
        }

        /// <summary>
        /// The index is cast straight to the enum, so enum values must follow item order (0 first
        /// item, 1 second). With nothing selected the index is -1, which casts without error.
        /// </summary>
        public SelectWorkerType WorkerType
        {
            get
            {
                return (SelectWorkerType) rb_ChooseP.SelectedIndex;
            }
            set
            {
                rb_ChooseP.SelectedIndex = (int) value;
            }
        }

        /// <summary>
        /// The sender and arguments are the same as for workerButtonEdit, so handlers cannot tell
        /// the two buttons apart.
        /// </summary>
        private void valnorenWorkerButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (OnStationWorkerClick != null)
            {
                OnStationWorkerClick(this, EventArgs.Empty);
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

        /// <summary>
        /// The editors' enabled states are changed only by rb_ChooseP_SelectedIndexChanged, not
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl8 = new PanelControl();
            this.okSipmleButton = new SimpleButton();
            this.closeSimpleButton = new SimpleButton();
            this.workerButtonEdit = new ButtonEdit();
            this.rb_ChooseP = new RadioGroup();
            this.panelControl1 = new PanelControl();
            this.panelControl2 = new PanelControl();
            this.valnorenWorkerButtonEdit = new ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workerButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_ChooseP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valnorenWorkerButtonEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl8
            // 
            this.panelControl8.BorderStyle = BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.okSipmleButton);
            this.panelControl8.Controls.Add(this.closeSimpleButton);
            this.panelControl8.Dock = DockStyle.Bottom;
            this.panelControl8.Location = new Point(0, 79);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new Size(421, 26);
            this.panelControl8.TabIndex = 56;
            // 
            // okSipmleButton
            // 
            this.okSipmleButton.DialogResult = DialogResult.OK;
            this.okSipmleButton.Dock = DockStyle.Right;
            this.okSipmleButton.Location = new Point(239, 0);
            this.okSipmleButton.Name = "okSipmleButton";
            this.okSipmleButton.Size = new Size(91, 26);
            this.okSipmleButton.TabIndex = 63;
            this.okSipmleButton.Text = "Выбрать";
            // 
            // closeSimpleButton
            // 
            this.closeSimpleButton.DialogResult = DialogResult.Cancel;
            this.closeSimpleButton.Dock = DockStyle.Right;
            this.closeSimpleButton.Location = new Point(330, 0);
            this.closeSimpleButton.Name = "closeSimpleButton";
            this.closeSimpleButton.Size = new Size(91, 26);
            this.closeSimpleButton.TabIndex = 62;
            this.closeSimpleButton.Text = "Закрыть";
            // 
            // workerButtonEdit
            // 
            this.workerButtonEdit.Location = new Point(6, 12);
            this.workerButtonEdit.Name = "workerButtonEdit";
            this.workerButtonEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.workerButtonEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.workerButtonEdit.Size = new Size(261, 20);
            this.workerButtonEdit.TabIndex = 107;
            this.workerButtonEdit.ButtonClick += new ButtonPressedEventHandler(this.workerButtonEdit_ButtonClick);
            // 
            // rb_ChooseP
            // 
            this.rb_ChooseP.Dock = DockStyle.Left;
            this.rb_ChooseP.EditValue = 0D;
            this.rb_ChooseP.Location = new Point(10, 0);
            this.rb_ChooseP.Name = "rb_ChooseP";
            this.rb_ChooseP.Properties.Appearance.BackColor = Color.Transparent;
            this.rb_ChooseP.Properties.Appearance.Options.UseBackColor = true;
            this.rb_ChooseP.Properties.BorderStyle = BorderStyles.NoBorder;
            this.rb_ChooseP.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(0D, "Работник ППЭ"),
            new RadioGroupItem(1D, "Сотрудник РЦОИ")});
            this.rb_ChooseP.Size = new Size(128, 79);
            this.rb_ChooseP.TabIndex = 109;
            this.rb_ChooseP.SelectedIndexChanged += new EventHandler(this.rb_ChooseP_SelectedIndexChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.rb_ChooseP);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new Padding(10, 0, 0, 0);
            this.panelControl1.Size = new Size(421, 79);
            this.panelControl1.TabIndex = 110;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.valnorenWorkerButtonEdit);
            this.panelControl2.Controls.Add(this.workerButtonEdit);
            this.panelControl2.Dock = DockStyle.Fill;
            this.panelControl2.Location = new Point(138, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(283, 79);
            this.panelControl2.TabIndex = 111;
            // 
            // valnorenWorkerButtonEdit
            // 
            this.valnorenWorkerButtonEdit.Location = new Point(6, 45);
            this.valnorenWorkerButtonEdit.Name = "valnorenWorkerButtonEdit";
            this.valnorenWorkerButtonEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.valnorenWorkerButtonEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.valnorenWorkerButtonEdit.Size = new Size(261, 20);
            this.valnorenWorkerButtonEdit.TabIndex = 108;
            this.valnorenWorkerButtonEdit.ButtonClick += new ButtonPressedEventHandler(this.valnorenWorkerButtonEdit_ButtonClick);
            // 
            // CertificateAttachControlEge
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(421, 105);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl8);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "CertificateAttachControlEge";
            this.Text = "Прикрепление токена";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workerButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_ChooseP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.valnorenWorkerButtonEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
