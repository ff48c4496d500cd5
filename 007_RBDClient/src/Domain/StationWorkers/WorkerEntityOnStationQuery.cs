/*
 * Holds two queries that return PPEWorkerEntity rows for one station, and both mark every row with
 * IsAppointed = 1. The first reads attachments in rbd_StationWorkerOnStation. The second reads
 * exam appointments in rbd_StationWorkerOnExam for the exams in ExamGlobalIds. In both, the
 * position name and position id come from the attachment or appointment row, not from the worker's
 * own record. Both skip deleted workers and sort by surname, name and second name.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.StationWorkers
{
    /// <summary>
    /// Работники, прикрепленные к ППЭ StationId: вид и должность связи с ППЭ, МСУ работника.
    /// </summary>
    public class WorkerEntityOnStationQuery : ReportBaseQuery<PPEWorkerEntity>
    {
        protected override string Query
        {
            get
            {
                // The inner join to rbd_StationWorkers, together with DeleteType = 0, drops
                // attachments of deleted workers. Attachments of every WorkerType are returned,
                // unlike the Member-only check in WorkerEntityForStationQuery. Position and school
                // use left joins, so a missing position or school gives nulls but keeps the row.
                return @"
                  SELECT
                     1 AS IsAppointed,
                     sws.StationID as StationID,
                     sw.StationWorkerID as StationWorkerID,
                     sw.GovernmentID as SWGovernmentID,
                     sws.StationWorkerOnStationID as StationWorkerOnStationID,
                     sws.WorkerType as WorkerType,
                     sw.StationWorkerCode AS Code,
                     sw.Surname, sw.Name, sw.SecondName,
                     sw.SchoolPosition as PositionName,
                     sw.NotSchoolJob as NotSchoolJob,
                     s.SchoolName as SchoolName,
                     sws.SWorkerPositionID as WorkerPositionID,
                     swp.SWorkerPositionName as PPEPosition
                  FROM rbd_StationWorkerOnStation sws
                    join rbd_StationWorkers sw on sw.StationWorkerID = sws.StationWorkerID
                    left join rbdc_SWorkerPositions swp on swp.SWorkerPositionID = sws.SWorkerPositionID
                    left join rbd_Schools s ON sw.SchoolID = s.SchoolID
                  WHERE sws.StationID = :StationId AND sw.DeleteType = 0
                  ORDER BY sw.Surname, sw.Name, sw.SecondName";
            }
        }

        [Parameter]
        public Guid StationId { get; set; }
    }

    /// <summary>
    /// Назначения работников в ППЭ StationId на экзамены ExamGlobalIds: строка на назначение, с
    /// должностью на экзамене и аудиторией.
    /// </summary>
    public class WorkerEntityOnStationExamsQuery : ReportBaseQuery<PPEWorkerEntity>
    {
        protected override string Query
        {
            get
            {
                // Produces one row per exam appointment, so a worker appointed to two of the
                // requested exams appears twice. Station and exam are filtered through
                // rbd_StationsExams. The join to rbd_StationWorkerOnStation is a left join, so an
                // appointment with no matching attachment row still appears, with a null
                // WorkerType.
                return @"
                  SELECT
                     1 AS IsAppointed,
                     swe.StationID as StationID,
                     sw.StationWorkerID as StationWorkerID,
                     sw.GovernmentID as SWGovernmentID,
                     swe.StationWorkerOnExamID as StationWorkerOnExamID,
                     swe.StationWorkerOnStationID as StationWorkerOnStationID,
                     swe.AuditoriumID as AuditoriumID,
                     sws.WorkerType as WorkerType,
                     sw.StationWorkerCode AS Code,
                     sw.Surname, sw.Name, sw.SecondName,
                     sw.SchoolPosition as PositionName,
                     sw.NotSchoolJob as NotSchoolJob,
                     s.SchoolName as SchoolName,
                     swe.SWorkerPositionID as WorkerPositionID,
                     swp.SWorkerPositionName as PPEPosition
                  FROM rbd_StationWorkerOnExam swe
                    join rbd_StationsExams se on se.StationsExamsID = swe.StationsExamsID
                    join rbd_StationWorkers sw on sw.StationWorkerID = swe.StationWorkerID
                    left join rbd_StationWorkerOnStation sws on sws.StationWorkerOnStationID = swe.StationWorkerOnStationID
                    left join rbdc_SWorkerPositions swp on swp.SWorkerPositionID = swe.SWorkerPositionID
                    left join rbd_Schools s ON sw.SchoolID = s.SchoolID
                  WHERE se.StationID = :StationId AND se.ExamGlobalID IN (:ExamGlobalIds) AND sw.DeleteType = 0
                  ORDER BY sw.Surname, sw.Name, sw.SecondName";
            }
        }

        [Parameter]
        public Guid StationId { get; set; }

        /// <summary>
        /// Bound into the IN list on se.ExamGlobalID. Only appointments for the exams listed here
        /// are returned.
        /// </summary>
        [Parameter]
        public int[] ExamGlobalIds { get; set; }
    }
}
