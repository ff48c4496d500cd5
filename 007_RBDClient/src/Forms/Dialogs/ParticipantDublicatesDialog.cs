/*
 * Read-only grid listing the duplicate records of a participant: name, document, birth date,
 * school code and registration date. The rows are set once through the Doubles setter. The columns
 * are bound by field name to ParticipantDublicationItemExt properties.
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
    /// Дубли участника (IParticipantDublicates): ФИО, документ, дата рождения, ОО и дата регистрации.
    /// </summary>
    public class ParticipantDublicatesDialog : RbdForm, IParticipantDublicates
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view;

        public ParticipantDublicatesDialog()
        {
            Text = "Дубли участника";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 360);
            MinimizeBox = false;
            ShowInTaskbar = false;
            // The view is created for this grid and made its MainView before any columns are
            // added, because AddReadOnly adds columns to _view.
            _view = new GridView(_grid);
            _grid.MainView = _view;
            AddReadOnly("FIO", "ФИО");
            AddReadOnly("DocumentSeries", "Серия документа");
            AddReadOnly("DocumentNumber", "Номер документа");
            AddReadOnly("BirthDay", "Дата рождения");
            AddReadOnly("SchoolCode", "Код ОО");
            AddReadOnly("RegistrationDate", "Дата регистрации");
            // A full-width bottom button with Cancel as its result. CancelButton makes Esc press
            // it too.
            var close = new Button { Text = "Закрыть", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.Add(_grid);
            Controls.Add(close);
            CancelButton = close;
        }

        private void AddReadOnly(string field, string caption)
        {
            // AddVisible binds the column to the named property. AllowEdit false keeps every cell
            // read-only.
            _view.Columns.AddVisible(field, caption).OptionsColumn.AllowEdit = false;
        }

        public IList<ParticipantDublicationItemExt> Doubles
        {
            set { _grid.DataSource = value; }
        }
    }
}
