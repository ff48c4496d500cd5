using System.Linq;
using RBD.Client.Domain.Participants;
using RBD.Client.Services;

namespace RBD.Client.Domain.Extensions
{
    /// <summary>
    /// Routes participant comments to either the inline Comment field or the separate notes table,
    /// chosen by the Modules.ParticipantCommentUnlimited switch.
    /// </summary>
    public static class RbdPartcipantsExtensions
    {
        public static string GetComment(this RbdParticipants participant)
        {
            // Both methods must test the same switch, or text saved through one store would be
            // read from the other.
            if (Modules.ParticipantCommentUnlimited)
                return RbdParticipantsNotes.GetNote(participant.Id);
            else
                return participant.Comment;
        }

        public static void SetComment(this RbdParticipants participant, string comment)
        {
            if (Modules.ParticipantCommentUnlimited)
                RbdParticipantsNotes.SetNote(participant.Id, comment);
            else
                participant.Comment = comment;
        }

        /// <summary>
        /// A blocked participant may not be registered on the additional stage (wave 3; the import
        /// drops such registrations of a blocked participant): one who holds the block and such a
        /// registration when his card is saved gets the block applied anew.
        /// </summary>
        public static bool IsBlockParticipant(this RbdParticipants participant)
        {
            return participant.Blocked && participant.ParticipantsExams.Any(x => x.Exam.WaveCode == 3);
        }
    }
}
