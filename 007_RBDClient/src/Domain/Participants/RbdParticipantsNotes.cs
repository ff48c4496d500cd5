/*
 * Keeps one free-text note per participant in rbd_ParticipantsNotes, found by ParticipantId.
 * GetNote reads it, and SetNote inserts, updates or deletes that row, so an empty note is
 * represented by having no row at all.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Participants
{
    /// <summary> Примечание участника </summary>
    [ActiveRecord("rbd_ParticipantsNotes")]
    public class RbdParticipantsNotes : BaseGuidKey<RbdParticipantsNotes>
    {
        #region Свойства

        private Guid _id;
        /// <summary> Идентификатор сущности </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ParticipantNoteID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get => _id; set => _id = value; }

        private Guid _participantId;
        [Property]
        public Guid ParticipantId { get => _participantId; set => _participantId = value; }

        private string _note;
        [Property]
        public string Note { get => _note; set => _note = value; }

        #endregion Свойства

        public static string GetNote(Guid participantId)
        {
            // FindOne gives null when no row matches the participant, and the check below turns
            // that into a null note.
            var foundNote = FindOne(Restrictions.Eq("ParticipantId", participantId));
            if (foundNote == null)
                return null;

            return foundNote.Note;
        }

        public static void SetNote(Guid participantId, string note)
        {
            var foundNote = FindOne(Restrictions.Eq("ParticipantId", participantId));

            // Null and "" are handled alike: they remove any existing row instead of storing an
            // empty note, so GetNote then returns null.
            if (!string.IsNullOrEmpty(note))
            {
                if (foundNote == null)
                {
                    foundNote = new RbdParticipantsNotes()
                    {
                        ParticipantId = participantId,
                        Note = note
                    };
                    foundNote.Save();
                }
                else
                {
                    // An existing row is updated in place and keeps its Id.
                    foundNote.Note = note;
                    foundNote.Save();
                }
            }
            else
            {
                if (foundNote != null)
                {
                    // Clearing the note of a participant that has none does nothing; otherwise the
                    // row is deleted.
                    foundNote.Delete();
                }
            }
        }
    }
}
