/*
 * Lists station workers who are assigned to exams on one date, have no auditorium yet
 * (StationExamAuditoryID is null) and are not deleted, within the given stations. The constructor
 * takes the stations and derives the date from the first seating exam. Both reach the SQL through
 * the [Parameter] properties, and each row becomes a WorkerEntitySeatingDto.
 */
using System;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.Entity.Dto;

namespace RBD.Client.Services.SeatingServices.Queries
{
    /// <summary>
    /// Работники пунктов, назначенные на экзамены даты рассадки и ещё не назначенные в аудиторию:
    /// строка на работника, предмет его профиля (-1, если профиля нет), пункт и экзамен
    /// </summary>
    public class WorkerEntityQuery : ReportBaseQuery<WorkerEntitySeatingDto>
    {
        /// <summary>
        /// Дата берётся по первому экзамену рассадки: все экзамены рассадки в один день.
        /// </summary>
        public WorkerEntityQuery(ParametersSeating parameters)
        {
            StationIds = parameters.Stations;
            // Only the first exam id is looked up, so the dates of any other exams in
            // ExamGlobalIds play no part. An empty ExamGlobalIds makes First throw
            // InvalidOperationException.
            ExamDate = DatExams.Find(parameters.ExamGlobalIds.First()).ExamDate;
        }

        protected override string Query
        {
            get
            {
                // The LEFT JOIN yields one row per non-deleted profile subject, so a worker with
                // two subjects appears twice, and a worker without one gets SubjectCode -1. A
                // worker on several exams of the date also appears once per exam.
                return @"SELECT se.StationID AS StationId,
                            swe.StationWorkerID AS StationWorkerId,
                            COALESCE(ss.SubjectCode, -1) AS SubjectCode,
                            e.ExamGlobalID AS ExamGlobalId,
                            sw.SchoolID AS WorkInSchool,
                            pos.SWorkerPositionCode AS PositionCode,
                            swe.SworkerRoleID AS RoleCode
                        FROM rbd_StationWorkerOnExam swe
                        JOIN rbd_StationsExams se ON swe.StationsExamsID = se.StationsExamsID
                        JOIN rbdc_SWorkerPositions pos ON pos.SWorkerPositionID = swe.SWorkerPositionID
                        JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swe.StationWorkerID
                        LEFT OUTER JOIN rbd_StationWorkersSubjects ss ON sw.StationWorkerID = ss.StationWorkerID
                            AND COALESCE(ss.IsDeleted, 0) = 0
                        JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                        WHERE swe.StationExamAuditoryID IS NULL
                            AND sw.DeleteType = 0
                            AND e.ExamDate = :ExamDate
                            AND se.StationID IN (:StationIds)";
            }
        }

        [Parameter]
        public Guid[] StationIds { get; private set; }

        /// <summary>
        /// Held as a string and compared with dat_Exams.ExamDate exactly as DatExams returned it.
        /// </summary>
        [Parameter]
        public string ExamDate { get; private set; }
    }
}
