/*
 * Drives the screen that assigns station auditoriums to the exams of one date, reacting to view
 * events wired in the constructor and reloading the grid through DoSearch after every change.
 * Editing a single station goes through the dialog presenter, which this class fills from the
 * clicked row and lets the user step to neighbouring rows. Automatic assignment branches on the
 * filter's GiaForm. Written exams run per-subject StationAuditoriumCalculator objects until all
 * finish, verbal exams run one training calculator per station, and the mixed form runs a chain of
 * station actions. Each automatic path first resolves stations that already hold assignments, then
 * deletes rows through DeleteStationExamAuditoriums, reloads, and broadcasts a refresh to other
 * forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain.Stations.StationEntityActions;
using RBD.Client.Domain.Stations.StationEntityActions.Exceptions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Services.SeatingServices.Entity;
using System.Collections;
using DevExpress.XtraEditors;
using NHibernate.Linq;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Common.EventArgs;
using RBD.Common.Enums;


using Castle.ActiveRecord;

using NHibernate.Criterion;
using Order = NHibernate.Criterion.Order;

using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;
using RBD.Client.Services.Lockers;
using TELBETEC;
using Castle.Core;



namespace RBD.Client.Forms.Controls.Planning.MVP
{
    /// <summary>
    /// Презентер контрола "Распределение аудиторий по ППЭ для специального экзамена"
    /// </summary>
    public class AuditoriumsAppointmentExamPresenter : Presenter<IAuditoriumsAppointmentExam, UserControlBase>
    {
        /// <summary>
        /// Presenter для диалогового окна расчета назначений по аудиториям
        /// </summary>
        private AuditoriumsAppointmentDialogPresenter auditoriumsAppointmentPresenter;
        /// <summary>
        /// The next/previous handlers are attached only to the instance created in the constructor,
        /// so an instance assigned through this setter later gets no navigation handlers from this
        /// class.
        /// </summary>
        public AuditoriumsAppointmentDialogPresenter AuditoriumsAppointmentPresenter
        {
            get { return auditoriumsAppointmentPresenter; }
            set { auditoriumsAppointmentPresenter = value; }
        }

        /// <summary>
        /// Sets the two default calculation options on the view before any event can fire, then
        /// creates the dialog presenter and subscribes to view and UI service events.
        /// </summary>
        public AuditoriumsAppointmentExamPresenter(Type form) : base(form)
        {
            View.IsAuditoriumCountMinimize = true;
            View.IsAuditoriumSpecNotAsExamsSpec = true;

            AuditoriumsAppointmentPresenter = new AuditoriumsAppointmentDialogPresenter(typeof(AuditoriumsAppointmentDialog));
            AuditoriumsAppointmentPresenter.OnNextPPE += OnNextPPE;
            AuditoriumsAppointmentPresenter.OnPreviousPPE += OnPreviousPPE;

            View.OnSearchClick += View_OnSearch;
            View.OnReload += View_OnReload;
            //Назначить аудитории на экзамен
            View.OnApplyAuthomatically += View_OnApplyAuthomatically;
            View.OnDeleteAppointmentsClick += View_OnDeleteAppointmentsClick;

            View.Disposed += View_Disposed;

            View.OnApplingAuditoriums += ViewOnApplingAuditoriums;


            // The UI service refresh event is routed to the same handler as the search button;
            // View_Disposed detaches it so broadcasts stop reaching this presenter once the view
            // is gone.
            ServicesPresenter.UIService.AuditoriumsAppointmentExamRefresh += View_OnSearch;
        }

        /// <summary>
        /// Passing false to GetNextRecord asks the view for the neighbouring record in the backward
        /// direction, and the dialog is then re-filled for that record.
        /// </summary>
        private void OnPreviousPPE(object sender, EventArgs eventArgs)
        {
            var entity = View.GetNextRecord(false);
            ChangeStationAndPopulateView(entity);
        }

        /// <summary>
        /// Passing true to GetNextRecord asks the view for the neighbouring record in the forward
        /// direction, and the dialog is then re-filled for that record.
        /// </summary>
        private void OnNextPPE(object sender, EventArgs eventArgs)
        {
            var entity = View.GetNextRecord(true);
            ChangeStationAndPopulateView(entity);
        }

        /// <summary>
        /// Re-points the open dialog at another station. For the mixed written-and-voice form, it
        /// also reloads that single station's training appointments and rebuilds the bunch
        /// presenter and groups before PopulateDialogInfo, so the dialog shows groups of the new
        /// station and not the previous one.
        /// </summary>
        private void ChangeStationAndPopulateView(AuditoriumExamsApointmentEntity entity)
        {
            FillAuditoriumAppointmentPresenter(entity);
            if (View.ExamFilter.GiaForm == GiaForm.StandardAndVoice)
            {
                // Only one station id is passed, so the first element of the loaded list is that
                // station; First throws if the loader returns nothing for it.
                AuditoriumsAppointmentPresenter.Station = StationDataLoader.GetStationAuditoriumsTrainingAppointments(View.ExamFilter.GetExamGlobalIds(), new[] { entity.StationID }).First();
                AuditoriumsAppointmentPresenter.CreateBunchPresenter();
                AuditoriumsAppointmentPresenter.BuildGroups();
            }

            AuditoriumsAppointmentPresenter.PopulateDialogInfo();

        }

        /// <summary>
        /// A null entity leaves every dialog property unchanged. Subjects and Exams are distinct
        /// sets taken from the auditorium items. For example, items with subject codes 1, 1 and 2
        /// give the set {1, 2}.
        /// </summary>
        private void FillAuditoriumAppointmentPresenter(AuditoriumExamsApointmentEntity entity)
        {
            if (entity == null) return;

            // Index and total come from the view so that the dialog can show the position of the
            // current station among AppliedStations.
            AuditoriumsAppointmentPresenter.CurrentIndex = View.CurrentIndex;
            AuditoriumsAppointmentPresenter.TotalRecord = View.AppliedStations.Count;
            AuditoriumsAppointmentPresenter.Entity = entity;
            AuditoriumsAppointmentPresenter.Subjects = new HashSet<int>(entity.AuditoriumItems.Select(x => x.SubjectCode));
            AuditoriumsAppointmentPresenter.Exams = new HashSet<int>(entity.AuditoriumItems.Select(x => x.ExamGlobalID));
            AuditoriumsAppointmentPresenter.ExamGlobalIds = View.ExamFilter.GetExamGlobalIds();

        }


        /// <summary>
        /// Нажатие на кнопку редактирования назначений по аудиториям
        /// </summary>
        private void ViewOnApplingAuditoriums(object sender, CustomEventArgs<AuditoriumExamsApointmentEntity> customEventArgs)
        {
            // Without a filter or a date nothing is opened, because the date is formatted below
            // and reading Value of an empty nullable would throw.
            if (View.ExamFilter == null || View.ExamFilter.ExamDate == null) return;
            AuditoriumExamsApointmentEntity entity = customEventArgs.Argument;
            // TestType must hold a value here, since Value on an empty nullable throws
            // InvalidOperationException.
            AuditoriumsAppointmentPresenter.TestTypeCode = View.ExamFilter.TestType.Value;
            // The dialog receives the date as text in year.month.day form with dots, not as a
            // DateTime.
            AuditoriumsAppointmentPresenter.ExamDate = View.ExamFilter.ExamDate.Value.ToString("yyyy.MM.dd");
            AuditoriumsAppointmentPresenter.LimitPotencialRestrict = View.LimitPotencialRestrict;
            AuditoriumsAppointmentPresenter.ExcludeExecuteAuditorium = View.ExcludeExecuteAuditorium;
            AuditoriumsAppointmentPresenter.VideoControlOnly = View.VideoControlOnly;
            AuditoriumsAppointmentPresenter.GveAuditoryOnly = View.GveAuditoryOnly;
            AuditoriumsAppointmentPresenter.GiaForm = View.ExamFilter.GiaForm;

            // The dialog is filled before it is shown, so it opens on the clicked station with the
            // options copied above.
            ChangeStationAndPopulateView(entity);


            // Only an OK result reloads the grid; Cancel or closing the dialog leaves the current
            // rows as they are.
            DialogResult dialogResult = AuditoriumsAppointmentPresenter.ShowForm(CurrentView);
            if (dialogResult == DialogResult.OK) DoSearch();

        }

        /// <summary>
        /// Метод уничтожения ссылок при закрытии формы
        /// </summary>
        private void View_Disposed(object sender, EventArgs e)
        {
            ServicesPresenter.UIService.AuditoriumsAppointmentExamRefresh -= View_OnSearch;
        }

        /// <summary>
        /// Удаление назначений аудиторий по ППЭ, ДАТЕ экзамена и ВСЕЙМ экзаменам
        /// </summary>
        private void View_OnDeleteAppointmentsClick(object sender, EventArgs e)
        {
            // Only the station ids of the selection are used below; the sort does not affect which
            // rows are deleted, and an empty selection stops with a message.
            List<AuditoriumExamsApointmentEntity> sortedStations = View.StationAppointmentsSelections.OrderByDescending(c => c.AppliedParticipantsCount).ToList();
            if (sortedStations.Count == 0)
            {
                XtraMessageBox.Show(CurrentView, "Удаление назначений аудиторий на экзамены невозможно! Необходимо выбрать ППЭ!");
                return;
            }

            DetachedCriteria criteria;
            // TransactionMode.New opens a separate transaction for the deletion, so it is
            // committed on its own when the scope is disposed.
            using (var ts = new TransactionScope(TransactionMode.New))
            {
                // Selects rows of every selected station whose station exam belongs to any exam of
                // the filter, so all exams of the filtered date are cleared at once, not just one.
                criteria = DetachedCriteria.For<RbdStationExamAuditory>("main")
                    .Add(Restrictions.In("Station.Id", sortedStations.Select(x => x.StationID).ToArray()))
                    .CreateCriteria("StationExam")
                    .CreateCriteria("Exam")
                    .Add(Restrictions.In("ExamGlobalID", View.ExamFilter.GetExamGlobalIds()));
                RbdStationExamAuditory[] stationExamAuditoriums = RbdStationExamAuditory.FindAll(criteria);
                DeleteStationExamAuditoriums(stationExamAuditoriums);
            }

            // The grid is reloaded only after the transaction scope has closed, so the query sees
            // the state after the deletes, and then other forms of this view type are asked to
            // refresh.
            DoSearch();

            ServicesPresenter.UIService.RefreshFormsData<IAuditoriumsAppointmentExam>(View);
        }

        /// <summary>
        /// Загрузить назначения по аудиториям
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_OnReload(object sender, EventArgs e)
        {

            DoSearch();
        }

        /// <summary>
        /// Очистка расписания
        /// </summary>
        /// <param name="stationExamAuditoriums"></param>
        private void DeleteStationExamAuditoriums(IEnumerable<RbdStationExamAuditory> stationExamAuditoriums)
        {
            // Each row is first removed from its parent's StationExamAuditories collection, so the
            // loaded collection no longer lists a row that is being deleted.
            foreach (RbdStationExamAuditory stationExamAuditory in stationExamAuditoriums)
            {
                RbdStationsExams stationExam = stationExamAuditory.StationExam;
                var stationExamAuditories = stationExam.StationExamAuditories;
                if (stationExamAuditories.Contains(stationExamAuditory)) {
                    stationExamAuditories.Remove(stationExamAuditory);
                }

                stationExamAuditory.Delete();
            }

            // Bunch cleanup runs only when OrlExamsExtensions is enabled and the form is mixed. It
            // uses every station in the view's current selection and the filter date, not only the
            // stations that own the deleted rows.
            if (OrlExamsExtensions.IsEnabled)
            {
                if (View.ExamFilter.GiaForm == GiaForm.StandardAndVoice)
                {
                    var stationIds = View.StationAppointmentsSelections.Select(c => c.StationID).ToArray();
                    var formattedDate = View.ExamFilter.ExamDate.GetValueOrDefault().ToExamDateString();
                    foreach (var stationID in stationIds)
                    {
                        RbdAuditoriumBunchRepo.RemoveAuditoriumBunches(stationID, formattedDate);
                    }
                }
            }

        }

        /// <summary>
        /// Назначение аудиторий на ППЭ
        /// </summary>
        private void View_OnApplyAuthomatically()
        {
            // Each of the three forms has its own algorithm; any other GiaForm value makes the
            // button do nothing.
            switch (View.ExamFilter.GiaForm)
            {
                case GiaForm.Written:
                    ApplyAuthomaticallyStandard();
                    break;
                case GiaForm.Verbal:
                    ApplyAuthomaticallyTraining();
                    break;
                case GiaForm.StandardAndVoice:
                    ApplyAuthomaticallyStandardAndVerbal();

					break;
            }
        }

        /// <summary>
        /// Assigns auditoriums for verbal exams one station at a time. It uses a calculator from
        /// StationTrainingAuditoriumCalculatorFactory and skips auditoriums that are already taken
        /// by non-voice exams of the same date.
        /// </summary>
        private void ApplyAuthomaticallyTraining()
        {
			if (View.ExamFilter == null || View.ExamFilter.ExamDate == null)
			{
				MessageBox.Show(CurrentView, "Автоматическое назначение невозможно.\nНеобходимо выбрать дату экзамена!");
			    return;
			}

			// Locked stations are never recalculated; the rest are ordered by applied participant
			// count, largest first, and stationIds keeps that order.
			List<AuditoriumExamsApointmentEntity> sortedStations = View.StationAppointmentsSelections
                .Where(c=> !c.IsStationLocked)
                .OrderByDescending(c => c.AppliedParticipantsCount).ToList();
			if (sortedStations.Count == 0)
			{
				MessageBox.Show(CurrentView, "Автоматическое назначение невозможно.\nНеобходимо выбрать ППЭ для автоматического назначения!");
				return;
			}
            // The message only tells the user which filter options the automatic run will not
            // honour; the run continues after it. Special and None each add one line, and any
            // other value shows only the heading.
            if (View.LimitPotencialRestrict != null)
            {
                var sb = new StringBuilder();
                sb.AppendLine("При выполнении автоматического назначения не будут учитываться параметры:");

                if (View.LimitPotencialRestrict == LimitPotencial.Special)
                {
                    sb.AppendLine("\t- показывать данные только по специализированной рассадке");
                }

                if (View.LimitPotencialRestrict == LimitPotencial.None)
                {
                    sb.AppendLine("\t- исключать спец. аудитории");
                }

                View.ShowInfoMessage(sb.ToString());
            }

			// Stays Yes when no station already has assignments, so the flow below behaves as if
			// the user agreed to replace them.
			var dialogResult = DialogResult.Yes;
			var stationIds = sortedStations.Select(c => c.StationID).ToArray();
			// In each returned tuple, X1 is compared with station ids, X2 is shown as the station
			// code and X3 is matched against the Id of RbdStationExamAuditory rows.
			RBD.Client.Common.Entity.Tuple<Guid, int, Guid>[] sealist = RbdStationExamAuditory
				.FindAllByStationAndDateAndTestTypeCode(sortedStations.Select(x => x.StationID).ToArray(),
					View.ExamFilter.Exams);
			if (sealist.Length > 0)
			{
				var sb = new StringBuilder();
				// The HashSet collapses duplicates, so a station with several assigned rows is
				// listed once.
				var stationCodes = new HashSet<string>(sealist.Select(x => x.X2).OrderBy(x => x).Select(x => x.ToString()));
				sb.Append($"Код ППЭ: {stationCodes.ListToString(',')}\n");
				var message = $"В ППЭ уже есть назначенные на экзамен аудитории:\n\n{sb}\nУдалить существующие назначения " +
				              $"для всех режимов планирования?\nНет - ППЭ с назначенными на экзамен аудиториями будут пропущены";
				dialogResult = XtraMessageBox.Show(CurrentView, message,
					"Подтверждение автоматического распределения", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				// Cancel aborts with nothing changed. No drops every station that owns any listed
				// row. Yes deletes all listed rows in one transaction and keeps all stations.
				switch (dialogResult)
				{
					case DialogResult.Cancel:
						return;
					case DialogResult.No:
						sortedStations = sortedStations.Where(x =>
							!sealist.Select(z => z.X1).Contains(x.StationID)).ToList();
						// stationIds must be rebuilt here because the loader below takes the ids
						// and not the entity list.
						stationIds = sortedStations.Select(c => c.StationID).ToArray();
						break;
					case DialogResult.Yes:
						using (var ts = new TransactionScope())
						{
							ICriterion eq0 = Restrictions.In("Id", sealist.Select(x => x.X3).ToArray());
							RbdStationExamAuditory[] stationExamAuditoriums = RbdStationExamAuditory.FindAll(eq0);
							DeleteStationExamAuditoriums(stationExamAuditoriums);
						}
						break;
				}
			}
			// Reached when No removed every selected station, so there is nothing left to
			// calculate.
			if (sortedStations.Count == 0)
			{
				MessageBox.Show(CurrentView,
					"Автоматическое назначение невозможно.\nВсе ППЭ были исключены из списка автоматических назначений!");
				return;
			}

            var buildEverything = false;

            var resultDescription = "";
            // examIds must not be empty, because the same-date query below takes its first
            // element.
            var examIds = View.ExamFilter.GetExamGlobalIds();
            var stationEntities = StationDataLoader
                .GetStationAuditoriumsTrainingAppointments(examIds, stationIds);

            //Экзамены на ту же дату, кроме устных
            var notVoiceExamIds = DatExams.FindAll()
                .Where(x => x.ExamDate == DatExams.Find(examIds.First()).ExamDate && !x.SubjectCode.IsVoice)
                .Select(x => x.ExamGlobalID);
            // The query is lazy and its date lookup runs per element. Auditoriums returned for
            // these stations and exams are removed from each loaded station entity, so a room
            // already used by a written exam of that date is not offered to the voice calculation.
            if (notVoiceExamIds.Any())
            {
                //Аудитории, уже назначенные на эти экзамены, исключаются из распределения
                var standartAppointAuditoryId = new HashSet<Guid>(StationExamAuditoryDtoQuery.FindDtoAllByStationsAndExams(stationIds, notVoiceExamIds)
                    .Select(x => x.AuditoriumId).ToList());
                // Each entity's Auditoriums list is replaced with a filtered copy; the loaded
                // entities themselves stay in stationEntities.
                stationEntities.ForEach(x => x.Auditoriums = x.Auditoriums.Where(y => !standartAppointAuditoryId.Contains(y.AuditoriumId)).ToList());
            }

            WaitWindow.ExecuteSync(delegate
            {
                // Stations are processed independently: a failure in one is recorded and the loop
                // continues with the next.
                foreach (var stationEntity in stationEntities)
                {
                    var stationManager = StationTrainingAuditoriumCalculatorFactory.GetCalculator(stationEntity,
                        View.IsAuditoriumSpecAsExamsSpec,
                        View.IsAuditoriumSpecNotAsExamsSpec,
                        View.ExamFilter.GetExamGlobalIds(),
                        View.VideoControlOnly);
                    try
                    {
                        var parameters = new VoiceSeatParameters
                        {
                            UseNotAppointedAuditory = true,
                            UseNotAppointedAuditoryPreparation = true,
                            IgnoreLimitPotentialPreparation = View.IgnoreLimitPotentialPreparation
                        };
                        // The calculator builds the whole list of assignments in memory before
                        // anything is written, so a failed calculation leaves the database
                        // untouched.
                        List<AuditoryAppointDto> auditoriumExams = stationManager.AuditoriumManager.AppointAuditoriums(parameters);

                        // One transaction per station. The inner catch votes rollback, so a
                        // failing station writes none of its rows, and then rethrows so the outer
                        // catch records the error.
                        using (var ts = new TransactionScope())
                        {
                            try
                            {
                                var station = RbdStations.Find(stationEntity.StationId);
                                foreach (var auditoriumExam in auditoriumExams)
                                {
                                    var auditorium = RbdAuditoriums.Find(auditoriumExam.AuditoryId);
                                    // First throws when the station has no station exam for the
                                    // calculated exam id, which rolls back this station through
                                    // the inner catch.
                                    var stationExam = station.StationExams.First(x => x.Exam.ExamGlobalID == auditoriumExam.ExamGlobalId);
                                    stationExam.AddAuditorium(auditorium, auditoriumExam.PlaceCount, auditoriumExam.IsPreparation, default(ExamFormatCode));
                                }
                            }
                            catch
                            {
                                ts.VoteRollBack();
                                throw;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Each failure overwrites resultDescription, so with several failing
                        // stations only the last station's messages are shown.
                        resultDescription = String.Format("ППЭ {0}:\n{1}", stationEntity.StationCode, String.Join("\n", exception.GetAllMessasges()));
                    }
                }
            });

            // Totals, grid and other forms are refreshed whether or not some stations failed; an
            // empty resultDescription chooses the success message.
            View.RecalculateTotals();
            DoSearch();
            ServicesPresenter.UIService.RefreshFormsData<IAuditoriumsAppointmentExam>(View);
            if (buildEverything || string.IsNullOrEmpty(resultDescription))
                MessageBox.Show(CurrentView, "Назначение завершено!", "Назначение аудиторий на экзамены", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                MessageBox.Show(CurrentView, $"Не удалось провести назначение.\n\r{resultDescription}", "Назначение аудиторий на экзамены", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Assigns auditoriums for written exams. It builds one calculator per station and subject
        /// that has candidate auditoriums, steps all calculators until each reports IsFinished, and
        /// then writes exclusions, removals and results inside one transaction.
        /// </summary>
        private void ApplyAuthomaticallyStandard()
        {
            if (View.ExamFilter == null || View.ExamFilter.ExamDate == null)
            {
                XtraMessageBox.Show(CurrentView, "Автоматическое назначение невозможно.\nНеобходимо выбрать дату экзамена!");
                return;
            }

            // Locked stations are excluded; the order is largest applied participant count first
            // and is kept when calculators are created below.
            List<AuditoriumExamsApointmentEntity> stations = View.StationAppointmentsSelections
                .Where(c=> !c.IsStationLocked)
                .OrderByDescending(c => c.AppliedParticipantsCount).ToList();
            if (stations.Count == 0)
            {
                XtraMessageBox.Show(CurrentView, "Автоматическое назначение невозможно.\nНеобходимо выбрать ППЭ для автоматического назначения!");
                return;
            }

            DialogResult dialogResult = DialogResult.Yes;

            // Here the filter's Exams collection is passed, while the mixed path passes
            // GetExamGlobalIds.
            RBD.Client.Common.Entity.Tuple<Guid, int, Guid>[] sealist = RbdStationExamAuditory.FindAllByStationAndDateAndTestTypeCode(stations.Select(x => x.StationID).ToArray(), View.ExamFilter.Exams);
            if (sealist.Length > 0)
            {
                var sb = new StringBuilder();
                var stationCodes = new HashSet<string>(sealist.Select(x => x.X2).OrderBy(x => x).Select(x => x.ToString()));
                sb.Append($"Код ППЭ: {stationCodes.ListToString(',')}\n");
                var message = $"В ППЭ уже есть назначенные на экзамен аудитории:\n\n{sb}\nУдалить существующие назначения?\n" +
                    "Нет - ППЭ с назначенными на экзамен аудитории будут пропущены";
                dialogResult = XtraMessageBox.Show(CurrentView, message,
                    "Подтверждение автоматического распределения", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel aborts, No drops stations with existing rows, and Yes deletes all listed
                // rows in one transaction. The station ids used later are computed inside the
                // handler from stations, so they follow this reduced list.
                switch (dialogResult)
                {
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.No:
                        stations = stations.Where(x =>
                            !sealist.Select(z => z.X1).Contains(x.StationID)).ToList();
                        break;
                    case DialogResult.Yes:
                        using (var ts = new TransactionScope())
                        {
                            ICriterion eq0 = Restrictions.In("Id", sealist.Select(x => x.X3).ToArray());
                            RbdStationExamAuditory[] stationExamAuditoriums = RbdStationExamAuditory.FindAll(eq0);
                            DeleteStationExamAuditoriums(stationExamAuditoriums);
                        }
                        break;
                }
            }
            if (stations.Count == 0)
            {
                XtraMessageBox.Show(CurrentView, "Автоматическое назначение невозможно.\nВсе ППЭ были исключены из списка автоматических назначений!");
                return;
            }

            // calcsList, res and resultDescription are captured by the handler and read after the
            // wait dialog returns to choose the final message.
            List<StationAuditoriumCalculator> calcsList = new List<StationAuditoriumCalculator>();
            bool res = false;
            string resultDescription = "";
            // The handler does all the work: it loads candidate auditoriums, creates calculators,
            // runs them, and persists the results.
            EventHandler processExamCalculator = (a, b) =>
           {
               var resultsList = new List<RbdStationExamAuditory>();        //Результаты расчета
               // Addon is used when the user answered Yes or when nothing was assigned before,
               // because dialogResult keeps its Yes default; Recalculate is used only after
               // answering No.
               StationAuditoriumCalculatorType calculatorType = dialogResult == DialogResult.Yes ?
                    StationAuditoriumCalculatorType.Addon : StationAuditoriumCalculatorType.Recalculate;     //Тип ADD или RE(для первоначальных значений)
               var stationIds = stations.Select(x => x.StationID).ToArray();
               // The result is keyed by StationsExamsID. The spec argument is null when
               // IsAuditoriumSpecNotUsing is set, otherwise it is the value of
               // IsAuditoriumSpecNotAsExamsSpec.
               var auditoriesCollection = RbdAuditoriums.GetAuditoriumExamsEntities(stationIds,
                    View.ExamFilter,
                    View.LimitPotencialRestrict != null && View.LimitPotencialRestrict == LimitPotencial.Special,
                   View.LimitPotencialRestrict != null && View.LimitPotencialRestrict == LimitPotencial.None,
                   View.IsAuditoriumSpecNotUsing ? (bool?)null : View.IsAuditoriumSpecNotAsExamsSpec, View.VideoControlOnly, View.ExcludeExecuteAuditorium, View.GveAuditoryOnly);

               //Создание списка калькуляторов
               foreach (AuditoriumExamsApointmentEntity station in stations)
               {
                   // Subjects whose station exam has no entry in auditoriesCollection get no
                   // calculator and therefore no assignments.
                   foreach (AuditoriumExamsItem subject in station.AuditoriumItems)
                   {
                       if (!auditoriesCollection.ContainsKey(subject.StationsExamsID)) continue;

                       StationAuditoriumCalculator calculator = new StationAuditoriumCalculator(station,
                           View.IsAuditoriumSpecNotUsing,
                           View.IsAuditoriumSpecAsExamsSpec, calculatorType, subject,
                           auditoriesCollection[subject.StationsExamsID].ToArray());
                       calculator.IsAuditoriumCountMinimize = View.IsAuditoriumCountMinimize;
                       calculator.IsFreePlacesMinimize = View.IsFreePlacesMinimize;
                       // All calculators receive the same list object, so rows added by one
                       // calculator are in the list every other calculator holds.
                       calculator.ResultsList = resultsList;
                       calcsList.Add(calculator);
                   }
               }

            //Цикл назначений
            while (calcsList.Count(x => !x.IsFinished) > 0)
               {
                   // Calculators are stepped round-robin on each pass; the outer while loop ends
                   // only when every calculator reports IsFinished.
                   foreach (StationAuditoriumCalculator calculator in calcsList.Where(c => !c.IsFinished))
                   {
                       string stepDescription;
                       // res is passed by reference and may be set by any step. A non-empty step
                       // description replaces the previous one, so the last one wins. A null list
                       // means this step produced no rows.
                       IList<RbdStationExamAuditory> list = calculator.CalculateStation(ref res, out stepDescription);
                       if (!String.IsNullOrEmpty(stepDescription)) resultDescription = stepDescription;
                       if (list == null) continue;
                       resultsList.AddRange(list);
                       calculator.ResultsList = resultsList;
                   }
               }

            //Удаление мест резерва из результатов расчетов
            using (var ts = new TransactionScope())
               {

                   // The session scope wraps only the exclusion deletes and is disposed in finally
                   // even if a delete throws.
                   var st = new SessionScope();
                   try
                   {
                       foreach (var calculator in calcsList.Where(c => c.IsFinished))
                       {


                           // Only exclusions that carry a StationExamAuditoryID have a stored row
                           // to delete; the rest are skipped.
                           IList<AuditoriumApointmentEntity> exclusion = calculator.Exclusions;
                           var items = exclusion.Where(c => c.StationExamAuditoryID != null)
                               .Select(c => (Guid)c.StationExamAuditoryID).ToArray();
                           if (items.Length > 0)
                           {
                               NHibernate.Criterion.ICriterion eq0 = Restrictions.In("Id", items);
                               RbdStationExamAuditory[] stationExamAuditoriums = RbdStationExamAuditory.FindAll(eq0);
                               DeleteStationExamAuditoriums(stationExamAuditoriums);
                               stationExamAuditoriums.Do(x => x.Delete());
                           }
                       }
                   }
                   finally
                   {
                       if (st != null) st.Dispose();

                   }

                   //Удаление аудиторий не вошедших в распределение
                   if (calculatorType == StationAuditoriumCalculatorType.Recalculate)
                   {
                       // Runs only in Recalculate mode. Every stored id held in any calculator's
                       // AuditoriumsCollection is kept. For example, if the earlier rows for these
                       // stations are A, B and C and the calculators hold A and C, only B is
                       // deleted.
                       var allAuditories = new HashSet<Guid>();
                       calcsList.Where(x => x.AuditoriumsCollection != null).Do(x => allAuditories
                           .UnionWith(x.AuditoriumsCollection.Where(y => y.StationExamAuditoryID != null).
                               Select(y => (Guid)y.StationExamAuditoryID)));
                       // The set difference keeps only ids found in the initial list for the
                       // calculated stations that are absent from every calculator's auditorium
                       // collection.
                       List<Guid> auditories = sealist.Where(x => stationIds.Contains(x.X1)).Select(x => x.X3).Except(allAuditories).ToList();
                       ICriterion auditoriesIn = Restrictions.In("Id", auditories);
                       RbdStationExamAuditory[] stationExamAuditoriums = RbdStationExamAuditory.FindAll(auditoriesIn);
                       DeleteStationExamAuditoriums(stationExamAuditoriums);
                   }

                   //Добавление аудиторий рассадки
                   foreach (RbdStationExamAuditory stationExamAuditory in resultsList)
                   {
                       // Guid.Empty marks a row created by a calculator: it gets a fresh id and is
                       // inserted with Create, while rows with an id are updated with Save.
                       if (stationExamAuditory.Id == Guid.Empty)
                       {
                           stationExamAuditory.Id = Guid.NewGuid();
                           stationExamAuditory.Create();
                       }
                       else
                           stationExamAuditory.Save();

                       // The row is added to its parent's collection only if it is missing, so the
                       // loaded station exam lists the row once.
                       RbdStationsExams stationExam = stationExamAuditory.StationExam;
                       var stationExamAuditories = stationExam.StationExamAuditories;
                       if (stationExamAuditories.Contains(stationExamAuditory) == false)
                       {
                           stationExamAuditories.Add(stationExamAuditory);
                       }
                   }
               }
           };

            // The handler is registered as a synchronous call, and the code below runs after
            // ShowDialog returns.
            WaitWindow wait = new WaitWindow();
            wait.Add(WaitWindow.CallDelegateMethod.Synh, processExamCalculator);
            wait.ShowDialog(CurrentView);

            DoSearch();
            ServicesPresenter.UIService.RefreshFormsData<IAuditoriumsAppointmentExam>(View);
            // Success is reported when any step set res or when no step left a description.
            if (res || String.IsNullOrEmpty(resultDescription))
                XtraMessageBox.Show(CurrentView, "Назначение завершено!", "Назначение аудиторий на экзамены", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                XtraMessageBox.Show(CurrentView, String.Format("Не удалось провести назначение.\n{0}", resultDescription), "Назначение аудиторий на экзамены", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Assigns auditoriums for the mixed written-and-voice form. Each station's rebuild runs as
        /// a fixed sequence of station actions inside one transaction, and all problems are
        /// collected into a MessageList instead of keeping only the last one.
        /// </summary>
        private void ApplyAuthomaticallyStandardAndVerbal()
        {
			if (View.ExamFilter == null || View.ExamFilter.ExamDate == null)
			{
				MessageBox.Show(CurrentView, "Автоматическое назначение невозможно.\nНеобходимо выбрать дату экзамена!");
			    return;
			}

			var sortedStations = View.StationAppointmentsSelections
                .Where(c => !c.IsStationLocked)
                .OrderByDescending(c => c.AppliedParticipantsCount).ToList();
			if (sortedStations.Count == 0)
			{
				MessageBox.Show(CurrentView, "Автоматическое назначение невозможно.\nНеобходимо выбрать ППЭ для автоматического назначения!");
				return;
			}

			var dialogResult = DialogResult.Yes;
			var stationIds = sortedStations.Select(c => c.StationID).ToArray();
			// This path passes GetExamGlobalIds for the exams, and the confirmation text below
			// warns that Yes removes assignments for all planning modes.
			RBD.Client.Common.Entity.Tuple<Guid, int, Guid>[] sealist = RbdStationExamAuditory
				.FindAllByStationAndDateAndTestTypeCode(sortedStations.Select(x => x.StationID).ToArray(),
					View.ExamFilter.GetExamGlobalIds());

			if (sealist.Length > 0)
			{
				var sb = new StringBuilder();
				var stationCodes = new HashSet<string>(sealist.Select(x => x.X2).OrderBy(x => x).Select(x => x.ToString()));
				sb.Append($"Код ППЭ: {stationCodes.ListToString(',')}\n");
				var message = $"В ППЭ уже есть назначенные на экзамен аудитории:\n\n{sb}\nУдалить существующие назначения " +
				              $"для всех режимов планирования?\nНет - ППЭ с назначенными на экзамен аудиториями будут пропущены";
				dialogResult = XtraMessageBox.Show(CurrentView, message,
					"Подтверждение автоматического распределения", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				// Cancel aborts, No drops stations with existing rows and rebuilds stationIds for
				// the loader, and Yes deletes every listed row in one transaction.
				switch (dialogResult)
				{
					case DialogResult.Cancel:
						return;
					case DialogResult.No:
						sortedStations = sortedStations.Where(x =>
							!sealist.Select(z => z.X1).Contains(x.StationID)).ToList();
						stationIds = sortedStations.Select(c => c.StationID).ToArray();
						break;
					case DialogResult.Yes:
						using (var ts = new TransactionScope())
						{
							var eq0 = Restrictions.In("Id", sealist.Select(x => x.X3).ToArray());
							RbdStationExamAuditory[] stationExamAuditoriums = RbdStationExamAuditory.FindAll(eq0);
							DeleteStationExamAuditoriums(stationExamAuditoriums);
						}
						break;
				}
			}
			if (sortedStations.Count == 0)
			{
				MessageBox.Show(CurrentView,
					"Автоматическое назначение невозможно.\nВсе ППЭ были исключены из списка автоматических назначений!");
				return;
			}

			var buildEverything = false;

			//сводим блок
			var messages = new MessageList();

			// Loads the remaining stations with their training appointments for every exam of the
			// filter.
			var examIds = View.ExamFilter.GetExamGlobalIds();
			var stationEntities = StationDataLoader
				.GetStationAuditoriumsTrainingAppointments(examIds, stationIds);

			WaitWindow.ExecuteSync(delegate
			{
				// A station without participant counts is reported and skipped, so no actions run
				// for it.
				foreach (var stationEntity in stationEntities)
				{
					//проверка: на каждый ППЭ
					if (!stationEntity.ParticipantCounts.Any())
					{
						messages.AddMessage(string.Format("В ППЭ {0} нет распределеённых участников",
							stationEntity.StationCode));
						continue;
					}


					try
					{
						//каждый заход - транзакция на весь блок, обновление по ППЭ
						using (var ts = new TransactionScope())
						{
							// Runs in this order: clear all bunches for the exams, appoint
							// distributed participants, replace bunches for the filter date, and
							// save auditorium appointments.
							stationEntity.Execute(new RemoveAllBunchesStationAction(examIds));
							stationEntity.Execute(new StationExamAppointDistributedPeopleAction(examIds));

							var dateString = View.ExamFilter.ExamDate.GetValueOrDefault().ToExamDateString();
							stationEntity.Execute(new AuditoriumBunchReplaceAllAction(dateString));
							stationEntity.Execute(new StationAuditoriumAppointsSave(examIds));
						}
					}
					catch (NoPlacesSummaryException e)
					{
						// This exception carries the entities that lack places, and each one
						// becomes a line of the per-station message.
						var strings = e.NoPlaceEntities.Select(x => x.GetMessage()).ToArray();
						messages.AddMessage($"В ППЭ {stationEntity.StationCode} недостаточно мест для следующих экзаменов:\n" +
												  $" - {string.Join("\n - ", strings)}");
					}
					catch (Exception exception)
					{
						// Any other failure adds the station code and all exception messages, and
						// processing continues with the next station.
						messages.AddMessage(string.Format("ППЭ {0}:\n{1}", stationEntity.StationCode,
							string.Join("\n", exception.GetAllMessasges())));
					}
				}
			});

			View.RecalculateTotals();
			DoSearch();
			ServicesPresenter.UIService.RefreshFormsData<IAuditoriumsAppointmentExam>(View);
			// Success is shown only when no station added a message.
			if (buildEverything || !messages.HasMessages)
			{
				MessageBox.Show(CurrentView, @"Назначение завершено!", @"Назначение аудиторий на экзамены",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show(CurrentView, $"Не удалось провести назначение.\n\r{messages}", @"Назначение аудиторий на экзамены",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


        /// <summary>
        /// Получить назначения аудиторий для ППЭ
        /// </summary>
        private void DoSearch()
        {
            // Without a filter or a date the grid keeps its current rows.
            if (View.ExamFilter == null || View.ExamFilter.ExamDate == null) return;

            // Lock state is read for the filter date on every reload, so the view reflects a lock
            // set elsewhere.
            View.LockExamDate = Locker.IsDateLocked(View.ExamFilter.ExamDate.Value);


            // The limit flags are derived the same way as in the written-exam calculation: Special
            // sets the first flag, None sets the second, and null sets neither.
            View.AppliedStations =
                RbdStations.GetStationAuditoriumsAppointments(View.ExamFilter,
                    View.LimitPotencialRestrict != null && View.LimitPotencialRestrict == LimitPotencial.Special,
                    View.LimitPotencialRestrict != null && View.LimitPotencialRestrict == LimitPotencial.None,
                    View.VideoControlOnly,
                    View.ExcludeExecuteAuditorium,
                    View.GveAuditoryOnly);
            View.RecalculateTotals();

            // Extra totals are computed only when the filter's test type is Gve.
            if (View.ExamFilter.TestType == TestTypeCode.Gve)
            {
                View.GveExamTotals = CalculateGveTotals();
            }
        }

        /// <summary>
        /// Builds total rows per exam and format: Reserved places, Distributed participants,
        /// Registry participants and Result. Result is registry minus reserved, floored at zero: 30
        /// registered with 5 reserved gives 25, and 30 with 40 reserved gives 0. As a side effect,
        /// it also hands the registry and distributed totals to the dialog presenter.
        /// </summary>
        private IEnumerable<ExamCalculationTotals> CalculateGveTotals()
        {
            var reserved = new StationExamAuditoryReservedCount
            {
                ExamGlobalIds = View.ExamFilter.Exams,
                GovernmentIds = View.ExamFilter.Governments,
                AreaIds = View.ExamFilter.Areas
            }.Execute();

            var res = new List<ExamCalculationTotals>();

            reserved.ForEach(item =>
                res.Add(new ExamCalculationTotalsWithFormat(ExamCalculationTotalsType.Reserved, item.ExamId, item.PlacesCount, (ExamFormatCode)item.ExamFormatCode)));


            // Counts are grouped by exam format, and LimitAuditoriumsOnly is set only when the
            // limit filter is Special.
            var registry = new ParticipantExamsForCalculate()
            {
                ExamGlobalIds = View.ExamFilter.Exams,
                GovernmentIds = View.ExamFilter.Governments,
                AreaIds = View.ExamFilter.Areas,
                LimitAuditoriumsOnly = View.LimitPotencialRestrict == LimitPotencial.Special,
                GroupByExamFormat = true
            }.Execute();

            // Same query as the registry totals, with DistributedOnly set.
            var distributed = new ParticipantExamsForCalculate()
            {
                ExamGlobalIds = View.ExamFilter.Exams,
                GovernmentIds = View.ExamFilter.Governments,
                AreaIds = View.ExamFilter.Areas,
                LimitAuditoriumsOnly = View.LimitPotencialRestrict == LimitPotencial.Special,
                GroupByExamFormat = true,
                DistributedOnly = true
            }.Execute();

            distributed.ForEach(item => res.Add(new ExamCalculationTotalsWithFormat(ExamCalculationTotalsType.Distributed, item.ExamGlobalID, item.ParticipantCount, (ExamFormatCode)item.ExamFormatCode)));

            AuditoriumsAppointmentPresenter.RegistryTotals = registry;
            AuditoriumsAppointmentPresenter.DistributedTotals = distributed;

            foreach (var item in registry)
            {
                res.Add(new ExamCalculationTotalsWithFormat(ExamCalculationTotalsType.Registry, item.ExamGlobalID, item.ParticipantCount, (ExamFormatCode)item.ExamFormatCode));
                // A missing reserved entry for this exam and format counts as zero places, so
                // Result then equals the registry count.
                res.Add(new ExamCalculationTotalsWithFormat(ExamCalculationTotalsType.Result, item.ExamGlobalID,
                    Math.Max(
                        item.ParticipantCount - (reserved.FirstOrDefault(x => x.ExamId == item.ExamGlobalID && x.ExamFormatCode == item.ExamFormatCode) ?? new ExamFormatCount { ExamId = item.ExamGlobalID, ExamFormatCode = item.ExamFormatCode, PlacesCount = 0 }).PlacesCount, 0)
                    , (ExamFormatCode)item.ExamFormatCode));
            }

            // When nothing is reserved, a zero Reserved row is added for the first registry exam
            // and format so that the Reserved type still appears in the totals.
            if (registry.Any() && !reserved.Any())
                res.Add(new ExamCalculationTotalsWithFormat(ExamCalculationTotalsType.Reserved, registry.First().ExamGlobalID, 0, (ExamFormatCode)registry.First().ExamFormatCode));

            // When nothing is distributed, a zero Distributed row is added for the first registry
            // exam and format for the same reason.
            if (registry.Any() && !distributed.Any())
                res.Add(new ExamCalculationTotalsWithFormat(ExamCalculationTotalsType.Distributed, registry.First().ExamGlobalID, 0, (ExamFormatCode)registry.First().ExamFormatCode));

            return res;
        }

        /// <summary>
        /// Загрузить распределения аудиторий по ППЭ и экзаменам
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_OnSearch(object sender, EventArgs e)
        {
            DoSearch();
        }


    }
}
