/*
 * Query object that loads the subject-code history of one station worker from
 * rbd_StationWorkersSubjects_Log into SpecializationLogEntity rows. The constructor sets
 * StationWorkerId, which binds to :StationWorkerId.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Logging.Workers
{
    public class WorkerSubjectLogQuery : ReportBaseQuery<SpecializationLogEntity>
    {
        public WorkerSubjectLogQuery(Guid stationWorkerId)
        {
            StationWorkerId = stationWorkerId;
        }

        protected override string Query
        {
            get
            {
				// The inner join to dat_Subjects drops log rows whose SubjectCode has no matching
				// subject; rows come back unordered.
				return @"SELECT ws.SubjectCode,
		                ws.HistoryDate,
		                ws.AppName,
		                ws.AppLogin,
		                ws.ActionType,
		                ws.ComputerName,
		                ws.ComputerLogin
                FROM rbd_StationWorkersSubjects_Log ws
                JOIN dat_Subjects s ON s.SubjectCode = ws.SubjectCode
                WHERE StationWorkerID = :StationWorkerId";
            }
        }

        [Parameter]
        public Guid StationWorkerId { get; set; }

        /// <summary>
        /// A fixed parameter whose value is always TestTypeCode.Ege.
        /// </summary>
        [Parameter]
        public TestTypeCode EgeTestTypeCode => TestTypeCode.Ege;
    }
}
