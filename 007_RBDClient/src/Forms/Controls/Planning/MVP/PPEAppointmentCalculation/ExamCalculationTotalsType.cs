#region

using System.ComponentModel;

#endregion

namespace RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation
{
    /// <summary>
    /// Типы итогов расчета дополнительного количества участников
    /// </summary>
    public enum ExamCalculationTotalsType
    {
        /// <summary>Зарегистрировано участников</summary>
        [Description("Зарегистрировано участников")] Registry,

        /// <summary>Распределено участников</summary>
        [Description("Распределено участников")] Distributed,

        /// <summary>Дополнительное количество участников</summary>
        [Description("Дополнительное количество участников")] Addon,

        /// <summary>Возможная нехватка мест</summary>
        [Description("Возможная нехватка мест")] Result,

        /// <summary>Зарезервировано мест</summary>
        [Description("Зарезервировано мест")] Reserved,

        /// <summary>Возможная нехватка раб. мест в ауд. проведения</summary>
        [Description("Возможная нехватка раб. мест в ауд. проведения")] ResultVerbal,

        /// <summary>
        /// Description texts are UI captions; new members should get one too or they show no label.
        /// </summary>
        [Description("Возможная нехватка мест в ауд. подготовки")] ResultVerbalPrepare,

        [Description("Возможная нехватка мест в аудиториях письм.")] ResultWritten,

    }
}
