/*
 * Blank-set search dialog. Show binds the search panel on first use only, sets it up for the given
 * exam type on every showing, and shows it modally. Find has the panel build its query into the
 * list's TreeParams and closes with OK; Clear empties the panel's conditions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Поиск комплектов бланков: панель поиска бланков для типа экзамена списка; «Найти» передаёт
    /// собранный запрос исполнителю списка (TreeParams.Executor) и закрывает окно с ответом OK.
    /// Окно прячется, а не закрывается, так что условия остаются до следующего поиска.
    /// </summary>
    public class ParticipantBlankSearchDialog : RbdForm
    {
        private readonly ParticipantBlankSearchControl _search = new ParticipantBlankSearchControl { Dock = DockStyle.Fill };
        private TreeParams _params;
        /// <summary>
        /// Guards BindControl so it runs only on the first Show.
        /// </summary>
        private bool _bound;

        public ParticipantBlankSearchDialog()
        {
            Text = "Поиск бланков";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(640, 480);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var find = new Button { Text = "Найти", AutoSize = true };
            var clear = new Button { Text = "Очистить", AutoSize = true };
            find.Click += (s, e) =>
            {
                // No check precedes the search, so Find closes with OK once Search returns.
                _search.Search(_params);
                DialogResult = DialogResult.OK;
            };
            clear.Click += (s, e) => _search.ClearData();
            buttons.Controls.AddRange(new Control[] { cancel, find, clear });
            Controls.Add(_search);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        public DialogResult Show(IWin32Window owner, TreeParams treeParams, TestTypeCode testTypeCode)
        {
            _params = treeParams;
            if (!_bound)
            {
                _search.BindControl();
                _bound = true;
            }
            // Called on every Show, after binding, so a reused dialog adjusts to the exam type of
            // the list that opened it.
            _search.SetupSearchControl(testTypeCode);
            return ShowDialog(owner);
        }
    }
}
