/*
 * Finds which of the given stations already have a seating print report for an exam date that is
 * newer than every change to the workers assigned on that date.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Reporting;

namespace RBD.Client.Domain.Stations
{
    public class StationWithGenerateReportQuery : QueryObjectBase<Guid>
    {
        [Parameter]
        public Guid[] StationIds { get; set; }

        [Parameter]
        public string ExamDate { get; set; }

        [Parameter]
        public ReportCode ReportCode
        {
            get { return ReportCode.PrintReportWithSeating; }
        }

        public StationWithGenerateReportQuery(Guid[] stationIds, string examDate)
        {
            StationIds = stationIds;
            ExamDate = examDate;
        }

        protected override string GetQuery()
        {
            // The max update date is NULL when a station has no worker assignments on that date,
            // and the comparison is then not true, so such stations are never returned; distinct
            // collapses repeated journal rows.
            return @"SELECT distinct j.StationID 
                    FROM rbd_ReportJournal j
                    WHERE j.ReportCode = :ReportCode
	                    AND j.ExamDate = :ExamDate
	                    AND j.StationID IN (:StationIds)
	                    and (select max(swoe.UpdateDate)
		                    from rbd_StationWorkerOnExam swoe
		                    join rbd_StationsExams se on se.StationsExamsID = swoe.StationsExamsID
		                    join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
		                    where e.ExamDate = j.ExamDate
			                    and se.StationID = j.StationID) < j.CreateDate";
        }
    }
}
