/*
 * Holds a worker-choice result type and a presenter that shows a modal worker picker filled from
 * ValnorenWorkerList. The picker returns the focused row on OK and NameEntity.Empty otherwise.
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
    public class SelecteWorkerResult
    {
        public SelectWorkerType WorkerType { get; set; }
        //Работник из станционного списка
        public INameEntity<Guid> SelectedWorker { get; set; }
        //Работник из списка с сервера
        public INameEntity<Guid> SelectedValnorenWorker { get; set; }
        public string ValnorenEmployee { get; set; }
    }

    public class ValnorenWorkerSelectorPresenter : Presenter<IStationWorkerSelector, Form>
    {
        public ValnorenWorkerSelectorPresenter(Type form)
            : base(form)
        {
        }

        public INameEntity<Guid> SelectWorker(INameEntity<Guid> selectedEntity, IWin32Window owner)
        {
            var workers = new ValnorenWorkerList().Execute();
            View.SetDataSource(workers);
            // This must follow SetDataSource, because a view such as StationStationWorkerSelector
            // looks the ID up in the loaded list. An entity that is not a StationWorkerEntity
            // becomes null, which that view ignores.
            View.SelectedRow = (selectedEntity as StationWorkerEntity);
            var result = CurrentView.ShowDialog(owner);

            if (result == DialogResult.OK)
            {
                return View.SelectedRow;
            }

            return NameEntity.Empty;
        }
    }
}
