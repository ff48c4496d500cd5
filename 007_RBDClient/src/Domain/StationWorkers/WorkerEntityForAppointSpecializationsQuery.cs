/*
 * Lists, for one station and exam date, the workers still free to be appointed, with one row per
 * worker subject of the EGE test type: the worker id, subject name, subject code and a constant 0.
 * BeforeGetQuery supplies the four optional SQL fragments for the {0} to {3} slots in Query before
 * the text is used.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.StationWorkers
{
    public class WorkerEntityForAppointSpecializationsQuery : ReportBaseQuery<RBD.Client.Common.Entity.Tuple<Guid, string, int, int>>
    {
        protected override string Query
        {
            get
            {
                // Two null checks drop any worker who has an exam on ExamDate or who is already
                // linked to StationId with WorkerType 0. A worker with two matching subjects
                // yields two rows.
                return @"
				  SELECT sw.StationWorkerID as X1, sc.SubjectName as X2, sc.SubjectCode as X3, 0 as X4
				  FROM rbd_StationWorkers sw
					{0}
					LEFT JOIN (
						SELECT swe.StationWorkerId FROM rbd_StationWorkerOnExam swe
						JOIN  rbd_StationsExams AS se ON swe.StationsExamsID = se.StationsExamsID
						JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID
						WHERE ex.ExamDate = :ExamDate
					) AS t ON t.StationWorkerId = sw.StationWorkerId					
					left join rbd_StationWorkerOnStation sws1 on sws1.StationWorkerID = sw.StationWorkerID and sws1.WorkerType = 0 and sws1.StationId = :StationId 
					JOIN rbd_StationWorkersSubjects ss ON ss.StationWorkerID = sw.StationWorkerID
					JOIN dat_Subjects sc ON ss.SubjectCode = sc.SubjectCode
				  WHERE
					t.StationWorkerId IS NULL 
					and sws1.StationWorkerID is NULL 
					and sw.DeleteType = 0 
                    and sc.TestTypeCode = :TestTypeCode
					{1}
					{2}
					{3} ";
            }
        }

		public bool OnlyUnappointed { get; set; }

		[Parameter]
		public string ExamDate { get; set; }

		[Parameter] 
		public Guid[] GovernmentIds { get; set; }

		[Parameter] 
		public int? WorkerPositionId { get; set; }

		[Parameter]
		public Guid StationId { get; set; }

		/// <summary>
		/// Read-only, so the query always sends TestTypeCode.Ege and no caller can choose another
		/// test type.
		/// </summary>
		[Parameter]
		public TestTypeCode TestTypeCode
		{
			get { return TestTypeCode.Ege; }
		}

		protected override void BeforeGetQuery()
		{
			// Slots 0 and 1 share the OnlyUnappointed condition because the check in slot 1 refers
			// to the sws alias that is joined in slot 0.
			SetStrParam(0, OnlyUnappointed, @"left join rbd_StationWorkerOnStation sws on sws.StationWorkerID = sw.StationWorkerID and sws.WorkerType = 1 and sws.StationId = :StationId ");
			SetStrParam(1, OnlyUnappointed, " and sws.StationWorkerID is NULL ");
			SetStrParam(2, WorkerPositionId.HasValue, " and sw.WorkerPositionID = :WorkerPositionId ");
			SetStrParam(3, GovernmentIds != null && GovernmentIds.Any(), " and sw.GovernmentID in (:GovernmentIds) ");
		}
    }
}
