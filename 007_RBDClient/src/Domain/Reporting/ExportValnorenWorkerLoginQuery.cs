/*
 * The VALNOREN counterpart of the worker login export. It aliases ValnorenWorkerID to
 * StationWorkerId so its rows fill the shared ExportWorkerLoginDto, and it reads only workers with
 * DeleteType 0.
 */
using System;
using System.Linq;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Reporting
{
    /// <summary>
    /// Exports VALNOREN staff logins; the left joins keep staff with no login or password, with null
    /// ids.
    /// </summary>
    public class ExportValnorenWorkerLoginQuery: ReportBaseQuery<ExportWorkerLoginDto>
    {
        protected override string Query
        {
            get
            {
                return @"select w.ValnorenWorkerID StationWorkerId,
	w.Surname, 
	w.Name, 
	w.SecondName,
	l.WorkerLoginPPEID,
	l.IsActive,
	p.WorkerPassPPEID
from rbd_ValnorenWorkers w
left join usr_WorkerLoginPPE l on l.ValnorenWorkerID = w.ValnorenWorkerID
left join usr_WorkerPassPPE p on p.WorkerLoginPPEID = l.WorkerLoginPPEID
where w.DeleteType = 0
    {0}";
            }
        }

        protected override void BeforeGetQuery()
        {
            // A null or empty WorkerIds exports every such worker; otherwise only the listed ids
            // are exported.
            SetStrParam(0, WorkerIds != null && WorkerIds.Any(), "and w.ValnorenWorkerID in (:WorkerIds)");
        }

        [Parameter] public Guid[] WorkerIds { get; set; }
    }
}
