/*
 * Presenter behind the dialog that appoints a station's auditoriums to exams on one exam date. It
 * reads flattened auditorium and appointment rows through AuditoriumsAppointmentsQuery and folds
 * them into one entry per auditorium, then binds those entries to the view. On save it writes the
 * changed appointments inside one transaction. It also builds the totals that compare distributed
 * participants with appointed places. When Modules.IsUltimateGia9 is set, a child
 * AuditoriumBunchListPresenter manages auditorium groups on the StationEntity. Callers set
 * Station, Entity, ExamDate, Exams, Subjects, GiaForm and the filter properties before ShowForm,
 * and call CreateBunchPresenter after Exams is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NHibernate.Transform;

using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations.StationEntityActions;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain.Stations.StationEntityActions.Exceptions;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Forms.Controls.Planning;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments;
using RBD.Client.Forms.Dialogs.Export;
using RBD.Client.Forms.Dialogs.MVP.AuditoriumAppointmentTotals;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class AuditoriumsAppointmentDialogPresenter : Presenter<IAuditoriumsAppointmentDialog, Form>
    {
        /// <summary>
        /// Created only in CreateBunchPresenter; every group handler below dereferences it, so that
        /// method must run before any group event fires.
        /// </summary>
        private AuditoriumBunchListPresenter _bunchListPresenter;
        
        /// <summary>
        /// Opens a modal editor for a new limit-type group with a fresh id, the default group name
        /// and the dialog's exam date. The group reaches the station only if the editor raises
        /// OnBunchChanged.
        /// </summary>
        private void View_OnBunchLimitAdd(object sender, EventArgs e)
        {
            var newBunch = new AuditoriumBunchSingleton
            {
                Id = Guid.NewGuid(),
                GroupName = "Группа",
                ExamDate = ExamDate
            };
            var presenter = new AuditoriumBunchLimitEditPresenter(typeof (AuditoriumBunchEditForm), Station,
                                                                  newBunch);
            presenter.OnBunchChanged += presenter_OnBunchChanged;
            presenter.CurrentView.ShowDialog();
        }
        
        /// <summary>
        /// Same flow as View_OnBunchLimitAdd, but for an ordinary AuditoriumBunch edited by
        /// AuditoriumBunchEditPresenter.
        /// </summary>
        private void View_OnBunchAdd(object sender, EventArgs e)
        {
            var newBunch = new AuditoriumBunch
            {
                Id = Guid.NewGuid(),
                GroupName = "Группа",
                ExamDate = ExamDate
            };
            var presenter = new AuditoriumBunchEditPresenter(typeof (AuditoriumBunchEditForm), Station,
                                                             newBunch);
            presenter.OnBunchChanged += presenter_OnBunchChanged;
            presenter.CurrentView.ShowDialog();
        }

        /// <summary>
        /// Shared by both editors through the AuditoriumBunchBase type. The group is added to the
        /// station collection and to the list presenter so the two stay in step.
        /// </summary>
        private void presenter_OnBunchChanged(AuditoriumBunchBase bunch)
        {
            Station.AuditroiumBunches.Add(bunch);
            _bunchListPresenter.AddBunch(bunch);
        }

        /// <summary>
        /// Runs only after the user confirms. The group's appointments for the dialog's exams are
        /// cleared before it leaves the station. The list is then rebuilt from the station
        /// collection, the groups are marked changed and the totals are recomputed.
        /// </summary>
        private void _bunchListPresenter_OnDeleteBunch(object sender, BunchEventArgs e)
        {
            var currentBunch = e.Bunch;
            var message = string.Format("Удалить группу '{0}'?", currentBunch.GroupName);
            if (View.ShowConfirmMessage(message))
            {
                // Clearing has to run while the group is still attached; once it is removed from
                // Station.AuditroiumBunches, the list refill below no longer shows it.
                currentBunch.Execute(new AppointmentClearBunchAction(ExamGlobalIds));

                Station.AuditroiumBunches.Remove(currentBunch);
                _bunchListPresenter.FillBunch(Station.AuditroiumBunches);
                View.SetChangeGroupsFlag(true);
                FillTotals();
            }
        }

        /// <summary>
        /// A change in reserved places changes the volumes, so the totals are recomputed as well as
        /// flagged.
        /// </summary>
        private void _bunchListPresenter_OnPlacesReservedChanged(object sender, EventArgs e)
        {
            View.SetChangeGroupsFlag(true);
            FillTotals();
        }

        /// <summary>
        /// Passes _exams.ToArray(), so Exams must already be set; a null set makes ToArray throw
        /// ArgumentNullException.
        /// </summary>
        public void CreateBunchPresenter()
        {
            _bunchListPresenter = new AuditoriumBunchListPresenter(View.BunchListView);
            _bunchListPresenter.OnPlacesReservedChanged += _bunchListPresenter_OnPlacesReservedChanged;
            _bunchListPresenter.OnDeleteBunch += _bunchListPresenter_OnDeleteBunch;
            _bunchListPresenter.OnBunchChanged += _bunchListPresenter_OnBunchChanged;
            _bunchListPresenter.SetStationExams(_exams.ToArray());
        }

        /// <summary>
        /// Unlike the places-reserved handler, a plain group edit only raises the flag and leaves
        /// the totals as they are.
        /// </summary>
        private void _bunchListPresenter_OnBunchChanged(object sender, EventArgs e)
        {
            View.SetChangeGroupsFlag(true);
        }

        /// <summary>
        /// Reloads the list from the station's groups and clears the changed flag. Callers that
        /// have just altered groups raise the flag again right after calling this.
        /// </summary>
        public void BuildGroups()
        {
            _bunchListPresenter.FillBunch(Station.AuditroiumBunches);
            View.SetChangeGroupsFlag(false);
        }

        /// <summary>
        /// Refuses to run when the station has no participant counts. Otherwise it runs the
        /// distribution action for the dialog's exam ids.
        /// </summary>
        private void View_OnAutoAppointBunches(object sender, EventArgs e)
        {
            if (!Station.ParticipantCounts.Any())
            {
                View.ShowErrorMessage("Невозможно выполнить назначение\nНет распределённых участников");
            }
            else
            {
                try
                {
                    Station.Execute(new StationExamAppointDistributedPeopleAction(ExamGlobalIds));
                }
                catch (NoPlacesSummaryException except)
                {
                    BuildGroups();
                    View.SetChangeGroupsFlag(true);
                    FillTotals();

                    var entities = except.NoPlaceEntities.Select(x => x.GetMessage()).ToArray();
                    View.ShowWarningMessage(string.Format("Недостаточно мест для следующих экзаменов:\n - {0}", string.Join("\n - ", entities)));
                    return;
                }
                catch (Exception ex)
                {
                    View.ShowErrorMessage(string.Format("Невозможно выполнить назначение\n{0}", ex.Message));;
                }
                
                BuildGroups();
                View.SetChangeGroupsFlag(true);
                FillTotals();
            }
        }

        /// <summary>
        /// Public fields that start as empty lambdas, so View_Next and View_Previus can invoke them
        /// without a null check. The owner adds its own handlers with += to move between stations.
        /// </summary>
        public EventHandler OnNextPPE = (a, b) => { };
        public EventHandler OnPreviousPPE = (a, b) => { };

        /// <summary>
        /// The totals lists start empty so that FillTotalsGve can enumerate RegistryTotals before a
        /// caller assigns it. The group events are wired only under Modules.IsUltimateGia9.
        /// </summary>
        public AuditoriumsAppointmentDialogPresenter(Type form)
            : base(form)
        {
            View.Next += View_Next;
            View.Previus += View_Previus;
            View.Save += View_Save;
            View.RecalcTotal += FillTotals;
            View.OnValidate += View_OnValidate;

            RegistryTotals = new List<ExamsParticipantCount>();
            DistributedTotals = new List<ExamsParticipantCount>();
            View.OnQueryIsLockExamEntity += View_OnQueryIsLockExamEntity;
            if (Modules.IsUltimateGia9)
            {
                View.OnAutoAppointBunches += View_OnAutoAppointBunches;
                View.OnBunchAdd += View_OnBunchAdd;
                View.OnBunchLimitAdd += View_OnBunchLimitAdd;
            }
        }

        /// <summary>
        /// Blocks saving only for the written GVE case. Every other form and test type is reported
        /// valid.
        /// </summary>
        private void View_OnValidate(object sender, ValidateEventArgs e)
        {
            e.IsValid = true;

            if (GiaForm == GiaForm.Written && TestTypeCode == TestTypeCode.Gve)
            {
                // Any Needed row means distributed participants exceed appointed places for that
                // exam-and-format key. For example, 30 distributed and 25 places produce one line
                // reporting 5 participants.
                var lackOfAuditoryTotal = FillTotalsGve().Where(x => x.Type == AuditoryTotalsType.Needed).ToArray();
                if (lackOfAuditoryTotal.Any())
                {
                    var sb = new StringBuilder("Невозможно сохранить назначение аудиторий Нехватка аудиторного фонда:");
                    sb.AppendLine();
                    foreach (var total in lackOfAuditoryTotal)
                    {
                        sb.AppendFormat("\tпо {0} для ({1}) Участников", total.Subject, total.Value);
                        sb.AppendLine();
                    }
                    View.ShowErrorMessage(sb.ToString());
                    e.IsValid = false;
                }
            }
        }

        /// <summary>
        /// An exam entity is locked when it holds an appointment for an exam outside ExamGlobalIds.
        /// Example: appointed {1,2} with dialog exams {1} leaves {2} after Except, so the entity is
        /// locked. An entity with no appointments is never locked.
        /// </summary>
        private void View_OnQueryIsLockExamEntity(object sender, QueryIsLockExamEntityEventArgs e)
        {
            var list = e.ExamEntity.Appointed.Select(x => x.ExamGlobalID).ToArray();

            e.IsLock = list.Except(ExamGlobalIds).Any();
        }

        private void View_Previus(object sender, EventArgs e)
        {
            OnPreviousPPE(this, e);
        }

        private void View_Next(object sender, EventArgs e)
        {
            OnNextPPE(this, e);
        }

        /// <summary>
        /// Null means no restriction. Special narrows both the queries and the
        /// distributed-participant count to limited-capacity auditoriums.
        /// </summary>
        public LimitPotencial? LimitPotencialRestrict { get; set; }
        public bool ExcludeSpec { get; set; }
        public bool ExcludeExecuteAuditorium { get; set; }
        public GiaForm GiaForm { get; set; }
        public TestTypeCode TestTypeCode { get; set; }

        public AuditoriumExamsApointmentEntity Entity { get; set; }

        /// <summary>
        /// Filled for the written form; EntityNormalizeExecuteVerbal and
        /// EntityNormalizePrepareVerbal are filled for the verbal form. Each holds one entry per
        /// auditorium, built by GetNormalizeEntity.
        /// </summary>
        public List<AuditoriumsAppointmentOnExam> EntityNormalize { get; set; }
        public List<AuditoriumsAppointmentOnExam> EntityNormalizeExecuteVerbal { get; set; }
        public List<AuditoriumsAppointmentOnExam> EntityNormalizePrepareVerbal { get; set; }

        /// <summary>
        /// Only settable from outside; FillTotalsGve reads RegistryTotals to emit the Registry
        /// rows.
        /// </summary>
        public IEnumerable<ExamsParticipantCount> RegistryTotals { private get; set; }
        public IEnumerable<ExamsParticipantCount> DistributedTotals { private get; set; }

        public StationEntity Station { get; set; }

        public string ExamDate { get; set; }

        private HashSet<int> _subjects;

        /// <summary>
        /// The setter also pushes the joined subject code names to the view, and it tests the
        /// incoming value with Contains, so it expects a set rather than null.
        /// </summary>
        public HashSet<int> Subjects
        {
            get { return _subjects; }
            set
            {
                var subjectName = DatSubjects.FindAll().Where(x => value.Contains(x.SubjectCode)).Select(x => x.SubjectCodeName).ListToString(true);
                View.SubjectName = subjectName;
                _subjects = value;
            }
        }

        public bool LockExamDate { set { View.LockExamDate = value; } }

        private HashSet<int> _exams = null;

        /// <summary>
        /// The view receives the set before the field stores it.
        /// </summary>
        public HashSet<int> Exams
        {
            get { return _exams; }
            set
            {
                View.Exams = value;
                _exams = value;
            }
        }

        /// <summary>
        /// Used to decide entity locks, to clear deleted groups, to auto-appoint, and to save in
        /// the StandardAndVoice form.
        /// </summary>
        public int[] ExamGlobalIds { get; set; }

        /// <summary>
        /// TotalRecord and CurrentIndex only feed the header label built in PopulateDialogInfo.
        /// </summary>
        public int TotalRecord { get; set; }

        public int CurrentIndex { get; set; }

        /// <summary>
        /// Every write runs in one ActiveRecord TransactionScope. The verbal form saves the execute
        /// list and then the prepare list with isPrepare set. The written form saves its single
        /// list, and StandardAndVoice runs three station actions.
        /// </summary>
        private void View_Save(object sender, EventArgs e)
        {
            using (var ts = new TransactionScope())
            {
                try
                {
                    if (GiaForm == GiaForm.Verbal)
                    {
                        SaveCurrentChagedList(View.ChangedListExecute, false);
                        SaveCurrentChagedList(View.ChangedListPrepare, true);
                    }
                    else if (GiaForm == GiaForm.Written)
                    {
                        SaveCurrentChagedList(View.ChangedList, false);
                    }
                    else if (GiaForm == GiaForm.StandardAndVoice)
                    {
                        // For the written-and-oral form the appointment steps run in this order: voice
                        // appointments, replacing the groups for the exam date, then saving
                        // auditorium appointments.
                        Station.Execute(new StationWrittenPreparationAndVoiceAppointmentAction());
                        Station.Execute(new AuditoriumBunchReplaceAllAction(ExamDate));
                        Station.Execute(new StationAuditoriumAppointsSave(ExamGlobalIds));
                        // The groups were just written by the replace action, so the changed flag
                        // is cleared.
                        View.SetChangeGroupsFlag(false);
                    }
                }
                catch (Exception exept)
                {
                    // Only two SQL errors are recognized: a unique-index violation and an error
                    // raised by a trigger, both read from the inner SqlException. Either one rolls
                    // back and informs the user. Any other exception is rethrown.
                    var ex = exept.InnerException as System.Data.SqlClient.SqlException;
                    if (ex != null && ex.Number == SqlHelper.ViolationInUniqueIndex)
                    {
                        View.ShowInfoMessage(string.Format("Одна из аудиторий уже имеет назначение на этот экзамен.\nНазначение аудиторий не сохранено.\nИнформации о назначениях обновлена", 1));
                        ts.VoteRollBack();
                        // Clearing the NHibernate session drops the entities changed in this
                        // attempt, so the reload after the scope reads database state instead of
                        // the rolled-back objects.
                        SessionFactory.Session.Clear();
                    }
                    else if (ex != null && ex.Number == SqlHelper.TriggerRaiseException)
                    {
                        View.ShowInfoMessage(string.Format("Одна из аудиторий уже имеет назначение на этот день в другой форме.\nНазначение аудиторий не сохранено.\nИнформации о назначениях обновлена", 1));
                        ts.VoteRollBack();
                        SessionFactory.Session.Clear();
                    }
                    else
                    {
                        throw exept;
                    }
                }
            }
            // Runs after the scope is disposed, whether it committed or rolled back. Other open
            // forms of the same view type refresh, then this dialog reloads.
            UIService.RefreshFormsData<IAuditoriumsAppointmentDialog>(View);
            PopulateDialogInfo();
        }

        /// <summary>
        /// Does nothing for a null list. For each auditorium it processes only the appointment
        /// items flagged HasChange.
        /// </summary>
        private void SaveCurrentChagedList(IEnumerable<AuditoriumsAppointmentOnExam> list, bool isPrepare)
        {
            if (list == null) return;

            foreach (var auditory in list)
            {
                var forceUpdate = false;
                // A missing exam format is written as code 0.
                var examFormatCode = auditory.ExamFormatCode ?? 0;
                var changeItem = auditory.Appointed.Where(x => x.HasChange);

                // For GVE, a changed auditorium with no changed items is likely an edit to the
                // auditorium row itself, such as its format. All of its items are then pushed
                // through with forceUpdate so the new format reaches the database.
                if (TestTypeCode == TestTypeCode.Gve && !changeItem.Any() && auditory.HasChange)
                {
                    changeItem = auditory.Appointed;
                    forceUpdate = true;
                }
                foreach (var item in changeItem)
                {
                    var stationExamID = auditory.StationId;
                    var examGlobalId = item.ExamGlobalID;
                    var auditoriumId = auditory.AuditoryId;
                    // Set for every processed item, so the flag is raised as soon as any change is
                    // written.
                    View.HasChange = true;

                    switch (item.ActionType(forceUpdate))
                    {
                        // The auditorium link is located by station id and exam global id, then
                        // removed from the collection and deleted. A link that no longer exists is
                        // skipped.
                        case AuditoriumExamsItemActionType.Delete:
                            var stationForDel = RbdStationsExams.Find(stationExamID, examGlobalId);
                            if (stationForDel != null)
                            {
                                var auditoriumForDel = stationForDel.StationExamAuditories.FirstOrDefault(x => x.Auditorium.Id == auditoriumId);
                                if (auditoriumForDel != null)
                                {
                                    stationForDel.StationExamAuditories.Remove(auditoriumForDel);
                                    auditoriumForDel.Delete();
                                }
                            }
                            break;
                        // Overwrites both the place count and the exam format on the existing
                        // link.
                        case AuditoriumExamsItemActionType.Update:
                            var stationsForUpdate = RbdStationsExams.Find(stationExamID, examGlobalId);
                            if (stationsForUpdate != null)
                            {
                                var audtoriumForUpdate = stationsForUpdate.StationExamAuditories.FirstOrDefault(x => x.Auditorium.Id == auditoriumId);
                                if (audtoriumForUpdate != null)
                                {
                                    audtoriumForUpdate.PlacesCount = item.AppliedAuditoriumsPlacesCount;
                                    audtoriumForUpdate.ExamFormatCode = (ExamFormatCode)examFormatCode;
                                    audtoriumForUpdate.Update();
                                }
                            }

                            break;
                        // Creates the station-exam record through AddExamAutoAppoint when it is
                        // missing, then attaches the auditorium with its place count, prepare flag
                        // and format.
                        case AuditoriumExamsItemActionType.Insert:
                            var stationsForinsert = RbdStationsExams.Find(auditory.StationId, item.ExamGlobalID);
                            if (stationsForinsert == null)
                            {
                                var station = ActiveRecordBase<RbdStations>.Find(auditory.StationId);
                                var datExams = DatExams.Find(item.ExamGlobalID);
                                stationsForinsert = station.AddExamAutoAppoint(datExams);

                            }
                            var auditoriumForInsert = ActiveRecordBase<RbdAuditoriums>.Find(auditory.AuditoryId);
                            stationsForinsert.AddAuditorium(auditoriumForInsert, item.AppliedAuditoriumsPlacesCount, isPrepare,
                                                         (ExamFormatCode)examFormatCode);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the header, configures the controls for GiaForm, reloads the auditorium data and
        /// recomputes the totals. StandardAndVoice loads no list here, because its totals come from
        /// the station model.
        /// </summary>
        public void PopulateDialogInfo()
        {
            View.LabelInfo = string.Format("ППЭ: {0} из {1}", CurrentIndex, TotalRecord);
            View.StationCode = Entity.StationCode;
            View.StationName = Entity.StationName;
            View.IsStationLock = Entity.IsStationLocked;

            View.SetupControl(GiaForm);

            // Only Special yields true; a null restriction yields false.
            View.LimitAuditoriumsOnly = LimitPotencialRestrict == LimitPotencial.Special ? true : false;

            if (GiaForm == GiaForm.Verbal)
            {
                // The execute query receives the restriction only when it is Special. The
                // preparation query below always runs without one.
                var executeRestrict = LimitPotencialRestrict == LimitPotencial.Special ? LimitPotencialRestrict : null;
                var auditory = new AuditoriumsAppointmentsQuery(Entity.StationID, ExamDate, executeRestrict, VideoControlOnly, ExamForm.Voice, false).Execute(); //for verbal;

                // isVerbal is true only for execute auditoriums, so only their volume goes through
                // the voice volume policy.
                EntityNormalizeExecuteVerbal = GetNormalizeEntity(auditory, true);
                View.DataBindExecute(EntityNormalizeExecuteVerbal);

                var auditory1 = new AuditoriumsAppointmentsQuery(Entity.StationID, ExamDate, null, VideoControlOnly, ExamForm.Preparation, false).Execute(); //for verbal;
                EntityNormalizePrepareVerbal = GetNormalizeEntity(auditory1, false);
                View.DataBindPrepare(EntityNormalizePrepareVerbal);
            }
            else if (GiaForm == GiaForm.Written)
            {
                // The exam format column appears only for GVE, matching the format-keyed GVE
                // totals.
                View.ShowExamFormat = TestTypeCode == TestTypeCode.Gve;

                var auditory = new AuditoriumsAppointmentsQuery(
                    Entity.StationID,
                    ExamDate,
                    LimitPotencialRestrict,
                    VideoControlOnly,
                    GveAuditoryOnly ? ExamForm.Gve : ExamForm.None,
                    ExcludeExecuteAuditorium).Execute(); //for written;

                EntityNormalize = GetNormalizeEntity(auditory, false);

                View.DataBind(EntityNormalize);
            }
            FillTotals();
        }

        /// <summary>
        /// The query returns one row per auditorium-and-appointment combination. Rows are grouped
        /// by AuditoryId, the auditorium attributes are taken from the group's first row, and the
        /// appointments are collected into Appointed. Example: rows (A, exam 1, 10), (A, exam 2, 5)
        /// and (B, no exam) give A with two items and B with an empty list.
        /// </summary>
        private List<AuditoriumsAppointmentOnExam> GetNormalizeEntity(AuditoriumsAppointmentOnExam[] auditory, bool isVerbal)
        {
            var normalizeList = new List<AuditoriumsAppointmentOnExam>();
            foreach (var onExam in auditory.Select(x => x.AuditoryId).Distinct())
            {
                var auditoriyAppointments = auditory.Where(x => x.AuditoryId == onExam).ToList();
                var normalizeItem = new AuditoriumsAppointmentOnExam();

                normalizeItem.AuditoryCode = auditoriyAppointments.First().AuditoryCode;
                normalizeItem.AuditoryId = onExam;
                normalizeItem.StationId = auditoriyAppointments.First().StationId;
                normalizeItem.AuditoryName = auditoriyAppointments.First().AuditoryName;
                normalizeItem.ExamFormatCode = auditoriyAppointments.First().ExamFormatCode;
                normalizeItem.Init();

                // A null restriction is treated as Hight when the voice volume is converted.
                var restirct = LimitPotencialRestrict ?? LimitPotencial.Hight;
                normalizeItem.Volume = isVerbal
                                           ? PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(auditoriyAppointments.First().Volume, restirct)
                                           : auditoriyAppointments.First().Volume;

                // Collects the distinct non-null tmp_SubjectProf values across all of the
                // auditorium's rows.
                normalizeItem.SubjectProf = auditoriyAppointments.Where(x => x.tmp_SubjectProf.HasValue).Select(x => x.tmp_SubjectProf.Value).Distinct().ToArray();
                normalizeItem.LimitPotencial = auditoriyAppointments.First().LimitPotencial;
                normalizeItem.IsLab = auditoriyAppointments.First().IsLab;


                // Rows without an exam id are dropped. The remaining rows must carry the
                // station-exam id and place count, since .Value is read unconditionally. Distinct
                // on the anonymous type compares all three fields and collapses rows that repeat
                // the same appointment.
                var appointItem = auditoriyAppointments.Where(x => x.tmp_ExamGlobalID != null)
                                                    .Select(x => new
                                                        {
                                                            StationsExamsID = x.tmp_StationsExamsID.Value,
                                                            AppliedAuditoriumsPlacesCount = x.tmp_AppliedAuditoriumsPCnt.Value,
                                                            ExamGlobalID = x.tmp_ExamGlobalID.Value
                                                        })
                                                    .Distinct()
                                                    .ToList();

                foreach (var item in appointItem)
                {
                    normalizeItem.Appointed.Add(new AuditoriumExamsItem(item.AppliedAuditoriumsPlacesCount, item.ExamGlobalID, item.StationsExamsID));
                }
                normalizeList.Add(normalizeItem);
            }

            return normalizeList;
        }

        /// <summary>
        /// Also wired to View.RecalcTotal. A GiaForm value outside these three cases leaves the
        /// view's totals untouched.
        /// </summary>
        private void FillTotals()
        {
            switch (GiaForm)
            {
                case GiaForm.Written:
                    View.SetAuditoryTotals = TestTypeCode == TestTypeCode.Gve ? FillTotalsGve() : FillTotalsStandard();
                    break;
                case GiaForm.Verbal:
                    View.SetAuditoryTotals = FillTotalsVerbal();
                    break;
                case GiaForm.StandardAndVoice:
                    // For the written-and-oral form the totals come from the station model, not from the
                    // normalized lists.
                    View.SetAuditoryTotals = AuditoriumAppointmentStandardAndVerbalCalculator.Calculate(Station, Subjects).ToList();
                    break;
            }
        }

        /// <summary>
        /// Builds the GVE totals key: the subject code name, followed in parentheses by the first
        /// character of the exam format's description. The same exam in two formats therefore
        /// yields two keys.
        /// </summary>
        public string ExamDescForTotals(int examId, int examFormat)
        {
            return string.Format("{0}({1})", DatExams.Find(examId).SubjectCode.SubjectCodeName, ((ExamFormatCode)examFormat).GetDescription().Substring(0, 1));
        }

        /// <summary>
        /// Returns an empty list when nothing is loaded, so validation then passes. Otherwise it
        /// emits Volume rows (places summed per key across auditoriums), Registry rows, Distributed
        /// rows from a station query, and a Needed row for each key whose distributed count exceeds
        /// its volume.
        /// </summary>
        private List<AuditoryTotals> FillTotalsGve()
        {
            var total = new List<AuditoryTotals>();

            if (EntityNormalize != null && EntityNormalize.Any())
            {
                var appointedTotal = new List<RBD.Client.Common.Entity.Tuple<string, int>>();
                foreach (var auditory in EntityNormalize)
                {
                    // An auditorium's format applies to every one of its appointments; a null
                    // format is taken as 0.
                    appointedTotal.AddRange(auditory.Appointed.Select(x => new RBD.Client.Common.Entity.Tuple<string, int>(ExamDescForTotals(x.ExamGlobalID, auditory.ExamFormatCode ?? 0), x.AppliedAuditoriumsPlacesCount)));
                }

                IEnumerable<AuditoryTotals> testAppoint = appointedTotal.GroupBy(x => x.X1).Select(
                    c =>
                    new AuditoryTotals { Subject = c.Key, Type = AuditoryTotalsType.Volume, Value = c.Sum(x => x.X2) });

                total.AddRange(testAppoint);
                total.AddRange(
                    RegistryTotals.Select(
                        c =>
                        new AuditoryTotals
                            {
                                Subject = ExamDescForTotals(c.ExamGlobalID, c.ExamFormatCode),
                                Type = AuditoryTotalsType.Registry,
                                Value = c.ParticipantCount,
                            }));

                // Counts only distributed participants of this station for the dialog's exams,
                // split by exam format. The count is limited to limited-capacity auditoriums when
                // the restriction is Special.
                var query = new ParticipantExamsForCalculate();
                query.ExamGlobalIds = Exams.ToArray();
                query.LimitAuditoriumsOnly = LimitPotencialRestrict != null && LimitPotencialRestrict == LimitPotencial.Special;
                query.GroupByExamFormat = true;
                query.DistributedOnly = true;
                query.StationIds = new[] { Entity.StationID };

                var distributedTotals = query.Execute();
                total.AddRange(distributedTotals.Select(
                    c =>
                    new AuditoryTotals
                        {
                            Subject = ExamDescForTotals(c.ExamGlobalID, c.ExamFormatCode),
                            Type = AuditoryTotalsType.Distributed,
                            Value = c.ParticipantCount,
                        }));

                // Registry rows share the key but are ignored here. Example: Volume 20 and
                // Distributed 26 give Needed 6, while 26 against 30 adds no row.
                var needed = total.GroupBy(x => x.Subject).Select(
                    x =>
                    new
                        {
                            SubjectName = x.Key,
                            Distributed = x.Where(y => y.Type == AuditoryTotalsType.Distributed).Sum(y => y.Value),
                            Volume = x.Where(y => y.Type == AuditoryTotalsType.Volume).Sum(y => y.Value),
                        }).Where(x => x.Distributed > x.Volume).ToArray();

                total.AddRange(needed.Select(c =>
                                             new AuditoryTotals
                                                 {
                                                     Subject = c.SubjectName,
                                                     Type = AuditoryTotalsType.Needed,
                                                     Value = c.Distributed - c.Volume
                                                 }));

            }

            return total;
        }

        /// <summary>
        /// Emits three rows per subject in Subjects. Needed is clamped at zero and always present,
        /// unlike in the GVE totals. Example: 40 distributed and 45 places give Needed 0.
        /// </summary>
        private List<AuditoryTotals> FillTotalsStandard()
        {
            var total = new List<AuditoryTotals>();

            if (EntityNormalize != null && EntityNormalize.Any())
            {
                total = new List<AuditoryTotals>();
                foreach (var subject in Subjects)
                {
                    var subjectName = DatSubjects.Find(subject).SubjectName;
                    var list = EntityNormalize.Where(x => x.Appointed.Count(y => y.SubjectCode == subject) > 0);
                    // The distributed count comes from the entity's auditorium items rather than
                    // from a query.
                    int subjectDistributed = Entity.AuditoriumItems.Where(x => x.SubjectCode == subject).Sum(y => y.AppliedParticipantsCount);
                    int subjectVolumeValue = list.Sum(x => x.Appointed.Where(y => y.SubjectCode == subject)
                                                              .Sum(y => y.AppliedAuditoriumsPlacesCount));

                    total.Add(new AuditoryTotals { Subject = subjectName, Type = AuditoryTotalsType.Distributed, Value = subjectDistributed });
                    total.Add(new AuditoryTotals { Subject = subjectName, Type = AuditoryTotalsType.Volume, Value = subjectVolumeValue });
                    total.Add(new AuditoryTotals { Subject = subjectName, Type = AuditoryTotalsType.Needed, Value = Math.Max(subjectDistributed - subjectVolumeValue, 0) });
                }
            }

            return total;
        }

        /// <summary>
        /// Expects both verbal lists to be loaded by PopulateDialogInfo. Needed compares the
        /// distributed count with execute places and NeededPrepare with preparation places, each
        /// clamped at zero.
        /// </summary>
        private List<AuditoryTotals> FillTotalsVerbal()
        {
            var total = new List<AuditoryTotals>();
            foreach (var subject in Subjects)
            {
                var subjectName = DatSubjects.Find(subject).SubjectName;
                var listExecute = EntityNormalizeExecuteVerbal.Where(x => x.Appointed.Count(y => y.SubjectCode == subject) > 0);
                var listPrepare = EntityNormalizePrepareVerbal.Where(x => x.Appointed.Count(y => y.SubjectCode == subject) > 0);
                int subjectDistributed = Entity.AuditoriumItems.Where(x => x.SubjectCode == subject).Sum(y => y.AppliedParticipantsCount);
                int subjectExecuteValue = listExecute.Sum(x => x.Appointed.Where(y => y.SubjectCode == subject)
                                                          .Sum(y => y.AppliedAuditoriumsPlacesCount));
                int subjectPrepareValue = listPrepare.Sum(x => x.Appointed.Where(y => y.SubjectCode == subject)
                                                          .Sum(y => y.AppliedAuditoriumsPlacesCount));

                total.Add(new AuditoryTotals { Subject = subjectName, Type = AuditoryTotalsType.Distributed, Value = subjectDistributed });
                total.Add(new AuditoryTotals { Subject = subjectName, Type = AuditoryTotalsType.ExecuteVolume, Value = subjectExecuteValue });
                total.Add(new AuditoryTotals { Subject = subjectName, Type = AuditoryTotalsType.PrepareVolume, Value = subjectPrepareValue });
                total.Add(new AuditoryTotals { Subject = subjectName, Type = AuditoryTotalsType.Needed, Value = Math.Max(subjectDistributed - subjectExecuteValue, 0) });
                total.Add(new AuditoryTotals { Subject = subjectName, Type = AuditoryTotalsType.NeededPrepare, Value = Math.Max(subjectDistributed - subjectPrepareValue, 0) });
            }
            return total;
        }

        public bool VideoControlOnly { get; set; }
        public bool GveAuditoryOnly { get; set; }

        /// <summary>
        /// The first exam on ExamDate supplies the wave name, so at least one exam must exist for
        /// that date. Exams and Subjects must be set before this call, since both are read here.
        /// </summary>
        public DialogResult ShowForm(Control owner)
        {
            var stage = DatExams.FindAll().FirstOrDefault(x => x.ExamDate == ExamDate);
            View.StageName = stage.WaveObjectCode.WaveName;
            View.ExamDate = ExamDate;
            View.Exams = Exams;
            View.SubjectName = DatSubjects.FindAll().Where(x => Subjects.Contains(x.SubjectCode)).Select(x => x.SubjectCodeName).ListToString(true);
            PopulateDialogInfo();
            // Shows the form modally; the dialog result goes back to the caller after all loading
            // is done.
            return CurrentView.ShowDialog(owner);
        }
    }
}
