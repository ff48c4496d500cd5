/*
 * Report query that yields StationWorkerEntity rows, with its SQL text taken from the shared
 * StationWorkerListQuery constant.
 */
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Sql;

namespace RBD.Client.Domain.Certificates
{
    public class StationWorkerList : ReportBaseQuery<StationWorkerEntity>
    {
        protected override string Query
        {
            get { return SqlQueries.StationWorkerListQuery; }
        }
    }
}
