/*
 * A panel that paints a WhiteSmoke fill at a settable alpha over whatever lies behind it.
 */
namespace RBD.Client.Forms.Controls.ControlCommon
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class TransparentPanel : Panel
    {
        public TransparentPanel()
        {
            // With Opaque set, no background is painted, so only the OnPaint fill covers what was
            // drawn beneath.
            SetStyle(ControlStyles.Opaque, true);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds an extended window style bit to the parameters used when the window handle
                // is created.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        public int Alpha { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Alpha must be 0 to 255 or Color.FromArgb throws; 0 draws nothing visible and 255
            // draws solid WhiteSmoke.
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(Alpha, Color.WhiteSmoke)), 0, 0, Width, Height);
        }

        protected override void OnMove(System.EventArgs e)
        {
            // Repaints the parent area under the panel, child controls included, so the fill is
            // redrawn over current content after a move.
            if (Parent != null) Parent.Invalidate(Bounds, true);
        }
    }
}
