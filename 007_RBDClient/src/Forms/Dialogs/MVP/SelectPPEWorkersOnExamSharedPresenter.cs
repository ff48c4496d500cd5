/*
 * Backs a modal dialog for choosing station workers and appointing them to one station (PPE) for a
 * set of exams. The constructor loads the exams, locks the district filter to the station's
 * government and subscribes to the view's OnFind and OnSave events. ShowForm fills the worker list
 * before opening the dialog. On save, the selection is validated and checked against each exam,
 * then handed to AppointmentManual. The list is then refreshed and UpdateParentView is raised so
 * the caller can reload.
 */
namespace RBD.Client.Forms.Dialogs.MVP
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Castle.ActiveRecord;
    using Common;
    using Common.Entity;
    using Controls.Planning.MVP.WorkersAppointmentExecutors;
    using Domain;
    using Domain.Base;
    using Domain.StationWorkers;
    using DevExpress.XtraEditors;
    using RBD.Client.MVP;
    using RBD.Common.Enums;

    public class SelectPPEWorkersOnExamSharedPresenter : Presenter<ISelectPPEWorkers, Form>
    {
        /// <summary>
        /// Дата экзамена
        /// </summary>
        public DateTime ExamDate
        {
            get
            {
                // The date comes from the first exam in the array, so it throws if no exam id
                // matched or that exam has no normalized date.
                return this._exams.First().ExamDateNormalize.Value;
            }
        }

        /// <summary>
        /// Перечень экзаменов
        /// </summary>
        private readonly DatExams[] _exams;

        /// <summary>
        /// ID ППЭ
        /// </summary>
        private readonly Guid _ppeId;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="form"></param>
        /// <param name="ppeid"></param>
        /// <param name="examId"></param>
        public SelectPPEWorkersOnExamSharedPresenter(Type form, Guid ppeid, int[] examId)
            : base(form)
        {
            _ppeId = ppeid;
            // Loads every exam and filters in memory; ids with no matching exam are silently
            // dropped.
            _exams = DatExams.FindAll().Where(x => examId.Contains(x.ExamGlobalID)).ToArray();
            // The station is looked up by primary key, and its Government is used directly to
            // preset the district filter.
            var station = ActiveRecordBase<RbdStations>.Find(_ppeId);
            View.Governments = new[]{station.Government.Id};
            View.GovernmentName = new NameEntity<Guid>(station.Government.Id, station.Government.GovernmentName);
            // Only an VALNOREN key may change the district filter.
            View.EnableGovernmentFilter = ServicesPresenter.Key.IsValnoren;
            View.WorkerPositions = RbdcDictionary<RbdcSWorkerPositions>.FindNameEntityAll();
            View.RegionNumber = ServicesPresenter.Key.RegionCode;
            View.OnFind += new EventHandler(View_OnFind);
            View.OnSave += new EventHandler(View_OnSave);

        }

        /// <summary>
        /// Событие назначения работников
        /// </summary>
        public event EventHandler UpdateParentView = delegate { };

        /// <summary>
        /// Сохранить работников
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_OnSave(object sender, EventArgs e)
        {
            // Если список работников пуст - выйти из процедуры
            if (!View.SelectedWorkers.Any()) return;
            // Выбранная должность не совпадает в выбранной в списке
            if (View.SelectedWorkers.Any(x => (int)x.SWorkerPositionID != View.SelectedWorkerPosition))
            {
                var position = ((WorkerPositionCode)View.SelectedWorkerPosition).GetDescription();
                var msg = string.Format("Выбранные работники буду назначены в должности {0}", position);
                if (!View.ShowConfirmYesNoMessage(msg, "Внимание")) return;
            }

            // Managers get two extra refusals, checked in order: the station already has a manager
            // on this exam date, or more than one worker is selected.
            if (View.SelectedWorkerPosition == (int)WorkerPositionCode.Manager)
            {
                var checkList = RbdStationWorkerOnExam.FindAllByStationAndDate(_ppeId, ExamDate.ToExamDateString()).Where(x => x.WorkerPosition.SWorkerPositionID == (int)WorkerPositionCode.Manager);
                if (checkList.Count() > 0)
                {
                    XtraMessageBox.Show("В этом ППЭ уже есть руководители на выбранный экзамен");
                    return;
                }
                if (View.SelectedWorkers.Count > 1)
                {
                    XtraMessageBox.Show("Нельзя назначать больше одного руководителя на выбранных экзамен");
                    return;
                }
            }
            var wcode = (WorkerPositionCode)View.SelectedWorkerPosition;
            foreach (var w in View.SelectedWorkers)
            {
                // Each worker's own subject codes are passed to the checker together with each
                // exam, so every worker is checked against every exam.
                var subjects = RbdStationWorkersSubjects.FindAllByProperty("StationWorker.Id", w.StationWorkerID);
                var subjectsId = subjects.Select(x => x.Subject.SubjectCode);
                foreach (var s in _exams)
                {
                    AppointWorkerChecker checker = WorkerAppointmentCheckerFactory.GetChecker(wcode, null, subjectsId, s);
                    // The first failing check aborts the whole save, so nobody in the selection is
                    // appointed.
                    if (!checker.CanAppoint())
                    {
                        XtraMessageBox.Show(string.Format("Назначение некоторых работников невозможно , т.к. {0}", checker.GetMessage()));
                        return;
                    }
                }
            }

            // The list is rebuilt after appointment so it reflects the new assignments, and the
            // parent is notified with null EventArgs; the empty default delegate lets the event be
            // raised without a null check.
            Appointment();
            BuidList();
            this.UpdateParentView(this, null);
        }

        /// <summary>
        /// Фильтр по представлению
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_OnFind(object sender, EventArgs e)
        {
            BuidList();
        }

        /// <summary>
        /// Построить список доступных для назначения работников
        /// </summary>
        private void BuidList()
        {
            // The position filter is applied only when ShowWithSelectedPositionOnly is set;
            // otherwise null is passed for it.
            View.WorkerList = RbdStationWorkers.FindEntityForExam(View.Governments, this._ppeId, View.ShowWithSelectedPositionOnly ? (int?)View.SelectedWorkerPosition : null, ExamDate.ToExamDateString(), View.ShowOnlyUnappointed);
        }

        /// <summary>
        /// Показать форму
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public DialogResult ShowForm(IWin32Window owner)
        {
            BuidList();
            // Blocks until the dialog closes; saves happen through OnSave while it is open.
            return CurrentView.ShowDialog(owner);
        }

        /// <summary>
        /// Назначение выбранных работников на ППЭ
        /// </summary>
        private void Appointment()
        {
            // AppointmentManual reports through SetMessageAction into this list, which is shown
            // once at the end and only if it holds messages.
            var msg = new MessageList();
            // Subject codes come from all loaded exams, while each worker entry below gets an
            // empty subject set.
            var subjects = this._exams.Select(x => x.SubjectCode.SubjectCode).ToArray();
            var position = (WorkerPositionCode)View.SelectedWorkerPosition;
            // Every selected worker is appointed to this one station only.
            var stationDto = new List<StationAppointmentDtoEntity>(){
                new StationAppointmentDtoEntity
                    {
                        StationID = _ppeId
                    }
            };
            var workersDto = new List<WorkersAppointmentEntity>();
            workersDto.AddRange(View.SelectedWorkers.Select(worker => new WorkersAppointmentEntity
            {
                StationWorkerID = worker.StationWorkerID,
                Subjects = new HashSet<int>()
            }));
            // Appointment runs on the first exam's date with the selected position and the default
            // GiaForm value.
            new AppointmentManual(this.ExamDate, subjects, position, default(GiaForm))
                .SetMessageAction(msg.AddMessage)
                .SetWorkers(workersDto)
                .SetStationsEntity(stationDto)
                .Appointment();
            if (msg.HasMessages)
                XtraMessageBox.Show(msg.ToString(), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
