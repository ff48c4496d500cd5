/*
 * Gives access to a ParticipantSubjectsInfoControl instance through one read-only property.
 */
using RBD.Client.Forms.Controls.ParticipantControls;

namespace RBD.Client.Interfaces.StaticControls
{

    public interface IParticipantSubjectsInfo
    {
        ParticipantSubjectsInfoControl Control { get; }
    }
}
