/*
 * Loads each station-exam pair for the given stations and exams, together with its GVE report
 * generation date when one is recorded. The SQL left-joins only the property of that fixed type,
 * so pairs without it still appear with a null date. The three [Parameter] properties supply the
 * named :StationIds, :ExamGlobalIds and :GveReportGenerateDatePropertyType values, and Execute
 * skips the query when either id list is empty.
 */
using System;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Stations
{
    public class StationAppointmentsGveExamsQuery : QueryObjectBase<StationAppointmentGveStationExam>
    {
        protected override string GetQuery()
        {
            return @"SELECT se.StationID, 
                        se.ExamGlobalId,
                        sep.PropertyDate as GveReportGenerateDate
                    FROM rbd_StationsExams se
                    LEFT JOIN rbd_StationsExamsProperties sep on sep.StationsExamsID = se.StationsExamsID 
                        AND sep.PropertyType = :GveReportGenerateDatePropertyType
                    WHERE se.StationID IN (:StationIds)
	                    AND se.ExamGlobalID IN (:ExamGlobalIds)";
        }


        public StationAppointmentsGveExamsQuery(Guid[] stationIds, int[] examGlobalIds)
        {
            ExamGlobalIds = examGlobalIds;
            StationIds = stationIds;
        }

        [Parameter]
        public Guid[] StationIds { get; set; }
        
        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        /// <summary>
        /// A fixed value, so the join always picks the report generation date property.
        /// </summary>
        [Parameter]
        public StationExamPropertyType GveReportGenerateDatePropertyType => StationExamPropertyType.GveReportGenerateDate;

        /// <summary>
        /// An empty list can match no row, so an empty array is returned without touching the
        /// database.
        /// </summary>
        protected override StationAppointmentGveStationExam[] Execute(SimpleQuery<StationAppointmentGveStationExam> query)
        {
            if (!StationIds.Any() || !ExamGlobalIds.Any()) return new StationAppointmentGveStationExam[0];
            return base.Execute(query);
        }
    }

    public class StationAppointmentGveStationExam
    {
        public Guid StationId { get; set; }
        
        public int ExamGlobalId { get; set; }
        
        public DateTime? GveReportGenerateDate { get; set; }
    }
}
