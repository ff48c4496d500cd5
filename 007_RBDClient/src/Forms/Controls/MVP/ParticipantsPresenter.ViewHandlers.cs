/*
 * Handles the participant list's view events and fills the participant card. Several handlers swap
 * the shared `Executor` for a filter executor and return to the first page of `Pager` to reload
 * the list; on cancel they put the previous executor back. `SelectedRow`, the current executor and
 * the view state tie the handlers together: the print and cancel-appointment handlers read the
 * exam rows the user picked in the view, and the cancel handler writes the refreshed rows back.
 * `PopulateInfo` loads each card tab only when `pageController.IsNeedLoadPage` asks for it, and it
 * mutes the GIA-change event while doing so. Some tabs are skipped for mass editing or for
 * connections other than `ConnectionType.Rbd`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Consolidation.Blanks;
using RBD.Client.Domain.Extensions;
using TORNETOR.Client.Dto.Extensions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.MVP;
using RBD.Client.Services.LogServices;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Consolidation.Blanks;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Enums;
using DevExpress.XtraEditors;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Common.EventArgs;
using RBD.Client.Reporting;

namespace RBD.Client.Forms.Controls.MVP
{
    public partial class ParticipantsPresenter : PresenterSborPager<IParticipants, UserControlBase, RbdParticipants>
    {
        private void RebuildMainTree()
        {
            // Clears the main tree, asks every listener to redraw it, then reloads this list, so
            // the tree and the list show the same data after a change.
            var dlg = new EventHandler((s, a) =>
                                           {
                                               ServicesPresenter.MainTreeBuilder.Clear();
                                               ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
                                               this.BuildList();
                                           });

            // With the mass executor the rebuild runs directly, with no modal wait window;
            // otherwise it runs synchronously inside a wait window shown as a dialog.
            if (!(Executor is ParticipantsMass))
            {
                var waitWindow = new WaitWindow();
                waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, dlg);
                this.ShowDialog(waitWindow);
            }
            else
            {
                dlg.Invoke(this, null);
            }
        }

        /// <summary>
        /// Marks participants as deleted by setting their DeleteType and stamping UpdateDate with
        /// the service's current time in one bulk SQL update. The early return on an empty set
        /// means no query with an empty IN list is ever built.
        /// </summary>
        private static void UpdateDelParticipantData(HashSet<Guid> participantToDel, DeleteType deleteType)
        {
            // Помечаем участников на удаление
            if (!participantToDel.Any()) return;

            // Named parameters are bound below: `id` is expanded from the whole set as a parameter
            // list, so every participant in the set gets the same delete type and date.
            const string updateDelParticipantSql = @"update rbd_Participants set DeleteType=:del, UpdateDate=:dateDel where ParticipantID in (:id)";
            var query = ServicesPresenter.SessionFactory.Session.CreateSQLQuery(updateDelParticipantSql).
                SetCacheMode(CacheMode.Put).
                SetParameter("dateDel", ServicesPresenter.DateTimeService.Now).
                SetParameterList("id", participantToDel.ToArray()).
                SetParameter("del", deleteType);

            query.ExecuteUpdate();
        }

        /// <summary>
        /// Показать диалог дублей
        /// </summary>
        private void View_OnDublicateFilter(object sender, EventArgs e)
        {
            // The current executor is kept so that a cancelled dialog leaves the list showing what
            // it showed before.
            var saveExecutor = Executor;
            Executor = new ParticipantsFilter(View.RegionNumber, View.MOYONumber, View.OYNumber,
                                              FilterType.Doubles);
            // When the doubles filter finds nothing, its message goes to the user instead of an
            // empty list appearing silently.
            Executor.EmptyResult += (s, arg) => View.ShowInfoMessage(arg.Argument);

            var res = ParticipantExecutor.FilterForm<DublicationExDialog>().
                ShowParticipant(CurrentView, new TreeParams(Executor as ISearchRequest, View.OYNumber));

            // Any result other than OK (Cancel, closing the window) restores the saved executor
            // and leaves the page unchanged.
            if (res != DialogResult.OK)
            {
                Executor = saveExecutor;
                return;
            }
            // On OK the dialog is hidden rather than closed, and the pager restarts at page one so
            // the list reloads through the new filter executor.
            ParticipantExecutor.FilterForm<DublicationExDialog>().Hide();
            Pager.GotoFirstPage();
        }


        /// <summary>
        /// Показать диалог поиска участника по CSV файлу
        /// </summary>
        private void View_OnFindByCSVFilter(object sender, EventArgs e)
        {
            // Same pattern as the doubles dialog: save the executor, swap in a participant filter,
            // and restore it if the CSV dialog is not confirmed.
            var saveExecutor = Executor;
            Executor = new ParticipantsFilter(View.RegionNumber, View.MOYONumber, View.OYNumber,
                                              FilterType.Participant);
            Executor.EmptyResult += (s, arg) => View.ShowInfoMessage(arg.Argument);

            var res = ParticipantExecutor.FilterForm<FindByCSVExDialog>().
                ShowParticipant(CurrentView, new TreeParams(Executor as ISearchRequest, View.OYNumber));

            if (res != DialogResult.OK)
            {
                Executor = saveExecutor;
                return;
            }
            // Confirmed: hide the dialog and reload from the first page with the CSV-based filter.
            ParticipantExecutor.FilterForm<FindByCSVExDialog>().Hide();
            Pager.GotoFirstPage();
        }

        /// <summary>
        /// Переинициализирует список участников с новыми параметрами
        /// </summary>
        public void ReInitialize(int? regionNumber, Guid? moyo, Guid? oy, Guid? part)
        {
            // A region is required; MOYO and OY may be null and are passed through as given.
            if (!regionNumber.HasValue)
                throw new Exception("Регион не определен");

            // The view's numbers are updated first so later handlers that build filters from
            // `View.RegionNumber` and the others use the new scope.
            View.RegionNumber = regionNumber;
            View.MOYONumber = moyo;
            View.OYNumber = oy;

            // With no participant id the standard executor lists everyone in the region/MOYO/OY
            // scope; with one, a single-participant executor is used.
            var executor = part == null ? new ParticipantsStandart(regionNumber, moyo, oy) as AbstractFactory<RbdParticipants> : 
                                          new ParticipantsSingle(regionNumber, moyo, oy);

            Executor = executor;
            // The single executor is given its only participant id through `Prepare`, as a
            // one-element array.
            if (Executor is ParticipantsSingle && part != null)
            {
                (Executor as ParticipantsSingle).Prepare = new [] {part.Value};
            }

            // Pending window messages are processed before the reload starts, and locks are
            // applied only after the first page is loaded.
            Application.DoEvents();
            Pager.GotoFirstPage();
            View.ApplyLocks();
        }

        /// <summary>
        /// Keeps, in input order and lazily, the exam ids that `DatExams` classifies as EGE or GVE;
        /// duplicates in the input stay duplicated.
        /// </summary>
        private IEnumerable<int> GetEgeGveExams(IEnumerable<int> exams)
        {
            foreach (var e in exams.Where(x => DatExams.IsEgeExam(x) || DatExams.IsGveExam(x)))
            {
                yield return e;
            }
        }

        /// <summary>
        /// Keeps only exams whose `DatExams.Find` record is an opus (essay/summary) exam.
        /// </summary>
        private IEnumerable<int> GetOpusExams(IEnumerable<int> exams)
        {
            foreach (var e in exams.Where(x => DatExams.IsOpusExam(DatExams.Find(x))))
            {
                yield return e;
            }
        }

        /// <summary>
        /// печатает уведомления по сочинению/изложению для выбранных работ участника
        /// </summary>
        private void View_OnPrintOpusPass(object sender, CustomEventArgs<Guid> e)
        {
            // Only rows with a real school assignment (non-empty id) count, and each exam id is
            // taken once even if several rows share it.
            var all = ((IParticipantOpus) View).SelectedParticipantOpusOnSchool
                .Where(x => x.ParticipantsExamsOnSchoolId != Guid.Empty)
                .Select(x => x.ExamGlobalID).Distinct().ToList();
            var allow = GetOpusExams(all).ToList();
            // If some selected exams are not opus exams, the user must confirm that they will be
            // skipped; declining ends the print.
            if (allow.Count != all.Count)
            {
                var res = View.ShowConfirmMessage(
                    string.Format("Печать уведомления доступнка только для сочинения/изложения. Другие работы будут пропущены. Продолжить?"));
                if (!res) return;
            }
            // An empty allowed list covers both "nothing selected" and "the user confirmed but no
            // opus exam remained", and both end in the same hint message.
            if (allow.Any())
            {
                var list = OpusPassReport.GetItems(allow.ToArray(), e.Argument);
                // The print is logged and the report is shown only when the report query returns
                // at least one item.
                if (list.Count > 0)
                {
                    PrintPassLogService.AddPrintOpusPass(list);
                    ServicesPresenter.ReportingSerivce.AddDataSource("reportItems", list)
                        .ShowReport("OP03_OpusPass", null);
                }
            }
            else
            {
                XtraMessageBox.Show(CurrentView, "Выберите работы на которые участник имеет назначения в ОО");
            }
        }

        /// <summary>
        /// печатает список экзаменов по огэ/егэ/гвэ_11, выбранный участников
        /// </summary>
        private void View_OnPrintPass(object sender, CustomEventArgs<Guid> e)
        {
            // Same flow as the opus print, but over station assignments and limited to EGE/GVE
            // exams.
            var all = View.SelectedParticipantExamsOnStation.
                Where(x => x.ParticipantsExamsOnStationId != Guid.Empty).
                Select(x => x.ExamGlobalID).Distinct().ToList();
            var allow = GetEgeGveExams(all).ToList();
            if (allow.Count != all.Count)
            {
                // The confirmation text names the exam type through
                // `TestTypeCode.Ege.GetDescription()`.
                var res = View.ShowConfirmMessage(
                    string.Format("Печать уведомления доступна только для экзаменов {0}. Другие экзамены будут пропущены. Продолжить?", TestTypeCode.Ege.GetDescription()), "Подтверждение");
                if (!res) return;
            }
            if (allow.Any())
            {
                var list = PassReport.GetItems(allow.ToArray(), e.Argument);
                if (list.Count > 0)
                {
                    PrintPassLogService.AddPrintPass(list);
                    // The RennefenMode report parameter is true only when the config enables it
                    // for the key's region code and the `Accounts` table exists in the database.
                    ServicesPresenter.ReportingSerivce.AddDataSource("reportItems", list)
                        .AddParam("RennefenMode", ServicesPresenter.ConfigService.PassRennefenMode(ServicesPresenter.Key.RegionCode) && SqlUtils.CheckExistTable("Accounts"))
                        .ShowReport("PL07_Pass", null);
                }
            }
            else
            {
                XtraMessageBox.Show(CurrentView, "Выберите экзамены на которые участник имеет назначения в ППЭ");
            }
        }

        private void View_OnCancelAppointment(object sender, CustomEventArgs<Guid> e)
        {
            // Снимаем назначения участника а ППЭ
            var participantExamSubjects = View.SelectedParticipantExamsOnStation.Where(x => x.ParticipantsExamsOnStationId != Guid.Empty).ToArray();
            // If no selected row has a station assignment, nothing is changed and the list is not
            // refreshed.
            if (participantExamSubjects.Any())
            {
                // Only assignments with no printed forms and no seating use (PrintCount and Used
                // both zero) can be removed; the rest are kept and reported.
                var selected = participantExamSubjects
                    .Where(x => x.PrintCount == 0 && x.Used == 0)
                    .ToArray();
                var sb = new StringBuilder();
                if (selected.Length != participantExamSubjects.Length)
                    sb.AppendLine("Для некоторых экзаменов участника в базе присутсвуют бланки или данные рассадки. \nДля этих экзаменов не будут отменены назначения в ППЭ");
                // Unless the key is IsValnoren, assignments to the additional wave are also
                // dropped from the selection with an explanation. Example: three selected rows,
                // one of them in the Addition wave, leaves two to cancel.
                if (!ServicesPresenter.Key.IsValnoren)
                {
                    var excluded = selected.Count(x => x.WaveCode == (long) Planning.ExamWave.Addition);
                    if (excluded > 0)
                    {
                        sb.AppendLine("Снятие с дополнительного этапа возможно только на уровне РЦОИ.");
                        sb.AppendLine("Назначения на доп. этап будут проигнорированы");
                        selected = selected.Where(x => x.WaveCode != (long)Planning.ExamWave.Addition)
                            .ToArray();
                    }
                }
                // All warnings are collected first and shown in a single message box before any
                // deletion happens.
                if (sb.Length > 0)
                {
                    XtraMessageBox.Show(CurrentView, sb.ToString());
                }
                if (selected.Any())
                {
                    // The unassignment is logged before the rows are deleted, while `selected`
                    // still describes them.
                    DistributeParticipantLogService.LogUnappoint(View, selected);
                    // Собрать список связанных экзаменов
                    var examGlobalIds = new List<int>();
                    // Each distinct exam is expanded to its linked exam ids, so assignments to
                    // linked exams are deleted together with the chosen one.
                    foreach (var examGlobalId in selected.Select(x => x.ExamGlobalID).Distinct())
                    {
                        var linCode = examGlobalId;
                        var linkedIds = DatExamsExtensions.GetLinkedIds(linCode);
                        examGlobalIds.AddRange(linkedIds);
                    }

                    // Удаляем назначения из таблицы rbd_Participants_ExamsOnStation
                    RbdParticipantsExamsOnStation.DeleteByParticipantAndExam(new[] { SelectedRow.Id }, examGlobalIds);
                    // Удаляем если нужно связи Rbd_Stations_Exams и rbd_StationsExams_Auditory по признаку Empty
                    using (new TransactionScope())
                        foreach (var examGlobalId in selected.Select(x => x.ExamGlobalID).Distinct())
                        {
                            var linCode = examGlobalId;
                            RbdStationExamAuditory.DeleteAllEmptyRelations(linCode);
                            RbdStationsExams.DeleteAllEmptyRelations(linCode);
                        }
                }
                // The station-exam list is reloaded for `e.Argument` whenever there were assigned
                // rows, even if every one was filtered out, so the view always matches the
                // database.
                View.ParticipantExamsOnStation = GetStationExamSubject(e.Argument);
            }
        }

        /// <summary>
        /// Forwards the two ids from the event to the messages service, which opens the
        /// participant's info card.
        /// </summary>
        private static void View_OnOpenCard(object sender, CustomEventArgsSecondArgument<Guid, Guid> e)
        {
            ServicesPresenter.MessagesService.CallOpenParticipantInfo(e.Argument, e.SecondArgument);
        }

        private List<StationExamSubjectEntity> GetStationExamSubject(Guid ParticipantId)
        {
            // Loads the participant's station-exam rows. When voice seating is on and GIA-9
            // distribution is configured, voice-subject rows are merged into their written
            // counterparts.
            var result =  RbdParticipantsExamsOnStation.FindStationExamSubjectEntities(ParticipantId).ToList();
            if (ServicesPresenter.Key.IsVoiceSeating() && ServicesPresenter.ConfigService.IsDistribGia9)
            {
                // The voice rows are copied into an array first, so removing them from `result`
                // inside the loop does not change the collection being enumerated.
                var vices = result.Where(x => DatSubjectsExtensions.VoiceSubjectCodes.Contains(x.SubjectCode)).ToArray();

                foreach (var voice in vices)
                {
                    // The paired written subject code is the voice code minus 20, and the written
                    // row must also have the same exam date.
                    var writtenSubjectCode = voice.SubjectCode - 20;
                    var written =
                        result.Where(x => x.SubjectCode == writtenSubjectCode).FirstOrDefault(x => x.ExamDate == voice.ExamDate);
                    // When a pair is found, the written row becomes a mixed (StandardAndVoice) row
                    // with " смешанный" appended to its name, and the voice row is removed. A
                    // voice row with no match stays in the list as is.
                    if (written != null)
                    {
                        written.GiaForm = GiaForm.StandardAndVoice;
                        written.SubjectName += " смешанный";
                        result.Remove(voice);
                    }
                }
            }
            return result;
        }
        
        protected override void PopulateInfo(ITabPageController pageController)
        {
            // The GIA-change handler is detached and IsLoading is set while the controls are
            // filled, so programmatic changes are not treated as user edits. Detaching before the
            // final re-attach also keeps the handler from being added twice over repeated calls.
            View.OnChangingGiaAllowed -= ViewOnOnChangingGiaAllowed;
            View.IsLoading = true;
            View.IsVirtualSchool = false;
            View.ParticipantId = SelectedRow.Id;

            FillGeneralPage(pageController);
            FillParamsPage(pageController);

            // The opus tab is filled from the participant's school exam assignments through the
            // `IParticipantOpus` view interface.
            if (pageController.IsNeedLoadPage((int)ParticipantCardPages.Opus))
            {
                var list = RbdParticipantsExamsOnSchool.FindSchoolExamSubjectEntities(SelectedRow.Id);
                ((IParticipantOpus) View).ParticipantsOpusOnSchool = list;
            }

            FillExamsPage(pageController);

            if (pageController.IsNeedLoadPage((int)ParticipantCardPages.ProfileSubj))
            {
                // The profiling-subject collection is loaded from the database only if the entity
                // has not loaded it yet.
                if (SelectedRow.ParticipantsProfilingSubjects == null)
                    SelectedRow.ParticipantsProfilingSubjects =
                        new Iesi.Collections.Generic.HashedSet<RbdParticipantsProfilingSubject>(
                            RbdParticipantsProfilingSubject.FindAllByParticipant(
                                SelectedRow.Id));

                // Projection query returning only the subject codes of this participant's
                // profiling subjects.
                var parCrit = DetachedCriteria.For<RbdParticipantsProfilingSubject>().Add(
                    Restrictions.Eq("Participant", SelectedRow));
                var proQ =
                    new ProjectionQuery<RbdParticipantsProfilingSubject, Int32>(parCrit,
                                                                                Projections.ProjectionList().Add(
                                                                                    Projections.Property(
                                                                                        "Subject.SubjectCode")));

                // A new, unsaved participant has no stored rows, so it gets an empty selection
                // instead of a query.
                View.ProfilingSubjectsSelected = !SelectedRow.IsNew ? proQ.Execute() : new int[0];
            }

            if (pageController.IsNeedLoadPage((int)ParticipantCardPages.ReducedSubj))
            {
                // Same lazy load and code projection as the profiling tab, for reduced subjects.
                if (SelectedRow.ParticipantsSubjects == null)
                    SelectedRow.ParticipantsSubjects =
                        new Iesi.Collections.Generic.HashedSet<RbdParticipantsSubject>(
                            RbdParticipantsSubject.FindAllByParticipant(
                                SelectedRow.Id));

                var parCrit = DetachedCriteria.For<RbdParticipantsSubject>().Add(
                    Restrictions.Eq("Participant", SelectedRow));
                var strQ =
                    new ProjectionQuery<RbdParticipantsSubject, Int32>(parCrit,
                                                                       Projections.ProjectionList().Add(
                                                                           Projections.Property(
                                                                               "Subject.SubjectCode")));

                View.ShortSubjectsSelected = !SelectedRow.IsNew ? strQ.Execute() : new int[0];
            }

            // The station-exam tab is visible only for participants not marked deleted and only
            // during the planning stage.
            View.VisibleExamOnStationPage = SelectedRow.DeleteType == DeleteType.None && ServicesPresenter.ConfigService.IsPlanningStage;
            // Station exams and duplicates are not loaded while the mass executor is active.
            if (pageController.IsNeedLoadPage((int)ParticipantCardPages.ExamOnStation) && !(Executor is ParticipantsMass))
            {
                View.ParticipantExamsOnStation = GetStationExamSubject(SelectedRow.Id);
            }

            if (pageController.IsNeedLoadPage((int)ParticipantCardPages.Duplicates) && !(Executor is ParticipantsMass))
            {
                View.DoublesList = RbdParticipants.FindDoubles(SelectedRow.Id);
            }

            // Appeals, blanks, results and certificates are loaded only for an RBD connection and
            // not in mass mode.
            if (ConnectionType.Rbd == ServicesPresenter.ConfigService.ConnectionType && !(Executor is ParticipantsMass))
            {
                if (pageController.IsNeedLoadPage((int)ParticipantCardPages.Appeal))
                {
                    View.Apells = SelectedRow.FindApells();
                }

                if (pageController.IsNeedLoadPage((int)ParticipantCardPages.Blanks))
                {
                    // For a null participant the blanks tab gets null rather than an empty result.
                    View.SheetBlanks = SelectedRow.IsNull ? null : new SheetCompectByParticipantIdQuery(SelectedRow.Id).Execute();
                }

                if (pageController.IsNeedLoadPage((int)ParticipantCardPages.Results))
                {
                    View.Answers = SelectedRow.FindAnswers();
                }
                if (pageController.IsNeedLoadPage((int)ParticipantCardPages.Certificates))
                {
                    var crs = new List<ParticipantCertEntity>();
                    // Certificates are looked up only for a non-null participant; otherwise the
                    // tab gets an empty list, not null.
                    if (!SelectedRow.IsNull)
                    {
                        crs.AddRange(PrnfCertificatePrintMain.FindCertEntites(SelectedRow.Id));
                    }
                    View.Certs = crs;
                }
            }
            // Loading is finished, so user changes to GIA are handled again.
            View.IsLoading = false;
            View.OnChangingGiaAllowed += ViewOnOnChangingGiaAllowed;
        }

        void FillExamsPage(ITabPageController pageController)
        {
            // Fills the exams tab only when the page controller asks for it.
            if (pageController.IsNeedLoadPage((int)ParticipantCardPages.Exams))
            {
                // If the General tab is already loaded for this participant, the GIA value is
                // taken from the view, which may hold an unsaved edit; otherwise it comes from the
                // entity.
                var gia = pageController.IsLoad(SelectedRow.Id, (int)ParticipantCardPages.General)
                    ? View.Gia
                    : SelectedRow.Gia;
                View.ChangeExamType(gia);
                // Saved participants rebuild the exam list from the entity; new ones use their
                // in-memory `ParticipantsExams` collection.
                if (!SelectedRow.IsNew)
                {
                    UpdateExamsList(SelectedRow);
                }
                else
                {
                    UpdateExamsList(SelectedRow.ParticipantsExams);
                }
            }

        }
    }
}
