#region

using System;
using RBD.Client.Forms.Controls.Planning.MVP;

#endregion

namespace RBD.Client.Forms.Controls.Planning.PPEAppointmentControls
{
    /// <summary>
    /// Common contract for planning parameter panels. The presenter reacts to OnParamsChanged and
    /// passes in the exam filter through SetupParams.
    /// </summary>
    public interface IPlanningParamControl
    {
        /// <summary>
        /// Кнопка Запустить
        /// </summary>
        event EventHandler OnParamsChanged;

        /// <summary>
        /// Очистить контрол
        /// </summary>
        void ClearFilter();

        /// <summary>
        /// Инициализация параметров
        /// </summary>
        /// <param name="filter">параметры</param>
        void SetupParams(IExamMainControl filter);

        /// <summary>
        /// Количество аудиторий в выборке ограничить
        /// </summary>
        Boolean LimitAuditoriumsOnly { set; get; }
    }
}
