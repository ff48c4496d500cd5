/*
 * Serves as the base for planning parameter panels: a DevExpress user control that reports the
 * stacked height of its visible children and offers an overridable Clear hook.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;



namespace RBD.Client.Forms.Controls.Planning
{
    public class ParametersBaseControl : XtraUserControl, IParametersControlBase
    {
        private System.ComponentModel.IContainer components = null;

        public ParametersBaseControl()
        {
            InitializeComponent();
        }

        public int CalculateHeight()
        {
            // Sums the heights of visible direct children only, ignoring padding. For example, two
            // visible 21-pixel panels give 42.
            return Controls.Cast<Control>().Where(control => control.Visible).Select(control => control.Height).Sum();  
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to reset their editors.
        /// </summary>
        public virtual void Clear() { }  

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AutomaticSeatingParametersVoiceControl";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(947, 75);
            this.ResumeLayout(false);
        }
    }
}
