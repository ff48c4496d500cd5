using Castle.ActiveRecord;
using RBD.Client.Interfaces;

namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сетевая версия: записывает в контекст соединения SQL Server (CONTEXT_INFO) логин вошедшего
    /// пользователя, чтобы серверная сторона видела, кто работает в этом соединении.
    /// </summary>
    public class SetupSqlContextVariable : IPreStartActions
    {
        public void Execute()
        {
            var user = WinsdorContainer.GetContainer.Resolve<IUserPrincipal>().User;
            var context = user != null ? user.Login : string.Empty;
            ActiveRecordMediator.Execute(typeof(ActiveRecordBase), (session, instance) =>
                session.CreateSQLQuery(@"DECLARE @i VARBINARY(128)
                    SET @i = CONVERT(VARBINARY(128), :context)
                    SET CONTEXT_INFO @i")
                       .SetParameter("context", context ?? string.Empty)
                       .ExecuteUpdate(), null);
        }
    }
}
