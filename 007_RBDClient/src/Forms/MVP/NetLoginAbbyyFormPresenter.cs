/*
 * Handles the login button for a login form backed by AbbyyAuthService.Authorizer. On success it
 * stores the entered login and the SQL credentials from the authorizer in Configurator, then
 * closes the form with OK. If the login's database cannot be opened, it checks the account and
 * opens the head-database form in permission-setup mode. Cancelling that form closes the login
 * form with Cancel. Any other error is shown on the view and the form stays open.
 */
using System;
using RBD.AbbyyAuthorizer;
using RBD.Client.Components;
using RBD.Client.Services;
using System.Windows.Forms;
using RBD.Client.ApplicationLaunchers;
using RBD.Client.ApplicationLaunchers.MVP;

namespace RBD.Client.Forms.MVP
{
    public class NetLoginAbbyyFormPresenter:NetLoginFormPresenter
    {
        public NetLoginAbbyyFormPresenter(Type form):base(form)
        {
            
        }

        protected override void  View_OnLogin(object sender, EventArgs e)
        {
            try
            {
                // Authorize has to succeed before SqlUserName and SqlPassword are read. If it
                // throws, no configuration is written.
                AbbyyAuthService.Authorizer.Authorize(View.Login, View.Password);

                var usrName = AbbyyAuthService.Authorizer.SqlUserName;
                var password = AbbyyAuthService.Authorizer.SqlPassword;

                Configurator.SetUserLogin(View.Login);
                Configurator.SetUserPassword(usrName, password);

                CurrentView.DialogResult = DialogResult.OK;
            }
            catch (CannotOpenDatabaseRequestedByTheLoginException)
            {
                //Подключится к системной базе не получилось. Пробуем через нее раздать права

                try
                {
                    // If permission setup finishes with OK, DialogResult is not set, so the login
                    // form stays open for another attempt.
                    if (!SetupPermissionsHeadDb())
                    {
                        CurrentView.DialogResult = DialogResult.Cancel;
                    }
                }
                catch (Exception ex)
                {
                    View.ShowLoginError(ex.Message);
                }
            }
            catch (Exception ex)
            {
                View.ShowLoginError(ex.Message);
            }
        }

        private bool SetupPermissionsHeadDb()
        {
            // TestAccount runs before the setup form opens, so if it throws, the form is not shown
            // and the error reaches the caller's catch.
            AbbyyAuthService.Authorizer.TestAccount(View.Login, View.Password);

            var frm = new CreateHeadDbFormPresenter(typeof(CreateHeadDbForm), AbbyyHeadDbActionType.SetupPermissions);
            return frm.CurrentView.ShowDialog() == DialogResult.OK;
        }

        protected override void CheckUsersExists()
        {
            //В базе данных может еще не быть пользователей. Это нормально
        }
    }
}
