using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.Interfaces;

namespace RBD.Client.Domain.Services
{
    using TORNETOR.Client.Dto.Interfaces;

    public class ParticipantRegistrator
    {
        HashSet<Guid> _blockedParticipantIds;

        public ParticipantRegistrator(RbdParticipants participant)
        {
            Participant = participant;
        }

        public RbdParticipants Participant { get; private set; }

        /// <summary>
        /// The blocked ids are loaded once, on first access, and then reused for the life of this
        /// instance.
        /// </summary>
        HashSet<Guid> BlockedParticipantIds
        {
            get
            {
                return _blockedParticipantIds ??
                       (_blockedParticipantIds = new HashSet<Guid>(RbdParticipantProperties.GetBlockedParticipantIds()));
            }
        }

        public event EventHandler<ConflictEventArgs> Conflict;
        public event EventHandler NotRegistered;

        public event EventHandler ExamNotFound;
        
        /// <summary>
        /// Every exam is attempted even after one fails, because &amp;= does not short-circuit; the
        /// result is true only if all removals succeeded, and it is true for an empty sequence.
        /// </summary>
        bool RemoveAllExams(IEnumerable<DatExams> exams)
        {
            bool result = true;
            foreach (DatExams exam in exams)
            {
                result &= RemoveExam(exam);
            }
            return result;
        }

        bool RemoveExam(DatExams deleteExam)
        {
            var participantExam = Participant.ParticipantsExams.FirstOrDefault(x => x.Exam == deleteExam);
            if (participantExam == null)
            {
                if (ExamNotFound != null)
                    ExamNotFound(this, EventArgs.Empty);
                return false;
            }

            // A locked participant exam is left untouched and reported as not removed, with no
            // event raised.
            if (
                Locker.IsParticipantExamLocked(Participant.Id, participantExam.Exam.ExamGlobalID,
                    participantExam.Exam.ExamDate).AsBool())
                return false; // Если запись заблокированна, ничего не делать

            return RemoveParticipantExam(participantExam);
        }

        bool RemoveParticipantExam(RbdParticipantsExams participantExam)
        {
            var examStationCriteria =
                DetachedCriteria
                .For<RbdParticipantsExamsOnStation>("RbdParticipantsExamsOnStation")
                .CreateCriteria("ParticipantExam")
                .Add(Restrictions.Eq("Exam.ExamGlobalID", participantExam.Exam.ExamGlobalID))
                .Add(Restrictions.Eq("Participant", participantExam.Participant));
            
            var examsStations = RbdParticipantsExamsOnStation.FindAll(examStationCriteria);
            
            // With no room placement found, there are no placements to delete and only the exam
            // assignment is removed from the participant.
            // Placements are deleted before the assignment is detached so that no placement is
            // left pointing at a removed assignment.
            if (examsStations.Any())
                RbdParticipantsExamsOnStation.DeleteAll(examsStations.Select(x => x.Id));

            // The match is made again by global exam id, not by reference, so the entry removed is
            // the one held in this participant's collection.
            var examToRemove =
                Participant.ParticipantsExams.FirstOrDefault(x => x.Exam.ExamGlobalID == participantExam.Exam.ExamGlobalID);
            if (examToRemove != null)
            {
                Participant.ParticipantsExams.Remove(examToRemove);
                // Save runs only when an entry was actually removed from the collection.
                Participant.Save();
            }

            return true;
        }

        /// <summary>
        /// The locker is resolved from the container on every access, not cached.
        /// </summary>
        protected ILocker Locker
        {
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }
        protected static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        #region Nested Types
        public class ConflictEventArgs : EventArgs
        {
            public ParticipantRegistrator.ConflictResult Result = ConflictResult.None;
            public string Message;
            public ConflictEventArgs(string message)
            {
                Message = message;
            }
        }

        public enum ConflictResult
        {
            None,
            ReplaceExam
        }
        #endregion
    }
}
