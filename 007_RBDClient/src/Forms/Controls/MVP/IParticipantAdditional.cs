/*
 * Groups five Boolean participant flags that IParticipants inherits.
 */
namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantAdditional
    {
        bool FormationForeignState { get; set; }
        bool ClosedEducation { get; set; }
        bool Disability { get; set; }
        bool TwoSubjects { get; set; }
        bool Refugee { get; set; }
    }
}
