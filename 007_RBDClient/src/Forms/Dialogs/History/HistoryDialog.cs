/*
 * Shows up to three read-only grids on tabs: the field change log, a participant's exam history
 * and the auditorium log. The caller sets History, ExamsHistory and AuditoriumHistory. Each setter
 * copies the sequence into a new List and binds it. The exam and auditorium setters also show
 * their tab only for a non-null value, so null hides a tab and an empty sequence shows an empty
 * one. TabCaption renames only the first tab.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using RBD.Client.Domain.Logging;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Dialogs.History
{
    /// <summary>
    /// История изменений объекта (IHitoryDialog): изменения полей на первой вкладке, история
    /// экзаменов участника и история аудиторий ППЭ — на своих вкладках, которые видны только
    /// тогда, когда презентер передал им данные.
    /// </summary>
    public class HistoryDialog : RbdForm, IHitoryDialog
    {
        private readonly XtraTabPage _historyPage;
        private readonly XtraTabPage _examsPage;
        private readonly XtraTabPage _auditoriumsPage;
        private readonly GridControl _historyGrid;
        private readonly GridControl _examsGrid;
        private readonly GridControl _auditoriumsGrid;

        public HistoryDialog()
        {
            Text = "История изменений";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 500);
            MinimizeBox = false;
            ShowInTaskbar = false;

            var tabs = new XtraTabControl { Dock = DockStyle.Fill };
            _historyPage = new XtraTabPage { Text = "История" };
            _examsPage = new XtraTabPage { Text = "Экзамены" };
            _auditoriumsPage = new XtraTabPage { Text = "Аудитории" };
            tabs.TabPages.Add(_historyPage);
            tabs.TabPages.Add(_examsPage);
            tabs.TabPages.Add(_auditoriumsPage);

            // Each grid is kept in a field so that the property setters can replace its DataSource
            // later.
            _historyGrid = CreateGrid(_historyPage, LogColumns());
            _examsGrid = CreateGrid(_examsPage, new[]
                {
                    new[] {"HistoryDate", "Дата"},
                    new[] {"ActionTypeString", "Действие"},
                    new[] {"SubjectName", "Предмет"},
                    new[] {"ExamDate", "Дата экзамена"}
                });
            // The auditorium log shows AuditoriumCode first, then the nine common log columns, ten
            // in all.
            var auditoriumColumns = new List<string[]> { new[] {"AuditoriumCode", "Аудитория"} };
            auditoriumColumns.AddRange(LogColumns());
            _auditoriumsGrid = CreateGrid(_auditoriumsPage, auditoriumColumns);

            // Вкладки экзаменов и аудиторий появляются, когда им переданы данные.
            _examsPage.PageVisible = false;
            _auditoriumsPage.PageVisible = false;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(close);

            Controls.Add(tabs);
            Controls.Add(buttons);
            // Esc presses "Закрыть", which closes the dialog with DialogResult.Cancel.
            CancelButton = close;
        }

        /// <summary>
        /// Pairs of bound field name and caption, shared by the field log grid and the auditorium
        /// grid so both show the same columns in the same order.
        /// </summary>
        private static IEnumerable<string[]> LogColumns()
        {
            return new[]
                {
                    new[] {"Date", "Дата"},
                    new[] {"Action", "Действие"},
                    new[] {"Field", "Поле"},
                    new[] {"OldValue", "Старое значение"},
                    new[] {"NewValue", "Новое значение"},
                    new[] {"AppName", "Приложение"},
                    new[] {"AppLogin", "Логин"},
                    new[] {"ComputerName", "Компьютер"},
                    new[] {"ComputerLogin", "Логин windows"}
                };
        }

        /// <summary>
        /// Builds a non-editable grid, adds each pair as a visible column in the order given, and
        /// places the grid on the page. The returned grid is later given its data.
        /// </summary>
        private static GridControl CreateGrid(Control page, IEnumerable<string[]> columns)
        {
            var grid = new GridControl { Dock = DockStyle.Fill };
            var view = new GridView(grid);
            grid.MainView = view;
            view.OptionsBehavior.Editable = false;
            foreach (var column in columns)
            {
                view.Columns.AddVisible(column[0], column[1]);
            }
            page.Controls.Add(grid);
            return grid;
        }

        public IEnumerable<LogDifferenceItem> History
        {
            // Null becomes an empty array. Copying into a List enumerates the caller's sequence
            // once here, and the grid is bound to that copy.
            set { _historyGrid.DataSource = new List<LogDifferenceItem>(value ?? new LogDifferenceItem[0]); }
        }

        public IEnumerable<ParticipantsExamHistoryEntity> ExamsHistory
        {
            set
            {
                _examsGrid.DataSource = new List<ParticipantsExamHistoryEntity>(value ?? new ParticipantsExamHistoryEntity[0]);
                // Visibility follows whether a value was passed, not whether it has rows.
                _examsPage.PageVisible = value != null;
            }
        }

        public IEnumerable<AuditoriumLogDifferenceItem> AuditoriumHistory
        {
            set
            {
                _auditoriumsGrid.DataSource = new List<AuditoriumLogDifferenceItem>(value ?? new AuditoriumLogDifferenceItem[0]);
                // Same rule as ExamsHistory: a non-null but empty sequence still shows the tab.
                _auditoriumsPage.PageVisible = value != null;
            }
        }

        public string TabCaption
        {
            set { _historyPage.Text = value; }
        }
    }
}
