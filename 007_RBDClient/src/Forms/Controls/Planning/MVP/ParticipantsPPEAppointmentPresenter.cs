/*
 * Assigns exam participants to exam points (PPE, stored as stations) through a WinForms view, and
 * cancels such assignments. The constructor wires view events to handlers. Each handler that
 * changes data puts its database work into WaitWindow delegates, registers a Refresh delegate
 * last, shows the window modally and then passes the view to UIService.RefreshFormsData. A single
 * AppointmentFactory lives as long as the presenter, so its cache and last-action list serve both
 * the undo command and the HasAppointCache flag. Refresh rebuilds the PPE list and the participant
 * list from the exam filter, the selected subject and the display options, while MOYO-mode checks
 * can stop PPE cancellation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RBD.Common.EventArgs;
using RBD.Client.Common; 
using RBD.Client.Common.Entity;
using RBD.Client.Common.FilterEntity; 
using RBD.Client.Forms.Controls.Planning.MVP.ParticipantAppointmentProviders;
using RBD.Client.Forms.Controls.Planning.MVP.ParticipantsAppointmentExecutors; 
using RBD.Client.MVP;  
using RBD.Client.Domain.Base;
using RBD.Client.Domain;  
using RBD.Client.Domain.Extensions; 
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using System.Collections;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain.Helpers;
using RBD.Client.Services;
using RBD.Client.Services.LogServices;
using NHibernate.Criterion;
using DevExpress.XtraEditors;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    /// <summary>
    /// Распределение участников на ППЭ
    /// </summary>
    public class ParticipantsPPEAppointmentPresenter : RBD.Client.MVP.Presenter<IParticipantsPPEAppointment, UserControl>
    {
        /// <summary>
        /// Shared executor for every appointment and cancellation. Its PartisipantOnStationList is
        /// what LogCancelLastAction reads and UndoAppontment reverts, and its HasCache value is
        /// copied to the view on each Refresh, so replacing it would lose the undo state.
        /// </summary>
        private readonly AppointmentFactory CurrentExecutor = new AppointmentFactory(); 

        #region constructor
        public ParticipantsPPEAppointmentPresenter(Type form)
          : base(form)
        {
            // Reloads the addon wave list whenever the addon subject changes. Any wave name that
            // parses as a date is rewritten with ToShortDate, so the list shows short dates.
            View.OnAddonSubjectChange += (sender, subjectCode) => 
            {
                var addonSubjectWaves = DatWaves.FindExamDatesEntity(subjectCode.Argument);
                addonSubjectWaves.ForEach(x =>
                    {
                        DateTime data = DateTime.MaxValue;
                        DateTime.TryParse(x.Name, out data);
                        x.Name = data != DateTime.MaxValue ? data.ToShortDate() : x.Name;
                    });
                View.AddonWaveFilter = addonSubjectWaves;
            };
            View.OnCancelLastAction += View_OnCancelLastAction;
            View.OnAppiontment += View_OnAppiontment;
            View.OnCancelAppiontment += View_OnCancelAppiontment;
            View.OnCancelAppiontmentPpe += View_OnCancelAppiontmentPpe;
            View.OnAutomaticAppointment += View_OnAutomaticAppointment;
            View.OnSearch += View_OnSearch;
            View.Disposed += View_Disposed;
            // Subscribes to an application-wide refresh event so that other screens can make this
            // list reload. View_Disposed removes the handler again, so a closed view stops
            // receiving these calls.
            RBD.Client.MVP.ServicesPresenter.UIService.ParticipantsPPEAppointmentRefresh += View_OnSearch;
            // Addon subjects are filled on Load rather than here, because the exam filter's
            // subject-change event is subscribed only once the view has loaded.
            View.Load += View_Load;
        }

        private void View_Load(object sender, EventArgs e)
        {
            FillAddonSubjects(); 

            View.ExamFilter.OnSubjectChange += ExamFilter_OnSubjectChange;
        }

        private void ExamFilter_OnSubjectChange(object sender, EventArgs e)
        {
            FillAddonSubjects(); 
        }

        private void FillAddonSubjects()
        {
            // Without a test type there is nothing to filter by, so the current addon subject list
            // is left unchanged. Subjects flagged IsVoiceQuasi are excluded.
            if (View.ExamFilter.TestType.HasValue)
            {
                TestTypeCode testType = View.ExamFilter.TestType.Value;
                View.AddonSubjectsFilter = DatSubjects.FindNameEntitySpecializationWithoutVoice(testType, x => x.IsVoiceQuasi == false);
            }
        }

        private void View_Disposed(object sender, EventArgs e)
        {
            RBD.Client.MVP.ServicesPresenter.UIService.ParticipantsPPEAppointmentRefresh -= View_OnSearch;
        }
        
        #endregion

        #region Events
        private void View_OnSearch(object sender, EventArgs e)
        {
            // The global refresh event can fire after the hosting form has closed. In that case
            // the method returns before building a WaitWindow on a dead form.
            if (CurrentView.ParentForm == null || CurrentView.ParentForm.IsDisposed)
                return;

            // Search only reloads data, so the wait window gets just the synchronous Refresh step.
            EventHandler RefreshDelegate = (a, b) => { Refresh(); };
            var waitWin = new WaitWindow();
            waitWin.Add(WaitWindow.CallDelegateMethod.Synh, RefreshDelegate);
            waitWin.ShowDialog(CurrentView);
        }

        private void View_OnAutomaticAppointment(object sender, CustomEventArgs<List<PPEAutomaticEntity>> e)
        {
            // An empty selection from the view means there is nothing to distribute, and the
            // handler returns without opening a wait window.
            if (e.Argument.Count == 0)
                return;
            EventHandler AutomaticAppointmentDelegate = (a, b) =>
            {
                // ReplaceAppointment is copied from the view before the executor runs. It is
                // passed to AppointmentFactory together with the automatic settings list.
                var executor = new AppointmentAutomatic(View.ExamFilter.ExamDate, View.SelectedMainSubject.Value, View.ExamFilter.GiaForm)
                { ReplaceAppointment = View.ReplaceAppointment };
                CurrentExecutor.Appiontment(executor, e.Argument);
            };

            // Refresh is registered after the asynchronous appointment step, in synchronous mode.
            EventHandler RefreshDelegate = (a, b) => { Refresh(); };
            var waitWin = new WaitWindow();
            waitWin.Add(WaitWindow.CallDelegateMethod.Asynh, AutomaticAppointmentDelegate);
            waitWin.Add(WaitWindow.CallDelegateMethod.Synh, RefreshDelegate);
            waitWin.ShowDialog(CurrentView); 

            UIService.RefreshFormsData<IParticipantsPPEAppointment>(View);
        }

        private void LogCancelLastAction()
        {
            // When the executor holds no records from the last action, nothing is logged.
            var array = CurrentExecutor.PartisipantOnStationList.ToArray();
            if (!array.Any()) return;

            var partisipantOnStationList = RbdParticipantsExamsOnStation.FindAll(CurrentExecutor.PartisipantOnStationList.ToArray());

            var participantIds = partisipantOnStationList.Select(x => x.ParticipantExam.Participant.Id).ToArray();
            // The exam ID is taken from the first loaded record and is logged for every
            // participant in the batch, so the last action is treated as belonging to one exam.
            var examGlobalId = partisipantOnStationList.First().ExamGlobalID;

            DistributeParticipantLogService.LogMassUnappoint(participantIds, examGlobalId);
        }

        private void View_OnCancelLastAction(object sender, EventArgs e)
        {

            // Logging reads the records named by PartisipantOnStationList, so it is placed before
            // UndoAppontment inside the same delegate.
            EventHandler UndoAppontmentDelegate = (a, b) =>
            {
                LogCancelLastAction();
                CurrentExecutor.UndoAppontment();
            };
            EventHandler RefreshDelegate = (a, b) => { Refresh(); };

            var waitWin = new WaitWindow();
            waitWin.Add(WaitWindow.CallDelegateMethod.Asynh, UndoAppontmentDelegate);
            waitWin.Add(WaitWindow.CallDelegateMethod.Synh, RefreshDelegate);
            waitWin.ShowDialog(CurrentView);

            UIService.RefreshFormsData<IParticipantsPPEAppointment>(View);
        }

        private void View_OnCancelAppiontment(List<ParticipantAppointmentEntity> e)
        {
            // Without a selected main subject no exam global ID can be resolved, so the
            // cancellation is skipped.
            if (!View.SelectedMainSubject.HasValue)
                return;

            int examGlobalId = View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value);
            Guid[] participantIds = e.Select(c => c.ItemId).ToArray();

            // Cancels the main exam first. When the exam is a written-and-voice one-day exam and a
            // voice exam is found, the same participants are also cancelled there. Empty auditory
            // and station links are then removed for the main exam ID only, and the mass
            // unappointment is logged.
            EventHandler UnappointDelegate = (a, b) =>
            {
                CancelAppiontment(participantIds, examGlobalId);

                if (examGlobalId.IsWrittenAndVoiceOneDay())
                {
                    // если экзамен 2 части, то отменить по второй 
                    var mainExam = DatExams.Find(examGlobalId);
                    var voiceExam = mainExam.TryFindVoiceExam();
                    if (voiceExam != null)
                    {
                        CancelAppiontment(participantIds, voiceExam.ExamGlobalID);
                    }
                }

                // отменить все аудитории и станции
                RbdStationExamAuditory.DeleteAllEmptyRelations(examGlobalId);
                RbdStationsExams.DeleteAllEmptyRelations(examGlobalId);

                // лог
                DistributeParticipantLogService.LogMassUnappoint(participantIds, examGlobalId);
            };

            EventHandler RefreshDelegate = (a, b) => { Refresh(); };
            // ClearAppoint runs as a separate asynchronous step after the unappointment and
            // removes auto-appointed station exams that were left with no participants and no
            // workers.
            EventHandler LockWaveDelegate1 = (a, b) => { ClearAppoint(); };

            var waitWin = new WaitWindow();
            waitWin.Add(WaitWindow.CallDelegateMethod.Asynh, UnappointDelegate);
            waitWin.Add(WaitWindow.CallDelegateMethod.Asynh, LockWaveDelegate1);
            waitWin.Add(WaitWindow.CallDelegateMethod.Synh, RefreshDelegate);

            waitWin.ShowDialog(CurrentView);
            // The executor cache is cleared after the dialog closes, so the next appointment does
            // not rely on data from before the cancellation.
            CurrentExecutor.ClearCache(); 

            UIService.RefreshFormsData<IParticipantsPPEAppointment>(View);
        }

        /// <summary>
        /// Отмена распределения участников.
        /// </summary>
        /// <param name="participantIds"></param>
        /// <param name="examGlobalId"></param>
        private static void CancelAppiontment(Guid[] participantIds, int examGlobalId)
        {
            // Finds the participant-exam IDs for the given participants and exam. The projection
            // loads only IDs, not whole entities.
            var detachedCrit = DetachedCriteria.For<RbdParticipantsExams>("this")
                    .Add(Restrictions.In("Participant.Id", participantIds))
                    .Add(Restrictions.Eq("Exam.ExamGlobalID", examGlobalId));

            var projections = new ProjectionQuery<RbdParticipantsExams, Guid>(
                     detachedCrit,
                     Projections.ProjectionList().Add(Projections.Id())
                 );

            var participantExamIds = projections.Execute();

            // The total is kept so the loop can flush the final, partial chunk.
            int partisipantExamIds_Count = participantExamIds.Count;

            var chunk = new HashSet<Guid>();
            int count = 0;

            // Deletes in chunks of 250 IDs. For example, 600 IDs are flushed at counts 250 and
            // 500, and then at 600 because that equals the total, so the last call gets 100 IDs.
            // When no rows match, the loop body never runs and nothing is deleted. In each chunk,
            // seat places are deleted before the on-station rows.
            foreach (var pid in participantExamIds)
            {
                count++;
                chunk.Add(pid);
                if (count % 250 == 0 || count == partisipantExamIds_Count)
                {
                    RbdParticipantsExamPlacesOnStation.DeleteAllByParticipantExams(chunk.ToArray());
                    RbdParticipantsExamsOnStation.DeleteAllByParticipantExams(chunk.ToArray());
                    chunk.Clear();
                }
            }
        }

        /// <summary>
        /// Same flow as View_OnCancelAppiontment, with the chunked delete written inline, except
        /// that it does not cancel the paired voice exam of a one-day written-and-voice exam.
        /// </summary>
        private void View_OnCancelAppiontment_NEW(List<ParticipantAppointmentEntity> e)
        {
            if (!View.SelectedMainSubject.HasValue)
                return;

            int examGlobalId = View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value);
            Guid[] participantIds = e.Select(c => c.ItemId).ToArray();

            // Логика удаления
            EventHandler UnappointDelegate = (a, b) =>
            {
                var detachedCrit = DetachedCriteria.For<RbdParticipantsExams>("this")
                .Add(Restrictions.In("Participant.Id", participantIds))
                .Add(Restrictions.Eq("Exam.ExamGlobalID", examGlobalId));


                var projections = new ProjectionQuery<RbdParticipantsExams, Guid>(
                  detachedCrit,
                  Projections.ProjectionList().Add(Projections.Id())
                 );
                var participantExamIds = projections.Execute();


                int partisipantExamIds_Count = participantExamIds.Count;

                var chunk = new HashSet<Guid>();
                int count = 0;

                foreach (var pid in participantExamIds)
                {
                    count++;
                    chunk.Add(pid);
                    if (count % 250 == 0 || count == partisipantExamIds_Count)
                    {
                        RbdParticipantsExamPlacesOnStation.DeleteAllByParticipantExams(chunk.ToArray());
                        RbdParticipantsExamsOnStation.DeleteAllByParticipantExams(chunk.ToArray());
                        chunk.Clear();
                    }
                }


                // отменить все аудитории и станции
                RbdStationExamAuditory.DeleteAllEmptyRelations(examGlobalId);
                RbdStationsExams.DeleteAllEmptyRelations(examGlobalId);

                // лог
                DistributeParticipantLogService.LogMassUnappoint(participantIds, examGlobalId);
            };

            EventHandler RefreshDelegate = (a, b) => { Refresh(); };
            EventHandler LockWaveDelegate1 = (a, b) => { ClearAppoint(); };

            var waitWin = new WaitWindow();
            waitWin.Add(WaitWindow.CallDelegateMethod.Asynh, UnappointDelegate);
            waitWin.Add(WaitWindow.CallDelegateMethod.Asynh, LockWaveDelegate1);
            waitWin.Add(WaitWindow.CallDelegateMethod.Synh, RefreshDelegate);

            waitWin.ShowDialog(CurrentView);
            CurrentExecutor.ClearCache();

            UIService.RefreshFormsData<IParticipantsPPEAppointment>(View);
        }

        /// <summary>
        /// Runs inside an ActiveRecord TransactionScope so that all deletions happen in one
        /// transaction scope. The query is not limited to the current exam.
        /// </summary>
        private static void ClearAppoint()
        {
            using (var ts = new TransactionScope())
            {
                // The left joins with the "is null" checks keep only station exams that have no
                // participants on the station and no workers assigned, and only those marked
                // IsAutoAppoint.
                var queryStationsExams = new SimpleQuery<RbdStationsExams>(
                    typeof(RbdStationsExams),
                    @"select se from RbdStationsExams se
                                                                left join se.ParticipantsExamsOnStation pes
                                                                left join se.RbdStationWorkersOnExam  w
                                                                where se.IsAutoAppoint = 1 and pes.Id is null and w.Id is null");

                var listStationsExams = queryStationsExams.Execute();

                // Each station exam's auditory collection is emptied before the station exam
                // itself is deleted.
                listStationsExams.Do(x =>
                {
                    if (x.StationExamAuditories != null)
                    {
                        x.StationExamAuditories.Clear();
                    }
                    x.Delete();
                });
            }
        }

        private void View_OnCancelAppiontmentPpe(object sender, CustomEventArgs<List<PPEAppointmentEntity>> e)
        {
            // Only in MOYO mode can this return IDs, namely participants from other governments
            // who sit in the chosen PPEs. OK continues the operation and Cancel aborts it. A null
            // result skips the prompt.
            var foreignParticipants = GetPPEForeignParticipants(e.Argument);
            if (foreignParticipants != null)
            {
                if (XtraMessageBox.Show(
                    CurrentView,
                    string.Format(
                    "В выбранных ППЭ {0} участник(а/ов) распределены из других МСУ. Отмена распределения таких участников не может быть выполнена.\n\n" +
                    "Нажмите \"OK\", чтобы отменить распределения участников только из своего МСУ. Нажмите \"Отмена\", чтобы не выполнять операцию отмены распределения.",
                    foreignParticipants.Length),
                    "Внимание",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Unlike the participant check, this one has no way to proceed: if any chosen PPE
            // belongs to another government, a message is shown and the handler returns.
            var otherPPEStations = GetOtherPPE(e.Argument);
            if (otherPPEStations != null)
            {
                XtraMessageBox.Show(
                    CurrentView,
                    string.Format(
                    @"Из выбранных ППЭ {0}из других МСУ. Отмена распределения не может быть выполнена.",
                    otherPPEStations.Length),
                    "Внимание",
                    MessageBoxButtons.OK);
                return;
            }

            // Station IDs are captured before the delegate is built, so the asynchronous step
            // works on this selection.
            var stationIds = e.Argument.Select(x => x.StationID).ToArray();

            // Cancels the PPEs for the main exam and, for a written-and-voice one-day exam, for
            // its voice exam too. Empty auditory and station links are then removed for the main
            // exam, and the executor cache is cleared inside the same step.
            EventHandler UnappointPPEDelegate = (a, b) =>
            {
                var examGlobalId = View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value);
                CurrentExecutor.AppiontmentCancelPPE(stationIds, examGlobalId);

                if (examGlobalId.IsWrittenAndVoiceOneDay())
                {
                    // если экзамен 2 части, то отменить по второй 
                    var mainExam = DatExams.Find(examGlobalId);
                    var voiceExam = mainExam.TryFindVoiceExam();
                    if (voiceExam != null)
                    {
                        CurrentExecutor.AppiontmentCancelPPE(stationIds, voiceExam.ExamGlobalID);
                    }
                }

                // отменить все аудитории и станции
                RbdStationExamAuditory.DeleteAllEmptyRelations(View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value));
                RbdStationsExams.DeleteAllEmptyRelations(View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value));
                CurrentExecutor.ClearCache();
            };
            EventHandler RefreshDelegate = (a, b) => { Refresh(); };
            EventHandler LockWaveDelegate = (a, b) => { ClearAppoint(); };
            var waitWin = new WaitWindow();
            waitWin.Add(WaitWindow.CallDelegateMethod.Asynh, UnappointPPEDelegate);
            waitWin.Add(WaitWindow.CallDelegateMethod.Asynh, LockWaveDelegate);
            waitWin.Add(WaitWindow.CallDelegateMethod.Synh, RefreshDelegate);
            waitWin.ShowDialog(CurrentView);

            UIService.RefreshFormsData<IParticipantsPPEAppointment>(View);
        }

        /// <summary>
        /// Appointment needs both a main subject and an exam date. Without either, the handler does
        /// nothing.
        /// </summary>
        private void View_OnAppiontment(object sender, CustomEventArgs<PartisipantPPEEntity> e)
        {
            if (View.SelectedMainSubject.HasValue)
            {
                if (View.ExamFilter.ExamDate.HasValue)
                {
                    List<Guid> participantIds = e.Argument.Partisipants
                        .Select(x => x.ItemId)
                        .ToList();

                    int subjectCode = View.SelectedMainSubject.Value;
                    // Participants flagged by Locker.IsParticipantInvalidResult for this subject
                    // are removed from the batch and named in a warning. For example, with 5
                    // selected and 2 flagged, the warning lists 2 names and 3 are appointed. If
                    // all 5 are flagged, the warning is shown and the method returns.
                    Guid[] lockedParticipantIds = participantIds.Where(x => Locker.IsParticipantInvalidResult(x, subjectCode)).ToArray();

                    if (lockedParticipantIds.Any())
                    {
                        participantIds = participantIds.Except(lockedParticipantIds).ToList();

                        var lockedParticipantUsers = RbdParticipants.FindAll(lockedParticipantIds);
                        string[] lockedUserNames = lockedParticipantUsers
                            .Select(x => x.Fio.ToString())
                            .ToArray();

                        View.ShowWarningMessage(string.Format("Будут исключены участники, удаленные без права пересдачи:\n{0}\nВыполнение операции доступно только через карточку участника",
                            string.Join(", ", lockedUserNames)));

                        if (!participantIds.Any()) return;
                    }

                    // The lambda captures participantIds after filtering, so flagged participants
                    // are never passed to the executor.
                    EventHandler AppiontDelegate = (a, b) =>
                    {
                        var executor = new AppointmentStandart(View.ExamFilter.ExamDate.Value, View.SelectedMainSubject.Value, View.ExamFilter.GiaForm); 
                        Guid stationId = e.Argument.PPE.StationID;

                        CurrentExecutor.Appiontment(executor, participantIds.ToArray(), stationId);
                        // лог
                        var  resultExamGlobalId= executor.Exam.ExamGlobalID;
                        DistributeParticipantLogService.LogMassAppoint(stationId, participantIds.ToArray(), resultExamGlobalId);
                    };

                    EventHandler RefreshDelegate = (a, b) => { Refresh(); };

                    var waitWin = new WaitWindow();
                    waitWin.Add(WaitWindow.CallDelegateMethod.Asynh, AppiontDelegate);
                    waitWin.Add(WaitWindow.CallDelegateMethod.Synh, RefreshDelegate);
                    waitWin.ShowDialog(CurrentView);

                    UIService.RefreshFormsData<IParticipantsPPEAppointment>(View);
                }
            }
        }
        #endregion

        #region Refresh

        /// <summary>
        /// Проверка возможности распределить участников ППЭ, если ППЭ из другого МСУ,это будут удаленные участники.
        /// </summary>
        /// <param name="ppe"></param>
        /// <returns></returns>
        private Guid[] GetPPEForeignParticipants(IEnumerable<PPEAppointmentEntity> ppe)
        {
            // Outside MOYO mode there is no foreign check, and null is returned.
            if (ServicesPresenter.Key.IsMoyo)
            {
                int examGlobalId = View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value);
                Guid mouId = ServicesPresenter.Key.MOYOId;

                // Onother MOU participants
                DetachedCriteria partCriteria = DetachedCriteria.For<RbdParticipants>("this")
                    .Add(Restrictions.Eq("DeleteType", DeleteType.None))
                    .CreateCriteria("SchoolRegistration")
                        .Add(Restrictions.Not(Restrictions.Eq("Government.Id", mouId)))
                        .GetCriteriaByAlias("this")
                        .CreateCriteria("ParticipantsExams")
                        .Add(Restrictions.Eq("Exam.ExamGlobalID", examGlobalId))
                        .CreateCriteria("ParticipantsExamsOnStation")
                        .CreateCriteria("StationExam")
                        .Add(Restrictions.In("Station.Id", ppe.Select(x => x.StationID).ToArray()));
                
                var partProjections = new ProjectionQuery<RbdParticipants, Guid>(partCriteria, Projections.ProjectionList()
                    .Add(Projections.Id()));

                var participantIds = partProjections.Execute();

                // The joins can yield one participant several times, so the IDs are made distinct.
                // An empty result returns null rather than an empty array, because callers test
                // for null.
                return participantIds.Count == 0 ? null : participantIds.Distinct().ToArray();
            }

            return null;
        }

        /// <summary>
        /// Получение списка чужих ППЭ
        /// </summary>
        /// <param name="ppe"></param>
        /// <returns></returns>
        private Guid[] GetOtherPPE(IEnumerable<PPEAppointmentEntity> ppe)
        {
            if (ServicesPresenter.Key.IsMoyo)
            {
                // Selects the chosen stations whose government is not the current MOYO.
                DetachedCriteria stationCriteria = DetachedCriteria.For<RbdStations>("this")
                        .Add(Restrictions.Not(Restrictions.Eq("Government.Id", ServicesPresenter.Key.MOYOId)))
                        .Add(Restrictions.In(Projections.Id(), ppe.Select(x => x.StationID).ToArray()));

                var stationProjections = new ProjectionQuery<RbdStations, Guid>(stationCriteria, Projections.ProjectionList()
                    .Add(Projections.Id()));

                var stationIds = stationProjections.Execute();

                // Returns null when every chosen station belongs to the current MOYO, otherwise
                // the distinct foreign station IDs.
                return stationIds.Count == 0 ? null : stationIds.Distinct().ToArray();
            }

            return null;
        }

        private void Refresh()
        {
            // Both lists depend on the selected subject and the exam filter. If either is missing,
            // the view is left as it is.
            if (View.SelectedMainSubject.HasValue && View.ExamFilter != null)
            {
                if (View.ExamFilter.ExamDate.HasValue)
                {
                    // When not in Valnoren mode, an addon wave always locks the exam date.
                    // Otherwise the lock comes from Locker.IsDateLocked for the selected date.
                    if (!ServicesPresenter.Key.IsValnoren && View.ExamFilter.IsAddonWave)
                    {
                        View.LockExamDate = true;
                    }
                    else
                        View.LockExamDate = Locker.IsDateLocked(View.ExamFilter.ExamDate.Value);
                }

                FillPPEList();
                FillParticipantList();
                // Lets the view enable or disable actions that depend on the executor having
                // cached appointment data.
                View.HasAppointCache = CurrentExecutor.HasCache; 
            }
        }

        /// <summary>
        /// Заполнение списка пунктов проведения
        /// </summary>
        private void FillPPEList()
        {
            // Only lab exams of subject code 4 restrict the PPE list to stations with
            // laboratories, and the same flag drives the lab-equipment button.
            bool isLaboratoryExam = View.ExamFilter.Exams.NeedLaboratories() && View.SelectedMainSubject == 4; // физика

            var filter = new PPEAppointmentFilterEntity
            {
                IsSpecialPlaces = View.PPELimit,
                ShowType = View.PPEParametrShow,
                SubjectCode = View.SelectedMainSubject,
                ExamDate = View.ExamFilter.ExamDate.ToExamDateString(),
                GovernmentsList = View.AddonPPEGovernments,
                AreasList = View.AddonPPEAreas,
                OnlyLab = isLaboratoryExam,
                GiaForm = View.ExamFilter.GiaForm,
                // Чтение
                VerbalExamsList = DatExams
                    .FindAll(x => x.SubjectCode.IsVoice)
                    .Select(x => x.ExamGlobalID)
                    .ToArray(),
                ExamFormatCode = View.SelectedExamFormat
            };

            View.SetLabOnly(isLaboratoryExam); //показать/скрыть кнопка лабораторное оборудование 

            var ppes = RbdStations.FindByAppiontmentFilter(filter);
            // Stations that are already locked stay locked. The others are locked when
            // Locker.IsPPEInSeat reports them for this date and test type. Without a test type, no
            // extra lock is applied.
            foreach(var ppe in ppes.Where(ppe => !ppe.IsStationLocked))
            {
                if (View.ExamFilter.TestType.HasValue)
                {
                    ppe.IsStationLocked = Locker.IsPPEInSeat(
                        ppe.StationID,
                        View.ExamFilter.ExamDate,
                        (TestTypeCode)View.ExamFilter.TestType.Value);
                }
            }

            // The result is wrapped in RbdBinding before it is given to the view.
            View.PPEList = new RbdBinding<PPEAppointmentEntity>(ppes);
        }

        /// <summary>
        /// Заполнение списка участников
        /// </summary>
        private void FillParticipantList()
        {
            var filter = new PartisipantAppointmentFilterEntity()
            {
                SubjectCode = View.SelectedMainSubject,
                MainFilter = View.ExamFilter,
                PartisipantLimit = View.ParticipantLimit,
                OnlyGiaAllowed = View.OnlyGiaAllowed,
                OnlyNotDistributed = View.ParticipantParametrShow != 0,
                ExamFormatCode = View.SelectedExamFormat
            };

            FindByAppiontmentFilter(filter);
        }

        private void FindByAppiontmentFilter(PartisipantAppointmentFilterEntity filter)
        {
            var participansEntityList = new List<ParticipantAppointmentEntity>();

            // The factory picks a provider from the filter, and that provider both loads the rows
            // and, for the lingvo case, recounts the total.
            ParticipantAppointmentProvider provider = new ParticipantAppointmentProviderFactory().Create(filter);
            participansEntityList.AddRange(provider.GetData(filter));

            // Builds one summary row per school and exam. ParcipantTotal counts its participants,
            // and ParcipantAppiontment counts those with a StationCode. For example, 30 rows with
            // 12 station codes give 30 and 12.
            var schoolList = participansEntityList
                .GroupBy(x => new { SchoolId = x.ParentItem, x.SchoolCode, x.SchoolName, x.ExamGlobalID })
                .Select(x => new ParticipantAppointmentEntity()
                {
                    ItemType = ParticipantAppointmentTypeOrder.School,
                    ItemId = x.Key.SchoolId,
                    ItemStr = SchoolHelper.GetSchoolName(x.Key.SchoolId),
                    Name = x.Key.SchoolCode.ToString(),
                    ParcipantTotal = x.Count(),
                    ExamGlobalID = x.Key.ExamGlobalID,
                    ParcipantAppiontment = x.Count(y => y.StationCode.HasValue)
                })
                .ToArray();

            // Class summaries group by class within the school. ItemId and ParentItem both hold
            // the school ID, so a class row is tied to its school, and PClass tells classes apart.
            var classList = participansEntityList
                .GroupBy(x => new { SchoolId = x.ParentItem, x.PClass, x.SchoolCode, x.SchoolName, x.ExamGlobalID })
                .Select(x => new ParticipantAppointmentEntity()
                {
                    ItemType = ParticipantAppointmentTypeOrder.Class,
                    ParentItem = x.Key.SchoolId,
                    ItemId = x.Key.SchoolId,
                    Name = x.Key.PClass,
                    ParcipantTotal = x.Count(),
                    ParcipantAppiontment = x.Count(y => y.StationCode.HasValue),
                    PClass = x.Key.PClass
                })
                .ToArray();

            // The total is computed before the summary rows are appended, so school and class rows
            // are never counted as participants.
            if (!filter.OnlyNotDistributed)
            {
                View.ParticipantTotal = participansEntityList.Count;
            }
            else
            {
                if (provider is ILingvoGia9ParticipantAppointmentProvider)
                {// лингвистов получаем без учета лимита по субъекту
                    // Resets OnlyNotDistributed on this local filter so that the lingvo provider
                    // returns all participants, and their count becomes the total.
                    filter.OnlyNotDistributed = false;
                    View.ParticipantTotal = provider.GetData(filter).Count();
                }
                else
                {
                    // For other providers, the total comes from a separate count by exam filter,
                    // participant limit and subject, not from the filtered rows.
                    View.ParticipantTotal = RbdParticipants.GetParticipantTotal(View.ExamFilter,
                                                                                      View.ParticipantLimit,
                                                                                      View.SelectedMainSubject.Value);
                }
            }

            // Participant, school and class rows go to the view as one flat list, told apart by
            // ItemType.
            participansEntityList.AddRange(schoolList);
            participansEntityList.AddRange(classList);
            View.ParticipantList = participansEntityList;
        }
        #endregion 
    }
}
