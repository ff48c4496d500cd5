using System;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Components;
using RBD.Client.Services.SeatingServices.Entity.Dto;
using RBD.Client.Services.SeatingServices.Queries;

namespace RBD.Client.Domain.StationWorkers
{
    public static class StationWorkersRepo
    {
        /// <summary>
        /// Найти сотрудников пунктов проведения, фамилия которых начинается с <paramref name="fio"/>
        /// </summary>
        public static RbdStationWorkers[] FindByFio(string fio)
        {
            // в репозитории на данный момент этот метод не реализован. Запросы по ФИО делает этот глобальный метод
            if (!Configurator.IsNetVersion())
            {
                // Lookup by surname is supported only in the network configuration.
                throw new NotImplementedException("Поиск не реализован для локальной версии");
            }

            // The query yields worker IDs, and the records are then loaded by those IDs.
            var idArray = new FindWorkersByFioQuery(fio).Execute();
            return RbdStationWorkers.FindAll(idArray);
        }
        /// <summary>
        /// Информацию по уже посаженным сотрудникам в аудитории
        /// </summary>
        /// <param name="stationId">ID пункта проведения</param>
        /// <param name="date">дата проведения сеатингов</param>
        public static AuditoryEntityAlreadySeatingDto GetAppointWorkers(Guid stationId, string date)
        {
            // First throws InvalidOperationException when the station has no row. If there are
            // several rows, only the first is returned.
            return GetAppointWorkers(new[] { stationId }, date).First();
        }

        public static AuditoryEntityAlreadySeatingDto[] GetAppointWorkers(Guid[] stationIds, string date)
        {
            // The parameter names date and StationIDs must match the SQL text. AliasToBean maps
            // column aliases onto DTO property names.
            var query = new SimpleQuery<AuditoryEntityAlreadySeatingDto>(typeof(RbdAuditoriums), QueryLanguage.Sql, AuditoryQuery.AuditoryAlreadySeatVoice);
            query.SetParameter("date", date);
            query.SetParameterList("StationIDs", stationIds);
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(AuditoryEntityAlreadySeatingDto)));
            return query.Execute();
        }
    }
}
