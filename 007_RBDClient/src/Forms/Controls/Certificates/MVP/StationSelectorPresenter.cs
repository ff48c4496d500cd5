/*
 * Opens a modal station picker. It loads stations from StationList, hands them to the view and
 * preselects the entity passed in. When the dialog closes with OK, it returns the focused row.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Certificates;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Resources;
using RBD.Client.Forms.Dialogs;

namespace RBD.Client.Forms.Controls.Certificates.MVP
{
    public class StationSelectorPresenter : Presenter<IStationSelector, Form>
    {
        public StationSelectorPresenter(Type form)
            : base(form)
        {
        }

        public INameEntity<Guid> SelectStation(INameEntity<Guid> selectedEntity, IWin32Window owner)
        {
            var stations = new StationList().Execute();
            View.SetDataSource(stations);
            View.SelectedRow = (selectedEntity as StationEntity);
            var result = CurrentView.ShowDialog(owner);

            if (result == DialogResult.OK)
            {
                return View.SelectedRow;
            }

            // Cancel, or any other way of closing, returns NameEntity.Empty rather than null or
            // the original selection.
            return NameEntity.Empty;
        }
    }
}
