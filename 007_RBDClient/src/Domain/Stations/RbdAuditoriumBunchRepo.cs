/*
 * Deletes every auditorium bunch record for one station and exam date through ActiveRecord.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace RBD.Client.Domain.Stations
{
    public static class RbdAuditoriumBunchRepo
    {
        public static void RemoveAuditoriumBunches(Guid stationId, string examDate)
        {

            // The query and each Delete run inside one transaction scope, so the removals are
            // grouped as a single unit of work.
            using (new TransactionScope())
            {
                DetachedCriteria dc = DetachedCriteria.For<OrlAuditoriumBunch>()
                    .Add(Restrictions.Eq("Station.Id", stationId))
                    .Add(Restrictions.Eq("ExamDate", examDate));
                var data = ActiveRecordBase<OrlAuditoriumBunch>.FindAll(dc);

                foreach (var d in data)
                {
                    d.Delete();
                }
            }
        }
    }
}
