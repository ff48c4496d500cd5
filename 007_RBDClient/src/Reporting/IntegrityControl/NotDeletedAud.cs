/*
 * Counts auditoriums with DeleteType other than 0 that still have rows in rbd_StationExamAuditory,
 * meaning they remain assigned to exams. Each auditorium counts once however many assignments it
 * has, and haserror is set whenever the count is above zero.
 */
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class NotDeletedAud
    {
        public static string Check(out bool haserror)
        {
            ScalarQuery<int> q = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
            string.Format(@"

            select
	            count(distinct cast(A.AuditoriumID as varchar(100)))
            from
	            rbd_StationExamAuditory SEA 
                inner join rbd_Auditoriums A on A.AuditoriumID = SEA.AuditoriumID
            where
	            A.DeleteType <> 0

            "
            ));

            int res = q.Execute();

            haserror = res > 0;

            return string.Format("{0} - количество удалённых аудиторий, назначенных на экзамены", res);
        }
    }
}
