using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Поиск участников по параметрам: панель поиска участников, «Найти» строит запрос в
    /// исполнителе окна списка (TreeParams.Executor) и закрывает окно с ответом OK. Окно
    /// прячется, а не закрывается, так что введённые условия остаются до следующего поиска.
    /// </summary>
    public class ParticipantSearchDialog : RbdForm
    {
        private readonly ParticipantsSearchControl _search = new ParticipantsSearchControl();
        private TreeParams _params;
        private bool _bound;

        public ParticipantSearchDialog()
        {
            Text = "Поиск участников";
            // Centred on the screen: the panel is wider than a main window that is not maximized (Mono places a
            // CenterParent dialog around its owner's centre even where it leaves the screen).
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = ShowInTaskbar = false;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            // The search panel's designed size, with the buttons' row below it.
            ClientSize = new Size(_search.Width, _search.Height + buttons.Height);
            // The panel is as high as its open sections, in a scrollable area (as the template editor hosts it).
            _search.Dock = DockStyle.Top;
            _search.SearchPanelsHeightChange += (s, e) => _search.Height = _search.SearchPanelsHeight;
            var panel = new XtraScrollableControl { Dock = DockStyle.Fill };
            panel.Controls.Add(_search);
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var find = new Button { Text = "Найти", AutoSize = true };
            var clear = new Button { Text = "Очистить", AutoSize = true };
            find.Click += Find_Click;
            clear.Click += (s, e) => _search.ClearData();
            buttons.Controls.AddRange(new Control[] { cancel, find, clear });
            Controls.Add(panel);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        public DialogResult Show(IWin32Window owner, TreeParams treeParams)
        {
            _params = treeParams;
            if (!_bound)
            {
                _search.BindControl();
                _search.Height = _search.SearchPanelsHeight;
                _bound = true;
            }
            return ShowDialog(owner);
        }

        private void Find_Click(object sender, EventArgs e)
        {
            // The registration section's conditions are checked first; a failed check keeps
            // the dialog open.
            if (!_search.Check())
                return;
            _search.Search(_params);
            DialogResult = DialogResult.OK;
        }
    }
}
