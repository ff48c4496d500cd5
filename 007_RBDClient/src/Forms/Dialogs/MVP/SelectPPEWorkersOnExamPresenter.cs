/*
 * Presenter for a modal dialog that appoints selected workers of one station to a fixed set of
 * exams. The constructor loads the station to give the view its government and region code, and
 * subscribes to the view's save event. ShowForm fills the worker list before showing the dialog.
 * On save, each selected worker is appointed through its own WorkerAppointManager. Failures are
 * collected rather than stopping the loop, the parent is notified, any failures are shown, and the
 * dialog closes.
 */
namespace RBD.Client.Forms.Dialogs.MVP
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Castle.ActiveRecord;
    using Common;
    using Domain;
    using RBD.Client.MVP;
    using RBD.Common.Enums;

    public class SelectPPEWorkersOnExamPresenter : Presenter<ISelectPPEWorkersOnExam, Form>
    {
        /// <summary>
        /// ID объекта "ППЭ" (сущность БО)
        /// </summary>
        private readonly Guid _ppeId;

        /// <summary>
        /// ID перечня экзаменов для фильтрации работников, которые уже назначены на ППЭ
        /// </summary>
        private readonly int[] _examId;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="form"></param>
        /// <param name="ppeid"></param>
        /// <param name="examId"></param>
        public SelectPPEWorkersOnExamPresenter(Type form, Guid ppeid, int[] examId)
            : base(form)
        {
            _ppeId = ppeid;
            _examId = examId;
            // The station is read here only to pass its government to the view; View_OnSave loads
            // it again by the same ID.
            var station = ActiveRecordBase<RbdStations>.Find(_ppeId);
            View.Government = station.Government.Id;
            View.RegionNumber = ServicesPresenter.Key.RegionCode;
            View.OnSave += new EventHandler(View_OnSave);
        }

        /// <summary>
        /// Событие назначения работников
        /// </summary>
        public event EventHandler UpdateParentView = delegate { };

        /// <summary>
        /// Сохранить выбранных работников
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_OnSave(object sender, EventArgs e)
        {
            // Each worker is appointed independently, so one refused worker does not block the
            // rest; their manager messages are gathered into one report.
            var msg = new RBD.Client.Common.MessageList();
            var exams = DatExams.FindAll(_examId);
            var school = ActiveRecordBase<RbdStations>.Find(_ppeId);
            foreach (var worker in View.SelectedWorkers)
            {
                var id = worker.StationWorkerID;
                var stationWorker = ActiveRecordBase<RbdStationWorkers>.Find(id);
                var appointmentManager = new RBD.Client.Domain.StationWorkers.WorkerAppointManager(school, stationWorker);
                appointmentManager.Appoint(exams, worker.SWorkerPositionID);
                if (appointmentManager.Messages.HasMessages)
                {
                    msg.Add(appointmentManager.Messages.ToString());
                }
            }            
            // The parent is notified even when some or all workers were refused, and before the
            // report is shown.
            this.UpdateParentView(this, null);
            if (msg.HasMessages)
                DevExpress.XtraEditors.XtraMessageBox.Show(CurrentView,string.Format("Не были назначены следующие работники:\n{0}", msg),"Внимание",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            // The dialog closes whether or not every appointment succeeded.
            CurrentView.Close();
        }

        /// <summary>
        /// Построить список доступных для назначения работников
        /// </summary>
        private void BuidList()
        {
            // Exams are filtered in memory by ExamGlobalID against the IDs given to the
            // constructor; IDs with no matching exam simply drop out.
            var examsId = DatExams.FindAll().Where(x => _examId.Contains(x.ExamGlobalID)).ToArray();
            View.WorkerList = RbdStationWorkers.FindEntityOnStationForApplyOnExam(
                examsId, 
                _ppeId, 
                WorkerType.MOYO, 
                ServicesPresenter.Key.IsValnoren ? (Guid?)null : ServicesPresenter.Key.MOYOId);
        }

        /// <summary>
        /// Показать форму
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public DialogResult ShowForm(IWin32Window owner)
        {
            // The list is built before ShowDialog, so the form opens already populated.
            BuidList();
            return CurrentView.ShowDialog(owner);
        }
    }
}
