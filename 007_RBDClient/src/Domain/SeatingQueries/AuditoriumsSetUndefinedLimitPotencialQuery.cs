/*
 * Resets the limited-capacity marker on auditoriums: each station-exam auditory row for the given
 * stations and exams gets LimitPotencial set to -1.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.SeatingQueries
{
    public class AuditoriumsSetUndefinedLimitPotencialQuery : ReportBaseQuery<object>
    {
        protected override string Query
        {
            get
            {
                // A row changes only when its own StationID is listed and its parent station exam,
                // reached through the join, refers to one of the listed exams.
                return @"update sea
                    set LimitPotencial = -1
                    from rbd_StationExamAuditory sea
                    join rbd_StationsExams se on se.StationsExamsID = sea.StationsExamsID
                    where sea.StationID in (:StationIds)
	                    and se.ExamGlobalID in (:ExamGlobalIds)";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid[] StationIds { get; set; }
    }
}
