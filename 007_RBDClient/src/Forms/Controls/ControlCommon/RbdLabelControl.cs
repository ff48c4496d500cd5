using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// A caption with an information sign whose tool tip (ToolTip) explains the field next to it.
    /// </summary>
    public class RbdLabelControl : UserControl
    {
        private readonly Label _label;
        private readonly Label _sign;
        private readonly ToolTip _toolTip = new ToolTip();
        private string _toolTipText;

        public RbdLabelControl()
        {
            _sign = new Label { Text = "(?)", AutoSize = true, Dock = DockStyle.Left, ForeColor = SystemColors.HotTrack, Cursor = Cursors.Help };
            _label = new Label { AutoSize = true, Dock = DockStyle.Left };
            Controls.Add(_label);
            Controls.Add(_sign);
            Size = new Size(150, 17);
        }

        /// <summary>
        /// The caption
        /// </summary>
        [Browsable(true)]
        public string LabelText
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        /// <summary>
        /// The explanation shown over the sign and the caption
        /// </summary>
        [Browsable(true)]
        public string ToolTip
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                _toolTip.SetToolTip(_sign, value);
                _toolTip.SetToolTip(_label, value);
            }
        }
    }
}
