/*
 * A dialog that lists search templates in a read-only grid and reports the user's choices as
 * events carrying the focused template's Id; it does no template work itself. Its owner supplies
 * the columns through PopulateColumns and the rows through SetSource, then handles the events.
 * Every action except create needs a focused row: without one the user sees a message and no event
 * is raised. Deleting asks for confirmation first, and Escape or the close button ends the form
 * with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Управление шаблонами поиска (ISearchTemplate): список шаблонов, применение выбранного
    /// (кнопкой или двойным щелчком), создание, изменение, копирование, просмотр и удаление.
    /// </summary>
    public class SearchTemplateDialog : FormCommon.RbdForm, ISearchTemplate
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view;

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler OnCreate = delegate { };
        public event EventHandler<CustomEventArgs<Guid>> OnEdit = delegate { };
        public event EventHandler<CustomEventArgs<Guid>> OnDelete = delegate { };
        public event EventHandler<CustomEventArgs<Guid>> OnSearch = delegate { };
        public event EventHandler<CustomEventArgs<Guid>> OnCopy = delegate { };
        public event EventHandler<CustomEventArgs<Guid>> OnPreview = delegate { };

        public SearchTemplateDialog()
        {
            Text = "Шаблоны поиска";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(820, 420);
            MinimizeBox = false;
            ShowInTaskbar = false;

            _view = new GridView(_grid);
            _grid.MainView = _view;
            _view.OptionsBehavior.Editable = false;
            _view.OptionsView.ShowGroupPanel = false;
            // A double-click on the view applies the focused template, as the apply button does.
            _view.DoubleClick += (s, e) => RaiseForSelected(OnSearch);

            var apply = new SimpleButton { Text = "Применить", AutoSize = true };
            var create = new SimpleButton { Text = "Создать", AutoSize = true };
            var edit = new SimpleButton { Text = "Изменить", AutoSize = true };
            var copy = new SimpleButton { Text = "Копировать", AutoSize = true };
            var preview = new SimpleButton { Text = "Просмотр", AutoSize = true };
            var delete = new SimpleButton { Text = "Удалить", AutoSize = true };
            // Closes the form through its DialogResult and raises no event.
            var close = new SimpleButton { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            apply.Click += (s, e) => RaiseForSelected(OnSearch);
            create.Click += (s, e) => OnCreate(this, EventArgs.Empty);
            edit.Click += (s, e) => RaiseForSelected(OnEdit);
            copy.Click += (s, e) => RaiseForSelected(OnCopy);
            preview.Click += (s, e) => RaiseForSelected(OnPreview);
            delete.Click += Delete_Click;
            CancelButton = close;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(2) };
            buttons.Controls.AddRange(new Control[] { apply, create, edit, copy, preview, delete, close });
            // The grid is added before the button bar so the top-docked bar is laid out first and
            // the grid fills what is left.
            Controls.Add(_grid);
            Controls.Add(buttons);
        }

        public void PopulateColumns(List<GridColumnEntity> columns)
        {
            _view.CreateColumns(columns);
        }

        public void SetSource(SearchTemplatesEntity[] source)
        {
            // The array is bound as it is; Selected expects its rows to be SearchTemplatesEntity.
            _grid.DataSource = source;
        }

        private SearchTemplatesEntity Selected
        {
            // Null when no row is focused or the focused row is not a SearchTemplatesEntity.
            get { return _view.GetFocusedRow() as SearchTemplatesEntity; }
        }

        private void RaiseForSelected(EventHandler<CustomEventArgs<Guid>> handler)
        {
            var item = Selected;
            if (item == null)
            {
                ShowInfoMessage("Выберите шаблон");
                return;
            }
            // Only the template's Id is passed to the handler.
            handler(this, new CustomEventArgs<Guid>(item.Id));
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            var item = Selected;
            if (item == null)
            {
                ShowInfoMessage("Выберите шаблон");
                return;
            }
            // The prompt shows the template's code and name; OnDelete is raised only when the user
            // confirms.
            if (ShowConfirmMessage(string.Format("Удалить шаблон \"{0} - {1}\"?", item.SearchTemplateCode, item.SearchTemplateName)))
                OnDelete(this, new CustomEventArgs<Guid>(item.Id));
        }
    }
}
