using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.StuffOrder.AddOrder
{
    /// <summary>
    /// Интерфейс создания заявки на ППЭ и аудиторию
    /// </summary>
    public interface IAddWaveOrder : IView, IShowMessage
    {
        /// <summary>
        /// Создать заявку
        /// </summary>
        event EventHandler OnCreateOrder;

        /// <summary>
        /// Nullable, so an OnCreateOrder handler must allow for no wave being chosen.
        /// </summary>
        int? SelectedWave { get; }

        /// <summary>
        /// Accepts any sequence of int-keyed entities.
        /// </summary>
        void BindWaves(IEnumerable<INameEntity<int>> waves);
    }
}
