/*
 * Runs a manual seating dialog for one station and a set of exams: it loads the participants still
 * to be seated, lets the operator choose an auditorium and a place, and stores the seat
 * assignments. For standard seating, each save writes a place record and a seating property
 * straight away inside a transaction. For oral seating, chosen auditoriums are only buffered in
 * memory. The save-and-close handler then gives each buffered participant a standard place and a
 * free queue number. View events wired in the constructor drive every action, and SeatingChanged
 * tells the caller whether anything was written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.SeatingQueries;
using RBD.Client.Interfaces;
using RBD.Client.Services.SeatingServices;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class ManualSeatingPresenter : RBD.Client.MVP.Presenter<IManualSeating, Form>
    {
        #region Параметры журнала для рассадки

        /// <summary>
        /// True when the first exam's test type code is Gve; it is decided once, from the first
        /// exam only, and chooses both the standard-seating query variant and whether the limit
        /// column is shown.
        /// </summary>
        private readonly bool _isGve;
        private readonly Guid _stationId;
        /// <summary>
        /// Exam global ids covered by the dialog; the first element also supplies the date shown in
        /// the title and the GVE flag, so the array must not be empty (First throws on an empty
        /// sequence).
        /// </summary>
        private readonly int[] _exams;
        /// <summary>
        /// Chooses between the oral path and the standard path in BuidList and View_Remove.
        /// </summary>
        private bool IsVerbal { get; set; }
        /// <summary>
        /// Place limits per auditorium and exam, filled only on the oral path of BuidList and read
        /// by MoreThanMaxInVoiceAuditory; on the standard path it stays null.
        /// </summary>
        private AuditoriumsLimitCount[] _auditoriumsLimitCount;
        /// <summary>
        /// One auditorium together with the participants assigned to it during oral seating, held
        /// in memory until ViewOnOnSaveClose writes them.
        /// </summary>
        private class AuditoryEntity
        {
            public Guid Id;
            public List<ParticipantManualSeatingEntity> ParticipantSeatingEntities { get; set; }

            public AuditoryEntity(Guid id)
            {
                Id = id;
                ParticipantSeatingEntities = new List<ParticipantManualSeatingEntity>();
            }
        }

        public IDictionaryPresenter Presenter { get; set; }
        /// <summary>
        /// Pending oral assignments, at most one entry per auditorium because View_VoiceSave reuses
        /// an existing entry; it is discarded if the dialog closes without the save-and-close
        /// event.
        /// </summary>
        private List<AuditoryEntity> BufferAuditoryEntities { get; set; }

        /// <summary>
        /// A physical place plus the queue numbers already used on it; QueueLength is compared with
        /// the voice queue count to decide whether the place can take one more participant.
        /// </summary>
        private class PlaceEntity
        {
            public Guid Id;

            public int QueueLength
            {
                get { return OccupiedQueue.Count; }
            }

            public List<int> OccupiedQueue { get; set; }
            public PlaceEntity()
            {
                OccupiedQueue = new List<int>();
            }
        }

        #endregion

        public ManualSeatingPresenter(Type form, Guid stationId, int stationCode, string stationName, int[] exams, bool isVerbaal)
            : base(form)
        {
            SeatingChanged = false;
            _stationId = stationId;
            _exams = exams;
            _isGve = DatExams.Find(exams.First()).TestTypeCode == (int)TestTypeCode.Gve;
            IsVerbal = isVerbaal;

            View.OnSaveClose += ViewOnOnSaveClose;
            View.Save += View_Save;
            View.SelectVoiceSpecialAuditory += View_VoiceSave;
            View.BindPlaces += View_BindPlaces;
            View.Remove += View_Remove;
            View.BindAuditoriums += View_BindAuditoriums;
            View.ShowLimitColumn = _isGve;

            View.StationExamName = string.Format("ППЭ: {0}-{1}, Дата:({2})", stationCode, stationName,
                                                 DatExams.Find(exams.First()).ExamDate);
            // Runs after IsVerbal and _isGve are assigned, because both choose which query
            // BuidList executes.
            BuidList();
            BufferAuditoryEntities = new List<AuditoryEntity>();
        }

        /// <summary>
        /// Writes the buffered oral assignments: it clears old seats, rebuilds the free queue slots
        /// for each auditorium, then fills places in order, all inside one outer transaction.
        /// </summary>
        private void ViewOnOnSaveClose()
        {
            var voiceQueue = new List<int>();
            // Holds the queue numbers 1..N, where N is GetVoiceQueueCount(true); for example, N =
            // 3 gives [1, 2, 3].
            for (int i = 1; i < PreparationAuditoryVolumePolicy.GetVoiceQueueCount(true) + 1; i++) voiceQueue.Add(i);

            using (var tr = new TransactionScope())
            {
                // Gathers the existing oral seat records of the buffered participants;
                // participants without one (empty id) need no delete.
                var automaticaly = new List<Guid>();
                foreach (var auditoryEntity in BufferAuditoryEntities)
                {
                    foreach (var participantSeatingEntity in auditoryEntity.ParticipantSeatingEntities)
                    {
                        if (participantSeatingEntity.PExamPlacesOnStationID != Guid.Empty)
                        {
                            automaticaly.Add(participantSeatingEntity.PExamPlacesOnStationID);
                        }
                    }
                }
                // Existing oral-exam seats of re-queued participants are deleted inside the outer
                // transaction; the inner scope's end writes the deletes out (ThreadScopeInfo flushes
                // the session when a scope ends), so the SQL below, on the same session, no longer
                // sees them. That way the participant's old slot counts as free again.
                if (automaticaly.Any())
                {
                    using (new TransactionScope(TransactionMode.Inherits))
                    {
                        RbdParticipantsVerbalExamPlacesOnStation.DeleteAll(automaticaly.ToArray());
                    }
                }
                foreach (var auditoryEntity in BufferAuditoryEntities)
                {
                    var auditory = RbdAuditoriums.Find(auditoryEntity.Id);
                    // Only places that are not bad and are of the Standard type can receive oral
                    // participants.
                    var voicePlaces = auditory.Places.Where(x => !x.IsBad && x.PlaceType == PlaceType.Standard);
                    List<TORNETOR.Client.Dto.ParticipantsVerbalExamPlacesOnStationDto> occupiedPlaces = RbdParticipantsVerbalExamPlacesOnStation.FindDtoAllByAuditoryAndExamDate(new[] {auditoryEntity.Id}, _exams);                    
                    // Each place's used queue numbers are those of stored records at the same row
                    // and column; a place that nobody occupies gets an empty list.
                    var hardPlace = voicePlaces.Select(placeItem => new PlaceEntity()
                                                                        {
                                                                            Id = placeItem.Id,
                                                                            OccupiedQueue = occupiedPlaces.Where(x => x.Col == placeItem.Col && x.Row == placeItem.Row).Select(x => x.Queue).ToList()
                                                                        }).ToList();
                    foreach (var participantSeating in auditoryEntity.ParticipantSeatingEntities)
                    {
                        // Takes the first place, in the auditorium's place order, that still has a
                        // free queue slot, so one place fills up to N before the next is used.
                        PlaceEntity place = hardPlace.FirstOrDefault(x => x.QueueLength < PreparationAuditoryVolumePolicy.GetVoiceQueueCount(true));
                        if (place == null)
                        {
                            // Votes the outer scope to roll back before throwing, so the deletes
                            // and the records created so far in this save are not committed and
                            // the dialog stays open.
                            tr.VoteRollBack();
                            throw new Exception("Закончились места");
                        }
                        Guid id = Guid.NewGuid();
                        RbdStationsExams rbdStationsExams = RbdStationsExams.FindByStationAndExam(_stationId, participantSeating.ExamGlobalID);
                        var rpotos = new RbdParticipantsVerbalExamPlacesOnStation
                                          {
                                              Id = id,
                                              StationExamAuditory =
                                                  RbdStationExamAuditory.FindByStationExamAndAuditorium(rbdStationsExams.Id, auditoryEntity.Id),
                                              PlacesID = RbdcPlaces.Find(place.Id),
                                              ParticipantsExamsOnStation = RbdParticipantsExamsOnStation.FindByParticipantExamAndExam(participantSeating.ParticipantId, participantSeating.ExamGlobalID),
                                              IsManual = true
                                          };
                        // Except keeps the order of voiceQueue, so the lowest unused number is
                        // taken; for example, occupied [1, 3] with N = 3 yields 2.
                        rpotos.Queue = voiceQueue.Except(place.OccupiedQueue).ElementAt(0);
                        // Recording the number keeps the next participant placed here from getting
                        // the same queue number and increases QueueLength for the check above.
                        place.OccupiedQueue.Add(rpotos.Queue);
                        rpotos.Create();
                    }
                }
                Locker.ParticipantSeatingClear();
                SeatingChanged = true;
            }
            // Closes the view only after the transaction scope has been disposed, that is, after
            // the writes have completed.
            CurrentView.Close();
        }

        public bool SeatingChanged { get; set; }
        /// <summary>
        /// Deletes the seat records of the selected participants that have one, then rebuilds the
        /// list; selected participants with an empty record id are skipped.
        /// </summary>
        private void View_Remove()
        {
            EventHandler removeHandler = delegate
            {
                Guid[] ids;
                // A new transaction makes the deletes commit on their own, independent of any
                // surrounding scope.
                using (var tr = new TransactionScope(TransactionMode.New))
                {
                    ids =
                        View.LimitedParticipantsSelected.Where(x => x.PExamPlacesOnStationID != Guid.Empty).Select(
                            x => x.PExamPlacesOnStationID).ToArray();

                    if (IsVerbal)
                    {
                        RbdParticipantsVerbalExamPlacesOnStation.DeleteAll(ids);
                    }
                    else
                    {
                        // Seating properties point at the standard place records, so they are
                        // deleted and flushed before the records they reference.
                        var seatingProperties = RbdSeatingProperty.FindAll(Restrictions.In("PExamPlacesOnStationID.Id", ids));
                        seatingProperties.Do(x => x.DeleteAndFlush());
                        RbdParticipantsExamPlacesOnStation.DeleteAll(ids);
                    }
                }
            };

            EventHandler bindListHandler = delegate { BuidList(); };
            var windows = new WaitWindow();
            // Both handlers run synchronously in the order added, so the list is rebuilt only
            // after the deletes have finished.
            windows.Add(WaitWindow.CallDelegateMethod.Synh, removeHandler);
            windows.Add(WaitWindow.CallDelegateMethod.Synh, bindListHandler);

            ShowDialog(windows);

            // Set after the wait window returns, even when no selected participant had a record to
            // delete.
            SeatingChanged = true;
            Locker.Clear();
        }

        /// <summary>
        /// Reloads the participants to seat for the current mode. A participant is kept unless they
        /// have the not-respectful mark without a positive decision for that exam.
        /// </summary>
        private void BuidList()
        {
            ParticipantManualSeatingEntity[] limitedParticipants;
            if (IsVerbal)
            {
                var query = new FindLimitedParticipantsForVerbalSeating { StationId = _stationId, ExamGlobalIds = _exams };
                limitedParticipants = query.Execute();
                View.LimitedParticipants = limitedParticipants.Where(x => !PermisionService.HaveNotRespectFulMark(x.ParticipantId, x.SubjectCode) ||
                    (PermisionService.HaveNotRespectFulMark(x.ParticipantId, x.SubjectCode) && PermisionService.HavePositivDecision(x.ParticipantId, x.ExamGlobalID))).ToList();
                // Limits are refreshed together with the list, so the voice-auditorium check
                // compares against current data.
                _auditoriumsLimitCount = new AuditoriumsLimitCountQuery { StationId = _stationId, ExamGlobalIds = _exams }.Execute();
            }
            else
            {
                limitedParticipants = new FindLimitedParticipantsForStandardSeating(!_isGve) { StationId = _stationId, ExamGlobalIds = _exams }.Execute();
                View.LimitedParticipants = limitedParticipants.Where(x => !PermisionService.HaveNotRespectFulMark(x.ParticipantId, x.SubjectCode) ||
                    (PermisionService.HaveNotRespectFulMark(x.ParticipantId, x.SubjectCode) && PermisionService.HavePositivDecision(x.ParticipantId, x.ExamGlobalID))).ToList();
            }
            // Lets the form process pending messages so the refreshed list is painted.
            Application.DoEvents();
        }

        /// <summary>
        /// Fills the auditorium list for the selected participant's exam, passing the exam format
        /// code only for GVE participants and null otherwise.
        /// </summary>
        private void View_BindAuditoriums()
        {
            var examGlobalId = View.SelectedPartSeatingEntity.ExamGlobalID;
            var examFormatCode = View.SelectedPartSeatingEntity.TestTypeCode == (int)TestTypeCode.Gve
                                         ? View.SelectedPartSeatingEntity.ExamFormatCode
                                         : (int?)null;
            View.Auditories = RbdStationExamAuditory.FindAuditoriumsNameEntity(_stationId, examGlobalId, null, examFormatCode);
            // A participant who is already seated keeps their own auditorium selected; otherwise
            // the first listed one is chosen, and an empty list leaves the selection unchanged.
            if (View.SelectedPartSeatingEntity.PExamPlacesOnStationID != Guid.Empty)
            {
                View.SelectedAuditory = View.SelectedPartSeatingEntity.AuditoriumId;
            }
            else if (View.Auditories.Count > 0)
            {
                View.SelectedAuditory = View.Auditories[0].ID;
            }
        }

        /// <summary>
        /// e is the auditorium id; the call does nothing without a selected participant or with an
        /// empty id.
        /// </summary>
        private void View_BindPlaces(Guid e)
        {
            if (View.SelectedPartSeatingEntity == null || e == Guid.Empty) return;
            var places = RbdcPlaces.FindSeatingPlaceEntities(e, _exams, View.SelectedPartSeatingEntity.ParticipantId);
            // The auditorium entry's Data2 holds the organizer direction as an integer.
            var direction = (AuditoriumDirection)(int)View.Auditories.Find(x => x.ID == e).Data2;
            places.ToList().ForEach(x =>
            {
                x.OrganizerOrder = direction;
                // For LeftToRight the coordinates are swapped for display; for example, a place at
                // row 2, column 5 is shown at row 5, column 2.
                if (direction == AuditoriumDirection.LeftToRight)
                {
                    var after = x.Row;
                    x.Row = x.Col;
                    x.Col = after;
                }
            });
            View.Places = places;
        }

        /// <summary>
        /// Limits standard seating to 25 participants per auditorium, counted from the places shown
        /// with Seated &gt; 0.
        /// </summary>
        private bool MoreThanMaxInAuditory()
        {
            int max = 25;
            int occopiedPlacesCount = View.Places.Count(x => x.Seated > 0);
            // One is subtracted when the participant already has a seat, so re-seating them does
            // not count them twice; for example, 25 occupied gives 24 and is allowed for a seated
            // participant but blocked for a new one.
            if (View.SelectedPartSeatingEntity.PExamPlacesOnStationID != Guid.Empty) occopiedPlacesCount--;
            return occopiedPlacesCount >= max;
        }

        /// <summary>
        /// Counts the listed participants already assigned to this auditorium for the selected
        /// exam, buffered ones included, since View_VoiceSave sets AuditoriumId.
        /// </summary>
        private bool MoreThanMaxInVoiceAuditory(Guid auditoriumId)
        {
            var countInThisAuditory = View.LimitedParticipants.Where(x => x.AuditoriumId == auditoriumId && x.ExamGlobalID == View.SelectedPartSeatingEntity.ExamGlobalID).Count(x => x.ExamGlobalID == View.SelectedPartSeatingEntity.ExamGlobalID);
            var max = _auditoriumsLimitCount.Where(x => x.AuditoriumId == auditoriumId).FirstOrDefault(x => x.ExamGlobalId == View.SelectedPartSeatingEntity.ExamGlobalID);
            // Blocked when no limit row exists, or when the count has reached PlacesCount; for
            // example, 10 assigned with PlacesCount 10 returns true.
            return max == null || !(countInThisAuditory < max.PlacesCount);
        }


        /// <summary>
        /// Lets the operator choose one auditorium for an oral participant and only buffers the
        /// choice; nothing is stored until save-and-close.
        /// </summary>
        private void View_VoiceSave(object sender, EventArgs eventArgs)
        {
            var exam = View.SelectedPartSeatingEntity.ExamGlobalID;
            Presenter = new AuditoriumDictionaryDialogPresenter(_stationId, exam, ExamForm.GVE_11_0_1_1)
                            {
                                AllowMultiselect = false
                            };
            var result = Presenter.ShowDialog(CurrentView);
            // Proceeds only on OK or Yes with at least one selection; the first selection is cast
            // to the auditorium's Guid.
            if (result != DialogResult.OK && result != DialogResult.Yes) return;
            if (!Presenter.Selections.Any()) return;
            var auditoriumId = (Guid)Presenter.Selections.First();
            if (MoreThanMaxInVoiceAuditory(auditoriumId))
            {
                var auditory = RbdAuditoriums.Find(auditoriumId);
                string message =
                    String.Format(
                    "В аудитории {0} № {1} уже заполнены все рабочие места, для дальнейшей рассадки участников выберите другую аудиторию", auditory.AuditoriumName, auditory.AuditoriumCode);
                View.ShowMessage(message);
                return;
            }
            // The participant is taken out of any auditorium buffer once a new auditorium is
            // accepted, so choosing again moves them instead of queuing them twice.
            foreach (var anEntity in BufferAuditoryEntities)
            {
                if (anEntity.ParticipantSeatingEntities.Contains(View.SelectedPartSeatingEntity))
                {
                    anEntity.ParticipantSeatingEntities.Remove(View.SelectedPartSeatingEntity);
                    break;
                }
            }
            // Reuses the buffer entry for this auditorium if there is one, keeping one entry per
            // auditorium.
            var addedto = BufferAuditoryEntities.FindLast(x => x.Id == auditoriumId);
            if (addedto == null)
            {
                addedto = new AuditoryEntity(auditoriumId);
                BufferAuditoryEntities.Add(addedto);
            }
            addedto.ParticipantSeatingEntities.Add(View.SelectedPartSeatingEntity);
            // Copies the pending auditorium onto the participant entity so the grid shows it
            // before anything is written.
            var auditor = RbdAuditoriums.Find(auditoriumId);
            View.SelectedPartSeatingEntity.AuditoriumCode = auditor.AuditoriumCode;
            View.SelectedPartSeatingEntity.AuditoriumName = auditor.AuditoriumName;
            View.SelectedPartSeatingEntity.AuditoriumId = auditoriumId;
            View.RefreshView();
        }

        /// <summary>
        /// Seats the selected participant on place e in the selected auditorium, replacing any
        /// earlier standard seat.
        /// </summary>
        private void View_Save(Guid e)
        {
            if (MoreThanMaxInAuditory())
            {
                var auditory =
                    View.Auditories.FirstOrDefault(x => x.ID == View.SelectedAuditory);
                var message =
                    string.Format("В аудитории №{0} уже рассажено {1} Участников, для дальнейшей рассадки Участников выберите другую аудиторию",
                                            auditory.Name, 25);
                View.ShowMessage(message);
                return;
            }
            using (var tr = new TransactionScope())
            {
                // Counts standard seat records already on this place for any exam held on the same
                // date as the selected exam.
                string sql = @"SELECT COUNT(*) FROM rbd_ParticipantsExamPStation pp
                JOIN rbd_StationsExams se ON se.StationsExamsID = pp.StationsExamsID
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE e.ExamDate = :ExamDate AND pp.PlacesID = :PlacesID";
                var query = new Castle.ActiveRecord.Queries.ScalarQuery<int>(typeof(RbdParticipantsExamPlacesOnStation), Castle.ActiveRecord.Queries.QueryLanguage.Sql, sql); 
                
                query.SetParameter("PlacesID", e);
                query.SetParameter("ExamDate", DatExams.Find(View.SelectedPartSeatingEntity.ExamGlobalID).ExamDate);

                int actualSeatingCount = query.Execute();
                
                // A place already taken on that date ends the save silently, and nothing is
                // written.
                if (actualSeatingCount != 0) return;

                if (View.SelectedPartSeatingEntity.PExamPlacesOnStationID != Guid.Empty)
                {
                    // The old seat is deleted in its own new transaction before the replacement
                    // record is created.
                    using (new TransactionScope(TransactionMode.New))
                    {
                        RbdParticipantsExamPlacesOnStation.DeleteItem(View.SelectedPartSeatingEntity.PExamPlacesOnStationID);
                    }
                }
                var rbdStationsExams = RbdStationsExams.FindByStationAndExam(_stationId, View.SelectedPartSeatingEntity.ExamGlobalID);
                var id = Guid.NewGuid();
                var rpotos = new RbdParticipantsExamPlacesOnStation
                                 {
                                     Id = id,
                                     StationExamAuditory =
                                         RbdStationExamAuditory.FindByStationExamAndAuditorium(rbdStationsExams.Id, View.SelectedAuditory),
                                     PlacesID = RbdcPlaces.Find(e),
                                     ParticipantsExamsOnStation = RbdParticipantsExamsOnStation.FindByParticipantExamAndExam(View.SelectedPartSeatingEntity.ParticipantId, View.SelectedPartSeatingEntity.ExamGlobalID),
                                     IsManual = true
                                 };
                rpotos.Create();
                // Every new standard seat gets a seating property carrying a freshly generated
                // registration code.
                var prop = new RbdSeatingProperty
                {
                    Id = Guid.NewGuid(),
                    PExamPlacesOnStationID = rpotos,
                    RegistrationCode = Seat.RegistrationCode()
                };
                prop.Create();
                // Writing the stored auditorium, place and record id back to the entity lets the
                // grid show the seat and lets a later Remove or re-save find the record.
                View.SelectedPartSeatingEntity.AuditoriumId = rpotos.AuditoriumID.Id;
                View.SelectedPartSeatingEntity.AuditoriumCode = rpotos.AuditoriumID.AuditoriumCode;
                View.SelectedPartSeatingEntity.AuditoriumName = rpotos.AuditoriumID.AuditoriumName;
                View.SelectedPartSeatingEntity.OrganizerOrder = rpotos.AuditoriumID.OrganizerOrder;
                View.SelectedPartSeatingEntity.PlacesId = rpotos.PlacesID.Id;
                View.SelectedPartSeatingEntity.Row = rpotos.PlacesID.Row;
                View.SelectedPartSeatingEntity.Col = rpotos.PlacesID.Col;
                View.SelectedPartSeatingEntity.PExamPlacesOnStationID = rpotos.Id;

                View.RefreshView();
                Locker.ParticipantSeatingClear();
            }
            // Reached only when a seat was written; both early returns skip it.
            SeatingChanged = true;
        }

        /// <summary>
        /// Shows the view modally; the caller can read SeatingChanged afterwards.
        /// </summary>
        public DialogResult ShowForm(IWin32Window owner)
        {
            return CurrentView.ShowDialog(owner);
        }

        /// <summary>
        /// Resolved from the container on every access; the BuidList filter reads it up to three
        /// times per participant.
        /// </summary>
        protected IParticipantExamPermisionService PermisionService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IParticipantExamPermisionService>(); }
        }
    }
}
