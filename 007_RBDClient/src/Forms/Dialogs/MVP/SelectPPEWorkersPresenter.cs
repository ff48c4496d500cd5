/*
 * Lets the user attach station workers to one station in a chosen position. The constructor loads
 * the station, pins the government filter to its government and subscribes to the view's find and
 * save events. Each search, and the initial ShowForm, fills the worker list through BuidList using
 * the station id and the current view options. Saving turns each selected worker's reserve link
 * into a member link, or creates a new member link, all in one transaction, then raises
 * UpdateParentView.
 */
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class SelectPPEWorkersPresenter : Presenter<ISelectPPEWorkers, Form>
    {
        private readonly System.Guid _ppeId;
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event System.EventHandler UpdateParentView = delegate { };

        /// <summary>
        /// Loads the station once to fix the government filter to that station's government. Only
        /// an VALNOREN key allows the government filter to be changed.
        /// </summary>
        public SelectPPEWorkersPresenter(System.Type form, System.Guid ppeid)
            : base(form)
        {
            _ppeId = ppeid;

            RBD.Client.Domain.RbdStations ppe =
                Castle.ActiveRecord.ActiveRecordBase<RBD.Client.Domain.RbdStations>.Find(_ppeId);

            View.Governments = new System.Guid[] { ppe.Government.Id };
            View.GovernmentName = new RBD.Client.Common.Entity.NameEntity<System.Guid>(
                ppe.Government.Id, ppe.Government.GovernmentName);
            View.EnableGovernmentFilter = RBD.Client.MVP.ServicesPresenter.Key.IsValnoren;
            View.WorkerPositions = RBD.Client.Domain.Base.RbdcDictionary<RBD.Client.Domain.RbdcSWorkerPositions>.FindNameEntityAll();
            View.RegionNumber = RBD.Client.MVP.ServicesPresenter.Key.RegionCode;

            View.OnFind += View_OnFind;
            View.OnSave += View_OnSave;
        }

        private void View_OnSave(object sender, System.EventArgs e)
        {
            // Position ids are compared as ints; when any selected worker's own position differs
            // from the chosen one, the user must confirm, and answering no returns before anything
            // is written.
            if (View.SelectedWorkers.Any(x => (int)x.SWorkerPositionID != View.SelectedWorkerPosition))
            {
                string positionWorker = EnumExtensions.GetDescription(
                    (RBD.Common.Enums.WorkerPositionCode)View.SelectedWorkerPosition);
                string m = string.Format("Выбранные работники буду прикреплены в должности {0}", positionWorker);
                if (!View.ShowConfirmYesNoMessage(m, "Внимание")) return;
            }
            // Station and position are read inside the scope so the created and updated links
            // share one transaction; the list is rebuilt there too.
            using (new Castle.ActiveRecord.TransactionScope())
            {
                RBD.Client.Domain.RbdStations ppe =
                    Castle.ActiveRecord.ActiveRecordBase<RBD.Client.Domain.RbdStations>.Find(_ppeId);
                RBD.Client.Domain.RbdcSWorkerPositions wpos =
                    Castle.ActiveRecord.ActiveRecordBase<RBD.Client.Domain.RbdcSWorkerPositions>.Find(View.SelectedWorkerPosition);
                View.SelectedWorkers.ForEach(x =>
                    {
                        // Only a Reserve link for this station and worker is looked up; when there
                        // is none, a new Member link with a fresh id is created.
                        RBD.Client.Domain.RbdStationWorkerOnStation swos =
                            RBD.Client.Domain.RbdStationWorkerOnStation
                            .FindByStationAndWorker(ppe.Id, x.StationWorkerID, RBD.Common.Enums.WorkerType.Reserve);
                        if (swos == null)
                        {
                            new RbdStationWorkerOnStation
                            {
                                Id = System.Guid.NewGuid(),
                                Station = ppe,
                                StationWorker = Castle.ActiveRecord.ActiveRecordBase<RBD.Client.Domain.RbdStationWorkers>.Find(x.StationWorkerID),
                                WorkerPosition = wpos,
                                WorkerType = RBD.Common.Enums.WorkerType.Member
                            }.CreateAndFlush();
                        }
                        else
                        {
                            // An existing reserve link is promoted to Member and takes the chosen
                            // position.
                            swos.WorkerType = RBD.Common.Enums.WorkerType.Member;
                            swos.WorkerPosition = wpos;
                            swos.SaveAndFlush();
                        }
                    });
                BuidList();
            }
            // Raised after the scope is disposed, with null event args.
            UpdateParentView(this, null);
        }

        private void View_OnFind(object sender, System.EventArgs e)
        {
            BuidList();
        }

        private void BuidList()
        {
            // The position filter is passed only when ShowWithSelectedPositionOnly is set;
            // otherwise null.
            View.WorkerList =
                RBD.Client.Domain.RbdStationWorkers.FindEntity(
                    View.Governments,
                    _ppeId,
                    View.ShowWithSelectedPositionOnly ? View.SelectedWorkerPosition : (int?)null,
                    View.ShowOnlyUnappointed);
        }

        public DialogResult ShowForm(IWin32Window owner)
        {
            BuidList();
            return CurrentView.ShowDialog(owner);
        }
    }
}
