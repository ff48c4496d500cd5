/*
 * Two static helpers return IDs of non-deleted stations in the current region, optionally narrowed
 * by the moyo and ate filters. Each builds a native SQL query and appends a filter clause only
 * when its Guid has a value, then binds exactly the parameters that text contains. The first finds
 * stations with no automatic seating for a date. The second finds stations given more participants
 * for an exam's date than their seating capacity.
 */
using System;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.SharedData
{
    public static class StationsWithoutAutomaticSeating
    {
        /// <summary>
        /// Resolved from the container on every access; its RegionCode fills the :region parameter.
        /// </summary>
        private static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();

        public static Guid[] GetAll(string examDate, Guid? moyo, Guid? ate)
        {
            // A station qualifies when no participant placement on that date has IsManual set to 0
            // or NULL, since COALESCE treats NULL as automatic.
            SimpleQuery<Guid> Query =
                new SimpleQuery<Guid>(typeof(RbdStations), Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                    string.Format(@"

                SELECT s.StationID
                FROM rbd_Stations s
                WHERE NOT EXISTS(select se.StationID
	                FROM rbd_ParticipantsExamPStation peps
	                join rbd_StationsExams se ON se.StationsExamsID = peps.StationsExamsID
	                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
	                WHERE e.ExamDate = :examDate
		                AND COALESCE(peps.IsManual, 0) = 0
		                AND se.StationID = s.StationID
	                )
	                AND s.DeleteType = 0
	                AND s.REGION = :region
                    {0} {1}
            ", moyo.HasValue ? " and s.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and s.AreaID = :ate " : string.Empty));

            Query.SetParameter("examDate", examDate);
            Query.SetParameter("region", Key.RegionCode);
            // Kept in step with the format arguments above, so each bound name appears in the SQL.
            if (moyo.HasValue)
                Query.SetParameter("moyo", moyo.Value);
            if (ate.HasValue)
                Query.SetParameter("ate", ate.Value);

            return Query.Execute();
        }
    }

    public static class DistributeExceeded
    {
        private static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();

        public static Guid[] GetAll(int exam, Guid? moyo, Guid? ate)
        {
            // The exam's date, not its id, filters the distributed-participant counts.
            string examDate = DatExams.Find(exam).ExamDate;

            // Capacity caps each auditorium's good places at 15: 20 and 8 good places give 15 + 8
            // = 23, so 24 distributed returns the station. A station lacking auditoriums or
            // distributed rows yields NULL, and the comparison excludes it.
            SimpleQuery<Guid> Query =
                new SimpleQuery<Guid>(typeof(RbdStations), Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                    string.Format(@"
                SELECT s.StationID
                FROM rbd_Stations s
                LEFT JOIN
	                (SELECT a.StationID, SUM(a.Volume) AS Volume
	                FROM 
		                (SELECT a.StationID, a.AuditoriumID, CASE WHEN COUNT(*) > 15 THEN 15 ELSE COUNT(*) END AS Volume
		                FROM rbd_Auditoriums a
		                JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID
		                JOIN rbd_Stations s ON s.StationID = a.StationID
		                WHERE p.IsBad = 0 
		                GROUP BY a.StationID, a.AuditoriumID) a
	                GROUP BY a.StationID) a ON s.StationID = a.StationID
                LEFT JOIN 
	                (SELECT se.StationID, COUNT(*) AS DistributedCount
	                FROM rbd_ParticipantsExamsOnStation seos
	                JOIN rbd_StationsExams se ON se.StationsExamsID = seos.StationsExamsID
	                JOIN rbd_Stations s ON s.StationID = se.StationID
	                JOIN dat_Exams e ON e.ExamGlobalID = seos.ExamGlobalID
	                WHERE ExamDate = :ExamDate
	                GROUP BY se.StationID) b ON s.StationID = b.StationID
                WHERE S.DeleteType = 0
                    AND s.Region = :region
	                AND a.Volume < b.DistributedCount
	                {0} {1}
            ", moyo.HasValue ? " and S.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and S.AreaID = :ate " : string.Empty));

            // The name matches the :ExamDate placeholder in this query.
            Query.SetParameter("ExamDate", examDate);
            Query.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue)
                Query.SetParameter("moyo", moyo.Value);
            if (ate.HasValue)
                Query.SetParameter("ate", ate.Value);
            return Query.Execute();
        }
    }
}
