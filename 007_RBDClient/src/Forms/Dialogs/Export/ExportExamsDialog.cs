/*
 * Shows exam rows in a DevExpress grid and turns their ticks into two lists of exam ids. The
 * caller binds rows with BindExportExams and calls PrepareColumns with the receiver. The two
 * buttons set every row's Choose flag at once. SelectedExams and UnselectedExams read the flags
 * back from the same list the grid is bound to. One row can carry several exam ids, so an id found
 * in both a ticked and an unticked row appears in both lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.Forms.Dialogs.Export.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.Export
{
    /// <summary>
    /// Выбор экзаменов выгрузки (IExportExams): экзамены, сгруппированные по этапу, дате и
    /// предмету, с числом выгружаемых объектов; отмеченные строки дают выбранные экзамены,
    /// неотмеченные — снятые.
    /// </summary>
    public class ExportExamsDialog : RbdForm, IExportExams
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view;
        /// <summary>
        /// Kept in fields so that PrepareColumns can hide or show these three counters after
        /// construction.
        /// </summary>
        private readonly GridColumn _ppeCount;
        private readonly GridColumn _workerCount;
        private readonly GridColumn _auditoriumCount;

        public ExportExamsDialog()
        {
            Text = "Экзамены выгрузки";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 460);
            MinimizeBox = false;
            ShowInTaskbar = false;

            _view = new GridView(_grid);
            _grid.MainView = _view;
            AddReadOnly("Choose", "Выбрать");
            AddReadOnly("WaveCodeName", "Этап");
            AddReadOnly("ExamDateEx", "Дата");
            AddReadOnly("SubjectCodeName", "Предмет");
            AddReadOnly("ExamTypeName", "Тип экзамена");
            AddReadOnly("ParticipantCount", "Участники");
            _ppeCount = AddReadOnly("PPECount", "ППЭ");
            _workerCount = AddReadOnly("WorkerCount", "Работники ППЭ");
            _auditoriumCount = AddReadOnly("AuditoriumCount", "Аудитории");
            new ChooseGridController(_view);

            // With right-to-left flow the first added control sits at the right edge, so the
            // buttons read left to right as "Выбрать все", "Снять все", "OK", "Отмена".
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", AutoSize = true, DialogResult = DialogResult.OK };
            var none = new Button { Text = "Снять все", AutoSize = true };
            var all = new Button { Text = "Выбрать все", AutoSize = true };
            all.Click += (s, e) => ChooseAll(true);
            none.Click += (s, e) => ChooseAll(false);
            buttons.Controls.AddRange(new Control[] { cancel, ok, none, all });

            Controls.Add(_grid);
            Controls.Add(buttons);
            // Enter presses OK and Esc presses Отмена. Both close the form with the DialogResult
            // set on the button.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private GridColumn AddReadOnly(string field, string caption)
        {
            var column = _view.Columns.AddVisible(field, caption);
            column.OptionsColumn.AllowEdit = false;
            return column;
        }

        /// <summary>
        /// Reads back the bound list. If the DataSource is null or not a
        /// List&lt;ExportExamsEntity&gt;, a fresh empty list is returned, so ChooseAll and the
        /// selection properties do nothing rather than fail before binding.
        /// </summary>
        private List<ExportExamsEntity> Rows
        {
            get { return _grid.DataSource as List<ExportExamsEntity> ?? new List<ExportExamsEntity>(); }
        }

        /// <summary>
        /// Sets the flag on the bound entities themselves, then RefreshData makes the view show the
        /// new values.
        /// </summary>
        private void ChooseAll(bool choose)
        {
            foreach (var row in Rows) row.Choose = choose;
            _view.RefreshData();
        }

        public List<int> SelectedExams
        {
            // Flattens the exam ids of the ticked rows, treating a null Exams as none. Distinct
            // drops ids shared by several rows: ticked rows {1,2} and {2,3} give [1,2,3].
            get { return Rows.Where(x => x.Choose).SelectMany(x => x.Exams ?? new List<int>()).Distinct().ToList(); }
        }

        public List<int> UnselectedExams
        {
            get { return Rows.Where(x => !x.Choose).SelectMany(x => x.Exams ?? new List<int>()).Distinct().ToList(); }
        }

        public void BindExportExams(List<ExportExamsEntity> source)
        {
            // Null becomes an empty list, so Rows always finds a List to read.
            _grid.DataSource = source ?? new List<ExportExamsEntity>();
        }

        public void PrepareColumns(MainTreeType reciever)
        {
            // Школе выгружаются только участники: счётчики ППЭ, работников и аудиторий ей не нужны.
            var toSchool = reciever == MainTreeType.School;
            // Any receiver other than School shows the three columns again, so calls with
            // different receivers toggle them both ways.
            _ppeCount.Visible = _workerCount.Visible = _auditoriumCount.Visible = !toSchool;
        }
    }
}
