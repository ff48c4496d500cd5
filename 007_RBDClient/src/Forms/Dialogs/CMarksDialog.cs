/*
 * Read-only window that lists the check results for expanded answers in a grid. Each row shows the
 * task and, for each of three checks, a protocol and its score. The presenter pushes rows in
 * through MarksC and may replace the title through DialogName.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Протоколы проверки заданий с развёрнутым ответом (бланк №2, ICMarks): по каждому заданию
    /// протоколы трёх проверок и выставленные по ним баллы.
    /// </summary>
    public class CMarksDialog : RbdForm, ICMarks
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };

        public CMarksDialog()
        {
            Text = "Бланк №2";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);
            MinimizeBox = false;
            ShowInTaskbar = false;

            var view = new GridView(_grid);
            _grid.MainView = view;
            view.OptionsBehavior.Editable = false;
            // Columns bind to the row objects by property name, so these field names have to match
            // properties of MarksСEntity.
            view.Columns.AddVisible("TaskNumberS", "Задание");
            view.Columns.AddVisible("Protocol1", "Протокол 1");
            view.Columns.AddVisible("Val1S", "Балл 1");
            view.Columns.AddVisible("Protocol2", "Протокол 2");
            view.Columns.AddVisible("Val2S", "Балл 2");
            view.Columns.AddVisible("Protocol3", "Протокол 3");
            view.Columns.AddVisible("Val3S", "Балл 3");

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(close);

            // The grid, added first, fills whatever space the bottom-docked button strip leaves.
            Controls.Add(_grid);
            Controls.Add(buttons);
            // "Закрыть" only sets DialogResult to Cancel, so both it and Esc close the window.
            CancelButton = close;
        }

        public IList<MarksСEntity> MarksC
        {
            // Each assignment replaces the rows the grid shows.
            set { _grid.DataSource = value; }
        }

        public string DialogName
        {
            // Replaces the "Бланк №2" caption set in the constructor.
            set { Text = value; }
        }
    }
}
