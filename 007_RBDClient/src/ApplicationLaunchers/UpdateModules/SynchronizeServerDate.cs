using System;
using Castle.ActiveRecord;
using RBD.Client.Services;

namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сетевая версия: часы приложения (IDateTimeService.Now) идут от времени сервера БД, а не от
    /// часов рабочего места — даты блокировок и журналов у всех пользователей одни.
    /// </summary>
    public class SynchronizeServerDate : IPreStartActions
    {
        public void Execute()
        {
            var serverDate = (DateTime)ActiveRecordMediator.Execute(typeof(ActiveRecordBase),
                (session, instance) => session.CreateSQLQuery("SELECT GETDATE()").UniqueResult(), null);
            WinsdorContainer.GetContainer.Resolve<IDateTimeService>().Synchronize(serverDate);
        }
    }
}
