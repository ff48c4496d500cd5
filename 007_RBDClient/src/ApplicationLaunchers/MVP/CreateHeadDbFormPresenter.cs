using System;
using System.Windows.Forms;
using RBD.Client.Components;
using RBD.Client.MVP;
using RBD.Client.Services;

namespace RBD.Client.ApplicationLaunchers.MVP
{
    /// <summary>
    /// Asks for the SQL Server administrator's login and with it creates the ABBYY users' database
    /// (CreateHeadDb) or grants the client's login access to it (SetupPermissions), through
    /// AbbyyAuthService.Authorizer. The dialog closes with OK once that has succeeded; a failure is
    /// shown and the dialog stays open for another try.
    /// </summary>
    public class CreateHeadDbFormPresenter : Presenter<ICreateHeadDbForm, Form>
    {
        private readonly AbbyyHeadDbActionType _actionType;

        public CreateHeadDbFormPresenter(Type form, AbbyyHeadDbActionType actionType)
            : base(form)
        {
            _actionType = actionType;
            View.Load += View_Load;
            View.OnLogin += View_OnLogin;
        }

        private void View_Load(object sender, EventArgs e)
        {
            View.SetText(_actionType == AbbyyHeadDbActionType.CreateHeadDb
                             ? "База пользователей не найдена.\nДля ее создания введите логин и пароль администратора SQL Server."
                             : "Нет доступа к базе пользователей.\nДля настройки разрешений введите логин и пароль администратора SQL Server.");
        }

        private void View_OnLogin(object sender, EventArgs e)
        {
            View.ChangeControlEnables(false);
            try
            {
                AbbyyAuthService.Authorizer.CreateHeadDbAndGrantLogin(View.Login, View.Password);
                CurrentView.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error(ex.Message, ex);
                View.ShowErrorMessage(ex.Message, _actionType == AbbyyHeadDbActionType.CreateHeadDb
                                                      ? "Создание базы пользователей"
                                                      : "Настройка разрешений");
            }
            finally
            {
                View.ChangeControlEnables(true);
            }
        }
    }
}
