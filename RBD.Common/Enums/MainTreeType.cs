/*
 * Numbers the sections and nodes of the main tree and menu. [Description] gives the caption shown
 * for a member, and members without one display their names. Some captions are format strings with
 * {0} and {1} slots, which must go through string.Format before they are shown. The values neither
 * follow declaration order nor run without gaps, so stored or compared values must be the explicit
 * numbers. FederalPPEExport is an alias of Ppe (68): Enum.GetName and ToString for 68 may give
 * either name, and a switch cannot list both as separate cases.
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum MainTreeType
    {
        ActadRegionContent = 1,
        [Description("Апелляции")]
        Appeals = 4,
        AppSettings = 5,
        AreaList = 6,
        /// <summary>
        /// Declared out of numeric order: 60 sits between 6 and 10.
        /// </summary>
        [Description("АТЕ")]
        ATE = 60,
        [Description("Аудит")]
        Audit = 10,
        [Description("Резервные копии локальной БД")]
        Backup = 11,
        [Description("Журнал действий пользователей")]
        BigBrother = 12,
        [Description("Бланки ЕГЭ")]
        Blanks = 13,
        [Description("Бланки сочинения (изложения)")]
        BlanksOpus = 14,
        CategoryNode = 15,
        CertificatePrint = 16,
        [Description("Свидетельства ЕГЭ")]
        CertResults = 17,
        ClassroomsEmployees = 18,
        Connection = 19,
        [Description("Расхождения в данных")]
        Controls = 20,
        CSVexport = 21,
        [Description("Выбывшие участники")]
        DeletedIis = 22,
        [Description("Удаленные объекты")]
        DeletedObject = 23,
        EssentialAteUnion = 27,
        EssentialAteUnionBimMoyMse = 28,
        Expert = 29,
        [Description("Эксперты по АТЕ")]
        ExpertByAte = 30,
        [Description("Эксперты по МСУ")]
        ExpertByMoyo = 31,
        [Description("Эксперты по предметам")]
        ExpertBySubject = 32,
        Experts = 33,
        ExpertsAte = 34,
        ExportAll = 35,
        ExportOU = 36,
        ExportRegion = 37,
        // The PPE export (main menu) is read by the export dialog as the PPE receiver; the same value
        // may be named by either spelling, so both carry the caption.
        [Description("ППЭ")]
        FederalPPEExport = Ppe,
        ImportExpertContent = 41,
        ImportParticipantContent = 42,
        ImportSchoolContent = 43,
        ImportStationContent = 44,
        ImportStationWorkerContent = 45,
        MainSearchExpert = 47,
        MainSearchExpertEge = 48,
        [Description("МСУ")]
        Moyo = 49,
        MoyOy = 50,
        OPPEWorkers = 51,
        OrganizerRole = 52,
        OrganizerRoleList = 53,
        [Description("Роли организаторов")]
        OrgRoles = 54,
        OrgRolesAnswers = 55,
        OrgRolesBlanks = 57,
        [Description("Работники ППЭ")]
        PanelPPEWorker = 59,
        /// <summary>
        /// Value 7 is placed among values in the 60s. It is a separate member from Partisipant
        /// (64).
        /// </summary>
        [Description("Участники")]
        Participant = 7,
        ParticipantList = 61,
        ParticipantsExam = 62,
        ParticipantsSchool = 63,
        Partisipant = 64,
        PartisipantResults = 65,
        Plan = 67,
        /// <summary>
        /// Shares 68 with FederalPPEExport, and both carry the same caption, so GetDescription
        /// gives the same text either way.
        /// </summary>
        [Description("ППЭ")]
        Ppe = 68,
        PpeViewPanelTree = 69,
        PpeWorker = 70,
        PPEWorkers = 71,
        RBD_ANALYTICS = 72,
        RBD_CERTIF_FULLTIME_TO_MSU = 73,
        RBD_COMPLAIN = 74,
        /// <summary>
        /// The caption has two slots, {0} and {1}, and must be formatted with two arguments before
        /// display.
        /// </summary>
        [Description("МСУ {0} ({1})")]
        RBD_GOVERNMENTS = 75,
        RBD_ROOT = 76,
        /// <summary>
        /// The caption has one slot, {0}.
        /// </summary>
        [Description("РЦОИ, {0}, ОИВ")]
        Region = 77,
        RegionAte = 78,
        RegionMoyRbd = 79,
        [Description("ППОИ")]
        RegionPpoi = 80,
        RegionPpoiPPE = 81,
        RegionPpoiPPEAppeal = 82,
        RegionPpoiPPECerts = 83,
        RegionPpoiPPEYO = 84,
        RegionPpoiYo = 85,
        Regions = 86,
        RegionSchool = 87,
        [Description("Восстановление данных")]
        RestoreData = 89,
        [Description("Результаты ЕГЭ")]
        Results = 90,
        [Description("Результаты сочинения (изложения)")]
        ResultsOpus = 91,
        [Description("Роли")]
        Role = 92,
        [Description("ОО")]
        School = 94,
        SchoolNode = 95,
        /// <summary>
        /// The caption has two slots, {0} and {1}, like RBD_GOVERNMENTS.
        /// </summary>
        [Description("ОО {0} ({1})")]
        SchoolPPEContainerCount = 96,
        SearchExpert = 97,
        SearchExpertEge = 98,
        Stations = 99,
        StationWorker = 100,
        [Description("Технологический портал")]
        TechPortal = 102,
        Templates = 103,
        [Description("Установка обновления")]
        Updater = 104,
        [Description("Пользователи")]
        UsersKeys = 105,
        Yo = 107
    }
}
