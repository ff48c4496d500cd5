/*
 * Removes the auditorium memberships of every bunch that belongs to the listed stations on one
 * exam date, and leaves the bunch rows in place.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.SeatingQueries
{
    public class DeleteAuditoriumInBunchQuery : ReportBaseQuery<object>
    {
        protected override string Query
        {
            get
            {
                // Station and date are read from the parent bunch through the join, so a
                // membership is matched by the bunch that owns it.
                return @"DELETE aib
                        FROM orl_AuditoriumInBunch aib
                        JOIN orl_AuditoriumBunch ab ON aib.AuditoriumBunchID = ab.AuditoriumBunchID
                        WHERE ab.StationID IN (:StationIds)
	                        AND ab.ExamDate = :ExamDate";
            }
        }

        [Parameter]
        public Guid[] StationIds { get; set; }

        [Parameter]
        public string ExamDate { get; set; }
    }
}
