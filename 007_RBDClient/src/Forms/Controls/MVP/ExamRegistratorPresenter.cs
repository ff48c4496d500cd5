/*
 * Registers participants found by a filtered search on a selected exam, and can undo the most
 * recent registration batch. The constructor wires view events: load fills the filter lists, a
 * change of exam re-evaluates the date lock, and a search rebuilds the participant binding.
 * Registration and cancellation later update that binding. Registration runs in one transaction,
 * skips participants who already have a different exam on the same date, and remembers the exam
 * and the ids it registered. Cancellation deletes exactly those participant-exam links and forgets
 * the batch, and UpdateStatus merges registered rows with the remembered ids to mark the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Регистрация на экзамен участников, сдававших другой экзамен того же предмета
    /// (RbdParticipants.ExamRegistrations): поиск по фильтрам, регистрация отмеченных и отмена
    /// последней регистрации.
    /// </summary>
    public class ExamRegistratorPresenter : Presenter<IExamRegistrator, UserControlBase>
    {
        /// <summary>
        /// Current search result, null until the first search; UpdateStatus and cancellation check
        /// for null before using it.
        /// </summary>
        private RbdBinding<ExamRegistryEntity> _participants;
        private DatExams _lastExam;
        /// <summary>
        /// Ids linked to _lastExam by the last registration. It starts empty so cancellation and
        /// UpdateStatus can read it before any registration, and each registration replaces it,
        /// even with an empty list.
        /// </summary>
        private List<Guid> _lastRegistered = new List<Guid>();

        public ExamRegistratorPresenter(Type form) : base(form)
        {
            View.Load += View_Load;
            View.ExamFilter.SelectedExamChanged += (s, e) => ApplyDateLock(e.Argument);
            View.OnFind += (s, e) => RebuildList();
            View.OnRegistry += View_OnRegistry;
            View.OnCancelLastAction += View_OnCancelLastAction;
        }

        void View_Load(object sender, EventArgs e)
        {
            View.ExamFilter.WavesList = DatWaves.FindNameEntityAll();
            View.ExamFilter.SubjectsList = DatSubjects.FindNameEntityAll();
            View.PPEFilterControls.RegionNumber = Key.RegionCode;
            View.ParticipiantCategories = RbdcDictionary<RbdcParticipantCategories>.FindNameEntityAll();
            // Nothing can be cancelled until a registration has actually registered someone.
            View.EnableCancelButton = false;
        }

        /// <summary>
        /// На дату экзамена с бланками регистрироваться нельзя
        /// </summary>
        private void ApplyDateLock(DatExams exam)
        {
            // A null exam clears the lock; otherwise the lock follows Locker's answer for the exam
            // date.
            View.LockExamDate = exam != null && Locker.IsDateLocked(exam.ExamDate);
        }

        private void RebuildList()
        {
            var exam = View.ExamFilter.ExamSelected;
            using (new WaitCursor())
            {
                // Each search replaces the binding, so rows from an earlier search are no longer
                // reset by cancellation.
                _participants = new RbdBinding<ExamRegistryEntity>(RbdParticipants.ExamRegistrations(exam, View.PPEFilterControls,
                    View.MinimalMark, View.RussianMathMinimalMark, View.RegistryNotSucess, View.AnnulResult,
                    View.ParticipiantCategorySelected));
            }
            View.Rebuild(_participants);
            // The lock is reapplied for the exam this search actually used.
            ApplyDateLock(exam);
        }

        void View_OnRegistry(object sender, EventArgs e)
        {
            var exam = View.ExamFilter.ExamSelected;
            // Only rows with IsRegistry 0 count, and Distinct collapses repeated participants, so
            // one shown on several rows is registered once.
            var selected = View.ParticipantSelected.Where(x => x.IsRegistry == 0).Select(x => x.Participant).Distinct().ToList();
            if (selected.Count == 0)
            {
                View.ShowInfoMessage("Не выбраны участники, не зарегистрированные на экзамен");
                return;
            }
            // The lock is checked again at the moment of registration, not only when the exam is
            // chosen.
            if (Locker.IsDateLocked(exam.ExamDate))
            {
                View.ShowWarningMessage("На дату экзамена уже есть бланки: регистрация невозможна");
                return;
            }
            if (!View.ShowConfirmMessage(string.Format("Зарегистрировать на экзамен {0} выбранных участников ({1})?", exam.ExamDate, selected.Count)))
                return;

            // registered collects ids that were linked, and sameDate collects names of skipped
            // participants for the final warning.
            var registered = new List<Guid>();
            var sameDate = new List<string>();
            using (new WaitCursor())
            using (new TransactionScope())
            {
                foreach (var id in selected)
                {
                    var participant = RbdParticipants.Find(id);
                    // A participant takes one exam a day: one registered on another exam of that
                    // date is left as is and reported.
                    if (participant.ParticipantsExams.Any(x => x.Exam.ExamDate == exam.ExamDate && x.Exam.ExamGlobalID != exam.ExamGlobalID))
                    {
                        sameDate.Add(participant.ToString());
                        continue;
                    }
                    // All AddExam calls run inside one transaction scope, so the batch is
                    // committed together.
                    participant.AddExam(exam);
                    registered.Add(id);
                }
            }

            // For example, with 5 selected and 2 clashing, 3 ids are stored here and cancel is
            // enabled; if all 5 clash, the list is empty and cancel stays off.
            _lastExam = exam;
            _lastRegistered = registered;
            View.EnableCancelButton = registered.Count > 0;
            // The new ids are marked through _lastRegistered, because their binding rows still
            // carry IsRegistry 0.
            UpdateStatus();
            if (sameDate.Count > 0)
            {
                View.ShowWarningMessage(string.Format("Не зарегистрированы (на дату экзамена есть другой экзамен):\r\n{0}", string.Join("\r\n", sameDate.ToArray())));
            }
        }

        void View_OnCancelLastAction(object sender, EventArgs e)
        {
            // Without a remembered batch there is nothing to undo.
            if (_lastExam == null || _lastRegistered.Count == 0) return;
            if (!View.ShowConfirmMessage(string.Format("Отменить регистрацию участников ({0}) на экзамен {1}?", _lastRegistered.Count, _lastExam.ExamDate)))
                return;

            using (new WaitCursor())
            using (new TransactionScope())
            {
                // Only links between the remembered participants and the remembered exam are
                // deleted; the participants' other exams stay.
                foreach (var participantExam in RbdParticipantsExams.FindAllByParticipantsExams(_lastRegistered.ToArray(), _lastExam.ExamGlobalID))
                {
                    participantExam.Delete();
                }
            }

            // The batch is kept locally for the row reset, and the field is cleared so a second
            // cancel does nothing.
            var cancelled = _lastRegistered;
            _lastRegistered = new List<Guid>();
            View.EnableCancelButton = false;
            if (_participants != null)
            {
                // Rows of cancelled participants are reset to unregistered so UpdateStatus no
                // longer marks them.
                foreach (var row in _participants.Where(x => cancelled.Contains(x.Participant)))
                    row.IsRegistry = 0;
            }
            UpdateStatus();
        }

        /// <summary>
        /// Отмечает в таблице участников, зарегистрированных на экзамен (в том числе только что)
        /// </summary>
        private void UpdateStatus()
        {
            if (_participants == null) return;
            // Union drops duplicates between rows already registered and the last batch.
            var appointed = _participants.Where(x => x.IsRegistry != 0).Select(x => x.Participant)
                .Union(_lastRegistered).ToArray();
            View.SetStatusGrid(appointed);
        }
    }
}
