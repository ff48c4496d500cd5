/*
 * Holds SQL text listing station workers who are on an exam at given stations and date, hold a
 * given position, are not deleted and have no auditorium assigned yet.
 */
namespace RBD.Client.Services.SeatingServices.Queries
{
    class WorkerQuery
    {
        /// <summary>
        /// The subject join gives one row per worker subject, or one row with SubjectCode -1 when a
        /// worker has none; callers bind :date, :PositionCode and a list for :StationID.
        /// </summary>
        public static string WorkerToSeat = @"SELECT se.StationID as StationId, 
	            swe.StationWorkerId as StationWorkerId, 
	            COALESCE(ss.SubjectCode, -1) as SubjectCode,
	            e.ExamGlobalID AS ExamGlobalId,
                sw.SchoolID as WorkInSchool
            FROM rbd_StationWorkerOnExam swe
            JOIN rbd_StationsExams se ON swe.StationsExamsID = se.StationsExamsID
            JOIN rbdc_SWorkerPositions pos ON pos.SWorkerPositionID = swe.SWorkerPositionID
            JOIN rbd_StationWorkers sw ON sw.StationWorkerID = swe.StationWorkerId
            LEFT OUTER JOIN rbd_StationWorkersSubjects ss ON sw.StationWorkerID = ss.StationWorkerID
            LEFT OUTER JOIN dat_Subjects s ON s.SubjectCode = ss.SubjectCode
            JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
            WHERE swe.StationExamAuditoryID is null and sw.DeleteType = 0 and 
	            e.ExamDate = :date AND se.StationID IN (:StationID) AND
	            pos.SWorkerPositionCode = :PositionCode";
    }
}
