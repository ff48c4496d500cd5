/*
 * Gives every descendant of a control a hover hint with its current text. The constructor walks
 * the control tree once and subscribes MouseEnter and MouseLeave on each child. Entering a
 * DevExpress editor shows its text as a SuperTip, and leaving any hooked control hides it.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Хелпер для подсказок. Добавляет подсказки ко всем дочерним контролам
    /// </summary>
    class ToolTipHelper
    {
        private readonly ToolTipController _toolTipController;

        public ToolTipHelper(Control control)
        {
            // The hint stays up for at most 10000 ms.
            _toolTipController = new ToolTipController{ AutoPopDelay = 10000, ToolTipType = ToolTipType.SuperTip};
            AddHandlers(control);
        }

        // проходим циклом по дочерним контролам
        private void AddHandlers(Control control)
        {
            // Only children present at construction are hooked, and the root control itself is
            // not; controls added later get no hints.
            foreach (Control c in control.Controls)
            {
                c.MouseEnter += MouseEnter;
                c.MouseLeave += MouseLeave;
                if (c.Controls.Count > 0)
                    AddHandlers(c);
            }
        }

        private void MouseLeave(object sender, EventArgs e)
        {
            _toolTipController.HideHint();
        }

        private void MouseEnter(object sender, EventArgs e)
        {
            var textControl = string.Empty;
            // Radio groups and picture edits never show a hint.
            if (sender is RadioGroup || sender is PictureEdit)
            {
                return;
            }

            if (sender is CheckedComboBoxEdit || sender is PopupContainerEdit)
            {
                // Puts each comma-separated item on its own line, e.g. "a,b" becomes "a,\n\rb".
                textControl = (sender as BaseEdit).Text.Replace(",", ",\n\r");
            }
            else if (sender is BaseEdit)
            {
                textControl = (sender as BaseEdit).Text;
            }

            // Controls that are not a BaseEdit produce an empty string, which ShowToolTip ignores.
            ShowToolTip(textControl);
        }

        private void ShowToolTip(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                _toolTipController.ShowHint(text);
            }
        }
    }
}
