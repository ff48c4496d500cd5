/*
 * Result codes from auditorium capacity validation. Each code is a power of two, so several errors
 * combine in one value.
 */
using System;
using System.ComponentModel;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Flags: OK is 0, meaning no bit is set; for example, StationAppointVolumeError |
    /// SeatLastRowError gives 9, and testing with HasFlag or &amp; picks out each part.
    /// </summary>
    [Flags]
    public enum AuditoriumValidatorResult
    {
        [Description("Нет ошибок")]
        OK = 0,
        [Description("В ППЭ на экзамена назначено больше мест, чем установленная вместимость")]
        StationAppointVolumeError = 1,
        [Description("В ППЭ на экзамена распределено участников больше, чем установленная вместимость")]
        ParticipantCountError = 2,
        [Description("В аудитории зарезервировано больше мест, чем установленная вместимость")]
        AuditoryAppointVolumeError = 4,
        [Description("Рассадка выходит за границы установленной вместимости")]
        SeatLastRowError = 8,
        [Description("В аудитории указано больше мест, пригодных для проведения устной части, чем установленная вместимость")]
        VerbalCountError = 16,
    }
}
