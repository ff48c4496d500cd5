/*
 * Shows a hint with the text of whichever control lies under the mouse inside a root control,
 * driven by the root's MouseMove. It remembers the last hint text, so the tooltip is only hidden
 * and shown again when the text under the pointer changes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Хелпер для подсказок заполненности
    /// </summary>
    internal class UserControlToolTipHelper
    {
        private ToolTipController _toolTipController;
        private ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set { _toolTipController = value; }
        }

        private Control _control;
        private Control Control
        {
            get { return _control; }
            set { _control = value; }
        }

        private string _currentToolTipText = string.Empty;

        public UserControlToolTipHelper(Control control)
        {
            // The container exists only to own the controller; no other reference to it is kept.
            var container = new Container();
            Control = control;
            ToolTipController = new ToolTipController(container)
                                         {
                                             AutoPopDelay = 3000,
                                             ToolTipType = ToolTipType.SuperTip
                                         };
            // MouseMove fires for the control under the pointer, so hints update only while the
            // pointer is over the root's own surface.
            control.MouseMove += ControlMouseMove;
        }


        private void ControlMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // e.Location is relative to the root, which is the only control subscribed, so
            // PointToScreen gives the pointer's screen position.
            Control control = Control.GetEditControlAtPoint(Control.PointToScreen(e.Location));
            // When no visible control is found, the remembered text and any open hint are left as
            // they are.
            if (control != null && control.Visible)
            {
                string tooltip = GetTextControl(control);

                // Moving within one control, or to another control with the same text, keeps the
                // current hint without flicker.
                if (tooltip == _currentToolTipText)
                    return;

                // Empty text is remembered too, so moving back later to a control with text shows
                // its hint again.
                _currentToolTipText = tooltip;

                ToolTipController.HideHint();
                if (!string.IsNullOrEmpty(_currentToolTipText))
                {
                    // Control.MousePosition is the static screen position of the cursor, not the
                    // Control property.
                    ToolTipController.ShowHint(_currentToolTipText, Control.MousePosition);
                }
            }

        }

        /// <summary>
        /// Labels give no hint; a radio group gives its selected item's Description, or nothing
        /// when SelectedIndex is -1; any other control gives its Text.
        /// </summary>
        private string GetTextControl(Control control)
        {
            if (control is Label)
            {
                return string.Empty;
            }

            if (control is RadioGroup)
            {
                var group = control as RadioGroup;
                if (group.SelectedIndex >= 0)
                {
                    return group.Properties.Items[group.SelectedIndex].Description;
                }
                return string.Empty;
            }

            return control.Text;
        }
    }
}
