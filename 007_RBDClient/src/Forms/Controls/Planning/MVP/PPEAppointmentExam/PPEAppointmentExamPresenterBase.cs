/*
 * Drives the screen that assigns exam stations to exams: it handles the view's events, reloads the
 * station list through the subclass's FillData and CalculateTotals, and writes the user's
 * assignment changes to the database. Searches and external refresh requests both run DoSearch
 * inside a WaitWindow and then update the view's date lock from Locker. Applying changes, or
 * editing technologies for EGE exams, can pass through StationAppointConfirmDialog, which copies
 * the technology choices back onto the view's entities before SaveStationsAndReload runs. That
 * method writes changes in one ActiveRecord transaction, skips stations blocked by conflicting
 * workers, then refreshes the forms and searches again. The refresh subscription made in the
 * constructor is removed when the view is disposed.
 */
using RBD.Client.Services.Lockers;
namespace RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentExam
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using RBD.Client.Common.Attributes;
    using RBD.Client.Common.Entity;
    using RBD.Client.Domain;
    using RBD.Client.Domain.Base;
    using RBD.Client.Domain.Stations;
    using RBD.Client.Forms.Controls.ControlCommon;
    using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;
    using RBD.Client.MVP;
    using RBD.Client.Services;

    using RBD.Common.Enums;
    using RBD.Common.EventArgs;
    using RBD.Common.Extensions;

    /// <summary>
    /// The PPEAppointmentExam presenter base.
    /// </summary>
    /// <typeparam name="T1">
    /// </typeparam>
    public abstract class PPEAppointmentExamPresenterBase<T1> : Presenter<IPPEAppointmentExam, UserControlBase>
        where T1 : IPlanningParamControl
    {
        /// <summary>
        /// The subscription to UIService.PPEAppointmentExamRefresh is paired with View_Disposed;
        /// without that unsubscription the service would keep calling into a presenter whose view
        /// is gone.
        /// </summary>
        public PPEAppointmentExamPresenterBase(Type form) : base(form)
        {
            View.OnSearchClick += View_OnSearch;
            View.OnApplyExamsClick += View_OnApplyExamsClick;
            View.OnOpenTechnologyDialog += View_OnOpenTechnologyDialog;
            ((IView)View).Disposed += View_Disposed;
            // The same T1 is the type that AdditionalParameters later casts View.AdditionalParams
            // to.
            View.SetupParametersControl<T1>();

            ServicesPresenter.UIService.PPEAppointmentExamRefresh += UIService_PPEAppointmentExamRefresh;
        }

        /// <summary>
        /// Picks stations that have at least one EGE exam with NotChooseTechnology set. The second
        /// EGE filter runs after conversion, so non-EGE entries of those stations are dropped from
        /// the dialog.
        /// </summary>
        private void View_OnOpenTechnologyDialog(object sender, EventArgs e)
        {
            var exams = View.Stations
                .Where(x => x.AppointmentExam.Where(y => y.TestTypeCode == TestTypeCode.Ege).Any(y => y.NotChooseTechnology))
                .ToStationExamAppointEntity()
                    .Where(x => x.TestTypeCode == TestTypeCode.Ege)
                    .ToArray();

            var appointDialog = new StationAppointConfirmDialog { DataSource = exams };
            appointDialog.SetupForm(View.ExamFilter.IsVerbalExam);
            var dialogResult = appointDialog.ShowDialog();
            // Cancel discards every edit made in the dialog and nothing is saved.
            if (dialogResult == DialogResult.Cancel) return;

            // Each dialog row is matched back by StationID and SubjectCode; First throws if no
            // station or subject matches, so rows must come from View.Stations.
            foreach (var exam in appointDialog.DataSource)
            {
                var examEntity =
                    View.Stations.First(x => x.StationID == exam.StationId).AppointmentExam.First(
                        x => x.SubjectCode == exam.SubjectCode);

                examEntity.StandardTechnology = exam.StandardTechnology;
                examEntity.PrintEvvetia = exam.PrintEvvetia;
                examEntity.ScanInStation = exam.ScanInStation;
            }

            // Only stations with at least one exam reporting HasChange are passed on for saving.
            SaveStationsAndReload(View.Stations.Where(x => x.AppointmentExam.Any(y => y.HasChange)).ToList());
        }

        /// <summary>
        /// The cast goes through object because a direct conversion to the generic T1 does not
        /// compile; it throws InvalidCastException if AdditionalParams is not a T1.
        /// </summary>
        protected T1 AdditionalParameters
        {
            get
            {
                return (T1)(object)View.AdditionalParams;
            }
        }

        private void View_Disposed(object sender, EventArgs e)
        {
            ServicesPresenter.UIService.PPEAppointmentExamRefresh -= UIService_PPEAppointmentExamRefresh;
        }

        /// <summary>
        /// Does nothing until a filter exists. The search runs with showMessage false, so an empty
        /// exam list returns quietly instead of prompting for a date.
        /// </summary>
        private void UIService_PPEAppointmentExamRefresh(object sender, EventArgs e)
        {
            if (View.ExamFilter == null) return;

            EventHandler worker = (a, b) =>
                {
                    DoSearch(false);
                    if (View.ExamFilter.ExamDate != null)
                    {
                        View.LockExamDate = Locker.IsDateLocked(View.ExamFilter.ExamDate.Value);
                    }
                };
            var window = new WaitWindow();
            window.Add(WaitWindow.CallDelegateMethod.Synh, worker);

            ShowDialog(window);
        }

        /// <summary>
        /// The confirmation dialog appears only when there are changed exams, the filter is EGE and
        /// IsDistribGia9 is off; otherwise the list goes straight to saving.
        /// </summary>
        private void View_OnApplyExamsClick(object sender, CustomEventArgs<List<StationAppointmentEntity>> e)
        {
            var modifiedExams = e.Argument.ToStationExamAppointEntity().Where(x => x.HasChange).ToArray();

            if (modifiedExams.Any() && View.ExamFilter.TestType == TestTypeCode.Ege && !ServicesPresenter.ConfigService.IsDistribGia9)
            {
                var appointDialog = new StationAppointConfirmDialog { DataSource = modifiedExams };
                appointDialog.SetupForm(View.ExamFilter.IsVerbalExam);
                var dialogResult = appointDialog.ShowDialog();
                if (dialogResult == DialogResult.Cancel) return;

                foreach (var exam in appointDialog.DataSource)
                {
                    var examEntity =
                    e.Argument.First(x => x.StationID == exam.StationId).AppointmentExam.First(
                        x => x.SubjectCode == exam.SubjectCode);

                    examEntity.StandardTechnology = exam.StandardTechnology;
                    examEntity.PrintEvvetia = exam.PrintEvvetia;
                    examEntity.ScanInStation = exam.ScanInStation;
                }
            }

            // The whole list is passed, including unchanged stations; the save loop itself acts
            // only on exams with HasChange.
            SaveStationsAndReload(e.Argument);
        }

        /// <summary>
        /// errorMessage is filled by the worker and read only after ShowDialog returns, so the
        /// collected conflicts are shown once the wait window has closed.
        /// </summary>
        private void SaveStationsAndReload(IList<StationAppointmentEntity> stations)
        {
            var errorMessage = new List<string>();

            EventHandler worker = (a, b) =>
                {
                    // The assignments are written in one transaction (outside one the session keeps them unwritten).
                    using (new Castle.ActiveRecord.TransactionScope())
                    foreach (var appoint in stations)
                    {
                        // The worker conflict check applies only to newly chosen EGE exams;
                        // removals and other test types skip it.
                        var addAppointments = appoint.AppointmentExam
                            .Where(x => x.HasChange && x.Choose && x.TestTypeCode == TestTypeCode.Ege)
                            .ToList();

                        if (addAppointments.Count > 0)
                        {
                            var addSubjectsIds = addAppointments.Select(x => x.SubjectCode);
                            // The date comes from the first added exam alone, and existing
                            // assignments of this station on that date are the ones checked.
                            var date = DatExams.Find(addAppointments.FirstOrDefault().ExamGlobalId).ExamDate;

                            var existingStations =
                                RbdStationsExams.FindAllByStationAndDate(appoint.StationID, date)
                                .SelectMany(x => x.RbdStationWorkersOnExam)
                                .ToList();

                            // A conflict is a worker with position code 3 already on this station
                            // that day whose subject specializations intersect the added subjects.
                            // For example, added subjects {2, 7} and a worker with subject 7 give
                            // a conflict.
                            if (existingStations.Any())
                            {
                                var existingWorkersDirectors =
                                    existingStations.Where(x => x.WorkerPosition.SWorkerPositionCode == 3).ToList();
                                var existingWorkers = existingWorkersDirectors.Select(x => x.StationWorker).Distinct()
                                    .Where(
                                        x =>
                                        x.StationWorkersSubjects.Select(y => y.Subject.SubjectCode).Intersect(
                                            addSubjectsIds).Any()).ToList();

                                if (existingWorkers.Any())
                                {
                                    var data = existingWorkers.Select(x => x.Fio.ToString()).ToArray();
                                    errorMessage.Add(
                                        string.Format(
                                            "Невозможно назначить ППЭ №{0} на выбранные экзамены, \nтак как есть Организатор{1} вне аудитории с совпадающей специализацией:\n{2}",
                                            appoint.StationCode,
                                            existingWorkers.Count > 1 ? "ы" : string.Empty,
                                            string.Join("\n", data)));
                                    // continue skips the whole station, so none of its changes are
                                    // written, including removals and non-EGE changes.
                                    continue;
                                }
                            }
                        }

                        // An unchosen exam deletes its existing record unless HasLocks is set. A
                        // chosen exam is created or updated through SaveStationExam.
                        foreach (var exam in appoint.AppointmentExam.Where(x => x.HasChange))
                        {
                            RbdStationsExams station;
                            if (!exam.Choose)
                            {
                                station = RbdStationsExams.Find(appoint.StationID, exam.ExamGlobalId);
                                if (station != null && !exam.HasLocks)
                                {
                                    // Auditoriums and properties are cleared before the record
                                    // itself is deleted.
                                    if (station.StationExamAuditories != null)
                                    {
                                        station.StationExamAuditories.Clear();
                                    }

                                    if (station.Properties != null)
                                    {
                                        station.Properties.Clear();
                                    }

                                    // In the IsUltimateGia9 mode SmartDelete is used instead of
                                    // Delete.
                                    if (Modules.IsUltimateGia9) station.SmartDelete(); else station.Delete();
                                }
                            }
                            else
                            {
                                SaveStationExam(appoint, exam);
                                station = RbdStationsExams.Find(appoint.StationID, exam.ExamGlobalId);
                            }

                            // Runs once for every changed exam of the station, so one station can
                            // trigger several removal attempts.
                            if (Modules.IsUltimateGia9)
                            {
                                RemoveAuditoriumBunches(appoint);
                            }
                        }
                    }
                };
            // Runs after the worker: it refreshes the other forms and searches again with
            // showMessage true.
            EventHandler progress = (a, b) =>
                {
                    ServicesPresenter.UIService.RefreshFormsData(View);
                    DoSearch(true);
                };
            var window = new WaitWindow();
            window.Add(WaitWindow.CallDelegateMethod.Asynh, worker);
            window.Add(WaitWindow.CallDelegateMethod.Synh, progress);
            ShowDialog(window);

            // Conflicts of all stations are joined into a single message.
            if (errorMessage.Any()) CurrentView.ShowInfoMessage(string.Join("\n", errorMessage.ToArray()) + "\n\nДля назначения ППЭ необходимо убрать с назначения указанных Работников ППЭ.");
        }

        /// <summary>
        /// Removes the station's auditorium bunches for the filter date only when the feature is
        /// enabled, the form is written and none of the station's chosen exams is in the
        /// written-and-voice same-day set. A null ExamDate becomes default(DateTime) through
        /// GetValueOrDefault.
        /// </summary>
        private void RemoveAuditoriumBunches(StationAppointmentEntity appoint)
        {
            if (OrlExamsExtensions.IsEnabled)
            {
                if (View.ExamFilter.GiaForm == GiaForm.Written)
                {
                    var stationId = appoint.StationID;
                    var date = View.ExamFilter.ExamDate.GetValueOrDefault().ToExamDateString();
                    var onDayExamIds = OrlExamsExtensions.GetWrittenAndVoiceOneDayExamIds();
                    if (!appoint.AppointmentExam.Where(x => x.Choose).Any(x => onDayExamIds.Contains(x.ExamGlobalId)))
                    {
                        RbdAuditoriumBunchRepo.RemoveAuditoriumBunches(stationId, date);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the station-exam record through RbdStations.AddExam when none exists, otherwise
        /// updates its place count. For EGE exams it then copies the three technology flags.
        /// </summary>
        private void SaveStationExam(StationAppointmentEntity appointmentEntity, StationAppointmentExam appointmentExam)
        {
            var station = RbdStationsExams.Find(appointmentEntity.StationID, appointmentExam.ExamGlobalId);
            var exam = DatExams.Find(appointmentExam.ExamGlobalId);
            if (station == null)
            {
                var stationActiveRecord = RbdStations.Find(appointmentEntity.StationID);
                station = stationActiveRecord.AddExam(exam, appointmentExam.Places);
            }
            else
            {
                station.PlacesCount = appointmentExam.Places;
                station.Save();
            }

            if (DatExams.Find(appointmentExam.ExamGlobalId).TestTypeCode == (int)TestTypeCode.Ege)
            {
                station.PrintEvvetiaTechnology = appointmentExam.PrintEvvetia;
                station.ScanInPpeTechnology = appointmentExam.ScanInStation;
                station.StandardTechnology = appointmentExam.StandardTechnology;
                station.Save();
            }

            // A mixed-language exam also creates or updates a partner record for the same station
            // with the same places and flags.
            if (appointmentExam.IsMixedLingvo)
            {
                // The partner is the exam on the same date and with the same test type whose
                // subject code is this exam's code plus 20; for example, subject 9 pairs with 29.
                var mixedExam =
                    DatExams.FindAll(x => x.ExamDate == exam.ExamDate)
                            .Where(x => x.SubjectCode.SubjectCode == exam.SubjectCode.SubjectCode + 20)
                            .FirstOrDefault(x => x.TestTypeCode == exam.TestTypeCode);

                // Without a partner, IsMixedLingvo is not set on this station either.
                if (mixedExam != null)
                {
                    station.IsMixedLingvo = true;
                    station.Save();
                    var mixedStation = RbdStationsExams.Find(appointmentEntity.StationID, mixedExam.ExamGlobalID);
                    if (mixedStation == null)
                    {
                        var stationActiveRecord = RbdStations.Find(appointmentEntity.StationID);
                        mixedStation = stationActiveRecord.AddExam(mixedExam, appointmentExam.Places);
                    }

                    mixedStation.PlacesCount = appointmentExam.Places;
                    mixedStation.IsMixedLingvo = true;
                    mixedStation.Save();
                    if (DatExams.Find(mixedExam.ExamGlobalID).TestTypeCode == (int)TestTypeCode.Ege)
                    {
                        mixedStation.PrintEvvetiaTechnology = appointmentExam.PrintEvvetia;
                        mixedStation.ScanInPpeTechnology = appointmentExam.ScanInStation;
                        mixedStation.StandardTechnology = appointmentExam.StandardTechnology;
                        mixedStation.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without a filter. With an empty exam list it optionally warns and stops
        /// before FillData. Totals are computed only when a date is chosen.
        /// </summary>
        private void DoSearch(bool showMessage)
        {
            if (View.ExamFilter == null) return;

            if (View.ExamFilter.Exams.Length == 0)
            {
                if (showMessage)
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        CurrentView,
                        "Необходимо выбрать дату планирования",
                        "Внимание",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                return;
            }

            Action<List<StationAppointmentEntity>> setStations = (result) =>
                {
                    // BeginInvoke queues the assignment on the control's thread instead of running
                    // it inline, and it is skipped once the view is disposed.
                    EventHandler worker = (a, b) => View.Stations = result;

                    if (!CurrentView.IsDisposed)
                        CurrentView.BeginInvoke(worker);
                };

            FillData(setStations);

            if (View.ExamFilter.ExamDate != null)
            {
                CalculateTotals();
            }
        }

        /// <summary>
        /// Same flow as the external refresh, except that the search may warn about a missing
        /// planning date.
        /// </summary>
        private void View_OnSearch(object sender, EventArgs e)
        {
            if (View.ExamFilter == null) return;

            EventHandler worker = (a, b) =>
                {
                    DoSearch(true);

                    if (View.ExamFilter.ExamDate != null)
                    {
                        View.LockExamDate = Locker.IsDateLocked(View.ExamFilter.ExamDate.Value);
                    }
                };
            var window = new WaitWindow();
            window.Add(WaitWindow.CallDelegateMethod.Synh, worker);

            ShowDialog(window);
        }

        /// <summary>
        /// DoSearch passes a callback here; the list handed to it becomes View.Stations.
        /// </summary>
        protected abstract void FillData(Action<List<StationAppointmentEntity>> stationAction);

        /// <summary>
        /// Called by DoSearch only when the filter has an exam date.
        /// </summary>
        protected abstract void CalculateTotals();
    }
}
