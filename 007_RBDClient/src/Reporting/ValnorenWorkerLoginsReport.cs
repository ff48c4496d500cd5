/*
 * Returns the worker details, login and password of the given workers, who are not marked as
 * deleted, for a login report. The inner joins leave out any worker who has no login record or no
 * password record.
 */
using System;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
    public class ValnorenWorkerLoginsReport
    {
        public static StationWorkerItem[] GetItems(Guid[] workerIds)
        {
            // An empty id array returns an empty result at once and runs no query.
            if (workerIds != null && workerIds.Length == 0)
            {
                return new StationWorkerItem[] {};
            }

            // DocumentNumber is returned under the alias DocName, so the column must keep that
            // alias to fill the matching StationWorkerItem property.
            var query = new SimpleQuery<StationWorkerItem>(typeof(RbdStationWorkers), QueryLanguage.Sql, 
            @"select 
                SW.ValnorenWorkerID StationWorkerId,
                SW.Surname,
                SW.Name,
                SW.SecondName,
                SW.DocumentSeries as DocSeries,
                SW.DocumentNumber as DocName,
                SW.ValnorenPosition,
                SW.Phones, 
                SW.Mails,
                l.Login, 
                p.Pass,
                SW.Snils
            from rbd_ValnorenWorkers SW
                join usr_WorkerLoginPPE l on l.ValnorenWorkerID = SW.ValnorenWorkerID
                join usr_WorkerPassPPE p on p.WorkerLoginPPEID = l.WorkerLoginPPEID
            where SW.DeleteType = 0 
                and sw.ValnorenWorkerID in (:workerIds)
            ");
            // Binds the whole array to the IN list, so a worker who appears twice in the array is
            // still returned once for each login and password row.
            query.SetParameterList("workerIds", workerIds);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(StationWorkerItem)));
            return query.Execute();
        }
    }
}
