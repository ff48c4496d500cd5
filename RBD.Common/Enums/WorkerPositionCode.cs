/*
 * Station worker positions by stored code. The codes have gaps and do not follow declaration
 * order. Five positions (Chairman, Editor, Expert, Recorder, Recordist) carry
 * [WorkInAllExamsInDate], which HasAttribute<WorkInAllExamsInDate> can test. Only GekMember,
 * Manager and Organizer have a [Description] caption. StationAgent has only an XML doc comment, so
 * GetDescription returns its name.
 */
using System.ComponentModel;
using RBD.Common.Attributes;

namespace RBD.Common.Enums
{
    public enum WorkerPositionCode
    {
        Assistant = 4,
        Auditor = 65,
        AuditoriumsExpert = 66,
        [WorkInAllExamsInDate]
        Chairman = 67,
        ChemicalExpert = 11,
        ChiefSpecialist = 8,
        Communicator = 68,
        Consultant = 69,
        Controller = 70,
        DoublePerson = 13,
        [WorkInAllExamsInDate]
        Editor = 14,
        EXM_SEC_3 = 17,
        [WorkInAllExamsInDate]
        Expert = 18,
        ExternalExpert = 19,
        [Description("Член ГЭК")]
        GekMember = 5,
        IndividualConsultant = 23,
        Interlocutor = 10,
        Kip = 26,
        Koordinator = 27,
        LabChief = 28,
        Laborant = 9,
        Logist = 31,
        Main = 32,
        [Description("Руководитель ППЭ")]
        Manager = 1,
        Medic = 35,
        Member = 36,
        Mentor = 37,
        NotTrainedConsultant = 38,
        Observer = 6,
        Oiv = 40,
        OIVGEK = 41,
        Operator = 42,
        OrganizationExpert = 43,
        [Description("Организатор в аудитории")]
        Organizer = 2,
        OrganizerOutAuditorium = 3,
        PPS = 46,
        PrintOperator = 47,
        Pso = 48,
        [WorkInAllExamsInDate]
        Recorder = 49,
        [WorkInAllExamsInDate]
        Recordist = 50,
        RepGovernment = 51,
        Secretary = 53,
        Smen = 54,
        Subject = 56,
        Technical = 7,
        Tutor = 59,
        Video = 60,
        Worker = 61,
        WSet = 62,
        /// <summary>
        /// Cyrillic identifier with no caption, so GetDescription shows it as written, underscore
        /// included.
        /// </summary>
        Руководитель_ОУ = 63,
        /// <summary> Агент ППЭ </summary>
        StationAgent = 64
    }
}
