/*
 * Hosts a search-sections control over the whole dialog, with Find, Clear and Cancel buttons below
 * it. Show stores the tree parameters and binds the sections once per dialog instance before
 * opening modally. Find hands those parameters to the control's Search and closes with OK. Derived
 * classes only choose the title and the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Диалог поиска по разделам панели поиска (ISeachControlBase: экспертов, работников ППЭ);
    /// «Найти» передаёт собранный запрос исполнителю из параметров (TreeParams.Executor) и
    /// закрывает диалог с OK.
    /// </summary>
    public class SearchSectionsDialog : RbdForm
    {
        private readonly ISeachControlBase _search;
        private TreeParams _view;
        private bool _bound;

        protected SearchSectionsDialog(string title, ISeachControlBase search)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(560, 600);

            _search = search;
            ((Control)search).Dock = DockStyle.Fill;
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 40 };
            var btnFind = new SimpleButton { Text = "Найти", Size = new Size(90, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var btnClear = new SimpleButton { Text = "Очистить", Size = new Size(90, 25), Location = new Point(8, 8) };
            var btnCancel = new SimpleButton { Text = "Отмена", Size = new Size(90, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            btnFind.Click += (s, e) => Find();
            btnClear.Click += (s, e) => _search.ClearData();
            buttons.Controls.Add(btnClear);
            buttons.Controls.Add(btnFind);
            buttons.Controls.Add(btnCancel);
            // Keeps the two right-hand buttons against the right edge: Cancel sits at width − 98
            // and Find 96 px to its left, so a 560-wide panel puts them at 462 and 366.
            buttons.Resize += (s, e) =>
            {
                btnCancel.Location = new Point(buttons.Width - 98, 8);
                btnFind.Location = new Point(buttons.Width - 194, 8);
            };
            // The search object must also be a Control for these casts. It is added before the
            // bottom panel so docking gives the panel its 40 px strip and the filled sections the
            // rest.
            Controls.Add((Control)search);
            Controls.Add(buttons);
            AcceptButton = btnFind;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Показывает диалог для исполнителя из view; разделы поиска заполняются при первом показе.
        /// </summary>
        public DialogResult Show(IWin32Window owner, TreeParams view)
        {
            _view = view;
            if (!_bound)
            {
                // Bound only on the first Show; later shows reuse the same sections, so typed
                // criteria stay until Очистить calls ClearData.
                _search.BindControl();
                _bound = true;
            }
            return ShowDialog(owner);
        }

        private void Find()
        {
            _search.Search(_view);
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    public class ExpertsSearchDialog : SearchSectionsDialog
    {
        public ExpertsSearchDialog() : base("Поиск экспертов", new ExpertsSearchControl()) { }
    }

    public class WorkersSearchDialog : SearchSectionsDialog
    {
        public WorkersSearchDialog() : base("Поиск работников ППЭ", new WorkersSearchControl()) { }
    }
}
