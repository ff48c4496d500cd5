/*
 * Runs an auditorium edit dialog. It loads the chosen auditorium into the view, keeps its seat
 * grid matched to the entered row and column counts, and writes the view's fields back into the
 * entity. ShowForm picks the working list by mode: the caller's own list in View mode, a deep copy
 * otherwise, and in Add mode the copy gains a new 5×3 auditorium. PopulateAuditoriumInfo then
 * copies entity fields to the view and ends in BindPlaces. On OK, or before paging away in a
 * non-View mode, FillAuditorium, BindPlaces and SaveSubjects run in that order, so field edits,
 * seats and subjects land in the current entity. BindPlaces rebuilds the seat set under a lock and
 * sends PlaceEntry rows to the view, moving to the UI thread through OnUpdatePivot when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;
using NHibernate.Criterion;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Keeps no working data of its own beyond the lock and the home flag; every handler reads and
    /// writes View properties, so the view carries the state shared between calls.
    /// </summary>
    public class AuditoriumDialogPresenter : Presenter<IAuditoriumDialog, Form>
    {
        /// <summary>
        /// Serialises BindPlaces so two rebuilds of the seat set cannot interleave; the lock is
        /// re-entrant on one thread, so nested calls from the same handler do not deadlock.
        /// </summary>
        private readonly object placeLock = new object();

        /// <summary>
        /// Read only in Add mode, where together with ConfigService.IsDistribGia9 it presets the
        /// new auditorium's LimitPotencial to D_9kl.
        /// </summary>
        private readonly bool _isHome;

        public AuditoriumDialogPresenter(Type form, ControlMode mode, bool lockCode, bool isHome)
            : base(form)
        {
            _isHome = isHome;
            View.Mode = mode;
            View.PlaceUpdate += View_PlaceUpdate;
            View.BindPlaces += View_BindPlaces;
            View.DialogResultOk += View_DialogResultOk;
            // The presenter subscribes to its own private event so that event can be passed to
            // BeginInvoke as the delegate that reaches SetDataSource on the UI thread.
            OnUpdatePivot += AuditoriumDialogPresenter_OnUpdatePivot;
            View.NextAuditory += View_NextAuditory;
            View.PrevAuditory += View_PrevAuditory;
            View.OnVerbalCountChanged += View_changeVerbalCount;
        }

        private void View_changeVerbalCount(object sender, EventArgs e)
        {
            // Rebuilding the places reruns RecalcPlaceType, which picks up the new
            // View.VerbalCount.
            BindPlaces();
        }

        private void View_PrevAuditory(object sender, EventArgs e)
        {
            // In View mode nothing is written back; the handler only moves the selection.
            if (View.Mode != ControlMode.View)
            {
                FillAuditorium();
                BindPlaces();
                SaveSubjects();
            }
            var index = View.AuditoriumsList.IndexOf(View.Auditorium);
            // An auditorium missing from the list (index -1) jumps to the last entry; otherwise
            // the index steps back and is clamped at 0, so with 3 items index 0 stays on item 0
            // and index -1 goes to item 2.
            var newIndex = index == -1 ? View.AuditoriumsList.Count - 1 : index - 1;
            View.Auditorium = View.AuditoriumsList[newIndex >= 0 ? newIndex : 0];
            PopulateAuditoriumInfo(View.StationID);
        }

        private void View_NextAuditory(object sender, EventArgs e)
        {
            if (View.Mode != ControlMode.View)
            {
                FillAuditorium();
                BindPlaces();
                SaveSubjects();
            }
            var index = View.AuditoriumsList.IndexOf(View.Auditorium);
            // In Add mode, Next on the last entry appends a fresh auditorium sized like the
            // current grid, so Next always advances: with 3 items and index 2 a fourth is added
            // and newIndex becomes 3.
            if (View.Mode == ControlMode.Add && index == View.AuditoriumsList.Count - 1)
            {
                View.AuditoriumsList.Add(
                    new AuditoryEntity { ColsCount = View.ColsCount, RowsCount = View.RowsCount });
            }
            // Outside Add mode the last entry stays selected, and any other index, including -1,
            // moves forward by one.
            var newIndex = View.Mode == ControlMode.Add ? index + 1 : index == View.AuditoriumsList.Count - 1 ? View.AuditoriumsList.Count - 1 : index + 1;
            View.Auditorium = View.AuditoriumsList[newIndex];
            PopulateAuditoriumInfo(View.StationID);
        }

        private event EventHandler<CustomEventArgs<PlaceEntry[]>> OnUpdatePivot;

        private void AuditoriumDialogPresenter_OnUpdatePivot(object sender, CustomEventArgs<PlaceEntry[]> e)
        {
            View.SetDataSource(e.Argument);
        }

        /// <summary>
        /// After Edit or Add this is the deep copy, not the caller's list, so edits made in the
        /// dialog are read from here.
        /// </summary>
        public IList<AuditoryEntity> AuditoriumList
        {
            get { return View.AuditoriumsList; }
        }

        public DialogResult ShowForm(IWin32Window owner, Guid? stationId, AuditoryEntity auditorium,
            IList<AuditoryEntity> auditoriumList)
        {
            View.StationID = stationId;
            View.OldAuditoriums = auditoriumList;

            if (View.Mode == ControlMode.View)
            {
                View.Auditorium = auditorium;
                View.AuditoriumsList = auditoriumList;
            }
            else if (View.Mode == ControlMode.Edit)
            {
                // Matching inside the copy uses NotSavedGuid for new auditoriums and AuditoriumID
                // for stored ones; when nothing matches, Auditorium is null and
                // PopulateAuditoriumInfo skips all its work.
                View.AuditoriumsList = auditoriumList.DeepCopy();
                if (auditorium.IsNew)
                    View.Auditorium =
                        View.AuditoriumsList.FirstOrDefault(x => x.NotSavedGuid == auditorium.NotSavedGuid);
                else
                    View.Auditorium = View.AuditoriumsList.FirstOrDefault(x => x.AuditoriumID == auditorium.AuditoriumID);
            }
            else
            {
                View.AuditoriumsList = auditoriumList.DeepCopy();
                var aud = new AuditoryEntity {ColsCount = 5, RowsCount = 3};

                if (ServicesPresenter.ConfigService.IsDistribGia9 && _isHome)
                {
                    aud.LimitPotencial = LimitPotencial.D_9kl;
                }
                View.AuditoriumsList.Add(aud);
                View.Auditorium = aud;
            }

            PopulateAuditoriumInfo(View.StationID);

            // Modal: returns once the dialog closes, by which time the OK handler has already
            // written the view back into the entity.
            return CurrentView.ShowDialog(owner);
        }

        private void View_DialogResultOk(object sender, EventArgs e)
        {
            FillAuditorium();
            BindPlaces();
            SaveSubjects();
        }

        /// <summary>
        /// Replaces the subject list on every call with new entries that carry fresh IDs and the
        /// auditorium's current AuditoriumID, so earlier subject entries are dropped rather than
        /// merged.
        /// </summary>
        private void SaveSubjects()
        {
            var sub = View.SubjectsSelected.Select(subj => new AuditoriumsSubjectsEntity
                                                               {
                                                                   ID = Guid.NewGuid(),
                                                                   Auditorium = View.Auditorium.AuditoriumID,
                                                                   Subject = subj
                                                               });
            View.Auditorium.AuditoriumsSubjects = sub.ToList();
        }

        private void View_BindPlaces(object sender, EventArgs e)
        {
            BindPlaces();
        }

        private void BindPlaces()
        {
            lock (placeLock)
            {
                // Only seats inside the current grid are kept: shrinking from 5 columns to 4
                // leaves column 5 out of this set and so drops it at the reassignment below.
                var places = new HashSet<AuditoryPlacesEntity>(View.Auditorium.Places.Where(
                    c => c.Col <= View.ColsCount && c.Row <= View.RowsCount));

                // Cells are numbered from 1; each cell with no seat gets a new good seat.
                for (var col = 1; col < View.ColsCount + 1; col++)
                {
                    for (var row = 1; row < View.RowsCount + 1; row++)
                    {
                        if (places.Count(x => x.Row == row && x.Col == col) == 0)
                        {
                            var place = new AuditoryPlacesEntity
                                            {
                                                PlacesID = Guid.NewGuid(),
                                                IsBad = false,
                                                Row = row,
                                                Col = col,
                                                Auditorium = View.Auditorium.AuditoriumID
                                            };
                            // Added to both collections because RecalcPlaceType reads
                            // View.Auditorium.Places, which must already hold the new seats before
                            // Places is swapped for the filtered set.
                            View.Auditorium.Places.Add(place);
                            places.Add(place);
                        }
                    }
                }

                RecalcPlaceType();

                View.Auditorium.Places = places;

                // Lazily evaluated; the projection runs when ToArray is called in the branch
                // below, after the bad count is taken.
                var place1 = places.Select(c => new PlaceEntry
                                               {
                                                   Col = c.Col,
                                                   Row = c.Row,
                                                   Val = SeatingPlaceEntity.GetPlaceString(c,
                                                                                           View.
                                                                                               AuditoriumDirectionTypeSelected,
                                                                                           View.ExamForm == ExamForm.Voice)
                                               });

                View.BadPlacesCount = places.Count(c => c.IsBad);

                if (CurrentView.InvokeRequired)
                {
                    // Off the UI thread, the rows are posted via BeginInvoke to OnUpdatePivot with
                    // a null sender, and they are skipped when the form is already disposed.
                    if (!CurrentView.IsDisposed && CurrentView.InvokeRequired)
                        CurrentView.BeginInvoke(OnUpdatePivot, null, new CustomEventArgs<PlaceEntry[]>(place1.ToArray()));
                }
                else
                {
                    View.SetDataSource(place1.ToArray());
                }
            }
        }

        /// <summary>
        /// Flips the IsBad flag of the clicked cell unless Locker reports the seat as locked. In
        /// that case a message box is shown and the method returns without rebinding; a cell with
        /// no seat is simply rebound.
        /// </summary>
        private void View_PlaceUpdate(RbdcPlaces e)
        {
            var place = View.Auditorium.Places.FirstOrDefault(c => c.Col == e.Col && c.Row == e.Row);
            if (place != null)
            {
                var isPlaceIsLocked = Locker.IsPlaceIsLocked(place.PlacesID);
                if (isPlaceIsLocked.AsBool())
                {
                    XtraMessageBox.Show(CurrentView, "Место заблокировано\nИзменение невозможно: " + isPlaceIsLocked.GetDescription(), @"Наличие блокировок");
                    return;
                }
                
                place.IsBad = e.IsBad;
            }
            BindPlaces();
        }

        /// <summary>
        /// Checks lock and planning flags only for a stored auditorium in Edit mode that has a
        /// station. If the station appears in any station exam, the message lists each exam's wave,
        /// subject and date and planning is blocked.
        /// </summary>
        private void FixBlocking()
        {
            var result = false;
            if (View.Mode == ControlMode.Edit && View.Auditorium != null && View.Auditorium.Station.HasValue && View.Auditorium.AuditoriumID != Guid.Empty)
            {
                View.IsAuditoriumLockedToChangeCodeDirection = Locker.IsAuditoriumLockedToChangeCodeDirection(View.Auditorium.AuditoriumID).AsBool();
                View.IsAuditoriumLockedToChangeName = Locker.IsAuditoriumLockedToChangeNameLmit(View.Auditorium.AuditoriumID).AsBool();
                var examcriteria = DetachedCriteria
                                                .For<RbdStationsExams>()
                                                .Add(Restrictions.Eq("Station.Id", View.Auditorium.Station.Value));
                var stationssExams = RbdStationsExams.FindAll(examcriteria);
                if (stationssExams.Length > 0)
                {
                    var message = "Изменение данных аудитории ППЭ невозможно.\n\nППЭ используется на экзаменах:\n";
                    foreach (RbdStationsExams ex in stationssExams)
                    {
                        message += string.Format("{0} - {1} - {2} г.\n", ex.Exam.WaveObjectCode.WaveName, ex.Exam.SubjectCode.SubjectName, Convert.ToDateTime(ex.Exam.ExamDate).ToShortDate());
                    }
                    message += "\nДля изменения данных аудитории ППЭ необходимо отменить использование ППЭ на всех приведенных выше экзаменах.";
                    result = true;
                    View.PlanningBlockedMessage = message;
                }
            }
            // Set on every call, so moving to an auditorium with no station exams clears a block
            // left by the previous one.
            View.IsPlanningBlocked = result;
            if (RbdSettings.ChemicalLabControl)
            {
                var message = AuditoriumUseAsLaboratoryMessage();
                // The message is empty when no linked exam needs a laboratory.
                View.IsLabDisable(message);
            }
        }

        private string AuditoriumUseAsLaboratoryMessage()
        {
            // Returns the first linked exam that needs a laboratory, formatted with its exam date;
            // the remaining exams are not checked.
            var auditoriums = RbdStationExamAuditory.FindAllByAuditory(View.Auditorium.AuditoriumID);
            foreach (RbdStationExamAuditory ex in auditoriums)
            {
                if (RbdSettings.NeedLaboratories(ex.StationExam.Exam.ExamGlobalID))
                {
                    return string.Format("Лаборатория назначена на экзамен по Химии ({0})",ex.StationExam.Exam.ExamDate);
                }
            }
            return string.Empty;
        }

        private bool IsLockAuditoriumCode()
        {
            // The code is locked as soon as the auditorium has a stored ID.
            return View.Auditorium.AuditoriumID != Guid.Empty;
        }

        private void PopulateAuditoriumInfo(Guid? stationId)
        {
            if (View.Auditorium != null)
            {
                View.LockCode = IsLockAuditoriumCode();
                if (View.Mode != ControlMode.Add)
                {
                    // The "real" figures come from the stored record when one exists and from the
                    // working entity otherwise. For example, 5 columns × 3 rows with 2 bad seats
                    // gives RealVolume 13.
                    var auditorium = View.Auditorium.AuditoriumID != Guid.Empty
                                         ? RbdAuditoriums.Find(View.Auditorium.AuditoriumID).ToEntity()
                                         : View.Auditorium;
                    View.RealVolume = auditorium.ColsCount * auditorium.RowsCount - auditorium.Places.Count(c => c.IsBad);
                    View.RealColsCount = auditorium.ColsCount;
                    View.RealRowsCount = auditorium.RowsCount;
                }
                // Runs before the fields are copied, so the lock flags are set before the view
                // receives the new values.
                FixBlocking();
                View.StationID = stationId;
                View.AuditoriumID = View.Auditorium.NotSavedGuid;
                View.AuditoriumCode = View.Auditorium.AuditoriumCode;
                View.VideoControl = View.Auditorium.VideoControl;
                View.ExamForm = View.Auditorium.ExamForm;
                View.IsLab = View.Auditorium.IsLab;
                View.AuditoriumName = View.Auditorium.AuditoriumName;
                // Rows, columns, exam form and VerbalCount must be set before BindPlaces at the
                // end, because the rebuild and RecalcPlaceType read them from the view instead of
                // from the entity.
                View.RowsCount = View.Auditorium.RowsCount;
                View.ColsCount = View.Auditorium.ColsCount;
                View.AuditoriumDirectionTypeSelected = View.Auditorium.OrganizerOrder;
                View.Size = View.Auditorium.Size;
                View.LimitPotencialTypeSelected = View.Auditorium.LimitPotencial;
                // Counts only good seats already marked Verbal, so the field reflects the stored
                // assignment.
                View.VerbalCount = View.Auditorium.Places.Count(x => x.PlaceType == PlaceType.Verbal && (!x.IsBad));
                View.SubjectsSelected = (View.Auditorium == null || View.Auditorium.AuditoriumsSubjects.Count <= 0 )
                            ? new int[]{}
                            : View.Auditorium.AuditoriumsSubjects.Select(p => p.Subject).ToArray();
                BindPlaces();
            }
        }
       
        /// <summary>
        /// Copies the view's fields back into the current auditorium. VerbalCount is kept only
        /// through the seats' PlaceType, and subjects are saved separately in SaveSubjects.
        /// </summary>
        private void FillAuditorium()
        {
            var stationEntity = View.StationID != null && View.StationID != Guid.Empty
                ? RbdStations.Find((Guid)View.StationID)
                : null;
            if (View.Auditorium != null)
            {
                View.Auditorium.Station = stationEntity == null ? (Guid?)null : stationEntity.Id;
                // Without a resolved station, each call assigns a new NotSavedGuid to the
                // auditorium.
                if (stationEntity == null)
                    View.Auditorium.NotSavedGuid = Guid.NewGuid();
                View.Auditorium.AuditoriumCode = View.AuditoriumCode;
                View.Auditorium.VideoControl = View.VideoControl;
                View.Auditorium.ExamForm = View.ExamForm;
                View.Auditorium.IsLab = View.IsLab;
                View.Auditorium.AuditoriumName = View.AuditoriumName;
                View.Auditorium.RowsCount = View.RowsCount;
                View.Auditorium.ColsCount = View.ColsCount;
                View.Auditorium.OrganizerOrder = View.AuditoriumDirectionTypeSelected;
                View.Auditorium.LimitPotencial= View.LimitPotencialTypeSelected;
                
                RecalcPlaceType();
            }
        }

        /// <summary>
        /// For a Voice exam, marks the first VerbalCount good seats as Verbal and every other seat
        /// as Written. The walk is row by row for Rows direction and column by column for Columns
        /// direction. With a 2×2 grid, Rows, VerbalCount 2 and seat (row 1, col 2) bad, seats (1,1)
        /// and (2,1) become Verbal while (1,2) and (2,2) become Written.
        /// </summary>
        private void RecalcPlaceType()
        {
            if (View.ExamForm == ExamForm.Voice)
            {
                // One counter spans the whole walk, so the verbal seats are the earliest ones in
                // walking order.
                var count = 0;

                if (View.AuditoriumDirectionTypeSelected == AuditoriumDirection.Rows)
                {
                    for (var row = 1; row <= View.RowsCount; row++)
                    {
                        for (var col = 1; col <= View.ColsCount; col++)
                        {
                            var auditoryPlacesEntity = View.Auditorium.Places.FirstOrDefault(place => place.Row == row && place.Col == col);
                            if (auditoryPlacesEntity != null)
                                if (!auditoryPlacesEntity.IsBad && count < View.VerbalCount)
                                {
                                    auditoryPlacesEntity.PlaceType = PlaceType.Verbal;
                                    count++;
                                }
                                else
                                {
                                    auditoryPlacesEntity.PlaceType = PlaceType.Written;
                                }
                        }
                    }
                }
                else if (View.AuditoriumDirectionTypeSelected == AuditoriumDirection.Columns)
                {
                    for (var col = 1; col <= View.ColsCount; col++)
                    {
                        for (var row = 1; row <= View.RowsCount; row++)
                        {
                            var auditoryPlacesEntity = View.Auditorium.Places.FirstOrDefault(place => place.Row == row && place.Col == col);
                            if (auditoryPlacesEntity != null)
                                if (!auditoryPlacesEntity.IsBad && count < View.VerbalCount)
                                {
                                    auditoryPlacesEntity.PlaceType = PlaceType.Verbal;
                                    count++;
                                }
                                else
                                {
                                    auditoryPlacesEntity.PlaceType = PlaceType.Written;
                                }
                        }
                    }
                }
            }
            else
            {
                // Any non-Voice form turns every seat Written, including seats outside the current
                // grid.
                foreach (var place in View.Auditorium.Places)
                {
                    place.PlaceType = PlaceType.Written;
                }
            }
        }
    }

    /// <summary>
    /// One grid cell passed to the view's data source; Val is the display text built by
    /// SeatingPlaceEntity.GetPlaceString from the seat, the organizer direction and whether the
    /// exam form is Voice.
    /// </summary>
    public class PlaceEntry
    {
        public int Col { get; set; }
        public int Row { get; set; }
        public string Val { get; set; }
    }
}
