/*
 * Eleven nullable flags for participant categories. ParticipantWithDeletedExams,
 * ParticipantWithoutExams and ParticipantPersonalDataChanged share their names with
 * ImportObjectCategory members, and null is a state distinct from false.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IParticipantsChecks
    {
        bool? ParticipantDeleted { get; set; }
        bool? ParticipantWithDeletedExams { get; set; }
        bool? ParticipantWithoutExams { get; set; }
        bool? ParticipantPersonalDataChanged { get; set; }
        bool? ParticipantCryticalFormat { get; set; }
        bool? ParticipantNew { get; set; }
        bool? ParticipantChanged { get; set; }
        bool? ParticipantObsolete { get; set; }
        bool? ParticipantCodeChanged { get; set; }
        bool? ParticipantCodeNonUnique { get; set; }
        bool? ParticipantCryticalPlanningChanges { get; set; }
    }
}
