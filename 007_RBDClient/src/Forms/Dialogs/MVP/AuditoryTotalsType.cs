/*
 * Kinds of auditorium totals rows; each member's Description attribute holds its display label.
 */
using System.ComponentModel;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Members have no explicit values, so they number 0 (Registry) through 10 (NeededLimit) in
    /// declaration order, and inserting or reordering members shifts those numbers. The Limit
    /// members pair with the general ones for the special-needs totals, and
    /// NeededVoice/NeededPrepare split the shortfall by conducting and preparation rooms.
    /// </summary>
    public enum AuditoryTotalsType
    {
        [Description( "Зарегистрировано участников" )]
        Registry,
        [Description( "Распределено участников" )]
        Distributed,
        [Description( "Вместимость назначенных аудиторий" )]
        Volume,
        [Description( "Не хватает мест" )]
        Needed,
        [Description( "Вместимость назначенных аудиторий проведения" )]
        ExecuteVolume,
        [Description( "Вместимость назначенных аудиторий подготовки" )]
        PrepareVolume,
        [Description( "Не хватает мест проведения" )]
        NeededVoice,
        [Description( "Не хватает мест подготовки" )]
        NeededPrepare,
        [Description( "Распределено участников (спец.)" )]
        DistributedLimit,
        [Description( "Вместимость назначенных аудиторий (спец.)" )]
        VolumeLimit,
        [Description( "Не хватает мест (спец.)" )]
        NeededLimit
    }
}
