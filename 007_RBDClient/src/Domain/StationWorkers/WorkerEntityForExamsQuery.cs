/*
 * Builds the list of station workers who can be appointed to a set of exams. The base SQL keeps
 * non-deleted workers (DeleteType 0) who have no appointment to any of the ExamGlobalIds at any
 * station. BeforeGetQuery then fills placeholders {0} and {1} with optional filters, so
 * GovernmentId, WorkerType and StationId must be set before the query text is produced.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.StationWorkers
{
    /// <summary>
    /// Работники, которых можно назначить на экзамены ExamGlobalIds в ППЭ: ещё не назначенные ни на
    /// один из этих экзаменов; работники МСУ (WorkerType.MOYO) — все работники МСУ GovernmentId
    /// (без него — все), иначе — прикреплённые к ППЭ с этим видом.
    /// </summary>
    public class WorkerEntityForExamsQuery : ReportBaseQuery<PPEWorkerEntity>
    {
        protected override string Query
        {
            get
            {
                return @"
                  SELECT
                     sw.StationWorkerID as StationWorkerID,
                     sw.StationWorkerCode AS Code,
                     sw.Surname, sw.Name, sw.SecondName,
                     sw.SchoolPosition as PositionName,
                     sw.NotSchoolJob as NotSchoolJob,
                     s.SchoolName as SchoolName,
                     sw.WorkerPositionID,
                     sw.WorkerPositionID as SWorkerPositionID,
                     swp.SWorkerPositionName as PPEPosition
                  FROM rbd_StationWorkers sw
                    left join rbdc_SWorkerPositions swp on swp.SWorkerPositionID = sw.WorkerPositionID
                    left join rbd_Schools s ON sw.SchoolID = s.SchoolID
                  WHERE sw.DeleteType = 0
                    AND NOT EXISTS (SELECT 1 FROM rbd_StationWorkerOnExam swe
                        JOIN rbd_StationsExams se ON se.StationsExamsID = swe.StationsExamsID
                        WHERE swe.StationWorkerID = sw.StationWorkerID AND se.ExamGlobalID IN (:ExamGlobalIds))
                    {0} {1}";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid StationId { get; set; }

        [Parameter]
        public WorkerType WorkerType { get; set; }

        [Parameter]
        public Guid? GovernmentId { get; set; }

        protected override void BeforeGetQuery()
        {
            // With GovernmentId set, only that municipality's workers are kept. When it is null,
            // {0} gets no filter and workers of every municipality pass.
            SetStrParam(0, GovernmentId.HasValue, " and sw.GovernmentID = :GovernmentId ");
            // For any WorkerType other than MOYO, the worker must be attached to StationId with
            // that same type. MOYO skips this filter, so StationId then has no effect on the rows.
            SetStrParam(1, WorkerType != WorkerType.MOYO, @" and EXISTS (SELECT 1 FROM rbd_StationWorkerOnStation sws
                        WHERE sws.StationWorkerID = sw.StationWorkerID AND sws.StationID = :StationId AND sws.WorkerType = :WorkerType) ");
        }
    }
}
