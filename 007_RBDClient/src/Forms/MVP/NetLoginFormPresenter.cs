/*
 * Runs the login dialog against UserPrincipal. On load, it fills the login list from ConfigService
 * and, when no users exist, tells the user that the first login will create the administrator. On
 * login, if authorization fails and the user table is empty, an administrator is created from the
 * entered login and password; otherwise the error is logged and shown and the dialog stays open. A
 * successful path records the login as last used and closes with OK.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Components;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Domain;

namespace RBD.Client.Forms.MVP
{
    public class NetLoginFormPresenter:Presenter<INetLoginFormPresenter,System.Windows.Forms.Form>
    {
        public NetLoginFormPresenter(Type form):base(form)
        {
            View.Load += View_Load;
            View.OnLogin += View_OnLogin;
        }

        private void View_Load(object sender,EventArgs e)
        {
            var logins = ConfigService.GetUserCollection();
            View.FillLogins(logins);

            CheckUsersExists();
        }

        /// <summary>
        /// Virtual so subclasses can drop the first-run notice; it only informs the user and
        /// creates nothing.
        /// </summary>
        protected virtual void CheckUsersExists()
        {
            if (!UserPrincipal.HasUsers())
            {
                Logger.GetLogger().Info("В БД нет пользователей. Вход выполнен впервые.");
                View.ShowInfoMessage("Вход выполнен впервые.\nДля начала работы вам необходимо создать учетную запись администратора.\nВведите логин и пароль.");
            }
        }

        protected virtual void View_OnLogin(object sender, EventArgs e)
        {
            string err;
            if(!UserPrincipal.Authorize(View.Login,View.Password,out err))
            {
                if (!UserPrincipal.HasUsers())
                {
                    Logger.GetLogger().Info("создается учетная запись администратора");
                    // The first login on an empty database becomes the administrator with whatever
                    // credentials were typed.
                    UserPrincipal.CreateNewAdminUser(View.Login,View.Password,"Администратор системы");
                    UserPrincipal.Authorize(View.Login, View.Password,out err);
                    View.ShowInfoMessage("Вход выполнен впервые. Настройте учетные записи пользователей");
                }
                else
                {
                    Logger.GetLogger().Info(err);
                    View.ShowLoginError(err);
                    return;
                }
            }
            ConfigService.AddLastLoggedUser(View.Login);
            CurrentView.DialogResult = System.Windows.Forms.DialogResult.OK;
        } 
    }
}
