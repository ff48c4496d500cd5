/*
 * Loads, for one station and exam date, the distinct worker, position and role combinations
 * assigned on any of that day's exams, limited to the positions WorkerPositionHelper returns. The
 * rows become WorkerPosition objects, whose nullable role id is exposed as an enum.
 */
namespace RBD.Client.Domain.Stations
{
    using System;
    using Castle.ActiveRecord.Queries;
    using NHibernate.Transform;
    using RBD.Common.Enums;
    using Helpers;

    public class StationExamWorkers
    {
        public static WorkerPosition[] GetAllExamsWorkers(Guid stationId, string examDate)
        {
            // DISTINCT turns a worker who holds the same position and role on several exams of the
            // date into one row; a different role gives a separate row.
            var query = new SimpleQuery<WorkerPosition>(typeof(RbdStations), QueryLanguage.Sql, @"SELECT DISTINCT 
                    swoe.StationWorkerId as WorkerId, 
                    swoe.SWorkerPositionID as PositionCode,
                    swoe.SWorkerRoleID as SWorkerRoleId
                FROM rbd_StationWorkerOnExam swoe
                JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE ExamDate = :ExamDate
	                AND swoe.SWorkerPositionID IN (:WorkerPositionIds)
	                AND se.StationID = :StationId");
            query.SetParameter("ExamDate", examDate);
            query.SetParameter("StationId", stationId);

            var positionIds = WorkerPositionHelper.GetPositionsWorkInAllExamsInDateIds();
            query.SetParameterList("WorkerPositionIds", positionIds);

            // AliasToBean maps columns by alias, so renaming WorkerId, PositionCode or
            // SWorkerRoleId in the SQL breaks the mapping.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(WorkerPosition)));

            return query.Execute();
        }
    }


    public class WorkerPosition
    {
        public Guid WorkerId { get; set; }


        public WorkerPositionCode PositionCode { get; set; }


        public int? SWorkerRoleId { get; set; }


        /// <summary>
        /// A missing role stays null; any other id is cast to WorkerRoleCode without a check that
        /// the enum defines it.
        /// </summary>
        public WorkerRoleCode? SWorkerRole 
        {
            get
            {
                return SWorkerRoleId.HasValue
                    ? (WorkerRoleCode)SWorkerRoleId.Value
                    : (WorkerRoleCode?)null;
            }
        }
    }
}
