/*
 * Lists the categories that import objects are counted or filtered under, each with a Russian
 * display text attached through DescriptionAttribute. The numbers are explicit and run without
 * gaps from 0 to 47, so casting any int in that range gives a named member, and any other int
 * gives an unnamed value. The text is metadata that has to be read by reflection, and the enum
 * values do not depend on it. The OnCellClick events of IObjectsSelectorStep and IPreviewDataStep
 * pass one of these members along with the clicked row.
 */
using System.ComponentModel;


namespace RBD.Client.Services.Import.Common.Enums
{
    public enum ImportObjectCategory
    {
        /// <summary>
        /// Count is 0, so it is also the value of default(ImportObjectCategory) and of an
        /// unassigned field of this type, even though its text does not describe a count.
        /// </summary>
        [Description("К импорту")]
        Count = 0,
        [Description("Новые")]
        New = 1,
        [Description("Удалённые")]
        Deleted = 2,
        [Description("Измененные")]
        Changed = 3,
        [Description("Некорректные")]
        Broken = 4,
        [Description("Критичные несоответствия формату")]
        Format = 5,
        [Description("Устаревшие данные")]
        Obsolete = 6,
        [Description("Изменён код")]
        CodeChanged = 7,
        [Description("Не уникальный код")]
        CodeNonUnique = 8,
        [Description("Совпадают с БД")]
        DbEqualented = 9,
        [Description("Исключены из импорта")]
        Excluded = 10,
        [Description("Критичные изменения (планирование)")]
        CryticalPlanningChanges = 11,
        [Description("Удалённые с участниками")]
        DeletedOYWithParticipants = 12,
        [Description("Удалённые с ППЭ, Работниками, Экспертами")]
        DeletedOYWithSbor = 13,
        [Description("Удалённые с планированием")]
        DeletedOYWithPlanning = 14,
        [Description("С удалёнными экзаменами")]
        ParticipantWithDeletedExams = 15,
        [Description("Без экзаменов")]
        ParticipantWithoutExams = 16,
        /// <summary>
        /// ParticipantPersonalDataChanged, WorkerWithChangedPersData and ExpertWithChangedPersData
        /// carry identical Description text, so only the numeric value tells them apart.
        /// </summary>
        [Description("С изменением перс. данных")]
        ParticipantPersonalDataChanged = 17,
        [Description("С отказом в регистрации")]
        RegistrationCancellation = 18,
        [Description("ППЭ содержит некорректные аудитории")]
        WithIncorrectedAuditoriums = 19,
        [Description("ППЭ без аудиторий")]
        PPEWithoutAuditoriums = 20,
        [Description("ПЭЭ с удаленными аудиториями")]
        PPEWithDeletedAuditoriums = 21,
        /// <summary>
        /// WorkerWithoutSpec and ExpertWithoutSpec also share one text, so a Description string
        /// alone cannot be mapped back to a single member.
        /// </summary>
        [Description("Без специализации")]
        WorkerWithoutSpec = 22,
        [Description("С изменением перс. данных")]
        WorkerWithChangedPersData = 23,
        [Description("Работники, назначенные в ППЭ")]
        SWOSCount = 24,
        [Description("Удаленные работники, назначенные в ППЭ")]
        DeletedPlannedInPPE = 25,
        [Description("Без специализации")]
        ExpertWithoutSpec = 26,
        [Description("С изменением перс. данных")]
        ExpertWithChangedPersData = 27,
        /// <summary>
        /// Members 28 to 34 use the same seven short codes as the grids of
        /// IImportObjectsTabbedView: PVEPS, PEPS, PEOS, SWOE, SEA, SE and EE.
        /// </summary>
        [Description("Устная рассадка участников")]
        PVEPSCount = 28,
        [Description("Рассадка участников")]
        PEPSCount = 29,
        [Description("Распределения участников")]
        PEOSCount = 30,
        [Description("Назначения работников на экзамен")]
        SWOECount = 31,
        [Description("Назначения аудиторий")]
        SEACount = 32,
        [Description("Назначения ППЭ")]
        SECount = 33,
        [Description("Назначения экспертов")]
        EECount = 34,
        [Description("Удаленные распределения участников")]
        DeletedPEOS = 35,
        [Description("Удаленные назнанчения работников")]
        DeletedSWOE = 36,
        [Description("Удаленные назначения аудиторий")]
        DeletedSEA = 37,
        [Description("Эксперты, снятые с экзаменов")]
        DeletedEE = 38,
        [Description("Требующие удаления рассадки")]
        NeededToDeletePEPS = 39,
        [Description("Экспортированные в модуль ППЭ")]
        ExportedToPPE = 40,
        [Description("ППЭ с удаленной рассадкий")]
        PEPSDeleted = 41,
        [Description("Рассадка, с изменённым планированием")]
        PEPSWithChangedPlanning = 42,
        [Description("Новые распределения и назначения")]
        PlanningNew = 43,
        [Description("Изменённые распределения участников")]
        ChangedPEOS = 44,
        [Description("Изменённые назначения работников")]
        ChangedSWOE = 45,
        [Description("ППЭ, с новой рассадкой")]
        PEPSNew = 46,
        /// <summary>
        /// PEPSChanged ends the range at 47. A new member added as 48 leaves every existing number
        /// unchanged. C# accepts a reused number silently, which would give two names the same
        /// value.
        /// </summary>
        [Description("ППЭ, с изменённой рассадкой")]
        PEPSChanged = 47
    }
}
