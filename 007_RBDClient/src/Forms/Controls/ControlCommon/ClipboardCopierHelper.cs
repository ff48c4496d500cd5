/*
 * Adds right-click copying to a set of controls: a MouseClick handler is attached to each given
 * control and, recursively, to its nested children. On a right click the handler walks down
 * through the containers under the cursor, stopping at the first BaseEdit, TextBoxBase or
 * DictionarySelector, and stores that control's text. Non-empty text puts a copy item at the top
 * of the context menu, with a separator after it when other items exist, while empty text removes
 * both. The menu is shown only if it then holds at least one item, and the copy item writes the
 * stored text to the clipboard.
 */
using System.Linq;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    internal class ClipboardCopierHelper
    {
        /// <summary>
        /// Either a new empty menu owned by this helper or a caller's menu whose own items stay
        /// below the copy item.
        /// </summary>
        private readonly ContextMenuStrip _contextMenu;
        private readonly ToolStripMenuItem _copyMenuItem;
        /// <summary>
        /// Set on every right click and read later by the copy item's click handler.
        /// </summary>
        private string _textForCopy = string.Empty;
        private readonly ToolStripSeparator _separateMenuItem = new ToolStripSeparator();

        /// <summary>
        /// Both public constructors chain here so the copy item exists before any handler can run.
        /// </summary>
        private ClipboardCopierHelper()
        {
            _copyMenuItem = new
                ToolStripMenuItem("Копировать", null, (s, e) =>
                {
                    // Clipboard errors are swallowed, so a failed copy leaves the clipboard
                    // unchanged without raising an error.
                    try
                    {
                        Clipboard.SetText(_textForCopy);
                    }
                    catch
                    {
                    }
                });
        }

        /// <summary>
        /// With its own empty menu, a right click over a control without text shows nothing at all.
        /// </summary>
        public ClipboardCopierHelper(params Control[] controls) : this()
        {
            controls.Do(AddHandlers);
            _contextMenu = new ContextMenuStrip();
        }

        /// <summary>
        /// Only this one control tree is wired, and the given menu is shared with its other items.
        /// </summary>
        public ClipboardCopierHelper(Control control, ContextMenuStrip contextMenu) : this()
        {
            AddHandlers(control);
            _contextMenu = contextMenu;
        }

        private void MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var senderControl = (Control) sender;
                // The text is re-read on each right click, so the menu always reflects the control
                // currently under the cursor.
                _textForCopy = GetTextSelectedControl(senderControl, e.Location);
                if (ContainsText)
                {
                    AddCopyMenuItem();
                }
                else
                {
                    RemovCopyeMenuItem();
                }
                // Prevents showing an empty menu when there is no text and no other items.
                if (ExistsMenuItems)
                {
                    _contextMenu.Show(senderControl, e.Location);
                }
            }
        }

        private bool ExistsMenuItems
        {
            get { return _contextMenu.Items.Count > 0; }
        }

        private bool ContainsText
        {
            get
            {
                return !string.IsNullOrEmpty(_textForCopy);
            }
        }

        private void AddCopyMenuItem()
        {
            if (!_contextMenu.Items.Contains(_copyMenuItem))
            {
                _contextMenu.Items.Insert(0, _copyMenuItem);
            }
            // After the copy item is inserted, more than one item means caller items follow it and
            // need the separator.
            if (_contextMenu.Items.Count > 1)
            {
                _contextMenu.Items.Insert(1, _separateMenuItem);
            }
        }

        private void RemovCopyeMenuItem()
        {
            if (_contextMenu.Items.Contains(_copyMenuItem))
            {
                _contextMenu.Items.Remove(_copyMenuItem);
            }
            if (_contextMenu.Items.Contains(_separateMenuItem))
            {
                _contextMenu.Items.Remove(_separateMenuItem);
            }
        }

        private string GetTextSelectedControl(Control senderControl, Point location)
        {
            Control selectedControl = GetControlAtPoint(senderControl, location);

            // A hidden control or a point over no control gives empty text, which removes the copy
            // item.
            if (selectedControl != null && selectedControl.Visible)
            {
                if (selectedControl is BaseEdit)
                {
                    return (selectedControl as BaseEdit).Text;
                }
                if (selectedControl is TextBoxBase)
                {
                    return (selectedControl as TextBoxBase).Text;
                }
                if (selectedControl is DictionarySelector)
                {
                    return (selectedControl as DictionarySelector).Text;
                }
            }
            return string.Empty;
        }

        private Control GetControlAtPoint(Control control, Point location)
        {
            var childAtPoint = control.GetChildAtPoint(location);
            // Stops at the first editable control. Other containers are searched further with the
            // point re-based to the child's client coordinates.
            if (childAtPoint is BaseEdit || childAtPoint is TextBoxBase || childAtPoint is DictionarySelector)
            {
                return childAtPoint;
            }
            if (childAtPoint != null && childAtPoint.HasChildren)
            {
                // For a borderless child at (10,10), a click at (25,30) in the parent becomes
                // (15,20) in the child.
                return GetControlAtPoint(childAtPoint, childAtPoint.PointToClient(control.PointToScreen(location)));
            }
            // May be null or a non-editable leaf, which the caller treats as having no text.
            return childAtPoint;
        }

        private void AddHandlers(Control control)
        {
            // Wires only the children present now, so controls added later get no handler.
            control.MouseClick += MouseClick;
            foreach (var insider in control.Controls)
            {
                AddHandlers((Control) insider);
            }
        }
    }
}
