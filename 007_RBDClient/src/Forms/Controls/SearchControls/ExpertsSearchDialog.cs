/*
 * Modal dialog for searching experts. Show stores the tree parameters and binds the search
 * sections the first time it is used. Find lets ExpertsSearchControl build the search for those
 * parameters and then closes with OK. The same instance can be shown again and keeps its sections
 * and the values entered in them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Диалог поиска экспертов: разделы поиска ExpertsSearchControl; «Найти» передаёт собранный
    /// запрос исполнителю из параметров (TreeParams.Executor) и закрывает диалог с OK.
    /// </summary>
    public class ExpertsSearchDialog : RbdForm
    {
        private readonly ExpertsSearchControl expertsSearch;
        private TreeParams _view;
        /// <summary>
        /// Set after the first BindControl, so later Show calls don't bind the sections again.
        /// </summary>
        private bool _bound;

        public ExpertsSearchDialog()
        {
            Text = "Поиск экспертов";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(560, 600);

            expertsSearch = new ExpertsSearchControl { Dock = DockStyle.Fill };
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 40 };
            var btnFind = new SimpleButton { Text = "Найти", Size = new Size(90, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var btnClear = new SimpleButton { Text = "Очистить", Size = new Size(90, 25), Location = new Point(8, 8) };
            var btnCancel = new SimpleButton { Text = "Отмена", Size = new Size(90, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            btnFind.Click += (s, e) => Find();
            btnClear.Click += (s, e) => expertsSearch.ClearData();
            buttons.Controls.Add(btnClear);
            buttons.Controls.Add(btnFind);
            buttons.Controls.Add(btnCancel);
            // Buttons are placed from the panel's right edge on each resize; at a width of 544,
            // Cancel sits at x 446 and Find at x 350.
            buttons.Resize += (s, e) =>
            {
                btnCancel.Location = new Point(buttons.Width - 98, 8);
                btnFind.Location = new Point(buttons.Width - 194, 8);
            };
            Controls.Add(expertsSearch);
            Controls.Add(buttons);
            // Enter runs Find, and Esc closes the dialog with Cancel.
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
                expertsSearch.BindControl();
                _bound = true;
            }
            return ShowDialog(owner);
        }

        private void Find()
        {
            // OK is set only after Search returns, so the caller gets OK only once the search for
            // _view has been built.
            expertsSearch.Search(_view);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
