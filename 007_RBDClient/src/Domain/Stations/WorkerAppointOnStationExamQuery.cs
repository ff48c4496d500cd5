/*
 * Counts worker appointments with the fixed position WorkerPositionCode.WSet on the given exams,
 * grouped by station and subject. Government, area and worker role can narrow the count.
 */
using System;
using System.Linq;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations
{
    public class WorkerAppointOnStationExamQuery : ReportBaseQuery<WorkerAppointOnStationExam>
    {
        protected override string Query
        {
            // count(*) counts appointment rows, so a worker appointed to two exams of the same
            // subject at one station counts twice.
            get { return @"select se.StationID,
	                        e.SubjectCode,
	                        sbj.SubjectName,
	                        count(*) WorkerCount
                        from rbd_StationWorkerOnExam swoe
                        join rbd_StationsExams se on se.StationsExamsID = swoe.StationsExamsID
                        join rbd_Stations s on s.StationID = se.StationID
                        join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                        join dat_Subjects sbj on sbj.SubjectCode = e.SubjectCode
                        where swoe.SWorkerPositionID = :WorkerPosition
	                        and e.ExamGlobalID in (:ExamGlobalIds)
                            {0} {1} {2}
                        group by se.StationID,
	                        e.SubjectCode,
	                        sbj.SubjectName "; }
        }

        /// <summary>
        /// GovernmentIds and AreaIds must be non-null; an empty array leaves that filter off. The
        /// role filter applies only when SWorkerRoleId has a value.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentIds.Length > 0, @" and s.GovernmentID IN (:GovernmentIds) ");
            SetStrParam(1, AreaIds.Length > 0, @" and s.AreaID IN (:AreaIds) ");
            SetStrParam(2, SWorkerRoleId != null, @" and swoe.SWorkerRoleID = :SWorkerRoleId ");
        }

        [Parameter] public WorkerRoleCode? SWorkerRoleId { get; set; }
        [Parameter] public WorkerPositionCode WorkerPosition => WorkerPositionCode.WSet;
        [Parameter] public Guid[] AreaIds { get; set; }
        [Parameter] public Guid[] GovernmentIds { get; set; }
        /// <summary>
        /// ExamGlobalIds is always applied to the IN list; unlike the filters above, it is not
        /// optional.
        /// </summary>
        [Parameter] public int[] ExamGlobalIds { get; set; }
    }
}
