/*
 * Builds the station worker login report. A first SQL query reads workers of the current form with
 * DeleteType 0, together with their login, password, school, government and main position. It is
 * filtered by optional government, area, school and worker id lists. A second query reads the
 * positions of workers matching the same filters. The rows are then copied into new items, and
 * each item receives its positions joined by commas. Each filter clause is added to the SQL text
 * and bound as a parameter list under the same condition, so placeholders and bindings must change
 * together.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Extensions;

namespace RBD.Client.Reporting
{
    public class StationWorkerLoginsReport
    {
        /// <summary>
        /// Resolved from the container on every access. It supplies GiaFormId for the main query.
        /// </summary>
        private static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        public static StationWorkerItem[] GetItems(Guid[] governmentIds, Guid[] areaIds, Guid[] schoolIds, Guid[] workerIds)
        {
            // A null or empty government, area or school list means no filter on that field.
            governmentIds = governmentIds ?? new Guid[0];
            areaIds = areaIds ?? new Guid[0];
            schoolIds = schoolIds ?? new Guid[0];


            // Worker ids work differently: null means no filter, but an empty array asks for no
            // workers, so an empty result is returned without querying.
            if (workerIds != null && workerIds.Length == 0)
            {
                return new StationWorkerItem[0];
            }


            // The inner joins drop workers without a login, a password or a parallel link. The
            // left joins keep workers without a school, government or main position. A worker with
            // several matching password or parallel rows appears in several rows.
            var q = new SimpleQuery<StationWorkerItem>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                string.Format(
            @"
            select 
                SW.SchoolID as SchoolId,
                S.SchoolCode as  SchoolCode,
                S.ShortName,

                SW.StationWorkerID as StationWorkerId,
                SW.StationWorkerCode as Code,
                SW.Surname,
                SW.Name,
                SW.SecondName,
                SW.DocumentSeries as DocSeries,
                SW.DocumentNumber as DocName,
                SW.NotSchoolJob,
                SW.SchoolPosition as JobPosition,
                SWP.SWorkerPositionName as StationPosition,
                g.GovernmentCode as MsuCode,
                g.GovernmentID as MsuId,
                g.GovernmentName as MsuName,
                SW.Phones, 
                SW.Mails,
                l.Login, 
                p.Pass,
                SW.Snils
            from 
                rbd_StationWorkers SW
                join usr_WorkerLoginPPE l on l.StationWorkerID = SW.StationWorkerID
                join usr_WorkerPassPPE p on p.WorkerLoginPPEID = l.WorkerLoginPPEID
                join rbd_StationWorkerParallels wp on wp.StationWorkerID = SW.StationWorkerID
                left join rbd_Schools S on S.SchoolID = SW.SchoolID
                left join rbd_Governments g on g.GovernmentID = s.GovernmentID
                left join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SW.WorkerPositionID
            where wp.ClassParallelID = :GiaFormId
                and SW.DeleteType = 0 {0} {1} {2} {3}
            ",
                                governmentIds.Any() ? " and SW.GovernmentID in (:governmentIds) " : string.Empty,
                                areaIds.Any() ? " and S.AreaFK in (:areaIds) " : string.Empty,
                                schoolIds.Any() ? " and SW.SchoolID in (:schoolIds) " : string.Empty,
                                workerIds != null ? " and SW.StationWorkerID in (:workerIds) " : string.Empty));

            // Each list is bound only under the same condition that inserted its clause, which
            // keeps the names and placeholders matched.
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (areaIds.Any())
                q.SetParameterList("areaIds", areaIds);
            if (schoolIds.Any())
                q.SetParameterList("schoolIds", schoolIds);

            if (workerIds != null)
                q.SetParameterList("workerIds", workerIds);

            q.SetParameter("GiaFormId", Key.GiaFormId());
            // AliasToBean maps each column alias onto the StationWorkerItem property of the same
            // name, so the aliases must match the property names.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(StationWorkerItem)));

            StationWorkerItem[] data = q.Execute();

            // Получение ролей
            var subq = new SimpleQuery<StationWorkerPositionItem>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(
@"
            select swp.StationWorkerID as StationWorkerId, p.SWorkerPositionName
            from rbd_StationWorkersPositions swp
            join rbdc_SWorkerPositions p on p.SWorkerPositionID = swp.SWorkerPositionID
            join rbd_StationWorkers SW on SW.StationWorkerID = swp.StationWorkerID
            left join rbd_Schools S on S.SchoolID = SW.SchoolID 
            where 1 = 1 {0} {1} {2} {3}
            order by p.SWorkerPositionCode",
                                governmentIds.Any() ? " and SW.GovernmentID in (:governmentIds) " : string.Empty,
                                areaIds.Any() ? " and S.AreaFK in (:areaIds) " : string.Empty,
                                schoolIds.Any() ? " and SW.SchoolID in (:schoolIds) " : string.Empty,
                                workerIds != null ? " and SW.StationWorkerID in (:workerIds) " : string.Empty));

            // The role query reuses the same filters but has no form or DeleteType condition.
            // Positions it returns for workers absent from the main result are never looked up.
            if (governmentIds.Any())
                subq.SetParameterList("governmentIds", governmentIds);
            if (areaIds.Any())
                subq.SetParameterList("areaIds", areaIds);
            if (schoolIds.Any())
                subq.SetParameterList("schoolIds", schoolIds);

            if (workerIds != null)
                subq.SetParameterList("workerIds", workerIds);

            subq.SetResultTransformer(Transformers.AliasToBean(typeof(StationWorkerPositionItem)));

            // Positions arrive ordered by position code, and GroupBy keeps that order within each
            // worker, so the names are later joined in code order.
            var positionDictionary = subq.Execute().GroupBy(x => x.StationWorkerId).ToDictionary(x => x.Key, x => x.Select(y => y.SWorkerPositionName).ToArray());

            // Each row is copied into a fresh item. ShortName becomes empty when the school join
            // gave none, and the subject lists start out new and empty.
            var res = data.Select(worker => new StationWorkerItem
            {
                MsuId = worker.MsuId,
                MsuCode = worker.MsuCode,
                SchoolId = worker.SchoolId,
                ShortName = worker.ShortName ?? string.Empty,
                SchoolCode = worker.SchoolCode,
                StationWorkerId = worker.StationWorkerId,
                Code = worker.Code,
                JobPosition = worker.JobPosition,
                StationPosition = worker.StationPosition,
                Surname = worker.Surname,
                Name = worker.Name,
                SecondName = worker.SecondName,
                DocSeries = worker.DocSeries,
                DocName = worker.DocName,
                NotSchoolJob = worker.NotSchoolJob,
                Mails = worker.Mails,
                Phones = worker.Phones,
                SubjectList = new List<string>(),
                SubjectCodesList = new List<int>(),
                Login = worker.Login,
                Pass = worker.Pass,
                Snils = worker.Snils,
                MsuName = worker.MsuName
            }).ToArray();
            foreach (var x in res)
            {
                // A worker without position rows gets an empty string. For example, positions A
                // and B give "A,B".
                x.PositionNames = positionDictionary.ContainsKey(x.StationWorkerId) ? string.Join(",", positionDictionary[x.StationWorkerId]) : string.Empty;
            }

            return res;
        }
    }
}
