/*
 * Base form for report windows: a bottom panel holds Export, Report and Cancel buttons. Export and
 * Report clicks are relayed as OnExportReport and OnShowReport, with the form as sender, to
 * whatever presenter subscribes. Cancel closes a modal form through its Cancel DialogResult.
 * Subclasses can hide or show the whole button panel, and the IView members map onto the form's
 * own Enabled and Load.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.FormCommon
{
    public class RbdReportForm : RbdForm, IReportView, IView
    {
        private event EventHandler showReportHandlers;
        private event EventHandler exportReportHandlers;

		private PanelControl panelControl1;
		public DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
		public DevExpress.XtraEditors.SimpleButton showSimpleButton;
		public DevExpress.XtraEditors.SimpleButton exportSimpleButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public RbdReportForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Backed by a private event field, so only this form raises it, from the button click.
		/// </summary>
		public event EventHandler OnShowReport
		{
			add {
				showReportHandlers += value;
			}
			remove {
				showReportHandlers -= value;
			}
		}
		
		public event EventHandler OnExportReport
		{
			add {
				exportReportHandlers += value;
			}
			remove {
				exportReportHandlers -= value;
			}
		}

		private void exportSimpleButton_Click(object sender, EventArgs e)
		{
			// With no subscribers the click does nothing.
			if (exportReportHandlers != null) {
				exportReportHandlers(this, EventArgs.Empty);
			}
		}
		
		private void showSimpleButton_Click(object sender, EventArgs e)
		{
			if (showReportHandlers != null) {
				showReportHandlers(this, EventArgs.Empty);
			}
		}

    public void ShowInfoMessage(string message)
    {
        XtraMessageBox.Show(this, message, "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

		protected void HideButtons()
		{
			this.panelControl1.Visible = false;
		}
		
		protected void ShowButtons()
		{
			this.panelControl1.Visible = true;
		}

    /// <summary>
    /// Implemented explicitly so the view interface reaches the form's own Enabled and Load.
    /// </summary>
    bool IView.Enabled
    {
        get { return base.Enabled; }
        set { base.Enabled = value; }
    }

    event EventHandler IView.Load
    {
        add { base.Load += value; }
        remove { base.Load -= value; }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.showSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.showSimpleButton);
            this.panelControl1.Controls.Add(this.cancelSimpleButton);
            this.panelControl1.Controls.Add(this.exportSimpleButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 477);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(10);
            this.panelControl1.Size = new System.Drawing.Size(570, 43);
            this.panelControl1.TabIndex = 0;
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.showSimpleButton.Location = new System.Drawing.Point(410, 10);
            this.showSimpleButton.Name = "showSimpleButton";
            this.showSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.showSimpleButton.TabIndex = 8;
            this.showSimpleButton.Text = "Отчет";
            this.showSimpleButton.Click += new System.EventHandler(this.showSimpleButton_Click);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelSimpleButton.Location = new System.Drawing.Point(485, 10);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.cancelSimpleButton.TabIndex = 9;
            this.cancelSimpleButton.Text = "Отмена";
            // 
            // exportSimpleButton
            // 
            this.exportSimpleButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.exportSimpleButton.Location = new System.Drawing.Point(10, 10);
            this.exportSimpleButton.Name = "exportSimpleButton";
            this.exportSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.exportSimpleButton.TabIndex = 7;
            this.exportSimpleButton.Text = "Экспорт";
            this.exportSimpleButton.Click += new System.EventHandler(this.exportSimpleButton_Click);
            // 
            // RbdReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 520);
            this.Controls.Add(this.panelControl1);
            this.Name = "RbdReportForm";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
