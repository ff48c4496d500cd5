using System;
using System.ComponentModel;

namespace RBD.Client.Domain.Stations.Extensions
{
    /// <summary>
    /// Тип блокировки пучка
    /// </summary>
    [Flags]
    public enum BunchLocks
    {
        /// <summary>
        /// Неизвестно
        /// </summary>
        None = 0,
        /// <summary>
        /// 1 пункт
        /// </summary>
        [Description("Одна из аудиторий назначена на другой экзамен")]
        AppointOnOtherExam = 1,
        /// <summary>
        /// 2 пункт
        /// </summary>
        [Description("Аудитории в группе имеют разные признаки спец. рассадки")]
        DifferentLimitPotential = 2,
        /// <summary>
        /// 3 пункт
        /// </summary>
        [Description("Были изменены признаки аудитории")]
        AuditoriumsSingnsInvalid = 4,
    }
}
