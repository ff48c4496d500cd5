/*
 * Numbers the toolbar commands of content views. Only some members carry a [Description] caption,
 * and the rest display their names. The values skip 1, 12, 14 and 27, so code must use the members
 * rather than ranges of numbers.
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum ContentToolbarActions
    {
        AppointOpus = 2,
        CancelDateForStations = 3,
        CancelStation = 4,
        [Description("Сменить ОО")]
        ChangeOY = 5,
        [Description("Проверить разблокированных участников")]
        CheckUnblockedParticipants = 6,
        [Description("Проверить разблокированные ППЭ")]
        CheckUnblockedStations = 7,
        ColumnSelector = 8,
        DeleteAll = 9,
        ExamRegistration = 10,
        ExportExcel = 11,
        FilterClear = 13,
        FindDuplicates = 15,
        FindParticipantByCsv = 16,
        FontDefault = 17,
        FontMinus = 18,
        FontPlus = 19,
        FullPreview = 20,
        [Description("Допуск к ГИА")]
        GiaAllowed = 21,
        /// <summary>
        /// LastItem is 22 while later members reach 44, so it cannot serve as a count or an upper
        /// bound.
        /// </summary>
        LastItem = 22,
        MassInput = 23,
        [Description("Итоговое сочинение (изложение)")]
        OpusPassIssueDate = 24,
        /// <summary>
        /// Same caption as OpusPassIssueDate, so a caption cannot be mapped back to one member.
        /// </summary>
        [Description("Итоговое сочинение (изложение)")]
        OpusPrintPass = 25,
        PagerPageSizeChanged = 26,
        ParticipantRegistry = 28,
        ParticipantsDoubles = 29,
        ParticipantsDoublesMergeCancel = 30,
        [Description("ГИА")]
        PassIssueDate = 31,
        PEPFirstReceivedValnoren = 32,
        PEPReceivedValnoren = 33,
        PEPTokenList = 34,
        PEPVedomost = 35,
        Print = 36,
        PrintPass = 37,
        ReregisterCheck = 38,
        Search = 39,
        SelectAll = 40,
        ShowBlockedByDate = 41,
        ShowRemoved = 42,
        UnselectAll = 43,
        [Description("Печать логинов работников")]
        ValnorenWorkersLoginsPrint = 44
    }
}
