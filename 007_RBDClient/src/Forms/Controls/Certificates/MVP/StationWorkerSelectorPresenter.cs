/*
 * Lets the user pick a station worker in a modal dialog. SelectWorker loads the full worker list,
 * binds it to the view, preselects the given entity, shows the dialog and returns the chosen row.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Domain.Certificates;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Certificates.MVP
{
    public class StationWorkerSelectorPresenter : Presenter<IStationWorkerSelector, Form>
    {
        #region Constructor

        public StationWorkerSelectorPresenter(Type form)
            : base(form)
        { }

        #endregion

        public INameEntity<Guid> SelectWorker(INameEntity<Guid> selectedEntity, IWin32Window owner)
        {
            var data = new StationWorkerList().Execute();
            View.SetDataSource(data);
            // A selectedEntity that is not a StationWorkerEntity turns into null through the as
            // cast.
            View.SelectedRow = selectedEntity as StationWorkerEntity;
            var result = CurrentView.ShowDialog(owner);
            // Any dialog result other than OK returns NameEntity.Empty instead of null.
            return result == DialogResult.OK ? View.SelectedRow : NameEntity.Empty;
        }
    }
}
