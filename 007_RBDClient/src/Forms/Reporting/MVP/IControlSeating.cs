using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Seating control view; it exposes only the show and save actions.
    /// </summary>
    public interface IControlSeating : IView
    {
        /// <summary>
        /// Возникает при нажатии кнопки Показать
        /// </summary>
        event EventHandler OnShow;

        /// <summary>
        /// Возникает при нажатии кнопки Сохранить
        /// </summary>
        event EventHandler OnSave;
    }
}
