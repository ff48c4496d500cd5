/*
 * Bit flags for the JobStatus value of a WMI print job, each member one bit with a Description
 * holding its Russian display text. Because of Flags, several states combine by OR: 0x00000002 |
 * 0x00000010 gives 0x12, read as Error and Printing together, so test members with HasFlag or a
 * mask, not with equality.
 */
using System;
using System.ComponentModel;

namespace RBD.Client.Services.PrintingServices
{
    #region WmiPrintJobStatusMask enum

    /// <summary>
    /// WMI runtime flag constants to mask job values (Win32_PrintJob.JobStatus)
    /// Valid for both Spooling and Server jobs.
    /// </summary>
    [Flags]
    public enum WmiPrintJobStatusMask
    {
        [Description("Пауза")] Paused = 0x00000001,

        [Description("Ошибка")] Error = 0x00000002,

        [Description("Удаление")] Deleting = 0x00000004,

        [Description("Spooling")] Spooling = 0x00000008,

        [Description("Печать")] Printing = 0x00000010,

        [Description("Оффлайн")] Offline = 0x00000020,

        [Description("Нет бумаги")] Paperout = 0x00000040,

        [Description("Распечатано")] Printed = 0x00000080,

        [Description("Удалено")] Deleted = 0x00000100,

        [Description("BlockedDevQ")] BlockedDevQ = 0x00000200,

        [Description("UserInterventionReq")] UserInterventionReq = 0x00000400,

        [Description("Перезапуск")] Restart = 0x00000800,
    }

    #endregion
}
