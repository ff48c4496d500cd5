/*
 * Presenter for the token holder dialog. SelectWorker loads the current holder into the view,
 * shows the view modally and, on OK, packs the values of the chosen worker type into a
 * SelecteWorkerResult. While the dialog is open, each click on an edit's button opens a selector
 * for the type currently marked and writes back only a real choice.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Certificates.MVP
{
    /// <summary>
    /// Выбор держателя сертификата: работник ППЭ (из списка работников) или сотрудник РЦОИ (из
    /// списка сотрудников с сервера, ФИО сотрудника). Кнопка выбора открывает список того вида,
    /// который отмечен в окне.
    /// </summary>
    public class CertificateAttachPresenter : Presenter<ICertificateAttachControl, Form>
    {
        public CertificateAttachPresenter(Type form)
            : base(form)
        {
            // Every edit button click in the view ends up in this handler.
            View.OnStationWorkerClick += View_OnStationWorkerClick;
        }

        void View_OnStationWorkerClick(object sender, EventArgs e)
        {
            if (View.WorkerType == SelectWorkerType.ValnorenEmployee)
            {
                // A new selector presenter is made on each click, and both kinds are created with
                // the StationWorkerSelector form type.
                var selected = new ValnorenWorkerSelectorPresenter(typeof(StationWorkerSelector)).SelectWorker(View.ValnorenWorker, CurrentView);
                // A null result or an empty ID leaves the current value in place.
                if (selected != null && selected.ID != Guid.Empty)
                    View.ValnorenWorker = selected;
            }
            else
            {
                var selected = new StationWorkerSelectorPresenter(typeof(StationWorkerSelector)).SelectWorker(View.StationWorker, CurrentView);
                if (selected != null && selected.ID != Guid.Empty)
                    View.StationWorker = selected;
            }
        }

        /// <summary>
        /// Показывает окно с текущим держателем; null — окно закрыто без выбора.
        /// </summary>
        public SelecteWorkerResult SelectWorker(INameEntity<Guid> stationWorker, string valnorenEmployee, IWin32Window owner)
        {
            View.StationWorker = stationWorker;
            View.ValnorenWorkerFio = valnorenEmployee;
            // A non-empty name selects the Valnoren employee type, and null or "" selects the
            // station worker; this is set after both values so the enabled edit matches the loaded
            // holder.
            View.WorkerType = string.IsNullOrEmpty(valnorenEmployee) ? SelectWorkerType.StationWorker : SelectWorkerType.ValnorenEmployee;
            if (ShowDialog(owner) != DialogResult.OK)
                return null;

            // Only the fields of the chosen type are filled and the others stay null;
            // SelectedValnorenWorker is also null when the name was typed, while ValnorenEmployee
            // then holds the trimmed text.
            var workerType = View.WorkerType;
            return new SelecteWorkerResult
                       {
                           WorkerType = workerType,
                           SelectedWorker = workerType == SelectWorkerType.StationWorker ? View.StationWorker : null,
                           SelectedValnorenWorker = workerType == SelectWorkerType.ValnorenEmployee ? View.ValnorenWorker : null,
                           ValnorenEmployee = workerType == SelectWorkerType.ValnorenEmployee ? View.ValnorenWorkerFio : null
                       };
        }
    }
}
