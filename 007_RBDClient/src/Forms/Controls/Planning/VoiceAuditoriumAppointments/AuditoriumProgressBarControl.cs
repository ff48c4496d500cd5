/*
 * Shows a DevExpress progress bar that is always drawn full: Capacity sets both its maximum and
 * its position. The control's width grows with that capacity. The bar shows the Caption text in
 * place of a number, switches between two skins to show a red state, and passes the inner bar's
 * double-click on as its own event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    public class AuditoriumProgressBarControl : XtraUserControl
    {
        private string _caption;
        private int _scaleWidth;
        private ProgressBarControl progressBarControl5;
        private IContainer components = null;

        public AuditoriumProgressBarControl()
        {
            InitializeComponent();
            // Set after InitializeComponent, so each unit of capacity is 20 pixels wide until
            // ScaleWidth is changed.
            _scaleWidth = 20;
        }

        /// <summary>
        /// Refresh redraws the bar, so CustomDisplayText runs again and shows the new caption.
        /// </summary>
        public string Caption { get => _caption; set { _caption = value; progressBarControl5.Refresh(); } }

        public int ScaleWidth
        {
            get => _scaleWidth;
            set
            {
                _scaleWidth = value;
                RefreshWidth();
            }
        }

        private void RefreshWidth()
        {
            // Capacity reads the bar's Position, so for example a capacity of 3 with ScaleWidth 20
            // gives a width of 60.
            Width = Capacity * ScaleWidth;
        }

        public bool RedSkin
        {
            // True only while the pink skin is set. The skin takes effect because
            // InitializeComponent turns off UseDefaultLookAndFeel.
            get => progressBarControl5.Properties.LookAndFeel.SkinName == "Office 2007 Pink";
            set => progressBarControl5.Properties.LookAndFeel.SkinName = value ? "Office 2007 Pink" : "Caramel";
        }

        public int Capacity
        {
            get => progressBarControl5.Position;
            // Maximum is kept at 1 or more, so a capacity of 0 still gives a valid range, with
            // position 0 and width 0.
            set { progressBarControl5.Properties.Maximum = Math.Max(value, 1); progressBarControl5.Position = value; RefreshWidth(); }
        }

        private void progressBarControl5_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = Caption;
        }

        /// <summary>
        /// Hides Control.DoubleClick. Handlers added through this type get double-clicks on the
        /// docked inner bar, with this control as the sender.
        /// </summary>
        public new event EventHandler DoubleClick;

        private void progressBarControl5_DoubleClick(object sender, EventArgs e)
        {
            if (DoubleClick!=null)
                DoubleClick(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBarControl5 = new ProgressBarControl();
            ((ISupportInitialize)(this.progressBarControl5.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl5
            // 
            this.progressBarControl5.Dock = DockStyle.Fill;
            this.progressBarControl5.EditValue = 1;
            this.progressBarControl5.Location = new Point(0, 0);
            this.progressBarControl5.Name = "progressBarControl5";
            this.progressBarControl5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.progressBarControl5.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBarControl5.Properties.Maximum = 1;
            this.progressBarControl5.Properties.ShowTitle = true;
            this.progressBarControl5.Size = new Size(359, 21);
            this.progressBarControl5.TabIndex = 2;
            this.progressBarControl5.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl5_CustomDisplayText);
            this.progressBarControl5.DoubleClick += new EventHandler(this.progressBarControl5_DoubleClick);
            // 
            // AuditoriumProgressBarControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.progressBarControl5);
            this.MinimumSize = new Size(60, 0);
            this.Name = "AuditoriumProgressBarControl";
            this.Size = new Size(359, 21);
            ((ISupportInitialize)(this.progressBarControl5.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
