/*
 * Names each securable section, card or action with an explicit integer code. Codes are set by
 * hand in two blocks, 1 to 50 and 101 to 116, with 51 to 100 unused. A new member goes into the
 * block of its kind at a free code, since renumbering an existing member changes the value it
 * stands for.
 */
using System.ComponentModel;

namespace RBD.Client.Common.Enums
{
    /// <summary>
    /// Защищаемый объект (раздел, карточка, действие) для прав доступа. Роли показывают объекты
    /// сбора (код до 100) и планирования (код больше 100) в разных списках.
    /// </summary>
    public enum SecureObjectType
    {
        // Объекты сбора данных: коды до 100.
        Undefined = 0,
        Auditorium = 1,
        Calendar = 2,
        CardAudio = 3,
        CardPPE = 4,
        DeletedObject = 5,
        /// <summary>
        /// Only some members carry a Description; reading DescriptionAttribute on the others finds
        /// none.
        /// </summary>
        [Description("Эксперты")]
        Experts = 6,
        ExpertsTab = 7,
        ExportControl = 8,
        ExportJournal = 9,
        ExportTab = 10,
        FCTC_CauseTypes = 11,
        FedExternalReSerivce = 12,
        FederalBook = 13,
        FederalDictionarisTab = 14,
        Gek = 15,
        [Description("МСУ")]
        Gov = 16,
        ImportTab = 17,
        LocalIi = 18,
        MoyOy = 19,
        OT600_RolesMenu = 20,
        OrganizerRole = 21,
        PARTICIPANTION_CONTROL = 22,
        PPEBook = 23,
        ParticipantExam = 24,
        [Description("Участники")]
        Participants = 25,
        ParticipatnTab = 26,
        Photo = 27,
        PointTab = 28,
        RbdAuditoriums = 29,
        RbdDeleted = 30,
        RbdExperts = 31,
        RbdGovernments = 32,
        [Description("ППОИ")]
        RbdPCenters = 33,
        RbdParticipants = 34,
        RbdSchools = 35,
        RbdStations = 36,
        RbdUsers = 37,
        RegionBook = 38,
        [Description("ОО")]
        School = 39,
        SchoolBook = 40,
        [Description("ППЭ")]
        Station = 41,
        Subject = 42,
        ToolsActions = 43,
        [Description("Сотрудники РЦОИ")]
        ValnorenStationWorker = 44,
        WorkerPPEBook = 45,
        WorkerProtocol = 46,
        [Description("Работники ППЭ")]
        Workers = 47,
        WorkersTab = 48,
        paBlockRegistration = 49,
        /// <summary>
        /// Last collection code is 50; the next collection object can take 51, still below 100.
        /// </summary>
        ppe_station_card = 50,

        // Объекты планирования (ППЭ, распределение, рассадка): коды больше 100.
        ContrTabPlanningAuditorimsApp = 101,
        ContrTabPlanningAuditorimsDistr = 102,
        ContrTabPlanningConfPlacesApp = 103,
        ContrTabPlanningExpert = 104,
        ContrTabPlanningWorkers = 105,
        ContrTabSeats = 106,
        DistributionParticipants = 107,
        ExamAuditoriumAssign = 108,
        ExpertPlanning = 109,
        PPEAppointmentExamControl = 110,
        ParticipantsPPEAppointment = 111,
        PlanningPpe = 112,
        Seating = 113,
        SeatingAll = 114,
        SeatingParticipants = 115,
        /// <summary>
        /// Last planning code is 116; e.g. Seating = 113 falls in the planning list,
        /// ppe_station_card = 50 in the collection one.
        /// </summary>
        SeatingWorkers = 116,
    }
}
