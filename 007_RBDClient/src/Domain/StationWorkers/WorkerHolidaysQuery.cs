/*
 * Reads every worker holiday period, with no filter, into WorkerHolidayEntity rows holding worker
 * id and date range.
 */
using System;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.StationWorkers
{
    public class WorkerHolidaysQuery : ReportBaseQuery<WorkerHolidayEntity>
    {
		protected override string Query
        {
            get
            {
                return @"
				  select StationWorkerID,
	                    DateFrom,
	                    DateTo
                    from rbd_StationWorkersHolidays";
            }
        }
    }

    /// <summary>
    /// StationWorkerId is matched to the StationWorkerID column without regard to case.
    /// </summary>
    public class WorkerHolidayEntity
    {
		public Guid StationWorkerId { get; set; }
		public DateTime DateFrom { get; set; }
		public DateTime DateTo { get; set; }
    }
}
