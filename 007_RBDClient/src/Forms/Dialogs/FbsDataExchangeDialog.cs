/*
 * Builds the exchange form and passes each action to the caller through OnShow, OnExport and
 * OnImport. These events carry no data: a handler reads the filters, folders and ticked
 * participants back through the properties. The grid is filled through ParticipantList, and
 * SelectedExportParticipants returns the ticked rows of that same list. Progress comes from the
 * shared ServicesPresenter.ProgressBar event, filtered by form type. Progress and history updates
 * are marshalled to the UI thread, so they can be raised from a worker thread. The Import button
 * disables itself when clicked and stays off until ImportButtonEnabled is set to true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.FilterControls;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Обмен с ФИС «Результаты ЕГЭ» (IFbsDataExchange): отбор участников по территории и ОО,
    /// выгрузка отмеченных в папку экспорта, загрузка ответов из папки импорта с журналом и ходом.
    /// </summary>
    public class FbsDataExchangeDialog : RbdForm, IFbsDataExchange
    {
        private readonly PPEControl _ppeControl = new PPEControl { Dock = DockStyle.Top, MultySelect = true };
        private readonly DictionarySelector _schools = new DictionarySelector { Dock = DockStyle.Top, AllowMultiselect = true, UndefinedText = string.Empty, Title = "Справочник ОО" };
        private readonly CheckEdit _additionWaveOnly = new CheckEdit { Dock = DockStyle.Top, Text = "Только дополнительный этап" };
        private readonly CheckEdit _dontExportVerified = new CheckEdit { Dock = DockStyle.Top, Text = "Не выгружать участников с загруженными свидетельствами" };
        private readonly Label _count = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view;
        private readonly TextEdit _exportFolder = new TextEdit { Dock = DockStyle.Fill };
        private readonly TextEdit _importFolder = new TextEdit { Dock = DockStyle.Fill };
        private readonly SimpleButton _import = new SimpleButton { Text = "Импорт", Dock = DockStyle.Right, Width = 100 };
        private readonly ProgressBar _progress = new ProgressBar { Dock = DockStyle.Bottom, Height = 16 };
        private readonly ListBox _history = new ListBox { Dock = DockStyle.Bottom, Height = 100 };

        public FbsDataExchangeDialog()
        {
            Text = "Обмен данными с ФИС «Результаты ЕГЭ»";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(860, 640);
            ShowInTaskbar = false;

            _view = new GridView(_grid);
            _grid.MainView = _view;
            _view.Columns.AddVisible("Choose", "Выбрать");
            // Each entry is "field:caption" split on the colon. This relies on neither part
            // containing a colon.
            foreach (var column in new[] { "SchoolCodeName:ОО", "Surname:Фамилия", "Name:Имя", "SecondName:Отчество", "DocumentSeries:Серия", "DocumentNumber:Номер" })
            {
                var parts = column.Split(':');
                // The data columns are read-only. Choose, added above without this setting, stays
                // editable, so ticking is the only edit the grid allows.
                _view.Columns.AddVisible(parts[0], parts[1]).OptionsColumn.AllowEdit = false;
            }

            // Each click gives the selector a new presenter built from the governments and areas
            // currently selected in _ppeControl, so the school list follows the filter above it.
            _schools.OnClick += (o, e) => _schools.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog),
                _ppeControl.SelectedGovernmentsList.ToArray(), _ppeControl.SelectedAreasList.ToArray());

            var show = new SimpleButton { Text = "Показать", Dock = DockStyle.Top };
            show.Click += (s, e) => OnShow(this, EventArgs.Empty);

            var export = new SimpleButton { Text = "Экспорт", Dock = DockStyle.Right, Width = 100 };
            export.Click += (s, e) => OnExport(this, EventArgs.Empty);
            _import.Click += (s, e) =>
            {
                // The button is disabled before OnImport is raised, so a second click cannot start
                // another import while the first runs. The caller re-enables it through
                // ImportButtonEnabled.
                ImportButtonEnabled = false;
                OnImport(this, EventArgs.Empty);
            };

            // Docked controls added later are laid out first, and the Fill grid added first takes
            // the space left over. At the top, _ppeControl ends up highest, followed by the
            // schools selector, the two checks, "Показать" and the count. At the bottom, the
            // progress bar is lowest, with the history, the import row and the export row above
            // it.
            Controls.Add(_grid);
            Controls.Add(_count);
            Controls.Add(show);
            Controls.Add(_dontExportVerified);
            Controls.Add(_additionWaveOnly);
            Controls.Add(_schools);
            Controls.Add(_ppeControl);
            Controls.Add(FolderRow("Папка экспорта:", _exportFolder, export));
            Controls.Add(FolderRow("Папка импорта:", _importFolder, _import));
            Controls.Add(_history);
            Controls.Add(_progress);

            // The shared event outlives this form. Unsubscribing on FormClosed stops the event
            // from holding and calling a closed form.
            ServicesPresenter.ProgressBar.OnProgressBarChange += ProgressBar_OnProgressBarChange;
            FormClosed += (s, e) => ServicesPresenter.ProgressBar.OnProgressBarChange -= ProgressBar_OnProgressBarChange;
        }

        /// <summary>
        /// Folder row layout: the label is docked first at the left edge, the action button at the
        /// far right, "..." to its left, and the path text fills the middle.
        /// </summary>
        private static Control FolderRow(string caption, TextEdit path, SimpleButton action)
        {
            var row = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            var browse = new SimpleButton { Text = "...", Dock = DockStyle.Right, Width = 30 };
            browse.Click += (s, e) =>
            {
                // The folder browser opens at the path currently typed. The text changes only when
                // the user confirms with OK.
                using (var dialog = new FolderBrowserDialog { SelectedPath = path.Text })
                {
                    if (dialog.ShowDialog() == DialogResult.OK) path.Text = dialog.SelectedPath;
                }
            };
            row.Controls.Add(path);
            row.Controls.Add(browse);
            row.Controls.Add(action);
            row.Controls.Add(new Label { Text = caption, Dock = DockStyle.Left, Width = 110 });
            return row;
        }

        private void ProgressBar_OnProgressBarChange(Type type, string controlId, CustomEventArgs<int> e)
        {
            // All forms receive this event, so only reports sent for this form type are taken.
            if (type != typeof(FbsDataExchangeDialog)) return;
            // Clamped because ProgressBar.Value throws outside Minimum..Maximum, which default to
            // 0 and 100. For example, 130 becomes 100 and -5 becomes 0.
            MethodInvoker set = () => _progress.Value = Math.Max(0, Math.Min(100, e.Argument));
            // BeginInvoke posts the update to the UI thread without waiting, so a worker thread
            // reporting progress is not blocked.
            if (InvokeRequired) BeginInvoke(set); else set();
        }

        public bool ExportAdditionWaveOnly { get { return _additionWaveOnly.Checked; } }

        public bool DontExportFbsVeryfied { get { return _dontExportVerified.Checked; } }

        public int RegisteredParticipatsCount
        {
            set { _count.Text = string.Format("Зарегистрировано участников: {0}", value); }
        }

        public string ExportFolderPath { get { return _exportFolder.Text; } }

        public string ImportFolderPath { get { return _importFolder.Text; } }

        public PPEControl PpeControl { get { return _ppeControl; } }

        public IList<ParticipantFbsExportEntity> ParticipantList
        {
            // The list is bound as given. SelectedExportParticipants later reads the Choose flags
            // from this same object.
            set { _grid.DataSource = value; }
        }

        public List<ParticipantFbsExportEntity> SelectedExportParticipants
        {
            get
            {
                // If nothing is bound, or the source is not an IList<ParticipantFbsExportEntity>,
                // the result is an empty list.
                var list = _grid.DataSource as IList<ParticipantFbsExportEntity>;
                return list == null ? new List<ParticipantFbsExportEntity>() : list.Where(x => x.Choose).ToList();
            }
        }

        public List<Guid> SelectedSchools
        {
            // Every non-null selection is cast to Guid, so the selector's values must be Guids or
            // Cast throws on enumeration.
            get { return _schools.Selections != null ? _schools.Selections.Cast<Guid>().ToList() : new List<Guid>(); }
        }

        public void AddHistory(string historyItem)
        {
            // Items.Add returns the index of the new line, and selecting it keeps the newest
            // history entry highlighted and in view.
            MethodInvoker add = () => _history.SelectedIndex = _history.Items.Add(historyItem);
            if (InvokeRequired) BeginInvoke(add); else add();
        }

        /// <summary>
        /// The empty delegates let the buttons raise these events with no subscriber without a null
        /// check.
        /// </summary>
        public event EventHandler OnExport = delegate { };
        public event EventHandler OnShow = delegate { };
        public event EventHandler OnImport = delegate { };

        public bool ImportButtonEnabled
        {
            set { _import.Enabled = value; }
        }
    }
}
