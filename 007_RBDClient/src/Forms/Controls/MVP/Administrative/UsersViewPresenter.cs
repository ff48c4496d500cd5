using System;
using RBD.Client;
using RBD.Client.Domain;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Common;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP.Administrative
{
    /// <summary> Класс-фабрика для создния презенторов пользователей.</summary>
    internal static class UsersViewPresenterFactory
    {
        /// <summary>Создает презенторы пользователей в зависимости,
        /// от получаемого типа формы.</summary>
        /// <param name="viewType">Тип формы.</param>
        /// <returns>Презентор пользователей.</returns>
        internal static UsersViewPresenter CreatePresenter(Type viewType)
        {
            // The setting is read at each call, so a presenter made later follows the current
            // configuration.
            if (ConfigService.AbbyyAuthorization)
                return new UsersAbbyyViewPresenter(viewType);
            else
                return new UsersViewPresenter(viewType);
        }

        private static IConfigService ConfigService
        {
            get
            {
                // Resolved from the container on each access rather than cached.
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

    }

    /// <summary> Класс представляет собой презентор пользователей,
    /// при условии, что система работает только со сбор-авторизацией.</summary>
    internal class UsersAbbyyViewPresenter : UsersViewPresenter
    {
        #region Construct

        /// <summary>Конструктор презентора пользователей,
        /// в варианте работы системы только со сбор-авторизацией.</summary>
        /// <param name="form">Тип формы, выполняющий роль View.</param>
        public UsersAbbyyViewPresenter(Type form)
            : base(form)
        {
        }

        /// <summary>Метод загрузки формы.</summary>
        protected override void Load()
        {
            // загрузка стандартная
            base.Load();

            // Locally stored users are always forced active, so the active field is hidden.
            View.HideActiveField();
        }

        #endregion Construct

        #region Core

        /// <summary>Метод заполнения свойств класса объекта "пользователь",
        ///  значениями с формы.</summary>
        /// <param name="user">Объект "пользователь" подлежащий заполнению.</param>
        protected override void FillFromView(Users user)
        {
            base.FillFromView(user);
            // Passwords live only in the external service; the local record never keeps one.
            user.Password = string.Empty;
            user.Active = true;
        }

        /// <summary>Метод смены режима View.</summary>
        protected override void ChangeViewMode(ControlMode mode)
        {
            base.ChangeViewMode(mode);

            // Login and password can only be edited for a new user, since they are registered in
            // the external service once, on insert.
            View.LoginAndPasswordEnabled = IsNewMode;
        }

        /// <summary>Метод реализации добавления пользователя в БД,
        /// в варианте работы системы только со сбор-авторизацией.</summary>
        /// <param name="user">Объект "пользователь".</param>
        /// <returns>Истина если добавление прошло удачно.</returns>
        protected override bool InsertRecord(Users user)
        {
            // Filled before the external call so the login and name sent there match what is
            // stored locally.
            FillFromView(user);
            try
            {
                // пытаемся добавить в сбор авторизацию
                AbbyyAuthService.Authorizer.AddSborUser(user.Login, user.UserName, View.Password);
            }
            catch (Exception exception)
            {
                ((IShowMessage)View).ShowErrorMessage(exception.Message);
                // If the external service rejects the user, nothing is written locally, so the two
                // stores do not diverge.
                return false;
            }

            // если добавили в сбор-авторизацию - добавляем и в нашу БД 
            user.CreateAndFlush();

            // A failure in the local save after the external add is not caught here; the user then
            // exists only in the external service.
            return true;
        }

        #endregion Core

        #region Properties

        /// <summary>Получает значения доступно ли удаление пользователей, как категории.</summary>
        protected override bool IsDeleteAllowed
        {
            // Users cannot be deleted when the external service is in use.
            get { return false; }
        }

        #endregion Properties
    }
}
