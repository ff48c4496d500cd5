/*
 * Deletes every auditorium bunch of the listed stations for one exam date, which is passed as a
 * string.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.SeatingQueries
{
    public class DeleteAuditoriumBunchQuery : ReportBaseQuery<object>
    {
        protected override string Query
        {
            get
            {
                // Member rows in orl_AuditoriumInBunch are not touched here;
                // DeleteAuditoriumInBunchQuery uses the same station and date filter for them.
                return @"DELETE orl_AuditoriumBunch
                        WHERE StationID IN (:StationIds)
	                        AND ExamDate = :ExamDate";
            }
        }

        [Parameter]
        public Guid[] StationIds { get; set; }

        [Parameter]
        public string ExamDate { get; set; }
    }
}
