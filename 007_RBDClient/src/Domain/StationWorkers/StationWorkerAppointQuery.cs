/*
 * Lists, for one station worker, each distinct combination of exam date, station code and position
 * held. It joins the worker's exam appointments through station exams to stations and exams, and
 * maps each row onto StationWorkerAppoint.
 */
namespace RBD.Client.Domain.StationWorkers {
    using System;

    using RBD.Client.Domain.QueryObject;
    using RBD.Common.Enums;

    public class StationWorkerAppointQuery : ReportBaseQuery<StationWorkerAppoint> {
        protected override string Query {
            get {
                return @"select distinct e.ExamDate,
	                s.StationCode,
	                swoe.SWorkerPositionID
                from rbd_StationWorkerOnExam swoe
                join rbd_StationsExams se on se.StationsExamsID = swoe.StationsExamsID
                join rbd_Stations s on s.StationID = se.StationID
                join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                where swoe.StationWorkerId = :StationWorkerId";
            }
        }

        /// <summary>
        /// Bound to :StationWorkerId, the only condition in the query.
        /// </summary>
        [Parameter]
        public Guid StationWorkerId { get; set; }
    }

    public class StationWorkerAppoint {
        public string ExamDate { get; set; }
        public int StationCode { get; set; }
        /// <summary>
        /// The position id column is read into the WorkerPositionCode enum.
        /// </summary>
        public WorkerPositionCode SWorkerPositionId { get; set; }
    }
}
