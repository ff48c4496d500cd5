/*
 * Worker position codes numbered 1 to 64, without gaps and with no 0 member. Five members carry
 * the [WorkInAllExamsInDate] marker: Chairman, Editor, Expert, Recorder and Recordist, and callers
 * test it with EnumExtensions.HasAttribute on a value. No member has a [Description], so
 * GetDescription returns the member name as it stands.
 */
using RBD.Common.Attributes;

namespace RBD.Common.Enums
{
    public enum WorkerPositionCode
    {
        AdmChief = 1,
        Assistant = 2,
        Auditor = 3,
        AuditoriumsExpert = 4,
        /// <summary>
        /// HasAttribute finds this marker through the member's field, so an unnamed number such as
        /// 0 has no field and yields false.
        /// </summary>
        [WorkInAllExamsInDate]
        Chairman = 5,
        ChemicalExpert = 6,
        Chief = 7,
        ChiefSpecialist = 8,
        Communicator = 9,
        Consultant = 10,
        Controller = 11,
        Director = 12,
        DoublePerson = 13,
        [WorkInAllExamsInDate]
        Editor = 14,
        ExamenatorVoice = 15,
        ExamManager = 16,
        EXM_SEC_3 = 17,
        [WorkInAllExamsInDate]
        Expert = 18,
        ExternalExpert = 19,
        GekMember = 20,
        Head = 21,
        Hma = 22,
        IndividualConsultant = 23,
        Interlocutor = 24,
        KATTA_XONA_BOSHQARUVCHISI = 25,
        Kip = 26,
        Koordinator = 27,
        LabChief = 28,
        Laborant = 29,
        LaborantInAudit = 30,
        Logist = 31,
        Main = 32,
        Manager = 33,
        ManagerRoomSpare = 34,
        Medic = 35,
        Member = 36,
        Mentor = 37,
        NotTrainedConsultant = 38,
        Observer = 39,
        Oiv = 40,
        OIVGEK = 41,
        Operator = 42,
        OrganizationExpert = 43,
        Organizer = 44,
        OrganizerOutAuditorium = 45,
        PPS = 46,
        PrintOperator = 47,
        Pso = 48,
        [WorkInAllExamsInDate]
        Recorder = 49,
        [WorkInAllExamsInDate]
        Recordist = 50,
        RepGovernment = 51,
        Ruk = 52,
        Secretary = 53,
        Smen = 54,
        StationManager = 55,
        Subject = 56,
        Technical = 57,
        ThirdMember = 58,
        Tutor = 59,
        Video = 60,
        Worker = 61,
        WSet = 62,
        Руководитель_ОУ = 63,
        /// <summary> Агент ППЭ </summary>
        StationAgent = 64
    }
}
