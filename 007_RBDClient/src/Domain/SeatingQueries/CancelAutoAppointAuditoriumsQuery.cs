/*
 * Deletes automatically appointed auditoriums for the given stations and exams, but keeps any that
 * already has a worker or participant attached. The two array properties fill the IN lists of the
 * statement.
 */
namespace RBD.Client.Domain.SeatingQueries
{
	using System;
	using RBD.Client.Domain.QueryObject;

	public class CancelAutoAppointAuditoriumsQuery : ReportBaseQuery<object>
	{		
		private int[] _examGlobalIds;
		private Guid[] _stationIds;

		protected override string Query
		{
			get
			{
				// Only rows from rbd_StationExamAuditory are deleted. The join to
				// rbd_StationsExams only filters them by station and exam. The NOT EXISTS checks
				// keep rows referenced by workers or by either participant table, rbd_ or orl_.
				return @"DELETE sea
                    FROM rbd_StationExamAuditory sea
                    JOIN rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                    WHERE se.StationID IN (:StationIds) 
	                    AND se.ExamGlobalID IN (:ExamGlobalIds)
	                    AND sea.IsAutoAppoint = 1
	                    AND NOT EXISTS(SELECT * 
				                    FROM rbd_StationWorkerOnExam swoe
				                    WHERE swoe.StationExamAuditoryID = sea.StationExamAuditoryID)
	                    AND NOT EXISTS(SELECT * 
				                    FROM rbd_ParticipantsExamPStation peps
				                    WHERE peps.StationExamAuditoryID = sea.StationExamAuditoryID)
	                    AND NOT EXISTS(SELECT * 
				                    FROM orl_ParticipantsExamPStation peps
				                    WHERE peps.StationExamAuditoryID = sea.StationExamAuditoryID)";
			}
		}

		/// <summary>
		/// Supplies the :ExamGlobalIds list as integer exam IDs.
		/// </summary>
		[Parameter]
		public int[] ExamGlobalIds
		{
			get { return _examGlobalIds; }
			set { _examGlobalIds = value; }
		}

		/// <summary>
		/// Supplies the :StationIds list as Guid station IDs.
		/// </summary>
		[Parameter]
		public Guid[] StationIds
		{
			get { return _stationIds; }
			set { _stationIds = value; }
		}
	}
}
