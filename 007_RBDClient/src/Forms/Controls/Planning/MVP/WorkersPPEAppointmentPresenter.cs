/*
 * Presenter for the PPE worker appointment screen: it turns the view's search, appointment and
 * cancellation events into work on AppointmentMethod executors and reloads the worker and station
 * lists afterwards. Each action checks the filter and, for cancellations, asks the user to
 * confirm. It then gives a WaitWindow two delegates: the appointment or cancellation call is added
 * as Asynh, and a Synh step that reloads the data is added after it. View_OnAppiontment keeps the
 * executor it builds in _executor, and the cancel-last-action and station-cancel paths reuse it.
 * DoSearch records the position code that later cancellations use and passes workers and stations
 * back to the view through callbacks that move onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Client.Common.Enums;
using RBD.Client.Domain.Helpers;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.BL;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    /// <summary>
    /// Binds an IWorkersPPEAppointment view hosted in a WinForms UserControl; the view and its
    /// control are reached through View and CurrentView.
    /// </summary>
    public class WorkersPPEAppointmentPresenter : Presenter<IWorkersPPEAppointment, System.Windows.Forms.UserControl>
    {
        /// <summary>
        /// Executor built by the most recent View_OnAppiontment call. It stays null until the first
        /// appointment runs, and while it is null View_OnCancelLastAction does nothing and
        /// GetExecutor builds a temporary manual executor.
        /// </summary>
        private AppointmentMethod _executor;

        /// <summary>
        /// Position code copied from the view each time DoSearch gets past its checks. The cancel
        /// paths and ConfirmCancelAppointWorkers read this copy rather than the live view value, so
        /// the position shown in the last loaded lists decides what is cancelled.
        /// </summary>
        private WorkerPositionCode _currentWorkerPositionCode;

        /// <summary>
        /// Returns the stored executor if there is one. Otherwise it builds an AppointmentManual
        /// from the current filter and does not store it, so each call while _executor is null gets
        /// a new instance.
        /// </summary>
        private AppointmentMethod GetExecutor()
        {
            if (_executor == null)
            {
                // Defaults of today and an empty specialization list are replaced by the filter's
                // date and subjects when a filter exists.
                DateTime examDate = DateTime.Today;
                int[] specializations = new int[0];
                if (View.ExamFilter != null)
                {
                    examDate = View.ExamFilter.ExamDate.Value;
                    specializations = View.ExamFilter.Subjects;
                }

                // CurrentWorkerPositionCode.Value throws InvalidOperationException if no position
                // is selected, so callers must have a position chosen.
                return new AppointmentManual(examDate, specializations, View.CurrentWorkerPositionCode.Value, View.ExamFilter.GiaForm);
            }

            return _executor;
        }

        /// <summary>
        /// The constructor only subscribes to view events; the handlers that depend on the exam
        /// filter are attached later in View_Load.
        /// </summary>
        public WorkersPPEAppointmentPresenter(Type form) : base(form)
        {
            View.OnSearch += View_OnSearch;
            View.OnAppiontment += View_OnAppiontment;
            View.OnCancelAppointWorkers += View_OnCancelAppointWorkers;
            View.OnCancelAppointStation += View_OnCancelAppointStation;
            View.OnCancelSingleWorker += View_OnCancelSingleWorker;
            View.OnCancelWorker += View_OnCancelWorker;
            View.OnCancelLastAction += View_OnCancelLastAction;
            // Refresh requests broadcast by the UI service run a silent search (showMessage
            // false), so no validation popups appear, and are ignored once the control is
            // disposed.
            ServicesPresenter.UIService.WorkersAppointmentExamRefresh += (a, v) => { if (!CurrentView.IsDisposed) View_OnSearch(false); };
            View.Load += View_Load;
        }

        /// <summary>
        /// Changing the position changes which specializations are allowed, so the subject list is
        /// rebuilt.
        /// </summary>
        private void ViewOnOnChangePosition(object sender, EventArgs eventArgs)
        {
            LoadSubjects();
        }

        /// <summary>
        /// Loads subjects once, then subscribes to subject and position changes so that later
        /// changes rebuild the list; it is called once per Load event.
        /// </summary>
        void View_Load(object sender, EventArgs e)
        {
            LoadSubjects();
            View.ExamFilter.OnSubjectChange += ExamFilter_OnSubjectChange;
            View.OnChangePosition += ViewOnOnChangePosition;
        }

        void ExamFilter_OnSubjectChange(object sender, EventArgs e)
        {
            LoadSubjects();
        }

        /// <summary>
        /// Rebuilds the subject list for the filter's test type and does nothing if no test type is
        /// chosen. For Assistant or PPS every numeric value of the Subjects enum is passed as a
        /// specialization; for any other position the array stays empty. It also rebinds the list
        /// of needed position codes from AppointmentMethod.
        /// </summary>
        private void LoadSubjects()
        {
            if (!View.ExamFilter.TestType.HasValue)
                return;
            int[] specializations = new int[0];
            if (View.CurrentWorkerPositionCode == WorkerPositionCode.Assistant ||
                View.CurrentWorkerPositionCode == WorkerPositionCode.PPS)
                specializations = Enum.GetValues(typeof(Subjects)).Cast<int>().ToArray();
            var testType = View.ExamFilter.TestType.Value;
            var subjects = DatSubjects.FindNameEntitySpecializationWithoutVoice(testType, specializations);
            View.SubjectsBind(subjects);
            View.WorkerPositionCodesNeededBind(AppointmentMethod.WorkerPositionCodesNeededChechkForOy);
        }

        /// <summary>
        /// Undoes the last appointment through the executor that made it, with no confirmation
        /// step. DoSearch(true) then reloads the lists.
        /// </summary>
        private void View_OnCancelLastAction(object sender, EventArgs e)
        {
            if (_executor != null)
            {
                EventHandler threadMethod = (a, p) => _executor.CancelAppiontment();

                EventHandler sucessMethod = (a, p) => DoSearch(true);

                // The Asynh delegate is added before the Synh one so that the reload follows the
                // cancellation.
                WaitWindow waitWindow = new WaitWindow();
                waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh, threadMethod);
                waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, sucessMethod);
                ShowDialog(waitWindow);
            }
        }

        /// <summary>
        /// Cancels the given workers' appointments. Two checks come first: the multi-form check and
        /// then the general confirmation, and a No in either leaves everything unchanged.
        /// </summary>
        private void View_OnCancelWorker(Guid[] workers)
        {
            if (!CheckWorkersAppointManyGiaForm(workers, new Guid[0]))
            {
                return;
            }

            if (!ConfirmCancelAppointWorkers())
            {
                return;
            }

            // If the exam date is missing, the cancellation is skipped without a message, but the
            // success step still refreshes the lists.
            EventHandler threadMethod = (a, p) =>
            {
                if (View.ExamFilter != null && View.ExamFilter.ExamDate.HasValue)
                {
                    // Cancellation goes through a new manual executor rather than the stored one,
                    // so it works the same whichever appointment method was used. It passes the
                    // position code saved by the last search.
                    CreateMethorForCancel().CancelAppointWorkers(workers, _currentWorkerPositionCode);
                }
            };

            EventHandler sucessMethod = (a, p) =>
            {
                // RefreshFormsData tells other open forms of this view type to reload, and
                // DoSearch(true) reloads this one.
                ServicesPresenter.UIService.RefreshFormsData<IWorkersPPEAppointment>(View);
                DoSearch(true);
            };

            WaitWindow waitWindow = new WaitWindow();
            waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh, threadMethod);
            waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, sucessMethod);
            ShowDialog(waitWindow);
        }

        /// <summary>
        /// Builds a new AppointmentManual from the live filter values every time. Both
        /// ExamDate.Value and CurrentWorkerPositionCode.Value throw if they are unset, which is why
        /// the callers check the exam date first.
        /// </summary>
        private AppointmentMethod CreateMethorForCancel()
        {
            return new AppointmentManual(View.ExamFilter.ExamDate.Value, View.ExamFilter.Subjects, View.CurrentWorkerPositionCode.Value, View.ExamFilter.GiaForm);
        }

        /// <summary>
        /// Same flow as View_OnCancelWorker, with the single worker wrapped in a one-element array
        /// for both the check and the cancellation.
        /// </summary>
        private void View_OnCancelSingleWorker(Guid workerId)
        {
            if (!CheckWorkersAppointManyGiaForm(new[] { workerId }, new Guid[0]))
            {
                return;
            }

            if (!ConfirmCancelAppointWorkers())
            {
                return;
            }

            EventHandler threadMethod = (a, p) =>
            {
                if (View.ExamFilter != null && View.ExamFilter.ExamDate.HasValue)
                {
                    CreateMethorForCancel().CancelAppointWorkers(new[] { workerId }, _currentWorkerPositionCode);
                }
            };

            EventHandler sucessMethod = (a, p) =>
            {
                ServicesPresenter.UIService.RefreshFormsData<IWorkersPPEAppointment>(View);
                DoSearch(true);
            };

            WaitWindow waitWindow = new WaitWindow();
            waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh, threadMethod);
            waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, sucessMethod);
            ShowDialog(waitWindow);
        }

        /// <summary>
        /// Cancels appointments for whole selected stations. The multi-form check gets the stations
        /// and an empty worker list. Unlike the worker cancellations, this uses GetExecutor, so the
        /// last appointment executor handles it if there is one, and its messages are collected for
        /// display.
        /// </summary>
        private void View_OnCancelAppointStation(WorkerPositionCode positionCode)
        {
            if (!CheckWorkersAppointManyGiaForm(new Guid[0], View.StationsSelected))
            {
                return;
            }

            if (!ConfirmCancelAppointWorkers())
            {
                return;
            }

            // The executor appends to this list through SetMessageAction during the Asynh step,
            // and the list is read once ShowDialog has returned.
            var messageStack = new List<string>();

            EventHandler threadMethod = (a, p) =>
            {
                if (View.ExamFilter != null && View.ExamFilter.ExamDate.HasValue)
                {
                    GetExecutor().SetMessageAction(messageStack.Add).CancelAppointStation(View.StationsSelected, positionCode, View.WorkerRoleCode);
                }
            };

            EventHandler sucessMethod = (a, p) =>
            {
                ServicesPresenter.UIService.RefreshFormsData<IWorkersPPEAppointment>(View);
                DoSearch(true);
            };

            WaitWindow waitWindow = new WaitWindow();
            waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh, threadMethod);
            waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, sucessMethod);
            ShowDialog(waitWindow);

            // Shows the collected messages joined by newlines with duplicates removed, for example
            // ["A","B","A"] gives "A\nB". Nothing is shown when the list is empty.
            EventHandler messageMethod = (a, p) => { if (messageStack.Count > 0) XtraMessageBox.Show(CurrentView, string.Join("\n", messageStack.Distinct().ToArray()), "Внимание", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk); };

            // Marshals the message box onto the control's thread when needed; otherwise it runs
            // directly.
            if (CurrentView.InvokeRequired)
                CurrentView.Invoke(messageMethod);
            else
                messageMethod(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks the executor whether these workers or stations are appointed in more than one exam
        /// form on the filter date. If so, the user must answer Yes to a warning that names the
        /// date and the description of TestTypeCode.Ege, and the method returns that answer. If
        /// not, it returns true without asking. ExamDate.Value requires a date to be set.
        /// </summary>
        private bool CheckWorkersAppointManyGiaForm(Guid[] workers, Guid[] stationIds)
        {
            DateTime date = View.ExamFilter.ExamDate.Value;

            if (GetExecutor().WorkersAppointManyGiaForm(workers, date, stationIds, View.CurrentWorkerPositionCode))
            {
                string message = string.Format("Для работников ППЭ будет отменено назначение на экзамены выбранной даты {0} в форме {1} и ГВЭ",
                    date.ToExamDateString(),
                    TestTypeCode.Ege.GetDescription());

                bool manyStates = XtraMessageBox.Show(CurrentView, message, "Подтверждение", MessageBoxButtons.YesNo) ==
                                  System.Windows.Forms.DialogResult.Yes;

                return manyStates;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Picks one of two confirmation texts. If WorkInAllExamsInDate is true for the saved
        /// position, the text covers all exams on the date; otherwise it covers the exams chosen in
        /// the filter. The method returns the view's confirm result.
        /// </summary>
        private bool ConfirmCancelAppointWorkers()
        {
            string message = string.Empty;
            if (WorkerPositionHelper.WorkInAllExamsInDate(_currentWorkerPositionCode))
            {
                message = "Будут сняты назначения работников ППЭ со всех экзаменов, проходящих в выбранную дату. Продолжить?";
            }
            else
            {
                message = "Будут сняты назначения работников ППЭ с экзаменнов, выбранных в фильтре. Продолжить?";
            }
            return View.ShowConfirmMessage(message, "Подтверждение");
        }

        /// <summary>
        /// Handler for the bulk cancel command; it follows the same sequence as
        /// View_OnCancelWorker.
        /// </summary>
        private void View_OnCancelAppointWorkers(Guid[] workers)
        {

            if (!CheckWorkersAppointManyGiaForm(workers, new Guid[0]))
            {
                return;
            }

            if (!ConfirmCancelAppointWorkers())
            {
                return;
            }

            EventHandler threadMethod = (a, p) =>
                {
                    if (View.ExamFilter != null && View.ExamFilter.ExamDate.HasValue)
                    {
                        CreateMethorForCancel().CancelAppointWorkers(workers, _currentWorkerPositionCode);
                    }
                };

            EventHandler sucessMethod = (a, p) =>
                {
                    ServicesPresenter.UIService.RefreshFormsData<IWorkersPPEAppointment>(View);
                    DoSearch(true);
                };

            WaitWindow waitWindow = new WaitWindow();
            waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh, threadMethod);
            waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, sucessMethod);
            ShowDialog(waitWindow);
        }

        /// <summary>
        /// Runs every check on the calling thread before any background work: a filter must exist,
        /// a role must be chosen when the view needs one, and each appointment type has its own
        /// rule.
        /// </summary>
        private void View_OnAppiontment(WorkersAppointmentType appointmentType)
        {
            if (View.ExamFilter == null)
                return;

            if (View.WokerRoleNeed)
            {
                if (View.WorkerRoleCode == null)
                {
                    View.ShowInfoMessage("Невозможно назначить работников, т.к. не выбрана роль");
                    return;
                }
            }
            switch (appointmentType)
            {
                case WorkersAppointmentType.Manual:
                    // Manual appointment needs exactly one station, so selections of zero or of
                    // two or more are both rejected.
                    if (View.StationsSelected.Length != 1)
                    {
                        XtraMessageBox.Show(CurrentView, "Для данного типа назначения необходимо выбрать только одно ППЭ");
                        return;
                    }
                    break;
                case WorkersAppointmentType.Random:
                    // Random distribution is refused for Expert, Secretary and Koordinator. The
                    // warning lists these same three positions by their GetDescription text.
                    if (View.CurrentWorkerPositionCode == WorkerPositionCode.Expert
                        || View.CurrentWorkerPositionCode == WorkerPositionCode.Secretary
                        || View.CurrentWorkerPositionCode == WorkerPositionCode.Koordinator)
                    {
                        XtraMessageBox.Show(CurrentView, "Случайное распределение работников по ППЭ может выполняться только для должностей,\n"
                                                        + string.Format("по которым можно рассчитать требуемое количество работников:\n-  {0},\n",
                                                                        WorkerPositionCode.Expert.GetDescription())
                                                        + string.Format("-  {0},\n", WorkerPositionCode.Koordinator.GetDescription())
                                                        + string.Format("-  {0}.\n", WorkerPositionCode.Secretary.GetDescription())

                                                        + "Выберите другой метод или другую должность.", "Внимание", MessageBoxButtons.OK);
                        return;
                    }
                    break;
                case WorkersAppointmentType.AddAppointment:
                    // AddAppointment is accepted only for the Observer position.
                    if (View.CurrentWorkerPositionCode != WorkerPositionCode.Observer)
                    {
                        XtraMessageBox.Show(CurrentView, "Случайное распределение работников по ППЭ может выполняться только для должности ощественного наблюдателя\nВыберите другой метод или другую должность.", "Внимание", MessageBoxButtons.OK);
                        return;
                    }
                    break;
            }

            var messageStack = new List<string>();

            EventHandler threadMethod = (a, p) =>
                                            {
                                                // Builds the executor that matches the type and
                                                // keeps it in _executor so it can be undone later.
                                                // Random, School, Attach and AnotherExam also get
                                                // View.AppointTypeParameter through SetParameters,
                                                // while Manual and AddAppointment do not.
                                                switch (appointmentType)
                                                {
                                                    case WorkersAppointmentType.Manual:
                                                        _executor = new AppointmentManual(View.ExamFilter.ExamDate.Value, View.ExamFilter.Subjects, View.CurrentWorkerPositionCode.Value, View.ExamFilter.GiaForm);
                                                        break;
                                                    case WorkersAppointmentType.Random:
                                                        _executor = new AppointmentRandom(View.ExamFilter.ExamDate.Value, View.ExamFilter.Subjects, View.CurrentWorkerPositionCode.Value, View.ExamFilter.GiaForm);
                                                        _executor.SetParameters(View.AppointTypeParameter);
                                                        break;
                                                    case WorkersAppointmentType.School:
                                                        _executor = new AppointmentSchool(View.ExamFilter.ExamDate.Value, View.ExamFilter.Subjects, View.CurrentWorkerPositionCode.Value, View.ExamFilter.GiaForm);
                                                        _executor.SetParameters(View.AppointTypeParameter);
                                                        break;
                                                    case WorkersAppointmentType.Attach:
                                                        _executor = new AppointmentAttach(View.ExamFilter.ExamDate.Value, View.ExamFilter.Subjects, View.CurrentWorkerPositionCode.Value, View.ExamFilter.GiaForm);
                                                        _executor.SetParameters(View.AppointTypeParameter);
                                                        break;
                                                    case WorkersAppointmentType.AnotherExam:
                                                        _executor = new AppointmentTemplate(View.ExamFilter.ExamDate.Value, View.ExamFilter.Subjects, View.CurrentWorkerPositionCode.Value, View.ExamFilter.GiaForm);
                                                        _executor.SetParameters(View.AppointTypeParameter);
                                                        break;
                                                    case WorkersAppointmentType.AddAppointment:
                                                        _executor = new AppointmentAdditional(View.ExamFilter.ExamDate.Value, View.ExamFilter.Subjects, View.CurrentWorkerPositionCode.Value, View.ExamFilter.GiaForm);
                                                        break;
                                                }
                                                // Each setter returns the executor so the calls
                                                // chain. Appointment() comes last, after the
                                                // callback, message sink, role, workers, stations
                                                // and school flag are set. OnAfterAppointed lets the
                                                // executor enable or disable the cancel button.
                                                if (_executor != null)
                                                {
                                                    _executor
                                                        .SetAfterAppointedAction(OnAfterAppointed)
                                                        .SetMessageAction(messageStack.Add)
                                                        .SetRole(View.WorkerRoleCode)
                                                        .SetWorkers(View.WorkersSelectedEntity)
                                                        .SetStationsEntity(View.StationsSelectedEntity)
                                                        .SetParticipantSchoolOutcomingNoWorkerJob(View.ParticipantSchoolOutcomingNoWorkerJob)
                                                        .Appointment();
                                                }

                                            };

            // After the Asynh appointment step, other forms of this view type are refreshed and
            // this view reloads its lists.
            EventHandler sucessMethod = (a, p) =>
                                            {
                                                ServicesPresenter.UIService.RefreshFormsData<IWorkersPPEAppointment>(View);
                                                DoSearch(true);
                                            };

            WaitWindow waitWindow = new WaitWindow();
            waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh, threadMethod);
            waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, sucessMethod);
            ShowDialog(waitWindow);

            // Executor messages are shown only after the wait dialog closes, deduplicated and
            // joined by newlines.
            EventHandler messageMethod = (a, p) => { if (messageStack.Count > 0) XtraMessageBox.Show(CurrentView, string.Join("\n", messageStack.Distinct().ToArray()), "Внимание", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk); };

            if (CurrentView.InvokeRequired)
                CurrentView.Invoke(messageMethod);
            else
                messageMethod(this, EventArgs.Empty);
        }

        /// <summary>
        /// The executor may call this from a background thread. In that case BeginInvoke queues the
        /// button change on the UI thread without blocking the caller; on the UI thread the change
        /// is applied directly.
        /// </summary>
        private void OnAfterAppointed(bool state)
        {
            if (CurrentView.InvokeRequired)
            {
                EventHandler change = (a, p) => View.EnabledCancelButton = state;

                CurrentView.BeginInvoke(change);
            }
            else
            {
                View.EnabledCancelButton = state;
            }
        }

        /// <summary>
        /// Checks the filter, then runs a single Synh step. It unlocks the view's controls, reloads
        /// workers and stations, and sets LockExamDate from Locker.IsDateLocked when a date is
        /// chosen.
        /// </summary>
        private void View_OnSearch(bool showMessage)
        {

            if (!CheckValid(showMessage))
                return;
            EventHandler threadMethod = (a, p) =>
                                            {
                                                View.LockControl(false);
                                                DoSearch(showMessage);
                                                if (View.ExamFilter.ExamDate.HasValue)
                                                {
                                                    View.LockExamDate = Locker.IsDateLocked(View.ExamFilter.ExamDate.Value);
                                                }
                                            };

            WaitWindow waitWindow = new WaitWindow();
            waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, threadMethod);
            ShowDialog(waitWindow);
        }

        /// <summary>
        /// Checks, in order, that a filter exists, that at least one exam is selected, that a
        /// position is chosen, and that a role is chosen if the view needs one. It returns false at
        /// the first failure and shows a message only when showMessage is true.
        /// </summary>
        private bool CheckValid(bool showMessage)
        {
            if (View.ExamFilter == null)
                return false;
            if (View.ExamFilter.Exams.Length == 0)
            {
                if (showMessage)
                    XtraMessageBox.Show(CurrentView, "Необходимо выбрать дату планирования", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }
            if (View.CurrentWorkerPositionCode == null)
            {
                if (showMessage)
                    XtraMessageBox.Show(CurrentView, "Необходимо выбрать должность для назначения", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;

            }
            if (View.WokerRoleNeed)
            {
                if (View.WorkerRoleCode == null)
                {
                    if (showMessage)
                        XtraMessageBox.Show(CurrentView, "Необходимо выбрать роль работника для назначения", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Reloads both lists. Workers go through FindWorkers with OnSetWorkers as the callback.
        /// Stations are fetched with FindStationsSync and pushed with OnSetStations, which is also
        /// passed in the params as the view callback.
        /// </summary>
        private void DoSearch(bool showMessage)
        {
            if (!CheckValid(showMessage))
            {
                return;
            }
            if (View.CurrentWorkerPositionCode == null)
            {
                return;
            }
            // Saves the position that the cancel paths will use until the next search.
            _currentWorkerPositionCode = View.CurrentWorkerPositionCode.Value;
            View.SetWaitWorkerMessage();
            // Passes the filter and every display option from the view, such as profiling,
            // needed-only, attached stations, show type, certificate, GVE and specialization, to
            // the worker search.
            SWorkersSeatingAlgorithms.FindWorkers(View.ExamFilter, View.SubjectProfiling, View.ShowOnlyNeedPosition,
                _currentWorkerPositionCode, View.ShowOnlyAttachStation, View.WorkerShowType, View.OnlyWithCertificate, View.OnlyGweWorkers, View.WorkerSpecialization, OnSetWorkers);

            SWorkersSeatingAlgorithms.StationWorkerParams stationParams = new SWorkersSeatingAlgorithms.StationWorkerParams()
            {
                examFilter = View.ExamFilter,
                workerPositionCode = View.CurrentWorkerPositionCode,
                WorkerRoleCode = View.WorkerRoleCode,
                view = OnSetStations
            };
            var stationAppointmentDtoEntities = SWorkersSeatingAlgorithms.FindStationsSync(stationParams, CurrentView);
            OnSetStations(stationAppointmentDtoEntities);
        }

        /// <summary>
        /// Assigns View.Workers on the UI thread through Invoke. It returns early if the parent
        /// form is missing or disposed, so late results from a closed form are dropped. The
        /// assignment only happens when InvokeRequired is true.
        /// </summary>
        private void OnSetWorkers(List<WorkersAppointmentEntity> workersAppointmentEntities)
        {

            EventHandler workersMethod = (a, p) => View.Workers = workersAppointmentEntities;

            if (CurrentView.ParentForm == null || CurrentView.ParentForm.IsDisposed)
                return;

            if (CurrentView.InvokeRequired)
                CurrentView.Invoke(workersMethod);
        }

        /// <summary>
        /// Assigns View.Stations, through Invoke when called off the UI thread and directly
        /// otherwise. It skips the update when there is no parent form or when the control itself
        /// is disposed.
        /// </summary>
        private void OnSetStations(List<StationAppointmentDtoEntity> stationAppointmentDtoEntities)
        {

            EventHandler stationsMethod = (a, p) => View.Stations = stationAppointmentDtoEntities;

            if (CurrentView.ParentForm == null || CurrentView.IsDisposed)
                return;

            if (CurrentView.InvokeRequired)
                CurrentView.Invoke(stationsMethod);
            else
                stationsMethod(this, EventArgs.Empty);
        }
    }
}
