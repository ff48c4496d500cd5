/*
 * Gives access to a ParticipantProfilingSubjectsControl instance through one read-only property.
 */
using RBD.Client.Forms.Controls.ParticipantControls;

namespace RBD.Client.Interfaces.StaticControls
{
    public interface IParticipantProfinlingSubjectsInfo
    {
        ParticipantProfilingSubjectsControl Control { get; } 
    }
}
