/*
 * Undoes automatic auditorium grouping for the chosen exams and stations in two statements sent as
 * one batch: first it removes the bunch memberships of auto-appointed auditories, then it deletes
 * every bunch left with no members.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.SeatingQueries
{
    public class CancelAutoAppointAuditoriumsAndBunchesQuery : ReportBaseQuery<object>
    {
        protected override string Query
        {
            get
            {
                // Memberships go only where the bunch ExamDate equals the exam's date, so the same
                // auditorium's groupings on other dates remain, and auditories whose IsAutoAppoint
                // is not 1 keep theirs; the second statement has no station or exam filter, so it
                // removes any empty bunch in the table.
                return @"delete ab
                        from rbd_StationExamAuditory sea
                        join rbd_StationsExams se on se.StationsExamsID = sea.StationsExamsID
                        join dat_Exams e on se.ExamGlobalID = e.ExamGlobalID
                        join orl_AuditoriumInBunch ab on ab.AuditoriumID = sea.AuditoriumID
                        join orl_AuditoriumBunch b on b.AuditoriumBunchID = ab.AuditoriumBunchID
                        where se.ExamGlobalID IN (:ExamGlobalIds)
	                        and se.StationID in (:StationIds)
	                        and sea.IsAutoAppoint = 1
	                        and b.ExamDate = e.ExamDate

                        delete b
                        from orl_AuditoriumBunch b
                        where not exists(select *
		                        from orl_AuditoriumInBunch ab
		                        where ab.AuditoriumBunchID = b.AuditoriumBunchID)";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid[] StationIds { get; set; }
    }
}
