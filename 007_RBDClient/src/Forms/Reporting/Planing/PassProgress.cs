/*
 * Modal progress dialog for a multi-file export that runs on another thread. On Load it resets the
 * cancel state and raises OnStart so the caller can begin work. The worker reports each file
 * through OnResultDisplay, which marshals onto the UI thread to update the bar and labels and
 * returns the cancel flag. OnEnd closes the dialog with OK. The Cancel button or Esc only sets the
 * flag, and the worker sees it at its next progress report.
 */
using System;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Forms.FormCommon;
using System.Windows.Forms;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Client.MVP;
using RBD.Common.Extensions;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Domain;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Reporting.Planing
{
    public class PassProgress :RbdForm
    {
        private ProgressBar pb_export;
        private Label label1;
        private Label label2;
        private Label l_step;
        /// <summary>
        /// Backing delegate for OnStart; it is raised only from the Load handler.
        /// </summary>
        private EventHandler onStartField;
        private DevExpress.XtraEditors.SimpleButton b_cancel;
        private Label l_path;
        private Label l_file;
        private System.ComponentModel.IContainer components = null;

        public PassProgress()
        {
            InitializeComponent();
            Cancel = false;
        }



        /// <summary>
        /// Read and written only on the UI thread (CancelProgress, and AsynchForm_ShowProgress via
        /// Invoke); the worker learns its value solely through e.Cancel.
        /// </summary>
        private bool cancel;
        private bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        private void Init()
        {
            b_cancel.Enabled = true;
            Cancel = false;
        }
        /// <summary>
        /// Synchronized accessors lock the form instance while handlers are added or removed.
        /// </summary>
        public event EventHandler OnStart
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.onStartField += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.onStartField -= value; }
        }
        
        
        /// <summary>
        /// Runs on the worker thread. Invoke blocks until the UI handler returns, so arg2.Cancel is
        /// already set when it is copied back into the caller's args.
        /// </summary>
        public void OnResultDisplay(object sender, ShowPassProgressArgs e)
        {
            PassProgressResultHandler _progressService =
                   new PassProgressResultHandler(this.AsynchForm_ShowProgress);

            object arg1 = Thread.CurrentThread;
            ShowPassProgressArgs arg2 = new ShowPassProgressArgs(e.Path, e.File, e.CurrentStep, e.AllSteps);
            this.Invoke(_progressService, new object[] { arg1, arg2 });
            e.Cancel = arg2.Cancel;
        }

        void AsynchForm_ShowProgress(object sender, ShowPassProgressArgs e)
        {
            // Steps are 1-based: with CurrentStep 4 and AllSteps 67 the bar sits at 4 of 67.
            // Maximum is set before Value; a Value outside Minimum..Maximum makes ProgressBar
            // throw.
            pb_export.Minimum = 1;
            pb_export.Maximum = e.AllSteps;
            pb_export.Value = e.CurrentStep;

            l_path.Text = e.Path;
            l_file.Text = e.File;
            l_step.Text = string.Format("Файл {0} из {1}", e.CurrentStep, e.AllSteps);
            
            e.Cancel = Cancel;
        }


        public void OnEnd(object sender, EventArgs e)
        {
            // Marshalled to the UI thread because the caller is the worker; setting DialogResult
            // on a modal form closes it.
            this.Invoke((MethodInvoker)(() => { this.DialogResult = DialogResult.OK; }));
        }

        private void PassProgress_Load(object sender, EventArgs e)
        {
            Init();
            if (onStartField != null)
            {
                onStartField(sender, e);
            }
        }

        private void b_cancel_Click(object sender, EventArgs e)
        {
            CancelProgress();
        }

        private void PassProgress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 27 is Esc; KeyPreview is on, so the form sees the key before the focused
            // control.
            if (e.KeyChar == 27)
            {
                CancelProgress();
            }
        }

        /// <summary>
        /// Disables the button so cancellation is requested once; the export stops only when the
        /// worker reads the flag on its next step.
        /// </summary>
        private void CancelProgress()
        {
            Cancel = true;
            b_cancel.Enabled = false;
            l_step.Text = "Выполняется отмена операции...";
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
            this.pb_export = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.l_step = new System.Windows.Forms.Label();
            this.b_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.l_path = new System.Windows.Forms.Label();
            this.l_file = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pb_export
            // 
            this.pb_export.Location = new System.Drawing.Point(28, 132);
            this.pb_export.Name = "pb_export";
            this.pb_export.Size = new System.Drawing.Size(342, 23);
            this.pb_export.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Папка:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Экспортируется файл:";
            // 
            // l_step
            // 
            this.l_step.AutoSize = true;
            this.l_step.Location = new System.Drawing.Point(25, 115);
            this.l_step.Name = "l_step";
            this.l_step.Size = new System.Drawing.Size(75, 13);
            this.l_step.TabIndex = 3;
            this.l_step.Text = "Файл 4 из 67";
            // 
            // b_cancel
            // 
            this.b_cancel.Location = new System.Drawing.Point(295, 184);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 23);
            this.b_cancel.TabIndex = 4;
            this.b_cancel.Text = "Отмена";
            this.b_cancel.Click += new System.EventHandler(this.b_cancel_Click);
            // 
            // l_path
            // 
            this.l_path.Location = new System.Drawing.Point(73, 20);
            this.l_path.Name = "l_path";
            this.l_path.Size = new System.Drawing.Size(297, 31);
            this.l_path.TabIndex = 5;
            this.l_path.Text = "l_path";
            // 
            // l_file
            // 
            this.l_file.Location = new System.Drawing.Point(152, 53);
            this.l_file.Name = "l_file";
            this.l_file.Size = new System.Drawing.Size(218, 13);
            this.l_file.TabIndex = 6;
            this.l_file.Text = "l_file";
            // 
            // PassProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 219);
            this.ControlBox = false;
            this.Controls.Add(this.l_file);
            this.Controls.Add(this.l_path);
            this.Controls.Add(this.b_cancel);
            this.Controls.Add(this.l_step);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pb_export);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "PassProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Экспорт";
            this.Load += new System.EventHandler(this.PassProgress_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PassProgress_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
