/*
 * Shows the change history of one station in a modal dialog with two lists: changes to the station
 * itself and changes to its auditoriums. Each log is converted to its own item type and sorted
 * newest first. The window title carries the station code.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Logging;
using Castle.ActiveRecord;
using RBD.Client.Domain.Logging.Stations;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using System.Linq;

namespace RBD.Client.Forms.Dialogs.History
{
    public class StationHitoryPresenter : Presenter<IHitoryDialog, Form>
    {
        private readonly Guid _stationId;

        public StationHitoryPresenter(Type form, Guid stationId)
            : base(form)
        {
            _stationId = stationId;
        }

        public DialogResult ShowForm(IWin32Window owner)
        {
            StationLogEntity[] stationLog = new StationsLogQuery(_stationId).Execute();
            View.History = stationLog.ToLogDifferenceItems().OrderByDescending(x => x.HistoryDate).ToArray();
            
            // Auditorium entries are queried by the station id and fill a separate list, not the
            // main history.
            AuditoriumLogEntity[] auditoriaLog = new AuditoriumsLogQuery(_stationId).Execute();
            View.AuditoriumHistory = auditoriaLog.ToAuditoriumLogDifferenceItems().OrderByDescending(x => x.HistoryDate).ToArray();

            CurrentView.Text = string.Format("История изменений ППЭ {0}", ActiveRecordBase<RbdStations>.Find(_stationId).StationCode);
            return CurrentView.ShowDialog(owner);

        }
    }
}
