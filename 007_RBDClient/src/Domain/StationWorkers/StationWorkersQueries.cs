/*
 * Finds workers appointed to the given exams at the given stations whose holiday covers the exam
 * date. The query returns one row per distinct worker, station, name and position name. The date
 * test converts the exam's ExamDate with SQL Server style 102 and checks it with BETWEEN, which
 * includes both DateFrom and DateTo. Rows map into WorkerOnExamEntity.
 */
namespace RBD.Client.Domain.StationWorkers {
	using System;

	using RBD.Client.Domain.QueryObject;
	using RBD.Common.Interfaces;
	using RBD.Client.Common.Entity;

	public class StationWorkerInHolidayQuery : ReportBaseQuery<WorkerOnExamEntity> {
		protected override string Query {
			get {
				return @"
				  select distinct w.StationWorkerID,
                        se.StationID,
	                    w.Surname,
	                    w.Name,
	                    w.SecondName,
	                    p.SWorkerPositionName
                    from rbd_StationWorkerOnExam swoe
                    join rbd_StationsExams se on se.StationsExamsID = swoe.StationsExamsID
                    join rbd_StationWorkers w on w.StationWorkerID = swoe.StationWorkerId
                    join rbdc_SWorkerPositions p on p.SWorkerPositionID = swoe.SWorkerPositionID
                    join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                    where exists(select *
	                    from rbd_StationWorkersHolidays h
	                    where h.StationWorkerID = w.StationWorkerID
		                    and convert(datetime, ExamDate, 102) between h.DateFrom and h.DateTo)
	                    and se.StationID in (:StationIds)
	                    and e.ExamGlobalID in (:ExamGlobalIds)";
			}
		}

		/// <summary>
		/// StationIds and ExamGlobalIds feed the two IN lists, and both restrict the result.
		/// </summary>
		[Parameter]
		public Guid[] StationIds { get; set; }

		[Parameter]
		public int[] ExamGlobalIds { get; set; }
	}

	/// <summary>
	/// Because StationID and the position name are part of DISTINCT, a worker on holiday appears
	/// once per listed station and position, not once overall.
	/// </summary>
	public class WorkerOnExamEntity : IFio {
		public Guid StationWorkerId { get; set; }
		public Guid StationId { get; set; }
		public string Surname { get; set; }
		public string Name { get; set; }
		public string SecondName { get; set; }
		public string SWorkerPositionName { get; set; }
	}
}
