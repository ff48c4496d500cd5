/*
 * Copies each auditorium's LimitPotencial into its station-exam-auditory rows for the stations in
 * Items, limited to exams held on one date taken from ExamGlobalIds. One update statement per
 * station is joined into a single SQL batch and run in one call.
 */
using System;
using System.Linq;
using System.Text;
using NHibernate;
using RBD.Client.Domain;

namespace RBD.Client.Services.SeatingServices.SeatExecutors.DB
{
    public class AuditoriumsUpdateLimitPotencial : StoredMethodBase<Guid>
    {

        public int[] ExamGlobalIds { get; set; }

        public override void ExecuteNonQuery(ISession session)
        {
            // With no station ids, nothing runs, and the exam lookup is skipped.
            if (Items.Count == 0)
            {
                return;
            }

            // The date comes from the first exam returned; First throws if no exam matches.
            var examDate = DatExams.FindAll(ExamGlobalIds)
                .Select(x => x.ExamDate)
                .First();

            var text = new StringBuilder();

            foreach (var item in Items)
            {
                // Every statement in the batch reuses the single :examDate parameter.
                text.AppendFormat(
                    @"update sea
                    set LimitPotencial = a.LimitPotencial
                    from rbd_StationExamAuditory sea
                    join rbd_Auditoriums a on a.AuditoriumID = sea.AuditoriumID
                    join rbd_StationsExams se on se.StationsExamsID = sea.StationsExamsID
                    join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                    where sea.StationID = '{0}'
	                    and e.ExamDate = :examDate", item);
                text.AppendLine();
            }
          
            var query = session.CreateSQLQuery(text.ToString());
            if (Items.Count > 0)
            {
                query.SetParameter("examDate", examDate);
            }
            query.ExecuteUpdate();
        }
    }
}
