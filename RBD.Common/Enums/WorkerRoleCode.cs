/*
 * Worker role codes numbered 1 to 21 without gaps. Unknown is 19, not 0, so an unset value (0) is
 * not Unknown, and GetDescription shows it as "0".
 */
namespace RBD.Common.Enums
{
    public enum WorkerRoleCode
    {
        Backup = 1,
        BadPlaceOrganizator = 2,
        GekMembers = 3,
        Maths = 4,
        Member = 5,
        OperatorPC = 6,
        OperatorVoice = 7,
        OrganisatorVoice = 8,
        Organizer = 9,
        PreparationOrganizer = 10,
        PrepWorker = 11,
        ProctoringOrganizer = 12,
        ReadOnly = 13,
        SeatOrganizator = 14,
        SeatVolunteer = 15,
        ShcsPreparation = 16,
        SignOrganizer = 17,
        Theme = 18,
        Unknown = 19,
        VoiceRecordWorker = 20,
        WrittenOrganizer = 21
    }
}
