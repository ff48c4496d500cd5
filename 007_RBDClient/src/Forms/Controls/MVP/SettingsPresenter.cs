using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Пресентаер настроек системы
    /// </summary>
    public class SettingsPresenter : Presenter<ISettings, UserControlBase>
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор присентера настроек
        /// </summary>
        /// <param name="form">Тип формы</param>
        public SettingsPresenter(Type form)
            : base(form)
        {
            // Handlers are attached in the constructor, so the view must exist once the base
            // constructor returns, and the first Load already reads the setting.
            View.Load += View_Load;
            View.OnSave += View_OnSave;
        }

        #endregion

        #region Обработчики событий

        /// <summary>
        /// Обработчик события загрузки формы
        /// </summary>
        /// <param name="sender">обьект, инициировавший событие</param>
        /// <param name="e">аргументы события</param>
        private void View_Load(object sender, EventArgs e)
        {
            View.AcceptPlanning = ServicesPresenter.ConfigService.AcceptPlanning;
        }

        /// <summary>
        /// Обработчик события сохранения формы
        /// </summary>
        /// <param name="sender">обьект, инициировавший событие</param>
        /// <param name="e">аргументы события</param>
        private void View_OnSave(object sender, EventArgs e)
        {
            // Writes the view's flag straight into the config service with no check; what persists
            // it, and when, is up to that service.
            ServicesPresenter.ConfigService.AcceptPlanning = View.AcceptPlanning;           
        }

        #endregion
    }
}
