/*
 * Drives the automatic seating screen. The constructor subscribes to view events and to the UI
 * service refresh. Each handler reads the view's exam filter and selected stations, calls seating
 * services or query objects, and writes the results back to the view. A list refresh resets the
 * two shared result stores: _seatResult for written exams and _seatVoiceReports for verbal and
 * combined forms. The trial, apply and cancel handlers then fill or prune these stores before
 * report display reads them. The filter's GiaForm chooses which seating engine and which parameter
 * interface each path uses. Apply and cancel clear the Locker afterwards, and cancellation runs
 * its queries inside one TransactionScope.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common;
using RBD.Client.Components;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.Common.Exceptions;
using RBD.Client.Domain;
using RBD.Client.Domain.Logging;
using RBD.Client.Domain.Participants;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.SeatingQueries;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain.Stations.StationEntityActions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Reporting;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Client.Services.LogServices;
using RBD.Client.Services.SeatingServices;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;
using StationEntity = RBD.Client.Domain.Queryes.Entities.StationEntity;
using RBD.Client.Services.Lockers;
using TELBETEC;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    /// <summary>
    /// Presenter binding an IAutomaticSeating view to the seating services. Its handlers run on
    /// view events, and one also runs on the UI service's AutomaticSeatingRefresh event.
    /// </summary>
    public class AutomaticSeatingPresenter : Presenter<IAutomaticSeating, UserControlBase>
    {
        /// <summary>
        /// Result of the last written-form trial or real seating. It starts as an empty report, so
        /// it is non-null before any seating has run, and View_ShowAppointment resets it to empty.
        /// </summary>
        SeatingReport _seatResult;

        /// <summary>
        /// Отчеты по ППЭ для экзаменов уст. формы
        /// </summary>
        Dictionary<Guid, VoiceSeatingStationResults> _seatVoiceReports;         
        #region Constructor

        /// <summary>
        /// Creates the empty written report and subscribes the view handlers.
        /// AutomaticSeatingRefresh reuses View_ShowAppointment, so an outside refresh rebuilds the
        /// list and drops cached results just as the view's own ShowAppointment does.
        /// _seatVoiceReports is created only in View_ShowAppointment, so the handlers that index it
        /// rely on that refresh having run first.
        /// </summary>
        public AutomaticSeatingPresenter(Type form) : base(form)
        {
            _seatResult = new SeatingReport(new StationEntitySeating[0], new ParticipantEntitySeating[0]);
            View.ShowAppointment += View_ShowAppointment;
            View.CancelErrorSeating += View_CancelErrorSeating;
            View.TrySeating += View_TrySeating;
            View.ApplySeating += View_ApplySeating;
            View.CancelSeating += View_CancelSeating;                   
            View.OnShowReport += View_OnShowReport;
            View.OnShowUnappointParticipants += View_OnShowUnappointParticipants;
            View.OnExecuteManualSeating += View_OnExecuteManualSeating;
            ServicesPresenter.UIService.AutomaticSeatingRefresh += View_ShowAppointment;
            View.OnShowSeatLog += ViewOnShowSeatLog;
        }

        #endregion

        #region Event Handlers
        
        /// <summary>
        /// Opens manual seating only when the view has a selected row; with nothing selected the
        /// event is ignored.
        /// </summary>
        void View_OnExecuteManualSeating(object sender, EventArgs e)
        {
            if (View.SelectedItem != null)
            {
                ExecuteManualSeating(View.SelectedItem);
            }

        }

        /// <summary>
        /// Shows the unseated-participants dialog for the selected station. After the dialog, it
        /// copies the dialog's counts of participants without a decision and with negative
        /// decisions back onto the row and repaints the grid. View_ApplySeating later reads
        /// NotRespectfulParticipantWithoutDecision to leave stations out, so this updated figure
        /// decides whether the station can be seated.
        /// </summary>
        void View_OnShowUnappointParticipants(object sender, EventArgs e)
        {
            AutomaticAppointmentEntity entity = View.SelectedItem;
          
            if (entity != null)
            {
                string examDate = View.ExamFilter.ExamDate.ToExamDateString();
                bool isVerbem = View.ExamFilter.IsVerbalExam;

                // When the filter has no test type, Ege is used, here and in every other place
                // that reads TestType.
                TestTypeCode testType = View.ExamFilter.TestType ?? TestTypeCode.Ege;

                // ExamIdsSelector turns the date string, verbal flag and test type into the exam
                // id set the dialog works on; ExecuteManualSeating builds the same set the same
                // way.
                var ids = new ExamIdsSelector(examDate, isVerbem, testType).GetIds();

                // The last argument is IsComplete when it has a value, otherwise IsAppoint ||
                // IsObsoleteAppoint, because ?? binds more loosely than ||. For example,
                // IsComplete null with IsAppoint false and IsObsoleteAppoint true passes true.
                UnseatedParticipantsPresenter presenter =
                    new UnseatedParticipantsPresenter(typeof (UnseatedParticipantsDialog), ids, entity.StationId, isVerbem, entity.IsComplete ?? entity.IsAppoint || entity.IsObsoleteAppoint);

                presenter.ShowForm(CurrentView);

                entity.NotRespectfulParticipantWithoutDecision = presenter.NotRespectfulWithoutDecision;
                entity.NegativeDesionCount = presenter.NegativeDesionCount;

                View.RefreshGridData();
            } 
        }

        /// <summary>
        /// Builds a verbal-exam report for one station from seating already stored, not from a
        /// seating run. It loads the per-auditorium seat rows and the preparation-auditorium links
        /// for the filter's exams, then folds them into totals. The report is always marked
        /// successful, with no deficit places and no missing worker positions. ApplySeatingVerbal
        /// uses it for successful stations, and View_OnShowReport uses it on a cache miss.
        /// </summary>
        private VoiceSeatingStationResults GetReport(Guid stationId)
        {

            SeatReportVoiceEntity[] items = new SeatReportVoiceQuery(View.ExamFilter.GetExamGlobalIds(), stationId).Execute();
            VoicePreparationAuditoriumEntity[] idToAuditorium = new VoicePreparationAuditoriumQuery(View.ExamFilter.GetExamGlobalIds(), stationId).Execute();
            // items can hold several rows for one auditorium, each with its own ExamGlobalId, so
            // the auditorium ids are de-duplicated before per-auditorium values are taken.
            Guid[] auditoriumIds = items.Select(x => x.AuditoriumId).Distinct().ToArray();

           // WorkerCount is taken from each auditorium's first row and summed over auditoriums,
           // not over rows: two rows of 3 workers for one auditorium count 3.
           // ParticipantSeatedCount sums only voice participants, so rows with voice 10 and
           // preparation 5 give 10 here. Enumerable.Max throws on an empty sequence, so this needs
           // at least one seat row for the station.
           VoiceSeatingStationResults report = new VoiceSeatingStationResults
           {
               DeficitPlaces = new List<DeficitPlaces>(),
               MissingWorkerPositions = new WorkerPositionCode[0],
               IsSuccessful = true,
               WorkerRemarks = new MessageList(),
               StationId = stationId,
               StationName = string.Empty,
               WorkersInAuditoriumCount = auditoriumIds.Sum(id => items.First(x => x.AuditoriumId == id).WorkerCount),
               
               ParticipantSeatedCount = items.Sum(x => x.ParticipantVoiceCount),
               AuditoryItems = new List<AuditoriumAppoinEntity>(),

               VoiceAuditoriums = idToAuditorium.ToVoiceAuditoriumCollection(),
               AuthorizedGekCount = items.Max(x => x.AuthorizedGekCount)
           };

            // The three follow-up queries take the same exam ids and a one-element station array.
            // They fill the admission and decision lists that ShowGridResultSeat adds to the
            // seated count.
            report.ParticipantWithoutGiaAllowed = new ParticipantsWithoutGiaAllowed(View.ExamFilter.GetExamGlobalIds(), new[] { stationId }).Execute();
            report.ParticipantWithNegativeDesion = new ParticipantsWithNegativeDecisions(View.ExamFilter.GetExamGlobalIds(), new[] { stationId }).Execute();
            report.WorkersSpecializationWarnings = new GetStationWorkerPositionWithSpecQuery(View.ExamFilter.GetExamGlobalIds(), new[] { stationId }).Execute().ToList();

            // Adds one entry per distinct auditorium. Name, type and worker count come from its
            // first row. Participant count sums voice and preparation participants over all its
            // rows, and ExamGlobalIds gathers each row's exam. For example, rows (voice 8, prep 4)
            // and (voice 2, prep 0) give ParticipantCount 14 and two exam ids. Preparation codes
            // are looked up in VoiceAuditoriums by the auditorium code.
            report.AuditoryItems.AddRange(auditoriumIds.Select(id =>
                                                     new AuditoriumAppoinEntity
                                                     {
                                                         AuditoriumId = id,
                                                         AuditoryName =
                                                             items.First(
                                                                 x => x.AuditoriumId == id).AuditoriumCode,
                                                         AuditoryType = items.First(x => x.AuditoriumId == id).AuditoriumType,
                                                         ParticipantCount = items.Where(x => x.AuditoriumId == id).Sum(
                                                             x => x.ParticipantVoiceCount + x.ParticipantPreparationCount),
                                                         WorkerCount = items.First(x => x.AuditoriumId == id).WorkerCount,
                                                         ExamGlobalIds = items.Where(x => x.AuditoriumId == id).Select(x => x.ExamGlobalId).ToArray(),
                                                         PreparationAuditoriumCodes = report.VoiceAuditoriums.GetPreparationCodes(items.First(x => x.AuditoriumId == id).AuditoriumCode)
                                                     }));
            return report;
        }

        /// <summary>
        /// For verbal exams, shows the per-station cached report and builds it from stored data on
        /// the first request. Otherwise it passes the whole _seatResult, with the station, date and
        /// test type, to the report presenter.
        /// </summary>
        void View_OnShowReport(Guid stationId)
        {
            if (View.ExamFilter.IsVerbalExam)
            {
                // An entry cached by ShowGridResultSeat or by an earlier call is reused.
                // View_CancelSeating removes entries, so a cancelled station is rebuilt here from
                // stored data.
                if (!_seatVoiceReports.ContainsKey(stationId))
                {
                    _seatVoiceReports[stationId] = GetReport(stationId);
                }
                var voiceSeatingStationResults = _seatVoiceReports[stationId];
                AutomaticSeatingReportPresenter presente = new AutomaticSeatingReportPresenter(typeof(AutomaticSeatingReportControl));
                presente.ShowForm(CurrentView, voiceSeatingStationResults);
            }
            else
            {
                AutomaticSeatingReportPresenter presente = new AutomaticSeatingReportPresenter(typeof(AutomaticSeatingReportControl));
                // _seatResult is the last written trial or run, or the empty report set by the
                // latest refresh.
                presente.ShowForm(CurrentView, _seatResult, stationId, View.ExamFilter.ExamDate, View.ExamFilter.TestType ?? TestTypeCode.Ege);
            }


        }

        /// <summary>
        /// Writes every seating log entity, oldest first, to an XML file in a fixed folder, then
        /// tells the user the path. The file name is the current local time to the second, so two
        /// calls in the same second produce the same name.
        /// </summary>
        void ViewOnShowSeatLog(object sender, EventArgs e)
        {

            List<SeatingLogEntity> items = SeatingLogService.GetLogEntities().OrderBy(x => x.CreateDate)
                .ToList();
            ClientSerializer serializer = new ClientSerializer();
            string fileName = string.Format("c:\\log\\{0}.xml", DateTime.Now.ToString("yyyyMMddHHmmss"));
            serializer.Serialize(fileName, items, false);
            View.ShowInfoMessage(String.Format("Лог сохранен: {0}", fileName));
        }

        /// <summary>
        /// Отмена рассадки в ППЭ, где случился сбой
        /// </summary>
        /// <param name="stationIds"></param>
        void View_CancelErrorSeating(Guid[] stationIds)
        {
            // An empty station array does nothing, and nothing runs without a filter and an exam
            // date either.
            if(stationIds.Length == 0) return;
            if (View.ExamFilter != null && View.ExamFilter.ExamDate.HasValue)
            {
                int[] examGlobalIds = View.ExamFilter.GetExamGlobalIds();
                // The cancel queries in CancelSeat share one transaction scope. Passing false for
                // isManual matches what View_CancelSeating passes for a non-manual cancellation.
                using (new TransactionScope())
                {
                    CancelSeat(stationIds, examGlobalIds, false);
                }

                // Locks are cleared only after the scope has been disposed.
                Locker.Clear();
            }
        }

        /// <summary>
        /// Detaches Seat_Message from Seat.Message when the presenter is finalized.
        /// ApplySeatingStandard also removes it after each run.
        /// </summary>
        ~AutomaticSeatingPresenter()
        {
            Seat.Message -= Seat_Message;
        }

        /// <summary>
        /// Receives progress text while ApplySeatingStandard runs the seat through
        /// WaitWindow.ExecuteAsync. It posts the text with BeginInvoke so ShowInfoMessage runs on
        /// the control's thread, and drops it once the view is disposed.
        /// </summary>
        void Seat_Message(string obj)
        {
            EventHandler handler = (a, b) => View.ShowInfoMessage(obj);

            if (!CurrentView.IsDisposed)
                CurrentView.BeginInvoke(handler);
        }

        /// <summary>
        /// Reloads the station grid, then replaces both result stores with empty ones, so reports
        /// after a refresh come from stored data. It then passes Locker's lock state for the chosen
        /// date to the view. ExecuteManualSeating calls this handler directly after a manual
        /// change.
        /// </summary>
        void View_ShowAppointment(object sender, EventArgs e)
        {
            BuidList();

            _seatResult =  new SeatingReport(new StationEntitySeating[0], new ParticipantEntitySeating[0]);
            _seatVoiceReports = new Dictionary<Guid, VoiceSeatingStationResults>();
            
            if (View.ExamFilter != null && View.ExamFilter.ExamDate.HasValue)
            {
                View.LockExamDate = Locker.IsDateLocked(View.ExamFilter.ExamDate.Value);
            }
        }

        /// <summary>
        /// Обновление гриды списка ППЭ
        /// </summary>
        void BuidList()
        {
             // Loads the station list inside a wait window, then fills the parameter panel that
             // matches GiaForm with totals summed over the loaded rows. For example, two stations
             // with 3 and 0 participants without a decision set NotHaveDecision to 3. A GiaForm
             // value outside the three cases loads the list but sets no panel totals.
             if (View.ExamFilter != null && View.ExamFilter.ExamDate.HasValue)
             {
                 EventHandler handler = delegate
                 {
                     // The grid is filled first because the sums below read
                     // View.AppointmentEntities.
                     View.AppointmentEntities = RbdStations.AutomaticAppointmentList(View.ExamFilter,
                                                                                     View.ShowWithUnappointedOnly);
                     View.SetupVisibilityControls();
                     switch (View.ExamFilter.GiaForm)
                     {
                         case GiaForm.Written:
                             ISeatParameters seatParameters = View.GetParameters<ISeatParameters>();
                             // Only the written form also counts participants not appointed to any
                             // place, using a separate query on the filter.
                             seatParameters.NotAppointed = RbdParticipantsExamPlacesOnStation.NotAppointed(View.ExamFilter);
                             seatParameters.NotHaveGiaAllowed = View.AppointmentEntities.Sum(x => x.ParticipantNotHaveGiaAllowed);
                             seatParameters.NotHaveDecision = View.AppointmentEntities.Sum(x => x.NotRespectfulParticipantWithoutDecision);
                             // The option to use auditoriums not assigned to the exam is offered
                             // only for the Ege test type.
                             seatParameters.SetUseNotAppointedAuditoryVisible(
                                 View.ExamFilter.TestType != null && View.ExamFilter.TestType == TestTypeCode.Ege);
                             break;
                         case GiaForm.Verbal:
                             // The verbal and combined panels get only the decision and admission
                             // totals.
                             View.GetParameters<IVoiceSeatParameters>().NotHaveDecision = View.AppointmentEntities.Sum(x => x.NotRespectfulParticipantWithoutDecision);
                             View.GetParameters<IVoiceSeatParameters>().NotHaveGiaAllowed = View.AppointmentEntities.Sum(x => x.ParticipantNotHaveGiaAllowed);
                             break;
                         case GiaForm.StandardAndVoice:
                             View.GetParameters<IStandardAndVoiceControlSeatParameters>().NotHaveDecision = View.AppointmentEntities.Sum(x => x.NotRespectfulParticipantWithoutDecision);
                             View.GetParameters<IStandardAndVoiceControlSeatParameters>().NotHaveGiaAllowed = View.AppointmentEntities.Sum(x => x.ParticipantNotHaveGiaAllowed);
                             break;
                     }
                 };

                 WaitWindow shower = new WaitWindow();
                 // The loading delegate is handed to WaitWindow and shown through ShowDialog, so a
                 // wait window stays up while the list loads.
                 shower.Add(WaitWindow.CallDelegateMethod.Synh, handler);

                 ShowDialog(shower);
             }
        }
        /// <summary>
        /// Undoes seating for the given stations and exams by running cancel queries in a fixed
        /// order. The order is: worker seats, participant seats, verbal participant seats for
        /// verbal exams, and auto-appointed auditoriums and bunches for the combined form. Then
        /// come the auditorium appointments flagged IsAutoAppoint, and last the reset of the
        /// auditorium limit potential. isManual reaches only the participant queries. Callers open
        /// a TransactionScope around it, and it reads View.ExamFilter, so the filter must be set.
        /// </summary>
        void CancelSeat(Guid[] stationIds, int[] examGlobalIds, bool isManual)
        {
            new CancelSeatWorkersQuery
            {
                StationIds = stationIds,
                ExamGlobalIds = examGlobalIds,
            }.ExecuteNonQuery();

            new CancelParticipantSeatQuery
            {
                StationIds = stationIds,
                ExamGlobalIds = examGlobalIds,
                IsManual = isManual
            }.ExecuteNonQuery();



            // IsVerbalExam and GiaForm are tested separately, so one filter can trigger both extra
            // steps when both conditions hold.
            if (View.ExamFilter.IsVerbalExam)
            {
                new CancelParticipantSeatVoiceQuery
                {
                    StationIds = stationIds,
                    ExamGlobalIds = examGlobalIds,
                    IsManual = isManual
                }.ExecuteNonQuery();
            }

            if (View.ExamFilter.GiaForm == GiaForm.StandardAndVoice)
            {
                new CancelAutoAppointAuditoriumsAndBunchesQuery
                {
                    StationIds = stationIds,
                    ExamGlobalIds = examGlobalIds,
                }.ExecuteNonQuery();
            }

            new CancelAppointAuditoriumsQuery
            {
                StationIds = stationIds,
                ExamGlobalIds = examGlobalIds,
                IsAutoAppoint = true
            }.ExecuteNonQuery();

            // The last step resets the limit potential of those stations' auditoriums for those
            // exams to undefined.
            new AuditoriumsSetUndefinedLimitPotencialQuery
            {
                StationIds = stationIds,
                ExamGlobalIds = examGlobalIds
            }.ExecuteNonQuery();
        }

        /// <summary>
        /// Cancels seating for every selected station. A manual cancellation is refused when any
        /// selected station already has automatic seating. Otherwise the user confirms if station
        /// reports were already generated. The cancel queries, cache pruning and log entry then run
        /// in one TransactionScope, before locks are cleared and the list reloads. The forms
        /// refresh at the end runs even when no date is set.
        /// </summary>
        void View_CancelSeating(bool isManual)
        {
            if (View.SelectedAppointmentEntities.Count == 0)
                return;

            // For example, two selected stations where one has IsAppoint true, with isManual true,
            // show the warning and cancel nothing.
            if (View.SelectedAppointmentEntities.Any(x => x.IsAppoint) && isManual)
            {
                View.ShowWarningMessage(
                    "Выполнить отмену ручной рассадки невозможно, т.к. была проведена автоматическая рассадка\n\r" +
                    "Отмените рассадку для выбранного ППЭ и попробуйте снова.");
            }
            else
            {
                if (View.ExamFilter != null && View.ExamFilter.ExamDate.HasValue)
                {
                    using (TransactionScope ts = new TransactionScope())
                    {
                        Guid[] stationIds = View.SelectedAppointmentEntities.Select(x => x.StationId).ToArray();

                        int[] examGlobalIds = View.ExamFilter.GetExamGlobalIds();

                        string examDate = View.ExamFilter.ExamDate.ToExamDateString();

                        // Finds which selected stations already have generated reports for this
                        // date, so their codes can be named in the confirmation.
                        Guid[] withReportStationIds =
                            new StationWithGenerateReportQuery(stationIds, examDate).Execute();


                        if (withReportStationIds.Any())
                        {
                            // Codes are zero-padded to four digits, so station code 57 is listed
                            // as 0057.
                            string[] stationCodes = View.SelectedAppointmentEntities.Where(x => withReportStationIds.Contains(x.StationId)).Select(
                                x => x.StationCode.ToString("0000")).ToArray();

                            string message =
                                String.Format(
                                    "Внимание! Для рассадки уже сформирована отчетность ППЭ. При отмене рассадки отчетность " +
                                    "станет неактуальной для ППЭ {0}\nПродолжить?", String.Join(", ", stationCodes));

                            // Declining returns from inside the using block. The scope is disposed
                            // with no cancel query run, and neither the locks nor the list nor the
                            // other forms are touched.
                            if (!View.ShowConfirmMessage(message, "Внимание!")) return;
                        }
                        CancelSeat(stationIds, examGlobalIds, isManual);

                        // For verbal exams, removes the cancelled stations' cached reports so
                        // View_OnShowReport rebuilds them, and clears the rows' prepared-report
                        // flag.
                        if (View.ExamFilter.IsVerbalExam)
                        {
                            foreach (var item in View.SelectedAppointmentEntities)
                            {
                                if (_seatVoiceReports.ContainsKey(item.StationId))
                                {
                                    _seatVoiceReports.Remove(item.StationId);
                                }
                                item.IsReportPrepared = false;
                            }
                        }
                        string date = View.ExamFilter.ExamDate.Value.ToExamDateString();
                        // The cancellation is logged with the station ids and the date string
                        // inside the same scope as the queries.
                        SeatingLogService.SeatingCancel(stationIds, date);
                    }

                    Locker.Clear();
                    BuidList();
                }
                ServicesPresenter.UIService.RefreshFormsData<IAutomaticSeating>(View);
            }
        }

        /// <summary>
        /// Запуск рассадки для устных форм
        /// </summary>
        /// <param name="stationIds">id выбранных ППЭ</param>
        /// <returns>Данные для формирования отчетов о подготовке</returns>
        IList<VoiceSeatingStationResults> ApplySeatingVerbal(Guid[] stationIds)
        {
            // When UseNotAppointedAuditory is set, verbal seating stops with
            // NotSupportedException. View_ApplySeating's catch turns that into an error message.
            if (View.GetParameters<IVoiceSeatParameters>().UseNotAppointedAuditory)
            {
                throw new NotSupportedException("Требуется реализация доназначения аудиторий");
            }

            int[] examGlobalIds = View.ExamFilter.GetExamGlobalIds();
            VoiceSeatService seat = new VoiceSeatService(examGlobalIds);
            IVoiceSeatParameters param = View.GetParameters<IVoiceSeatParameters>();

            List<VoiceSeatingStationResults> reports = seat.ExecuteSeat(stationIds, param).ToList();

            // Successful stations have their service report replaced by one rebuilt from stored
            // data through GetReport, while failed stations keep the service report. The list then
            // holds failures first and successes after. For example, results A ok, B failed, C ok
            // come back as B, A, C.
            Guid[] successfulyStationIds =
                reports.Where(x => x.IsSuccessful).Select(x => x.StationId).ToArray();

            IList<VoiceSeatingStationResults> mew = successfulyStationIds.Select(x => GetReport(x)).ToList();
            reports = reports.Where(x => !x.IsSuccessful).ToList();
            reports.AddRange(mew);

            return reports;
        }

        /// <summary>
        /// Запуск рассадки для обычных форм и УГ
        /// </summary>
        /// <param name="stationIds">id выбранных ППЭ</param>
        /// <returns>Данные для формирования отчетов о подготовке</returns>
        IList<VoiceSeatingStationResults> ApplySeatingStandardAndVerbal(Guid[] stationIds)
        {
            // Combined-form seating runs the manager over the passed stations with the filter's
            // exams. The auto-appoint option comes from the combined parameter panel. The
            // manager's reports are returned as they are, not rebuilt from stored data.
            int[] examGlobalIds = View.ExamFilter.GetExamGlobalIds();            

            StandardAndVoiceSeatManager stationSeatManager = new StandardAndVoiceSeatManager(stationIds);

            StandardAndVoiceSeatParameters stationsParameters =
                new StandardAndVoiceSeatParameters
                {
                    ExamGlobalIds = examGlobalIds,
                    AutoAppointAuditoriums =
                        View.GetParameters<IStandardAndVoiceControlSeatParameters>().
                             UseNotAppointedAuditory
                };

            return stationSeatManager.Execute(stationsParameters).ToList();

        }

        /// <summary>
        /// Dispatches real seating by GiaForm. The written branch does not use the stations
        /// argument: ConstructParametersSeating takes every selected station, and the branch then
        /// shows _seatResult. The verbal and combined branches seat only the passed stations, show
        /// their reports with isTrial false and then a summary message. Any other GiaForm value
        /// does nothing.
        /// </summary>
        void ApplySeating(Guid[] stations)        
        {
            
            switch (View.ExamFilter.GiaForm)
            {
                case GiaForm.Written:
                    ApplySeatingStandard();
                    View.ShowGridResultSeat(_seatResult, View.SelectedAppointmentEntities.ToArray());
                    break;
                case GiaForm.Verbal:
                    var seatReportses = ApplySeatingVerbal(stations);
                    ShowGridResultSeat(seatReportses, false);
                    ShowInfoMessage(seatReportses);
                    break;
                case GiaForm.StandardAndVoice:
                    var reports = ApplySeatingStandardAndVerbal(stations);
                    ShowGridResultSeat(reports, false);
                    ShowInfoMessage(reports);
                    break;
            }

        }

        /// <summary>
        /// If every station succeeded, including when the list is empty, a success note appears
        /// only when the seating control report module is off; with it on, View_ApplySeating shows
        /// that report instead. Any failure gives a warning.
        /// </summary>
        private void ShowInfoMessage(IEnumerable<VoiceSeatingStationResults> stationReports)
        {
            if (stationReports.All(x => x.IsSuccessful))
            {
                if (!Modules.IsSeatingControlReport)
                {
                    View.ShowInfoMessage("Рассадка выполнена. Подробная информация в отчете.");
                }
            }
            else
            {
                View.ShowWarningMessage("В некоторых ППЭ рассадка завершилась некорректно");
            }
        }

        /// <summary>
        /// Вывести результаты расадки на форму.
        /// </summary>
        /// <param name="stationReports"></param>
        /// <param name="isTrial">Только тестирование</param>
        void ShowGridResultSeat(IList<VoiceSeatingStationResults> stationReports, bool isTrial)
        {
            // Caches each report by station, overwriting an earlier one, and updates the matching
            // selected row; reports for stations not among the selected rows are cached but change
            // no row. The row's IsComplete mirrors success even in a trial. Counts change only on
            // a successful real run.
            foreach (VoiceSeatingStationResults stationReport in stationReports)
            {

                _seatVoiceReports[stationReport.StationId] = stationReport;
                AutomaticAppointmentEntity entity = View.SelectedAppointmentEntities.FirstOrDefault(x => x.StationId == stationReport.StationId);

                if (entity != null)
                {
                    entity.IsReportPrepared = true;
                    entity.IsComplete = stationReport.IsSuccessful;
                    if (stationReport.IsSuccessful && !isTrial)
                    {
                        // For example, 40 seated, 2 without admission and 1 with a negative
                        // decision give ParticipantsAppointed 43 and ParticipantsSeated 40.
                        entity.ParticipantsAppointed = stationReport.ParticipantSeatedCount +
                                                       stationReport.ParticipantWithoutGiaAllowed.Count +
                                                       stationReport.ParticipantWithNegativeDesion.Count;
                        entity.ParticipantsSeated = stationReport.ParticipantSeatedCount;
                        entity.WorkerAppointCount = stationReport.WorkersInAuditoriumCount;
                    }
                }
            }
            View.RefreshGridData();
        }

        /// <summary>
        /// Checks the selection and parameters, seats the eligible stations, then refreshes state.
        /// After a run without exceptions, it clears locks and, for non-verbal exams, loads
        /// per-station unseated counts. It then clears the session, refreshes forms and may show
        /// the control seating report.
        /// </summary>
        void View_ApplySeating(object sender, EventArgs e)
        {
            if (View.SelectedAppointmentEntities.Count == 0)
            {
                View.ShowInfoMessage("Не выбран ППЭ для проведения рассадки.", "Внимание");
            }
            else if (View.SelectedAppointmentEntities.Any(x => x.IsAppoint))
            {
                View.ShowInfoMessage("Рассадка в одном из выбранных ППЭ уже выполнена.\n" +
                                     "Для повторной рассадки необходимо отменить уже существующую.", "Внимание");
            }
            else if (View.ExamFilter != null && !View.ExamFilter.IsVerbalExam &&
                     !View.GetParameters<ISeatParameters>().AuditoriumFillOrder.HasValue)
            {
                View.ShowInfoMessage("Выберите порядок заполнения аудиторий", "Внимание");
            }
            else
            {
                // A missing date or filter stops here with a message: later steps that read
                // ExamDate rely on a date being set.
                if (View.ExamFilter == null || !View.ExamFilter.ExamDate.HasValue)
                {
                    View.ShowInfoMessage("Дата не выбрана", "Внимание");
                    return;
                }

                // Stations with participants lacking a decision are only listed here; the filter
                // below is what leaves them out.
                if (View.SelectedAppointmentEntities.Any(x => x.NotRespectfulParticipantWithoutDecision > 0))
                {
                    var warningMessage = string.Format("В некоторых ППЭ есть участники, по которым не принято решение.\nДля рассадки необходимо ввести данные о допуске участника на экзамен.\n\n{0}",
                        string.Join("\n", View.SelectedAppointmentEntities
                        .Where(x => x.NotRespectfulParticipantWithoutDecision > 0)
                        .Select(x => "ППЭ № " + x.StationCode + " " + x.StationName)
                        .ToArray())
                        );
                    View.ShowInfoMessage(warningMessage, "Внимание");
                }

                // For example, A (not seated, 0 without decision), B (IsObsoleteAppoint) and C (2
                // without decision) give just A.
                Guid[] stations = View.SelectedAppointmentEntities
                    .Where(x => !x.IsAppoint && !x.IsObsoleteAppoint)
                    .Where(x => x.NotRespectfulParticipantWithoutDecision == 0)
                    .Select(x => x.StationId)
                    .ToArray();

                // Reached when no station passes both filters, whether because of prior seating or
                // missing decisions.
                if (!stations.Any())
                {
                    View.ShowErrorMessage("Во всех выбранных ППЭ уже проведена рассадка");
                    return;
                }

                // An exception from any seating path, including NotSupportedException from verbal
                // seating, is shown with all its nested messages from GetAllMessasges. It ends the
                // handler before locks are cleared.
                try
                {
                    ApplySeating(stations);
                }
                catch (Exception seatException)
                {
                    View.ShowErrorMessage(String.Format("При выполнении рассадки возникла ошибка:\n{0}", String.Join("\n", seatException.GetAllMessasges())));
                    return;
                }
                Locker.Clear();

                if (!View.ExamFilter.IsVerbalExam)
                {
                    // Запрашиваем список нерассаженных участников по ППЭ

                    EventHandler shower =
                        delegate
                        {
                            // Each tuple pairs a station id with two counts for the not-appointed
                            // grid, loaded while a wait window is shown.
                            IList<RBD.Client.Common.Entity.Tuple<Guid, int, int>> ds = RbdStations.AutomaticUnAppointed(View.ExamFilter);
                            View.GridResultSeatNotAppointed(ds);
                        };

                    WaitWindow.ExecuteSync(CurrentView, shower);
                }

                // Clearing the persistence session drops entities loaded before seating, so the
                // forms refresh that follows reads the new seating state.
                ServicesPresenter.SessionFactory.Session.Clear();
                ServicesPresenter.SessionFactory.Session.Clear();
                ServicesPresenter.UIService.RefreshFormsData<IAutomaticSeating>(View);
                Locker.ParticipantSeatingClear();
                // The control report appears only with the module enabled and at least one chosen
                // row whose IsComplete is true; a null IsComplete counts as false.
                if (Modules.IsSeatingControlReport && View.AppointmentEntities.Where(x => x.Choose).Any(x => x.IsComplete ?? false))
                {
                    using (new WaitCursor())
                    {
                        GenerateAndSaveSeatingReport();
                    }
                }

            }
        }

        /// <summary>
        /// Builds and shows the control seating report for chosen, completed stations. Per-subject
        /// query rows are grouped by station and government, and their counts are summed. Seating
        /// options in force become text lines for the written and verbal forms. Other forms, and
        /// forms with no option set, show a single dash.
        /// </summary>
        private void GenerateAndSaveSeatingReport()
        {
            // This query takes the base exam ids from GetExamBaseGlobalIds, unlike the seating
            // paths, which use GetExamGlobalIds.
            SeatingControlReportItem[] items = new SeatingControlReportQuery()
                {
                    ExamGlobalIds = View.ExamFilter.GetExamBaseGlobalIds(),
                    StationIds = View.AppointmentEntities.Where(x => x.Choose).Where(x => x.IsComplete ?? false).Select(x => x.StationId).ToArray()
                }.Execute();
            List<string> paramNames = new List<string>();

            string minimalParticipant = "-";
            string auditoriumFillMethodName = "-";
            switch (View.ExamFilter.GiaForm)
            {
                case GiaForm.Written:
                    ISeatParameters seatParam = View.GetParameters<ISeatParameters>();
                    // Minimal participants and fill order are filled only for the written form; a
                    // null fill order leaves a dash.
                    minimalParticipant = seatParam.MinimalParticipant.ToString();
                    if (seatParam.AuditoriumFillOrder != null)
                        auditoriumFillMethodName = seatParam.AuditoriumFillOrder.Value.GetDescription();
                    if(seatParam.AllowOrdinarParticipantsInSpecialAuditoriums)
                        paramNames.Add("- Разрешить рассадку «обычных» участников в специальные аудитории");
                    if (seatParam.SpecialParticipantsInSpecialAuditoriumsStrictly)
                        paramNames.Add("- Участников с признаком спец. рассадки рассаживать только в специальные аудитории");
                    if (seatParam.MinComplect)
                        paramNames.Add("- Минимизировать использование индивидуальных комплектов");
                    if (seatParam.UseNotAppointedAuditory)
                        paramNames.Add("- Использовать для рассадки аудитории, не назначенные на экзамен");

                    break;
                case GiaForm.Verbal:
                    IVoiceSeatParameters voiceSeatParam = View.GetParameters<IVoiceSeatParameters>();
                    if (voiceSeatParam.UseNotAppointedAuditory)
                        paramNames.Add("- Использовать для рассадки аудитории, не назначенные на экзамен ");
                    if (voiceSeatParam.IgnoreLimitPotentialPreparation)
                        paramNames.Add("- Не учитывать признак спец. рассадки при рассадке в аудитории подготовки");
                    break;
            }

            // An empty options list becomes one dash, so the report always has at least one option
            // line.
            if (!paramNames.Any()) paramNames.Add("-");

            // WaveName below comes from the first exam found, and Enumerable.First throws if none
            // is found.
            DatExams[] exams = DatExams.FindAll(View.ExamFilter.Exams);

            // For a grouped station, rows for subject 02 with DistributedTotal 5 and subject 01
            // with 0 give a SubjectNames holding only the subject 02 entry, and DistributedTotal
            // 5. The exam date is formatted as day.month.year.
            ControlSeating arg = new ControlSeating
                                {
                                    AuditoriumFillMethodName = auditoriumFillMethodName,
                                    ExamFormName = View.ExamFilter.GiaForm.GetDescription(),
                                    MinParticipants = minimalParticipant,
                                    TestTypeName = (View.ExamFilter.TestType ?? TestTypeCode.Ege).GetDescription(),
                                    WaveName = exams.First().WaveObjectCode.WaveName,
                                    ParamNames = paramNames.ToArray(),
                                    ExamDate = String.Format("{0:dd.MM.yyyy}", View.ExamFilter.ExamDate),
                                    TestTypeCode = View.ExamFilter.TestType ?? TestTypeCode.Ege,
                                    ExamForm = View.ExamFilter.GiaForm,
                                    Stations = items.GroupBy(x => new { x.StationId, x.StationCode, x.StationName, x.GovernmentCode, x.GovernmentName}).Select(x => new StationSeatingItem
                                        {
                                            StationCode = x.Key.StationCode, 
                                            StationName = x.Key.StationName,
                                            GovernmentCode = x.Key.GovernmentCode, 
                                            GovernmentName = x.Key.GovernmentName,
                                            SubjectNames =
                                                String.Join(@", ", x.Where(y => y.DistributedTotal > 0).OrderBy(
                                                    s => s.SubjectCode).Select(s => String.Format("{0} - {1}", s.SubjectCode, s.SubjectName)).ToArray()),
                                            DistributedTotal = x.Sum(s => s.DistributedTotal), 
                                            DistributedLimit = x.Sum(s => s.DistributedLimit),
                                            SeatedAuto = x.Sum(s => s.SeatedAuto), 
                                            SeatedManual = x.Sum(s => s.SeatedManual), 
                                        }).ToArray()
                                };

            // The report is shown modally over the seating control.
            ControlSeatingPresenter presenter = new ControlSeatingPresenter(typeof(ControlSeatingForm), arg);
            presenter.CurrentView.ShowDialog(CurrentView);
        }

        /// <summary>
        /// Автоматическая рассадка для обычных форм.
        /// </summary>
        void ApplySeatingStandard()
        {
            // Real written seating excludes participants without exam admission. Seat_Message is
            // subscribed only around WaitWindow.ExecuteAsync, and the delegate stores the run's
            // result in _seatResult. The handler is removed once ExecuteAsync returns.
            ParametersSeating param = ConstructParametersSeating();
            param.ExcludeWithoutGiaAllowed = true;

            Seat.Message += Seat_Message;
            EventHandler executeSeat = (a, b) => _seatResult = Seat.ExecuteSeat(param);
            WaitWindow.ExecuteAsync(CurrentView, executeSeat);
            Seat.Message -= Seat_Message;
        }

        /// <summary>
        /// Loads each station with its auditoriums and training appointments for the exams, and
        /// wraps it in a StationManager for verbal trial seating.
        /// </summary>
        private IEnumerable<StationManager> GetStationManager(Guid[] stationIds, int[] examIds)
        {
            IEnumerable<StationEntity> stations = StationDataLoader.GetStationAuditoriumsTrainingAppointments(examIds, stationIds);

            return stations.Select(station => new StationManager(station, examIds));
        }

        /// <summary>
        /// Trial seating checks the selection, the date and, for non-verbal exams, the fill order.
        /// It then clears the status of the selected rows and runs the trial for the filter's
        /// GiaForm. Only the verbal path catches exceptions here. The completion message follows
        /// any path that returns normally.
        /// </summary>
        void View_TrySeating()
        {
            if (View.SelectedAppointmentEntities.Count == 0)
            {
                View.ShowInfoMessage("Не выбран ППЭ для проведения рассадки.", "Внимание");
                return;
            }
            if (!View.ExamFilter.ExamDate.HasValue)
            {
                View.ShowInfoMessage("Выберите дату экзамена", "Внимание");
                return;
            }
            if (!View.ExamFilter.IsVerbalExam && !View.GetParameters<ISeatParameters>().AuditoriumFillOrder.HasValue)
            {
                View.ShowInfoMessage("Выберите порядок заполнения аудиторий", "Внимание");
                return;
            }
            View.ClearStatusSelectedItems();
            switch (View.ExamFilter.GiaForm)
            {
                case GiaForm.Written:
                    TrySeatingStandard();
                    break;
                case GiaForm.Verbal:
                    try
                    {
                        TrySeatingVoice();
                    }
                    catch (Exception seatException)
                    {
                        View.ShowErrorMessage(seatException.Message);
                        return;
                    }
                    break;
                case GiaForm.StandardAndVoice:
                    TrySeatingStandardVoice();
                    break;
            }
            // Also shown after a written trial in which CalculateSeat caught a seating exception.
            View.ShowInfoMessage("Проверка возможности рассадки выполнена");
        }

        void TrySeatingStandard()
        {
            // The written trial runs CalculateSeat inside a synchronous wait window, then shows
            // _seatResult against all selected rows.
            WaitWindow.ExecuteSync((a, b) => CalculateSeat());

            View.ShowGridResultSeat(_seatResult, View.SelectedAppointmentEntities.ToArray());
        }

        /// <summary>
        /// The verbal trial runs StationManager.TrySeat for each station with the verbal
        /// parameters. It shows the results with isTrial true, so rows get IsComplete and a cached
        /// report but keep their counts. A set UseNotAppointedAuditory throws, and View_TrySeating
        /// catches it.
        /// </summary>
        void TrySeatingVoice()
        {
            var stations = View.SelectedAppointmentEntities.ToList();
            IVoiceSeatParameters seatParam = View.GetParameters<IVoiceSeatParameters>();

            if (seatParam.UseNotAppointedAuditory)
            {
                throw new NotSupportedException("Требуется реализация доназначения аудиторий");
            }
            Guid[] stationIds = stations.Select(x => x.StationId).ToArray();

            var stationManagers = GetStationManager(stationIds, View.ExamFilter.GetExamGlobalIds()).ToList();

            IVoiceSeatParameters seatParam2 = View.GetParameters<IVoiceSeatParameters>();

            var voiceSeatingStationResultses = new List<VoiceSeatingStationResults>();

            foreach (var stationManager in stationManagers)
            {
                var result = stationManager.TrySeat(seatParam2);
                voiceSeatingStationResultses.Add(result);
            }

            ShowGridResultSeat(voiceSeatingStationResultses, true);
        }

        /// <summary>
        /// The combined-form trial visits each loaded station with a TrySeatExecuteStationCollect
        /// built from the exam ids and the auto-appoint option. It shows the results as a trial.
        /// </summary>
        void TrySeatingStandardVoice()
        {
            var stations = View.SelectedAppointmentEntities.ToList();
            Guid[] stationIds = stations.Select(x => x.StationId).ToArray();
            int[] examIds = View.ExamFilter.GetExamGlobalIds();
            IEnumerable<StationEntity> items =
                StationDataLoader.GetStationAuditoriumsTrainingAppointments(examIds, stationIds);
            IList<VoiceSeatingStationResults> voiceSeatingStationResultses = new List<VoiceSeatingStationResults>();
            foreach (StationEntity station in items)
            {
                StandardAndVoiceSeatParameters param =
                    new StandardAndVoiceSeatParameters
                    {
                        ExamGlobalIds = examIds,
                        AutoAppointAuditoriums = View.GetParameters<IStandardAndVoiceControlSeatParameters>().UseNotAppointedAuditory
                    };
                VoiceSeatingStationResults result = station.Collect(new TrySeatExecuteStationCollect(param));
                voiceSeatingStationResultses.Add(result);
            }

            ShowGridResultSeat(voiceSeatingStationResultses, true);
        }

        /// <summary>
        /// Maps the written parameter panel onto ParametersSeating for all selected stations.
        /// AuditoriumFillOrder.Value throws when no order is chosen, which is why apply and trial
        /// both check it first for non-verbal exams.
        /// </summary>
        ParametersSeating ConstructParametersSeating()
        {
            ISeatParameters param = View.GetParameters<ISeatParameters>();
            return new ParametersSeating
                        {
                            AllowNormalSeatToLimit = param.AllowOrdinarParticipantsInSpecialAuditoriums,
                            FillOrder = param.AuditoriumFillOrder.Value,
                            ExamGlobalIds = View.ExamFilter.GetExamGlobalIds(),
                            UseNotAppointedAuditory = param.UseNotAppointedAuditory,
                            MinComplect = param.MinComplect,
                            MinimalParticipant = param.MinimalParticipant,
                            IsSpecialSeat = param.SpecialParticipantsInSpecialAuditoriumsStrictly,
                            Stations = View.SelectedAppointmentEntities.Select(x => x.StationId).ToArray()
                        };
        }

        /// <summary>
        /// Проверка возможности рассадки.
        /// </summary>
        void CalculateSeat()
        {
            // Runs the written trial and stores it in _seatResult. On AutomaticSeatingException or
            // AutomaticSeatingEnoughWorkerException, _seatResult keeps its previous value; other
            // exceptions propagate.
            if (View.SelectedAppointmentEntities.Count == 0)
                return;
            StringBuilder log = new StringBuilder();
            try
            {
                ParametersSeating seatParam = ConstructParametersSeating();
                _seatResult = Seat.TrySeat(seatParam);
            }
            catch (AutomaticSeatingException exception)
            {
                log.AppendFormat("Не удалось выполнить рассадку\n\t{0}", exception.Message);
            }
            catch (AutomaticSeatingEnoughWorkerException exception)
            {
                log.AppendFormat("Не удалось выполнить рассадку\n\t{0}", exception.Message);
            }
        }


        /// <summary>
        /// Opens the manual seating dialog, verbal or standard according to the filter. The station
        /// must not be locked by export and must have no automatic seating, and verbal exams also
        /// need participants with limited abilities. If the dialog reports a change,
        /// View_ShowAppointment reloads the list and resets cached results.
        /// </summary>
        void ExecuteManualSeating(AutomaticAppointmentEntity entity)

        {

            if (entity.LockOnStation)
            {
                View.ShowInfoMessage("Выполнить ручную рассадку невозможно, т.к. ППЭ заблокирован экспортом.");

                return;
            }
            if (!entity.IsAppoint)
            {
                if (View.ExamFilter.IsVerbalExam && !entity.ExistLimitParticipantSeating)
                {
                    View.ShowInfoMessage(
                        String.Concat(
                            "Выполнить ручную рассадку невозможно, т.к. нет участников с ограниченными возможностями."));
                    return;
                }

                string examDate = View.ExamFilter.ExamDate.ToExamDateString();

                var isVerbem = View.ExamFilter.IsVerbalExam;

                TestTypeCode testType = View.ExamFilter.TestType ?? TestTypeCode.Ege;

                var ids = new ExamIdsSelector(examDate, isVerbem, testType).GetIds();

                ManualSeatingPresenter presenter = new ManualSeatingPresenter(
                    View.ExamFilter.IsVerbalExam ? typeof(VoiceManualSeatingDialog) : typeof(ManualSeatingDialog),
                    entity.StationId,
                    entity.StationCode,
                    entity.StationName,
                    ids,
                    View.ExamFilter.IsVerbalExam);
                presenter.ShowForm(CurrentView);
                if (presenter.SeatingChanged)
                {
                    View_ShowAppointment(this, null);
                }
            }
            else
            {
                View.ShowInfoMessage("Выполнить ручную рассадку невозможно, т.к. была проведена автоматическая рассадка\n\r" +
                                     "Отмените рассадку для выбранного ППЭ и попробуйте снова.");
            }
        }
        #endregion

        /// <summary>
        /// Pairs an auditorium id with a participant count.
        /// </summary>
        public class AuditoryParticipantAppointCountEntity
        {
            public Guid AuditoriumId { get; set; }

            public int ParticipantCount { get; set; }
        }

        /// <summary>
        /// Plain data holder with settable properties; WorkerSeat is null until it is assigned.
        /// </summary>
        public class AuditorySubject
        {
            public Guid Auditory { get; set; }

            public string Subject { get; set; }

            /// <summary>
            /// Пользователь должен заявить количество участников в разбивке по предмету.
            /// </summary>
            public long ParticipantSeat { get; set; }

            /// <summary>
            /// Список представителей
            /// </summary>
            public List<Guid> WorkerSeat { get; set; }

            /// <summary>
            /// Пользователь не может выбирать количество представителей.
            /// Программа определяет, сколько и каких представителей необходимо назначить на указанную аудиторию.
            /// </summary>
            public int WorkerNead { get; set; }

            /// <summary>
            /// Нужно ли выполнять рассадку
            /// </summary>
            public bool IsComplete { get; set; }
        }

    }
}
